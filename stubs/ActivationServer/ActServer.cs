// Stand-in for the activation web service proxy (the licence vendor's activation server).
// It is a licence server that can't be had here: it answers, and refuses every request.
using System;

namespace Galtarix.GaltarixLicensing.KLC.com.galtarix.activate
{
    public enum LicError
    {
        SUCCESS,
        NOCONNECTION,
        ERR_PK_NOT_FOUND
    }

    public class ActServer
    {
        private const string c_Refusal = "The activation server refused the request: no licence is held for this product key.";

        public int Timeout { get; set; }

        public void Ping()
        {
        }

        public LicError Activate_4_10_1(string userName, string email, string company, string partNumber,
            string serialNumber, string productCode, string machineID, string vrsVersion, string scanner,
            string oemName, out DateTime expireDate, out string activationCode, out string errorMessage)
        {
            expireDate = DateTime.MinValue;
            activationCode = string.Empty;
            return Refuse(out errorMessage);
        }

        public LicError Deactivate_4_10(string serialNumber, string deactivationCode, string productName,
            out string errorMessage)
        {
            return Refuse(out errorMessage);
        }

        public LicError ValidateEmail(string serialNumber, string email, string productCode,
            out string validEmail, out string errorMessage)
        {
            validEmail = string.Empty;
            return Refuse(out errorMessage);
        }

        public LicError ResetIsValidEmail(string serialNumber, string email, out string errorMessage)
        {
            return Refuse(out errorMessage);
        }

        public LicError Register_OEM(string userName, string company, string email, string oemName,
            string vrsVersion, string scanner, string machineID, string rafType, string retainActivationFailures,
            string userLocale, out string registrationCode, out string registrationString, out string errorMessage)
        {
            registrationCode = string.Empty;
            registrationString = string.Empty;
            return Refuse(out errorMessage);
        }

        private static LicError Refuse(out string errorMessage)
        {
            errorMessage = c_Refusal;
            return LicError.ERR_PK_NOT_FOUND;
        }
    }
}
