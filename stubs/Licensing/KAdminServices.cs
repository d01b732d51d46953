// Stand-in for the licensing toolkit's admin services (outside licensing toolkit, not served here).
// Its state is one INI file, DATA/KLicensing.ini section [KLC], shared with the native stand-ins
// (stubs/native: OEMName, EULAAccepted, InstallDate). The licence checks stay in force: no licence
// code is ever accepted, so no licence exists here; the grace period runs from the recorded install date.
using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using Galtarix.ServiceUtil;

namespace Galtarix.GaltarixLicensing.KLC
{
    public static class KAdminServices
    {
        private const string c_Section = "KLC";
        private const string c_DateFormat = "yyyy-MM-dd";
        private const int c_GraceDays = 30;

        private static string IniFile
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "Galtarix", "Vrs", "KLicensing.ini");
            }
        }

        private static string Read(string key)
        {
            return Kernel32Wrapper.ReadIniValue(c_Section, key, IniFile, "");
        }

        private static void Write(string key, string value)
        {
            Kernel32Wrapper.WriteIniStringValue(c_Section, key, value, IniFile);
        }

        private static bool ReadFlag(string key)
        {
            return Read(key) == "1";
        }

        private static void WriteFlag(string key, bool value)
        {
            Write(key, value ? "1" : "0");
        }

        private static DateTime? ReadDate(string key)
        {
            DateTime date;
            if (DateTime.TryParseExact(Read(key), c_DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return date;
            return null;
        }

        public static void SetUserIdent(string userName, string company, string email, bool testOnly)
        {
            Write("UserName", userName);
            Write("Company", company);
            Write("Email", email);
            WriteFlag("TestOnly", testOnly);
        }

        public static void GetUserIdent(out string userName, out string company, out string email, out bool testOnly)
        {
            userName = Read("UserName");
            company = Read("Company");
            email = Read("Email");
            testOnly = ReadFlag("TestOnly");
        }

        public static void SetProductIdent(string partNumber, string serialNumber, string productCode)
        {
            Write("PartNumber", partNumber);
            Write("SerialNumber", serialNumber);
            Write("ProductCode", productCode);
        }

        public static void GetProductIdent(out string partNumber, out string serialNumber, out string productCode)
        {
            partNumber = Read("PartNumber");
            serialNumber = Read("SerialNumber");
            productCode = Read("ProductCode");
        }

        public static void SetMachineID(string machineID)
        {
            Write("MachineID", machineID);
        }

        public static string GetMachineID()
        {
            return Read("MachineID");
        }

        public static string GetOEMName()
        {
            return Read("OEMName");
        }

        public static void SetRegistered(bool registered)
        {
            WriteFlag("Registered", registered);
        }

        public static void SetUpgradeLevel(LicenseLevel level)
        {
            Write("UpgradeLevel", level.ToString());
        }

        /// <summary>The level a part number sells: its letter at index 3 (D, W, P).</summary>
        public static LicenseLevel GetPartNumLevel(string partNumber)
        {
            switch (partNumber != null && partNumber.Length > 3 ? partNumber[3] : ' ')
            {
                case 'D': return LicenseLevel.KVRS5_BASIC;
                case 'W': return LicenseLevel.KVRS5_STANDARD;
                case 'P': return LicenseLevel.KVRS5_PREMIUM;
                default: return LicenseLevel.Galtarix_NONE;
            }
        }

        /// <summary>Product codes are issued with a purchase, not made here: each call gives a fresh
        /// random value that matches no code a user holds.</summary>
        public static string GetProductCode(string partNumber, string serialNumber)
        {
            byte[] bytes = new byte[8];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return BitConverter.ToString(bytes).Replace("-", "");
        }

        /// <summary>No licence code is accepted here: the toolkit refuses every code.</summary>
        public static bool SetLicenseCode(string licenseCode)
        {
            return false;
        }

        /// <summary>No old licence can be proved valid here: always refused.</summary>
        public static bool ValidateOldLicense(string partNumber, string serialNumber, string productCode,
            string machineID, string licenseCode)
        {
            return false;
        }

        /// <summary>False: SetLicenseCode accepts no code, so no licence is held.</summary>
        public static bool ValidLicenseExists()
        {
            return false;
        }

        /// <summary>"" : no licence is held (see ValidLicenseExists).</summary>
        public static string GetLicenseCode()
        {
            return string.Empty;
        }

        /// <summary>"" : there is no licence to deactivate (see ValidLicenseExists).</summary>
        public static string GetDeactivationCode(string licenseCode)
        {
            return string.Empty;
        }

        /// <summary>NONE: no licence is held (see ValidLicenseExists).</summary>
        public static LicenseLevel GetProductLevel()
        {
            return LicenseLevel.Galtarix_NONE;
        }

        /// <summary>Removes the licence's product ident, upgrade level and registration from this
        /// machine. The install date, and so the grace period, stays as it is.</summary>
        public static void DeactivateLicense()
        {
            Write("PartNumber", null);
            Write("SerialNumber", null);
            Write("ProductCode", null);
            Write("UpgradeLevel", null);
            Write("Registered", null);
        }

        public static void GenerateActivateFile(string file)
        {
            WriteIdentFile(file, "Activate");
        }

        public static void GenerateDeactivateFile(string file)
        {
            WriteIdentFile(file, "Deactivate");
        }

        private static void WriteIdentFile(string file, string request)
        {
            string userName, company, email, partNumber, serialNumber, productCode;
            bool testOnly;
            GetUserIdent(out userName, out company, out email, out testOnly);
            GetProductIdent(out partNumber, out serialNumber, out productCode);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, new string[] {
                "[" + request + "]",
                "UserName=" + userName,
                "Company=" + company,
                "Email=" + email,
                "PartNumber=" + partNumber,
                "SerialNumber=" + serialNumber,
                "ProductCode=" + productCode,
                "MachineID=" + GetMachineID(),
                "OEMName=" + GetOEMName() });
        }

        /// <summary>True once the install date that starts the grace period is recorded and no licence
        /// is held; GetGraceDaysLeft tells whether days are left (0 when it has run out).</summary>
        public static bool InGracePeriod()
        {
            return !ValidLicenseExists() && ReadDate("InstallDate").HasValue;
        }

        /// <summary>Days left of the grace period from the install date; 0 when it has run out, when
        /// no date is recorded, or when the date lies ahead of today (no date extends it).</summary>
        public static int GetGraceDaysLeft()
        {
            DateTime? installDate = ReadDate("InstallDate");
            int daysUsed = installDate.HasValue ? (DateTime.Today - installDate.Value).Days : -1;
            return daysUsed < 0 ? 0 : Math.Max(0, c_GraceDays - daysUsed);
        }

        /// <summary>Records that the activation reminder was shown today; with on, the next one is
        /// due after the given number of days; without, none is due.</summary>
        public static void SetActivateReminder(bool on, int days)
        {
            WriteFlag("ActivateReminder", on);
            Write("ActivateReminderDays", days.ToString(CultureInfo.InvariantCulture));
            Write("ActivateReminderDate", DateTime.Today.ToString(c_DateFormat, CultureInfo.InvariantCulture));
        }

        /// <summary>True when no reminder has been shown yet, or the one set is due.</summary>
        public static bool ActivateReminderNeeded()
        {
            DateTime? shown = ReadDate("ActivateReminderDate");
            int days;
            if (!shown.HasValue)
                return true;
            if (!ReadFlag("ActivateReminder") || !int.TryParse(Read("ActivateReminderDays"), out days))
                return false;
            return DateTime.Today >= shown.Value.AddDays(days);
        }

        public static bool GetNotifiedGraceExpired()
        {
            return ReadFlag("NotifiedGraceExpired");
        }

        public static void SetNotifiedGraceExpired(bool notified)
        {
            WriteFlag("NotifiedGraceExpired", notified);
        }
    }
}
