/*
 * Tests campaign variables, from single field types up to a business entity hierarchy. The field
 * tests set a value, read it back, check its text form and run the attribute validation. The
 * builder, list-helper and hierarchy tests first register predefined field records through
 * RegisterFields, because those helpers take the records and tokens are matched against the record
 * names. The comparer test checks three kinds of equality: same slot, same slot and value, and
 * same Id. The hierarchy test builds a three-level chain in an in-memory repository and checks
 * which level each inherited value comes from.
 */
using Core.Data.Comparers;
using Evvovel.Core.Globals.Constants;
using Evvovel.Core.Helpers;
using FluentValidation;

namespace Evvovel.Core.Tests;

public class CampaignVariableTests
{
    const VariableScopes Entity = VariableScopes.BusinessEntity;
    static readonly Guid Image = Guid.NewGuid();
    static readonly DateTime Date = new(2024, 3, 14, 9, 5, 0);
    static readonly VCard Card = new() { Id = Guid.NewGuid(), VCardName = "Dr Hopper", PhoneNumber = "+15551234567" };

    /// <summary>
    /// Each row is a field, a value of the type it holds and its expected text form, or null where
    /// the text form is not checked. 1.5 and the date use ToString, so those expectations follow
    /// the current culture. The link row expects the ampersand in the address to come out as
    /// &amp;amp; inside the generated list.
    /// </summary>
    public static TheoryData<ICampaignVariable, object, string?> Fields => new()
    {
        { new FieldInt(), 42, "42" },
        { new FieldDouble(), 1.5, 1.5.ToString() },
        { new FieldText(), "Hello", "Hello" },
        { new FieldEmail(), "ada@example.com", "ada@example.com" },
        { new FieldBoolean(), true, "True" },
        { new FieldImage(), Image, Image.ToString() },
        { new FieldLinkList(), new List<Link> { new() { URL = "https://a.example/?a&b", Target = "_blank", LinkText = "A" } }, "<ul><li><a href='https://a.example/?a&amp;b' target='_blank'>A</a></li></ul>" },
        { new FieldColor(), "#FF8800FF", "#FF8800FF" },
        { new FieldVideo(), "https://video.example/1", "https://video.example/1" },
        { new FieldVCard(), Card, "Dr Hopper" },
        { new FieldVCardList(), new List<VCard> { Card }, null },
        { new FieldPhoneNumber(), "+15551234567", "+15551234567" },
        { new FieldDate(), Date, Date.ToString() },
        { new FieldAddress(), new Address { City = "Paris" }, null },
        { new FieldFileList(), new List<Guid> { Image }, null },
        { new FieldKeyValueList(), new List<Data.Shared.KeyValuePair> { new() { Key = "k", Value = "v" }, new() { Key = "l", Value = "w" } }, "k: v, l: w" },
    };

    [Theory, MemberData(nameof(Fields))]
    public void Field_HoldsItsValueRejectsAnotherTypeAndIsValidated(ICampaignVariable field, object value, string? text)
    {
        // The value goes in and comes back equal. A plain object is of no field's type, so
        // SetValue must throw InvalidDataException for every row.
        field.SetValue(value);
        Assert.Equal(value, field.GetValue());
        if (text != null)
            Assert.Equal(text, field.GetValueAsString());
        Assert.Throws<InvalidDataException>(() => field.SetValue(new object()));

        // One new Guid fills all three ids. With a scope and a source type also set, the field
        // passes validation; clearing only Id to Guid.Empty makes it fail, so a non-empty Id is
        // required.
        field.Id = field.PredefinedFieldId = field.VariableSourceObjectId = Guid.NewGuid();
        field.Scope = Entity;
        field.VariableSourceType = VariableSourceType.CustomizationField;
        Assert.True(ValidatorAttribute.Validate(field, false));
        field.Id = Guid.Empty;
        Assert.False(ValidatorAttribute.Validate(field, false));
    }

    [Fact]
    public void Builder_BuildsAValidVariable_AndThrowsForOneThatBreaksItsRules()
    {
        var phone = new PredefinedFieldRecord { Id = Guid.NewGuid(), Name = "Office Phone", Type = VariableFieldDataTypes.typePhoneNumber };

        // Create gives the initial value and WithValue replaces it, which is why the built
        // variable holds +15551234567 rather than +15550000000.
        var built = new CampaignVariableBuilder().Create(phone, "+15550000000").HasScope(Entity).IsOutputOnly()
            .WithLanguage(LocalizationLanguageCode.Spanish).WithValue("+15551234567").Build();

        Assert.Equal(("Office Phone", phone.Id, "+15551234567", LocalizationLanguageCode.Spanish), (built.VisibleName, built.PredefinedFieldId, built.GetValue(), built.Language));
        // The same chain with 555-1234 as the value fails in Build with a FluentValidation
        // exception, so a phone number variable rejects that form.
        Assert.Throws<ValidationException>(() => new CampaignVariableBuilder().Create(phone, "555-1234").HasScope(Entity).IsOutputOnly().Build());
    }

    [Fact]
    public async Task Helper_ManagesVariables_AndFillsTokens()
    {
        var f = await RegisterFields(("First Name", VariableFieldDataTypes.typeText), ("Office Phone", VariableFieldDataTypes.typePhoneNumber),
            ("Doctor", VariableFieldDataTypes.typeVCard), ("Office", VariableFieldDataTypes.typeAddress), ("Nurse", VariableFieldDataTypes.typeVCard), ("Home", VariableFieldDataTypes.typeAddress));
        var doctor = new VCard { FirstName = "Grace", PhoneNumber = "+15557654321", Address = new Address { City = "Paris" } };

        // Adding the Spanish First Name twice updates the one Spanish variable instead of adding
        // another, so the lookup below finds Anita.
        var variables = new List<ICampaignVariable>()
            .AddOrUpdateCampaignVariable(f["First Name"], Entity, "Ada")
            .AddOrUpdateCampaignVariable(f["First Name"], Entity, "Ana", LocalizationLanguageCode.Spanish)
            .AddOrUpdateCampaignVariable(f["First Name"], Entity, "Anita", LocalizationLanguageCode.Spanish)
            .AddOrUpdateCampaignVariable(f["Doctor"], Entity, doctor)
            .AddOrUpdateCampaignVariable(f["Office"], Entity, new Address { Zip = "75001" });
        Assert.Equal("Anita", (await variables.GetVariableAsync("First Name", LocalizationLanguageCode.Spanish)).GetValue());
        variables.RemoveCampaignVariable(f["First Name"], Entity, LocalizationLanguageCode.Spanish);
        // Count trace: the adds leave four variables (First Name default, First Name Spanish,
        // Doctor, Office). Removing Spanish leaves three. The merge then updates the default First
        // Name to Ada Lovelace and adds Office Phone, giving four.
        variables.MergeCampaignVariables([PredefinedFieldRecordHelper.CreateVariable(f["First Name"], Entity, "Ada Lovelace"),
            PredefinedFieldRecordHelper.CreateVariable(f["Office Phone"], Entity, "+15551234567")], "test");

        Assert.Equal(4, variables.Count);
        // A token is the field name without its spaces, and a dotted token reads a property of a
        // card or an address value. In this call General.NewLine comes out as <br>, as the
        // expected text shows.
        Assert.Equal("Ada Lovelace +15551234567 Grace Paris 75001<br>",
            await variables.DoVariableReplacementsAsync("[# FirstName #] [# OfficePhone #] [# Doctor.FirstName #] [# Doctor.Address.City #] [# Office.Zip #]" + General.NewLine, true));
        // A card or an address variable with no value fills its tokens with empty text.
        var nurse = new FieldVCard { PredefinedFieldId = f["Nurse"].Id };
        variables.AddRange([nurse, new FieldAddress { PredefinedFieldId = f["Home"].Id }]);
        Assert.Equal("Ada Lovelace, , .", await variables.DoVariableReplacementsAsync("[# FirstName #], [# Nurse.FirstName #], [# Home.City #]."));
        // The empty card's own text form is empty too.
        Assert.Equal("", nurse.GetValueAsString());
    }

    [Fact]
    public void Comparers_MatchBySlotByValueAndById()
    {
        // Each Int gets a new Id but the same field and scope, so only value, Id and language vary
        // between the variables compared below.
        var fieldId = Guid.NewGuid();
        FieldInt Int(int value, LocalizationLanguageCode language = default) => new() { Id = Guid.NewGuid(), PredefinedFieldId = fieldId, Scope = Entity, IntValue = value, Language = language };
        var five = Int(5);
        var representation = new CampaignVariableRepresentationComparer();
        var equivalency = new CampaignVariableEquivalencyComparer();

        // The representation comparer ignores the value (5 equals 6) but not the language, so it
        // matches variables that occupy the same slot.
        Assert.True(representation.Equals(five, Int(6)));
        Assert.False(representation.Equals(five, Int(5, LocalizationLanguageCode.Spanish)));
        // The equivalency comparer also compares the value. Two 5s with different Ids are equal,
        // so Id is not part of it.
        Assert.True(equivalency.Equals(five, Int(5)));
        Assert.False(equivalency.Equals(five, Int(6)));
        // UniqueModelComparer matches on Id alone: the copy has no scope, field or value set.
        Assert.True(new UniqueModelComparer<FieldInt>().Equals(five, new FieldInt { Id = five.Id }));
        // CustomComparer takes an equality function and a hash function. Both 5s share a key, so
        // Distinct keeps only one.
        Assert.Single(new[] { five, Int(5) }.Distinct(new CustomComparer<FieldInt>((x, y) => x.IntValue == y.IntValue, x => x.IntValue)));
    }

    [Fact]
    public async Task Hierarchy_ChildValuesWin_AndTheRestIsInherited()
    {
        // Visits is an int field, so each level's own variable can be told apart in the merged
        // result.
        var f = await RegisterFields(("Business Entity Name", VariableFieldDataTypes.typeText), ("Header Logo", VariableFieldDataTypes.typeImage),
            ("Brand Name", VariableFieldDataTypes.typeText), ("Button Color", VariableFieldDataTypes.typeColor),
            ("Footer Link List", VariableFieldDataTypes.typeLinkList), ("Visits", VariableFieldDataTypes.typeInt));
        var entities = new InMemoryRepository<BusinessEntity>();
        async Task<BusinessEntity> Add(string title, Guid parent, int visits, EntityInheritableData data)
        {
            var entity = new BusinessEntity { Id = Guid.NewGuid(), Title = title, Parent = parent, InheritableData = data,
                CampaignVariables = [PredefinedFieldRecordHelper.CreateVariable(f["Visits"], Entity, visits)] };
            return (await entities.AddOrUpdateAsync(entity, Guid.Empty)).Model;
        }
        // Each value is set at a different level: the brand name at root and child, the button
        // colour at root and parent, and the Spanish footer links only at root.
        var root = await Add("Root", General.RootGuid, 1, new() { BrandName = "Acme", ButtonColor = "#000000FF",
            LocalizedCustomization = [new() { Localization = LocalizationLanguageCode.Spanish, FooterLinks = [new() { URL = "https://acme.example" }] }] });
        var parent = await Add("Parent", root.Id, 2, new() { ButtonColor = "#111111FF" });
        var child = await Add("Child", parent.Id, 3, new() { BrandName = "Acme Kids" });

        var data = await BusinessEntityHierarchyHelper.GetInheritedDataFromHierarchy(child.Id, entities);
        var variables = await BusinessEntityHierarchyHelper.GetHierarchyCampaignVariables(child.Id, entities);

        // The child's brand name beats root's, and the parent's colour beats root's. The footer
        // links reach the child from root because no lower level sets them.
        Assert.Equal(("Acme Kids", "#111111FF", "https://acme.example"), (data.BrandName, data.ButtonColor, data.LocalizedCustomization.Single().FooterLinks.Single().URL));
        // BusinessEntityName is filled from the child's Title. Visits gives 3, the child's own
        // variable, over 2 and 1 from its ancestors.
        Assert.Equal("Child Acme Kids #111111FF 3",
            await variables.DoVariableReplacementsAsync("[# BusinessEntityName #] [# BrandName #] [# ButtonColor #] [# Visits #]"));
        // The Spanish footer links become a single link-list variable in Spanish.
        Assert.Single(variables, v => v.DataType == VariableFieldDataTypes.typeLinkList && v.Language == LocalizationLanguageCode.Spanish);
        Assert.Equal(1, root.CampaignVariables.Single().GetValue()); // the merge changed copies, not the stored parents
    }

    /// <summary>
    /// Registers a new in-memory reader of predefined field records and stores one record per name
    /// and type. It returns them keyed by name, so the names must be distinct or ToDictionary
    /// throws.
    /// </summary>
    static async Task<Dictionary<string, PredefinedFieldRecord>> RegisterFields(params (string Name, VariableFieldDataTypes Type)[] fields)
    {
        var reader = new InMemoryRepository<PredefinedFieldRecord>();
        DataReaders.RegisterDataReader(reader);
        foreach (var (name, type) in fields)
            await reader.AddOrUpdateAsync(new PredefinedFieldRecord { Id = Guid.NewGuid(), Name = name, Type = type }, Guid.Empty);
        return (await reader.GetAllAsync()).ToDictionary(m => m.Name);
    }
}
