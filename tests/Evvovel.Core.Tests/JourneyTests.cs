/*
 * Checks journey forms, localized episode templates, landing page building and media records.
 * GetAllPossibleJourneys expands dropdowns into every combination of their options, and matching
 * finds a journey by its chosen values in any order. Landing page builders gather the variables
 * each component requires and validate on Build. An episode numbering component keeps its
 * localized display text through an XML round trip.
 */
using Evvovel.Core.Helpers;
using FluentValidation;
namespace Evvovel.Core.Tests;

public class JourneyTests
{
    /// <summary>
    /// Builds a repeatable Guid from n, distinct for distinct n.
    /// </summary>
    static Guid G(int n) => new(n, 0, 0, new byte[8]);
    /// <summary>
    /// Option ids are id * 10 + i, so dropdown 1 gets options 10 and 11 and dropdown 2 gets 20, 21
    /// and 22, none clashing with the dropdown ids.
    /// </summary>
    static JourneyGroupFormDropDown DropDown(int id, string prompt, params string[] options) =>
        new() { Id = G(id), Prompt = prompt, Options = options.Select((o, i) => new JourneyGroupFormDropDownOption { Id = G(id * 10 + i), Value = o }).ToList() };

    [Fact]
    public void FormDefinition_ListsEveryCombination_AndFindsJourneysWhateverTheOrder()
    {
        var form = new JourneyGroupFormDefinition { DropDowns = [DropDown(1, "Age", "Adult", "Child"), DropDown(2, "Region", "North", "South", "West")] };

        // Two options times three gives six combinations, with the first dropdown varying slowest.
        var all = form.GetAllPossibleJourneys();

        Assert.Equal(new[] { "Age:Adult-Region:North", "Age:Adult-Region:South", "Age:Adult-Region:West", "Age:Child-Region:North", "Age:Child-Region:South", "Age:Child-Region:West" },
            all.Select(v => v.ToDescription(form)));
        // all[4] is Child with South.
        var journey = new Journey { JourneyGroupFormValues = all[4] };
        // The values are reversed to show that matching ignores their order.
        var reversed = new JourneyFormValues { Values = Enumerable.Reverse(all[4].Values).ToList() };
        // all[3] is Child with North, sharing the Age choice but not Region, so only the second
        // journey matches.
        Assert.Same(journey, Assert.Single(reversed.GetMatchingJourneys([new Journey { JourneyGroupFormValues = all[3] }, journey])));
    }

    [Theory]
    [InlineData(LocalizationLanguageCode.Spanish, "Hola")]
    [InlineData(LocalizationLanguageCode.Japanese, "Hello")]
    public void VideoTemplate_GivesTheLanguage_OrFallsBackToEnglish(LocalizationLanguageCode language, string expected)
    {
        // Only English and Spanish entries exist.
        var template = new JourneyEpisodeTemplate_Video { Name = "Welcome", Description = "First episode", LocalizationData =
            [new() { Language = LocalizationLanguageCode.English, TextMessageCopy = "Hello" }, new() { Language = LocalizationLanguageCode.Spanish, TextMessageCopy = "Hola" }] };

        // Japanese has no entry, so both lookups fall back to the English "Hello".
        Assert.Equal(expected, template.GetVideoLocalizationData(language).TextMessageCopy);
        Assert.Equal(expected, template.GetLocalizationData(language).TextMessageCopy);
        var info = template.GetEpisodeTemplateDisplayInfo();
        // The display info names the template type as Video.
        Assert.Equal(("Video", "Welcome", "First episode"), (info.TemplateTypeName, info.Name, info.Description));
    }

    [Fact]
    public void LandingPageBuilder_ValidatesThreeComponents_SummingRequiredVariables_AndRejectsTwo()
    {
        var heading = new LandingPageComponentHeadingBuilder().WithText("Welcome");
        heading.RequiresVariable(new FieldText { VisibleName = "First name" });
        var paragraph = new LandingPageComponentParagraphBuilder().WithText("Hello [# First name #]");
        paragraph.RequiresVariable(new FieldText { VisibleName = "Clinic" });

        // Build(true) validates the page; components keep the order in which they were added.
        var page = new LandingPageBuilder(Guid.NewGuid()).WithTitle("Welcome").WithComponent(new LandingPageComponentHeaderBuilder())
            .WithComponent(heading).WithComponent(paragraph).Build(true);

        Assert.Equal(new[] { LandingPageComponentType.LandingPage_Component_Header, LandingPageComponentType.LandingPage_Component_Heading, LandingPageComponentType.LandingPage_Component_Paragraph },
            page.Components.Select(c => c.LandingPageComponentType));
        // The page's list holds the variables added through RequiresVariable, in component order.
        Assert.Equal(new[] { "First name", "Clinic" }, page.RequiredVariables.Select(v => v.VisibleName));
        // Reusing the heading and paragraph builders gives a page of only two components.
        var twoComponents = new LandingPageBuilder(Guid.NewGuid()).WithTitle("Short").WithComponent(heading).WithComponent(paragraph);
        // The failed rule raises FluentValidation's ValidationException with the rule's text in
        // its message.
        Assert.Contains("All landing pages should have at least 3 components.", Assert.Throws<ValidationException>(() => twoComponents.Build(true)).Message);
    }

    [Theory]
    [InlineData(LocalizationLanguageCode.English_Canada, "Episode 2 of 6")]
    [InlineData(LocalizationLanguageCode.Spanish_Spain, "Episodio 2 de 6")]
    public void EpisodeNumbering_DisplayText_IsInTheComponentsLanguage_AlsoInAStoredView(LocalizationLanguageCode language, string expected)
    {
        // Build returns the base component type, hence the cast; SetValues(2, 6) means episode 2
        // of 6.
        var numbering = (LandingPageComponentEpisodeNumbering)new LandingPageComponentEpisodeNumberingBuilder().SetValues(2, 6).SetLocalization(language).Build();
        var view = new LandingPageView { Simulation = LandingPageSimulationMode.Testing, Components = [numbering] };

        // Round trip through DataContract XML, as when a view is stored.
        var stored = view.Serialize(SerializationType.DataContractXml).Deserialize<LandingPageView>(SerializationType.DataContractXml);

        Assert.Equal(expected, numbering.DisplayText);
        Assert.Equal(expected, Assert.IsType<LandingPageComponentEpisodeNumbering>(Assert.Single(stored.Components)).DisplayText);
        // The stored Simulation value must not come back as Isolated.
        Assert.NotEqual(LandingPageSimulationMode.Isolated, stored.Simulation);
    }

    [Fact]
    public void MediaRecords_GiveTheirUrlsAndSizes()
    {
        var id = Guid.NewGuid();
        var image = new ImageLibraryRecord { Id = id, Version = 3, Type = ImageLibraryType.MMSImage };
        var video = new VideoLibraryRecord { Id = id, Version = 1 };
        video.AddOrUpdateSize(VideoSize.b_1280x720, "old.mp4");
        // The second call replaces the URL for the same size, so only one entry remains.
        video.AddOrUpdateSize(VideoSize.b_1280x720, "720.mp4");

        // The absolute URL joins the base, /images/, the id with .jpg, and the version as a query
        // value.
        Assert.Equal($"http://localhost/images/{id}.jpg?version=3", image.GetAbsoluteImageURL("http://localhost"));
        Assert.Equal($"/{id}.jpg", image.GetURLWithoutBase());
        // An MMS image gives three sizes, 720, 1280 and 720 wide.
        Assert.Equal(new[] { 720, 1280, 720 }, image.GetCorrectImageSizes().Select(s => s.Width));
        Assert.Equal("720.mp4", Assert.Single(video.Sizes).Url);
        Assert.Equal($"http://localhost/videos/{id}/720.mp4", VideoLibraryHelper.GetAbsoluteVideoSizeURL("http://localhost", id, "720.mp4"));
        // The VTT file is named after the language value.
        Assert.Equal($"http://localhost/videos/{id}/Spanish.vtt", video.GetAbsoluteVttURL("http://localhost", LocalizationLanguageCode.Spanish));
        Assert.Equal($"http://localhost/videos/{id}/thumbnail.jpg?version=2", VideoLibraryHelper.GetAbsoluteVideoThumbnailURL("http://localhost", id, 2));
    }
}
