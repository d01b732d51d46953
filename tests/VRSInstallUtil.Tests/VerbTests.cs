/*
 * Runs VRSInstallUtil verbs through a VrsRun made without data-folder file names, and checks exit
 * codes, the folders under run.Dir and the run's log. Mono's registry is read from reg and
 * event-log sources from eventlog under that folder. The service verbs are checked for how they
 * end where Mono has no service manager.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace VRSInstallUtil.Tests
{
    /// <summary>Verbs that keep to their own run folder.</summary>
    public class VerbTests
    {
        [Fact]
        public void NoVerbOrTooFewArgumentsReturnsInvalidArgs()
        {
            using (var run = new VrsRun())
            {
                // No verb at all, and -GaltarixReg with one argument fewer than the three it gets
                // elsewhere, both give -1.
                Assert.Equal(-1, run.Run());
                Assert.Equal(-1, run.Run("-GaltarixReg", "/installtype:Server"));
            }
        }

        [Fact]
        public void GaltarixEventLogsCreatesTheSevenSources()
        {
            using (var run = new VrsRun())
            {
                Assert.Equal(0, run.Run("-GaltarixEventLogs", "x"));
                // Each source shows up as a folder under eventlog/Application in the run folder;
                // Contains allows further sources.
                string[] sources = Directory.GetDirectories(Path.Combine(run.Dir, "eventlog", "Application")).Select(Path.GetFileName).ToArray();
                foreach (string source in new[] { "GALTARIX-SAL", "VRS-SAL", "Galtarix VRS Licensing", "Galtarix VRS Registration",
                                                  "Galtarix VRS Repository", "Galtarix VRS Administration Console", "Galtarix VRS Device Health" })
                    Assert.Contains(source, sources);
            }
        }

        [Fact]
        public void LicenseServerSavesTheListAndLogsEachRefusedTry()
        {
            using (var run = new VrsRun())
            {
                // The verb tries the refused server five times, logging one refused exception per
                // round, and returns -3; the server and port are saved regardless, joined as
                // lic1:4000, in Mono's registry file for the SAL client key.
                Assert.Equal(-3, run.Run("-LicenseServer", "/server:lic1", "/port:4000", "x"));
                Assert.Equal(5, run.Log.Split('\n').Count(l => l.Contains("Exception occurred") && l.Contains("refused")));
                Assert.Contains("Trying round 5 of 5", run.Log);
                string saved = File.ReadAllText(Path.Combine(run.Dir, "reg", "LocalMachine", "software", "galtarix", "sal", "client", "values.xml"));
                Assert.Contains("lic1:4000", saved);
            }
        }

        // No service manager under Mono: ServiceController throws NotImplementedException. Where the code asks for it,
        // Mono's installutil really runs, and refuses the absolute Linux path it is handed as an unknown option.
        [Theory]
        [InlineData("-UnregisterDevHealth", -4)]
        [InlineData("-InstallVRSRepository", -10)]
        [InlineData("-InstallVRSKsalService", -10)]
        [InlineData("-UninstallServices", 0)]
        public void ServiceVerbsEndInTheirOwnResult(string verb, int expected)
        {
            using (var run = new VrsRun())
            {
                // Empty exe files and the Path key give the verbs an install to work on; the files
                // only have to exist.
                string install = Path.Combine(run.Dir, "vrs");
                Directory.CreateDirectory(Path.Combine(install, "bin"));
                File.WriteAllText(Path.Combine(install, "bin", "VRSRepositoryServer.exe"), "");
                File.WriteAllText(Path.Combine(install, "bin", "KSALicenseService.exe"), "");
                run.SetKey(@"Software\Galtarix\Condor", "Path", install);
                Assert.Equal(expected, run.Run(verb));
                // Only the install verbs and UninstallServices reach installutil, so only they
                // must log its exit code; UnregisterDevHealth ends at -4 without it.
                if (verb.StartsWith("-Install") || verb == "-UninstallServices")
                    Assert.Contains("InstallUtil.exe returned exit code", run.Log);
            }
        }

        [Fact]
        public void FinalizeForUpgradeCarriesOemAndAdminInfoOver()
        {
            using (var run = new VrsRun())
            {
                string backup = Directory.CreateDirectory(Path.Combine(run.Dir, "backup")).FullName;
                string data = Directory.CreateDirectory(Path.Combine(run.Dir, "data")).FullName;
                // Both registry files use the urn:galtarix:registry namespace, so the XPath below
                // binds the r prefix to it; unprefixed names would match nothing.
                const string start = "<Registry xmlns=\"urn:galtarix:registry\"><HKEY_LOCAL_MACHINE><SOFTWARE>";
                const string end = "</SOFTWARE></HKEY_LOCAL_MACHINE></Registry>";
                File.WriteAllText(Path.Combine(backup, "GaltarixReg.xml"), start +
                    "<GALTARIX><CONDOR><OEMCODE Value=\"OC1\"/><OEMSUBCODE Value=\"SUB1\"/><VERSION Value=\"9\"/></CONDOR></GALTARIX>" +
                    "<GALTARIX_IMAGE_PRODUCTS><VIRTUALRESCAN><ADMININFO><EMAIL Value=\"a@b.c\"/></ADMININFO></VIRTUALRESCAN></GALTARIX_IMAGE_PRODUCTS>" + end);
                File.WriteAllText(Path.Combine(data, "GaltarixReg.xml"), start + "<GALTARIX><CONDOR><OEMCODE Value=\"OLD\"/><VERSION Value=\"10\"/></CONDOR></GALTARIX>" + end);

                // The OEM code and subcode come from the backup and replace OLD, VERSION keeps the
                // data file's 10 and not the backup's 9, and the admin email, absent from the data
                // file, is copied in.
                Assert.Equal(0, run.Run("-FinalizeForUpgrade", "/UpgradeBackupDir:" + backup, "/DataFolder:" + data, "x"));
                var doc = new System.Xml.XmlDocument();
                doc.Load(Path.Combine(data, "GaltarixReg.xml"));
                var ns = new System.Xml.XmlNamespaceManager(doc.NameTable);
                ns.AddNamespace("r", "urn:galtarix:registry");
                string condor = "/r:Registry/r:HKEY_LOCAL_MACHINE/r:SOFTWARE/r:GALTARIX/r:CONDOR/";
                Assert.Equal("OC1", doc.SelectSingleNode(condor + "r:OEMCODE/@Value", ns).Value);
                Assert.Equal("SUB1", doc.SelectSingleNode(condor + "r:OEMSUBCODE/@Value", ns).Value);
                Assert.Equal("10", doc.SelectSingleNode(condor + "r:VERSION/@Value", ns).Value);
                Assert.Equal("a@b.c", doc.SelectSingleNode("//r:GALTARIX_IMAGE_PRODUCTS/r:VIRTUALRESCAN/r:ADMININFO/r:EMAIL/@Value", ns).Value);
            }
        }
    }
}
