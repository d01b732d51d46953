// Stand-in for the vendor's licence server client library (Galtarix.SAL): the licence server list.
using System.Collections.Generic;

namespace Galtarix.SAL
{
    public class SALicServerInfo
    {
        public SALicServerInfo(string server, int port)
        {
            Server = server;
            Port = port;
        }

        public string Server { get; private set; }
        public int Port { get; private set; }
    }

    public class SALicServerInfoArray : List<SALicServerInfo>
    {
        public SALicServerInfoArray(int timeout, int interval, bool option1, bool option2)
        {
            Timeout = timeout;
            Interval = interval;
        }

        public int Timeout { get; private set; }
        public int Interval { get; private set; }
    }
}
