// Stand-in for the vendor's service utility library (Galtarix.ServiceUtil): a service's details from WMI.
using System;
using System.Management;
using System.ServiceProcess;

namespace Galtarix.ServiceUtil
{
    public class KfxWin32Service
    {
        public string PathName { get; set; }
    }

    public class ServiceUtil
    {
        /// <summary>The service's Win32_Service entry, or null when it can't be had.</summary>
        public KfxWin32Service GetServiceInfo(ServiceController service)
        {
            try
            {
                string query = string.Format("SELECT PathName FROM Win32_Service WHERE Name = '{0}'", service.ServiceName.Replace("'", "\\'"));
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(query))
                {
                    foreach (ManagementObject item in searcher.Get())
                    {
                        return new KfxWin32Service { PathName = (string)item["PathName"] };
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}
