using System;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    // The data contract serializer only resolves these types for polymorphic members when they are
    // listed here; a new component or field type needs an entry.
    [KnownType(typeof(TimeZoneInfo))]
    [KnownType(typeof(TimeZoneInfo.AdjustmentRule))]
    [KnownType(typeof(TimeZoneInfo.AdjustmentRule[]))]
    [KnownType(typeof(TimeZoneInfo.TransitionTime))]
    [KnownType(typeof(DayOfWeek))]

    // Field Types that users can input
    [KnownType(typeof(FieldBoolean))]
    [KnownType(typeof(FieldColor))]
    [KnownType(typeof(FieldDouble))]
    [KnownType(typeof(FieldEmail))]
    [KnownType(typeof(FieldAddress))]
    [KnownType(typeof(FieldImage))]
    [KnownType(typeof(FieldInt))]
    [KnownType(typeof(FieldLinkList))]
    [KnownType(typeof(FieldText))]
    [KnownType(typeof(FieldVCard))]
    [KnownType(typeof(FieldVideo))]
    [KnownType(typeof(FieldDate))]
    [KnownType(typeof(FieldPhoneNumber))]


    // Field Types used for Form generation and should be generated based on current APIs
    [KnownType(typeof(VCard))]
    [KnownType(typeof(Link))]
    [KnownType(typeof(FieldFileList))]
    [KnownType(typeof(FieldVCardList))]
    [KnownType(typeof(FieldKeyValueList))]

    // Landing Page Component Types
    [KnownType(typeof(LandingPageComponentButton))]
    [KnownType(typeof(LandingPageComponentHeader))]
    [KnownType(typeof(LandingPageComponentHeading))]
    [KnownType(typeof(LandingPageComponentVCardList))]
    [KnownType(typeof(LandingPageComponentFooter))]
    [KnownType(typeof(LandingPageComponentParagraph))]
    [KnownType(typeof(LandingPageComponentVideo))]
    [KnownType(typeof(LandingPageComponentFileList))]
    [KnownType(typeof(LandingPageComponentCallToActionStatement))]
    [KnownType(typeof(LandingPageComponentEpisodeBingeNavigation))]
    [KnownType(typeof(LandingPageComponentEpisodeNumbering))]

    // SFUser User Types
    [KnownType(typeof(SFUser))]
    [KnownType(typeof(UserInviteBase))]
    [KnownType(typeof(UserInviteRecord))]
    [KnownType(typeof(SFUserAndInviteBase))]
    [DataContract]
    // a set of known data type upon which contains other 'more derived' data types
    public class KnownTypesBase
    {
    }
}
