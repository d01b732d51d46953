// Stand-in for the vendor's service utility library (Galtarix.ServiceUtil): XML helpers.
using System.Xml;

namespace Galtarix.ServiceUtil
{
    public static class XmlUtil
    {
        /// <summary>Binds the prefix to the namespace of the document element.</summary>
        public static XmlNamespaceManager CreateXmlNamespaceManager(XmlDocument doc, string prefix)
        {
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
            nsmgr.AddNamespace(prefix, doc.DocumentElement.NamespaceURI);
            return nsmgr;
        }

        /// <summary>The child element of that name; created in the parent's namespace when missing and create is true.</summary>
        public static XmlNode FindChildElementNode(XmlNode parent, string name, bool create)
        {
            foreach (XmlNode child in parent.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Element && child.Name == name)
                {
                    return child;
                }
            }
            if (!create)
            {
                return null;
            }
            XmlDocument doc = parent as XmlDocument ?? parent.OwnerDocument;
            return parent.AppendChild(doc.CreateElement(name, parent.NamespaceURI));
        }

        /// <summary>The attribute of that name; created when missing and create is true.</summary>
        public static XmlNode FindChildAttributeNode(XmlNode node, string name, bool create)
        {
            XmlAttribute attr = node.Attributes == null ? null : node.Attributes[name];
            if (attr == null && create && node.Attributes != null)
            {
                attr = node.Attributes.Append(node.OwnerDocument.CreateAttribute(name));
            }
            return attr;
        }

        public static void SaveXmlDocumentToFile(XmlDocument doc, string path)
        {
            doc.Save(path);
        }
    }
}
