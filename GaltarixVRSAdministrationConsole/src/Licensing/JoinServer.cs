/*
 * A modal dialog that asks for a license server address and, on OK, writes it together with this
 * computer's name into the licensing page's shared LicenseState. No server is contacted here. The
 * caller reads DialogResult to learn whether the state changed, and Cancel or Escape closes
 * without touching it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Galtarix.VRS.Administration.Console.Licensing.Properties;
using Galtarix.VRS.Administration.Console.Tools;

namespace Galtarix.VRS.Administration.Console.Licensing
{
	/// <summary>
	/// Takes the address of the license server to join and records it in the license state.
	/// </summary>
	public class JoinServer : Form
	{
		private UserControlLicensing	m_Licensing;
		private TextBox					textServer			= new TextBox();

		public JoinServer(UserControlLicensing licensing)
		{
			m_Licensing = licensing;

			Label labelServer = new Label();
			labelServer.Text = Resources.Label_LicenseServerAddress;
			labelServer.SetBounds(12, 15, 140, 20);
			textServer.SetBounds(156, 12, 232, 20);
			Button buttonOK = new Button();
			buttonOK.Text = Resources.Button_OK;
			buttonOK.SetBounds(232, 46, 75, 23);
			// OK carries no DialogResult of its own, so the dialog closes only when the click
			// handler sets one.
			buttonOK.Click += new EventHandler(buttonOK_Click);
			Button buttonCancel = new Button();
			buttonCancel.Text = Resources.Button_Cancel;
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.SetBounds(313, 46, 75, 23);

			Controls.AddRange(new Control[] { labelServer, textServer, buttonOK, buttonCancel });
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			// The caption fills in the OEM name, so CurrentLicenseState must already exist when
			// the dialog is built.
			Text = string.Format(Resources.Caption_JoinServer, m_Licensing.CurrentLicenseState.OEMName);
			ClientSize = new Size(400, 81);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}
		//--------------------------------------------------------------------------
		/// <summary>Records the server's address and this machine's name in the license state.</summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			string server = textServer.Text.Trim();
			// Whitespace-only input trims to empty and is refused. The dialog stays open because
			// DialogResult is left unset.
			if (server.Length == 0)
			{
				Utilities.ShowError(this, Resources.Error_LicenseServerAddressEmpty, Text);
				return;
			}

			m_Licensing.CurrentLicenseState.LicenseServerAddress = server;
			// The admin machine address is always the local machine name, and it is written only
			// together with the server address.
			m_Licensing.CurrentLicenseState.AdminMachineAddress = Environment.MachineName;
			DialogResult = DialogResult.OK;
		}
	}
}
