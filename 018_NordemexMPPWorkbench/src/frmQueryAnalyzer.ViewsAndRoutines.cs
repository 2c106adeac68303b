/*
 * Fills the query analyzer's database tree with nodes for several kinds of tables and views,
 * stored procedures, functions and UDFs. The table and view methods mostly hand off to
 * PopulateObjects. Depending on server features, they then add placeholder folders such as
 * "References", "Indexes" or "Triggers", each holding one ObtainingInfoCaption child. The routine
 * methods fetch ProcedureInfo or UDFInfo dictionaries from allObjects, using the database id
 * stored in dbNode's DBNodeTag. They clear the target folder, keep objects that match the selected
 * schema, and count them. Objects that also pass the user filter get nodes with Arguments and
 * Return Value subtrees. Each method then updates the parent's count and sorts children when
 * ShowSchema is off. Each returns a bool that turns true once the fetch call returns; exceptions
 * are logged and shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
namespace Nordemex.MPP.Workbench {
public partial class frmQueryAnalyzer : Form {
		/// <summary>
		/// Adds one node per inheriting object under parentNode, tagged diagramInheritedTable and
		/// drawn with the table image, then recurses into that object's own heirs. For example, if
		/// A is inherited by B and B by C, calling this on A's node with [B] yields A → B → C.
		/// </summary>
		private void PopulateInheritedBy(TreeNode parentNode, List<DBObjectInfo> inheritedBy)
		{
			foreach (DBObjectInfo inheritedObject in inheritedBy)
			{
				// create a new node
				TreeNode node = parentNode.Nodes.Add(this.GetDisplayLabel(inheritedObject));

				node.Tag = new NodeTag(NodeKind.diagramInheritedTable, inheritedObject.Owner, inheritedObject.Schema, inheritedObject.Name, inheritedObject.Description);
				// Falls back to -1 when no image is registered for NodeKind.Table; the same lookup
				// pattern is used for every entity node below.
				node.ImageIndex = EntityImageIndexes.ContainsKey(NodeKind.Table) ? EntityImageIndexes[NodeKind.Table] : -1;
				node.SelectedImageIndex = node.ImageIndex;

				// Recursion happens only when HasInheritedChildren is set, so the tree depth
				// follows the inheritance chain and stops at leaf objects.
				List<DBObjectInfo> inheritedChildren = inheritedObject.HasInheritedChildren ? inheritedObject.InheritedBy : null;
				if (inheritedChildren != null)
				{
					this.PopulateInheritedBy(node, inheritedChildren);
				}
			}
		}

		/// <summary>
		/// Populates system tables through PopulateObjects. If the server supports DbaMetaData, it
		/// adds "References" and "Referenced By" folders to each table node. The folders are added
		/// whatever PopulateObjects returned, and the method returns that result unchanged.
		/// </summary>
		private bool PopulateSystemTables(TreeNode tablesNode, TreeNode dbNode)
		{
			bool objectsOK = this.PopulateObjects(NodeKind.SystemTable, tablesNode, dbNode, this.pmnuEntities, this.pmnuTable);
			
			// A separate schema helper is opened on this.connectionString only for the feature
			// check and is disposed by the using block.
			using (ISchemaHelper helper = Utilities.CreateSchemaHelper(this.connectionString))
			{
				if (ServerFeatureEvaluator.Supports(helper, ServerFeatures.DbaMetaData))
				{
					// Walks every child currently under tablesNode, so each table node gets both
					// folders.
					foreach (TreeNode tableNode in tablesNode.Nodes)
					{
						TreeNode referencesNode = tableNode.Nodes.Add("References");
						referencesNode.Tag = new NodeTag(NodeKind.systemTableReferences, string.Empty);
						// The single ObtainingInfoCaption child stands in for the folder's
						// contents and gives the folder an expand button.
						referencesNode.Nodes.Add(ObtainingInfoCaption);
						referencesNode = tableNode.Nodes.Add("Referenced By");
						referencesNode.Tag = new NodeTag(NodeKind.systemTableReferencedBy, string.Empty);
						referencesNode.Nodes.Add(ObtainingInfoCaption);
					}
				}
			}
			return objectsOK;
		}

		/// <summary>
		/// External and management tables share the entity and table context menus used for system
		/// tables, with no extra folders.
		/// </summary>
		private bool PopulateExternalTables(TreeNode tablesNode, TreeNode dbNode)
		{
			return this.PopulateObjects(NodeKind.ExternalTable, tablesNode, dbNode, this.pmnuEntities, this.pmnuTable);
		}

		private bool PopulateManagementTables(TreeNode tablesNode, TreeNode dbNode)
		{
			return this.PopulateObjects(NodeKind.ManagementTable, tablesNode, dbNode, this.pmnuEntities, this.pmnuTable);
		}

		/// <summary>
		/// Unlike system tables, per-view folders are added only when PopulateObjects succeeded.
		/// Features are checked on internalSchemaHelper rather than on a newly opened helper.
		/// </summary>
		private bool PopulateViews(TreeNode viewsNode, TreeNode dbNode)
		{
			bool viewsOK = this.PopulateObjects(NodeKind.View, viewsNode, dbNode, this.pmnuViews, this.pmnuView);

			if (viewsOK)
			{
				foreach (TreeNode viewNode in viewsNode.Nodes)
				{
					if (ServerFeatureEvaluator.Supports(this.internalSchemaHelper, ServerFeatures.Indexes))
					{
						// "Indexes" appears only when the server supports indexes, and "Triggers"
						// below only when it supports triggers; a view can get either, both or
						// neither.
						TreeNode indexNode = viewNode.Nodes.Add("Indexes");
						indexNode.Tag = new NodeTag(NodeKind.viewIndex, string.Empty);
						indexNode.Nodes.Add(ObtainingInfoCaption);
					}

					if (ServerFeatureEvaluator.Supports(this.internalSchemaHelper, ServerFeatures.Triggers))
					{
						TreeNode triggerNode = viewNode.Nodes.Add("Triggers");
						triggerNode.Tag = new NodeTag(NodeKind.viewTriggers, string.Empty);
						triggerNode.Nodes.Add(ObtainingInfoCaption);
					}
				}
			}
			return viewsOK;
		}

		/// <summary>
		/// Materialized, system and management views use pmnuEntities and pmnuTable, not the
		/// pmnuViews and pmnuView menus used for ordinary views.
		/// </summary>
		private bool PopulateMaterializedViews(TreeNode viewsNode, TreeNode dbNode)
		{
			return this.PopulateObjects(NodeKind.MaterializedView, viewsNode, dbNode, this.pmnuEntities, this.pmnuTable);
		}

		private bool PopulateSystemViews(TreeNode viewsNode, TreeNode dbNode)
		{
			return this.PopulateObjects(NodeKind.SystemView, viewsNode, dbNode, this.pmnuEntities, this.pmnuTable);
		}

		private bool PopulateManagementViews(TreeNode viewsNode, TreeNode dbNode)
		{
			return this.PopulateObjects(NodeKind.ManagementView, viewsNode, dbNode, this.pmnuEntities, this.pmnuTable);
		}

		/// <summary>
		/// Rebuilds a stored procedure folder. A null spsNode returns false without touching the
		/// tree or the cursor. isSystemSPs selects the fetch kind and also marks each SPNodeTag as
		/// system.
		/// </summary>
		private bool PopulateSPs(TreeNode spsNode, TreeNode dbNode, bool isSystemSPs)
		{
			bool spsOK = false;

			if (spsNode != null)
			{
				// The wait cursor is restored in the finally block on every path through the try.
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					long dbId = (dbNode.Tag as DBNodeTag).id;                    
					// When dbNode carries a tag, the connection string targets that database by
					// name, formatted by GetName with the server's case settings.
					string connString = dbNode == null ? this.ConnectionString : GetConnectionString((dbNode.Tag as DBNodeTag).GetName(false, IsLowerCaseServer, IsCaseSensitiveServer));
					
					NodeKind kind = isSystemSPs ? NodeKind.SystemStoreProcedures : NodeKind.StoredProcedures;
					Dictionary<long, ProcedureInfo> spObjectsCol = allObjects.GetSPObjects(dbId, kind, connString, false);

					spsOK = true;
					// Clearing first makes a repeated call replace the folder's contents instead
					// of appending duplicates; the folder stays empty if the fetch returns null.
					spsNode.Nodes.Clear();
					spsNode.ContextMenu = this.pmnuSPs;

					if (spObjectsCol != null)
					{

						// selectedSchema stays null when the folder has no schema ancestor; how
						// null is treated is left to ConformsToSchema.
						TreeNode schemaNode = this.GetSchemaNode(spsNode);
						string selectedSchema = null;
						if (schemaNode != null)
						{
							selectedSchema = (schemaNode.Tag as SchemaNodeTag).Name;
						}

						// entityCount counts schema matches before the filter is applied. For
						// example, 10 procedures in the schema with 3 passing the filter give 3
						// nodes but a count of 10.
						int entityCount = 0;
						foreach (ProcedureInfo spObject in spObjectsCol.Values)
						{
							if (ConformsToSchema(spObject, selectedSchema))
							{
								entityCount++;
								if (this.ConformsToFilter(spObject))
								{
									TreeNode spNode = new TreeNode(this.GetDisplayLabel(spObject));
									spNode.Tag = new SPNodeTag(
										spObject.ID,
										spObject.Owner, 
										spObject.Schema,
										spObject.Name, 
										spObject.Description, 
										spObject.Result, 
										spObject.NumArgs, 
										spObject.Arguments, 
										spObject.Signature,
										isSystemSPs);
									spNode.ImageIndex = EntityImageIndexes.ContainsKey(NodeKind.StoredProcedure) ? EntityImageIndexes[NodeKind.StoredProcedure] : -1;
									spNode.SelectedImageIndex = spNode.ImageIndex;
									spNode.ToolTipText = GetNodeTooltip(spObject, spObject.Description);
									// System procedures get no per-node context menu.
									if (!isSystemSPs)
									{
										spNode.ContextMenu = this.pmnuSP;
									}
									spsNode.Nodes.Add(spNode);

									// The Arguments folder is always added, even for a procedure
									// with no arguments.
									TreeNode argsNode = spNode.Nodes.Add(ArgumentsNodeText);
									argsNode.Tag = new NodeTag(NodeKind.Arguments, string.Empty);

									List<string> arguments = SqlUtils.SplitSPArguments(spObject.Arguments);
									int j = 1;
									foreach (string argument in arguments)
									{
										// Unnamed arguments get an ordinal prefix, and j advances
										// only in this branch. With HasName false and arguments
										// "integer" and "text", the labels become "$1 - integer"
										// and "$2 - text".
										string argumentText = spObject.HasName ? argument : string.Format("${0} - {1}", j++, argument);

										string description = string.Empty;
										string realname = string.Empty;
										// Description and real name are looked up by the
										// argument's definition text; both stay empty when no
										// match is found, and then no tooltip is set.
										ProcedureArgInfo procArgInfo = spObject.GetArgInfoByDefinition(argument);
										if (procArgInfo != null)
										{
											description = procArgInfo.Description;
											realname = procArgInfo.Name;
										}
										TreeNode argNode = argsNode.Nodes.Add(argumentText);
										argNode.Tag = new NodeTag(NodeKind.Argument, string.Empty, string.Empty, realname, description);
										argNode.ImageIndex = 3;
										argNode.SelectedImageIndex = argNode.ImageIndex;
										if (!string.IsNullOrEmpty(description))
										{
											argNode.ToolTipText = description;
										}
										// The comment menu is attached only when the server allows
										// comments on procedure arguments.
										if (ServerFeatureEvaluator.CanCommentOn(this.internalSchemaHelper, CommentableObjects.Argument))
										{
											argNode.ContextMenu = this.pmnuComment;
										}
									}

									// A Return Value folder is added only for a table schema or a
									// non-empty Result. ReturnTableSchema takes precedence and
									// adds one node per column definition; otherwise Result
									// becomes a single node.
									if ((spObject.ReturnTableSchema != null) || (!string.IsNullOrEmpty(spObject.Result)))
									{
										TreeNode retNode = spNode.Nodes.Add(ReturnValueNodeText);
										retNode.Tag = new NodeTag(NodeKind.ReturnsTable, string.Empty);
										if (spObject.ReturnTableSchema != null)
										{
											foreach (ProcedureArgInfo pai in spObject.ReturnTableSchema)
											{
												TreeNode col = retNode.Nodes.Add(pai.Definition);
												col.Tag = new NodeTag(NodeKind.Returns, string.Empty);
												col.ImageIndex = 3;
												col.SelectedImageIndex = col.ImageIndex;
											}
										}
										else
										{
											TreeNode retTypeNode = retNode.Nodes.Add(spObject.Result);
											retTypeNode.Tag = new NodeTag(NodeKind.Returns, string.Empty);
											retTypeNode.ImageIndex = 3;
											retTypeNode.SelectedImageIndex = retTypeNode.ImageIndex;
										}
									}
								}

							}
						}

						// The parent receives the schema-wide count computed above, not the number
						// of nodes added.
						this.UpdateParentEntityCount(spsNode, entityCount);

                                                // With schemas hidden, children are sorted through
                                                // the native tree and node handles; this step runs
                                                // only when the fetch returned a dictionary.
                                                if (!ShowSchema)
                                                {
                                                    Utilities.Tree_SortChildren(trvDB.Handle, spsNode.Handle, false, null);
                                                }
					}
				}
				catch (Exception ex)
				{
					// If the fetch throws, spsOK stays false. If node building throws after the
					// fetch, spsOK is already true and the folder may be left partly filled.
					Utilities.Log.error(ex);
					MessageBox.Show((IWin32Window)MdiParent, ex.Message, @"Error reading SP list", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				finally
				{
					Cursor.Current = Cursors.Default;
				}
			}

			return spsOK;
		}

		/// <summary>
		/// Works like PopulateSPs, but two flags select among four fetch kinds. For example,
		/// isSystemFunctions false and getTableValued true fetch NodeKind.FunctionsTable, while
		/// both false fetch NodeKind.ScalarFunction.
		/// </summary>
		private bool PopulateFunctions(TreeNode functionsNode, TreeNode dbNode, bool isSystemFunctions, bool getTableValued)
		{
			bool functionsOK = false;

			if (functionsNode != null)
			{
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					long dbId = (dbNode.Tag as DBNodeTag).id;                    

					NodeKind kind = isSystemFunctions ? (getTableValued ? NodeKind.systemFunctionsTable : NodeKind.systemFunctionsAll) : (getTableValued ? NodeKind.FunctionsTable : NodeKind.ScalarFunction);
                    string connString = dbNode == null ? this.ConnectionString : GetConnectionString((dbNode.Tag as DBNodeTag).GetName(false, IsLowerCaseServer, IsCaseSensitiveServer));
					Dictionary<long, ProcedureInfo> funObjectsCol = allObjects.GetSPObjects(dbId, kind, connString, false);

					functionsOK = true;
					functionsNode.Nodes.Clear();
					// Function folders reuse the stored procedure folder menu, and function nodes
					// below use the stored procedure image and node menu.
					functionsNode.ContextMenu = this.pmnuSPs;

					if (funObjectsCol != null)
					{

						TreeNode schemaNode = this.GetSchemaNode(functionsNode);
						string selectedSchema = null;
						if (schemaNode != null)
						{
							selectedSchema = (schemaNode.Tag as SchemaNodeTag).Name;
						}

						int entityCount = 0;
						foreach (ProcedureInfo funObject in funObjectsCol.Values)
						{
							if (ConformsToSchema(funObject, selectedSchema))
							{
								entityCount++;
								if (this.ConformsToFilter(funObject))
								{
									TreeNode funNode = new TreeNode(this.GetDisplayLabel(funObject));
									SPNodeTag nodeTag = new SPNodeTag(funObject.ID, funObject.Owner, funObject.Schema, funObject.Name, funObject.Description, funObject.Result, funObject.NumArgs, funObject.Arguments, funObject.Signature, isSystemFunctions);
									// The tag kind is set separately from the fetch kind.
									// Non-system, non-table-valued functions keep
									// NodeKind.ScalarFunction, the same value used for fetching.
									nodeTag.kind = isSystemFunctions ? (getTableValued ? NodeKind.systemFunctionTable : NodeKind.systemFunction) : (getTableValued ? NodeKind.FunctionTable : NodeKind.ScalarFunction);
									funNode.Tag = nodeTag;
									// Functions have no image of their own here; they take the
									// StoredProcedure entry or -1.
									funNode.ImageIndex = EntityImageIndexes.ContainsKey(NodeKind.StoredProcedure) ? EntityImageIndexes[NodeKind.StoredProcedure] : -1;
									funNode.SelectedImageIndex = funNode.ImageIndex;
									funNode.ToolTipText = GetNodeTooltip(funObject, funObject.Description);
									if (!isSystemFunctions)
									{
										funNode.ContextMenu = this.pmnuSP;
									}
									functionsNode.Nodes.Add(funNode);

									TreeNode argsNode = funNode.Nodes.Add(ArgumentsNodeText);
									argsNode.Tag = new NodeTag(NodeKind.Arguments, string.Empty);

									List<string> arguments = SqlUtils.SplitSPArguments(funObject.Arguments);
									int j = 1;
									foreach (string argument in arguments)
									{
										// Same ordinal labelling as for procedures: "$1 - …", "$2
										// - …" when the function has no argument names.
										string argumentText = funObject.HasName ? argument : string.Format("${0} - {1}", j++, argument);

										string description = string.Empty;
										string realname = string.Empty;
										ProcedureArgInfo procArgInfo = funObject.GetArgInfoByDefinition(argument);
										if (procArgInfo != null)
										{
											description = procArgInfo.Description;
											realname = procArgInfo.Name;
										}
										TreeNode argNode = argsNode.Nodes.Add(argumentText);
										argNode.Tag = new NodeTag(NodeKind.Argument, string.Empty, string.Empty, realname, description);
										argNode.ImageIndex = 3;
										argNode.SelectedImageIndex = argNode.ImageIndex;
										if (!string.IsNullOrEmpty(description))
										{
											argNode.ToolTipText = description;
										}
										// Comment permission is checked against FunctionArgument,
										// not the procedure Argument type.
										if (ServerFeatureEvaluator.CanCommentOn(this.internalSchemaHelper, CommentableObjects.FunctionArgument))
										{
											argNode.ContextMenu = this.pmnuComment;
										}
									}

									if ((funObject.ReturnTableSchema != null) || (!string.IsNullOrEmpty(funObject.Result)))
									{
										TreeNode retNode = funNode.Nodes.Add(ReturnValueNodeText);
										retNode.Tag = new NodeTag(NodeKind.ReturnsTable, string.Empty);
										if (funObject.ReturnTableSchema != null)
										{
											foreach (ProcedureArgInfo pai in funObject.ReturnTableSchema)
											{
												TreeNode col = retNode.Nodes.Add(pai.Definition);
												col.Tag = new NodeTag(NodeKind.Returns, string.Empty);
												col.ImageIndex = 3;
												col.SelectedImageIndex = col.ImageIndex;
											}
										}
										else
										{
											TreeNode retTypeNode = retNode.Nodes.Add(funObject.Result);
											retTypeNode.Tag = new NodeTag(NodeKind.Returns, string.Empty);
											retTypeNode.ImageIndex = 3;
											retTypeNode.SelectedImageIndex = retTypeNode.ImageIndex;
										}
									}
								}

							}
						}

						// As with procedures, the parent count includes functions hidden by the
						// filter.
						this.UpdateParentEntityCount(functionsNode, entityCount);

                                                if (!ShowSchema)
                                                {
                                                    Utilities.Tree_SortChildren(trvDB.Handle, functionsNode.Handle, false, null);
                                                }
					}
				}
				catch (Exception ex)
				{
					Utilities.Log.error(ex);
					// On failure the error is logged and shown. functionsOK reflects only whether
					// the fetch completed.
					MessageBox.Show((IWin32Window)MdiParent, ex.Message, @"Error reading function list", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				finally
				{
					Cursor.Current = Cursors.Default;
				}
			}

			return functionsOK;
		}

		/// <summary>
		/// Rebuilds a UDF folder, grouping overloads under one name node with an Overloads child.
		/// Each overload lists its arguments, return value and a Characteristics folder. The fetch
		/// also passes this.Version to GetUDFObjects.
		/// </summary>
		private bool PopulateUDFs(TreeNode udfsNode, TreeNode dbNode)
		{
			bool udfsOK = false;

			if (udfsNode != null)
			{
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					long dbId = (dbNode.Tag as DBNodeTag).id;                    

					NodeKind kind = NodeKind.UDFs;
                    string connString = dbNode == null ? this.ConnectionString : GetConnectionString((dbNode.Tag as DBNodeTag).GetName(false, IsLowerCaseServer, IsCaseSensitiveServer));
                    Dictionary<long, UDFInfo> spObjectsCol = allObjects.GetUDFObjects(dbId, kind, connString, false, this.Version);

					udfsOK = true;
					udfsNode.Nodes.Clear();
					// The UDF folder uses the generic entity menu rather than the procedure folder
					// menu.
					udfsNode.ContextMenu = this.pmnuEntities;

					if (spObjectsCol != null)
					{
						// lastName and name carry state across iterations: name is always the
						// Overloads folder of the most recently created name node.
						string lastName = string.Empty;
                        TreeNode name = null;

						TreeNode schemaNode = GetSchemaNode(udfsNode);
						string selectedSchema = null;
						if (schemaNode != null)
						{
							selectedSchema = (schemaNode.Tag as SchemaNodeTag).Name;
						}

						int entityCount = 0;
						foreach (UDFInfo spObject in spObjectsCol.Values)
						{
							if (ConformsToSchema(spObject, selectedSchema))
							{
								entityCount++;
								if (ConformsToFilter(spObject))
								{
									String spName = GetDisplayLabel(spObject);
									// A new name node starts only when the label differs from the
									// previous entry, so grouping depends on dictionary order.
									// Entries labelled "f", "f", "g" give two name nodes, with two
									// overloads under "f". Entries "f", "g", "f" give three name
									// nodes.
									if (String.Compare(spName, lastName) != 0)
									{
										lastName = spName;
										TreeNode spNode = new TreeNode(spName);
										spNode.Tag = new UDFNameNodeTag(spObject.Owner, spObject.Schema, spObject.Name, spObject.Description);
										spNode.ImageIndex = EntityImageIndexes.ContainsKey(NodeKind.UDFName) ? EntityImageIndexes[NodeKind.UDFName] : -1;
										spNode.SelectedImageIndex = spNode.ImageIndex;
										udfsNode.Nodes.Add(spNode);

                                        // The Overloads folder and the overload nodes below it
                                        // copy udfsNode's image rather than a UDF-specific one.
                                        name = new TreeNode(OverloadsNodeText);
                                        name.ImageIndex = udfsNode.ImageIndex;
                                        name.SelectedImageIndex = udfsNode.SelectedImageIndex;
                                        name.Tag = new NodeTag(NodeKind.Overloads, string.Empty);
                                        spNode.Nodes.Add(name);

                                    }

                                    // Each overload is labelled by its raw Arguments string, which
                                    // tells overloads of the same name apart.
                                    TreeNode funNode = name.Nodes.Add(spObject.Arguments);
									funNode.Tag = new UDFNodeTag(spObject.ID, spObject.Owner, spObject.Schema, spObject.Name, spObject.Description, spObject.Result, spObject.NumArgs, spObject.Arguments, spObject.Signature, spObject.Dependencies);
									funNode.ImageIndex = name.ImageIndex;
									funNode.SelectedImageIndex = funNode.ImageIndex;
									funNode.ContextMenu = this.pmnuUDF;
									funNode.ToolTipText = GetNodeTooltip(spObject, spObject.Description);

									TreeNode argsNode = funNode.Nodes.Add(ArgumentsNodeText);
									argsNode.ImageIndex = udfsNode.ImageIndex;
									argsNode.SelectedImageIndex = udfsNode.SelectedImageIndex;
									argsNode.Tag = new NodeTag(NodeKind.UDFArguments, string.Empty);

									List<string> arguments = SqlUtils.SplitSPArguments(spObject.Arguments);
									int j = 1;
									foreach (string argument in arguments)
									{
										string argumentText = spObject.HasName ? argument : string.Format("${0} - {1}", j++, argument);

										// UDF arguments get neither a description lookup nor a
										// comment menu, unlike procedure and function arguments.
										TreeNode argNode = argsNode.Nodes.Add(argumentText);
										argNode.Tag = new NodeTag(NodeKind.UDFArgument, string.Empty);
										argNode.ImageIndex = 3;
										argNode.SelectedImageIndex = argNode.ImageIndex;
									}

									if ((spObject.ReturnTableSchema != null) || (!string.IsNullOrEmpty(spObject.Result)))
									{
										TreeNode retNode = funNode.Nodes.Add(ReturnValueNodeText);
										retNode.Tag = new NodeTag(NodeKind.UDFReturnsTable, string.Empty);
										if (spObject.ReturnTableSchema != null)
										{
											foreach (ProcedureArgInfo pai in spObject.ReturnTableSchema)
											{
												TreeNode col = retNode.Nodes.Add(pai.Definition);
												col.Tag = new NodeTag(NodeKind.UDFReturns, string.Empty);
												col.ImageIndex = 3;
												col.SelectedImageIndex = col.ImageIndex;
											}
										}
										else
										{
											// Set-returning UDFs get a prefix. For example,
											// ReturnsSet true and Result "integer" give "Set of
											// integer".
											TreeNode retTypeNode = retNode.Nodes.Add(((spObject.ReturnsSet) ? "Set of " : string.Empty) + spObject.Result);
											retTypeNode.Tag = new NodeTag(NodeKind.UDFReturns, string.Empty);
											retTypeNode.ImageIndex = 3;
											retTypeNode.SelectedImageIndex = retTypeNode.ImageIndex;
										}
									}

									// Shows Deterministic Yes or No when Volatile is empty, and
									// otherwise Behavior with the Volatile text. "Variable # of
									// Args" appears only when VarArgs is true. The remaining four
									// properties are always added.
									TreeNode charNode = funNode.Nodes.Add("Characteristics");
									charNode.Tag = new NodeTag(NodeKind.Characteristics, string.Empty);
									if (string.IsNullOrEmpty(spObject.Volatile))
									{
										AddCharacteristicNode(charNode, "Deterministic", spObject.Deterministic ? "Yes" : "No", NodeKind.Property);
									}
									else
									{
										AddCharacteristicNode(charNode, "Behavior", spObject.Volatile, NodeKind.Property);
									}
									if (spObject.VarArgs)
									{
										AddCharacteristicNode(charNode, "Variable # of Args", spObject.VarArgs ? "Yes" : "No", NodeKind.Property);
									}
									AddCharacteristicNode(charNode, "Returns NULL on NULL args", spObject.ReturnsNullOnNullInput ? "Yes" : "No", NodeKind.Property);
									AddCharacteristicNode(charNode, "External name", spObject.ExternalName, NodeKind.Property);
									AddCharacteristicNode(charNode, "Dependencies", spObject.Dependencies, NodeKind.Property);
									AddCharacteristicNode(charNode, "Language", spObject.Language, NodeKind.Property);
								}

							}
						}

						// Counts all UDFs matching the schema, including overloads hidden by the
						// filter. Each overload counts separately even when it shares a name node.
						this.UpdateParentEntityCount(udfsNode, entityCount);

                                                if (!ShowSchema)
                                                {
                                                    Utilities.Tree_SortChildren(trvDB.Handle, udfsNode.Handle, false, null);
                                                }
					}
				}
				catch (Exception ex)
				{
					// Errors are logged and shown. udfsOK is true if the fetch finished before the
					// exception.
					Utilities.Log.error(ex);
					MessageBox.Show((IWin32Window)MdiParent, ex.Message, @"Error reading UDF list", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				finally
				{
					Cursor.Current = Cursors.Default;
				}
			}

			return udfsOK;
		}
	}
}
