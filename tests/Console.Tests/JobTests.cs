/*
 * Drives the administration console end to end, either as a child Mono process whose exit code is
 * checked, or in process through the base class's OnUi, Start and Host helpers. OnUi runs a start
 * and, when given one, a callback on the dialog it shows, then yields the start's result.
 * Callbacks find controls by name and click them. Afterwards the tests read message boxes from
 * Boxes as caption-colon-text strings, and read state from the store, the licence ini and the
 * console's log. Every class in the "VRS data folder" collection shares that folder, so xUnit runs
 * them one at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Galtarix.ServiceUtil;
using Galtarix.VRS.Administration.Console;
using Galtarix.VRS.Administration.Console.ScannerConfiguration;
using Xunit;
using ConsoleRes = Galtarix.VRS.Administration.Console.Properties.Resources;
using LicensingRes = Galtarix.VRS.Administration.Console.Licensing.Properties.Resources;

namespace ConsoleTests
{
    /// <summary>One test a job, started as Main and the capture host example start the console.</summary>
    [Collection("VRS data folder")]
    public class JobTests : ConsoleTest
    {
        /// <summary>
        /// The seven bars a Capture host start shows, in the order ShownItems reports them;
        /// barProfiles is not among them, unlike an AddScanner start.
        /// </summary>
        private static readonly string[] CaptureItems = { "barAbout", "barAutoProfiling", "barDeviceHealth", "barExceptions", "barLicensing", "barPreferences", "barScannerConfiguration" };

        /// <summary>Runs GaltarixVRSAdministrationConsole.exe under Mono as the README does, with its own registry,
        /// home and temp folders (in dir); returns its exit code.</summary>
        private static int RunExe(string dir, params string[] args)
        {
            // Each argument is wrapped in double quotes, so a scanner name with spaces reaches the
            // console as one argument; the working directory is the test output folder, where the
            // exe is started from.
            var info = new ProcessStartInfo("mono", "GaltarixVRSAdministrationConsole.exe " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
            };
            // These variables point Mono's registry, home, config and temp folders into dir, so a
            // run leaves nothing in the user's own folders; MONO_IOMAP lets the console's
            // Windows-style paths match files whatever their case and slashes.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(dir, "reg");
            info.EnvironmentVariables["HOME"] = dir;
            info.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(dir, "config");
            info.EnvironmentVariables["TMPDIR"] = dir;
            using (Process process = Process.Start(info))
            {
                // Waits at most 120000 ms, two minutes; a hung console is killed before the assert
                // fails so it does not outlive the test, and ExitCode is read only once the
                // process has ended.
                bool ended = process.WaitForExit(120000);
                if (!ended)
                    process.Kill();
                Assert.True(ended, "the console did not end");
                return process.ExitCode;
            }
        }

        [Fact]
        public void DeactivateReturnsDeactivateNowsCode()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Own, "deactivate")).FullName;
            // no licence is held: DeactivateNow has nothing to do and returns 0
            Assert.Equal(0, RunExe(dir, "deactivate"));
        }

        [Fact]
        public void ScannerMakesAKnownScannerTheDefaultAndReturnsTheErrorForAnUnknownOne()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Own, "scanner")).FullName;
            // A fresh GUID keeps the name unique per run; the name holds spaces and a slash, so
            // the settings file name comes from the console's own ScannerNameToFileName rather
            // than being built here.
            string name = "Test Model A/B " + Guid.NewGuid().ToString("N");
            string file = Path.Combine(Directory.CreateDirectory(ScannerSettings).FullName, AdminConsoleUtils.ScannerNameToFileName(name) + ".xml");
            // The settings file written here is what makes the name known to the scanner job; a
            // bare root element is enough for it.
            File.WriteAllText(file, "<Scanner/>");
            try
            {
                Assert.Equal(0, RunExe(dir, "scanner", name));
                Assert.Equal(name, StoreValue("VirtualRescan", "DefaultScanner"));
                File.Delete(file);
                // A process on Linux reports only one byte of exit code, so the constant is cast
                // to byte, unchecked in case it lies outside 0 to 255; the default must stay the
                // earlier name and the log must name the rejected one.
                Assert.Equal(unchecked((byte)UserControlScannerConfiguration.ERROR_SCANNER_NOT_FOUND), RunExe(dir, "scanner", name + "2"));
                Assert.Equal(name, StoreValue("VirtualRescan", "DefaultScanner"));
                Assert.Contains(name + "2", File.ReadAllText(Path.Combine(dir, "GaltarixVRSAdministrationConsole.log")));
            }
            finally
            {
                // File.Delete does not throw for a missing file, so this is harmless after the
                // delete in the try block and cleans up when an assert fails before it.
                File.Delete(file);
            }
        }

        [Fact]
        public void NoArgumentOpensTheRememberedSectionThatCloseSaved()
        {
            var opened = new List<string>();
            // The first start has no remembered section, shows no bars and opens the About box;
            // opening Device Health and then pressing buttonClose saves that section, which the
            // second start opens.
            Assert.Equal(0, OnUi(() => Start(), d =>
            {
                opened.Add(Section(d));
                Assert.Empty(ShownItems(d));
                Click(d, "barDeviceHealth");
                Find<Button>(d, "buttonClose").PerformClick();
            }));
            Assert.Equal(0, OnUi(() => Start(), d => opened.Add(Section(d))));
            Assert.Equal(new[] { "userControlAboutBox", "userControlDeviceHealth" }, opened);
            Assert.Empty(Boxes);
        }

        [Fact]
        public void ASecondStartWhileOneHoldsTheConsoleReturnsAlreadyRunning()
        {
            // The mutex is held on its own thread because a Mutex must be released by the thread
            // that acquired it; holding tells the test the hold is in place before the console
            // starts, and release lets that thread let go.
            var holding = new ManualResetEventSlim();
            var release = new ManualResetEventSlim();
            var holder = new Thread(() =>
            {
                using (var mutex = new Mutex(false, "GaltarixVRSAdministrationConsole"))
                {
                    mutex.WaitOne();
                    holding.Set();
                    release.Wait();
                    mutex.ReleaseMutex();
                }
            });
            holder.Start();
            holding.Wait();
            try
            {
                Assert.Equal(VACInvoker.ERROR_ALREADYRUNNING, OnUi(() => Start()));
            }
            finally
            {
                // Released in finally so a failed assert does not leave the mutex held for later
                // tests in the collection.
                release.Set();
                holder.Join();
            }
            Assert.Equal(new[] { ConsoleRes.ApplicationName + ": " + ConsoleRes.Startup_AnotherInstanceRunning }, Boxes);
        }

        [Fact]
        public void AStartTakesOverAnAbandonedHoldAndASilentRunLetsGo()
        {
            // The thread takes the mutex and ends without releasing it, leaving it abandoned; the
            // start must still acquire it, return 0 and show no box.
            var holder = new Thread(() => new Mutex(false, "GaltarixVRSAdministrationConsole").WaitOne());
            holder.Start();
            holder.Join();
            Assert.Equal(0, OnUi(() => Start()));
            Assert.Empty(Boxes);
            // After a deactivate run through VACInvoker, WaitOne(0) must succeed at once, which it
            // does only if no other thread still holds the mutex, so the run let it go.
            Assert.Equal(0, OnUi(() => VACInvoker.GetInstance().Run(new AppStartupOptions(new[] { "GaltarixVRSAdministrationConsole.exe", "deactivate" }))));
            using (var mutex = new Mutex(false, "GaltarixVRSAdministrationConsole"))
            {
                Assert.True(mutex.WaitOne(0));
                mutex.ReleaseMutex();
            }
        }

        [Fact]
        public void HostCaptureStartShowsAndOpensEverySectionButProfiles()
        {
            var opened = new List<string>();
            // Each bar is clicked in turn and the section it opens is recorded; the expected list
            // below pairs bars and controls by position.
            Assert.Equal(0, OnUi(() => Host("Capture"), d =>
            {
                Assert.Equal(CaptureItems, ShownItems(d));
                foreach (string item in CaptureItems)
                {
                    Click(d, item);
                    opened.Add(Section(d));
                }
            }));
            Assert.Equal(new[] { "userControlAboutBox", "userControlAutoProfiling", "userControlDeviceHealth", "userControlVrsExceptions",
                "userControlLicensing", "userControlVrsPreferences", "userControlScannerConfiguration" }, opened);
            Assert.Empty(Boxes);
        }

        [Fact]
        public void LicensingActivateRefusesIncompleteFieldsABadEmailAndTheProductCode()
        {
            string caption = string.Format(LicensingRes.Caption_Activate, LicensingRes.Galtarix_VRS) + ": ";
            OnUi(() => Host("Capture"), d =>
            {
                Click(d, "barLicensing");
                // Three tries, one box each: the empty email also blanks the name and fails the
                // completeness check, ann@example fails the address check, and the complete form
                // fails only on the product code PC1.
                foreach (string email in new[] { "", "ann@example", "ann@example.com" })
                {
                    string[] values = { email == "" ? "" : "Ann", "Acme", email, "VR", "W005", "0001", "SN1", "PC1" };
                    string[] fields = { "textName", "textCompany", "textEmail", "textPartNumber1", "textPartNumber2", "textPartNumber3", "textSerialNumber", "textProductCode" };
                    for (int i = 0; i < fields.Length; i++)
                        Find<Control>(d, fields[i]).Text = values[i];
                    Find<Button>(d, "simpleButtonActivate").PerformClick();
                }
            });
            Assert.Equal(new[] { caption + LicensingRes.Error_UserIdentificationIncomplete, caption + LicensingRes.Error_EmailAddressInvalid,
                caption + LicensingRes.Error_ProductCodeInvalid }, Boxes);
            // No try got as far as writing a licence, so the part number in the licence ini still
            // reads back empty.
            Assert.Equal("", Kernel32Wrapper.ReadIniValue("KLC", "PartNumber", Klc, ""));
        }

        [Fact]
        public void DeviceHealthRefreshPutsTheTimeIntoTheDescription()
        {
            string before = null, after = null;
            DateTime start = DateTime.Now, end = DateTime.Now;
            OnUi(() => Host("Capture"), d =>
            {
                Click(d, "barDeviceHealth");
                before = Find<Control>(d, "labelSectionDescription").Text;
                // The time is taken just before and just after the click; default DateTime text
                // carries whole seconds, so the description must match one of the two, which
                // covers a second boundary passed during the refresh.
                start = DateTime.Now;
                Find<Button>(d, "buttonRefresh").PerformClick();
                end = DateTime.Now;
                after = Find<Control>(d, "labelSectionDescription").Text;
            });
            // Before any refresh, the description is formatted with an empty time.
            Assert.Equal(string.Format(ConsoleRes.SectionDescription_DeviceHealth, ""), before);
            Assert.Contains(after, new[] { start, end }.Select(t => string.Format(ConsoleRes.SectionDescription_DeviceHealth, ": " + t)));
        }

        [Fact]
        public void UpdateNowWithoutADefaultScannerShowsTheSharedProfilesError()
        {
            OnUi(() => Host("Capture"), d =>
            {
                Click(d, "barPreferences");
                // Single requires the preferences section to hold exactly one Button among its
                // direct controls; with no default scanner set, clicking it shows the shared
                // profiles error.
                Find<Control>(d, "userControlVrsPreferences").Controls.OfType<Button>().Single().PerformClick();
            });
            Assert.Equal(new[] { ConsoleRes.Caption_SharedProfilesDownload + ": " + ConsoleRes.Error_SharedProfilesDownload }, Boxes);
        }
    }
}
