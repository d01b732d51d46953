using System;
using System.Text.RegularExpressions;
using Galtarix.GaltarixLicensing.KLC;
using Galtarix.VRS.Administration.Console.Licensing.Properties;

namespace Galtarix.VRS.Administration.Console.Licensing
{
	/// <summary>
	/// Helpers shared by the licensing page and the license state.
	/// </summary>
	public static class LicenseUtils
	{
		//--------------------------------------------------------------------------
		/// <summary>Returns the display text of an enum value: the resource named
		/// TypeName_Value, or the value's name when there is none.
		/// The GracePeriod state's text holds {0} for the days left.</summary>
		public static string GetEnumString(Enum value)
		{
			string text = Resources.ResourceManager.GetString(value.GetType().Name + "_" + value.ToString(), Resources.Culture);
			return string.IsNullOrEmpty(text) ? value.ToString() : text;
		}
		//--------------------------------------------------------------------------
		/// <summary>Returns the product level the licensing toolkit grants.</summary>
		public static LicenseLevel GetSecurityManagerLicense()
		{
			return KAdminServices.GetProductLevel();
		}
		//--------------------------------------------------------------------------
		/// <summary>Checks that the text has the form of an e-mail address.</summary>
		public static bool ValidEmailAddress(string email)
		{
			return !string.IsNullOrEmpty(email) &&
				Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s.]+$");
		}
		//--------------------------------------------------------------------------
		/// <summary>Returns the license level a part number stands for.</summary>
		public static LicenseLevel GetPartNumberLevel(string partNumber)
		{
			return KAdminServices.GetPartNumLevel(partNumber);
		}
	}
}
