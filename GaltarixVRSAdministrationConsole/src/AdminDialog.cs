/*
 * Runs a settings window whose left bar of check buttons selects one section, and each section is
 * a user control inside a shared panel. StartupOptions must be set before the form loads. The load
 * handler then applies a skin, fills each control's settings, picks the visible buttons and the
 * first button, sizes the form and clicks that button. Each click stores the section in
 * m_AdminSection and calls LayoutForm, which hides every control and shows only the chosen one.
 * Help, Close and Refresh all branch on m_AdminSection, and closing saves every control's settings
 * plus the section name to AdminConfig for the next start.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Galtarix.VRS.Administration.Console;
using Galtarix.VRS.Administration.Console.Tools;
using Galtarix.VRS.Administration.Console.Properties;
using DevExpress.XtraBars;

namespace Galtarix.VRS.Administration.Console
{
    public class AdminDialog : DevExpress.XtraEditors.XtraForm
    {
        #region Members

        /// <summary>
        /// Current section. It starts as AboutBox, so help and layout behave as About until the
        /// first button click. LayoutForm, ShowAdminConsoleHelp, buttonClose_Click and
        /// buttonRefresh_Click branch on it, and SaveLastUsedTab writes its name to AdminConfig.
        /// </summary>
        private Galtarix.VRS.Administration.Console.Tools.AdminConsolePanel m_AdminSection = Galtarix.VRS.Administration.Console.Tools.AdminConsolePanel.AboutBox;
        /// <summary>
        /// Launch settings. They must be assigned through StartupOptions before Load, because
        /// AdminDialog_Load, BarItemSetup, LayoutForm and SuppressScannerConfiguration read Source
        /// and the flags directly.
        /// </summary>
        private AppStartupOptions m_StartupOptions;
        /// <summary>
        /// Read once in the constructor. It is then handed to the service proxy, the profile
        /// manager, the licensing, preferences and about-box controls.
        /// </summary>
        private InstallationType m_InstallType;
        private HelpManager m_helpManager;
        private OEMResourceManager m_OEMResourceManager;
        private VRSRepositoryServiceProxy m_TheServiceProxy;
        /// <summary>
        /// Filled by CheckVRSAccess through a ref argument. BarItemSetup also reads it when
        /// restoring the last tab and sends restricted sections to About.
        /// </summary>
        bool m_DisableAll = false;
        /// <summary>
        /// Also filled by CheckVRSAccess, then forced to true when KC is installed. Only the
        /// profile manager's Initialize receives it.
        /// </summary>
        bool m_DisablePublish=false;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// The order of these steps matters. The help manager is initialized with the resource
        /// manager, so that manager is fetched first, and the service proxy is initialized with the
        /// installation type read just before it.
        /// </summary>
        public AdminDialog()
        {
            InitializeComponent();
            this.HelpManager = HelpManager.CreateInstance();

            this.OEMResourceManager = VACInvoker.GetInstance().OEMResources;
            this.HelpManager.Initialize(this.OEMResourceManager);
            m_InstallType = Utilities.GetInstallationType();
            this.TheServiceProxy = VRSRepositoryServiceProxy.CreateInstance();
            TheServiceProxy.Initialize(m_InstallType);
            // The folder is created only when the path is non-empty and missing, so an empty
            // SharedLocalFolder skips creation entirely.
            string sharedLocalFolder = Utilities.SharedLocalFolder;
            if (!String.IsNullOrEmpty(sharedLocalFolder) && !Directory.Exists(sharedLocalFolder))
            {
                Directory.CreateDirectory(sharedLocalFolder);
            }
        }
        #endregion

        #region Properties
        public HelpManager HelpManager
        {
            get
            {
                return m_helpManager;
            }
            set
            {
                m_helpManager = value;
            }
        }

        public OEMResourceManager OEMResourceManager
        {
            get
            {
                return m_OEMResourceManager;
            }
            set
            {
                m_OEMResourceManager = value;
            }
        }

        public VRSRepositoryServiceProxy TheServiceProxy
        {
            get
            {
                return m_TheServiceProxy;
            }
            set
            {
                m_TheServiceProxy = value;
            }
        }

        /// <summary>
        /// Must be set before the form is shown, since the Load handler acts on it at once.
        /// </summary>
        public AppStartupOptions StartupOptions
        {
            get
            {
                return m_StartupOptions;
            }
            set
            {
                m_StartupOptions = value;
            }
        }

        /// <summary>
        /// Scanner configuration is blocked when the console was launched from ScannerConsole, or
        /// when Utilities.IsVrsActive reports true. The click handler, the tab restore and the
        /// scanner help all depend on this single test.
        /// </summary>
        private bool SuppressScannerConfiguration
        {
            get
            {
                return (m_StartupOptions.Source == StartupSource.ScannerConsole)
                    || Utilities.IsVrsActive();
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Forwards to the licensing control and returns its result code unchanged. The section and
        /// the layout are not touched, so this also works while the form is hidden.
        /// </summary>
        public int SilentDeactivate()
        {
            return userControlLicensing.DeactivateNow();
        }

        /// <summary>
        /// Returns -1 when there is no scanner configuration control. Otherwise it returns that
        /// control's code for configuring the given default scanner.
        /// </summary>
        public int SilentScannerConfigure(string defaultScanner)
        {
            if (userControlScannerConfiguration == null)
            {
                return -1;
            }
            else
            {
                return userControlScannerConfiguration.ConfigureScanner(defaultScanner);
            }
        }

        /// <summary>
        /// Maps the current section to a help topic through HelpManager.GetInstance(). childWindow
        /// is consulted only for ScannerConfig, and there the match is exact and case-sensitive:
        /// "ConfigureSources" gives the sources topic, "SourceProperties" gives the properties
        /// topic, and anything else, including empty, gives the scanner topic. LayoutForm also
        /// registers this method as the scanner control's showHelp delegate, which is how child
        /// windows pass their name in. Errors are shown in a message box and not rethrown.
        /// </summary>
        public void ShowAdminConsoleHelp(string childWindow)
        {
            try
            {
                switch (m_AdminSection)
                {
                    case AdminConsolePanel.AboutBox:
                        HelpManager.GetInstance().ShowHelp(HelpID.btnAboutBoxrHelp);
                        break;
                    case AdminConsolePanel.AutoProfile:
                        HelpManager.GetInstance().ShowHelp(HelpID.btnAutoProfilingHelp);
                        break;
                    case AdminConsolePanel.DeviceHealth:
                        HelpManager.GetInstance().ShowHelp(HelpID.btnDeviceHealthHelp);
                        break;
                    case AdminConsolePanel.LicenseInstaller:
                        HelpManager.GetInstance().ShowHelp(HelpID.btnActivateLicenseHelp);
                        break;
		            case AdminConsolePanel.Preferences:
                        HelpManager.GetInstance().ShowHelp(HelpID.btnPreferencesHelp);
                        break;
                    case AdminConsolePanel.ProfileManager:
                        HelpManager.GetInstance().ShowHelp(HelpID.btnProfileManagerHelp);
                        break;
                    case AdminConsolePanel.ScannerConfig:
                        if (String.IsNullOrEmpty(childWindow))
                        {
                            HelpManager.GetInstance().ShowHelp(HelpID.btnScannerConfigHelp);
                        }
                        else
                        {
                            if (childWindow.Equals(@"ConfigureSources"))
                            {
                                HelpManager.GetInstance().ShowHelp(HelpID.btnSourcesHelp);
                            }
                            else
                                if (childWindow.Equals(@"SourceProperties"))
                                {
                                    HelpManager.GetInstance().ShowHelp(HelpID.btnPropertiesHelp);
                                }
                            else
                            {
                                HelpManager.GetInstance().ShowHelp(HelpID.btnScannerConfigHelp);
                            }
                        }
                        break;
                    case AdminConsolePanel.Exceptions:
                        HelpManager.GetInstance().ShowHelp(HelpID.btnVrsToolsHelp);
                        break;
                    // Any section not listed above falls back to the general console topic.
                    default:
                        HelpManager.GetInstance().ShowHelp(HelpID.btnVrsAdminConsoleHelp);
                        break;
                }
            }
            catch (Exception exc)
            {
                Utilities.ShowError(this, exc.Message, Galtarix.VRS.Administration.Console.Properties.Resources.ApplicationName);
            }
        }
        
        /// <summary>
        /// Shuts down the profile manager, device health and the service proxy, then saves
        /// settings. If any step throws, the rest are skipped, the error is shown and the form
        /// stays open, because the return comes before Close. The scanner control can call this
        /// through its closeDialog delegate.
        /// </summary>
        public void CloseMainDialog()
        {
            try
            {
                userControlProfileManager.Terminate();
                userControlDeviceHealth.Terminate();
                this.TheServiceProxy.Terminate();
                SaveSettings();
            }
            catch(Exception exc)
            {
                Utilities.ShowError(this, exc.Message, Galtarix.VRS.Administration.Console.Properties.Resources.ApplicationName);
                return;
            }
            this.Close();
        }

        /// <summary>
        /// Registered as the preferences control's updateNow delegate. It needs a current default
        /// scanner, because the training data download is keyed by that name. Profiles are
        /// downloaded first, then the training data. Without a default scanner, only an error box
        /// appears.
        /// </summary>
        public void UpdateNow()
        {
            if (!String.IsNullOrEmpty(userControlProfileManager.CurrentDefaultScanner))
            {
                userControlProfileManager.DownloadProfiles();
                userControlAutoProfiling.DownloadTrainingData(userControlProfileManager.CurrentDefaultScanner);
            }
            else
            {
                Utilities.ShowError(this, Galtarix.VRS.Administration.Console.Properties.Resources.Error_SharedProfilesDownload, 
                                          Galtarix.VRS.Administration.Console.Properties.Resources.Caption_SharedProfilesDownload);
            }
        }
        #endregion

        #region Event handlers 
        private void AdminDialog_Load(object sender, EventArgs e)
        {
            // Only File, Capture and AlertListener launches apply a skin here. The saved theme is
            // used, or the default theme from the resource manager when the saved one is empty.
            if ((m_StartupOptions.Source == StartupSource.File) || (m_StartupOptions.Source == StartupSource.Capture) || (m_StartupOptions.Source == StartupSource.AlertListener))
            {
                AdminConfig config = AdminConfig.Load();
                string skinName = config.LastUsedTheme;
                if (String.IsNullOrEmpty(skinName))
                {
                    skinName = m_OEMResourceManager.DefaultThemeName;
                }
                defaultLookAndFeel.LookAndFeel.SetSkinStyle(skinName);
                if (m_StartupOptions.Source == StartupSource.File)
                {
                    // A File launch keeps the window above other windows.
                    this.TopMost = true;
                }
            }
            // Settings are loaded before the first click, so the section laid out first already
            // has its data.
            LoadSettings();
            DevExpress.XtraBars.BarLargeButtonItem firstItem = BarItemSetup();
            // Runs after BarItemSetup, so the form width matches the bar as it looks once
            // visibility is settled.
            ResizeForm();
            // A Deactivate launch hides the form but still clicks the first button, so the first
            // section is laid out while hidden.
            if (m_StartupOptions.Deactivate) 
            {
                this.Hide();
            }
             // PerformClick raises the button's ItemClick handler. That handler sets
             // m_AdminSection and calls LayoutForm, so this line is what shows the first section.
             firstItem.PerformClick();
        }

        private void barExceptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_AdminSection = Galtarix.VRS.Administration.Console.Tools.AdminConsolePanel.Exceptions;
            LayoutForm();
        }

        private void barScannerConfiguration_ItemClick(object sender, ItemClickEventArgs e)
        {
            // When scanner configuration is blocked, a File launch closes the whole dialog. Other
            // launches fall back to About. In the File case m_AdminSection is left as it was
            // (AboutBox on the first click), so the LayoutForm call below lays out that section.
            if (SuppressScannerConfiguration)
            {
                Utilities.ShowWarning(this, Galtarix.VRS.Administration.Console.Properties.Resources.Warning_GaltarixVrsRunning, 
                                            Galtarix.VRS.Administration.Console.Properties.Resources.Caption_GaltarixVrsRunning);
                if (m_StartupOptions.Source == StartupSource.File)
                {
                    this.CloseMainDialog();
                }
                else
                {
                    m_AdminSection = Galtarix.VRS.Administration.Console.Tools.AdminConsolePanel.AboutBox;
                    // The buttons are check-style in one group. The check states are moved by
                    // hand, so the bar shows About as selected, matching the section that is
                    // actually laid out.
                    barScannerConfiguration.Down = false;
                    barAbout.Down = true;
                }
            }
            else
            {
                m_AdminSection = Galtarix.VRS.Administration.Console.Tools.AdminConsolePanel.ScannerConfig;
            }
            LayoutForm();
        }

        private void barDeviceHealth_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_AdminSection = Galtarix.VRS.Administration.Console.Tools.AdminConsolePanel.DeviceHealth;
            LayoutForm();
        }

        private void barLicensing_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_AdminSection = Galtarix.VRS.Administration.Console.Tools.AdminConsolePanel.LicenseInstaller;
            LayoutForm();
        }

        private void barPreferences_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_AdminSection = Galtarix.VRS.Administration.Console.Tools.AdminConsolePanel.Preferences;
            LayoutForm();
        }

        private void barProfiles_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_AdminSection = Galtarix.VRS.Administration.Console.Tools.AdminConsolePanel.ProfileManager;
            LayoutForm();
        }

        private void barAutoProfiling_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_AdminSection = Galtarix.VRS.Administration.Console.Tools.AdminConsolePanel.AutoProfile;
            LayoutForm();
        }

        private void barPassword_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void barAbout_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_AdminSection = Galtarix.VRS.Administration.Console.Tools.AdminConsolePanel.AboutBox;
            LayoutForm();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // In a File launch LayoutForm relabels this button as Next. Here it first finishes the
            // current step and then closes.
            bool closeDialog = true;
            switch (m_AdminSection)
            {
                case AdminConsolePanel.ScannerConfig:
                    if (m_StartupOptions.Source == StartupSource.File)
                    {
                        // ConfigureScanner is called with no argument, which applies the
                        // configuration before the dialog closes.
                        userControlScannerConfiguration.ConfigureScanner();
                    }
                    break;
                case AdminConsolePanel.LicenseInstaller:
                    if (m_StartupOptions.Source == StartupSource.File)
                    {
                        // The licensing section closes only if the control allows it, or if an
                        // activation attempt made here succeeds. Otherwise the dialog stays open
                        // on this step.
                        closeDialog = userControlLicensing.AllowLicenseDialogClose();
                        if (!closeDialog) 
                        {
                            closeDialog = userControlLicensing.TryLicenseActivate(sender, e);
                        }
                    }
                    break;
            }
            // The activation success message appears only outside File launches, and only when the
            // licensing control asks for it.
            if (((m_StartupOptions.Source != StartupSource.File) && (userControlLicensing != null)) && userControlLicensing.ShowSuccessOnExit) 
            {
                userControlLicensing.ShowActivationSuccess(this);
            }
            if (closeDialog) 
            {
                this.CloseMainDialog();
            }
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            // Only ScannerConfig and DeviceHealth have a visible Refresh button, because
            // LayoutForm hides it everywhere else.
            switch (m_AdminSection)
            {
                case AdminConsolePanel.ScannerConfig:
                    userControlScannerConfiguration.RefreshScannerList();
                    break;
                case AdminConsolePanel.DeviceHealth:
                    // Builds the same description format as LayoutForm, with ": " plus the refresh
                    // result filled into the placeholder.
                    labelSectionDescription.Text = String.Format(Galtarix.VRS.Administration.Console.Properties.Resources.SectionDescription_DeviceHealth, 
                                                                 ": " + userControlDeviceHealth.RefreshData());
                    break;
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
           this.ShowAdminConsoleHelp(String.Empty);
        }

        /// <summary>
        /// F1 help goes to the same section topic as the Help button. Setting Handled stops the
        /// event from reaching parent controls.
        /// </summary>
        private void AdminDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            this.ShowAdminConsoleHelp(String.Empty);
            hlpevent.Handled = true;
        }

        /// <summary>
        /// The bar's width changes as its buttons change. Layout is suspended while ResizeForm
        /// moves several controls, so the form reflows only once.
        /// </summary>
        private void barDockSections_Resize(object sender, EventArgs e)
        {
            this.SuspendLayout();
            ResizeForm();
            this.ResumeLayout();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the button that AdminDialog_Load clicks first. Every standard button starts
        /// visible, Password and Profiles start hidden, and then access rights may disable some. A
        /// Capture launch keeps that set. Every other launch hides them all and shows only what its
        /// Source and flags call for. barPreferences is the starting value and marks that no
        /// launch-specific start was chosen; only in that case is the last saved tab restored.
        /// Example: Source File with Activate set shows only Licensing and returns it, and the
        /// saved tab is ignored.
        /// </summary>
        private DevExpress.XtraBars.BarLargeButtonItem BarItemSetup()
        {
            DevExpress.XtraBars.BarLargeButtonItem firstButton = barPreferences;
            barPassword.Visibility = BarItemVisibility.Never;
            barProfiles.Visibility = BarItemVisibility.Never;
            barExceptions.Visibility = BarItemVisibility.Always;
            barAutoProfiling.Visibility = BarItemVisibility.Always;
            barDeviceHealth.Visibility = BarItemVisibility.Always;
            barLicensing.Visibility = BarItemVisibility.Always;
            barScannerConfiguration.Visibility = BarItemVisibility.Always;
            barPreferences.Visibility = BarItemVisibility.Always;
            barAbout.Visibility = BarItemVisibility.Always;
            GetVRSAccessSettings();

            if (m_StartupOptions.Source != StartupSource.Capture)
            {
                barExceptions.Visibility = BarItemVisibility.Never;
                barAutoProfiling.Visibility = BarItemVisibility.Never;
                barDeviceHealth.Visibility = BarItemVisibility.Never;
                barPreferences.Visibility = BarItemVisibility.Never;
                barAbout.Visibility = BarItemVisibility.Never;
                barLicensing.Visibility = BarItemVisibility.Never;
                barScannerConfiguration.Visibility = BarItemVisibility.Never;

                // AddScanner shows the standard set again. Profiles and Exceptions appear only
                // when their flags are set.
                if (m_StartupOptions.Source == StartupSource.AddScanner)
                {
                    barAutoProfiling.Visibility = BarItemVisibility.Always;
                    barDeviceHealth.Visibility = BarItemVisibility.Always;
                    barPreferences.Visibility = BarItemVisibility.Always;
                    barAbout.Visibility = BarItemVisibility.Always;
                    barLicensing.Visibility = BarItemVisibility.Always;
                    barScannerConfiguration.Visibility = BarItemVisibility.Always;
                    barProfiles.Visibility = m_StartupOptions.ProfileManager ? BarItemVisibility.Always : BarItemVisibility.Never;
                    if (m_StartupOptions.VRSExceptions)
                    {
                        barExceptions.Visibility = BarItemVisibility.Always;
                    }
                }
                else if (m_StartupOptions.Source == StartupSource.File)
                {
                    // A File launch shows a single button. Activate takes priority over Scanner,
                    // and with neither flag set, no section button is made visible.
                    if (m_StartupOptions.Activate)
                    {
                        barLicensing.Visibility = BarItemVisibility.Always;
                        firstButton = barLicensing;
                    }
                    else if (m_StartupOptions.Scanner)
                    {
                        barScannerConfiguration.Visibility = BarItemVisibility.Always;
                        firstButton = barScannerConfiguration;
                    }
                }
                else if (m_StartupOptions.Source == StartupSource.ScannerConsole)
                {
                    // A ScannerConsole launch shows Profiles first, or Exceptions if only
                    // VRSExceptions is set.
                    if (m_StartupOptions.ProfileManager)
                    {
                        barProfiles.Visibility = BarItemVisibility.Always;
                        firstButton = barProfiles;
                    }
                    else if (m_StartupOptions.VRSExceptions)
                    {
                        barExceptions.Visibility = BarItemVisibility.Always;
                        firstButton = barExceptions;
                    }
                }
                else if (m_StartupOptions.Source == StartupSource.AlertListener)
                {
                    barExceptions.Visibility = BarItemVisibility.Always;
                    firstButton = barExceptions;
                }
            }
            // Restores the saved tab only when no launch-specific start was chosen. Sections
            // blocked by m_DisableAll, or a ProfileManager tab without the ProfileManager option,
            // fall back to About. ScannerConfig falls back to About when scanner configuration is
            // suppressed.
            if (firstButton == barPreferences)
            {
                switch (GetLastUsedTab())
                {
                    case AdminConsolePanel.AboutBox:
                        firstButton = barAbout;
                        break;
                    case AdminConsolePanel.AutoProfile:
                        firstButton = m_DisableAll ? barAbout : barAutoProfiling;
                        break;
                    case AdminConsolePanel.DeviceHealth:
                        firstButton = barDeviceHealth;
                        break;
                    case AdminConsolePanel.LicenseInstaller:
                        firstButton = m_DisableAll ? barAbout : barLicensing;
                        break;
                    case AdminConsolePanel.Preferences:
                        firstButton = m_DisableAll ? barAbout : barPreferences;
                        break;
                    case AdminConsolePanel.ProfileManager:
                        firstButton = m_DisableAll || !m_StartupOptions.ProfileManager ? barAbout : barProfiles;
                        break;
                    case AdminConsolePanel.ScannerConfig:
                        firstButton = SuppressScannerConfiguration ? barAbout : barScannerConfiguration;
                        break;
                    case AdminConsolePanel.Exceptions:
                        firstButton = barExceptions;
                        break;
                    default:
                        firstButton = barAbout;
                        break;
                }
            }
            return firstButton;
        }

        /// <summary>
        /// CheckVRSAccess fills both flags through ref arguments. The four buttons are disabled
        /// only when the check succeeded and reported m_DisableAll.
        /// </summary>
        private void GetVRSAccessSettings()
        {
            bool success = Galtarix.VRS.Administration.Console.Tools.Utilities.CheckVRSAccess(ref m_DisableAll, ref m_DisablePublish);
            if (success && m_DisableAll)
            {
                barPreferences.Enabled = false;
                barProfiles.Enabled = false;
                barAutoProfiling.Enabled = false;
                barLicensing.Enabled = false;
            }

            // KC being installed forces publishing off, whatever the access check returned.
            if (Galtarix.VRS.Administration.Console.Tools.Utilities.IsKCInstalled)
            {
                m_DisablePublish = true;
            }
        }

        /// <summary>
        /// Hides every section control and resets Close to its normal text and Refresh to hidden.
        /// Only then does it configure and show the control for m_AdminSection. Because of this
        /// reset, each case only needs to set what differs, such as the Next label in File launches
        /// or a visible Refresh button. It runs on every button click, so the per-section setup
        /// below runs again on each visit.
        /// </summary>
        private void LayoutForm()
        {
            userControlVrsExceptions.Visible = false;
            userControlProfileManager.Visible = false;
            userControlScannerConfiguration.Visible = false;
            userControlDeviceHealth.Visible = false;
            userControlLicensing.Visible = false;
            userControlVrsPreferences.Visible = false;
            userControlAutoProfiling.Visible = false;
            userControlPassword.Visible = false;
            userControlAboutBox.Visible = false;
            
            buttonClose.Text = Galtarix.VRS.Administration.Console.Properties.Resources.ButtonClose_Text;
            Utilities.SetSuperTip(buttonClose, Galtarix.VRS.Administration.Console.Properties.Resources.ButtonClose_Tooltip);
            buttonRefresh.Visible = false;
            Utilities.SetSuperTip(buttonRefresh, String.Empty);

            switch (m_AdminSection)
            {
                case AdminConsolePanel.Exceptions:
                    picSectionIcon.Image = Galtarix.VRS.Administration.Console.Properties.Resources.IMG_warning_32x32;
                    labelSectionDescription.Text = Galtarix.VRS.Administration.Console.Properties.Resources.SectionDescription_VrsSettings;
                    userControlVrsExceptions.TrapSettings = m_StartupOptions.TrapSettings;
                    // Passes on the scanner control's new-default-scanner flag and then clears it.
                    // The exceptions panel therefore sees that signal on one visit only.
                    userControlVrsExceptions.InitExceptionData = userControlScannerConfiguration.NewDefaultScanner;
                    userControlVrsExceptions.Visible = true;
                    userControlVrsExceptions.Focus();
                    userControlScannerConfiguration.NewDefaultScanner = false;
                    break;
                case AdminConsolePanel.ProfileManager:
                    picSectionIcon.Image = Galtarix.VRS.Administration.Console.Properties.Resources.IMG_organize_profiles_32x32;
                    labelSectionDescription.Text = Galtarix.VRS.Administration.Console.Properties.Resources.SectionDescription_ProfileManager;
                    // Called on every visit to this section, with the launch settings and the
                    // publish restriction.
                    userControlProfileManager.Initialize(m_StartupOptions.CondorSettings, m_StartupOptions.SettingsUpdateMethod, m_InstallType, m_DisablePublish);
                    userControlProfileManager.Visible = true;
                    userControlProfileManager.Focus();
                    break;
                case AdminConsolePanel.ScannerConfig:
                    picSectionIcon.Image = Galtarix.VRS.Administration.Console.Properties.Resources.IMG_scanner_32x32;
                    if (m_StartupOptions.Source == StartupSource.File)
                    {
                        labelSectionDescription.Text = Galtarix.VRS.Administration.Console.Properties.Resources.SectionDescription_ScannerConfiguration;
                        buttonClose.Text = Galtarix.VRS.Administration.Console.Properties.Resources.ButtonNext_Text;
                        Utilities.SetSuperTip(buttonClose, Galtarix.VRS.Administration.Console.Properties.Resources.ButtonNext_Tooltip);
                    }
                    else
                    {
                        labelSectionDescription.Text = (m_StartupOptions.Source == StartupSource.AddScanner)
                            ? Galtarix.VRS.Administration.Console.Properties.Resources.SectionDescription_AddScanner
                            : Galtarix.VRS.Administration.Console.Properties.Resources.SectionDescription_ScannerConfiguration;
                        buttonRefresh.Visible = true;
                        Utilities.SetSuperTip(buttonRefresh, Galtarix.VRS.Administration.Console.Properties.Resources.ButtonRefresh_ToolTip_ScannerConfig);
                    }
                    // The startup source is set before LoadScannerInformation, so the scanner list
                    // loads for the current launch type.
                    userControlScannerConfiguration.StartupSource = m_StartupOptions.Source;
                    userControlScannerConfiguration.LoadScannerInformation();
                    // Each delegate is added only while nothing is subscribed, so repeated visits
                    // do not attach CloseMainDialog or the help handler twice.
                    if (userControlScannerConfiguration.closeDialog == null)
                    {
                        userControlScannerConfiguration.closeDialog += new Galtarix.VRS.Administration.Console.ScannerConfiguration.CloseDialog(this.CloseMainDialog);
                    }
                    if (userControlScannerConfiguration.showHelp == null)
                    {
                        userControlScannerConfiguration.showHelp += new Galtarix.VRS.Administration.Console.ScannerConfiguration.ShowHelp(ShowAdminConsoleHelp);
                    }
                    userControlScannerConfiguration.Visible = true;
                    userControlScannerConfiguration.Focus();
                    break;
                case AdminConsolePanel.DeviceHealth:
                    picSectionIcon.Image = Galtarix.VRS.Administration.Console.Properties.Resources.IMG_condition_32x32;
                    // RefreshData runs only if Initialize returns true. Otherwise the placeholder
                    // is filled with an empty string, so the label shows no refresh part.
                    string lastRefreshInfo = userControlDeviceHealth.Initialize() ? ": " + userControlDeviceHealth.RefreshData() : String.Empty;
                    labelSectionDescription.Text = String.Format(Galtarix.VRS.Administration.Console.Properties.Resources.SectionDescription_DeviceHealth, lastRefreshInfo);
                    buttonRefresh.Visible = true;
                    Utilities.SetSuperTip(buttonRefresh, Galtarix.VRS.Administration.Console.Properties.Resources.ButtonRefresh_ToolTip_DeviceHealth);
                    userControlDeviceHealth.Visible = true;
                    userControlDeviceHealth.Focus();
                    break;
                case AdminConsolePanel.LicenseInstaller:
                    picSectionIcon.Image = Galtarix.VRS.Administration.Console.Properties.Resources.IMG_activate_32x32;
                    if (m_StartupOptions.Source == StartupSource.File)
                    {
                        buttonClose.Text = Galtarix.VRS.Administration.Console.Properties.Resources.ButtonNext_Text;
                        Utilities.SetSuperTip(buttonClose, Galtarix.VRS.Administration.Console.Properties.Resources.ButtonNext_Tooltip);
                        labelSectionDescription.Text = Galtarix.VRS.Administration.Console.Properties.Resources.SectionDescription_LicenseInstaller;
                    }
                    else
                    {
                        labelSectionDescription.Text = Galtarix.VRS.Administration.Console.Properties.Resources.SectionDescription_Activation;
                    }
                    userControlLicensing.InstallType = m_InstallType;
                    userControlLicensing.Visible = true;
                    userControlLicensing.Focus();
                    break;
                case AdminConsolePanel.Preferences:
                    picSectionIcon.Image = Galtarix.VRS.Administration.Console.Properties.Resources.IMG_vrs_preferences_32x32;
                    labelSectionDescription.Text = Galtarix.VRS.Administration.Console.Properties.Resources.SectionDescription_ConsoleOptions;
                    // The updateNow delegate is attached once, using the same null test as the
                    // scanner delegates.
                    if (userControlVrsPreferences.updateNow == null)
                    {
                        userControlVrsPreferences.updateNow += new Galtarix.VRS.Administration.Console.Preferences.UpdateNow(this.UpdateNow);
                    }
                    userControlVrsPreferences.InstallType = m_InstallType;
                    userControlVrsPreferences.KCInstalled = Utilities.IsKCInstalled;
                    userControlVrsPreferences.Visible = true;
                    userControlVrsPreferences.Focus();
                    break;
                case AdminConsolePanel.AutoProfile:
                    picSectionIcon.Image = Galtarix.VRS.Administration.Console.Properties.Resources.IMG_train_32x32;
                    labelSectionDescription.Text = Galtarix.VRS.Administration.Console.Properties.Resources.SectionDescription_AutoProfiling;
                    userControlAutoProfiling.Visible = true;
                    userControlAutoProfiling.Focus();
                    break;
                case AdminConsolePanel.AboutBox:
                    picSectionIcon.Image = Galtarix.VRS.Administration.Console.Properties.Resources.IMG_vrs_BlueEmblem_32x32;
                    labelSectionDescription.Text = Galtarix.VRS.Administration.Console.Properties.Resources.SectionDescription_About;
                    userControlAboutBox.oemResourceManager = m_OEMResourceManager;
                    // The about data comes from the licensing control's current state, so that
                    // control must already exist when About is shown.
                    userControlAboutBox.LicenseData = userControlLicensing.CurrentLicenseState.GetAboutBoxData(m_InstallType, null);
                    userControlAboutBox.Visible = true;
                    userControlAboutBox.Focus();
                    break;
            }
        }

        /// <summary>
        /// Lays the form out from the bar's width. Example: a bar width of 150 makes panelSections
        /// 154 wide. With panelSections.Left 10 and panelControl5 500 wide, panelControl5.Left
        /// becomes 172 and Close ends at 672. Refresh sits 8 pixels left of Close, and the form
        /// width becomes 688.
        /// </summary>
        private void ResizeForm()
        {
            this.panelSections.Width = barDockSections.Width + 4;
            panelControl5.Left = this.panelSections.Left + this.panelSections.Width + 8;
            this.buttonClose.Left = panelControl5.Left + panelControl5.Width - this.buttonClose.Width;
            this.buttonRefresh.Left = this.buttonClose.Left - this.buttonRefresh.Width - 8;
            this.Width = panelControl5.Left + panelControl5.Width + 16;
        }

        /// <summary>
        /// Matches the saved name against the enum names exactly, case included. "DeviceHealth"
        /// gives DeviceHealth, while "devicehealth", an empty value or an unknown name gives
        /// AboutBox.
        /// </summary>
        private Galtarix.VRS.Administration.Console.Tools.AdminConsolePanel GetLastUsedTab()
        {
            AdminConfig config = AdminConfig.Load();
            string lastUsedTabName = config.LastUsedState;
            Galtarix.VRS.Administration.Console.Tools.AdminConsolePanel lastUsedTab = Galtarix.VRS.Administration.Console.Tools.AdminConsolePanel.AboutBox;
            string[] tabNames = Enum.GetNames(typeof(Galtarix.VRS.Administration.Console.Tools.AdminConsolePanel));
            foreach (string tabName in tabNames)
            {
                if (tabName.Equals(lastUsedTabName))
                {
                    lastUsedTab = (Galtarix.VRS.Administration.Console.Tools.AdminConsolePanel)Enum.Parse(typeof(Galtarix.VRS.Administration.Console.Tools.AdminConsolePanel), 
                                                                                                        tabName);
                    break;
                }
            }
            return lastUsedTab;
        }

        /// <summary>
        /// Stores the enum name, which GetLastUsedTab parses back on a later start. AdminConfig is
        /// loaded fresh first, so other saved values such as the theme are written back unchanged.
        /// </summary>
        public void SaveLastUsedTab()
        {
            AdminConfig config = AdminConfig.Load();
            config.LastUsedState = this.m_AdminSection.ToString();
            config.Save();
        }

        /// <summary>
        /// The scanner configuration control is not loaded here. Its data is loaded by
        /// LoadScannerInformation when its section is laid out.
        /// </summary>
        private void LoadSettings()
        {
            userControlVrsExceptions.LoadSettings();
            userControlProfileManager.LoadSettings();
            userControlDeviceHealth.LoadSettings();
            userControlLicensing.LoadSettings();
            userControlVrsPreferences.LoadSettings();
            userControlAutoProfiling.LoadSettings();
        }

        /// <summary>
        /// Runs inside CloseMainDialog's try block. An exception in one control skips the saves
        /// after it and keeps the form open. The last used tab is written last.
        /// </summary>
        private void SaveSettings()
        {
            userControlVrsExceptions.SaveSettings();
            userControlProfileManager.SaveSettings();
            userControlDeviceHealth.SaveSettings();
            userControlLicensing.SaveSettings();
            userControlVrsPreferences.SaveSettings();
            userControlAutoProfiling.SaveSettings();
            userControlScannerConfiguration.SaveSettings();
            SaveLastUsedTab();
        }

        /// <summary>
        /// Copies to a random name in the temp folder and returns that path even when the copy
        /// failed, because file copy errors are ignored. A path that is not an existing file is
        /// treated as a folder. CopyFolder does nothing if that folder does not exist either.
        /// </summary>
        private string BackupFileOrFolder(string path)
        {
            // The path can be either a file or a folder
            string backupPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            if (File.Exists(path))
            {
                try
                {
                    File.Copy(path, backupPath, true);
                }
                catch
                {
                }
            }
            else
            {
                CopyFolder(path, backupPath);
            }
            return backupPath;
        }

        /// <summary>
        /// Tests the backup path, not the target, to choose between a file copy and a folder copy.
        /// A file is overwritten. A folder copy goes through CopyFolder, which keeps files that
        /// already exist in the target.
        /// </summary>
        private void RestoreFileOrFolder(string path, string backupPath)
        {
            // The path can be either a file or a folder
            if (File.Exists(backupPath))
            {
                try
                {
                    File.Copy(backupPath, path, true);
                }
                catch
                {
                }
            }
            else
            {
                CopyFolder(backupPath, path);
            }
        }

        /// <summary>
        /// Recursive copy that skips any file already present at the destination and creates
        /// missing destination folders. Each level has its own catch. An error stops the rest of
        /// that folder, while the calling level goes on with its next subfolder. A missing source
        /// copies nothing.
        /// </summary>
        private void CopyFolder(string sourceFolder, string destFolder)
        {
            try
            {
                if (!Directory.Exists(sourceFolder))
                {
                    return;
                }
                if (!Directory.Exists(destFolder))
                {
                    Directory.CreateDirectory(destFolder);
                }
                string[] files = Directory.GetFiles(sourceFolder);
                foreach (string file in files)
                {
                    string name = Path.GetFileName(file);
                    string destFilePath = Path.Combine(destFolder, name);
                    if (!File.Exists(destFilePath))
                    {
                        File.Copy(file, destFilePath);
                    }
                }
                string[] folders = Directory.GetDirectories(sourceFolder);
                foreach (string folder in folders)
                {
                    string name = Path.GetFileName(folder);
                    string destDirPath = Path.Combine(destFolder, name);
                    CopyFolder(folder, destDirPath);
                }
            }
            catch
            {
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds the components created with this container, such as the bar manager and tooltip
        /// controller, so Dispose can release them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar barSections;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.StandaloneBarDockControl barDockSections;
        private DevExpress.XtraEditors.PanelControl panelSections;
        private DevExpress.XtraEditors.SimpleButton buttonHelp;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
        private DevExpress.XtraEditors.SimpleButton buttonClose;
        private DevExpress.Utils.ToolTipController toolTipAdminConsole;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        protected DevExpress.XtraEditors.LabelControl labelSectionDescription;
        protected System.Windows.Forms.PictureBox picSectionIcon;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraBars.BarLargeButtonItem barExceptions;
        private Galtarix.VRS.Administration.Console.Exceptions.UserControlVrsExceptions userControlVrsExceptions;
        private DevExpress.XtraBars.BarLargeButtonItem barScannerConfiguration;
        private Galtarix.VRS.Administration.Console.ScannerConfiguration.UserControlScannerConfiguration userControlScannerConfiguration;
        private DevExpress.XtraBars.BarLargeButtonItem barDeviceHealth;
        private Galtarix.VRS.Administration.Console.DeviceHealth.UserControlDeviceHealth userControlDeviceHealth;
        private DevExpress.XtraBars.BarLargeButtonItem barLicensing;
        private Galtarix.VRS.Administration.Console.Licensing.UserControlLicensing userControlLicensing;
        private Galtarix.VRS.Administration.Console.Preferences.UserControlVrsPreferences userControlVrsPreferences;
        private DevExpress.XtraBars.BarLargeButtonItem barPreferences;
        private Galtarix.VRS.Administration.Console.ProfileManager.UserControlProfileManager userControlProfileManager;
        private DevExpress.XtraBars.BarLargeButtonItem barProfiles;
        private DevExpress.XtraBars.BarLargeButtonItem barAutoProfiling;
        private Galtarix.VRS.Administration.Console.AutoProfile.UserControlAutoProfiling userControlAutoProfiling;
        private DevExpress.XtraBars.BarLargeButtonItem barPassword;
        private Galtarix.VRS.Administration.Console.Policies.UserControlPassword userControlPassword;
        private DevExpress.XtraBars.BarLargeButtonItem barAbout;
        private DevExpress.XtraEditors.SimpleButton buttonRefresh;
        private Galtarix.VRS.Administration.Console.AboutBox.UserControlAboutBox userControlAboutBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. All nine section buttons are check-style with GroupIndex 1, so only one
        /// is down at a time. Their ItemClick events feed the handlers above. KeyPreview lets the
        /// form see keys before the child controls do.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdminDialog));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barSections = new DevExpress.XtraBars.Bar();
            this.barPreferences = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barExceptions = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barProfiles = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barAutoProfiling = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLicensing = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barScannerConfiguration = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barPassword = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDeviceHealth = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barAbout = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockSections = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelSections = new DevExpress.XtraEditors.PanelControl();
            this.buttonHelp = new DevExpress.XtraEditors.SimpleButton();
            this.toolTipAdminConsole = new DevExpress.Utils.ToolTipController(this.components);
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.userControlAboutBox = new Galtarix.VRS.Administration.Console.AboutBox.UserControlAboutBox();
            this.userControlPassword = new Galtarix.VRS.Administration.Console.Policies.UserControlPassword();
            this.userControlAutoProfiling = new Galtarix.VRS.Administration.Console.AutoProfile.UserControlAutoProfiling();
            this.userControlProfileManager = new Galtarix.VRS.Administration.Console.ProfileManager.UserControlProfileManager();
            this.userControlVrsPreferences = new Galtarix.VRS.Administration.Console.Preferences.UserControlVrsPreferences();
            this.userControlLicensing = new Galtarix.VRS.Administration.Console.Licensing.UserControlLicensing();
            this.userControlDeviceHealth = new Galtarix.VRS.Administration.Console.DeviceHealth.UserControlDeviceHealth();
            this.userControlScannerConfiguration = new Galtarix.VRS.Administration.Console.ScannerConfiguration.UserControlScannerConfiguration();
            this.userControlVrsExceptions = new Galtarix.VRS.Administration.Console.Exceptions.UserControlVrsExceptions();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelSectionDescription = new DevExpress.XtraEditors.LabelControl();
            this.picSectionIcon = new System.Windows.Forms.PictureBox();
            this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.buttonClose = new DevExpress.XtraEditors.SimpleButton();
            this.buttonRefresh = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSections)).BeginInit();
            this.panelSections.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSectionIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowMoveBarOnToolbar = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barSections});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.DockControls.Add(this.barDockSections);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barScannerConfiguration,
            this.barDeviceHealth,
            this.barLicensing,
            this.barPreferences,
            this.barExceptions,
            this.barProfiles,
            this.barAutoProfiling,
            this.barPassword,
            this.barAbout});
            this.barManager.MainMenu = this.barSections;
            this.barManager.MaxItemId = 23;
            // 
            // barSections
            // 
            this.barSections.Appearance.ForeColor = System.Drawing.Color.Black;
            this.barSections.Appearance.Options.UseFont = true;
            this.barSections.Appearance.Options.UseForeColor = true;
            this.barSections.BarItemVertIndent = 8;
            this.barSections.BarName = "Sections";
            this.barSections.DockCol = 0;
            this.barSections.DockRow = 0;
            this.barSections.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.barSections.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barPreferences),
            new DevExpress.XtraBars.LinkPersistInfo(this.barExceptions),
            new DevExpress.XtraBars.LinkPersistInfo(this.barProfiles),
            new DevExpress.XtraBars.LinkPersistInfo(this.barAutoProfiling),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLicensing),
            new DevExpress.XtraBars.LinkPersistInfo(this.barScannerConfiguration),
            new DevExpress.XtraBars.LinkPersistInfo(this.barPassword),
            new DevExpress.XtraBars.LinkPersistInfo(this.barDeviceHealth),
            new DevExpress.XtraBars.LinkPersistInfo(this.barAbout)});
            this.barSections.OptionsBar.AllowQuickCustomization = false;
            this.barSections.OptionsBar.DisableClose = true;
            this.barSections.OptionsBar.DisableCustomization = true;
            this.barSections.OptionsBar.DrawDragBorder = false;
            this.barSections.OptionsBar.MultiLine = true;
            this.barSections.OptionsBar.RotateWhenVertical = false;
            this.barSections.OptionsBar.UseWholeRow = true;
            this.barSections.StandaloneBarDockControl = this.barDockSections;
            resources.ApplyResources(this.barSections, "barSections");
            // 
            // barPreferences
            // 
            this.barPreferences.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barPreferences, "barPreferences");
            this.barPreferences.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Left;
            this.barPreferences.GroupIndex = 1;
            this.barPreferences.Id = 15;
            this.barPreferences.MinSize = new System.Drawing.Size(140, 0);
            this.barPreferences.Name = "barPreferences";
            resources.ApplyResources(toolTipItem1, "toolTipItem1");
            superToolTip1.Items.Add(toolTipItem1);
            this.barPreferences.SuperTip = superToolTip1;
            this.barPreferences.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barPreferences_ItemClick);
            // 
            // barExceptions
            // 
            this.barExceptions.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barExceptions, "barExceptions");
            this.barExceptions.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Left;
            this.barExceptions.GroupIndex = 1;
            this.barExceptions.Id = 7;
            this.barExceptions.MinSize = new System.Drawing.Size(140, 0);
            this.barExceptions.Name = "barExceptions";
            resources.ApplyResources(toolTipItem2, "toolTipItem2");
            superToolTip2.Items.Add(toolTipItem2);
            this.barExceptions.SuperTip = superToolTip2;
            this.barExceptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barExceptions_ItemClick);
            // 
            // barProfiles
            // 
            this.barProfiles.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barProfiles, "barProfiles");
            this.barProfiles.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Left;
            this.barProfiles.GroupIndex = 1;
            this.barProfiles.Id = 17;
            this.barProfiles.MinSize = new System.Drawing.Size(140, 0);
            this.barProfiles.Name = "barProfiles";
            resources.ApplyResources(toolTipItem3, "toolTipItem3");
            superToolTip3.Items.Add(toolTipItem3);
            this.barProfiles.SuperTip = superToolTip3;
            this.barProfiles.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barProfiles_ItemClick);
            // 
            // barAutoProfiling
            // 
            this.barAutoProfiling.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barAutoProfiling, "barAutoProfiling");
            this.barAutoProfiling.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Left;
            this.barAutoProfiling.GroupIndex = 1;
            this.barAutoProfiling.Id = 19;
            this.barAutoProfiling.MinSize = new System.Drawing.Size(140, 0);
            this.barAutoProfiling.Name = "barAutoProfiling";
            resources.ApplyResources(toolTipItem4, "toolTipItem4");
            superToolTip4.Items.Add(toolTipItem4);
            this.barAutoProfiling.SuperTip = superToolTip4;
            this.barAutoProfiling.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barAutoProfiling_ItemClick);
            // 
            // barLicensing
            // 
            this.barLicensing.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barLicensing, "barLicensing");
            this.barLicensing.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Left;
            this.barLicensing.GroupIndex = 1;
            this.barLicensing.Id = 13;
            this.barLicensing.MinSize = new System.Drawing.Size(140, 0);
            this.barLicensing.Name = "barLicensing";
            resources.ApplyResources(toolTipItem5, "toolTipItem5");
            superToolTip5.Items.Add(toolTipItem5);
            this.barLicensing.SuperTip = superToolTip5;
            this.barLicensing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLicensing_ItemClick);
            // 
            // barScannerConfiguration
            // 
            this.barScannerConfiguration.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barScannerConfiguration, "barScannerConfiguration");
            this.barScannerConfiguration.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Left;
            this.barScannerConfiguration.GroupIndex = 1;
            this.barScannerConfiguration.Id = 11;
            this.barScannerConfiguration.MinSize = new System.Drawing.Size(140, 0);
            this.barScannerConfiguration.Name = "barScannerConfiguration";
            resources.ApplyResources(toolTipItem6, "toolTipItem6");
            superToolTip6.Items.Add(toolTipItem6);
            this.barScannerConfiguration.SuperTip = superToolTip6;
            this.barScannerConfiguration.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barScannerConfiguration_ItemClick);
            // 
            // barPassword
            // 
            this.barPassword.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barPassword, "barPassword");
            this.barPassword.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Left;
            this.barPassword.GroupIndex = 1;
            this.barPassword.Id = 21;
            this.barPassword.MinSize = new System.Drawing.Size(140, 0);
            this.barPassword.Name = "barPassword";
            resources.ApplyResources(toolTipItem7, "toolTipItem7");
            superToolTip7.Items.Add(toolTipItem7);
            this.barPassword.SuperTip = superToolTip7;
            this.barPassword.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barPassword_ItemClick);
            // 
            // barDeviceHealth
            // 
            this.barDeviceHealth.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barDeviceHealth, "barDeviceHealth");
            this.barDeviceHealth.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Left;
            this.barDeviceHealth.GroupIndex = 1;
            this.barDeviceHealth.Id = 12;
            this.barDeviceHealth.MinSize = new System.Drawing.Size(140, 0);
            this.barDeviceHealth.Name = "barDeviceHealth";
            resources.ApplyResources(toolTipItem8, "toolTipItem8");
            superToolTip8.Items.Add(toolTipItem8);
            this.barDeviceHealth.SuperTip = superToolTip8;
            this.barDeviceHealth.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barDeviceHealth_ItemClick);
            // 
            // barAbout
            // 
            this.barAbout.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barAbout, "barAbout");
            this.barAbout.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Left;
            this.barAbout.GroupIndex = 1;
            this.barAbout.Id = 22;
            this.barAbout.MinSize = new System.Drawing.Size(140, 0);
            this.barAbout.Name = "barAbout";
            resources.ApplyResources(toolTipItem9, "toolTipItem9");
            superToolTip9.Items.Add(toolTipItem9);
            this.barAbout.SuperTip = superToolTip9;
            this.barAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barAbout_ItemClick);
            // 
            // barDockSections
            // 
            this.barDockSections.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.barDockSections, "barDockSections");
            this.barDockSections.AutoSizeInLayoutControl = false;
            this.barDockSections.IsVertical = true;
            this.barDockSections.Name = "barDockSections";
            this.barDockSections.Resize += new System.EventHandler(this.barDockSections_Resize);
            // 
            // panelSections
            // 
            this.panelSections.Controls.Add(this.barDockSections);
            resources.ApplyResources(this.panelSections, "panelSections");
            this.panelSections.Name = "panelSections";
            // 
            // buttonHelp
            // 
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.Name = "buttonHelp";
            resources.ApplyResources(toolTipItem11, "toolTipItem11");
            superToolTip11.Items.Add(toolTipItem11);
            this.buttonHelp.SuperTip = superToolTip11;
            this.buttonHelp.ToolTipController = this.toolTipAdminConsole;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // toolTipAdminConsole
            // 
            this.toolTipAdminConsole.Rounded = true;
            this.toolTipAdminConsole.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // panelControl5
            // 
            this.panelControl5.Controls.Add(this.panelControl4);
            this.panelControl5.Controls.Add(this.panelControl3);
            this.panelControl5.Controls.Add(this.panelControl1);
            resources.ApplyResources(this.panelControl5, "panelControl5");
            this.panelControl5.Name = "panelControl5";
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.userControlAboutBox);
            this.panelControl4.Controls.Add(this.userControlPassword);
            this.panelControl4.Controls.Add(this.userControlAutoProfiling);
            this.panelControl4.Controls.Add(this.userControlProfileManager);
            this.panelControl4.Controls.Add(this.userControlVrsPreferences);
            this.panelControl4.Controls.Add(this.userControlLicensing);
            this.panelControl4.Controls.Add(this.userControlDeviceHealth);
            this.panelControl4.Controls.Add(this.userControlScannerConfiguration);
            this.panelControl4.Controls.Add(this.userControlVrsExceptions);
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.Name = "panelControl4";
            // 
            // userControlAboutBox
            // 
            resources.ApplyResources(this.userControlAboutBox, "userControlAboutBox");
            this.userControlAboutBox.Name = "userControlAboutBox";
            // 
            // userControlPassword
            // 
            resources.ApplyResources(this.userControlPassword, "userControlPassword");
            this.userControlPassword.Name = "userControlPassword";
            // 
            // userControlAutoProfiling
            // 
            resources.ApplyResources(this.userControlAutoProfiling, "userControlAutoProfiling");
            this.userControlAutoProfiling.Name = "userControlAutoProfiling";
            // 
            // userControlProfileManager
            // 
            resources.ApplyResources(this.userControlProfileManager, "userControlProfileManager");
            this.userControlProfileManager.Name = "userControlProfileManager";
            // 
            // userControlVrsPreferences
            // 
            resources.ApplyResources(this.userControlVrsPreferences, "userControlVrsPreferences");
            this.userControlVrsPreferences.Name = "userControlVrsPreferences";
            // 
            // userControlLicensing
            // 
            resources.ApplyResources(this.userControlLicensing, "userControlLicensing");
            this.userControlLicensing.InstallType = default(Galtarix.VRS.Administration.Console.Tools.InstallationType);
            this.userControlLicensing.Name = "userControlLicensing";
            // 
            // userControlDeviceHealth
            // 
            resources.ApplyResources(this.userControlDeviceHealth, "userControlDeviceHealth");
            this.userControlDeviceHealth.Name = "userControlDeviceHealth";
            // 
            // userControlScannerConfiguration
            // 
            resources.ApplyResources(this.userControlScannerConfiguration, "userControlScannerConfiguration");
            this.userControlScannerConfiguration.Name = "userControlScannerConfiguration";
            this.userControlScannerConfiguration.RunFromCapture = false;
            this.userControlScannerConfiguration.StartupSource = Galtarix.VRS.Administration.Console.Tools.StartupSource.Capture;
            // 
            // userControlVrsExceptions
            // 
            resources.ApplyResources(this.userControlVrsExceptions, "userControlVrsExceptions");
            this.userControlVrsExceptions.Name = "userControlVrsExceptions";
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelSectionDescription);
            this.panelControl1.Controls.Add(this.picSectionIcon);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // labelSectionDescription
            // 
            this.labelSectionDescription.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelSectionDescription.Appearance.Options.UseFont = true;
            this.labelSectionDescription.Appearance.Options.UseTextOptions = true;
            this.labelSectionDescription.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.labelSectionDescription, "labelSectionDescription");
            this.labelSectionDescription.Name = "labelSectionDescription";
            // 
            // picSectionIcon
            // 
            resources.ApplyResources(this.picSectionIcon, "picSectionIcon");
            this.picSectionIcon.Name = "picSectionIcon";
            this.picSectionIcon.TabStop = false;
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            resources.ApplyResources(toolTipItem10, "toolTipItem10");
            superToolTip10.Items.Add(toolTipItem10);
            this.buttonClose.SuperTip = superToolTip10;
            this.buttonClose.ToolTipController = this.toolTipAdminConsole;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonRefresh
            // 
            resources.ApplyResources(this.buttonRefresh, "buttonRefresh");
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.ToolTipController = this.toolTipAdminConsole;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // AdminDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.panelControl5);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.panelSections);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdminDialog";
            this.Load += new System.EventHandler(this.AdminDialog_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AdminDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSections)).EndInit();
            this.panelSections.ResumeLayout(false);
            this.panelSections.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picSectionIcon)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
