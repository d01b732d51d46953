// Stand-in for the capture platform's configuration I/O library (KfxConfigIO). A path that starts
// KFXREGISTRY\Registry\ goes to the configuration store GaltarixReg.xml in the product's data folder:
// root Registry in a default namespace, one element per key segment and one per value name (upper-cased,
// spaces as underscores), the value in attribute Value. Any other path is the live registry.
using System;
using System.IO;
using System.Xml;
using Microsoft.Win32;

namespace KfxConfigIO
{
    public static class KCIOConfigParam
    {
        private const string c_StorePrefix = @"KFXREGISTRY\";
        private const string c_StoreNamespace = "urn:galtarix:registry";

        public static void SetConfigParamStr(string path, string name, string value)
        {
            if (!IsStorePath(path))
            {
                Registry.SetValue(path, name, value ?? string.Empty);
                return;
            }
            string file = StoreFile();
            XmlDocument doc = new XmlDocument();
            if (File.Exists(file))
            {
                doc.Load(file);
            }
            else
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
            }
            XmlElement node = FindNode(doc, path, name, true);
            node.SetAttribute("Value", value ?? string.Empty);
            doc.Save(file);
        }

        /// <summary>The value, or "" when it is missing.</summary>
        public static void GetConfigParamStr(string path, string name, out string value)
        {
            value = string.Empty;
            if (!IsStorePath(path))
            {
                object regValue = Registry.GetValue(path, name, null);
                value = (regValue == null) ? string.Empty : regValue.ToString();
                return;
            }
            string file = StoreFile();
            if (File.Exists(file))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                XmlElement node = FindNode(doc, path, name, false);
                if (node != null)
                {
                    value = node.GetAttribute("Value");
                }
            }
        }

        private static bool IsStorePath(string path)
        {
            return path.StartsWith(c_StorePrefix + @"Registry\", StringComparison.OrdinalIgnoreCase);
        }

        private static string StoreFile()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Galtarix", "Vrs", "GaltarixReg.xml");
        }

        // The element of the value name under the key's elements (KFXREGISTRY\ dropped); null when missing and not create.
        private static XmlElement FindNode(XmlDocument doc, string path, string name, bool create)
        {
            string[] segments = (path.Substring(c_StorePrefix.Length) + @"\" + name).Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
            XmlNode parent = doc;
            for (int i = 0; i < segments.Length; i++)
            {
                string element = (i == 0) ? "Registry" : XmlConvert.EncodeLocalName(segments[i].ToUpperInvariant().Replace(' ', '_'));
                XmlElement child = null;
                foreach (XmlNode node in parent.ChildNodes)
                {
                    if (node is XmlElement && node.LocalName == element)
                    {
                        child = (XmlElement)node;
                        break;
                    }
                }
                if (child == null)
                {
                    if (!create)
                    {
                        return null;
                    }
                    string ns = (parent == doc) ? c_StoreNamespace : parent.NamespaceURI;
                    child = (XmlElement)parent.AppendChild(doc.CreateElement(element, ns));
                }
                parent = child;
            }
            return (XmlElement)parent;
        }
    }
}
