using System;
using System.Drawing;
using System.Reflection;
using Galtarix.VRS.Administration.Console.Properties;
using Galtarix.VRS.Administration.Console.Tools;

namespace Galtarix.VRS.Administration.Console
{
  public class OEMResources : OEMResourceManager
  {
    private string GetAssemblyTitle()
    {
      object[] attributes = Assembly.GetAssembly(this.GetType()).GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
      // Takes the first AssemblyTitle attribute. An assembly without one throws
      // IndexOutOfRangeException here.
      return ((AssemblyTitleAttribute)attributes[0]).Title;
    }

    private string GetAssemblyVersion()
    {
      Version version = Assembly.GetAssembly(this.GetType()).GetName().Version;
      return string.Format("{0}.{1:00}.{2:000}.{3}",
                    version.Major, version.Minor, version.Build, version.Revision);
    }

    public override string ApplicationName
    {
      get { return GetAssemblyTitle(); }
    }

    public override string ProductVersion
    {
      get { return GetAssemblyVersion(); }
    }

    public override string Copyright
    {
      get { return Resources.Copyright; }
    }

    public override string FullCopyright
    {
      get { return Resources.FullCopyright; }
    }

    public override string TechSupportSite
    {
      get { return Resources.TechSupportWebSite; }
    }

    public override Icon ApplicationIcon
    {
      get { return Resources.VRSAdministrationConsole; }
    }

    public override Image AboutImage
    {
      get { return Resources.IMG_About; }
    }

    public override Color AboutForeColor
    {
      // The first argument of Color.FromArgb is alpha, and here it is 0.
      get { return Color.FromArgb(0, 255, 255, 255); }
    }

    public override Color AboutBackColor
    {
      get { return Color.FromArgb(0, 45, 104, 178); }
    }

    public override string DefaultThemeName
    {
      get { return "Blue"; }
    }

    public OEMResources() : base()
    {
      // The field is static, so the most recently constructed instance replaces any earlier one.
      Tools.OEMResourceManager.m_OEMResourceManager = this;
    }
  }
}
