/*
 * A campaign variable holding a list of links, serialized as a data contract and checked by
 * FieldLinkListValidator. It is OutputOnly from construction. SetValue takes a whole List<Link>,
 * GetValue returns it, and GetValueAsString renders it as an HTML unordered list.
 */
using System;
using System.Collections.Generic;
using Evvovel.Core.Data.Shared;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using FluentValidation;
namespace Evvovel.Core.Data.Shared
{
    [DataContract()]
    [Validator(typeof(FieldLinkListValidator))]
    public class FieldLinkList : CampaignVariableBase, ICampaignVariable, ITablePrerequisite, IGloballyUnique, IVersionable, IAuditable, IExtensibleDataObject
    {
        ExtensionDataObject theData;
        public virtual ExtensionDataObject ExtensionData
        {
            get { return theData; }
            set { theData = value; }
        }

        [DataMember()]
        public List<Link> Links { get; set; }

        [DataMember()]
        public bool IsInPushPortal { get; set; }

        [DataMember()]
        public byte PushPortalOrder { get; set; }

        //Deprecated. This Field is not used if the portal no longer uses shared fields.
        [DataMember()]
        [Obsolete("The portal no longer uses shared fields")]
        public bool IsSharedInPushPortal { get; set; }

        public FieldLinkList()
        {
            DataType = VariableFieldDataTypes.typeLinkList;
            OutputOnly = true;
        }
        public void SetValue(object value)
        {
            if (value is List<Link>)
            {
                // Keeps the caller's list by reference rather than a copy.
                this.Links = (List<Link>)value;
            }
            else
            {
                throw new InvalidDataException();
            }
        }

        public object GetValue()
        {
            return Links;
        }

        public object ConvertValueFromString(string value)
        {
            throw new NotImplementedException();
        }

        public bool IsEqual(string serializedValue)
        {
            throw new NotImplementedException();
        }

        public string GetValueAsString()
        {
            // Built by repeated concatenation, one list item per link, in list order.
            string links = "";

            foreach (Link link in Links)
            {
                // The URL, target and text are each HTML-encoded, so quotes, ampersands and angle
                // brackets in them appear as entities; for example, the text "A&B" becomes
                // "A&amp;B".
                links = links + "<li><a href='" + WebUtility.HtmlEncode(link.URL) + "' target='" + WebUtility.HtmlEncode(link.Target) + "'>" + WebUtility.HtmlEncode(link.LinkText) + "</a></li>";
            }

            // An empty list still yields "<ul></ul>".
            return "<ul>" + links + "</ul>";
        }
    }
}
