/*
 * Sends a string to another window with the Win32 WM_COPYDATA message, choosing the COPYDATASTRUCT
 * layout by process bitness. A 32-bit process passes the managed struct by reference and lets the
 * marshaler convert lpData to UTF-16. A 64-bit process copies the string and the struct into
 * unmanaged memory by hand, sends them, and frees both afterwards.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Nordemex.MPP.Workbench.Utility
{
	public class MessageUtils
	{
		public MessageUtils()
		{
		}

		public const int WM_USER = 0x4000; 
		public const int WM_COPYDATA = 0x4A; 
		 
		public const int COPYDATA_OPENFILES   = 1; 
 

		[DllImport("User32.dll", EntryPoint = "SendMessage")]  
		private static extern Int32 SendMessage(IntPtr hWnd, int Msg,IntPtr hWndSender, ref COPYDATASTRUCT lParam);   
		[DllImport("User32.dll", EntryPoint = "SendMessage")]  
		private static extern Int32 SendMessage64(IntPtr hWnd, int Msg,IntPtr hWndSender, IntPtr lParam);   
 
		/// <summary>
		/// Public overload for messages whose wParam and lParam are plain integers.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "SendMessage")]  
		public static extern Int32 SendMessage(IntPtr hWnd, int Msg,int wParam, int lParam);
 
		/// <summary>
		/// 32-bit layout: the string is marshalled as UTF-16 (LPWStr), matching the UTF-16 byte
		/// count in cbData.
		/// </summary>
		public struct COPYDATASTRUCT 
		{ 
			public Int32 dwData; 
			public Int32 cbData; 
			[MarshalAs (UnmanagedType.LPWStr)] 
			public string    lpData; 
		}   

		public struct COPYDATASTRUCT64 
		{ 
			public IntPtr dwData; 
			public Int32 cbData; 
			public IntPtr lpData; 
		}   
		/// <summary>
		/// Copies param into newly allocated HGlobal memory; fDeleteOld is false because the block
		/// is fresh. The caller owns the block and must release it with FreeHGlobal.
		/// </summary>
		public static IntPtr IntPtrAlloc<T>(T param)
		{
			var size = Marshal.SizeOf(param);
			var memIntPtr = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(param, memIntPtr, false); 
			return memIntPtr;
		}

		public static Int32 SendCopyDataMessage(IntPtr hWnd, IntPtr hWndSender, int dwData, string data)
		{
			int intSendMessage;
			// IntPtr.Size is 8 in a 64-bit process, which selects the pointer-sized layout.
			if (IntPtr.Size != 8)
			{
				COPYDATASTRUCT cds = new COPYDATASTRUCT();
				cds.dwData = dwData;
				// cbData counts UTF-16 bytes without a terminator: "ab" gives 4.
				cds.cbData = Encoding.Unicode.GetByteCount(data);
				cds.lpData = data;
				intSendMessage = SendMessage(hWnd, WM_COPYDATA, hWndSender, ref cds);

			}
			else
			{
				COPYDATASTRUCT64 cds = new COPYDATASTRUCT64();
				cds.dwData = new IntPtr(dwData);
				cds.cbData = Encoding.Unicode.GetByteCount(data);
				// StringToHGlobalUni allocates unmanaged memory that must be freed after the send.
				cds.lpData = Marshal.StringToHGlobalUni(data);

				IntPtr memIntPtr = IntPtrAlloc(cds);
				intSendMessage = SendMessage64(hWnd, WM_COPYDATA, hWndSender, memIntPtr);
				// Freeing right after the call relies on SendMessage returning only once the
				// target window has handled the message.
				Marshal.FreeHGlobal(memIntPtr);
				Marshal.FreeHGlobal(cds.lpData);
			}

			return intSendMessage;
		}
		
	}
}
