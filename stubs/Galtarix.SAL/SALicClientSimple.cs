// Stand-in for the vendor's licence server client library (Galtarix.SAL.Client). The server list is kept
// in the registry where the client reads it; the licence server itself can't be had here: it refuses every request.
using System;
using System.Linq;
using Microsoft.Win32;

namespace Galtarix.SAL.Client
{
    public class SALicClientSimple : IDisposable
    {
        private const string c_regKeyClient = @"HKEY_LOCAL_MACHINE\SOFTWARE\Galtarix\SAL\Client";

        public void SaveServerInfoList(SALicServerInfoArray servers)
        {
            Registry.SetValue(c_regKeyClient, "Servers", servers.Select(s => s.Server + ":" + s.Port).ToArray(), RegistryValueKind.MultiString);
            Registry.SetValue(c_regKeyClient, "Timeout", servers.Timeout, RegistryValueKind.DWord);
            Registry.SetValue(c_regKeyClient, "Interval", servers.Interval, RegistryValueKind.DWord);
        }

        /// <summary>Asks the first listed licence server to take the licence name; the server refuses.</summary>
        public void SetLicenseName(int index, string name)
        {
            string[] servers = Registry.GetValue(c_regKeyClient, "Servers", null) as string[];
            if (servers == null || servers.Length == 0)
            {
                throw new InvalidOperationException("No licence server is configured.");
            }
            throw new InvalidOperationException(string.Format("The licence server {0} refused licence name {1} ('{2}')", servers[0], index, name));
        }

        public void Dispose()
        {
        }
    }
}
