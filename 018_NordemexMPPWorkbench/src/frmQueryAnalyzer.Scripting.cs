/*
 * Builds SQL scripts from the selected database object tree node and sends them to the clipboard
 * or the query editor, or runs them directly. Renaming asks the user for a new owner, schema and
 * name in a dialog, then has a schema helper produce rename DDL for the object's kind. Dropping
 * runs a drop script against the object's own database after confirmation, then removes the object
 * from the cached object list and from the tree. Bulk scripting loads every child of a group node
 * and fetches the metadata that group's kind needs. It then writes DDL through a temporary file
 * and appends notes about definitions it could not obtain.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using static Nordemex.MPP.Common.SqlUtils;
using Nordemex.MPP.Net;
using Nordemex.MPP.Sql;
using Nordemex.MPP.UI;

using ICSharpCode.SharpZipLib.Zip;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;

namespace Nordemex.MPP.Workbench
{
	public partial class frmQueryAnalyzer
	{
		/// <summary>
		/// Returns rename DDL for the selected object. It returns an empty string when the dialog
		/// is cancelled, no new value is entered, the kind is not handled, or an error occurs; both
		/// callers treat empty as "do nothing".
		/// </summary>
		private string GetRenameScript()
		{
			try
			{
				// The object node is found from the selection. The tag that picks the kind and
				// supplies the current names is read from the node one further GetParentObjectNode
				// step above it.
				TreeNode objectNode = GetParentObjectNode(trvDB.SelectedNode);
				TreeNode dbNode = GetParentObjectNode(objectNode);
				NodeTag tag = dbNode.Tag as NodeTag;
				if (tag != null)
				{
					string newOwner = string.Empty;
					string newSchema = string.Empty;
					string newName = string.Empty;

					// Only the kinds listed here open the dialog. For any other kind the three new
					// values stay empty, so the method falls through to the empty return.
					switch (tag.kind)
					{
						case NodeKind.Table:
						case NodeKind.ExternalTable:

						case NodeKind.View:
						case NodeKind.MaterializedView:
						case NodeKind.Sequence:

						case NodeKind.ScalarFunction:
						case NodeKind.WindowFunction:
						case NodeKind.TableFunction:

						case NodeKind.Synonym:
						case NodeKind.SP:
						case NodeKind.UDA:
						case NodeKind.UDF:
							// The tag is cast to OwnedNamedObject to prefill the dialog with its
							// current name, owner and schema. The MustUseOwner feature result and
							// the server's lower-case and case-sensitivity settings are passed
							// alongside.
							using (frmRenameObject frm = new frmRenameObject(((OwnedNamedObject)tag).Name, ((OwnedNamedObject)tag).Owner, ((OwnedNamedObject)tag).Schema,
								true, ServerFeatureEvaluator.SupportsFeature(internalSchemaHelper, ServerFeatures.MustUseOwner), true,
								IsLowerCaseServer, IsCaseSensitiveServer))
							{
								// On cancel the new values keep their empty defaults, and the
								// check below then skips script generation.
								if (frm.ShowDialog(Config.Cfg.MainForm) == DialogResult.OK)
								{
									newOwner = frm.NewOwner;
									newSchema = frm.NewSchema;
									newName = frm.NewName;
								}
							}

							break;
					}

					// Concatenating tests whether any of the three fields was filled. For example,
					// an empty owner and schema with the name "orders2" gives "orders2", which is
					// not empty, so generation proceeds.
					if (!string.IsNullOrEmpty(newOwner + newSchema + newName))
					{
						// The helper is disposed when the using block exits, including on the
						// early returns from the switch below.
						using (ISchemaHelper schemeHelper = Utilities.CreateSchemaHelper(ConnectionString))
						{
							switch (tag.kind)
							{
								case NodeKind.Table: return schemeHelper.GetRenameTableDDL(tag.Owner, tag.Schema, tag.Name,
										newOwner, newSchema, newName, UseSchemaInScript, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer);
								case NodeKind.ExternalTable: return schemeHelper.GetRenameExtTableDDL(tag.Owner, tag.Schema, tag.Name,
										newOwner, newSchema, newName, UseSchemaInScript, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer);

								case NodeKind.View: return schemeHelper.GetRenameViewDDL(tag.Owner, tag.Schema, tag.Name,
										newOwner, newSchema, newName, UseSchemaInScript, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer);
								case NodeKind.MaterializedView: return schemeHelper.GetRenameMatViewDDL(tag.Owner, tag.Schema, tag.Name,
										newOwner, newSchema, newName, UseSchemaInScript, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer);
								// Routine kinds also pass the argument list stored on the
								// SPNodeTag part of their tag. The tag is first cast through the
								// kind's own tag type to reach it.
								case NodeKind.SP: return schemeHelper.GetRenameSPDDL(tag.Owner, tag.Schema, tag.Name, (tag as SPNodeTag).arguments,
										newOwner, newSchema, newName, UseSchemaInScript, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer);
								case NodeKind.UDF: return schemeHelper.GetRenameUDFDDL(tag.Owner, tag.Schema, tag.Name, ((SPNodeTag)(tag as UDFNodeTag)).arguments,
										newOwner, newSchema, newName, UseSchemaInScript, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer);
								case NodeKind.UDA: return schemeHelper.GetRenameUDADDL(tag.Owner, tag.Schema, tag.Name, ((SPNodeTag)(tag as AggregateNodeTag)).arguments,
										newOwner, newSchema, newName, UseSchemaInScript, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer);
								case NodeKind.ScalarFunction: return schemeHelper.GetRenameScalarFunctionDDL(tag.Owner, tag.Schema, tag.Name, ((SPNodeTag)(tag as SPNodeTag)).arguments,
										newOwner, newSchema, newName, UseSchemaInScript, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer);
								case NodeKind.WindowFunction: return schemeHelper.GetRenameWindowFunctionDDL(tag.Owner, tag.Schema, tag.Name, ((SPNodeTag)(tag as UDFNodeTag)).arguments,
										newOwner, newSchema, newName, UseSchemaInScript, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer);
								case NodeKind.TableFunction: return schemeHelper.GetRenameTableFunctionDDL(tag.Owner, tag.Schema, tag.Name, ((SPNodeTag)(tag as SPNodeTag)).arguments,
										newOwner, newSchema, newName, UseSchemaInScript, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer);
								case NodeKind.Synonym: return schemeHelper.GetRenameSynonymDDL(tag.Owner, tag.Schema, tag.Name,
										newOwner, newSchema, newName, UseSchemaInScript, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer);
								case NodeKind.Sequence: return schemeHelper.GetRenameSequenceDDL(tag.Owner, tag.Schema, tag.Name,
										newOwner, newSchema, newName, UseSchemaInScript, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and shown to the user, and the method then returns an empty
				// string just as it does on cancel.
				Utilities.Log.error(ex);
				MessageBox.Show(MdiParent, ex.Message, "Unable to create a script", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return string.Empty;
		}

		private void RenameToClipboard()
		{
			// The clipboard is written only for a non-empty script, so a cancelled rename leaves
			// the clipboard unchanged.
			string script = GetRenameScript();

			if (!string.IsNullOrEmpty(script))
			{
				Utilities.SafeSetClipboardText(script);
			}
		}

		private void RenameToQuery(bool addNewTab)
		{
			string script = GetRenameScript();

			if (!string.IsNullOrEmpty(script))
			{
				if (addNewTab)
				{
					// The new tab is opened before ActiveQueryEdit is read, so the script lands in
					// that tab. If the editor turns out to be read-only, the new tab stays empty.
					AddNewTab();
				}

				Control activeSqlEditor = ActiveQueryEdit;

				if (!SQLEditor.IsReadOnly(activeSqlEditor))
				{
					SQLEditor.ReplaceSelection(activeSqlEditor, script);

					// In a fresh tab the caret is moved to the start and the editor is marked
					// unmodified. This keeps the inserted script from being flagged as user edits.
					if (addNewTab)
					{
						SQLEditor.SetSelectionStart(ActiveQueryEdit, 0);
						SQLEditor.SetSelectionLength(ActiveQueryEdit, 0);

						SQLEditor.SetModified(activeSqlEditor, false);
					}
				}
			}
		}

		private void pmnuScriptRenameToClip_Click(object sender, EventArgs e)
		{
			RenameToClipboard();
		}

		private void pmnuScriptRenameToQuery_Click(object sender, EventArgs e)
		{
			RenameToQuery(false);
		}

		private void pmnuScriptRenameToQueryNew_Click(object sender, EventArgs e)
		{
			RenameToQuery(true);
		}

		private void pmnuDatabaseRefresh_Click(object sender, EventArgs e)
		{
			RefreshDBObjects(trvDB.SelectedNode);
		}

		/// <summary>
		/// Refreshing happens only in schema-grouped mode and does nothing otherwise. It clears the
		/// cached objects for the database id, then repopulates the schema nodes so they reload.
		/// </summary>
		private void RefreshDBObjects(TreeNode node)
		{
			if (GroupBySchema)
			{
				TreeNode dbNode = GetDbNode(node);

				if (dbNode != null)
				{
					DBNodeTag dbNodeTag = dbNode.Tag as DBNodeTag;
                    if (dbNodeTag != null)
                    {
						allObjects.Clear(dbNodeTag.id);

                        PopulateSchemas(dbNode);
                    }
				}
			}
		}

		private void pmnuTableDrop_Click(object sender, EventArgs e)
		{
			DropEntity();
		}

		private void pmnuViewDrop_Click(object sender, EventArgs e)
		{
			DropEntity();
		}

		/// <summary>
		/// Generates a drop script for the selected object and, after confirmation, executes it. It
		/// then keeps the cache and the tree in step with the server.
		/// </summary>
		private void DropEntity()
		{
			string script = GetScript(SqlStatementKind.Drop);

			if (!string.IsNullOrEmpty(script))
			{
				TreeNode dbNode = GetDbNode(trvDB.SelectedNode);
				TreeNode objectNode = GetParentObjectNode(trvDB.SelectedNode);

				// The tag supplies the name shown in the prompt and the kind, owner, schema and
				// name used to remove the cache entry.
				NodeTag parentEntityNodeTag = GetParentObjectTag(trvDB.SelectedNode);

				if (dbNode != null && parentEntityNodeTag != null)
				{
					DBNodeTag dbNodeTag = dbNode.Tag as DBNodeTag;
					if (dbNodeTag != null)
					{
						// Only Yes proceeds; No and Cancel both leave without running anything.
						if (MessageBox.Show(Config.Cfg.MainForm, string.Format("Are you sure want to drop `{0}`?", parentEntityNodeTag.Name),
								"Confirm Dropping Database Entity", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) == DialogResult.Yes)
						{
							// The provider is built from the database node's name, so the drop
							// runs against that object's database.
							using (BaseDataProvider splitDp = Utilities.CreateDataProvider(GetConnectionString(dbNodeTag.Name), Utilities.Log))
							{
								try
								{
									splitDp.ExecuteNonQuery(script, CommandType.Text);

									// The cached entry is removed only after the statement
									// succeeds. A failed drop leaves both the cache and the tree
									// untouched.
									allObjects.Remove(dbNodeTag.id, parentEntityNodeTag.kind, parentEntityNodeTag.Owner, parentEntityNodeTag.Schema, parentEntityNodeTag.Name);

									// The type node is looked up before objectNode.Remove()
									// because a removed node no longer has its Parent. Its child
									// count is then decremented to reflect the removal.
									TreeNode typeNode = GetParentObjectNode(objectNode.Parent);
									objectNode.Remove();

									if (typeNode != null)
									{
										DecrementParentEntityCount(typeNode);
									}
								}
								catch (Exception ex)
								{
									// Execution errors are shown to the user, but unlike the
									// rename path they are not logged here.
									Utilities.ShowErrorDefault(ex.Message);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds one DDL script for all children of the selected group node and returns it, or
		/// returns an empty string on error or when nothing is found. The out flags report whether
		/// the group held views or routines.
		/// </summary>
		private string GetDDLMulti(out bool isView, out bool isSP)
		{
			// Both flags default to false and are set only in the view and routine cases. For
			// example, Tables leaves both false, while MaterializedViews sets isView.
			isView = isSP = false;

			StringBuilder ddlBuilder = new StringBuilder();
			try
			{
				TreeNode dbNode = GetDbNode(trvDB.SelectedNode);
				DBNodeTag dbNodeTag = dbNode == null ? null : dbNode.Tag as DBNodeTag;
				TreeNode objectNode = GetParentObjectNode(trvDB.SelectedNode);
				NodeTag parentEntityNodeTag = objectNode == null ? null : objectNode.Tag as NodeTag;

				if (dbNodeTag != null && parentEntityNodeTag != null)
				{
					List<long> entityIDs = new List<long>();

					// Maps the group node to the tag type its children carry. If no predicate
					// matches, tagType is null, the GetField call throws, and the outer catch
					// reports the error.
					Type tagType = IsTablesNode(objectNode) || IsSystemTablesNode(objectNode) || IsManagementTablesNode(objectNode) || IsExternalTablesNode(objectNode)
							? typeof(TableNodeTag)
							: (IsViewsNode(objectNode) || IsSystemViewsNode(objectNode) || IsManagementViewsNode(objectNode) || IsMaterializedViewNode(objectNode))
								? typeof(ViewNodeTag)
								: IsSynonymsNode(objectNode)
									? typeof(SynonymNodeTag)
									: IsSequencesNode(objectNode)
										? typeof(SequenceNodeTag)
										: (IsSPsNode(objectNode) || IsScalarFunctionNode(objectNode) || IsTableFunctionsNode(objectNode))
											? typeof(SPNodeTag)
											: (IsUDFsNode(objectNode) || IsWindowFunctionsNode(objectNode))
												? typeof(UDFNodeTag)
												: IsAggregatesNode(objectNode)
													? typeof(AggregateNodeTag)
													: (Type)null;

					// The id field is read by reflection, letting GetChildEntityIDs collect ids
					// from children of any of these tag types.
					FieldInfo idField = tagType.GetField("id");

					// Unloaded children are loaded first. The second check below collects ids only
					// if loading actually filled the node; otherwise the list stays empty and the
					// "nothing to script" message appears.
					if (NodeNeedsData(objectNode))
					{
						RefreshObjects(objectNode, false);
					}

					if (!NodeNeedsData(objectNode))
					{
						GetChildEntityIDs(objectNode, entityIDs, idField);
					}

					if (entityIDs.Count > 0)
					{
						string dbConnectionString = GetConnectionString(dbNodeTag.Name);

						using (ISchemaHelper helper = Utilities.CreateSchemaHelper(dbConnectionString))
						{
							// GetTempFileName creates an empty file, and deleting it leaves just a
							// unique path for CreateDDL to write into.
							string tempFile = Path.GetTempFileName();
							FileUtils.DeleteFileSilent(tempFile);

							bool scriptGenerated = false;

							// The wait cursor is restored in the finally block, even when metadata
							// loading throws.
							this.Cursor = Cursors.WaitCursor;
							try
							{
								Dictionary<long, List<ColumnInfo>> columns = null;
								Dictionary<long, List<PKColumnInfo>> pks = null;
								Dictionary<long, List<FKInfo>> fks = null;
								Dictionary<long, List<UKColumnsInfo>> uks = null;
								Dictionary<long, List<IndexInfo>> indexes = null;
								Dictionary<long, List<CheckConstraintInfo>> chks = null;
								Dictionary<long, List<TriggerInfo>> dels = null;

								Dictionary<long, ExtTableInfo> exts = null;

								List<DBObjectInfo> tables = null;
								List<DBObjectInfo> views = null;
								List<DBObjectInfo> macs = null;
								List<DBObjectInfo> extTables = null;
								List<SequenceInfo> seqInfos = null;

								List<SynonymInfo> syns = null;

								List<ProcedureInfo> sps = null;

                                List<UDFInfo> udfs = null;
								List<AggregateInfo> udas = null;

								List<UDFInfo> wdfs = null;

								Dictionary<long, ViewInfo> viewDefs = null;
								Dictionary<long, ViewInfo> extViewsViews = null;

								Dictionary<long, ViewInfo> macViewDefs = null;
								Dictionary<long, ViewInfo> extViewsMacs = null;

								Dictionary<long, ProcedureInfo> spDefs = null;
								Dictionary<long, ProcedureInfo> extViewsSPs = null;

								Dictionary<long, UDFInfo> udfDefs = null;
								Dictionary<long, AggregateInfo> udaDefs = null;

								Dictionary<long, UDFInfo> wdfDefs = null;

                                List<string> notes = new List<string>();

                                DatabaseInfo database = new DatabaseInfo(dbNodeTag.id, dbNodeTag.Owner, dbNodeTag.Schema, dbNodeTag.Name, dbNodeTag.description, dbNodeTag.collation, dbNodeTag.charset);

								// Each group kind loads only the lists and maps its DDL needs; the
								// rest stay null and are passed as null to CreateDDL. Object lists
								// come from the allObjects cache and are then passed with the
								// collected ids to RemoveNonChildObjects.
								switch (parentEntityNodeTag.kind)
								{
									case NodeKind.Tables:
									case NodeKind.SystemTables:
									case NodeKind.ManagementTables:
										columns = helper.GetColumns(-1, Version);
										tables = allObjects.GetDBObjects(dbNodeTag.id, parentEntityNodeTag.kind, NodeTag.GetSingularKind(parentEntityNodeTag.kind), dbConnectionString, false, Version);
										pks = helper.GetPrimaryKeyColumns(-1, dbNodeTag.id, Version);
										fks = helper.GetForeignKeys(-1, dbNodeTag.id, Version);
										uks = helper.GetUniqueKeyColumns(-1, dbNodeTag.id, Version);
										indexes = helper.GetIndexes(-1, dbNodeTag.id, Version);
										chks = helper.GetCheckConstraints(-1, dbNodeTag.id, Version);
										dels = helper.GetTriggers(-1, dbNodeTag.id, true, Version);

										RemoveNonChildObjects(entityIDs, tables);

										break;

									case NodeKind.ExternalTables:
										columns = helper.GetColumns(-1, Version);
										extTables = allObjects.GetDBObjects(dbNodeTag.id, parentEntityNodeTag.kind, NodeTag.GetSingularKind(parentEntityNodeTag.kind), dbConnectionString, false, Version);
										exts = helper.GetExtTables(-1, dbNodeTag.id, Version);

										RemoveNonChildObjects(entityIDs, extTables);

										break;

									case NodeKind.Views:
									case NodeKind.SystemViews:
									case NodeKind.ManagementViews:
										views = allObjects.GetDBObjects(dbNodeTag.id, parentEntityNodeTag.kind, NodeTag.GetSingularKind(parentEntityNodeTag.kind), dbConnectionString, false, Version);
										viewDefs = new Dictionary<long, ViewInfo>();
										// viewDefs is passed by ref and filled by the helper.
										// Entries still present after GetBigObjects below are
										// reported as missing definitions.
										extViewsViews = helper.GetViewDefinitions(-1, dbNodeTag.id, ref viewDefs);
										isView = true;

										RemoveNonChildObjects(entityIDs, views);

										break;

									case NodeKind.MaterializedViews:
										macs = allObjects.GetDBObjects(dbNodeTag.id, parentEntityNodeTag.kind, NodeTag.GetSingularKind(parentEntityNodeTag.kind), dbConnectionString, false, Version);
										macViewDefs = new Dictionary<long, ViewInfo>();
										extViewsMacs = helper.GetMaterializedViewDefinitions(-1, dbNodeTag.id, ref macViewDefs);
										isView = true;

										RemoveNonChildObjects(entityIDs, macs);

										break;

									case NodeKind.Sequences:
										seqInfos = allObjects.GetSequences(dbNodeTag.id, parentEntityNodeTag.kind, dbConnectionString, false, Version);
										helper.GetSequenceDetails(seqInfos, Version);

										RemoveNonChildObjects(entityIDs, seqInfos);

										break;

									case NodeKind.Synonyms:
										syns = allObjects.GetSynonyms(dbNodeTag.id, parentEntityNodeTag.kind, dbConnectionString, false, Version);

										RemoveNonChildObjects(entityIDs, syns);

										break;

									case NodeKind.SPs:
										sps = allObjects.GetSPObjectsAsList(dbNodeTag.id, parentEntityNodeTag.kind, dbConnectionString);
										spDefs = new Dictionary<long, ProcedureInfo>();
										extViewsSPs = helper.GetSPsDefinitions(-1, true, ref spDefs);
										isSP = true;

										RemoveNonChildObjects(entityIDs, sps);

										break;

									case NodeKind.UDFs:
										udfs = allObjects.GetUDFObjectsAsList(dbNodeTag.id, parentEntityNodeTag.kind, dbConnectionString, Version);
										udfDefs = helper.GetUDFsDefinitions(-1, true, Version);
										isSP = true;

										RemoveNonChildObjects(entityIDs, udfs);

										break;

									case NodeKind.UDAs:
										udas = allObjects.GetAggregateObjectsAsList(dbNodeTag.id, parentEntityNodeTag.kind, dbConnectionString, Version);
										udaDefs = helper.GetAggregatesDefinitions(-1, true, Version);
										isSP = true;

										RemoveNonChildObjects(entityIDs, udas);

										break;

									case NodeKind.WindowFunctions:
										wdfs = allObjects.GetUDFObjectsAsList(dbNodeTag.id, parentEntityNodeTag.kind, dbConnectionString, Version);
										wdfDefs = helper.GetWindowFunctionsDefinitions(-1, true, Version);
										isSP = true;

										RemoveNonChildObjects(entityIDs, wdfs);

										break;
								}

								// GetBigObjects runs only when the view, materialized view or SP
								// maps still hold entries. Every entry left after it becomes one
								// note; for example, two unresolved SPs yield two "Unable to
								// obtain" lines.
								if ((viewDefs != null && viewDefs.Count > 0) || (macViewDefs != null && macViewDefs.Count > 0) ||
									(spDefs != null && spDefs.Count > 0))
								{
									frmScriptDB.GetBigObjects(this, dbConnectionString, extViewsSPs, spDefs, extViewsViews, viewDefs, extViewsMacs, macViewDefs, null, null, null, null);

									if (viewDefs != null && viewDefs.Count > 0)
									{
										foreach (ViewInfo info in viewDefs.Values)
										{
											string name = GetDisplayLabel(info);

											notes.Add(string.Format("Unable to obtain the definition of the {0} view. It was not added to the script.", name));
										}
									}

									if (macViewDefs != null && macViewDefs.Count > 0)
									{
										foreach (ViewInfo info in macViewDefs.Values)
										{
											string name = GetDisplayLabel(info);

											notes.Add(string.Format("Unable to obtain the definition of the {0} materialized view. It was not added to the script.", name));
										}
									}

									if (spDefs != null && spDefs.Count > 0)
									{
										foreach (ProcedureInfo info in spDefs.Values)
										{
											string name = GetDisplayLabel(info);

											notes.Add(string.Format("Unable to obtain the definition of the {0} SP. It was not added to the script.", name));
										}
									}
								}

								// CreateDDL writes into tempFile and sets scriptGenerated. The
								// notes list is passed to it as well.
								helper.CreateDDL(tempFile, database,
									false, UseQuotedIdentifiers, ShowSchema,
									tables, views, extTables, seqInfos, null, macs, sps, null, null, udfs, udas, wdfs, syns,
									columns, pks, fks, uks, indexes, indexes, chks, dels, dels,
									extViewsViews, exts, extViewsMacs, extViewsSPs, null, null, udfDefs, udaDefs, wdfDefs, notes,
									ref scriptGenerated, IsLowerCaseServer, IsCaseSensitiveServer);

								if (scriptGenerated)
								{
									ddlBuilder.Append(File.ReadAllText(tempFile));

                                    if (notes.Count > 0)
                                    {
                                        ddlBuilder.AppendLine("/*").Append(string.Join(Environment.NewLine, notes.ToArray())).AppendLine().AppendLine("*/");
                                    }
                                }
							}
							finally
							{
								this.Cursor = Cursors.Default;

								// The temporary file is deleted only when a script was generated.
								if (scriptGenerated)
								{
									FileUtils.DeleteFileSilent(tempFile);
								}
							}

							// The text is returned inside the using block, so the helper is
							// disposed after the builder's content is taken.
							return ddlBuilder.ToString();
						}
					}
					else
					{
						// Reached when no child ids were collected, including when loading left
						// the node still needing data.
						MessageBox.Show(Config.Cfg.MainForm, "The selected node does not contain any child entities. Nothing to script.", "Nothing to do", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure is logged and shown, and the builder's current content, normally
				// empty, is returned.
				Utilities.Log.error(ex);
				Utilities.ShowErrorDefault(ex.Message);
			}

			return ddlBuilder.ToString();
		}

		private void pmnuEntitiesScriptDDLToClip_Click(object sender, EventArgs e)
		{
			bool isView;
			bool isSP;
			// The isView and isSP flags are not used by this caller; only a non-empty script is
			// copied.
			string ddl = GetDDLMulti(out isView, out isSP);

			if (!string.IsNullOrEmpty(ddl))
			{
				Utilities.SafeSetClipboardText(ddl);
			}
		}

		private void pmnuEntitiesScriptDDLToQuery_Click(object sender, EventArgs e)
		{
			// Read-only is checked before GetDDLMulti, so no metadata is loaded for a locked
			// editor. The DDL replaces the current selection in the existing tab.
			Control activeSqlEditor = ActiveQueryEdit;

			if (!SQLEditor.IsReadOnly(activeSqlEditor))
			{
				bool isView;
				bool isSP;
				string ddl = GetDDLMulti(out isView, out isSP);

				if (!string.IsNullOrEmpty(ddl))
				{
					SQLEditor.ReplaceSelection(activeSqlEditor, ddl);
				}
			}    
		}
	}
}
