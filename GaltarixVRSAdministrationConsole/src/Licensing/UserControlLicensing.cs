using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text;
using System.Runtime.InteropServices;
using Galtarix.VRS.Administration.Console.Tools;
using Galtarix.GaltarixLicensing.KLC;
using Galtarix.GaltarixLicensing.KLC.com.galtarix.activate;
using CONDORCENTRALLib;

namespace Galtarix.VRS.Administration.Console.Licensing
{
	/// <summary>
	/// Summary description for UserControlLicensing.
	/// </summary>
	public partial class UserControlLicensing : DevExpress.XtraEditors.XtraUserControl
	{
		private const int MIN_ASCII = 32;
		private const int MAX_ASCII = 126;

		[DllImport("kernel32")]
		private static extern int GetPrivateProfileString(string section,string key,
			string def,StringBuilder retVal,
			int size,string filePath);

		private LicenseState				m_LicenseState				= new LicenseState();
		private LicenseState				m_OldLicenseState			= new LicenseState();
		private VRSActivationServerInterface	m_ActivationServer	= null;
		private LicenseMgr					m_LicenseMgr				= LicenseMgr.getInstance();
		private InstallationType			m_InstallType;
		private bool						m_ShowSuccessOnExit			= false;

		public UserControlLicensing()
		{
			InitializeComponent();

			m_ActivationServer = new VRSActivationServerInterface();
			KAdminServices.SetMachineID(m_LicenseMgr.GetPublicMachineId());

			Utilities.KCInstalled();

			m_LicenseState.UpdateLicenseState(true,false, this);
			m_LicenseState.SetInitialState();
		}

		public UserControlLicensing(out string[] aboutBoxData)
		{
			KAdminServices.SetMachineID(m_LicenseMgr.GetPublicMachineId());

			Utilities.KCInstalled();

			m_LicenseState.UpdateLicenseState(true,false, this);

			aboutBoxData = m_LicenseState.GetAboutBoxData(Tools.Utilities.GetInstallationType(), null);
		}

		public UserControlLicensing(out string[] aboutBoxData, ICondorAll condorSettings)
		{
			KAdminServices.SetMachineID(m_LicenseMgr.GetPublicMachineId());

			Utilities.KCInstalled();

			m_LicenseState.UpdateLicenseState(true,false, this);

			aboutBoxData = m_LicenseState.GetAboutBoxData(Tools.Utilities.GetInstallationType(), condorSettings);
		}

		//--------------------------------------------------------------------------
		/// <summary>Returns the current state of the license.</summary>
		public LicenseState CurrentLicenseState
		{ get { return m_LicenseState; } }
		//--------------------------------------------------------------------------
		/// <summary>Returns the Licensing Manager.</summary>
		public LicenseMgr LicenseManager
		{ get { return m_LicenseMgr; } }
		//--------------------------------------------------------------------------
		/// <summary>Returns or sets the type of installation.</summary>
		public InstallationType InstallType
		{
			set { m_InstallType = value; }
			get { return m_InstallType; }
		}
		//--------------------------------------------------------------------------
		/// <summary>Returns true if the Activation was successful and success message is saved.
		/// This property is only relevant when the dialog is closing.</summary>
		public bool ShowSuccessOnExit
		{ get { return m_ShowSuccessOnExit; } }
		//--------------------------------------------------------------------------
		/// <summary>Tries a server connection to reset the valid email for the current license</summary>
		public void ResetValidEmail()
		{
			string strMsg = string.Empty;
			LicError err = m_ActivationServer.ResetIsValidEmail(m_LicenseState.SerialNumber, m_LicenseState.Email, out strMsg);

			if (err == LicError.SUCCESS)
				Utilities.ShowInformation(this, "Email verification reset", "ResetValidEmail");
			else if (! string.IsNullOrEmpty(strMsg))
				Utilities.ShowError(this, "Email verification not reset: " + strMsg, "ResetValidEmail");
			else
				Utilities.ShowError(this, "Email verification not reset: " + err.ToString(), "ResetValidEmail");
		}
		//--------------------------------------------------------------------------
		/// <summary>Deactivates the license by trying a server activation.</summary>
		/// <returns>Returns 0 if the license was deactivated otherwise it returns -1.</returns>
		public int DeactivateNow()
		{
			int nRet = 0;
			if (KAdminServices.ValidLicenseExists() == true)
			{
				try
				{
					m_LicenseState.UpdateLicenseState(false, false, this);

					// Do the deactivation
					m_LicenseState.DeactivationCode = KAdminServices.GetDeactivationCode(m_LicenseState.LicenseCode);

					GenerateDeactivateFile(true);

					string msg = string.Empty;

					// Try server deactivation
					LicError ret = m_ActivationServer.DeactivateLicense(m_LicenseState.SerialNumber,
						m_LicenseState.DeactivationCode, m_LicenseState.OEMName, out msg);
					if (ret != LicError.SUCCESS)
					{
						// Server deactivation failed
						nRet = -1;
					}
					// Remove the license
					KAdminServices.DeactivateLicense();

					m_LicenseState.UpdateLicenseState(true, false, this);
				}
				catch (Exception)
				{
					nRet = -1;
				}
			}

			return nRet;
		}
		//--------------------------------------------------------------------------
		/// <summary>Deactivates the license by either trying a server activation or
		/// by generating a file to send to Galtarix</summary>
		public void DoLicenseDeactivation()
		{
			if (m_LicenseState.LicenseActive == true)
			{
				string msg = string.Empty;
				
				// Do the deactivation
				m_LicenseState.DeactivationCode = KAdminServices.GetDeactivationCode(m_LicenseState.LicenseCode);

				LicError ret = m_ActivationServer.DeactivateLicense(m_LicenseState.SerialNumber, 
					m_LicenseState.DeactivationCode, m_LicenseState.OEMName, out msg);
				if (ret == LicError.SUCCESS)
				{
					// Remove the license
					KAdminServices.DeactivateLicense();
					m_LicenseState.LicenseCode = string.Empty;

					Utilities.ShowInformation(this, string.Format(Properties.Resources.Info_LicenseDeactivated, 
						LicenseUtils.GetEnumString(m_LicenseState.ProductLevel)), string.Format(Properties.Resources.Caption_Deactivation, m_LicenseState.OEMName));				
				}
				else
				{
					string strCaption = string.Empty;
					string strText = string.Empty;
					if (ret == LicError.NOCONNECTION)
					{
						strCaption = string.Format(Properties.Resources.Caption_DeactivateConnectionFailed, m_LicenseState.OEMName);
						strText = string.Format(Properties.Resources.Error_LicenseServerNoConnection, msg);
					}
					else
					{
						strCaption = string.Format(Properties.Resources.Caption_DeactivateFailed, m_LicenseState.OEMName);
						if (string.IsNullOrEmpty(msg))
							strText = string.Format(Properties.Resources.Error_LicenseServer, LicenseUtils.GetEnumString(ret), string.Empty, string.Empty);
						else
							strText = string.Format(Properties.Resources.Error_LicenseServer,LicenseUtils.GetEnumString(ret),
								Environment.NewLine, msg);
					}

					Utilities.ShowError(this, strText, strCaption);

					// If we couldn't connect to the server then warn the user 
					// that they are uninstalling and the server activation will be removed
					if (ret == LicError.NOCONNECTION)
					{
						GenerateDeactivateFile(false);
						
						DialogResult res = Utilities.ShowWarningWithCancel(this,
							string.Format(Properties.Resources.Message_DeactivateNoInternetConnection, m_LicenseState.DeactivateFile),
                            string.Format(Properties.Resources.Caption_DeactivateNoInternetConnection, m_LicenseState.OEMName));

						if (res == DialogResult.OK)
						{
							KAdminServices.DeactivateLicense();
							m_LicenseState.LicenseCode = string.Empty;

							Utilities.ShowInformation(this, string.Format(Properties.Resources.Info_LicenseDeactivatedLocally,
								LicenseUtils.GetEnumString(m_LicenseState.ProductLevel)), string.Format(Properties.Resources.Caption_Deactivation, m_LicenseState.OEMName));
						}
					}
				}
			}
			else
			{
				// Remove the license
				KAdminServices.DeactivateLicense();

				Utilities.ShowInformation(this, string.Format(Properties.Resources.Info_DeactivateGracePeriod, 
					LicenseUtils.GetEnumString(m_LicenseState.ProductLevel)), string.Format(Properties.Resources.Caption_Deactivate, m_LicenseState.OEMName));
			}
		}
		//--------------------------------------------------------------------------
		/// <summary>Display the successful activation message</summary>
		public void ShowActivationSuccess(System.Windows.Forms.IWin32Window owner)
		{
			m_ShowSuccessOnExit = false;

			Utilities.ShowInformation(owner, string.Format(Properties.Resources.Info_ActivationSuccessful,
				m_LicenseState.OEMName, LicenseUtils.GetEnumString(m_LicenseState.ProductLevel), m_LicenseState.LicenseCode),
				string.Format(Properties.Resources.Caption_ActivationSuccessful, m_LicenseState.OEMName));
		}
		//--------------------------------------------------------------------------
		/// <summary>Controls if the license dialog should be closed</summary>
        public bool AllowLicenseDialogClose()
		{
            bool bRes;
            if (string.IsNullOrEmpty(textName.Text) &&
			    string.IsNullOrEmpty(textCompany.Text) &&
			    string.IsNullOrEmpty(textEmail.Text) &&
			    string.IsNullOrEmpty(textPartNumber1.Text) &&
                string.IsNullOrEmpty(textPartNumber2.Text) &&
                string.IsNullOrEmpty(textPartNumber3.Text) &&
			    string.IsNullOrEmpty(textSerialNumber.Text) &&
                string.IsNullOrEmpty(textProductCode.Text))
            {
                bRes = true;
            }
            else if (m_LicenseState.LicenseActive)
            {
                // Make sure the success message is displayed
                if (m_ShowSuccessOnExit == true)
                    ShowActivationSuccess(this);

                bRes = true;
            }
			else
			{
                bRes = Utilities.AskQuestion(this, Properties.Resources.Question_LicenseNotActivated,
                    Properties.Resources.ApplicationName, MessageBoxDefaultButton.Button1) == DialogResult.No;
			}

            return bRes;
        }
		//--------------------------------------------------------------------------
        public bool TryLicenseActivate(object sender, EventArgs e)
		{
            simpleButtonActivate_Click(sender, e);

            return m_LicenseState.LicenseActive;
        }
		//--------------------------------------------------------------------------
        public void GenerateActivateFile()
		{
			if (string.IsNullOrEmpty(m_LicenseState.ActivateFile))
			{
                string strCopyDir = Path.Combine(Environment.GetFolderPath(
                    Environment.SpecialFolder.CommonApplicationData), "Galtarix\\Vrs");
                string strFile = Path.Combine(strCopyDir, string.Format("{0}.txt", "Activate"));

				m_LicenseState.ActivateFile = strFile;
			}
			KAdminServices.GenerateActivateFile(m_LicenseState.ActivateFile);
		}
		//--------------------------------------------------------------------------
		/// <summary>Checks all of the entered fields for validity</summary>
		/// <param name="newLicense">The license information</param>
		/// <param name="checkUserInfo">If true then the user identification is checked</param>
		/// <returns>Returns true if all fields are valid otherwise false.</returns>
		private bool AllFieldsEntered(License newLicense, bool checkUserInfo)
		{
			if (checkUserInfo == true)
			{
				if (string.IsNullOrEmpty(newLicense.UserName) ||
					string.IsNullOrEmpty(newLicense.Company) ||
					string.IsNullOrEmpty(newLicense.Email))
				{
					Utilities.ShowError(this, Properties.Resources.Error_UserIdentificationIncomplete,
						string.Format(Properties.Resources.Caption_Activate, m_LicenseState.OEMName));
					return false;
				}
			}

			if (newLicense.PartNumber.Length != 12 ||
				string.IsNullOrEmpty(newLicense.ProductCode) ||
				string.IsNullOrEmpty(newLicense.SerialNumber))
			{
				Utilities.ShowError(this, Properties.Resources.Error_LicenseInformationIncomplete,
					string.Format(Properties.Resources.Caption_Activate, m_LicenseState.OEMName));
				return false;
			}

			return true;
		}
		//--------------------------------------------------------------------------
		/// <summary>Finds the current values of the license fields</summary>
		/// <returns>Returns a new License object</returns>
		private License GetEnteredData()
		{
            // remove empty space at the end if any, but not in the middle
			string strName = textName.Text.Trim();
			string strCo = textCompany.Text.Trim();
			string strEmail = textEmail.Text.Trim();
			string strPartNumber = textPartNumber1.Text.Trim() + "-" + textPartNumber2.Text.Trim() + "-" + textPartNumber3.Text.Trim();
			string strSN = textSerialNumber.Text.Trim();
			string strPC = textProductCode.Text.Trim();

			License newLicense = new License(strName, strCo, strEmail, strPartNumber, strSN, strPC);
			return newLicense;
		}
		//--------------------------------------------------------------------------
		/// <summary>Verifies that the product code is valid for this product name
		/// and serial number</summary>
		/// <param name="license">The license information</param>
		/// <returns>Returns true if the product code is valid otherwise false</returns>
		private bool ValidProductCode( License license )
		{
			bool bRet = true;

			// The product code must always match the part number, serial number and
			// return code

			if (license.PartNumber.Substring(6, 1).Equals("5") == false)
			{
				Utilities.ShowError(this, Properties.Resources.Error_PartNumberNot50,
					string.Format(Properties.Resources.Caption_Activate, m_LicenseState.OEMName));
				bRet = false;
			}
			else if (license.ProductCode.Equals(KAdminServices.GetProductCode(license.PartNumber, license.SerialNumber)) == false)
			{
				Utilities.ShowError(this, Properties.Resources.Error_ProductCodeInvalid,
					string.Format(Properties.Resources.Caption_Activate, m_LicenseState.OEMName));
				bRet = false;
			}

			return bRet;
		}
		//--------------------------------------------------------------------------
		/// <summary>Activation without reading the current dialog information.</summary>
		private void DoLicenseActivation()
		{
			string msg = string.Empty;
			string regCode = string.Empty;
            
            LicError eRet = m_ActivationServer.ActivateLicense(m_LicenseState.UserName, m_LicenseState.Email, m_LicenseState.Company,
				m_LicenseState.PartNumber, m_LicenseState.SerialNumber, m_LicenseState.ProductCode,
				m_LicenseState.MachineID, m_LicenseState.VrsVersion,
                m_LicenseState.Scanner, m_LicenseState.OEMName, out regCode, out msg);
            if (eRet == LicError.SUCCESS)
            {
                // Enter the registration code into the registry
                if (KAdminServices.SetLicenseCode(regCode) == false)
                {
                    KAdminServices.DeactivateLicense();
                    Utilities.ShowError(this, Properties.Resources.Info_LicenseCodeInvalid,
                        string.Format(Properties.Resources.Caption_LicenseCodeInvalid, m_LicenseState.OEMName));
				}
				else
				{
					// Besure to set register since has an activated license
					KAdminServices.SetRegistered(true);

					// Update the current license info
					m_LicenseState.UpdateLicenseState(true, true, this);

					// Verify this email for this license
					string strIsValidEmail = string.Empty;
					msg = string.Empty;
					eRet = m_ActivationServer.ValidateEmail(m_LicenseState.SerialNumber, m_LicenseState.Email, m_LicenseState.ProductCode,
							out strIsValidEmail, out msg);
					if (eRet == LicError.SUCCESS)
					{
						if (strIsValidEmail.ToLower() == "yes")
							ShowActivationSuccess(this);
						else
						{
							Utilities.ShowWarning(this, Properties.Resources.Warning_EmailNotValidated, Properties.Resources.ApplicationName);
							// Save the message in m_ShowSuccessOnExit
							m_ShowSuccessOnExit = true;
						}
					}
					else
						ShowActivationSuccess(this);
				}
            }
			else
			{
				string strCaption = string.Empty;
				string strText = string.Empty;
				if (eRet == LicError.NOCONNECTION)
				{
					strCaption = string.Format(Properties.Resources.Caption_ActivateConnectionFailed, m_LicenseState.OEMName);
					strText = string.Format(Properties.Resources.Error_LicenseServerNoConnection, msg);
				}
				else if (eRet == LicError.ERR_PK_NOT_FOUND)
				{
					strCaption = string.Format(Properties.Resources.Caption_ActivateFailed, m_LicenseState.OEMName);
					strText = Properties.Resources.Error_LicenseInUse;
				}
				else
				{
					strCaption = string.Format(Properties.Resources.Caption_ActivateFailed, m_LicenseState.OEMName);
					if (string.IsNullOrEmpty(msg))
						strText = string.Format(Properties.Resources.Error_LicenseServer, LicenseUtils.GetEnumString(eRet),
							string.Empty, string.Empty);
					else
						strText = string.Format(Properties.Resources.Error_LicenseServer, LicenseUtils.GetEnumString(eRet),
							Environment.NewLine, msg);
				}

				Utilities.ShowError(this, strText, strCaption);

				if (eRet == LicError.NOCONNECTION)
				{
					GenerateActivateFile();
					Utilities.ShowWarning(this, string.Format(Properties.Resources.Message_ActivateNoInternetConnection,m_LicenseState.ActivateFile), string.Format(Properties.Resources.Caption_ActivateNoInternetConnection, m_LicenseState.OEMName));
				}
			}
		}
		//--------------------------------------------------------------------------
		/// <summary>Controls whether the current license should be activated</summary>
		/// <param name="newLicense">The license information</param>
		/// <returns>Returns true if the current license (whether successful or not)
		/// should be deactivated so that the new license can be activated.</returns>
		private bool DoActivate(License newLicense)
		{
			bool bRet = false;
			if (m_LicenseState.LicenseInUse == true)
			{
				string strMsg = string.Empty; 
				if (m_LicenseState.LicenseActive == true)
					strMsg = string.Format(Properties.Resources.Question_LicenseAlreadyActivated,
						LicenseUtils.GetEnumString(m_LicenseState.ProductLevel));
				else
					strMsg = string.Format(Properties.Resources.Question_LicenseInGracePeriod,
						LicenseUtils.GetEnumString(m_LicenseState.ProductLevel));

				DialogResult res = Utilities.AskQuestion(strMsg,
					string.Format(Properties.Resources.Caption_Activate, m_LicenseState.OEMName), MessageBoxDefaultButton.Button1);

				if (res == DialogResult.Yes)
				{
					// Check if this is the same license that is currently activated
					if (newLicense.SerialNumber.Equals(m_LicenseState.SerialNumber) == false)
					{
						if (AllFieldsEntered(newLicense, true) == true && 
							ValidProductCode(newLicense) == true)
						{
							// Check whether this is just a version update
							if (newLicense.PartNumber.Substring(0, 2) != "UP")
							{
								string strRet = string.Empty;
								if (KAdminServices.GetPartNumLevel(newLicense.PartNumber) > m_LicenseState.ProductLevel)
									strRet = Properties.Resources.Warning_LicenseHigherLevel;
								else if (KAdminServices.GetPartNumLevel(newLicense.PartNumber) < m_LicenseState.ProductLevel)
									strRet = Properties.Resources.Warning_LicenseLowerLevel;
								else
									strRet = Properties.Resources.Warning_LicenseSameLevel;

								res = Utilities.ShowWarningWithCancel(this,
									string.Format(Properties.Resources.Warning_LicenseAlreadyActivated, strRet),
                                    string.Format(Properties.Resources.Caption_Activate, m_LicenseState.OEMName));
								if (res == DialogResult.OK)
								{
									// Try to deactivate first
									if (m_LicenseState.LicenseActive == true)
										DoLicenseDeactivation();

									bRet = true;
								}
							}
							else
							{
								bRet = true;
							}
						}
					}
					else {
						bRet = true;
					}
				}
			}
			else {
				bRet = true;
			}

			return bRet;
		}
		//--------------------------------------------------------------------------
		/// <summary>Generates the file used for a manual deactivation</summary>
		/// <param name="bUninstall">True if called while uninstalling</param>
		private void GenerateDeactivateFile(bool bUninstall)
		{
			if (string.IsNullOrEmpty(m_LicenseState.DeactivateFile))
			{
				string strCopyDir = Path.Combine(Environment.GetFolderPath(
					Environment.SpecialFolder.CommonApplicationData), "Galtarix\\Vrs");
				string strFile = Path.Combine(strCopyDir, string.Format("{0}.txt", "Deactivate"));

				m_LicenseState.DeactivateFile = strFile;
			}
			KAdminServices.GenerateDeactivateFile(m_LicenseState.DeactivateFile);
		}
		//--------------------------------------------------------------------------
		/// <summary>Registers the device health notification to run alarms for the current license</summary>
		private void RegisterDeviceHealth()
		{
			ProcessStartInfo psi = new ProcessStartInfo("VRSInstallUtil.exe", "-RegisterDevHealth");
			psi.CreateNoWindow = true;
			psi.UseShellExecute = false;

			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// Create process
				Process p = Process.Start(psi);
				if (p == null)
				{
					Cursor.Current = oldCursor;
					Utilities.ShowError(this, Properties.Resources.Error_RegProcessNotStarted,
						Properties.Resources.Caption_RegisterDeviceHealth);
				}
				else
				{
					bool bCanKill = true;
					bool isWaiting = false;
					do
					{
						Cursor.Current = Cursors.WaitCursor;
						isWaiting = p.WaitForExit(10000);
						if (isWaiting == true)
						{
							Cursor.Current = oldCursor;
							// Finished
							int nRet = p.ExitCode;
							if (nRet < 0)
							{
								string strMsg = string.Empty;
								switch (nRet)
								{
									case -4:
										strMsg = Properties.Resources.Error_SNMPNotInstalledReg;
										break;
									case -5:
										strMsg = Properties.Resources.Error_SNMPServiceNotStopped;
										break;
									case -6:
										strMsg = Properties.Resources.Error_SNMPServiceNoRestart;
										break;
									case -7:
										strMsg = Properties.Resources.Error_DevHealthKeyReg;
										break;
									default:
										strMsg = string.Format(Properties.Resources.Error_RegDevHealthUnknown,
											nRet.ToString());
										break;
								}
								Utilities.ShowError(this, strMsg,
									Properties.Resources.Caption_RegisterDeviceHealth);
							}
							bCanKill = false;
							break;
						}
						Cursor.Current = oldCursor;

					} while (Utilities.AskQuestion(this, Properties.Resources.Question_RegProcessNotFinished,
						Properties.Resources.Caption_RegisterDeviceHealth, MessageBoxDefaultButton.Button1) != DialogResult.No);

					// Kill now
					if (bCanKill == true)
					{
						try
						{
							try
							{
								// kill the process that is likely starved for CPU
								p.Kill();
							}
							catch (Exception) { }
						}
						finally
						{
							p.Close();
						}
					}
				}
			}
			catch (Exception err)
			{
				Cursor.Current = oldCursor;
				Utilities.ShowError(this, string.Format(Properties.Resources.Exception_InstallUtilRegister,err.Message),
					Properties.Resources.Caption_RegisterDeviceHealth);
			}
		}
		//--------------------------------------------------------------------------
		/// <summary>Unregisters the device health notification for the current license</summary>
		private void UnregisterDeviceHealth()
		{
			ProcessStartInfo psi = new ProcessStartInfo("VRSInstallUtil.exe", "-UnregisterDevHealth");
			psi.CreateNoWindow = true;
			psi.UseShellExecute = false;

			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// Create process
				Process p = Process.Start(psi);
				if (p == null)
				{
					Cursor.Current = oldCursor;
					Utilities.ShowError(this, Properties.Resources.Error_UnregProcessNotStarted,
						Properties.Resources.Caption_UnregisterDeviceHealth);
				}
				else
				{
					bool bCanKill = true;
					do
					{
						bool isWaiting = true;
						Cursor.Current = Cursors.WaitCursor;
						isWaiting = p.WaitForExit(10000);
						if (isWaiting == true)
						{
							Cursor.Current = oldCursor;
							// Finished
							int nRet = p.ExitCode;
							if (nRet < 0)
							{
								string strMsg = string.Empty;
								switch (nRet)
								{
									case -4:
										strMsg = Properties.Resources.Error_SNMPNotInstalledUnreg;
										break;
									case -7:
										strMsg = Properties.Resources.Error_DevHealthKeyUnreg;
										break;
									default:
										strMsg = string.Format(Properties.Resources.Error_UnregDevHealthUnknown,
											nRet.ToString());
										break;
								}
								Utilities.ShowError(this, strMsg,
									Properties.Resources.Caption_UnregisterDeviceHealth);
							}
							bCanKill = false;
							break;
						}
						Cursor.Current = oldCursor;

					} while (Utilities.AskQuestion(this, Properties.Resources.Question_UnregProcessNotFinished,
						Properties.Resources.Caption_UnregisterDeviceHealth, MessageBoxDefaultButton.Button1) != DialogResult.No);

					// Kill now
					if (bCanKill == true)
					{
						try
						{
							try
							{
								// kill the process that is likely starved for CPU
								p.Kill();
							}
							catch (Exception) { }
						}
						finally
						{
							p.Close();
						}
					}
				}
			}
			catch (Exception err)
			{
				Cursor.Current = oldCursor;
				Utilities.ShowError(this, string.Format(Properties.Resources.Exception_InstallUtilUnregister, err.Message),
					Properties.Resources.Caption_UnregisterDeviceHealth);
			}
		}
		//--------------------------------------------------------------------------
		/// <summary>Verifies if this is a version upgrade</summary>
		/// <param name="upgradeLicense">The license information</param>
		/// <returns>Returns true if this is a version upgrade.</returns>
		private bool IsVersionUpgrade(License upgradeLicense)
		{
			return (upgradeLicense.PartNumber.Length >= 2 &&
					upgradeLicense.PartNumber.Substring(0,2).Equals("UP") &&
					upgradeLicense.PartNumber.Substring(6, 1).Equals("5"));
		}
		//--------------------------------------------------------------------------
		/// <summary>Checks if the upgrade version is valid</summary>
		/// <param name="upgradeLicense">The license information</param>
		/// <returns>Returns true if this is a valid upgrade otherwise false.</returns>
		private bool CheckForValidUpgrade(License upgradeLicense)
		{
            ReadOldLicenseInfo();

			if (m_OldLicenseState.Read4xLicense == true)
			{
				// See if this is an OEM
                if (string.IsNullOrEmpty(m_OldLicenseState.OEMName) == false &&
					ValidOEM(m_OldLicenseState.OEMName.ToLower()))
				{
					// Let them activate because the real check will be when 
					// they try to activate the upgraded license
					return true;
				}

				// Check if the old license was a dongle
				if (m_OldLicenseState.PartNumber.Length < 4 &&
					m_OldLicenseState.HadDongle == true)
				{
					// Let them activate because the real check will be when 
					// they try to activate the upgraded license
					return true;
				}

				// Check if the old license was a scanner
				else if (m_OldLicenseState.PartNumber.Length < 4 && string.IsNullOrEmpty(m_OldLicenseState.OldScannerName) == false)
				{
					if (ValidLevelUpgrade("VP-P000-0000", upgradeLicense.PartNumber))
						return true;

					Utilities.ShowError(this, Properties.Resources.Error_UpgradeInvalid_LicenseLevelMismatch,
						Properties.Resources.Caption_UpgradeFailed);
					return false;
				}

				// Check if the server part number is not correct for an old license part number
				else if (m_OldLicenseState.PartNumber.Length < 4 || ValidLevelUpgrade(m_OldLicenseState.PartNumber, upgradeLicense.PartNumber) == false)
				{
					Utilities.ShowError(this, Properties.Resources.Error_UpgradeInvalid_LicenseLevelMismatch,
						Properties.Resources.Caption_UpgradeFailed);
					return false;
				}

				// Since this was a 4.x server license, we need to check the upgrade is valid
				else if (m_OldLicenseState.PartNumber.Length > 4 &&
					KAdminServices.ValidateOldLicense(m_OldLicenseState.PartNumber, m_OldLicenseState.SerialNumber,
					m_OldLicenseState.ProductCode, m_OldLicenseState.MachineID, m_OldLicenseState.LicenseCode) == false)
				{
					Utilities.ShowError(this, Properties.Resources.Error_UpgradeInvalid_OldLicenseNotValid,
						Properties.Resources.Caption_UpgradeFailed);
					return false;
				}
			}
			else if (ValidLevelUpgrade(m_OldLicenseState.PartNumber, upgradeLicense.PartNumber) == false)
			{
				Utilities.ShowError(this, Properties.Resources.Error_UpgradeInvalid_LicenseLevelMismatch,
					Properties.Resources.Caption_UpgradeFailed);
				return false;
			}

			return true;
		}

        /// <summary>The old license information if there is one. If not then the current license info is used.</summary>
        private void ReadOldLicenseInfo()
        {
            // if there is old license info saved in the uninstall,
            // just make sure if it exists, to use it instead of the original
            // license in case the user changed users since for some reason
            // and then removed the original
            string appDataDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string licSavedInfoDir = System.IO.Path.Combine(appDataDir, @"Galtarix\VRS5\MigrationInfo");
            string licSavedInfo = System.IO.Path.Combine(licSavedInfoDir, "licinfo.txt");
            if (m_LicenseState.LicenseActive == false && File.Exists(licSavedInfo) == true)
            {
                // Only read this once so that the Read4xLicense does not keep getting set
                if (m_OldLicenseState.Read4xLicense == false)
                {
                    using (StreamReader sr = File.OpenText(licSavedInfo))
                    {
                        if (sr != null)
                        {
                            string strInfo = sr.ReadLine();
                            if (strInfo == "[OldInfo]")
                                strInfo = sr.ReadLine();
                            string strDec = decrypt(strInfo);
                            int nOldGraceDays = 0;
                            int.TryParse(strDec, out nOldGraceDays);
                            m_OldLicenseState.OldGraceDays = nOldGraceDays;
                            m_OldLicenseState.MachineID = decrypt(sr.ReadLine());
                            m_OldLicenseState.UserName = decrypt(sr.ReadLine());
                            m_OldLicenseState.Company = decrypt(sr.ReadLine());
                            m_OldLicenseState.Email = decrypt(sr.ReadLine());
                            m_OldLicenseState.PartNumber = decrypt(sr.ReadLine());
                            m_OldLicenseState.SerialNumber = decrypt(sr.ReadLine());
                            m_OldLicenseState.ProductCode = decrypt(sr.ReadLine());
                            m_OldLicenseState.ValidOldLicense = (decrypt(sr.ReadLine()) == "true");
                            m_OldLicenseState.OldLicenseLevel = decrypt(sr.ReadLine());
                            m_OldLicenseState.LicenseCode = decrypt(sr.ReadLine());
                            m_OldLicenseState.OEMName = decrypt(sr.ReadLine());
                            m_OldLicenseState.OldScannerName = decrypt(sr.ReadLine());
                            m_OldLicenseState.HadDongle = (decrypt(sr.ReadLine()) == "true");

                            m_OldLicenseState.Read4xLicense = true;
                            sr.Close();
                        }
                    }
                }
            }
            else
			{
                m_OldLicenseState.Clone(m_LicenseState);
			}
        }
		//--------------------------------------------------------------------------
		/// <summary>Checks for a valid OEM customizer</summary>
		/// <param name="lcOEMName">The name of the customizer</param>
		/// <returns>Returns true if this is a valid customizer else false.</returns>
		private bool ValidOEM(string lcOEMName)
		{
			bool bRet = false;

			// Check for the file defining the OEMName
			string oemFile = System.IO.Path.Combine(Utilities.InstallationDirectory,
					System.IO.Path.Combine("bin", "vrs5uo.tmp"));
			if (File.Exists(oemFile) == true)
			{
				string[] oems = File.ReadAllLines(oemFile);
				foreach (string oem in oems)
				{
					if (lcOEMName.Equals(oem))
					{
						bRet = true;
						break;
					}
				}
			}

			// May still be an OEM
			else
			{
				if (lcOEMName.Equals("canon") == true ||
					lcOEMName.Equals("canoncga") == true ||
					lcOEMName.Equals("hppro") == true ||
				    lcOEMName.Equals("onetouch") == true ||
				    lcOEMName.Equals("visioneer") == true ||
					lcOEMName.Equals("walgreens") == true ||
					lcOEMName.Equals("vrs4des") == true ||
					lcOEMName.Equals("bbh") == true ||
					lcOEMName.Equals("avision") == true ||
					lcOEMName.Equals("fedex") == true ||
					lcOEMName.Equals("pfupro") == true ||
					lcOEMName.Equals("pfucga") == true)
					bRet = true;
			}

			return bRet;
		}
		//--------------------------------------------------------------------------
        /// <summary>If not an OEM upgrade the check for a valid upgrade is done here.</summary>
		/// <param name="oldPartNumber">The part number of the old license</param>
		/// <param name="upgradePartNumber">The part number of the upgrade license</param>
		/// <returns>Returns true if this is a valid license upgrade otherwise false.</returns>
		private bool ValidLevelUpgrade(string oldPartNumber, string upgradePartNumber)
		{
			bool bRet = false;

			if (string.IsNullOrEmpty(oldPartNumber) == false)
			{
				// Check if this is a SnapScan upgrade
				if (oldPartNumber.Substring(0, 2).Equals("VS"))
				{
					// Always allowed regardless of edition or level.
					bRet = true;
				}
				else if (string.IsNullOrEmpty(upgradePartNumber) == false)
				{
					// Check for the level
					string oldLevel = oldPartNumber.Substring(3, 1);
					string newLevel = upgradePartNumber.Substring(3, 1);

					if (oldLevel == "D")
					{
						if (newLevel == "D" || newLevel == "W" || newLevel == "P")
							bRet = true;
					}
					else if (oldLevel == "W")
					{
						if (newLevel == "W" || newLevel == "P")
							bRet = true;
					}
					else if (oldLevel == "P")
					{
						if (newLevel == "P")
							bRet = true;
					}
				}
			}

			return bRet;
		}
		//--------------------------------------------------------------------------
		/// <summary>Loads the data</summary>
		public void LoadSettings()
		{			
			AdminConfig.Load();
		}

		//--------------------------------------------------------------------------
		/// <summary>Saves the data</summary>
		public void SaveSettings()
		{
			AdminConfig config = AdminConfig.Load();
			config.Save();
		}

		private void UserControlLicensing_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible == true)
			{
				m_LicenseState.UpdateLicenseState(false, false,this);

				ReadOldLicenseInfo();

				if (string.IsNullOrEmpty(m_LicenseState.UserName) && !string.IsNullOrEmpty(m_OldLicenseState.UserName))
					m_LicenseState.UserName = m_OldLicenseState.UserName;
				if (string.IsNullOrEmpty(m_LicenseState.Company) && !string.IsNullOrEmpty(m_OldLicenseState.Company))
					m_LicenseState.Company = m_OldLicenseState.Company;
				if(string.IsNullOrEmpty(m_LicenseState.Email) && !string.IsNullOrEmpty(m_OldLicenseState.Email))
					m_LicenseState.Email = m_OldLicenseState.Email;

				textName.Text		= m_LicenseState.UserName;
				textCompany.Text	= m_LicenseState.Company;
				textEmail.Text		= m_LicenseState.Email;
				
				textVrsVersion.Text	= m_LicenseState.VrsVersion;
				textScanner.Text	= m_LicenseState.Scanner;
				textMachineID.Text	= m_LicenseState.MachineID;
				if (m_LicenseState.PartNumber.Length == 12)
				{
					int idx1 = m_LicenseState.PartNumber.IndexOf("-");
					int idx2 = m_LicenseState.PartNumber.IndexOf("-", idx1 + 1);
					textPartNumber1.Text = m_LicenseState.PartNumber.Substring(0,idx1);
					textPartNumber2.Text = m_LicenseState.PartNumber.Substring(idx1 + 1, idx2 - idx1 - 1);
					textPartNumber3.Text = m_LicenseState.PartNumber.Substring(idx2 + 1, m_LicenseState.PartNumber.Length -idx2 - 1);
				}
				else
				{
					textPartNumber1.Text = string.Empty;
					textPartNumber2.Text = string.Empty;
					textPartNumber3.Text = string.Empty;
				}
					textSerialNumber.Text = m_LicenseState.SerialNumber;
				textProductCode.Text = m_LicenseState.ProductCode;

				m_LicenseState.UpdateLicenseState(true, true, this);
			}
		}

		private void simpleButtonActivate_Click(object sender, EventArgs e)
		{
			License newLicense = GetEnteredData();
			if (DoActivate(newLicense) == true &&
                AllFieldsEntered(newLicense, true) == true)
			{
                if (LicenseUtils.ValidEmailAddress(newLicense.Email) == false)
                {
                    Utilities.ShowError(this, Properties.Resources.Error_EmailAddressInvalid,
						string.Format(Properties.Resources.Caption_Activate, m_LicenseState.OEMName));
                }
				else if (ValidProductCode(newLicense) == true)
				{
					// Only when this is an upgrade check for valid upgrade
					if (IsVersionUpgrade(newLicense) == true)
					{
						// Check if upgrade is valid
						if (CheckForValidUpgrade(newLicense) == false)
							return;
					}

					// Set in the registry so that it is ready by the server.
					KAdminServices.SetUserIdent(newLicense.UserName, newLicense.Company,
						newLicense.Email, true);
					KAdminServices.SetProductIdent(newLicense.PartNumber, newLicense.SerialNumber,
						newLicense.ProductCode);
					if (IsVersionUpgrade(newLicense) == true)
					{
						KAdminServices.SetUpgradeLevel(LicenseUtils.GetPartNumberLevel(newLicense.PartNumber));
						// Set this to false so that we don't use this old info anymore
						m_OldLicenseState.Read4xLicense = false;
					}

					m_LicenseState.UpdateLicenseState(false, false, this);
					DoLicenseActivation();
				}
			}

			m_LicenseState.UpdateLicenseState(true,true, this);
		}

		private void simpleButtonDeactivate_Click(object sender, EventArgs e)
		{
			// If no license is being used then just remove the registry information
			if (m_LicenseState.LicenseInUse == true)
			{
				DoLicenseDeactivation();
			}
			else
			{
				Utilities.ShowInformation(this, Properties.Resources.Info_DeactivateNotActivated,
					string.Format(Properties.Resources.Caption_Deactivate, m_LicenseState.OEMName));
			}

			m_LicenseState.UpdateLicenseState(true, true, this);
		}

		private void simpleButtonManual_Click(object sender, EventArgs e)
		{
			License newLicense = GetEnteredData();
			if (AllFieldsEntered(newLicense, false) == true)
			{
				if (ValidProductCode(newLicense) == false)
				{
					Utilities.ShowError(this, Properties.Resources.Error_ProductCodeInvalid,
						string.Format(Properties.Resources.Caption_Activate, m_LicenseState.OEMName));
				}
				else
				{
					// Only when this is an upgrade check for valid upgrade
					if (IsVersionUpgrade(newLicense) == true)
					{
						// Check if upgrade is valid
						if (CheckForValidUpgrade(newLicense) == false)
							return;
					}

					// Set in the registry so that it is ready by the server.
					KAdminServices.SetUserIdent(newLicense.UserName, newLicense.Company,
                        newLicense.Email, true);
					KAdminServices.SetProductIdent(newLicense.PartNumber, newLicense.SerialNumber,
						newLicense.ProductCode);
					if (IsVersionUpgrade(newLicense) == true)
					{
						KAdminServices.SetUpgradeLevel(LicenseUtils.GetPartNumberLevel(newLicense.PartNumber));
						// Set this to false so that we don't use this old info anymore
						m_OldLicenseState.Read4xLicense = false;
					}

					m_LicenseState.UpdateLicenseState(false,false, this);
					
					ManualActivation dlg = new ManualActivation(this);
					dlg.ShowDialog(this);
				}
			}

			m_LicenseState.UpdateLicenseState(true,true, this);
		}

		private void simpleButtonJoin_Click(object sender, EventArgs e)
		{
			JoinServer joinServer = new JoinServer(this);
			joinServer.ShowDialog(this);
		}

		private void textPartNumber1_EditValueChanged(object sender, EventArgs e)
		{
			int pos = textPartNumber1.SelectionStart;
			// if we reached the last position of the field
			// then move the cursor to the second field
			if (pos >= textPartNumber1.Properties.MaxLength)
				textPartNumber2.Focus();
		}

		private void textPartNumber2_EditValueChanged(object sender, EventArgs e)
		{
			int pos = textPartNumber2.SelectionStart;
			// if we reached the last position of the field
			// then move the cursor to the third field
			if (pos >= textPartNumber2.Properties.MaxLength)
				textPartNumber3.Focus();
		}

		private void textPartNumber3_EditValueChanged(object sender, EventArgs e)
		{
			int pos = textPartNumber3.SelectionStart;
			// if we reached the last position of the field
			// then move the cursor to the serial number field
			if (pos >= textPartNumber3.Properties.MaxLength)
				textSerialNumber.Focus();
		}

        private string decrypt(string encryptedstring)
        {
            string decrypt = string.Empty;
            if (encryptedstring.Length >= 3 && encryptedstring.Substring(0, 2) == "**")
            {
                int length = encryptedstring.Length;
                int halfpoint = ((length - 3) / 2) + 2;
                char mach = encryptedstring[halfpoint];
                for (int index = 2; index < halfpoint; index++)
                {
                    char ch = encryptedstring[index];
                    if (encryptedstring[index] < MIN_ASCII + mach)
                        ch = (char)(encryptedstring[index] - MIN_ASCII + MAX_ASCII - mach);

                    decrypt += ch;
                }
                for (int index = halfpoint + 1; index < length; index++)
                {
                    char ch = encryptedstring[index];
                    if (encryptedstring[index] < MIN_ASCII + mach)
                        ch = (char)(encryptedstring[index] - MIN_ASCII + MAX_ASCII - mach);

                    decrypt += ch;
                }
            }
            else
            {
                int idx = encryptedstring.IndexOf("=");
                decrypt = (idx < 0) ? encryptedstring : encryptedstring.Substring(idx + 1);
            }

            return decrypt;
        }

		public static string GetIniString(string file, string Section, string Key)
		{
			StringBuilder val = new StringBuilder(255);

			GetPrivateProfileString(Section, Key, "", val, 255, file);

			return val.ToString();
		}
	}
}
