/*
 * Builds a checkable tree from an XML node hierarchy and shows details of the entry the user
 * selects. The constructor wraps the root XMLNode in a ConvertableList. PopulateTree then walks
 * that list recursively through AddNodes. Each ConvertibleNode and each of its
 * ConvertibleAttribute items becomes a tree node whose Tag holds the item and whose check box
 * starts from IsIncluded. trvMain_AfterSelect reads the Tag back to fill the three labels in the
 * bottom panel, and NodeList hands the same list to callers.
 */
namespace Nordemex.MPP.Workbench.ImportWizard
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using static Nordemex.MPP.Common.Import.XML;
	using static Nordemex.MPP.Common.XMLUtils;

	/// <summary>
	/// Shows the nodes and attributes of an XML source as a checkable tree.
	/// </summary>
	public class ctlColumnsXML : UserControl
	{
		#region Fields

		/// <summary>
		/// Built once in the constructor; every tree node's Tag refers to an item inside this list,
		/// so the tree and the list stay tied together.
		/// </summary>
		private ConvertableList list;

		#endregion

		#region Winforms stuff

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TreeView trvMain;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblItemSource;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblCardinality;
		private System.Windows.Forms.Label lblHasValues;
		private System.Windows.Forms.Label label3;
	
		#endregion

		#region Constructor
		public ctlColumnsXML(XMLNode rootNode)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// discover and pre-select columns
			list = new ConvertableList(rootNode);
			// Runs after InitializeComponent, because it fills trvMain, which only exists once the
			// designer code has run.
			PopulateTree();
		}
		#endregion

		#region Public properties

		public ConvertableList NodeList
		{
			get { return list; }
		}
		#endregion
	
		#region Private methods
		private void PopulateTree()
		{
			trvMain.Nodes.Clear();
			if (NodeList != null)
				AddNodes(null, NodeList.Root);
			// An empty tree gets no sort, expansion or selection, so the detail labels keep their
			// "_" placeholders.
			if (trvMain.Nodes.Count > 0)
			{
				// TreeView.Sort orders siblings by their text, so attributes and child nodes end
				// up mixed alphabetically instead of attributes first.
				trvMain.Sort();
				trvMain.ExpandAll();
				// Setting SelectedNode raises AfterSelect, which fills the detail labels for the
				// first root straight away.
				trvMain.SelectedNode = trvMain.Nodes[0];
			}
		}

		private void AddNodes(TreeNode parentTreeNode, ConvertibleNode parentXmlNode)
		{
			// The Tag keeps the wrapped item rather than the raw XML node, so selection handling
			// can tell a node from an attribute by its type.
			TreeNode newNode = new TreeNode(parentXmlNode.Node.Name);
			newNode.Tag = parentXmlNode;
			newNode.Checked = parentXmlNode.IsIncluded;
			// A null parent means this is the root, which goes directly into the tree's top-level
			// collection.
			if (parentTreeNode != null)
				parentTreeNode.Nodes.Add(newNode);
			else
				trvMain.Nodes.Add(newNode);
			// Attributes are added as leaves under their node before the recursion adds child
			// nodes.
			foreach (ConvertibleAttribute xmlAttribute in parentXmlNode.Attributes)
			{
				TreeNode att = new TreeNode(xmlAttribute.Attribute.Name);
				att.Tag = xmlAttribute;
				att.Checked = xmlAttribute.IsIncluded;
				newNode.Nodes.Add(att);
			}
			foreach (ConvertibleNode child in parentXmlNode.Children)
				AddNodes(newNode, child);
		}

		/// <summary>
		/// Shows the item source, cardinality and value availability of the 
		/// node being selected
		/// </summary>
		private void trvMain_AfterSelect(object sender, TreeViewEventArgs e)
		{
			ConvertibleItem item = e.Node.Tag as ConvertibleItem;
			bool isAttribute = item is ConvertibleAttribute;
			lblItemSource.Text = isAttribute ? "Attribute" : "Node";
			// Attributes always report One-to-One; only nodes consult IsManyToOne.
			lblCardinality.Text = isAttribute || !(item as ConvertibleNode).Node.IsManyToOne ? 
				"One-to-One" : "Many-to-One";
			lblHasValues.Text = isAttribute ?
				(item as ConvertibleAttribute).Attribute.HasValues ? "Yes" : "No" :
				(item as ConvertibleNode).Node.HasValues ? "Yes" : "No";
		}

		private void trvMain_BeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
		}
		
		#endregion
	
		
		#region dispose
        /// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.trvMain = new System.Windows.Forms.TreeView();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.lblItemSource = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblCardinality = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblHasValues = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// trvMain
			// 
			this.trvMain.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.trvMain.CheckBoxes = true;
			this.trvMain.FullRowSelect = true;
			this.trvMain.HideSelection = false;
			this.trvMain.HotTracking = true;
			this.trvMain.Location = new System.Drawing.Point(4, 4);
			this.trvMain.Name = "trvMain";
			this.trvMain.Size = new System.Drawing.Size(325, 264);
			this.trvMain.TabIndex = 0;
			this.trvMain.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.trvMain_BeforeCheck);
			this.trvMain.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvMain_AfterSelect);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.panel1.Controls.Add(this.lblHasValues);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.lblCardinality);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.lblItemSource);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Location = new System.Drawing.Point(4, 274);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(325, 68);
			this.panel1.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(4, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Item source:";
			// 
			// lblItemSource
			// 
			this.lblItemSource.AutoSize = true;
			this.lblItemSource.Location = new System.Drawing.Point(75, 4);
			this.lblItemSource.Name = "lblItemSource";
			this.lblItemSource.Size = new System.Drawing.Size(13, 13);
			this.lblItemSource.TabIndex = 1;
			this.lblItemSource.Text = "_";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(4, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(58, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Cardinality:";
			// 
			// lblCardinality
			// 
			this.lblCardinality.AutoSize = true;
			this.lblCardinality.Location = new System.Drawing.Point(75, 24);
			this.lblCardinality.Name = "lblCardinality";
			this.lblCardinality.Size = new System.Drawing.Size(13, 13);
			this.lblCardinality.TabIndex = 3;
			this.lblCardinality.Text = "_";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(4, 45);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(63, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Has values:";
			// 
			// lblHasValues
			// 
			this.lblHasValues.AutoSize = true;
			this.lblHasValues.Location = new System.Drawing.Point(75, 45);
			this.lblHasValues.Name = "lblHasValues";
			this.lblHasValues.Size = new System.Drawing.Size(13, 13);
			this.lblHasValues.TabIndex = 5;
			this.lblHasValues.Text = "_";
			// 
			// ctlColumnsXML
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.trvMain);
			this.Name = "ctlColumnsXML";
			this.Size = new System.Drawing.Size(482, 346);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
