/*
 * Gives one shared object that turns this machine's fingerprint strings into a single identifier
 * by joining them with "|" and hashing the result.
 */
using Galtarix.Utility.Encryption;

namespace Galtarix.GaltarixLicensing.KLC
{
    public class LicenseMgr
    {
        private static LicenseMgr m_instance;
        private readonly FingerPrint m_fingerPrint = new FingerPrint();

        private LicenseMgr()
        {
        }

        public static LicenseMgr getInstance()
        {
            if (m_instance == null)
                m_instance = new LicenseMgr();
            return m_instance;
        }

        public string GetPublicMachineId()
        {
            // The fingerprints' order and content both feed the hash.
            return Encryption.ComputeHash(string.Join("|", m_fingerPrint.FindFingerPrints()));
        }
    }
}
