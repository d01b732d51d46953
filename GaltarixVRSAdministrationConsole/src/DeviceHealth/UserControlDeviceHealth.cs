using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Galtarix.VRS.Administration.Console.Tools;

namespace Galtarix.VRS.Administration.Console.DeviceHealth
{
    /// <summary>
    /// The device health section: lists the values the device health service keeps under
    /// HKLM SOFTWARE\Galtarix\DeviceHealth\CurrentVersion.
    /// </summary>
    public class UserControlDeviceHealth : DevExpress.XtraEditors.XtraUserControl
    {
        private const string c_DeviceHealthKey = @"SOFTWARE\Galtarix\DeviceHealth\CurrentVersion";
        private ListView listValues = new ListView();

        public UserControlDeviceHealth()
        {
            listValues.Dock = DockStyle.Fill;
            listValues.View = View.Details;
            listValues.Columns.Add(Galtarix.VRS.Administration.Console.Properties.Resources.ColumnName_DeviceHealth, 200);
            listValues.Columns.Add(Galtarix.VRS.Administration.Console.Properties.Resources.ColumnValue_DeviceHealth, 300);
            this.Controls.Add(listValues);
        }

        /// <summary>
        /// Returns true when the device health key exists.
        /// </summary>
        public bool Initialize()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(c_DeviceHealthKey))
            {
                return key != null;
            }
        }

        /// <summary>
        /// Re-reads the key's values into the list and returns the time of this refresh.
        /// </summary>
        public string RefreshData()
        {
            listValues.Items.Clear();
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(c_DeviceHealthKey))
            {
                if (key != null)
                {
                    foreach (string name in key.GetValueNames())
                    {
                        listValues.Items.Add(new ListViewItem(new string[] { name, Convert.ToString(key.GetValue(name)) }));
                    }
                }
            }
            return DateTime.Now.ToString();
        }

        public void Terminate()
        {
            listValues.Items.Clear();
        }

        public void LoadSettings()
        {
        }

        public void SaveSettings()
        {
        }
    }
}
