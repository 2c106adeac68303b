/*
 * Remembers each registered form's position, size and maximized state in the current user's
 * registry and restores them when the form is next shown. WindowManager keeps a static list with
 * one WindowConfig per form. AddWindow must run before the form is shown, because WindowConfig
 * restores on the form's first Shown event. From then on, Move and Resize events keep the last
 * normal bounds and ignore minimized states. RemoveWindow drops and disposes the config, which
 * writes those bounds under the root key, then Windows, then the form's type name without a
 * leading "frm".
 */
namespace Nordemex.MPP.Common
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;

	public class WindowConfig : IDisposable
	{
		private const string RegistryKeyName = "Windows";

		private const string RegValueMaximized = "Maximized";
		private const string RegValueX = "X";
		private const string RegValueY = "Y";
		private const string RegValueWidth = "Width";
		private const string RegValueHeight = "Height";

		private Form form;
		private string formName = string.Empty;
		private bool isMaximized;
		/// <summary>
		/// Fallback bounds, kept only until Restore copies the form's actual bounds.
		/// </summary>
		private int x = 5;
		private int y = 5;
		private int width = 700;
		private int height = 500;

		public WindowConfig(Form form)
		{
			if (form != null)
			{
				this.form = form;
				this.formName = form.GetType().Name;
				// Forms of the same type share one registry key: every frmQuery instance uses
				// "Query".
				if (this.formName.StartsWith("frm")) this.formName = this.formName.Remove(0, "frm".Length);

				form.Shown += new EventHandler(form_Shown);
			}
		}

		private void form_Shown(object sender, EventArgs e)
		{
			// Unhooks itself so Restore runs only on the first Shown. Move and Resize tracking
			// starts only after Restore has loaded the fields itself.
			form.Shown -= new EventHandler(form_Shown);
			Restore();

			form.Resize += new EventHandler(form_MovedOrResized);
			form.Move += new EventHandler(form_MovedOrResized);
		}

		public Form Form
		{
			get { return form; }
		}

		private void form_MovedOrResized(object sender, EventArgs e)
		{
			if (form != null)
			{
				FormWindowState state = form.WindowState;
				if (state != FormWindowState.Minimized)
				{
					// While maximized only the flag changes, so the last normal bounds survive and
					// are what Save writes.
					isMaximized = form.WindowState == FormWindowState.Maximized;
					if (!isMaximized)
					{
						x = form.Location.X;
						y = form.Location.Y;
						width = form.Size.Width;
						height = form.Size.Height;
					}
				}
			}
		}

		private string RegKeyName
		{
			get
			{
				return BaseConfig.RootRegKeyName + @"\" + RegistryKeyName + @"\" + formName;
			}
		}

		private void Save()
		{
			if (form != null)
			{
				try
				{
					using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegKeyName))
					{
						key.SetValue(RegValueMaximized, isMaximized ? 1 : 0, Microsoft.Win32.RegistryValueKind.DWord);
						key.SetValue(RegValueX, x, Microsoft.Win32.RegistryValueKind.DWord);
						key.SetValue(RegValueY, y, Microsoft.Win32.RegistryValueKind.DWord);
						key.SetValue(RegValueWidth, width, Microsoft.Win32.RegistryValueKind.DWord);
						key.SetValue(RegValueHeight, height, Microsoft.Win32.RegistryValueKind.DWord);
					}
				}
				catch (Exception ex)
				{
					Utilities.Log.error(ex);
				}
			}
		}

		private void Restore()
		{
			if (form != null)
			{
				try
				{
					// Fields start from the form's current state, so Save has real values even
					// when no registry key exists yet.
					isMaximized = form.WindowState == FormWindowState.Maximized;
					x = form.Location.X;
					y = form.Location.Y;
					width = form.Size.Width;
					height = form.Size.Height;
					using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RegKeyName))
					{
						if (key != null)
						{
							// we read the values from the registry, if this value is blank then we appoint our own defaults
							isMaximized = (int)key.GetValue(RegValueMaximized, isMaximized ? 1 : 0) == 1;
							x = (int)key.GetValue(RegValueX, form.Location.X);
							y = (int)key.GetValue(RegValueY, form.Location.Y);
							width = (int)key.GetValue(RegValueWidth, form.Size.Width);
							height = (int)key.GetValue(RegValueHeight, form.Size.Height);
							// Manual is set only when a saved key exists, and it enables the
							// bounds logic below; forms already designed with Manual also take
							// that path.
							form.StartPosition = FormStartPosition.Manual;
						}
					}
					if (form.StartPosition == FormStartPosition.Manual)
					{
						// The desktop extent is the largest right and bottom edge over all
						// screens. With one 1920x1080 screen, a saved x of 2000 resets the
						// position to 5,5 and a saved width of 2500 is cut to 1910.
						int desktopWidth = 0;
						int desktopHeight = 0;
						foreach (Screen s in Screen.AllScreens)
						{
							if (s.Bounds.Right > desktopWidth) desktopWidth = s.Bounds.Right;
							if (s.Bounds.Bottom > desktopHeight) desktopHeight = s.Bounds.Bottom;
						}
						if (x >= desktopWidth || y >= desktopHeight)
						{
							x = 5;
							y = 5;
							if (width > desktopWidth) width = desktopWidth - 10;
							if (height > desktopHeight) height = desktopHeight - 50;
						}
						// Negative coordinates clamp to 0. A width below MinimumSize.Width or a
						// height at or below MinimumSize.Height keeps the form's current size.
						form.SetBounds(
							x < 0 ? 0 : x,
							y < 0 ? 0 : y,
							width < form.MinimumSize.Width ? form.Size.Width : width,
							height <= form.MinimumSize.Height ? form.Size.Height : height);

						// if the parent form already shows a maximized child, we shouldnt attempt to sort the windowstate out
						if (form.MdiParent != null)
						{
							bool boxesOk = false;
							if (isMaximized && form.MdiParent.MdiChildren.Length > 0)
							{
								boxesOk = (form.MdiParent.MdiChildren[0].WindowState == FormWindowState.Maximized);
							}

							if (!boxesOk && isMaximized)
							{
								form.WindowState = FormWindowState.Maximized;
								form.MdiParent.PerformLayout();		// maximised boxes dont set themselves while doing the tiling !!
							}
						}
						else
						{
							form.WindowState = isMaximized ? FormWindowState.Maximized : FormWindowState.Normal;
						}
					}
				}
				catch (Exception ex)
				{
					Utilities.Log.error(ex);
				}
			}
		}

		/// <summary>
		/// Disposing writes the tracked bounds to the registry; nothing else is released.
		/// </summary>
		public void Dispose()
		{
			Save();
		}
	}

	public class WindowManager
	{
		/// <summary>
		/// Static, so registrations live for the whole process until removed.
		/// </summary>
		private static List<WindowConfig> configs = new List<WindowConfig>();

		public static void AddWindow(Form form)
		{
			// Duplicate registrations are ignored, with forms matched by reference in LookupForm.
			if (form != null && WindowExists(form) == false)
			{
				configs.Add(new WindowConfig(form));
			}
		}

		public static void RemoveWindow(Form form)
		{
			try
			{
				// Null or unregistered forms are ignored. A found config is removed from the list
				// before Dispose saves it.
				WindowConfig config = LookupForm(form);
				if (config != null)
				{
					configs.Remove(config);
					config.Dispose();
				}
			}
			catch (Exception ex)
			{
				Utilities.Log.error(ex);
			}
		}

		private static WindowConfig LookupForm(Form form)
		{
			if (form != null)
			{
				foreach (WindowConfig config in configs)
				{
					if (config.Form != null && (object.ReferenceEquals(form, config.Form)))
					{
						return config;
					}
				}
			}
			return null;
		}

		private static bool WindowExists(Form form)
		{
			return (LookupForm(form) != null);
		}
	}
}
