using System;
using System.Collections.Generic;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Each component builder keeps one component instance, so Build and RequiresVariable return the
/// same object each time they are called.
/// </summary>
public class LandingPageComponentBuilderTemplate : ILandingPageComponentBuilder
{
    private LandingPageComponentTemplate _component = new LandingPageComponentTemplate();

    public LandingPageComponentBuilderTemplate Aligns(ComponentAlignType align)
    {
        _component.AlignType = align;
        return this;
    }

    /// <summary>
    /// Specifies that the Campaign Variable must be available for this Component to work
    /// Can accumulate Required Variables
    /// </summary>
    /// <param name="variable">The required campaign variable</param>
    /// <returns></returns>
    public ILandingPageComponent RequiresVariable(ICampaignVariable variable)
    {
        // RequiresVariable returns the component itself, not the builder, so it ends a fluent
        // chain; calling it again on the builder adds more variables to that same list.
        _component.RequiredVariables.Add(variable);
        return _component;
    }

    /// <summary>
    /// With validate false, no check is made; LandingPageBuilder passes false and validates the
    /// whole page later.
    /// </summary>
    public ILandingPageComponent Build(bool validate = true)
    {
        if (validate)
        {
            ValidatorAttribute.Validate(_component, true);
        }

        return _component;
    }
}

public class LandingPageComponentButtonBuilder : ILandingPageComponentBuilder
{
    private LandingPageComponentButton _component = new LandingPageComponentButton();

    public LandingPageComponentButtonBuilder Aligns(ComponentAlignType align)
    {
        _component.AlignType = align;
        return this;
    }

    public LandingPageComponentButtonBuilder WithLinks(List<Link> buttons)
    {
        // The list is stored as given, so later changes the caller makes to it show up in the
        // component.
        _component.Buttons = buttons;
        return this;
    }

    public ILandingPageComponent Build(bool validate = true)
    {
        if (validate)
        {
            ValidatorAttribute.Validate(_component, true);
        }

        return _component;
    }

    /// <summary>
    /// Specifies that the Campaign Variable must be available for this Component to work
    /// Can accumulate Required Variables
    /// </summary>
    /// <param name="variable">The required campaign variable</param>
    /// <returns></returns>
    public ILandingPageComponent RequiresVariable(ICampaignVariable variable)
    {
        // Adds to the list without checking for duplicates; the landing page later collects these
        // lists into its own.
        _component.RequiredVariables.Add(variable);
        return _component;
    }
}

public class LandingPageComponentCallToActionStatementBuilder : ILandingPageComponentBuilder
{
    private LandingPageComponentCallToActionStatement _component = new LandingPageComponentCallToActionStatement();

    public LandingPageComponentCallToActionStatementBuilder Aligns(ComponentAlignType align)
    {
        _component.AlignType = align;
        return this;
    }

    public LandingPageComponentCallToActionStatementBuilder WithTitle(string title)
    {
        _component.Title = title;
        return this;
    }

    public LandingPageComponentCallToActionStatementBuilder WithSubTitle(string subTitle)
    {
        _component.SubTitle = subTitle;
        return this;
    }

    public ILandingPageComponent Build(bool validate = true)
    {
        if (validate)
        {
            // Throws ValidationException when the component is invalid.
            ValidatorAttribute.Validate(_component, true);
        }

        return _component;
    }

    /// <summary>
    /// Specifies that the Campaign Variable must be available for this Component to work
    /// Can accumulate Required Variables
    /// </summary>
    /// <param name="variable">The required campaign variable</param>
    /// <returns></returns>
    public ILandingPageComponent RequiresVariable(ICampaignVariable variable)
    {
        _component.RequiredVariables.Add(variable);
        return _component;
    }
}

public class LandingPageComponentEpisodeBingeNavigationBuilder : ILandingPageComponentBuilder
{
    private LandingPageComponentEpisodeBingeNavigation _component = new LandingPageComponentEpisodeBingeNavigation();

    /// <summary>
    /// Both URLs are set together, so a single call always replaces the previous and the next
    /// button URL.
    /// </summary>
    public LandingPageComponentEpisodeBingeNavigationBuilder WithButtonURL(
        string previousEpisodeButtonUrl,
        string nextEpisodeButtonUrl)
    {
        _component.PreviousEpisodeButtonURL = previousEpisodeButtonUrl;
        _component.NextEpisodeButtonURL = nextEpisodeButtonUrl;
        return this;
    }

    public LandingPageComponentEpisodeBingeNavigationBuilder WithButtonText(
        string previousEpisodeButtonText,
        string nextEpisodeButtonText)
    {
        // Both texts are set together; the order in which they are assigned does not matter.
        _component.NextEpisodeButtonText = nextEpisodeButtonText;
        _component.PreviousEpisodeButtonText = previousEpisodeButtonText;

        return this;
    }

    public ILandingPageComponent Build(bool validate = true)
    {
        if (validate)
        {
            ValidatorAttribute.Validate(_component, true);
        }

        return _component;
    }

    /// <summary>
    /// Specifies that the Campaign Variable must be available for this Component to work
    /// Can accumulate Required Variables
    /// </summary>
    /// <param name="variable">The required campaign variable</param>
    /// <returns></returns>
    public ILandingPageComponent RequiresVariable(ICampaignVariable variable)
    {
        _component.RequiredVariables.Add(variable);
        return _component;
    }
}

public class LandingPageComponentEpisodeNumberingBuilder : ILandingPageComponentBuilder
{
    private LandingPageComponentEpisodeNumbering _component = new LandingPageComponentEpisodeNumbering();

    public ILandingPageComponent Build(bool validate = true)
    {
        if (validate)
        {
            ValidatorAttribute.Validate(_component, true);
        }

        return _component;
    }

    /// <summary>
    /// The current item and the total are stored as given; no range or order between them is
    /// checked here.
    /// </summary>
    public LandingPageComponentEpisodeNumberingBuilder SetValues(int currentItem, int totalItems)
    {
        _component.CurrentItem = currentItem;
        _component.TotalItems = totalItems;
        return this;
    }

    public LandingPageComponentEpisodeNumberingBuilder SetVideoStatus(bool status)
    {
        _component.VideoCompleted = status;
        return this;
    }

    public LandingPageComponentEpisodeNumberingBuilder SetLocalization(LocalizationLanguageCode localization)
    {
        _component.Localization = localization;
        return this;
    }

    /// <summary>
    /// Specifies that the Campaign Variable must be available for this Component to work
    /// Can accumulate Required Variables
    /// </summary>
    /// <param name="variable">The required campaign variable</param>
    /// <returns></returns>
    public ILandingPageComponent RequiresVariable(ICampaignVariable variable)
    {
        _component.RequiredVariables.Add(variable);
        return _component;
    }
}

public class LandingPageComponentFileListBuilder : ILandingPageComponentBuilder
{
    private LandingPageComponentFileList _component = new LandingPageComponentFileList();

    public ILandingPageComponent Build(bool validate = true)
    {
        if (validate)
        {
            ValidatorAttribute.Validate(_component, true);
        }

        return _component;
    }

    public LandingPageComponentFileListBuilder WithFileList(List<FileListItem> fileListItems)
    {
        // The list is kept by reference, not copied.
        _component.FileListItems = fileListItems;
        return this;
    }

    /// <summary>
    /// Specifies that the Campaign Variable must be available for this Component to work
    /// Can accumulate Required Variables
    /// </summary>
    /// <param name="variable">The required campaign variable</param>
    /// <returns></returns>
    public ILandingPageComponent RequiresVariable(ICampaignVariable variable)
    {
        _component.RequiredVariables.Add(variable);
        return _component;
    }
}

public class LandingPageComponentFooterBuilder : ILandingPageComponentBuilder
{
    private LandingPageComponentFooter _component = new LandingPageComponentFooter();

    public LandingPageComponentFooterBuilder Aligns(ComponentAlignType align)
    {
        _component.AlignType = align;
        return this;
    }

    public LandingPageComponentFooterBuilder WithLinks(List<Link> links)
    {
        // ShowLinks is only ever set to true here; passing null later leaves it true while Links
        // becomes null.
        if (links != null)
        {
            _component.ShowLinks = true;
        }

        _component.Links = links;
        return this;
    }

    public LandingPageComponentFooterBuilder WithPrivacyPolicyStatement(string html)
    {
        _component.PrivacyPolicyStatement = html;
        return this;
    }

    public ILandingPageComponent Build(bool validate = true)
    {
        if (validate)
        {
            ValidatorAttribute.Validate(_component, true);
        }

        return _component;
    }

    /// <summary>
    /// Specifies that the Campaign Variable must be available for this Component to work
    /// Can accumulate Required Variables
    /// </summary>
    /// <param name="variable">The required campaign variable</param>
    /// <returns></returns>
    public ILandingPageComponent RequiresVariable(ICampaignVariable variable)
    {
        _component.RequiredVariables.Add(variable);
        return _component;
    }
}

public class LandingPageComponentHeaderBuilder : ILandingPageComponentBuilder
{
    private LandingPageComponentHeader _component = new LandingPageComponentHeader();

    public LandingPageComponentHeaderBuilder Aligns(ComponentAlignType align)
    {
        _component.AlignType = align;
        return this;
    }

    public ILandingPageComponent Build(bool validate = true)
    {
        if (validate)
        {
            // Validation is skipped when validate is false, which is how LandingPageBuilder calls
            // it.
            ValidatorAttribute.Validate(_component, true); //throws ValidationException
        }

        return _component; //returns ILandingPageComponent on success
    }

    public LandingPageComponentHeaderBuilder WithLogo(Guid logoId)
    {
        // The logo is stored as a Guid reference, not as a URL.
        _component.Image = logoId;
        return this;
    }

    /// <summary>
    /// Specifies that the Campaign Variable must be available for this Component to work
    /// Can accumulate Required Variables
    /// </summary>
    /// <param name="variable">The required campaign variable</param>
    /// <returns></returns>
    public ILandingPageComponent RequiresVariable(ICampaignVariable variable)
    {
        _component.RequiredVariables.Add(variable);
        return _component;
    }
}

public class LandingPageComponentHeadingBuilder : ILandingPageComponentBuilder
{
    private LandingPageComponentHeading _component = new LandingPageComponentHeading();

    public LandingPageComponentHeadingBuilder Aligns(ComponentAlignType align)
    {
        _component.AlignType = align;
        return this;
    }

    public LandingPageComponentHeadingBuilder WithText(string text)
    {
        _component.Text = text;
        return this;
    }

    public LandingPageComponentHeadingBuilder WithHeadingSize(ComponentHeadingType type)
    {
        _component.HeadingType = type;
        return this;
    }

    public ILandingPageComponent Build(bool validate = true)
    {
        if (validate)
        {
            ValidatorAttribute.Validate(_component, true);
        }

        return _component;
    }

    /// <summary>
    /// Specifies that the Campaign Variable must be available for this Component to work
    /// Can accumulate Required Variables
    /// </summary>
    /// <param name="variable">The required campaign variable</param>
    /// <returns></returns>
    public ILandingPageComponent RequiresVariable(ICampaignVariable variable)
    {
        _component.RequiredVariables.Add(variable);
        return _component;
    }
}

public class LandingPageComponentParagraphBuilder : ILandingPageComponentBuilder
{
    private LandingPageComponentParagraph _component = new LandingPageComponentParagraph();

    public LandingPageComponentParagraphBuilder Aligns(ComponentAlignType align)
    {
        _component.AlignType = align;
        return this;
    }

    public LandingPageComponentParagraphBuilder WithText(string text)
    {
        _component.Text = text;
        return this;
    }

    public ILandingPageComponent Build(bool validate = true)
    {
        if (validate)
        {
            ValidatorAttribute.Validate(_component, true);
        }

        return _component;
    }

    /// <summary>
    /// Specifies that the Campaign Variable must be available for this Component to work
    /// Can accumulate Required Variables
    /// </summary>
    /// <param name="variable">The required campaign variable</param>
    /// <returns></returns>
    public ILandingPageComponent RequiresVariable(ICampaignVariable variable)
    {
        _component.RequiredVariables.Add(variable);
        return _component;
    }
}

public class LandingPageComponentVCardListBuilder : ILandingPageComponentBuilder
{
    private LandingPageComponentVCardList _component = new LandingPageComponentVCardList();

    public LandingPageComponentVCardListBuilder Aligns(ComponentAlignType align)
    {
        _component.AlignType = align;
        return this;
    }

    public ILandingPageComponent Build(bool validate = true)
    {
        if (validate)
        {
            ValidatorAttribute.Validate(_component, true);
        }

        return _component;
    }

    public LandingPageComponentVCardListBuilder WithVCards(List<VCardListItem> list)
    {
        // The list is stored by reference; validation runs only in Build.
        _component.VCardListItems = list;
        return this;
    }

    /// <summary>
    /// Specifies that the Campaign Variable must be available for this Component to work
    /// Can accumulate Required Variables
    /// </summary>
    /// <param name="variable">The required campaign variable</param>
    /// <returns></returns>
    public ILandingPageComponent RequiresVariable(ICampaignVariable variable)
    {
        _component.RequiredVariables.Add(variable);
        return _component;
    }

    public LandingPageComponentVCardListBuilder UsesDownloadableVCards()
    {
        // There is no way to turn this off again once set.
        _component.VCardsDownloadable = true;
        return this;
    }
}

public class LandingPageComponentVideoBuilder : ILandingPageComponentBuilder
{
    private LandingPageComponentVideo _component = new LandingPageComponentVideo();

    public LandingPageComponentVideoBuilder Aligns(ComponentAlignType align)
    {
        _component.AlignType = align;
        return this;
    }

    public LandingPageComponentVideoBuilder WithVideoId(Guid videoId)
    {
        _component.VideoId = videoId;
        return this;
    }

    public LandingPageComponentVideoBuilder WithVideoSizes(List<VideoLibrarySize> videoSizes)
    {
        // Replaces any earlier size list entirely.
        _component.VideoSizes = videoSizes;
        return this;
    }

    public LandingPageComponentVideoBuilder WithThumbnail(string thumbnailUrl)
    {
        _component.VideoThumbnailURL = thumbnailUrl;
        return this;
    }

    public LandingPageComponentVideoBuilder WithClosedCaptionFile(LocalizationLanguageCode localizationLanguageCode,
        string url)
    {
        // Older components may carry a null list, so it is created before adding.
        _component.ClosedCaptionFiles ??= new List<ClosedCaptionFile>(); //legacy support where CC list is null

        var cc = new ClosedCaptionFile { localizationLanguageCode = localizationLanguageCode, Url = url };

        // Each call adds another caption file; a repeated language is added again, not replaced.
        _component.ClosedCaptionFiles.Add(cc);

        return this;
    }

    public LandingPageComponentVideoBuilder WithTitle(string title)
    {
        _component.Title = title;
        return this;
    }

    public LandingPageComponentVideoBuilder WithLocalization(LocalizationLanguageCode localizationLanguageCode)
    {
        _component.LocalizationLanguageCode = localizationLanguageCode;
        return this;
    }

    public LandingPageComponentVideoBuilder WithMediaLibraryId(string Id)
    {
        _component.MediaLibraryId = Id;
        return this;
    }

    /// <summary>
    /// The duration is stored as given; no check for negative values is made here.
    /// </summary>
    public LandingPageComponentVideoBuilder WithVideoDuration(TimeSpan duration)
    {
        _component.VideoDuration = duration;
        return this;
    }

    /// <summary>
    /// Specifies that the Campaign Variable must be available for this Component to work
    /// Can accumulate Required Variables
    /// </summary>
    /// <param name="variable">The required campaign variable</param>
    /// <returns></returns>
    public ILandingPageComponent RequiresVariable(ICampaignVariable variable)
    {
        _component.RequiredVariables.Add(variable);
        return _component;
    }

    public ILandingPageComponent Build(bool validate = true)
    {
        if (validate)
        {
            ValidatorAttribute.Validate(_component, true);
        }

        return _component;
    }
}
