/*
 * Edits which toolbar items are hidden, their order and their display style, and stores the result
 * in a ToolStripConfig. The constructor copies the toolbar's root items, splits them into hidden
 * and visible lists by the config and passes both to the editor control. OK rebuilds the config
 * from the control's lists and reports OK only if it differs from a copy taken beforehand. Reset
 * clears the config to its default hidden items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.UI
{
	public partial class frmToolbarEditor : Form
	{
        public const string NordemexCustomizeToolbarItemName = "btnNordemexWBCustomizeToolbar";
        public const string NordemexResetToolbarItemName  = "btnNordemexWBResetToolbar";

		private ToolStripConfig config;

		public frmToolbarEditor( ToolStrip toolStrip, ToolStripConfig config )
		{
			InitializeComponent();

			this.config = config;

			if( toolStrip != null && config != null )
			{
				var toolStrip2 = ToolStripUtils.CloneToolStripRootItems( toolStrip );

				var list1 = new List< ToolStripItem >();
				var list2 = new List< ToolStripItem >();
				foreach( ToolStripItem item in toolStrip2.Items )
				{
                    // Case-sensitive name match, so the customize and reset items are never shown
                    // for editing.
                    if (string.Compare(item.Name, NordemexCustomizeToolbarItemName, false) == 0 ||
                        string.Compare(item.Name, NordemexResetToolbarItemName, false) == 0)
						continue;
					if( config.IsHidden( item.Name ) )
						list1.Add( item );
					else
					{
						list2.Add( item );
						var displayStyle = config.GetDisplayStyle( item.Name );
						if( displayStyle != ToolStripItemDisplayStyle.None )
							item.DisplayStyle = displayStyle;
					}
				}
				ctlToolbarEditor1.SetHiddenItems( list1 );
				// Items with no stored visible index fall back to their default index, and items
				// with neither sort last at Int32.MaxValue. OrderBy is stable, so ties keep
				// toolbar order.
				var orderedItems = list2.OrderBy( item => config.GetVisibleIndex( item.Name, config.GetDefaultIndex( item.Name, Int32.MaxValue ) ) );
				ctlToolbarEditor1.SetVisibleItems( new List< ToolStripItem >( orderedItems ) );
			}
		}

		private void btnOK_Click( object sender, EventArgs e )
		{
			if( config != null )
			{
				// This copy is taken before Clear so the comparison below can tell whether
				// anything changed.
				var clonedConfig = config.Clone();
				config.Clear();

				var hiddenItems = ctlToolbarEditor1.GetHiddenItems();
				if( hiddenItems != null )
				{
					foreach( var item in hiddenItems )
					{
						config.HiddenItems.Add( item.Name );
					}
				}
				var visibleItems = ctlToolbarEditor1.GetVisibleItems();
				if( visibleItems != null )
				{
					var visibleIndex = 0;
					foreach( var item in visibleItems )
					{
						// Indexes are rewritten from zero in the control's order, so three visible
						// items get 0, 1 and 2.
						config.VisibleIndexes[ item.Name ] = visibleIndex;
						config.DisplayStyles[ item.Name ] = item.DisplayStyle;
						++visibleIndex;
					}
				}

				if( !config.Equals( clonedConfig ) )
				{
					DialogResult = DialogResult.OK;
					config.FireModifiedEvent();
				}
			}

			// An unchanged config still closes the dialog, reported as Cancel.
			if( DialogResult == DialogResult.None )
				DialogResult = DialogResult.Cancel;
		}

		private void btnReset_Click( object sender, EventArgs e )
		{
			// Reset on an empty config changes nothing and closes with Cancel.
			if( config != null && !config.IsEmpty )
			{
				config.Clear();
				config.HiddenItems.AddRange( config.DefaultHidden );
				DialogResult = DialogResult.OK;
				config.FireModifiedEvent();
			}
			else
				DialogResult = DialogResult.Cancel;
		}
	}
}
