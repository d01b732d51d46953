// Stand-in for the capture host's start of the console: makes the host's settings objects, builds
// AppStartupOptions with a host constructor, sets Source and runs the console, returning its code.
using System;
using Galtarix.VRS.Administration.Console;
using Galtarix.VRS.Administration.Console.Tools;

namespace CaptureHostExample
{
    static class Program
    {
        /// <summary>
        /// CaptureHostExample.exe [SOURCE [activate | scanner [NAME]]]: SOURCE is a StartupSource
        /// name (Capture when none). With more arguments, as for File, the arguments are read as
        /// the console's command line (SOURCE standing in the program path's place).
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            StartupSource source = (StartupSource)Enum.Parse(typeof(StartupSource), args.Length > 0 ? args[0] : "Capture", true);
            AppStartupOptions options = args.Length > 1
                ? new AppStartupOptions(args)
                : new AppStartupOptions(new CONDORCENTRALLib.CondorAll(), new TRAPSETTINGSLib.TrapSet(), null, string.Empty);
            options.Source = source;
            return VACInvoker.GetInstance().Run(options);
        }
    }
}
