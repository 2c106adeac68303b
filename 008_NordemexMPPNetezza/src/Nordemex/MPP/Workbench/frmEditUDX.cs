/*
 * Builds the object browser tree in this form from class descriptions: a class node gets optional
 * folders for enumerations, member variables and functions, whose children are added through one
 * shared helper. Every node goes through AddObjectNode, which stores the double-click value in the
 * node's Tag and picks its icon. When sorting is asked for, function and member lists are ordered
 * by a name extracted from their signature text; other lists are sorted by the native tree control
 * after they are inserted.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Nordemex.MPP.Common;
using Nordemex.MPP.Net;

namespace Nordemex.MPP.Workbench
{
    public partial class frmEditUDX : Form
    {
        #region Tree Construction

        /// <summary>
        /// A null parent adds the node at the root of trvObjects; an empty click value leaves Tag
        /// null, and any negative image index falls back to the Folder icon.
        /// </summary>
        private TreeNode AddObjectNode(TreeNode parentNode, string text, string clickValue, string toolTip, int imageIndex)
        {
            TreeNode node = (parentNode == null) ? trvObjects.Nodes.Add(text) : parentNode.Nodes.Add(text);

            if (!string.IsNullOrEmpty(toolTip))
                node.ToolTipText = toolTip;

            if (!string.IsNullOrEmpty(clickValue))
                node.Tag = clickValue;

            if (imageIndex > -1)
                node.ImageIndex = imageIndex;
            else
                node.ImageIndex = Folder;

            // Keeps the icon the same when the node is selected.
            node.SelectedImageIndex = node.ImageIndex;

            return node;
        }

        /// <summary>
        /// Gets a sort key from a signature. For "int Add(int a)", the text before the last '(' is
        /// kept, and the key starts at the last FuncMemberDelims character in it. Text with no '('
        /// after its first character comes back unchanged.
        /// </summary>
        private string ExtractFunctionName(string text)
        {
            string value = text;

            int parNdx = text.LastIndexOf('(');

            if (parNdx > 0)
            {
                value = value.Remove(parNdx).TrimEnd();

                int nameNdx = value.LastIndexOfAny(FuncMemberDelims);

                if (nameNdx > 0)
                {
                    value = value.Substring(nameNdx).TrimStart();

                    // Drops the "operator" keyword so operator overloads sort by their symbol.
                    if (value.StartsWith("operator"))
                        value = value.Remove(0, "operator".Length).TrimStart();
                }
                else value = text;
            }

            return value;
        }

        /// <summary>
        /// Same key extraction as for functions, but with no parameter list to strip.
        /// </summary>
        private string ExtractVarName(string text)
        {
            int nameNdx = text.LastIndexOfAny(FuncMemberDelims);

            if (nameNdx > 0)
                return text.Remove(0, nameNdx).TrimStart();

            return text;
        }

        private void AddNodes(TreeNode node, string[] subnodes, string[] tooltips, int imageIndex, bool sort, string[] dblClickValues, bool isFunctions, bool isMembers)
        {
            // Function and member lists are sorted here by their extracted names, not by the full
            // text, so return types don't decide the order.
            if (sort && (isFunctions || isMembers))
            {
                List<SortHandle> subnodeList = new List<SortHandle>();

                for (int j = 0; j < subnodes.Length; j++)
                {
                    string subnode = subnodes[j];
                    // The tooltip and click arrays may be null or shorter than subnodes; missing
                    // entries become empty strings.
                    string dblClick = dblClickValues != null && j < dblClickValues.Length ? dblClickValues[j] : string.Empty;
                    string tooltip = tooltips != null && j < tooltips.Length ? tooltips[j] : string.Empty;
                    subnodeList.Add(new SortHandle { text = subnode, tooltip = tooltip, click = dblClick, sort = isFunctions ? ExtractFunctionName(subnode) : ExtractVarName(subnode) });
                }

                var sortedNodes = from i in subnodeList
                                  orderby i.sort
                                  select i;

                foreach (var it in sortedNodes)
                {
                    AddObjectNode(node, it.text, it.click, it.tooltip, imageIndex);
                }

                return;
            }

            for (int j = 0; j < subnodes.Length; j++)
            {
                string subnode = subnodes[j];
                string dblClick = dblClickValues != null && j < dblClickValues.Length ? dblClickValues[j] : string.Empty;
                string tooltip = tooltips != null && j < tooltips.Length ? tooltips[j] : string.Empty;
                AddObjectNode(node, subnode, dblClick, tooltip, imageIndex);

            }

            // Any other list is inserted in the given order and then sorted by the native control
            // through its window handles.
            if (sort)
                Utilities.Tree_SortChildren(trvObjects.Handle, node.Handle, false, null);
        }

        /// <summary>
        /// Builds one class node; each folder is created only when its input is non-null and
        /// non-empty, so empty sections never appear. Enumeration items and fields keep their given
        /// order, and only methods are sorted.
        /// </summary>
        private TreeNode AddClass(TreeNode parentNode, string className, string classClick, string classTooltip, Dictionary<string, string[]> enumerations, string[] fields, string[] fieldTooltips, string[] fieldClicks, string[] methods, string[] methodTooltips, string[] methodClicks)
        {
            TreeNode classNode = AddObjectNode(parentNode, className, classClick, classTooltip, PublicClass);

            if (enumerations != null && enumerations.Count > 0)
            {
                TreeNode enumsNode = AddObjectNode(classNode, "Enumerations", string.Empty, string.Empty, Folder);

                foreach (string etype in enumerations.Keys)
                {
                    TreeNode etypeNode = AddObjectNode(enumsNode, etype, string.Empty, string.Empty, PublicEnumeration);
                    AddNodes(etypeNode, enumerations[etype].ToArray(), null, EnumerationItem, false, null, false, false);
                }
            }

            if (fields != null && fields.Length > 0)
            {
                TreeNode varsNode = AddObjectNode(classNode, "Member Variables", string.Empty, string.Empty, Folder);
                AddNodes(varsNode, fields, fieldTooltips, PublicField, false, fieldClicks, false, true);
            }

            if (methods != null && methods.Length > 0)
            {
                TreeNode methodNode = AddObjectNode(classNode, "Functions", string.Empty, string.Empty, Folder);
                AddNodes(methodNode, methods, methodTooltips, PublicMethod, true, methodClicks, true, false);
            }

            return classNode;
        }

        #endregion
    }
}
