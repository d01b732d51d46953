/*
 * Runs VRSInstallUtil verbs through VrsRun and checks what they write: store values read through
 * KfxConfigIO, keys in Setup.ini, Updates.ini and KLicensing.ini, and files under Scanner
 * Settings. Each test makes its run with NewRun inside a using block, so the run is disposed when
 * the test ends. Tests set inputs with SetKey or by writing files before calling the verbs that
 * need them. The helpers make uniquely named settings files, and a minimal patch file carrying the
 * package code that ComponentInstalled records.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using Galtarix.ServiceUtil;
using KfxConfigIO;
using OpenMcdf;
using Xunit;

namespace VRSInstallUtil.Tests
{
    /// <summary>Verbs that write the product's data folder (the store, Setup.ini, Updates.ini, the toolkit state):
    /// one at a time, each putting those files back as it found them.</summary>
    [Collection("VRS data folder")]
    public class DataFolderVerbTests
    {
        /// <summary>
        /// Prefix that turns a key under HKEY_LOCAL_MACHINE\Software into a KfxConfigIO path, as in
        /// Store + Galtarix\Condor.
        /// </summary>
        private const string Store = @"KFXREGISTRY\Registry\HKEY_LOCAL_MACHINE\Software\";
        /// <summary>
        /// UpdateVersion needs this key: without it the verb returns -11, and after an empty SetKey
        /// it goes ahead.
        /// </summary>
        private const string OemKey = @"Software\Galtarix\Condor\{C9580181-2D4D-4544-B56E-8819334E8906}";

        private static VrsRun NewRun()
        {
            return new VrsRun("GaltarixReg.xml", "Setup.ini", "Updates.ini", "KLicensing.ini");
        }

        private static string StoreValue(string key, string name)
        {
            string value;
            KCIOConfigParam.GetConfigParamStr(Store + key, name, out value);
            return value;
        }

        [Fact]
        public void GaltarixRegWritesTheInstallIntoTheStore()
        {
            using (var run = NewRun())
            {
                // Before Condor's key exists the verb returns -2; with Path, Product Code and
                // Version set, a Desktop call with x returns -1, while Workstation with a shared
                // element server succeeds and copies the install type, the server and Condor's
                // values into the store.
                Assert.Equal(-2, run.Run("-GaltarixReg", "/installtype:Server", "x"));
                run.SetKey(@"Software\Galtarix\Condor", "Path", "/opt/vrs", "Product Code", "{PC}", "Version", "10.5.0");
                Assert.Equal(-1, run.Run("-GaltarixReg", "/installtype:Desktop", "x"));
                Assert.Equal(0, run.Run("-GaltarixReg", "/installtype:Workstation", "/sharedelementserver:SRV1"));
                Assert.Equal("Workstation", StoreValue(@"Galtarix\VirtualRescan", "InstallType"));
                Assert.Equal("SRV1", StoreValue(@"Galtarix\VirtualRescan", "SharedElementServer"));
                Assert.Equal("{PC}", StoreValue(@"Galtarix Image Products\VirtualReScan", "ProductCode"));
                Assert.Equal("10.5.0", StoreValue(@"Galtarix\Condor", "Version"));
                Assert.Equal("/opt/vrs", StoreValue(@"Galtarix\Condor", "Path"));
            }
        }

        [Fact]
        public void SetGaltarixVersionStoresTheExesInformationalVersion()
        {
            using (var run = NewRun())
            {
                Assert.Equal(0, run.Run("-SetGaltarixVersion"));
                // The expected version is read from the exe's own
                // AssemblyInformationalVersionAttribute; it must be non-empty for the comparison
                // to mean anything.
                string version = Assembly.LoadFrom(Path.Combine(VrsRun.ExeDir, "VRSInstallUtil.exe")).GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
                Assert.NotEqual("", version);
                Assert.Equal(version, StoreValue(@"Galtarix\Condor", "GaltarixVersion"));
            }
        }

        [Fact]
        public void UpdateVersionAppliesOnlyANewerFixPack()
        {
            using (var run = NewRun())
            {
                // The argument starts with a space because it takes the place of the FP suffix
                // after the base version: 10.5.0 FP2 with " FP3" becomes 10.5.0 FP3, and the old
                // string goes to PREVIOUSVERSION.
                KCIOConfigParam.SetConfigParamStr(Store + @"Galtarix\Condor", "Version", "10.5.0 FP2");
                Assert.Equal(-11, run.Run("-UpdateVersion", " FP3"));
                run.SetKey(OemKey);
                Assert.Equal(0, run.Run("-UpdateVersion", " FP3"));
                Assert.Equal("10.5.0 FP3", StoreValue(@"Galtarix\Condor", "Version"));
                Assert.Equal("10.5.0 FP2", StoreValue(@"Galtarix\Condor", "PREVIOUSVERSION"));
                // The same FP suffix again gives -13 and an older one gives -14; both leave the
                // version at FP3.
                Assert.Equal(-13, run.Run("-UpdateVersion", " FP3"));
                Assert.Equal(-14, run.Run("-UpdateVersion", " FP1"));
                Assert.Equal("10.5.0 FP3", StoreValue(@"Galtarix\Condor", "Version"));
            }
        }

        [Fact]
        public void LicensingVerbsRecordTheToolkitState()
        {
            using (var run = NewRun())
            {
                string state = Path.Combine(VrsRun.Data, "KLicensing.ini");
                string setup = Path.Combine(VrsRun.Data, "Setup.ini");
                // The install date is written as null first, so the check below depends on
                // KLCInstall writing it and not on an earlier run.
                Kernel32Wrapper.WriteIniStringValue("KLC", "InstallDate", null, state);
                Assert.Equal(0, run.Run("-KLCInstall"));
                Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), Kernel32Wrapper.ReadIniValue("KLC", "InstallDate", state, null));
                Assert.Equal(0, run.Run("-EULAAccepted"));
                Assert.Equal("1", Kernel32Wrapper.ReadIniValue("KLC", "EULAAccepted", state, null));
                // BuildName is stored as OEMName trimmed of its spaces; the build name main stores
                // an empty OEMName.
                File.WriteAllText(setup, "[General]\r\nBuildName= OEM1 \r\n");
                Assert.Equal(0, run.Run("-OEMInstall"));
                Assert.Equal("OEM1", Kernel32Wrapper.ReadIniValue("KLC", "OEMName", state, null));
                File.WriteAllText(setup, "[General]\r\nBuildName=main\r\n");
                Assert.Equal(0, run.Run("-OEMInstall"));
                Assert.Equal("", Kernel32Wrapper.ReadIniValue("KLC", "OEMName", state, null));
            }
        }

        [Fact]
        public void ComponentInstalledRecordsThePatchFilesAndUnInstalledRemovesThem()
        {
            using (var run = NewRun())
            {
                string updates = Path.Combine(VrsRun.Data, "Updates.ini");
                // A fresh braced uppercase GUID, 38 characters, keeps these Updates.ini keys apart
                // from any an earlier run left behind.
                string code = "{" + Guid.NewGuid().ToString().ToUpper() + "}";
                string msp = Path.Combine(run.Dir, "P.msp");
                WriteMsp(msp, code);
                string[] files = ScannerSettingsFiles(2);
                try
                {
                    // Five xml slots are passed with the last three empty; the two named files are
                    // recorded under the package code as code.0 and code.1, holding bare file
                    // names.
                    Assert.Equal(0, run.Run("-ComponentInstalled", "/patch:" + msp, "/xml0:" + files[0], "/xml1:" + files[1], "/xml2:", "/xml3:", "/xml4:"));
                    Assert.Equal(files[0], Kernel32Wrapper.ReadIniValue("ComponentUpdates", code + ".0", updates, null));
                    Assert.Equal(files[1], Kernel32Wrapper.ReadIniValue("ComponentUpdates", code + ".1", updates, null));

                    // Uninstalling by package code must both remove the keys and delete the files
                    // from Scanner Settings; the reads pass "" as default so a missing key reads
                    // as empty.
                    Assert.Equal(0, run.Run("-ComponentUnInstalled", "/patchguid:" + code, "x"));
                    Assert.Equal("", Kernel32Wrapper.ReadIniValue("ComponentUpdates", code + ".0", updates, ""));
                    Assert.Equal("", Kernel32Wrapper.ReadIniValue("ComponentUpdates", code + ".1", updates, ""));
                    foreach (string file in files)
                        Assert.False(File.Exists(Path.Combine(VrsRun.Data, "Scanner Settings", file)));
                }
                finally
                {
                    DeleteScannerSettings(files);
                }
            }
        }

        [Fact]
        public void RemoveComponentUpdatesDeletesEveryNamedFile()
        {
            using (var run = NewRun())
            {
                string updates = Path.Combine(VrsRun.Data, "Updates.ini");
                string[] files = ScannerSettingsFiles(2);
                try
                {
                    // Keys with other codes and indices, {A}.0 and {B}.3, show that the verb
                    // deletes each file named in the section, whatever its key.
                    File.WriteAllText(updates, "[ComponentUpdates]\r\n{A}.0=" + files[0] + "\r\n{B}.3=" + files[1] + "\r\n");
                    Assert.Equal(0, run.Run("-RemoveComponentUpdates"));
                    foreach (string file in files)
                        Assert.False(File.Exists(Path.Combine(VrsRun.Data, "Scanner Settings", file)));
                }
                finally
                {
                    DeleteScannerSettings(files);
                }
            }
        }

        /// <summary>
        /// Creates count uniquely named settings files holding a bare root element and returns
        /// their names without the folder, the form Updates.ini stores.
        /// </summary>
        private static string[] ScannerSettingsFiles(int count)
        {
            string folder = Directory.CreateDirectory(Path.Combine(VrsRun.Data, "Scanner Settings")).FullName;
            var names = new string[count];
            for (int i = 0; i < count; i++)
            {
                names[i] = "test-" + Guid.NewGuid().ToString("N") + ".xml";
                File.WriteAllText(Path.Combine(folder, names[i]), "<Scanner/>");
            }
            return names;
        }

        /// <summary>
        /// File.Delete does not throw for a missing file, so this cleans up whether or not the verb
        /// already deleted them.
        /// </summary>
        private static void DeleteScannerSettings(string[] names)
        {
            foreach (string name in names)
                File.Delete(Path.Combine(VrsRun.Data, "Scanner Settings", name));
        }

        /// <summary>A patch file whose summary information holds the package code as property 9 (revision number).</summary>
        private static void WriteMsp(string path, string packageCode)
        {
            // The code is written as a null-terminated ASCII string; its length, terminator
            // included, sets both the string's length field and the section size.
            byte[] code = Encoding.ASCII.GetBytes(packageCode + "\0");
            var bytes = new MemoryStream();
            var w = new BinaryWriter(bytes);
            // Header of 2+2+4+16+4 = 28 bytes, then the 16-byte format GUID and the section offset
            // 48 = 28 + 16 + 4, so the section starts right after them.
            w.Write((ushort)0xFFFE); w.Write((ushort)0); w.Write(0x00020006); w.Write(new byte[16]); w.Write(1);
            w.Write(new Guid("F29F85E0-4FF9-1068-AB91-08002B27B3D9").ToByteArray()); w.Write(48);
            // The section size of 24 + code length covers the 8-byte size and count, one 8-byte id
            // and offset pair (property 9 at offset 16 from the section start) and the 8 bytes of
            // type and length before the string; for a braced GUID, 38 characters plus the null,
            // that is 24 + 39 = 63.
            w.Write(24 + code.Length); w.Write(1); w.Write(9); w.Write(16);
            w.Write((ushort)30); w.Write((ushort)0); w.Write(code.Length); w.Write(code);
            using (RootStorage root = RootStorage.Create(path))
            using (CfbStream stream = root.CreateStream("\u0005SummaryInformation"))
                stream.Write(bytes.ToArray(), 0, (int)bytes.Length);
        }
    }
}
