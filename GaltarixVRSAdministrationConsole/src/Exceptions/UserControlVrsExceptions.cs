using System;
using System.Windows.Forms;
using Galtarix.VRS.Administration.Console.Tools;

namespace Galtarix.VRS.Administration.Console.Exceptions
{
    /// <summary>
    /// The exceptions section: shows the host's exception-trap settings it is handed.
    /// </summary>
    public class UserControlVrsExceptions : DevExpress.XtraEditors.XtraUserControl
    {
        private PropertyGrid gridTrapSettings = new PropertyGrid();

        public UserControlVrsExceptions()
        {
            gridTrapSettings.Dock = DockStyle.Fill;
            this.Controls.Add(gridTrapSettings);
        }

        public TRAPSETTINGSLib.TrapSet TrapSettings
        {
            get { return (TRAPSETTINGSLib.TrapSet)gridTrapSettings.SelectedObject; }
            set { gridTrapSettings.SelectedObject = value; }
        }

        /// <summary>Set when the default scanner changed since the last visit.</summary>
        public bool InitExceptionData { get; set; }

        public void LoadSettings()
        {
        }

        public void SaveSettings()
        {
        }
    }
}
