/*
 * Builds the database explorer's folders for window functions, shared libraries, user-defined
 * aggregates and synonyms from catalog objects that allObjects fetches for the database behind
 * dbNode. Each Populate method takes the same path: it shows the wait cursor, builds a connection
 * string from the database node's tag, fetches the objects, then clears and rebuilds the folder's
 * children. It counts the entries that match the enclosing schema node, adds nodes only for those
 * that also pass the user filter, updates the folder's count, and sorts when schemas are hidden.
 * Overloads of functions and aggregates are grouped under one name node, and AddCharacteristicNode
 * supplies the shared "caption: value" leaves.
 */
using System.Windows.Forms;
using System;
using System.ComponentModel;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Threading;
using System.Xml.Serialization;
using System.Deployment.Application;
using System.ServiceModel;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Data;
using Nordemex.MPP.Net;
using Nordemex.MPP.Sql;
using Nordemex.MPP.Netezza;
using Nordemex.MPP.Workbench;
using Nordemex.MPP.UI.Controls;
using Nordemex.MPP.UI;


using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

namespace Nordemex.MPP.Workbench
{
	public partial class frmQueryAnalyzer : System.Windows.Forms.Form
	{
        /// <summary>
        /// Rebuilds wfsNode's subtree as name node, then overloads folder, then one signature node
        /// per overload carrying argument, return-value and characteristic folders. It returns
        /// false when wfsNode is null or the fetch throws. Once GetUDFObjects returns it returns
        /// true, even if the result is null or a later tree-building step throws and is caught.
        /// </summary>
        private bool PopulateWindowFunctions(TreeNode wfsNode, TreeNode dbNode)
        {
            var refreshed = false;
            if (wfsNode != null)
            {
                // The wait cursor covers both the catalog query and the tree rebuild; the finally
                // block restores it on every path.
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    // The database node's tag id, paired with the WindowFunctions kind, tells the
                    // object cache which database's functions to return.
                    var parentId = (dbNode.Tag as DBNodeTag).id;
                    var parentKind = NodeKind.WindowFunctions;
                    // The connection string is built from the database tag's name, formatted
                    // according to the server's lower-case and case-sensitivity flags.
                    var conString = (dbNode == null) ? ConnectionString : GetConnectionString((dbNode.Tag as DBNodeTag).GetName(false, IsLowerCaseServer, IsCaseSensitiveServer));
                    // The result is keyed, and only its Values are walked below; a null result
                    // leaves the folder empty because it was already cleared.
                    var udfInfos = allObjects.GetUDFObjects(parentId, parentKind, conString, false, Version);
                    refreshed = true;

                    // Clearing before adding makes a refresh replace the folder's contents instead
                    // of appending duplicates.
                    wfsNode.Nodes.Clear();
                    wfsNode.ContextMenu = pmnuEntities;
                    
                    if (udfInfos != null)
                    {
                        // lastFunction holds the previous entry's label, so consecutive overloads
                        // share one name node. Grouping depends on Values order: labels A, A, B
                        // give one A node with two signatures plus a B node, while A, B, A give
                        // two separate A nodes.
                        var lastFunction = string.Empty;
                        TreeNode signatureNode = null;
                        var schemaNode = GetSchemaNode(wfsNode);
                        // With no enclosing schema node, null is passed to ConformsToSchema for
                        // every entry.
                        var schema = schemaNode == null ? null : (schemaNode.Tag as SchemaNodeTag).Name;
                        // filtered counts schema matches before the user filter is applied. With
                        // 10 functions in the schema and 3 passing the filter, the folder count is
                        // 10 while only nodes for 3 are added.
                        var filtered = 0;
                        
                        foreach (UDFInfo ui in udfInfos.Values)
                        {
                            if (ConformsToSchema(ui, schema))
                            {
                                filtered += 1;
                                
                                if (ConformsToFilter(ui))
                                {
                                    var label = GetDisplayLabel(ui);
                                    // The comparison is case-sensitive (ignoreCase is false), so
                                    // labels "Rank" and "rank" produce two separate name nodes.
                                    if (string.Compare(label, lastFunction, false) != 0)
                                    {
                                        lastFunction = label;
                                        
                                        var fNode = new TreeNode(label);
                                        fNode.Tag = new WindowFunctionNameNodeTag(ui.Owner, ui.Schema, ui.Name, ui.Description);
                                        // An object kind with no entry in EntityImageIndexes gets
                                        // -1 as its image index.
                                        fNode.ImageIndex = EntityImageIndexes.ContainsKey(NodeKind.WindowFunction) ? 
                                                           EntityImageIndexes[NodeKind.WindowFunction] : -1;
                                        fNode.SelectedImageIndex = fNode.ImageIndex;
                                        wfsNode.Nodes.Add(fNode);
                                        
                                        // The overloads folder is created once per name node and
                                        // kept in signatureNode, so the following overloads with
                                        // the same label attach beneath it.
                                        signatureNode = new TreeNode(OverloadsNodeText);
                                        signatureNode.ImageIndex = wfsNode.ImageIndex;
                                        signatureNode.SelectedImageIndex = wfsNode.SelectedImageIndex;
                                        signatureNode.Tag = new NodeTag(NodeKind.WindowFunctionFolder, string.Empty);
                                        fNode.Nodes.Add(signatureNode);
                                    }

                                    // Every object that passes both tests becomes one signature
                                    // node labelled with its raw argument text, placed under the
                                    // most recent overloads folder.
                                    var fsNode = signatureNode.Nodes.Add(ui.Arguments);
                                    // The full tag carries the ID, signature and dependencies that
                                    // the pmnuUDF context menu works on for this overload.
                                    fsNode.Tag = 
                                        new WindowFunctionNodeTag(ui.ID, ui.Owner, ui.Schema, ui.Name, ui.Description, 
                                                                  ui.Result, ui.NumArgs, ui.Arguments, ui.Signature, ui.Dependencies);
                                    fsNode.ImageIndex = signatureNode.ImageIndex;
                                    fsNode.SelectedImageIndex = fsNode.ImageIndex;
                                    fsNode.ContextMenu = pmnuUDF;
                                    fsNode.ToolTipText = GetNodeTooltip(ui, ui.Description);

                                    var argsNode = fsNode.Nodes.Add(ArgumentsNodeText);
                                    argsNode.ImageIndex = wfsNode.ImageIndex;
                                    argsNode.SelectedImageIndex = wfsNode.SelectedImageIndex;
                                    argsNode.Tag = new NodeTag(NodeKind.WindowFunctionArgumentFolder, string.Empty);

                                    // SplitSPArguments turns the argument text into individual
                                    // argument strings, one child node each.
                                    var arguments = SqlUtils.SplitSPArguments(ui.Arguments);
                                    var argCount = 1;
                                    foreach (var argument in arguments)
                                    {
                                        // Unnamed arguments are numbered by position, so "INTEGER,
                                        // VARCHAR(10)" yields "$1 - INTEGER" and "$2 -
                                        // VARCHAR(10)". argCount advances only in that branch,
                                        // while named arguments show their text unchanged.
                                        var argLabel = ui.HasName ? argument : string.Format("${0} - {1}", argCount++, argument);
                                        var argNode = argsNode.Nodes.Add(argLabel);
                                        argNode.Tag = new NodeTag(NodeKind.WindowFunctionArgument, string.Empty);
                                        // Image index 3 is used for every leaf detail node in this
                                        // file.
                                        argNode.ImageIndex = 3;
                                        argNode.SelectedImageIndex = argNode.ImageIndex;
                                    }

                                    // The return-value folder appears only when Result is
                                    // non-empty. A set-returning function prefixes the type, so
                                    // "INTEGER" becomes "Set of INTEGER".
                                    if (!string.IsNullOrEmpty(ui.Result))
                                    {
                                        var rvNode = fsNode.Nodes.Add(ReturnValueNodeText);
                                        rvNode.Tag = new NodeTag(NodeKind.WindowFunctionReturnFolder, string.Empty);
                                        var rsNode = rvNode.Nodes.Add(((ui.ReturnsSet) ? "Set of " : string.Empty) + ui.Result);
                                        rsNode.Tag = new NodeTag(NodeKind.WindowFunctionReturnValue, string.Empty);
                                        rsNode.ImageIndex = 3;
                                        rsNode.SelectedImageIndex = rsNode.ImageIndex;
                                    }

                                    var charNode = fsNode.Nodes.Add("Characteristics");
                                    charNode.Tag = new NodeTag(NodeKind.WindowFunctionCharacteristicsFolder, string.Empty);

                                    // Behavior is shown from the Volatile text when it has one;
                                    // otherwise the Deterministic flag is shown as Yes or No.
                                    if (string.IsNullOrEmpty(ui.Volatile))
                                    {
                                        AddCharacteristicNode(charNode, "Deterministic", ui.Deterministic ? "Yes" : "No", NodeKind.WindowFunctionCharacteristic);
                                    }
                                    else
                                    {
                                        AddCharacteristicNode(charNode, "Behavior", ui.Volatile, NodeKind.WindowFunctionCharacteristic);
                                    }

                                    // This row appears only for variadic functions, where it reads
                                    // Yes.
                                    if (ui.VarArgs)
                                    {
                                        AddCharacteristicNode(charNode, "Variable # of Args", ui.VarArgs ? "Yes" : "No", NodeKind.WindowFunctionCharacteristic);
                                    }
                                    
                                    // Yes/No rows always appear, while External name, Dependencies
                                    // and Language are skipped by AddCharacteristicNode when their
                                    // values are null or empty.
                                    AddCharacteristicNode(charNode, "Returns NULL on NULL args", ui.ReturnsNullOnNullInput ? "Yes" : "No", NodeKind.WindowFunctionCharacteristic);
                                    AddCharacteristicNode(charNode, "External name", ui.ExternalName, NodeKind.WindowFunctionCharacteristic);

                                    AddCharacteristicNode(charNode, "Dependencies", ui.Dependencies, NodeKind.WindowFunctionCharacteristic);
                                    AddCharacteristicNode(charNode, "Language", ui.Language, NodeKind.WindowFunctionCharacteristic);
                                }
                            }
                        }

                        // The folder count receives the schema-matched total, not the number of
                        // nodes added.
                        UpdateParentEntityCount(wfsNode, filtered);

                        // With schemas hidden, the children are sorted through the native tree
                        // handles; with schemas shown, they keep the order of the fetched
                        // collection.
                        if (!ShowSchema)
                        {
                            Utilities.Tree_SortChildren(trvDB.Handle, wfsNode.Handle, false, null);
                        }
                    }
                }
                catch (Exception x)
                {
                    // The exception is logged before the message box is shown to the MDI parent;
                    // refreshed keeps whatever value it had reached.
                    Utilities.Log.error(x);
                    MessageBox.Show((IWin32Window)this.MdiParent, x.Message, "Error reading window function list", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            return refreshed;
        }

        #region Code to support shared libraries
        /// <summary>
        /// Rebuilds libsNode with one node per shared library, with no overload grouping.
        /// Characteristic rows hang directly under each library node. The return value, cursor
        /// handling and error reporting follow PopulateWindowFunctions.
        /// </summary>
        private bool PopulateLibraries(System.Windows.Forms.TreeNode libsNode, System.Windows.Forms.TreeNode dbNode)
        {
            var refreshed = false;
            if (libsNode != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    var parentId = (dbNode.Tag as DBNodeTag).id;
                    var parentKind = NodeKind.LibraryObjects;
                    // The same database tag supplies both the parent id above and the name used
                    // for the connection string.
                    var coninfo = (dbNode.Tag as DBNodeTag);
                    var conString = (dbNode == null) ? ConnectionString : GetConnectionString(coninfo.GetName(false, IsLowerCaseServer, IsCaseSensitiveServer));
                    var libInfos = allObjects.GetLibraryObjects(parentId, parentKind, conString, false, Version);
                    refreshed = true;

                    libsNode.Nodes.Clear();
                    libsNode.ContextMenu = pmnuEntities;

                    if (libInfos != null)
                    {
                        var schemaNode = GetSchemaNode(libsNode);
                        var schema = schemaNode == null ? null : (schemaNode.Tag as SchemaNodeTag).Name;
                        var filtered = 0;
                        foreach (LibraryInfo li in libInfos.Values)
                        {
                            if (ConformsToSchema(li, schema))
                            {
                                filtered += 1;

                                if (ConformsToFilter(li))
                                {
                                    // Each library that passes the filter gets its own node;
                                    // duplicate labels are not merged as they are for functions
                                    // and aggregates.
                                    var label = GetDisplayLabel(li);
                                    
                                    var fNode = new TreeNode(label);
                                    // The library tag keeps the automatic-load flag and the
                                    // dependencies alongside the identity fields.
                                    fNode.Tag = new LibraryNodeTag(li.ID, li.Owner, li.Schema, li.Name, li.Description, li.AutomaticLoad, li.Dependencies);
                                    fNode.ImageIndex = EntityImageIndexes.ContainsKey(NodeKind.LibraryObject) ?
                                                       EntityImageIndexes[NodeKind.LibraryObject] : -1;
                                    fNode.SelectedImageIndex = fNode.ImageIndex;
                                    libsNode.Nodes.Add(fNode);

                                    // Automatic load always produces a row because Yes or No is
                                    // never empty; Dependencies adds a row only when it has a
                                    // value.
                                    AddCharacteristicNode(fNode, "Automatic load", li.AutomaticLoad ? "Yes" : "No", NodeKind.LibraryObjectCharacteristic);

                                    AddCharacteristicNode(fNode, "Dependencies", li.Dependencies, NodeKind.LibraryObjectCharacteristic);
                                }
                            }
                        }

                        // As elsewhere, the count reflects schema matches before the user filter.
                        UpdateParentEntityCount(libsNode, filtered);

                        if (!ShowSchema)
                        {
                            Utilities.Tree_SortChildren(trvDB.Handle, libsNode.Handle, false, null);
                        }
                    }
                }
                catch (Exception x)
                {
                    Utilities.Log.error(x);
                    MessageBox.Show((IWin32Window)this.MdiParent, x.Message, "Error reading shared library list", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            return refreshed;
        }
        #endregion	// Code to support shared libraries

        #region Code to support UDAs
        /// <summary>
        /// Rebuilds aggsNode for user-defined aggregates with the same name, overloads and
        /// signature layout as window functions. It uses aggregate tags and node kinds, and gives
        /// signature nodes the pmnuAggregate context menu. It returns true once GetAggregateObjects
        /// has returned, and false when aggsNode is null or the fetch throws.
        /// </summary>
        private bool PopulateAggregates(System.Windows.Forms.TreeNode aggsNode, System.Windows.Forms.TreeNode dbNode)
        {
            var refreshed = false;
            if (aggsNode != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    var parentId = (dbNode.Tag as DBNodeTag).id;
                    var parentKind = NodeKind.Aggregates;
                    var coninfo = (dbNode.Tag as DBNodeTag);
                    var conString = (dbNode == null) ? ConnectionString : GetConnectionString(coninfo.GetName(false, IsLowerCaseServer, IsCaseSensitiveServer));
                    var udaInfos = allObjects.GetAggregateObjects(parentId, parentKind, conString, false, Version);
                    refreshed = true;

                    aggsNode.Nodes.Clear();
                    aggsNode.ContextMenu = pmnuEntities;

                    if (udaInfos != null)
                    {
                        // lastAggregate groups consecutive entries with identical labels under one
                        // name node, case-sensitively, just as lastFunction does for window
                        // functions.
                        var lastAggregate = string.Empty;
                        TreeNode signatureNode = null;
                        var schemaNode = GetSchemaNode(aggsNode);
                        var schema = schemaNode == null ? null : (schemaNode.Tag as SchemaNodeTag).Name;
                        var filtered = 0;
                        
                        foreach (AggregateInfo ui in udaInfos.Values)
                        {
                            if (ConformsToSchema(ui, schema))
                            {
                                filtered += 1;
                                
                                if (ConformsToFilter(ui))
                                {
                                    // The label comes from GetDisplayLabel; consecutive entries
                                    // that share it become overloads of one name node.
                                    var label = GetDisplayLabel(ui);
                                    if (string.Compare(label, lastAggregate, false) != 0)
                                    {
                                        lastAggregate = label;
                                        
                                        var fNode = new TreeNode(label);
                                        fNode.Tag = new AggregateNameNodeTag(ui.Owner, ui.Schema, ui.Name, ui.Description);
                                        fNode.ImageIndex = EntityImageIndexes.ContainsKey(NodeKind.Aggregate) ? 
                                                           EntityImageIndexes[NodeKind.Aggregate] : -1;
                                        fNode.SelectedImageIndex = fNode.ImageIndex;
                                        aggsNode.Nodes.Add(fNode);
                                        
                                        signatureNode = new TreeNode(OverloadsNodeText);
                                        signatureNode.ImageIndex = aggsNode.ImageIndex;
                                        signatureNode.SelectedImageIndex = aggsNode.SelectedImageIndex;
                                        signatureNode.Tag = new NodeTag(NodeKind.AggregateFolder, string.Empty);
                                        fNode.Nodes.Add(signatureNode);
                                    }

                                    // Each aggregate overload becomes one signature node labelled
                                    // by its argument text, under the current overloads folder.
                                    var fsNode = signatureNode.Nodes.Add(ui.Arguments);
                                    fsNode.Tag = 
                                        new AggregateNodeTag(ui.ID, ui.Owner, ui.Schema, ui.Name, ui.Description, ui.Result, ui.Arguments, ui.Signature, ui.Dependencies);
                                    fsNode.ImageIndex = signatureNode.ImageIndex;
                                    fsNode.SelectedImageIndex = fsNode.ImageIndex;
                                    fsNode.ContextMenu = pmnuAggregate;
                                    fsNode.ToolTipText = GetNodeTooltip(ui, ui.Description);

                                    var argsNode = fsNode.Nodes.Add(ArgumentsNodeText);
                                    argsNode.ImageIndex = aggsNode.ImageIndex;
                                    argsNode.SelectedImageIndex = aggsNode.SelectedImageIndex;
                                    argsNode.Tag = new NodeTag(NodeKind.AggregateArgumentFolder, string.Empty);

                                    // Aggregate arguments follow the same labelling as functions:
                                    // positional "$n - type" when HasName is false, raw text
                                    // otherwise.
                                    var arguments = SqlUtils.SplitSPArguments(ui.Arguments);
                                    var argCount = 1;
                                    foreach (var argument in arguments)
                                    {
                                        var argLabel = ui.HasName ? argument : string.Format("${0} - {1}", argCount++, argument);
                                        var cNode = argsNode.Nodes.Add(argLabel);
                                        cNode.Tag = new NodeTag(NodeKind.AggregateArgument, string.Empty);
                                        cNode.ImageIndex = 3;
                                        cNode.SelectedImageIndex = cNode.ImageIndex;
                                    }

                                    // The return-value folder is added only when Result is
                                    // non-empty; unlike window functions, no "Set of" prefix is
                                    // applied.
                                    if (!string.IsNullOrEmpty(ui.Result))
                                    {
                                        var rvNode = fsNode.Nodes.Add(ReturnValueNodeText);
                                        rvNode.Tag = new NodeTag(NodeKind.AggregateReturnFolder, string.Empty);
                                        var rsNode = rvNode.Nodes.Add((ui.Result.Length > 0) ? ui.Result : ui.ReturnType);
                                        rsNode.Tag = new NodeTag(NodeKind.AggregateReturnValue, string.Empty);
                                        rsNode.ImageIndex = 3;
                                        rsNode.SelectedImageIndex = rsNode.ImageIndex;
                                    }

                                    var charNode = fsNode.Nodes.Add("Characteristics");
                                    charNode.Tag = new NodeTag(NodeKind.AggregateCharacteristicsFolder, string.Empty);

                                    // These rows describe the aggregate's state machine:
                                    // transition function, state type, preliminary and final
                                    // functions, initial value and sort operator. Each row appears
                                    // only when its value is non-empty, in this fixed order.
                                    AddCharacteristicNode(charNode, "State transition function", ui.SFunc, NodeKind.AggregateCharacteristic);
                                    AddCharacteristicNode(charNode, "State type", ui.SType, NodeKind.AggregateCharacteristic);
                                    AddCharacteristicNode(charNode, "Preliminary function", ui.PreFunc, NodeKind.AggregateCharacteristic);
                                    AddCharacteristicNode(charNode, "Final function", ui.FinalFunc, NodeKind.AggregateCharacteristic);
                                    AddCharacteristicNode(charNode, "Initial state value", ui.InitCond, NodeKind.AggregateCharacteristic);
                                    AddCharacteristicNode(charNode, "Sort operator", ui.SortOp, NodeKind.AggregateCharacteristic);
                                    // The variadic row, as for window functions, is added only
                                    // when VarArgs is true.
                                    if (ui.VarArgs)
                                    {
                                        AddCharacteristicNode(charNode, "Variable # of Args", ui.VarArgs ? "Yes" : "No", NodeKind.AggregateCharacteristic);
                                    }
                                    AddCharacteristicNode(charNode, "External name", ui.ExternalName, NodeKind.AggregateCharacteristic);
                                    AddCharacteristicNode(charNode, "Dependencies", ui.Dependencies, NodeKind.AggregateCharacteristic);
                                }
                            }
                        }

                        UpdateParentEntityCount(aggsNode, filtered);

                        if (!ShowSchema)
                        {
                            Utilities.Tree_SortChildren(trvDB.Handle, aggsNode.Handle, false, null);
                        }
                    }
                }
                catch (Exception x)
                {
                    Utilities.Log.error(x);
                    MessageBox.Show((IWin32Window)this.MdiParent, x.Message, "Error reading Aggregate list", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            return refreshed;
        }
        /// <summary>
        /// Adds a "caption: value" leaf under parentNode, tagged with tagKind and drawn with image
        /// 3. For example, caption "State type" with value "INT8" gives "State type: INT8". When
        /// value is null or empty, no node is added and null is returned, which is how optional
        /// characteristics are left out. The callers in this file ignore the returned node.
        /// </summary>
        private TreeNode AddCharacteristicNode(System.Windows.Forms.TreeNode parentNode, string caption,
                                               string value, NodeKind tagKind)
        {
            TreeNode node = null;
            if (!string.IsNullOrEmpty(value))
            {
                node = parentNode.Nodes.Add(string.Format("{0}: {1}", caption, value));
                node.Tag = new NodeTag(tagKind, string.Empty);
                node.ImageIndex = 3;
                node.SelectedImageIndex = node.ImageIndex;
            }
            return node;
        }
        #endregion	// Code to support UDAs

        /// <summary>
        /// Rebuilds synonymsNode with one node per synonym, each with three reference rows. Unlike
        /// the other three methods, it walks the collection itself rather than Values. The count
        /// update and sort also run when the fetch returns null, so the folder count is reset to 0
        /// in that case.
        /// </summary>
        private bool PopulateSynonyms(System.Windows.Forms.TreeNode synonymsNode, System.Windows.Forms.TreeNode dbNode)
        {
            var refreshed = false;
            if (synonymsNode != null)
            {
                Cursor.Current = Cursors.WaitCursor;

                try
                {
                    var parentId = (dbNode.Tag as DBNodeTag).id;
                    var parentKind = NodeKind.Synonyms;
                    var conString = (dbNode == null) ? ConnectionString : GetConnectionString((dbNode.Tag as DBNodeTag).GetName(false, IsLowerCaseServer, IsCaseSensitiveServer));
                    var synonymInfos = allObjects.GetSynonyms(parentId, parentKind, conString, false, Version);
                    refreshed = true;

                    synonymsNode.Nodes.Clear();
                    synonymsNode.ContextMenu = pmnuEntities;

                    // The schema is resolved before the null check because the count update below
                    // runs either way.
                    var schemaNode = GetSchemaNode(synonymsNode);
                    var schema = schemaNode == null ? null : (schemaNode.Tag as SchemaNodeTag).Name;
                    var filtered = 0;
                    if (synonymInfos != null)
                    {
                        // t and subNode are reused across iterations; every node is added to the
                        // tree before the variable is reassigned.
                        TreeNode t, subNode;
                        foreach (SynonymInfo synonymInfo in synonymInfos)
                        {
                            if (ConformsToSchema(synonymInfo, schema))
                            {
                                filtered += 1;

                                if (ConformsToFilter(synonymInfo))
                                {
                                    t = new TreeNode(GetDisplayLabel(synonymInfo));
                                    t.Tag = new SynonymNodeTag(synonymInfo.ID, synonymInfo.Owner, synonymInfo.Schema, synonymInfo.Name, 
                                                              synonymInfo.Description, synonymInfo.RefDB, synonymInfo.RefOwner, 
                                                              synonymInfo.RefTable);

                                    t.ImageIndex = EntityImageIndexes.ContainsKey(NodeKind.Synonym) ? 
                                                   EntityImageIndexes[NodeKind.Synonym] : -1;
                                    t.SelectedImageIndex = t.ImageIndex;
                                    // This tooltip overload takes no description argument, unlike
                                    // the function and aggregate calls.
                                    t.ToolTipText = GetNodeTooltip(synonymInfo);
                                    // Synonym nodes get the pmnuTable context menu rather than the
                                    // entity or UDF menus.
                                    t.ContextMenu = pmnuTable;
                                    synonymsNode.Nodes.Add(t);

                                    // The three reference rows are added unconditionally, so an
                                    // empty value still shows, for example as "Ref DB: ".
                                    // AddCharacteristicNode would have dropped it.
                                    subNode = t.Nodes.Add(string.Format("Ref DB: {0}", synonymInfo.RefDB));
                                    subNode.Tag = new NodeTag(NodeKind.SynonymAttribute, string.Empty);
                                    subNode.ImageIndex = 3;
                                    subNode.SelectedImageIndex = subNode.ImageIndex;

                                    subNode = t.Nodes.Add(string.Format("Ref Owner: {0}", synonymInfo.RefOwner));
                                    subNode.Tag = new NodeTag(NodeKind.SynonymAttribute, string.Empty);
                                    subNode.ImageIndex = 3;
                                    subNode.SelectedImageIndex = subNode.ImageIndex;

                                    subNode = t.Nodes.Add(string.Format("Ref Object: {0}", synonymInfo.RefTable));
                                    subNode.Tag = new NodeTag(NodeKind.SynonymAttribute, string.Empty);
                                    subNode.ImageIndex = 3;
                                    subNode.SelectedImageIndex = subNode.ImageIndex;
                                }
                            }
                        }
                    }

                    // This runs outside the null check, so a null synonym result still updates the
                    // folder count, to 0.
                    UpdateParentEntityCount(synonymsNode, filtered);

                    if (!ShowSchema)
                    {
                        // Sorting here also runs when the folder was left empty, where it has no
                        // children to reorder.
                        Utilities.Tree_SortChildren(trvDB.Handle, synonymsNode.Handle, false, null);
                    }
                }
                catch (Exception x)
                {
                    Utilities.Log.error(x);
                    MessageBox.Show((IWin32Window)this.MdiParent, x.Message, "Error reading synonyms list", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            return refreshed;
        }
	}
}
