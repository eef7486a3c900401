/*
 * A file-list landing-page component made of a title plus a list of FileListItem entries, each a
 * URL and a title. Both classes keep unknown serialized members in ExtensionData, and each names
 * its validator by attribute; the list validator applies the item validator to every entry.
 */
using FluentValidation;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Landing Page Component FileList
/// </summary>
[DataContract]
[Validator(typeof(LandingPageComponentFileListValidator))]
public class LandingPageComponentFileList : LandingPageComponentBase, ILandingPageComponent, IExtensibleDataObject
{
    private ExtensionDataObject theData;
    public virtual ExtensionDataObject ExtensionData
    {
        get
        {
            return theData;
        }
        set
        {
            theData = value;
        }
    }

    [DataMember]
    public List<FileListItem> FileListItems { get; set; }

    [DataMember]
    public string FileListTitle { get; set; }

    public LandingPageComponentFileList()
    {
        LandingPageComponentType = LandingPageComponentType.LandingPage_Component_FileList;
        // The list starts empty rather than null, so items can be added without a null check; the
        // validator still rejects an empty list.
        FileListItems = new List<FileListItem>();
    }
}

[DataContract]
[Validator(typeof(FileListItemValidator))]
public class FileListItem : IExtensibleDataObject
{
    private ExtensionDataObject theData;
    public virtual ExtensionDataObject ExtensionData
    {
        get
        {
            return theData;
        }
        set
        {
            theData = value;
        }
    }

    [DataMember]
    public string URL { get; set; }

    [DataMember]
    public string Title { get; set; }
}
