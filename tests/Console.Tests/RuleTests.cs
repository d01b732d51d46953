/*
 * Checks, mostly in process, the rules the console's jobs rest on: licence-state changes driven by
 * the KLC ini and a Capture registry key, the bars and section each host start shows, and
 * UserControlLicensing's private upgrade and OEM checks, reached by reflection. Licence state is
 * read from LicenseState's private m_LicenseState through the base's Field helper.
 * StartupOptionTests only parses command lines into AppStartupOptions, needs no data folder and
 * stays outside the collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Galtarix.ServiceUtil;
using Galtarix.VRS.Administration.Console;
using Galtarix.VRS.Administration.Console.Licensing;
using Galtarix.VRS.Administration.Console.Tools;
using KfxConfigIO;
using Microsoft.Win32;
using Xunit;
using ConsoleRes = Galtarix.VRS.Administration.Console.Properties.Resources;
using LicensingRes = Galtarix.VRS.Administration.Console.Licensing.Properties.Resources;

namespace ConsoleTests
{
    /// <summary>The rules the jobs rest on: the licence state, the sections a start shows, the upgrade and OEM checks.</summary>
    [Collection("VRS data folder")]
    public class RuleTests : ConsoleTest
    {
        /// <summary>
        /// The same yyyy-MM-dd form that the tests write as InstallDate; computed once, when the
        /// class loads.
        /// </summary>
        private static readonly string Today = DateTime.Today.ToString("yyyy-MM-dd");

        private static TheLicenseState StateOf(LicenseState state)
        {
            return Field<TheLicenseState>(state, "m_LicenseState");
        }

        /// <summary>
        /// Creates a throwaway UserControlLicensing, calls the named non-public instance method on
        /// it with one argument and disposes the control; an exception from the method surfaces
        /// wrapped in TargetInvocationException.
        /// </summary>
        private static object CallLicensing(string method, object argument)
        {
            using (var control = new UserControlLicensing())
                return typeof(UserControlLicensing).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new[] { argument });
        }

        [Fact]
        public void LicenceStateTakesGraceBeforeAnInstalledHostBeforeNone()
        {
            // Each call writes the install date, calls KCInstalled and reads a new LicenseState,
            // so only the ini and the registry carry over between calls.
            Func<string, TheLicenseState> update = installDate =>
            {
                Kernel32Wrapper.WriteIniStringValue("KLC", "InstallDate", installDate, Klc);
                Utilities.KCInstalled();
                var state = new LicenseState();
                state.UpdateLicenseState(true, false, null);
                return StateOf(state);
            };
            var states = new List<TheLicenseState>();
            // The empty using creates the Capture key and closes its handle at once; deleting it
            // in finally keeps a failure from leaving the key behind for other tests.
            using (Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Galtarix\Capture")) { }
            try
            {
                states.Add(update(Today));
                states.Add(update(null));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Galtarix\Capture");
            }
            states.Add(update(null));
            // A date gives GracePeriod even with the key present; with the null date the key gives
            // KcInstalled; with neither, None.
            Assert.Equal("GracePeriod KcInstalled None", string.Join(" ", states));
        }

        [Fact]
        public void GraceReminderAndExpiredNoticeShowOnce()
        {
            var states = new List<TheLicenseState>();
            OnUi(() =>
            {
                var state = new LicenseState();
                // One LicenseState is reused so whatever it remembers survives between calls: two
                // calls dated today, one dated 40 days back, then null, which skips the write and
                // keeps the old date.
                foreach (string installDate in new[] { Today, Today, DateTime.Today.AddDays(-40).ToString("yyyy-MM-dd"), null })
                {
                    if (installDate != null)
                        Kernel32Wrapper.WriteIniStringValue("KLC", "InstallDate", installDate, Klc);
                    state.UpdateLicenseState(true, true, null);
                    states.Add(StateOf(state));
                }
                return 0;
            });
            Assert.Equal("GracePeriod GracePeriod NotRegisteredExpired NotActiveNotInGrace", string.Join(" ", states));
            // Only the first grace call shows the reminder, formatted with 30, and only the first
            // expired call shows the notice; the fourth call moves to NotActiveNotInGrace with no
            // box.
            Assert.Equal(new[] {
                string.Format(LicensingRes.Caption_ActivateReminder, LicensingRes.Galtarix_VRS) + ": " + string.Format(LicensingRes.Info_ActivateReminder, 30),
                string.Format(LicensingRes.Caption_Activate, LicensingRes.Galtarix_VRS) + ": " + LicensingRes.Info_GracePeriodExpired }, Boxes);
        }

        /// <summary>The File rows are the jobs "File with activate / scanner opens that section with Next"; Capture and
        /// Standalone are in the job tests.</summary>
        [Theory]
        [InlineData("AddScanner", "barAbout barAutoProfiling barDeviceHealth barExceptions barLicensing barPreferences barProfiles barScannerConfiguration", "userControlAboutBox", "ButtonClose_Text")]
        [InlineData("File activate", "barLicensing", "userControlLicensing", "ButtonNext_Text")]
        [InlineData("File scanner", "barScannerConfiguration", "userControlScannerConfiguration", "ButtonNext_Text")]
        [InlineData("ScannerConsole", "barProfiles", "userControlProfileManager", "ButtonClose_Text")]
        [InlineData("AlertListener", "barExceptions", "userControlVrsExceptions", "ButtonClose_Text")]
        public void HostStartShowsTheSectionsOfItsSourceAndOpensTheFirst(string args, string items, string section, string closeText)
        {
            string[] shown = null;
            string opened = null, close = null;
            // args is split on spaces, so each File row passes two arguments: File and the job
            // name.
            Assert.Equal(0, OnUi(() => Host(args.Split(' ')), d =>
            {
                shown = ShownItems(d);
                opened = Section(d);
                close = Find<System.Windows.Forms.Control>(d, "buttonClose").Text;
            }));
            Assert.Equal(items.Split(' '), shown);
            Assert.Equal(section, opened);
            // closeText names a resource, so the expected text is looked up through
            // ResourceManager for the current culture.
            Assert.Equal(ConsoleRes.ResourceManager.GetString(closeText), close);
            Assert.Empty(Boxes);
        }

        [Fact]
        public void AddScannerStartOpensScannerConfigurationWithTheAddScannerDescription()
        {
            string opened = null, description = null;
            OnUi(() => Host("AddScanner"), d =>
            {
                Click(d, "barScannerConfiguration");
                opened = Section(d);
                description = Find<System.Windows.Forms.Control>(d, "labelSectionDescription").Text;
            });
            Assert.Equal("userControlScannerConfiguration", opened);
            Assert.Equal(ConsoleRes.SectionDescription_AddScanner, description);
            Assert.Empty(Boxes);
        }

        [Theory]
        [InlineData("VD-D005-0001", "UP-P005-0001", true)]
        [InlineData("VW-W005-0001", "UP-D005-0001", false)]
        [InlineData("VP-P005-0001", "UP-W005-0001", false)]
        [InlineData("VS-D005-0001", "UP-D005-0001", true)]
        [InlineData("", "UP-P005-0001", false)]
        public void UpgradeKeepsOrRaisesTheOldLicencesLevel(string oldPartNumber, string upgrade, bool valid)
        {
            // The stored part number stands for the licence already held, and an empty one must
            // fail too; each failing row shows exactly one level-mismatch box, and a passing row
            // shows none.
            Kernel32Wrapper.WriteIniStringValue("KLC", "PartNumber", oldPartNumber, Klc);
            Assert.Equal(valid, OnUi(() => (bool)CallLicensing("CheckForValidUpgrade", new License("Ann", "Acme", "ann@example.com", upgrade, "SN1", "PC1"))));
            Assert.Equal(valid ? new string[0] : new[] { LicensingRes.Caption_UpgradeFailed + ": " + LicensingRes.Error_UpgradeInvalid_LicenseLevelMismatch }, Boxes);
        }

        [Fact]
        public void OemCheckTakesTheInstallsListOrElseTheKnownNames()
        {
            // The parent of the created bin folder is the install root, stored as Condor's Path.
            string install = Directory.CreateDirectory(Path.Combine(Own, "install", "bin")).Parent.FullName;
            KCIOConfigParam.SetConfigParamStr(Store + "Condor", "Path", install);
            Func<string, bool> valid = name => OnUi(() => (bool)CallLicensing("ValidOEM", name));
            // Without vrs5uo.tmp in bin, the check falls back to known names that accept canon but
            // not acme; once the file lists acme and other, that list alone decides, so canon is
            // refused.
            Assert.Equal(new[] { true, false }, new[] { valid("canon"), valid("acme") });
            File.WriteAllText(Path.Combine(install, "bin", "vrs5uo.tmp"), "acme\nother\n");
            Assert.Equal(new[] { false, true }, new[] { valid("canon"), valid("acme") });
        }
    }

    public class StartupOptionTests
    {
        [Theory]
        [InlineData("/scanner", "S1", true, "S1", StartupSource.PROC_DLL)]
        [InlineData("--scanner", "S1", false, "", StartupSource.Standalone)]
        [InlineData("scanner", null, true, "", StartupSource.PROC_DLL)]
        [InlineData("ADMIN", null, false, "", StartupSource.VRSAdminUtility)]
        public void CommandLineSetsTheOptionAndTheSource(string option, string name, bool scanner, string defaultScanner, StartupSource source)
        {
            // The null name is filtered out, so the unnamed scanner row passes only the option.
            var options = new AppStartupOptions(new[] { "GaltarixVRSAdministrationConsole.exe", option, name }.Where(a => a != null).ToArray());
            // /scanner and bare scanner both give the PROC_DLL source, and only /scanner takes the
            // next argument as default scanner; --scanner is not recognised and leaves a
            // Standalone start; ADMIN gives the admin-utility source; no row sets Activate or
            // Deactivate.
            Assert.Equal(scanner, options.Scanner);
            Assert.Equal(defaultScanner, options.DefaultScanner);
            Assert.Equal(source, options.Source);
            Assert.Equal(source == StartupSource.VRSAdminUtility, options.VRSAdminUtility);
            Assert.False(options.Activate || options.Deactivate);
        }
    }
}
