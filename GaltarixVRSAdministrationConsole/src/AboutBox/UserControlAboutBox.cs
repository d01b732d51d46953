/*
 * Builds the About panel's text from two inputs the host sets: OEM branding and an array of
 * license values. Setting either property re-renders through ShowData, so they can be set in any
 * order, and the text shows whichever of them is present. The OEM block comes first, followed by
 * one captioned line per license value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Galtarix.VRS.Administration.Console.Tools;

namespace Galtarix.VRS.Administration.Console.AboutBox
{
    /// <summary>
    /// The About section: the OEM image and texts, and rows 0-3 of LicenseState.GetAboutBoxData
    /// (product level, licence status, version, scanner).
    /// </summary>
    public class UserControlAboutBox : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Captions pair with LicenseData by index, so their order must match the order of the data
        /// rows.
        /// </summary>
        private static readonly string[] c_RowCaptions = {
            Galtarix.VRS.Administration.Console.Properties.Resources.AboutRow_ProductLevel,
            Galtarix.VRS.Administration.Console.Properties.Resources.AboutRow_LicenseStatus,
            Galtarix.VRS.Administration.Console.Properties.Resources.AboutRow_Version,
            Galtarix.VRS.Administration.Console.Properties.Resources.AboutRow_Scanner };
        private OEMResourceManager m_OEMResourceManager;
        private string[] m_LicenseData;
        private PictureBox picAbout = new PictureBox();
        private Label labelAbout = new Label();

        public UserControlAboutBox()
        {
            picAbout.Dock = DockStyle.Top;
            picAbout.Height = 120;
            picAbout.SizeMode = PictureBoxSizeMode.Zoom;
            labelAbout.Dock = DockStyle.Fill;
            labelAbout.Padding = new Padding(8);
            // The Fill label is added before the Top picture so that the picture is docked first,
            // takes its 120 pixels, and the label fills only the space below it.
            this.Controls.Add(labelAbout);
            this.Controls.Add(picAbout);
        }

        public OEMResourceManager oemResourceManager
        {
            get { return m_OEMResourceManager; }
            set { m_OEMResourceManager = value; ShowData(); }
        }

        public string[] LicenseData
        {
            get { return m_LicenseData; }
            set { m_LicenseData = value; ShowData(); }
        }

        private void ShowData()
        {
            // With no OEM manager the text starts empty, and only license rows follow.
            string text = string.Empty;
            if (m_OEMResourceManager != null)
            {
                picAbout.Image = m_OEMResourceManager.AboutImage;
                // Only the colours' RGB parts are used: the OEM colours come with alpha 0.
                Color back = m_OEMResourceManager.AboutBackColor;
                Color fore = m_OEMResourceManager.AboutForeColor;
                labelAbout.BackColor = Color.FromArgb(back.R, back.G, back.B);
                labelAbout.ForeColor = Color.FromArgb(fore.R, fore.G, fore.B);
                text = m_OEMResourceManager.ApplicationName + " " + m_OEMResourceManager.ProductVersion + Environment.NewLine
                     + m_OEMResourceManager.Copyright + Environment.NewLine
                     + m_OEMResourceManager.FullCopyright + Environment.NewLine
                     + m_OEMResourceManager.TechSupportSite + Environment.NewLine + Environment.NewLine;
            }
            // The row count is the shorter of captions and data: a 6-element array still gives 4
            // rows, a 2-element one gives 2, and null data gives none.
            for (int i = 0; m_LicenseData != null && i < c_RowCaptions.Length && i < m_LicenseData.Length; i++)
            {
                // No separator is inserted between the caption and its value.
                text += c_RowCaptions[i] + m_LicenseData[i] + Environment.NewLine;
            }
            labelAbout.Text = text;
        }
    }
}
