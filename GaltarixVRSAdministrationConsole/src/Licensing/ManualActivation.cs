/*
 * An offline activation dialog. Building it makes the licensing page write the activation file,
 * and the file's path is shown so the user can pass it on. On OK the entered code goes to
 * KAdminServices. Only if the code is accepted is the product marked registered, the shared
 * LicenseState updated and success reported, before the dialog closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Galtarix.GaltarixLicensing.KLC;
using Galtarix.VRS.Administration.Console.Licensing.Properties;
using Galtarix.VRS.Administration.Console.Tools;

namespace Galtarix.VRS.Administration.Console.Licensing
{
	/// <summary>
	/// Manual activation: writes the activation file for the vendor, then takes the
	/// license code the vendor returns for it and hands it to the licensing toolkit.
	/// </summary>
	public class ManualActivation : Form
	{
		private UserControlLicensing	m_Licensing;
		private TextBox					textLicenseCode		= new TextBox();

		public ManualActivation(UserControlLicensing licensing)
		{
			m_Licensing = licensing;
			// This runs in the constructor so the file's path is in the state before the label
			// below reads it. Each time the dialog opens, the file is written again.
			m_Licensing.GenerateActivateFile();

			Label labelFile = new Label();
			labelFile.Text = string.Format(Resources.Label_ActivateFile, m_Licensing.CurrentLicenseState.ActivateFile);
			labelFile.SetBounds(12, 12, 456, 64);
			Label labelCode = new Label();
			labelCode.Text = Resources.Label_LicenseCode;
			labelCode.SetBounds(12, 87, 100, 20);
			textLicenseCode.SetBounds(116, 84, 352, 20);
			Button buttonOK = new Button();
			buttonOK.Text = Resources.Button_OK;
			buttonOK.SetBounds(312, 118, 75, 23);
			buttonOK.Click += new EventHandler(buttonOK_Click);
			Button buttonCancel = new Button();
			buttonCancel.Text = Resources.Button_Cancel;
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.SetBounds(393, 118, 75, 23);

			Controls.AddRange(new Control[] { labelFile, labelCode, textLicenseCode, buttonOK, buttonCancel });
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			Text = string.Format(Resources.Caption_ManualActivation, m_Licensing.CurrentLicenseState.OEMName);
			ClientSize = new Size(480, 153);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}
		//--------------------------------------------------------------------------
		/// <summary>Enters the license code; the dialog stays open when the toolkit refuses it.</summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			LicenseState state = m_Licensing.CurrentLicenseState;
			// Only surrounding whitespace is removed; an empty code is still passed to the toolkit
			// for it to accept or refuse.
			if (KAdminServices.SetLicenseCode(textLicenseCode.Text.Trim()) == false)
			{
				// On refusal DialogResult stays unset, so the user can correct the code without
				// reopening the dialog.
				Utilities.ShowError(this, Resources.Info_LicenseCodeInvalid,
					string.Format(Resources.Caption_LicenseCodeInvalid, state.OEMName));
				return;
			}

			// Reached only when the code was accepted; registration is recorded before the license
			// state is updated.
			KAdminServices.SetRegistered(true);
			state.UpdateLicenseState(true, false, this);
			m_Licensing.ShowActivationSuccess(this);
			DialogResult = DialogResult.OK;
		}
	}
}
