/*
 * Wraps one XmlDocument so that settings can be built, read and edited as elements and attributes,
 * then returned as a string or written to a file. The document is filled by load, loadXml or
 * createRoot, and each of these sets root. The overloads without an element argument pass root on
 * to the element or node-list versions, so they need one of those three calls to have run first.
 * Lookups scan only direct children or attributes, match on local name and stop at the first hit.
 */
using System;
using System.Xml;

namespace DralaTix.LocalSetting
{
    class XMLHelper
    {
        /// <summary>
        /// With XmlResolver set to null, the document does not fetch external resources, such as
        /// DTDs or entities, while loading.
        /// </summary>
        internal XmlDocument doc = new XmlDocument { XmlResolver = null };
        /// <summary>
        /// Holds the attribute most recently created by addAttr.
        /// </summary>
        internal XmlAttribute nonce;
        /// <summary>
        /// current holds the element most recently created by addChild. root is the document
        /// element that the overloads without an element argument work on.
        /// </summary>
        internal XmlElement current,root;

        internal void loadXml(string xml)
        {
            doc.LoadXml(xml);
            // Later calls that use root depend on this assignment.
            root = doc.DocumentElement;
        }

        internal void createRoot(string rootName)
        {
            XmlDeclaration xdecl = doc.CreateXmlDeclaration("1.0", "utf-8", "yes");
            // The new root is appended as the document's only element, so calling this on a
            // document that already has an element makes AppendChild throw.
            root = doc.CreateElement(rootName);
            doc.AppendChild(root);
        }

        public override string ToString()
        {
            return doc.OuterXml;
        }

        /// <summary>
        /// Adds the child under root.
        /// </summary>
        internal XmlElement addChild(string name, string value)
        {
            return addChild(root, name, value);
        }

        internal XmlElement addChild(XmlElement xe, string name, string value)
        {
            XmlElement xn = doc.CreateElement(name);
            // InnerText escapes markup characters, so a value such as "a<b" is stored as text and
            // not parsed as XML.
            xn.InnerText = value;
            xe.AppendChild(xn);
            current = xn;
            return xn;
        }

        internal XmlAttribute addAttr(string name, string value)
        {
            return addAttr(root, name, value);
        }

        internal XmlAttribute addAttr(XmlElement xe, string name, string value)
        {
            // Duplicates are found by local name through getAttrValue, so an existing "id" blocks
            // adding another "id" with an exception.
            string attVal = getAttrValue(xe.Attributes, name);
            if (attVal != null)
                throw (new System.Exception("attribute '" + name + "' exists"));
            XmlAttribute xa = doc.CreateAttribute(name);
            xa.Value = value;
            xe.Attributes.Append(xa);
            nonce = xa;
            return xa;
        }

        internal string getNodeValue(string name)
        {
            return getNodeValue(root.ChildNodes, name);
        }

        internal string getNodeValue(XmlElement xe, string name)
        {
            return getNodeValue(xe.ChildNodes, name);
        }

        /// <summary>
        /// Returns null when no child matches. InnerText joins the text of all descendants, so a
        /// match that has nested elements yields their text run together.
        /// </summary>
        internal string getNodeValue(XmlNodeList xnl, string name)
        {
            for (int i = 0; i < xnl.Count; i++)
            {
                if (xnl.Item(i).LocalName == name)
                    return xnl.Item(i).InnerText;
            }
            return null;
        }

        internal string getAttrValue(string name)
        {
            return getAttrValue(root.Attributes, name);
        }

        internal string getAttrValue(XmlElement xe, string name)
        {
            return getAttrValue(xe.Attributes, name);
        }

        internal string getAttrValue(XmlAttributeCollection xac, string name)
        {
            for (int i = 0; i < xac.Count; i++)
            {
                if (xac.Item(i).LocalName == name)
                    return xac.Item(i).Value;
            }
            return null;
        }

        internal void setNodeValue(string name, string value)
        {
            setNodeValue(root.ChildNodes, name, value);
        }

        internal void setNodeValue(XmlElement xe, string name, string value)
        {
            setNodeValue(xe.ChildNodes, name, value);
        }

        /// <summary>
        /// When no child has the name, nothing is changed or created.
        /// </summary>
        internal void setNodeValue(XmlNodeList xnl, string name, string value)
        {
            for (int i = 0; i < xnl.Count; i++)
            {
                if (xnl.Item(i).LocalName == name)
                {
                    xnl.Item(i).InnerText = value;
                    return;
                }
            }
        }

        internal void setAttrValue(string name, string value)
        {
            setAttrValue(root.Attributes, name, value);
        }

        internal void setAttrValue(XmlElement xe, string name, string value)
        {
            setAttrValue(xe.Attributes, name, value);
        }

        /// <summary>
        /// Changes only an existing attribute; it never adds one.
        /// </summary>
        internal void setAttrValue(XmlAttributeCollection xac, string name, string value)
        {
            for (int i = 0; i < xac.Count; i++)
            {
                if (xac.Item(i).LocalName == name)
                {
                    xac.Item(i).Value = value;
                    return;
                }
            }
        }

        internal XmlNode findNodeByAttr(string name, string value)
        {
            return findNodeByAttr(root.ChildNodes, name, value);
        }

        internal XmlNode findNodeByAttr(XmlElement xe, string name, string value)
        {
            return findNodeByAttr(xe.ChildNodes, name, value);
        }

        internal XmlNode findNodeByAttr(XmlNodeList xnl, string name, string value)
        {
            string tmp;
            for (int i = 0; i < xnl.Count; i++)
            {
                // Text, comment and other non-element nodes have null Attributes, so they are
                // skipped.
                if (xnl.Item(i).Attributes == null)
                    continue;
                tmp=getAttrValue(xnl.Item(i).Attributes, name);
                if (tmp != null)
                {
                    // Values are compared by exact string equality, which is case-sensitive.
                    if (tmp == value)
                        return xnl.Item(i);
                }
            }
            return null;
        }

        internal XmlNode findNodeByName(string name)
        {
            return findNodeByName(root.ChildNodes, name);
        }

        internal XmlNode findNodeByName(XmlElement xe, string name)
        {
            return findNodeByName(xe.ChildNodes, name);
        }

        internal XmlNode findNodeByName(XmlNodeList xnl, string name)
        {
            for (int i = 0; i < xnl.Count; i++)
            {
                if (xnl.Item(i).LocalName == name)
                    return xnl.Item(i);
            }
            return null;
        }

        internal void load(string fileName)
        {
            // The document element replaces root, so any element references taken before this call
            // no longer belong to the loaded tree.
            doc.Load(fileName);
            root = doc.DocumentElement;
        }

        internal void save(string fileName)
        {
            // Writes the whole in-memory document, overwriting the file if it exists.
            doc.Save(fileName);
        }
    }
}
