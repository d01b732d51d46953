// Stand-in for the vendor's service utility library (Galtarix.ServiceUtil): reads a Windows Installer patch (.msp)
// through the compound file library OpenMcdf.
using System;
using System.IO;
using System.Text;
using OpenMcdf;

namespace Galtarix.ServiceUtil
{
    public class MspUtil : IDisposable
    {
        private const uint PID_REVNUMBER = 9;
        private const ushort VT_LPSTR = 30;
        private const ushort VT_LPWSTR = 31;
        private RootStorage m_root;

        public MspUtil(string path)
        {
            m_root = RootStorage.OpenRead(path);
        }

        /// <summary>The patch's package code: property 9 (revision number) of the summary information; "" when absent.</summary>
        public string GetPackageCode()
        {
            CfbStream stream;
            if (!m_root.TryOpenStream("\u0005SummaryInformation", out stream))
            {
                return string.Empty;
            }
            using (stream)
            using (BinaryReader reader = new BinaryReader(stream))
            {
                // property set header: byte order, version, system id, class id, set count; then the first set's FMTID and offset
                stream.Seek(28 + 16, SeekOrigin.Begin);
                long section = reader.ReadUInt32();
                stream.Seek(section + 4, SeekOrigin.Begin);
                uint count = reader.ReadUInt32();
                for (uint i = 0; i < count; i++)
                {
                    uint id = reader.ReadUInt32();
                    uint offset = reader.ReadUInt32();
                    if (id != PID_REVNUMBER)
                    {
                        continue;
                    }
                    stream.Seek(section + offset, SeekOrigin.Begin);
                    ushort type = reader.ReadUInt16();
                    reader.ReadUInt16();
                    int size = reader.ReadInt32();
                    if (type == VT_LPSTR)
                    {
                        return Encoding.ASCII.GetString(reader.ReadBytes(size)).TrimEnd('\0');
                    }
                    if (type == VT_LPWSTR)
                    {
                        return Encoding.Unicode.GetString(reader.ReadBytes(size * 2)).TrimEnd('\0');
                    }
                    break;
                }
            }
            return string.Empty;
        }

        public void Dispose()
        {
            if (m_root != null)
            {
                m_root.Dispose();
                m_root = null;
            }
        }
    }
}
