using System;
using System.Drawing;

namespace Galtarix.VRS.Administration.Console.Tools
{
  /// <summary>
  /// The texts, images and colours a reseller's build of the console replaces. The console's own
  /// OEMResources registers itself in m_OEMResourceManager.
  /// </summary>
  public abstract class OEMResourceManager
  {
    public static OEMResourceManager m_OEMResourceManager = null;

    public abstract string ApplicationName { get; }
    public abstract string ProductVersion { get; }
    public abstract string Copyright { get; }
    public abstract string FullCopyright { get; }
    public abstract string TechSupportSite { get; }
    public abstract Icon ApplicationIcon { get; }
    public abstract Image AboutImage { get; }
    public abstract Color AboutForeColor { get; }
    public abstract Color AboutBackColor { get; }
    public abstract string DefaultThemeName { get; }
  }
}
