using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Nordemex.MPP.Common
{
    /// <summary>
    /// Helpers for reading and writing simple element-per-value XML, and a structure tree of an XML
    /// document for the import of XML sources.
    /// </summary>
    public static class XMLUtils
    {
        /// <summary>
        /// Appends an element with the given text to parent and returns it. With skipIfEmpty a null
        /// or empty value adds nothing and returns null, so optional values are left out of the file.
        /// </summary>
        public static XmlNode AddNode(XmlDocument doc, XmlNode parent, string name, string value, bool skipIfEmpty)
        {
            if (skipIfEmpty && string.IsNullOrEmpty(value))
                return null;
            XmlElement node = doc.CreateElement(name);
            if (!string.IsNullOrEmpty(value))
                node.InnerText = value;
            parent.AppendChild(node);
            return node;
        }

        /// <summary>
        /// Returns the text of the first child element with the given name, or an empty string when
        /// there is no such element.
        /// </summary>
        public static string ReadNode(XmlNode parent, string name)
        {
            XmlNode node = parent == null ? null : parent.SelectSingleNode(name);
            return node == null ? string.Empty : node.InnerText;
        }

        /// <summary>
        /// An attribute name found on the elements of one XMLNode.
        /// </summary>
        public class XMLAttributeData
        {
            public string Name { get; private set; }
            /// <summary>
            /// True when at least one occurrence has a non-empty value.
            /// </summary>
            public bool HasValues { get; internal set; }

            public XMLAttributeData(string name)
            {
                Name = name;
            }

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// One element name of the document structure. Elements of the same name under the same
        /// parent structure are merged into one node; a name seen more than once under one parent
        /// element is many-to-one. The root has level 0.
        /// </summary>
        public class XMLNode
        {
            public string Name { get; private set; }
            public int Level { get; private set; }
            public XMLNode Parent { get; private set; }
            public List<XMLAttributeData> Attributes { get; private set; }
            public List<XMLNode> Children { get; private set; }
            /// <summary>
            /// True when some element of this name holds text of its own.
            /// </summary>
            public bool HasValues { get; private set; }
            public bool IsManyToOne { get; private set; }

            public XMLNode(string name, int level, XMLNode parent)
            {
                Name = name;
                Level = level;
                Parent = parent;
                Attributes = new List<XMLAttributeData>();
                Children = new List<XMLNode>();
            }

            /// <summary>
            /// Builds the structure tree of the document's root element.
            /// </summary>
            public XMLNode(XmlDocument document)
                : this(document.DocumentElement.Name, 0, null)
            {
                Merge(document.DocumentElement);
            }

            /// <summary>
            /// Adds the attributes, text and child elements of element to this structure node.
            /// </summary>
            public void Merge(XmlElement element)
            {
                foreach (XmlAttribute a in element.Attributes)
                {
                    XMLAttributeData data = Attributes.FirstOrDefault(x => x.Name == a.Name);
                    if (data == null)
                        Attributes.Add(data = new XMLAttributeData(a.Name));
                    data.HasValues |= !string.IsNullOrEmpty(a.Value);
                }
                Dictionary<string, int> counts = new Dictionary<string, int>();
                foreach (XmlNode child in element.ChildNodes)
                {
                    XmlElement ce = child as XmlElement;
                    if (ce == null)
                    {
                        if ((child is XmlText || child is XmlCDataSection) && child.Value.Trim().Length > 0)
                            HasValues = true;
                        continue;
                    }
                    XMLNode node = Children.FirstOrDefault(x => x.Name == ce.Name);
                    if (node == null)
                        Children.Add(node = new XMLNode(ce.Name, Level + 1, this));
                    int count;
                    counts.TryGetValue(ce.Name, out count);
                    counts[ce.Name] = ++count;
                    if (count > 1)
                        node.IsManyToOne = true;
                    node.Merge(ce);
                }
            }

            public override string ToString()
            {
                return Name;
            }
        }
    }
}
