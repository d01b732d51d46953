/*
 * Collects machine identity strings from WMI, the registry and the environment for use as a
 * hardware fingerprint. FindFingerPrints calls each Find method in a fixed order, so callers get
 * nine entries in stable positions. Most Find methods cache their result in a private field and
 * query again only while that field is null or empty. The WMI lookups go through
 * FindPropertyValue, which returns the first non-empty property value across a class's instances.
 * Lookup failures are swallowed, so a missing value shows up as null or empty rather than as an
 * exception.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Management;

namespace Galtarix.GaltarixLicensing.KLC
{
    internal class FingerPrint
    {
        /// <summary>
        /// Each field caches one Find result. Because a null or empty field triggers a new query, a
        /// value that really is empty is looked up again on every call.
        /// </summary>
        private string m_baseBoardSerialNumber;
        private string m_biosName;
        private string m_hddSerialNumber;
        private string m_macAddress;
        private string m_processorCaption;

        private string m_processorId;
        private string m_totalPhysicalMemory;
        private string m_winOsSerialNumber;

        #region Public Methods

        public List<string> FindFingerPrints()
        {
            List<string> fingerPrints = new List<string>();
            fingerPrints.Add(FindBaseBoardSerialNumber());
            fingerPrints.Add(FindBiosName());
            fingerPrints.Add(FindHddSerialNumber("C"));
            fingerPrints.Add(FindMacAddress());
            fingerPrints.Add(FindNetBiosName());
            fingerPrints.Add(FindProcessorCaption());
            fingerPrints.Add(FindProcessorId());
            fingerPrints.Add(FindTotalPhysicalMemory());
            fingerPrints.Add(FindWinOsSerialNumber());
            // FindHddSerialNumber, FindMacAddress and FindProcessorCaption can return null when
            // their lookups fail. This loop replaces null with an empty string, so every index
            // holds a string.
            for (int i = 0, n = fingerPrints.Count; i < n; i++)
            {
                if (fingerPrints[i] == null)
                {
                    fingerPrints[i] = string.Empty;
                }
            }
            return fingerPrints;
        }

        public string FindHddSerialNumber(string drive)
        {
            // Once cached, the serial is returned whatever drive is passed. After a call for "C",
            // a later call for "D" still yields the C serial.
            if (!string.IsNullOrEmpty(m_hddSerialNumber)) return m_hddSerialNumber;

            // Anything other than a single letter, such as "C:", "CD" or "", falls back to drive
            // C.
            if (string.IsNullOrEmpty(drive) || drive.Length != 1 || !char.IsLetter(drive[0]))
            {
                drive = "C";
            }
            try
            {
                // The object path is built as Win32_LogicalDisk.DeviceID="C:", so the drive letter
                // needs the colon appended here.
                ManagementObject dsk = new ManagementObject(@"Win32_LogicalDisk.DeviceID=""" + drive + @":""");
                m_hddSerialNumber = dsk["VolumeSerialNumber"].ToString();
                dsk.Dispose();
            }
            catch (Exception)
            { }
            return m_hddSerialNumber;
        }

        public string FindBiosName()
        {
            if (string.IsNullOrEmpty(m_biosName))
                m_biosName = FindPropertyValue("Win32_BIOS", "Name");

            return m_biosName;
        }

        public string FindBaseBoardSerialNumber()
        {
            if (string.IsNullOrEmpty(m_baseBoardSerialNumber))
            {
                try
                {
                    m_baseBoardSerialNumber = FindPropertyValue("Win32_BaseBoard", "SerialNumber");
                }
                catch (Exception)
                {
                }
            }
            return m_baseBoardSerialNumber;
        }

        public string FindTotalPhysicalMemory()
        {
            if (string.IsNullOrEmpty(m_totalPhysicalMemory))
            {
                try
                {
                    m_totalPhysicalMemory = FindPropertyValue("Win32_ComputerSystem", "TotalPhysicalMemory");
                }
                catch (Exception)
                {
                }
            }
            return m_totalPhysicalMemory;
        }

        public string FindMacAddress()
        {
            if (!string.IsNullOrEmpty(m_macAddress)) return m_macAddress;
            try
            {
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    // Only adapters with IP enabled are considered, and the loop stops at the
                    // first non-empty MAC. If the MacAddress property is null, ToString throws
                    // inside the try and the field keeps its previous value.
                    if ((bool)mo["IPEnabled"])
                    {
                        m_macAddress = mo["MacAddress"].ToString();
                        mo.Dispose();
                        if (!string.IsNullOrEmpty(m_macAddress)) break;
                    }
                    else
                        mo.Dispose();
                }
            }
            catch (Exception)
            { }
            return m_macAddress;
        }

        public string FindProcessorId()
        {
            if (string.IsNullOrEmpty(m_processorId))
            {
                try
                {
                    m_processorId = FindPropertyValue("Win32_Processor", "ProcessorId");
                }
                catch (Exception)
                {
                }
            }
            return m_processorId;
        }

        public string FindProcessorCaption()
        {
            if (string.IsNullOrEmpty(m_processorCaption))
            {
                try
                {
                    RegistryKey mach = Registry.LocalMachine;
                    mach = mach.OpenSubKey(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0");
                    // Reads the identifier of the first processor, using "unknown" when the value
                    // is absent. A missing key makes OpenSubKey return null, so the next call
                    // throws and the field stays null.
                    m_processorCaption = mach.GetValue("Identifier", "unknown").ToString();
                    mach.Close();
                }
                catch (Exception)
                {
                }
            }
            return m_processorCaption;
        }

        public string FindWinOsSerialNumber()
        {
            if (string.IsNullOrEmpty(m_winOsSerialNumber))
            {
                try
                {
                    m_winOsSerialNumber = FindPropertyValue("Win32_OperatingSystem", "SerialNumber");
                }
                catch (Exception)
                {
                }
            }
            return m_winOsSerialNumber;
        }

        /// <summary>
        /// Returns an empty string when the class has no instances or the query fails. With several
        /// instances, for example two processors, the first non-empty value wins. A null property
        /// makes ToString throw, and the value reached so far is returned.
        /// </summary>
        public string FindPropertyValue(string managementClassName, string propertyName)
        {
            string propValue = string.Empty;
            try
            {
                ManagementClass mc = new ManagementClass(managementClassName);
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    propValue = mo[propertyName].ToString();
                    mo.Dispose();
                    if (!string.IsNullOrEmpty(propValue)) break;
                }
            }
            catch (Exception)
            { }
            return propValue;
        }

        /// <summary>
        /// Prints every property name of the class, followed by its value on each instance.
        /// Instances are enumerated once per property, so n properties cost n instance queries.
        /// </summary>
        public void PrintPropertyValuePairs(ManagementClass mc)
        {
            mc.Options.UseAmendedQualifiers = true;
            foreach (PropertyData item in mc.Properties)
            {
                Console.Write("Property Name: ");
                Console.WriteLine(item.Name);
                foreach (ManagementObject mo in mc.GetInstances())
                {
                    Console.Write("        Value: ");
                    Console.WriteLine(mo[item.Name.ToString()]);
                    mo.Dispose();
                }
                Console.WriteLine();
            }
        }

        #endregion Public Methods

        /// <summary>
        /// This value is not cached; each call reads the machine name from the environment
        /// directly.
        /// </summary>
        public string FindNetBiosName()
        {
            return Environment.MachineName;
        }
    }
}
