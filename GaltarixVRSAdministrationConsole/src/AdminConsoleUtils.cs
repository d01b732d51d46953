  /*
   * Shared constants for the admin console: registry value names, file, folder and process names,
   * license level codes, user and license field names, and the command-line option words. It also
   * has one helper that makes a scanner name usable as a file name. AppStartupOptions compares the
   * c_clp words against the first command-line option, ignoring case.
   */
  using System;
  using Galtarix.VRS.Administration.Console.Tools;
  using CONDORCENTRALLib;
  using System.Windows.Forms;
  using Microsoft.Win32;

  namespace Galtarix.VRS.Administration.Console
  {

    /// <summary>
    /// Class containing only static helper methods.
    /// </summary>
    public static class AdminConsoleUtils
    {

        /// <summary>
        /// This is a decimal gigabyte, 10^9 bytes, not 2^30 (1,073,741,824) bytes.
        /// </summary>
        public const int c_Gigabyte          = 1000000000;
        public const string c_TwoLines       = "\n\n";

        public const string c_HKEY_LOCAL_MACHINE    = "HKEY_LOCAL_MACHINE";
        public const string c_Product_Code          = "Product Code";
        public const string c_ApplicationPath       = "ApplicationPath";
        public const string c_Default               = "Default";
        public const string c_FileAccessTimeout     = "FileAccessTimeout";

        public const string c_ProgramFilesX86   = "ProgramFiles(x86)";
        public const string c_Windows           = "Windows";
        public const string c_SetScanIni        = "SetScan.ini";
        public const string c_BinProfiles       = @"bin\Profiles";
        public const string c_System            = "System";
        public const string c_Idle              = "Idle";
        public const string c_IdleVista         = "System Idle Process";

        public const string c_devenv = "devenv";

        public const string c_LevelDesktop      = "D";
        public const string c_LevelWorkgroup    = "W";
        public const string c_LevelProduction   = "P";
        
        public const string c_UserName          = "UserName";
        public const string c_CompanyName       = "CompanyName";
        public const string c_Email             = "Email";

        public const string c_PartNumber        = "PartNumber";
        public const string c_SerialNumber      = "SerialNumber";
        public const string c_ProductCode       = "ProductCode";
        public const string c_LicenseCode       = "LicenseCode";
        public const string c_DeactivationCode  = "DeactivationCode";

        /// <summary>
        /// AppStartupOptions matches these words ignoring case, after it strips a leading '/' or
        /// '-' from the argument; "/Activate" and "activate" both match c_clpActivate.
        /// </summary>
        public const string c_clpActivate       = "activate";
        public const string c_clpDeactivate     = "deactivate";
        public const string c_clpScanner        = "scanner";
        public const string c_clpAdmin          = "admin";



        static AdminConsoleUtils()
        {

        }

        /// <summary>
        /// Replaces '/' in the scanner name with '%'
        /// </summary>
        /// <param name="scannerName"></param>
        /// <returns></returns>
        public static string ScannerNameToFileName(string scannerName)
        {
          // For example, "Model/A" becomes "Model%A", so the name is not read as a subfolder when
          // it is used in a path. A null scannerName throws NullReferenceException.
          return scannerName.Replace('/', '%');
        }
    } //AdminConsoleUtils

  } //Galtarix.VRS.Administration.Console
