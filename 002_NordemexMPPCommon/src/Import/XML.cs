/*
 * Mirrors an XMLUtils node tree in a parallel tree of ConvertibleNode and ConvertibleAttribute
 * objects. Each of these items carries an IsIncluded flag and a LastValue slot. ConvertableList
 * builds the whole mirror from one root, because each ConvertibleNode constructor recursively
 * wraps its attributes and children and links them back through Parent. The level and node queries
 * walk this tree to find where included items sit, using Node.Level from the wrapped XML nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Nordemex.MPP.Common.Import
{
    public static class XML
    {
        public class ConvertibleItem
        {
            /// <summary>
            /// association with the a parent node
            /// </summary>
            public ConvertibleItem Parent { get; private set; }
            public string LastValue { get; set; }   // last import, used to fecilitate selective export
            public bool IsIncluded { get; set; }

            /// <summary>
            /// Every item starts included and with no LastValue; only subclasses can create items.
            /// </summary>
            protected ConvertibleItem(ConvertibleItem parent)
            {
                Parent = parent;
                LastValue = null;
                IsIncluded = true;
            }
        }

        public class ConvertibleAttribute
            : ConvertibleItem
        {
            /// <summary>
            /// attribute xml instance
            /// </summary>
            public XMLUtils.XMLAttributeData Attribute { get; private set; }
            public ConvertibleAttribute(ConvertibleItem parent, XMLUtils.XMLAttributeData attribute)
                : base(parent)
            {
                Attribute = attribute;
            }
        }
        public class ConvertibleNode
            : ConvertibleItem
        {
            /// <summary>
            /// node xml instance
            /// </summary>
            public XMLUtils.XMLNode Node { get; private set; }
            /// <summary>
            /// collection of atributes
            /// </summary>
            public List<ConvertibleAttribute> Attributes { get; private set; }
            /// <summary>
            /// collection of children
            /// </summary>
            public List<ConvertibleNode> Children { get; private set; }
            
            public ConvertibleNode(ConvertibleNode parent, XMLUtils.XMLNode node)
                : base(parent)
            {
                Node = node;
                Attributes = new List<ConvertibleAttribute>();
                // Wrapping is eager and recursive: constructing one node builds its whole subtree,
                // with each new attribute and child getting this node as Parent.
                node.Attributes.ForEach(a => Attributes.Add(new ConvertibleAttribute(this, a)));
                Children = new List<ConvertibleNode>();
                node.Children.ForEach(n => Children.Add(new ConvertibleNode(this, n)));
            }

            /// <summary>
            /// True when at least one attribute is included, which the level queries treat the same
            /// as the node itself being included.
            /// </summary>
            public bool HasIncludedAttributes
            {
                get
                {
                    return (null != Attributes.FirstOrDefault(a => a.IsIncluded));
                }
            }
            /// <summary>
            /// Returns this node's level when it or any attribute is included; otherwise it takes
            /// the first non-negative result from the children in order, searching depth-first, and
            /// returns -1 when nothing in the subtree is included.
            /// </summary>
            public int MinIncludedLevel
            {
                get
                {
                    if (this.IsIncluded || this.HasIncludedAttributes)
                        return this.Node.Level;
                    int minChild = -1;
                    for (int ctr = 0; ctr < Children.Count; ctr++)
                    {
                        minChild = Children[ctr].MinIncludedLevel;
                        if (minChild > -1)
                            break;
                    }
                    return minChild;
                }
            }
            /// <summary>
            /// Takes the deepest level found anywhere in the subtree, including this node when it
            /// counts as included; the result stays -1 when nothing is included.
            /// </summary>
            public int MaxIncludedLevel
            {
                get
                {
                    int result = -1;
                    if (this.IsIncluded || this.HasIncludedAttributes)
                        result = this.Node.Level;
                    for (int ctr = 0; ctr < Children.Count; ctr++)
                    {
                        int maxChildLevel = Children[ctr].MaxIncludedLevel;
                        if (maxChildLevel > result)
                            result = maxChildLevel;
                    }
                    return result;
                }
            }
            /// <summary>
            /// Uses the same depth-first order as MinIncludedLevel but returns the node itself, or
            /// null when nothing in the subtree is included.
            /// </summary>
            public ConvertibleNode FirstIncludedNode
            {
                get
                {
                    if (this.IsIncluded || this.HasIncludedAttributes)
                        return this;
                    ConvertibleNode result = null;
                    for (int ctr = 0; ctr < Children.Count; ctr++)
                    {
                        result = Children[ctr].FirstIncludedNode;
                        if (null != result)
                            break;
                    }
                    return result;
                }
            }

            public override string ToString()
            {
                return this.Node.ToString();
            }
        }
        public class ConvertableList
        {
            public ConvertibleNode Root { get; private set; }

            /// <summary>
            /// Builds the entire wrapped tree at once; the root's Parent is null.
            /// </summary>
            public ConvertableList(XMLUtils.XMLNode root)
            {
                Root = new ConvertibleNode(null, root);
            }
        }

    }
}
