/*
 * Checks two behaviours of the licensing library: the public machine id is non-empty and the same
 * on repeated calls to the singleton, and each call on the activation server returns a LicError
 * other than SUCCESS.
 */
using Galtarix.GaltarixLicensing.KLC;
using Galtarix.GaltarixLicensing.KLC.com.galtarix.activate;
using Xunit;

namespace Galtarix.Tests
{
    public class LicensingLibraryTests
    {
        [Fact]
        public void PublicMachineIdIsStable()
        {
            string id = LicenseMgr.getInstance().GetPublicMachineId();
            Assert.False(string.IsNullOrEmpty(id));
            Assert.Equal(id, LicenseMgr.getInstance().GetPublicMachineId());
        }

        [Fact]
        public void ActivationServerRefusesEveryCall()
        {
            var server = new VRSActivationServerInterface();
            string code, message, email, regString, regCode;
            // Array elements are evaluated in order, so message ends up holding the text of the
            // last call, RegisterVrsOem, which must mention the refusal.
            var results = new[]
            {
                server.ActivateLicense("user", "a@b.c", "co", "PN", "SN", "PC", "MID", "10.5", "scanner", "", out code, out message),
                server.DeactivateLicense("SN", "DC", "VRS", out message),
                server.ValidateEmail("SN", "a@b.c", "PC", out email, out message),
                server.ResetIsValidEmail("SN", "a@b.c", out message),
                server.RegisterVrsOem("user", "co", "a@b.c", "oem", "10.5", "scanner", "MID", "en-US", out regString, out regCode, out message),
            };
            foreach (LicError result in results)
                Assert.NotEqual(LicError.SUCCESS, result);
            Assert.Contains("refused", message);
        }
    }
}
