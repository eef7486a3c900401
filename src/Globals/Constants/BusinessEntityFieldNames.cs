/*
 * Const string fields holding business entity field names as spaced, title-cased text.
 */
using System.Collections.Generic;

namespace Evvovel.Core.Globals.Constants
{
	public static class BusinessEntityFieldNames
	{
		/// <summary>
		/// Being const, each value is compiled into callers, so changing a string requires
		/// rebuilding the assemblies that use it.
		/// </summary>
		public const string BusinessEntityName = "Business Entity Name";
		public const string DoctorVCard = "Doctor VCard";
		public const string HeaderColor = "Header Color";
		public const string ContactInfo = "Contact Info";
		public const string VideoBackgroundColor = "Video Background Color";
		public const string FooterColor = "Footer Color";
		public const string ButtonColor = "Button Color";
		public const string ButtonHoverColor = "Button Hover Color";
		public const string ButtonTextColor = "Button Text Color";
		public const string ButtonTextHoverColor = "Button Text Hover Color";
		public const string FooterLinkColor = "Footer Link Color";
		public const string HeaderLogo = "Header Logo";
		public const string FooterLinkList = "Footer Link List";
		public const string FooterCopyrightInfo = "Footer Copyright Info";
		public const string BrandName = "Brand Name";
		public const string MessagingSenderId = "Messaging Sender Id";
		/// <summary>
		/// PrivacyPolicyUrl and Website values carry an Entity prefix that their member names lack.
		/// </summary>
		public const string PrivacyPolicyUrl = "Entity Privacy Policy Url";
		public const string Website = "Entity Website";

	}
}
