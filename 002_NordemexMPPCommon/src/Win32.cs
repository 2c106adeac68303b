using System;
using System.IO;
using System.Media;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Nordemex.MPP.Common
{
	/// <summary>
	/// Window, console and registry helpers the program uses where WinForms has no call of its own.
	/// They are written with managed calls, so they work wherever WinForms runs; only the check for a sound device asks ALSA.
	/// </summary>
	public static class Win32
	{
		/// <summary>Moves the control with the child handle into the control with the parent handle (IntPtr.Zero detaches it).</summary>
		public static IntPtr SetParent(IntPtr child, IntPtr newParent)
		{
			Control childControl = Control.FromHandle(child);
			if (childControl == null) return IntPtr.Zero;
			Control oldParent;
			if (overlays.TryGetValue(childControl, out oldParent))
				overlays.Remove(childControl);
			else
				oldParent = childControl.Parent;
			Control parent = newParent == IntPtr.Zero ? null : Control.FromHandle(newParent);
			if (parent is TabControl)
				Overlay(childControl, parent);
			else
				childControl.Parent = parent;
			return oldParent == null ? IntPtr.Zero : oldParent.Handle;
		}

		private static readonly System.Collections.Generic.Dictionary<Control, Control> overlays = new System.Collections.Generic.Dictionary<Control, Control>();

		/// <summary>
		/// A tab control takes only pages as children, so a control given one as its native parent
		/// is placed over it instead: in the tab control's parent, following the positions it is
		/// given in the tab control's coordinates.
		/// </summary>
		private static void Overlay(Control child, Control tab)
		{
			overlays[child] = tab;
			System.Drawing.Point local = child.Location;
			bool moving = false;
			Action place = () =>
			{
				if (moving || tab.Parent == null || !overlays.ContainsKey(child) || overlays[child] != tab) return;
				moving = true;
				child.Parent = tab.Parent;
				child.Location = new System.Drawing.Point(local.X + tab.Left, local.Y + tab.Top);
				child.BringToFront();
				moving = false;
			};
			child.LocationChanged += (s, e) => { if (!moving && overlays.ContainsKey(child) && overlays[child] == tab) { local = child.Location; place(); } };
			tab.ParentChanged += (s, e) => place();
			tab.LocationChanged += (s, e) => place();
			place();
		}

		/// <summary>Asks for attention to a window that is not active (a beep where no task bar can flash); returns whether it was active.</summary>
		public static bool FlashWindow(Form form, uint flags, uint count, uint timeout)
		{
			if (form == null || form.ContainsFocus) return form != null;
			if (canPlaySounds.Value) SystemSounds.Beep.Play();
			return false;
		}

		public static bool MessageBeep(MessageBoxIcon icon)
		{
			if (!canPlaySounds.Value) return false;
			switch (icon)
			{
				case MessageBoxIcon.Error: SystemSounds.Hand.Play(); break;
				case MessageBoxIcon.Warning: SystemSounds.Exclamation.Play(); break;
				case MessageBoxIcon.Question: SystemSounds.Question.Play(); break;
				case MessageBoxIcon.Information: SystemSounds.Asterisk.Play(); break;
				default: SystemSounds.Beep.Play(); break;
			}
			return true;
		}

		/// <summary>
		/// Whether a system sound can be played. Off Windows, Mono plays it through ALSA's default device,
		/// and where that can't be opened its player thread loops for good, so no sound is started there.
		/// </summary>
		private static readonly Lazy<bool> canPlaySounds = new Lazy<bool>(() =>
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT) return true;
			try
			{
				IntPtr pcm = IntPtr.Zero;
				if (snd_pcm_open(ref pcm, "default", 0, 1) < 0) return false; // playback, not blocking
				snd_pcm_close(pcm);
				return true;
			}
			catch (Exception) { return false; } // no libasound
		});

		[DllImport("libasound.so.2")]
		private static extern int snd_pcm_open(ref IntPtr pcm, string name, int stream, int mode);

		[DllImport("libasound.so.2")]
		private static extern int snd_pcm_close(IntPtr pcm);

		/// <summary>The innermost focused control of a container, following ActiveControl.</summary>
		public static Control GetFocusedControl(ContainerControl container)
		{
			Control control = container;
			while (control is ContainerControl && ((ContainerControl)control).ActiveControl != null)
			{
				control = ((ContainerControl)control).ActiveControl;
			}
			return control == container ? null : control;
		}

		public static void DeleteRegistryKey(RegistryKey key, string name, bool recursive)
		{
			if (recursive) key.DeleteSubKeyTree(name, false);
			else key.DeleteSubKey(name, false);
		}

		/// <summary>Points the console's output and error at the writers; returns whether any was set.</summary>
		public static bool InitConsoleHandles(TextWriter stdOut, TextWriter stdErr)
		{
			if (stdOut != null) Console.SetOut(stdOut);
			if (stdErr != null) Console.SetError(stdErr);
			return stdOut != null || stdErr != null;
		}

		/// <summary>Gives the console its standard streams back.</summary>
		public static void ReleaseConsoleHandles(bool redirectedOnly)
		{
			Console.Out.Flush();
			Console.Error.Flush();
			Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
			Console.SetError(new StreamWriter(Console.OpenStandardError()) { AutoFlush = true });
		}

		/// <summary>A process started without a console writes to the standard streams it was given.</summary>
		public static bool AllocConsole()
		{
			Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
			return true;
		}
	}
}
