/*
 * Copies, configures and reorders WinForms toolstrip items against a ToolStripConfig that holds
 * per-item default and user-chosen visibility, order and display style. AssignDefaults records a
 * strip's current layout as the defaults, and ApplyToolbarOptions then re-sorts the strip, keeps
 * combo boxes next to their labels, and applies visibility and style. ApplyToolbarOptions and
 * HasVisibleItems both go through the private GetToolbarItems, which also writes Available and
 * DisplayStyle onto items as it sorts them. CloneToolStripRootItems and MakeSenderOnlyChecked are
 * standalone menu helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.UI
{
	/// <summary>
	/// 
	/// </summary>
	public class ToolStripUtils
	{
		public ToolStripUtils()
		{
		}

		/// <summary>
		/// This is for when we bring our own toolstrips into our menus, again particuarlly 
		/// on a context menu where we need to routenew toolstrip menu itwms theough a context submenu
		/// this is why we have to go through the trouble of cloning a toolstrip into a contextmenustrip menu
		/// Inspired by articles at: 
		/// http://social.msdn.microsoft.com/Forums/en/winforms/thread/e36913a0-0d55-48bc-a8c7-b2bf4260eb8f
		/// </summary>
		/// <param name="source"></param>
		/// <returns></returns>
		public static ToolStrip CloneToolStripRootItems(ToolStrip source)
		{
			// A null source returns null. Otherwise only top-level items are copied, with their
			// text, image, name and display style, but not their drop-down children or handlers.
			ToolStrip newToolStrip = null;
			if (source != null)
			{
				newToolStrip = new ToolStrip();
				ToolStripItem newTSItem;
				foreach (ToolStripItem item in source.Items)
				{
					newTSItem = null;
					// closest parent first
					if (item is ToolStripSplitButton)
					{
						newTSItem = new ToolStripSplitButton(item.Text, item.Image);
					}
					else if (item is ToolStripMenuItem)
					{
						newTSItem = new ToolStripMenuItem(item.Text, item.Image);
					}
					else if (item is ToolStripDropDownButton)
					{
						// Reached only by drop-down buttons that are not split buttons, because
						// ToolStripSplitButton derives from this type and was matched first.
						newTSItem = new ToolStripDropDownButton(item.Text, item.Image);
					}
					else if (item is ToolStripButton)
					{
						newTSItem = new ToolStripButton(item.Text, item.Image);
					}
					else if (item is ToolStripComboBox)
					{
						newTSItem = new ToolStripComboBox();
					}
					else if (item is ToolStripProgressBar)
					{
						newTSItem = new ToolStripProgressBar();
					}
					else if (item is ToolStripTextBox)
					{
						newTSItem = new ToolStripTextBox();
					}
					else if (item is ToolStripLabel)
					{
						newTSItem = new ToolStripLabel(item.Text, item.Image);
					}
					else if (item is ToolStripSeparator)
					{
						newTSItem = new ToolStripSeparator();
					}

					// Item types not matched above leave newTSItem null and are left out of the
					// copy.
					if (newTSItem != null)
					{
						newTSItem.Name = item.Name;
						newTSItem.DisplayStyle = item.DisplayStyle;
						newToolStrip.Items.Add(newTSItem);
					}
				}
			}
			return newToolStrip;
		}

		/// <summary>
		/// allItems gets every item in its original order. hiddenItems gets the items that a
		/// non-empty config hides, and the return value gets the rest, sorted by visible index,
		/// then default index, then int.MaxValue. Unknown items therefore go last, and OrderBy
		/// keeps ties in their original order.
		/// </summary>
		private static List<ToolStripItem> GetToolbarItems(ToolStrip toolStrip,
			ToolStripConfig config, out List<ToolStripItem> hiddenItems,
			out List<ToolStripItem> allItems)
		{
			hiddenItems = new List<ToolStripItem>();
			allItems = new List<ToolStripItem>();
			var items = new List<ToolStripItem>();
			// When config is null, empty is true and the branch below keeps every item as it is.
			bool empty = config == null || config.IsEmpty;

			if (toolStrip != null)
			{
				foreach (ToolStripItem item in toolStrip.Items)
				{
					allItems.Add(item);
					if (empty)
					{
						// An empty config returns every item, even one that is hidden by default;
						// such an item is only made unavailable.
						items.Add(item);
						if (config == null)
						{
							continue;
						}
						item.Available = !config.IsHiddenDefault(item.Name);

						var itemStyle = config.GetDefaultStyle(item.Name);
						if (itemStyle != ToolStripItemDisplayStyle.None)
						{
							item.DisplayStyle = itemStyle;
						}
					}
					else if (!config.IsHidden(item.Name))
					{
						items.Add(item);
						var itemStyle = config.GetDisplayStyle(item.Name);
						if (itemStyle != ToolStripItemDisplayStyle.None)
						{
							item.DisplayStyle = itemStyle;
						}
					}
					else
					{
						hiddenItems.Add(item);
					}
				}
			}
			if (config != null)
			{
				var newList = new List<ToolStripItem>();
				newList.AddRange(
					items.OrderBy(item => config.GetVisibleIndex(item.Name,
					  config.GetDefaultIndex(item.Name, int.MaxValue))));
				items = newList;
			}
			return items;
		}


		/// <summary>
		/// A null or empty config counts every item, default-hidden ones included, and the call
		/// still changes the items' Available and DisplayStyle.
		/// </summary>
		public static bool HasVisibleItems(ToolStrip toolStrip, ToolStripConfig config)
		{
			List<ToolStripItem> hiddenItems = null;
			List<ToolStripItem> allItems = null;
			var visibleButtons = GetToolbarItems(toolStrip, config, out hiddenItems, out allItems);
			return (visibleButtons != null && visibleButtons.Count > 0);
		}

		/// <summary>
		/// Each item that is not a combo box gets the next index, so [Label, ComboBox, Button]
		/// gives Label 0 and Button 1. Combo boxes get no default index or style. isEmptyConfig is
		/// read once, so HiddenItems added in the loop cannot change the outcome for later items.
		/// </summary>
		public static void AssignDefaults(List<ToolStripItem> items, ToolStripConfig config)
		{
			if (items != null && config != null)
			{
				config.ClearDefaults();
				int index = 0;
				bool isEmptyConfig = config.IsEmpty;
				foreach (ToolStripItem item in items)
				{
					if (!(item is ToolStripComboBox))
					{
						if (!item.Available)
						{
							config.DefaultHidden.Add(item.Name);
							if (isEmptyConfig && !config.IsHidden(item.Name))
							{
								config.HiddenItems.Add(item.Name);
							}
						}

						config.DefaultIndexes[item.Name] = index;
						config.DefaultStyles[item.Name] = item.DisplayStyle;
						index++;
					}
				}
			}
		}

		public static void AssignDefaults(ToolStrip toolStrip, ToolStripConfig config)
		{
			if (toolStrip != null && config != null)
			{
				config.ClearDefaults();
				int index = 0;
				bool isEmptyConfig = config.IsEmpty;
				foreach (ToolStripItem item in toolStrip.Items)
				{
					if (!(item is ToolStripComboBox))
					{
						if (!item.Available)
						{
							config.DefaultHidden.Add(item.Name);
							if (isEmptyConfig && !config.IsHidden(item.Name))
							{
								config.HiddenItems.Add(item.Name);
							}
						}

						config.DefaultIndexes[item.Name] = index;
						config.DefaultStyles[item.Name] = item.DisplayStyle;
						index++;
					}
				}
			}
		}

		/// <summary>
		/// The filtered return value is ignored, because hidden items must stay in the strip and
		/// only become invisible.
		/// </summary>
		public static void ApplyToolbarOptions(ToolStrip toolStrip, ToolStripConfig config)
		{
			if (toolStrip != null && config != null)
			{
				List<ToolStripItem> hiddenItems = null;
				List<ToolStripItem> allItems = null;
				GetToolbarItems(toolStrip, config, out hiddenItems, out allItems);
				var items = new List<ToolStripItem>(allItems
					.OrderBy(item => config.GetVisibleIndex(item.Name,
									  config.GetDefaultIndex(item.Name, int.MaxValue))));

				// handle the case of a combobox immediately following its label
				// ensure they are grouped together
				const int minimumSequenceLength = 2;
				// Combo boxes lack default indexes, so they may sort away from their label. For
				// example, sorted [Combo, Label, Button] gives labelPos 1; removing the combo and
				// inserting at 1 yields [Label, Combo, Button]. Because labelPos is read before
				// Remove, this also works when the combo sorts after the label.
				for (int i = 1; i < allItems.Count; i++)
				{
					var item = allItems[i];
					if (item is ToolStripComboBox && i > 0 && allItems[i - 1] is ToolStripLabel)
					{
						int labelPos = items.IndexOf(allItems[i - 1]);
						if (labelPos > -1)
						{
							items.Remove(item);
							items.Insert(labelPos + minimumSequenceLength - 1, item);
						}
					}
				}


				toolStrip.Items.Clear();
				foreach (ToolStripItem item in items)
				{
					toolStrip.Items.Add(item);

					// Hidden items stay in the strip, but not visible, so a later call can show
					// them again.
					item.Visible = !config.IsHidden(item.Name);

					var itemStyle = config.GetDisplayStyle(item.Name);
					if (itemStyle != ToolStripItemDisplayStyle.None)
					{
						item.DisplayStyle = itemStyle;
					}
				}
			}
		}

		/// <summary>
		/// Among the menu items in sender's owning drop-down, after itemsToDo and itemsToIgnore
		/// filter them, sender is checked and the others are unchecked. Any other kind of owner
		/// leaves everything unchanged.
		/// </summary>
		public static void MakeSenderOnlyChecked(ToolStripMenuItem sender,
		  IEnumerable<ToolStripMenuItem> itemsToDo = null,
		  IEnumerable<ToolStripMenuItem> itemsToIgnore = null)
		{
			ToolStripItemCollection items = null;
			if (sender.OwnerItem is ToolStripMenuItem)
			{
				items = (sender.OwnerItem as ToolStripMenuItem).DropDownItems;
			}
			else if (sender.OwnerItem is ToolStripDropDownButton)
			{
				items = (sender.OwnerItem as ToolStripDropDownButton).DropDownItems;
			}
			if (items != null)
			{
				var menuItems = items.Cast<ToolStripItem>().Where(
						item => item is ToolStripMenuItem).Select(
						item => item as ToolStripMenuItem);

				if (itemsToDo != null)
				{
					menuItems = menuItems.Intersect(itemsToDo);
				}
				if (itemsToIgnore != null)
				{
					menuItems = menuItems.Except(itemsToIgnore);
				}
				foreach (ToolStripMenuItem item in menuItems)
				{
					item.Checked = object.ReferenceEquals(sender, item);
				}
			}
		}
	}
}
