/*
 * Runs the console with the command-line arguments and returns its result as the exit code.
 */
using System;

namespace Galtarix.VRS.Administration.Console
{
  static class Program
  {
    [STAThread]
    static int Main()
    {
      return VACInvoker.GetInstance().Run(new AppStartupOptions(Environment.GetCommandLineArgs()));
    }
  }
}
