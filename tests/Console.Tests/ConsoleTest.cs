using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Galtarix.VRS.Administration.Console;
using KfxConfigIO;
using Xunit;

namespace ConsoleTests
{
    /// <summary>Base of the tests that start the console. Each test starts with no store and no toolkit state (so no
    /// grace period, OEM name or part number) and puts both back as it found them. In-process starts all run on one
    /// STA thread (the console's single-instance mutex belongs to the thread that took it); this process's registry
    /// and user settings live in a folder of its own. The classes deriving from it go in the collection "VRS data
    /// folder".</summary>
    public abstract class ConsoleTest : IDisposable
    {
        public static readonly string Data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Galtarix", "Vrs");
        public static readonly string Klc = Path.Combine(Data, "KLicensing.ini");
        public static readonly string ScannerSettings = Path.Combine(Data, "Scanner Settings");
        protected const string Store = @"KFXREGISTRY\Registry\HKEY_LOCAL_MACHINE\Software\Galtarix\";
        internal static readonly string Own = Path.Combine(Path.GetTempPath(), "console-tests-" + Process.GetCurrentProcess().Id);
        private static readonly BlockingCollection<Action> uiWork = new BlockingCollection<Action>();
        private readonly Dictionary<string, byte[]> saved = new Dictionary<string, byte[]>();
        /// <summary>The message boxes shown, as "caption: text".</summary>
        protected readonly List<string> Boxes = new List<string>();

        static ConsoleTest()
        {
            // before this process first uses the registry
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Own, "reg"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Own, "config"));
            var ui = new Thread(() => { foreach (Action work in uiWork.GetConsumingEnumerable()) work(); }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
        }

        protected ConsoleTest()
        {
            Directory.CreateDirectory(Own);
            Directory.CreateDirectory(Data);
            foreach (string name in new[] { "GaltarixReg.xml", "KLicensing.ini" })
            {
                string file = Path.Combine(Data, name);
                saved[file] = File.Exists(file) ? File.ReadAllBytes(file) : null;
                File.Delete(file);
            }
        }

        public void Dispose()
        {
            foreach (KeyValuePair<string, byte[]> file in saved)
            {
                if (file.Value == null)
                    File.Delete(file.Key);
                else
                    File.WriteAllBytes(file.Key, file.Value);
            }
            if (Directory.Exists(Path.Combine(Own, "config")))
                Directory.Delete(Path.Combine(Own, "config"), true);
        }

        protected static string StoreValue(string key, string name)
        {
            string value;
            KCIOConfigParam.GetConfigParamStr(Store + key, name, out value);
            return value;
        }

        /// <summary>Starts the console as Main does.</summary>
        protected static int Start()
        {
            return VACInvoker.GetInstance().Run(new AppStartupOptions(new[] { "GaltarixVRSAdministrationConsole.exe" }));
        }

        /// <summary>Starts the console as the capture host example does.</summary>
        protected static int Host(params string[] args)
        {
            MethodInfo main = Assembly.Load("CaptureHostExample").GetType("CaptureHostExample.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            return (int)main.Invoke(null, new object[] { args });
        }

        /// <summary>Runs work on the UI thread. One timer there closes each message box (noting it in Boxes), another
        /// hands the open console dialog to the steps in turn and closes it after them.</summary>
        protected T OnUi<T>(Func<T> work, params Action<AdminDialog>[] steps)
        {
            T result = default(T);
            Exception error = null;
            var done = new ManualResetEventSlim();
            uiWork.Add(delegate
            {
                int next = 0;
                var boxes = new System.Windows.Forms.Timer { Interval = 50 };
                var driver = new System.Windows.Forms.Timer { Interval = 100 };
                boxes.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is AdminDialog)).ToList())
                    {
                        // Mono's message box keeps its text in this field
                        FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        Boxes.Add(box.Text + ": " + (text == null ? "" : text.GetValue(box)));
                        box.DialogResult = DialogResult.OK;
                    }
                };
                driver.Tick += delegate
                {
                    AdminDialog dialog = Application.OpenForms.OfType<AdminDialog>().FirstOrDefault();
                    if (dialog == null)
                        return;
                    try
                    {
                        if (next < steps.Length)
                            steps[next++](dialog);
                        else
                            dialog.Close();
                    }
                    catch (Exception e)
                    {
                        error = error ?? e;
                        dialog.Close();
                    }
                };
                boxes.Start();
                driver.Start();
                try
                {
                    result = work();
                }
                catch (Exception e)
                {
                    error = error ?? e;
                }
                finally
                {
                    boxes.Dispose();
                    driver.Dispose();
                    done.Set();
                }
            });
            Assert.True(done.Wait(TimeSpan.FromMinutes(2)), "the UI thread did not end its work");
            if (error != null)
                ExceptionDispatchInfo.Capture(error is TargetInvocationException ? error.InnerException : error).Throw();
            return result;
        }

        protected static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        protected static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>The bar items whose buttons show.</summary>
        protected static string[] ShownItems(AdminDialog dialog)
        {
            return typeof(AdminDialog).GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(f => f.FieldType == typeof(BarLargeButtonItem) && ((BarItem)f.GetValue(dialog)).Visibility == BarItemVisibility.Always)
                .Select(f => f.Name).OrderBy(n => n).ToArray();
        }

        /// <summary>The section control that shows.</summary>
        protected static string Section(AdminDialog dialog)
        {
            return Find<Control>(dialog, "panelControl4").Controls.Cast<Control>().Single(c => c.Visible).Name;
        }

        protected static void Click(AdminDialog dialog, string item)
        {
            Field<BarItem>(dialog, item).PerformClick();
        }
    }

    /// <summary>The tests that share the product's data folder run one at a time; after them this process's own
    /// folder goes.</summary>
    [CollectionDefinition("VRS data folder")]
    public class DataFolderCollection : ICollectionFixture<DataFolderCollection.OwnFolder>
    {
        public sealed class OwnFolder : IDisposable
        {
            public void Dispose()
            {
                if (Directory.Exists(ConsoleTest.Own))
                    Directory.Delete(ConsoleTest.Own, true);
            }
        }
    }
}
