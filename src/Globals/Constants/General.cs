/*
 * Holds shared constants and a few small helpers. The constants are a text marker for line breaks,
 * the application name, fixed sentinel GUIDs and fallback media URLs. It also provides lazily
 * filled STOP and HELP keyword lists. Its helpers build placeholder campaign variables and
 * recognise them afterwards. RootGuid links the two helpers: GetEmptyCampaignVariable stamps it as
 * the Id, and IsEmptyCampaignVariable tests for it.
 */
using System;
using Evvovel.Core.Data.Shared;
using System.Collections.Generic;

namespace Evvovel.Core.Globals.Constants;

public static class General
{
    #region Attributes

    /// <summary>
    /// This is a literal token string, not a real line break; any text containing it must be
    /// translated by whichever code consumes it.
    /// </summary>
    public static readonly string NewLine = "[# NewLine #]";
    public static readonly string AppName = "Evvovel.Core.Services.Fabric";
    /// <summary>
    /// Serves as the Id of every placeholder variable built below, which is how
    /// IsEmptyCampaignVariable identifies them.
    /// </summary>
    public static readonly Guid RootGuid = Guid.Parse("10000000-1000-1000-1000-100000000000");
    public static readonly Guid YesGuid = Guid.Parse("30000000-3000-3000-3000-300000000000");
    public static readonly Guid NoGuid = Guid.Parse("40000000-4000-4000-4000-400000000000");
    public static readonly Guid AutomaticVideoCreatedBy = Guid.Parse("20000000-2000-2000-2000-200000000000");
    public static readonly Guid EvvovelGuid = Guid.Parse("0c614243-b063-4fb9-9a41-002141e43348");
    public static readonly Guid ImageNotFound = Guid.Parse("7670e427-26e7-46a8-9d8d-34ff33702544");
    public static readonly Guid OptOutLandingPageId = Guid.Parse("4435e980-d926-4330-bd05-fc1b1ce39123");
    public static readonly Guid HelpLandingPageId = Guid.Parse("3579dcaf-1388-4401-b6bc-c4eb4ce7896a");
    public static readonly string ImageNotFoundURL = "https://assets-storage.example/$root/_assets_notfound.jpg";
    public static readonly string VideoNotFoundURL = "//amssamples.streaming.mediaservices.windows.net/91492735-c523-432b-ba01-faba6c2206a2/AzureMediaServicesPromo.ism/manifest";

    #endregion

    #region STOP/HELP Keyword Attributes

    /// <summary>
    /// Each list starts empty and is filled on the first read of its property. Every read returns
    /// the same shared instance, so changes made by a caller persist, and a list that a caller
    /// clears is refilled on its next read.
    /// </summary>
    private static List<string> _stopKeywords = new List<string>();
    private static List<string> _helpKeywords = new List<string>();

    public static List<string> StopKeyWords
    {
        get
        {
            if (_stopKeywords.Count == 0)
            {
                _stopKeywords.Add("stop");
                _stopKeywords.Add("end");
                _stopKeywords.Add("quit");
                _stopKeywords.Add("cancel");
                _stopKeywords.Add("stp");
                _stopKeywords.Add("stip");
                _stopKeywords.Add("unsubscribe");
                _stopKeywords.Add("arret");
            }

            return _stopKeywords;
        }
    }

    public static List<string> HelpKeyWords
    {
        get
        {
            if (_helpKeywords.Count == 0)
            {
                _helpKeywords.Add("help");
            }

            return _helpKeywords;
        }
    }

    #endregion

    /// <summary>
    /// Only vCard and text types have a placeholder; every other type throws a plain Exception, not
    /// a typed one.
    /// </summary>
    public static ICampaignVariable GetEmptyCampaignVariable(VariableFieldDataTypes type)
    {
        switch (type)
        {
            case VariableFieldDataTypes.typeVCard:
                {
                    // The vCard placeholder carries an empty VCard object rather than null.
                    return new FieldVCard()
                    {
                        Id = General.RootGuid,
                        PredefinedFieldId = new Guid("6f7e2b6d-d06b-4b45-8f46-26beabcedc25") /* Generic VCard */,
                        Scope = VariableScopes.SubscriberVariable,
                        VCardValue = new VCard(),
                        VisibleName = "Empty",
                        Version = 1
                    };
                }
            case VariableFieldDataTypes.typeText:
                {
                    return new FieldText()
                    {
                        Id = General.RootGuid,
                        PredefinedFieldId = new Guid("164443e1-f49a-4f68-8067-cd1bd48f6842"),//Generic Text 
                        Scope = VariableScopes.SubscriberVariable,
                        StringValue = "Empty",
                        VisibleName = "Empty",
                        Version = 1
                    };
                }
            default:
                {
                    throw new Exception("An empty campaign variable does not currently exist for this data type. This has not been implemented yet.");
                }
        }
    }

    /// <summary>
    /// A null variable makes the Id read throw NullReferenceException, which is caught, so null
    /// yields false instead of an error.
    /// </summary>
    public static bool IsEmptyCampaignVariable(this ICampaignVariable variable)
    {
        try
        {
            return variable.Id == General.RootGuid;
        }
        catch (Exception)
        {
            return false;
        }
    }
}

public class LanguageKeywordSuffix
{
    public LocalizationLanguageCode Language { get; set; }
    public string Suffix { get; set; }
}
