using System;
using System.Windows.Forms;

namespace Britetec
{
	/// <summary>
	/// Turns raw Win32 mouse message parameters into WinForms MouseEventArgs.
	/// </summary>
	public static class MouseMessageHelper
	{
		#region Public members
		/// <summary>
		/// Message code
		/// </summary>
		public const int WM_MOUSEMOVE = 0x0200;
		/// <summary>
		/// Message code
		/// </summary>
		public const int WM_LBUTTONDOWN = 0x0201;
		/// <summary>
		/// Message code
		/// </summary>
		public const int WM_LBUTTONUP = 0x0202;
		/// <summary>
		/// Message code
		/// </summary>
		public const int WM_LBUTTONDBLCLK = 0x0203;
		/// <summary>
		/// Message code
		/// </summary>
		public const int WM_RBUTTONDOWN = 0x0204;
		/// <summary>
		/// Message code
		/// </summary>
		public const int WM_RBUTTONUP = 0x0205;
		/// <summary>
		/// Message code
		/// </summary>
		public const int WM_RBUTTONDBLCLK = 0x0206;
		/// <summary>
		/// Message code
		/// </summary>
		public const int WM_MBUTTONDOWN = 0x0207;
		/// <summary>
		/// Message code
		/// </summary>
		public const int WM_MBUTTONUP = 0x0208;
		/// <summary>
		/// Message code
		/// </summary>
		public const int WM_MBUTTONDBLCLK = 0x0209;
		/// <summary>
		/// Message code
		/// </summary>
		public const int WM_MOUSEWHEEL = 0x020A;
		/// <summary>
		/// Message code
		/// </summary>
		public const int WM_XBUTTONDOWN = 0x020B;
		/// <summary>
		/// Message code
		/// </summary>
		public const int WM_XBUTTONUP = 0x020C;
		/// <summary>
		/// Message code
		/// </summary>
		public const int WM_XBUTTONDBLCLK = 0x020D;
		#endregion
		#region Private members
		/// <summary>
		/// MK_ flags come in the low word of wParam.
		/// </summary>
		private const int MK_LBUTTON = 0x0001;
		private const int MK_RBUTTON = 0x0002;
		private const int MK_SHIFT = 0x0004;
		private const int MK_CONTROL = 0x0008;
		private const int MK_MBUTTON = 0x0010;
		private const int MK_XBUTTON1 = 0x0020;
		private const int MK_XBUTTON2 = 0x0040;

		/// <summary>
		/// These are the values of the high word of wParam in WM_XBUTTON* messages.
		/// </summary>
		private const int XBUTTON1 = 0x0001;
		private const int XBUTTON2 = 0x0002;
		#endregion

		#region Public methods

		/// <summary>
		/// Create mouse arguments from mouse message parameters.
		/// </summary>
		/// <param name="left">Screen x-coordinate of window's top-left corner.</param>
		/// <param name="top">Screen y-coordinate of window's top-left corner.</param>
		/// <param name="msg">Mouse message code (<see cref="WM_MOUSEMOVE"/>, etc.).</param>
		/// <param name="wParam">Message wParam value (holds button state).</param>
		/// <param name="lParam">Message lParam value (holds coordinates).</param>
		/// <returns><see cref="MouseEventArgs"/></returns>
		public static MouseEventArgs CreateMouseEventArgs(int left, int top, int msg, int wParam, int lParam)
		{
			// lParam holds signed 16-bit coordinates, and the short cast keeps negatives, so
			// 0xFFFF gives -1. Window-relative positions are offset by left/top, e.g. left 100 and
			// low word 20 give x 120. Wheel messages already carry screen coordinates, so they get
			// no offset.
			int x = (msg == WM_MOUSEWHEEL ? 0 : left) + (short)(lParam);
			int y = (msg == WM_MOUSEWHEEL ? 0 : top) + (short)(lParam >> 16);

			int wp = wParam & 0xFFFF;

			MouseButtons button = MouseButtons.None;
			int clicks = 0;
			int delta = 0;

			switch (msg)
			{
				case WM_LBUTTONDOWN:
					button = MouseButtons.Left;
					clicks = 1;
					break;

				// Up messages report one click as well.
				case WM_LBUTTONUP:
					button = MouseButtons.Left;
					clicks = 1;
					break;

				case WM_LBUTTONDBLCLK:
					button = MouseButtons.Left;
					clicks = 2;
					break;

				case WM_RBUTTONDOWN:
					button = MouseButtons.Right;
					clicks = 1;
					break;

				case WM_RBUTTONUP:
					button = MouseButtons.Right;
					clicks = 1;
					break;

				case WM_RBUTTONDBLCLK:
					button = MouseButtons.Right;
					clicks = 2;
					break;

				case WM_MBUTTONDOWN:
					button = MouseButtons.Middle;
					clicks = 1;
					break;

				case WM_MBUTTONUP:
					button = MouseButtons.Middle;
					clicks = 1;
					break;

				case WM_MBUTTONDBLCLK:
					button = MouseButtons.Middle;
					clicks = 2;
					break;

				case WM_MOUSEWHEEL:
					// The arithmetic shift keeps the sign: wParam 0xFF880000 gives delta -120, a
					// turn toward the user.
					delta = wParam >> 16;
					button = MouseButtons.None;
					clicks = 0;
					break;

				case WM_XBUTTONDOWN:
				case WM_XBUTTONUP:
				case WM_XBUTTONDBLCLK:
					// Any code other than XBUTTON1 maps to XButton2.
					int xButtonCode = (wParam >> 16) & 0xFFFF;
					//note: xButtonCode == 1 is XBUTTON1
					//note: xButtonCode == 2 is XBUTTON2
					button = (xButtonCode == XBUTTON1 ? MouseButtons.XButton1 : MouseButtons.XButton2);
					clicks = (msg == WM_XBUTTONDBLCLK ? 2 : 1);
					break;

				default:
					break;
			}

			//can't know on mouse-up if the button is single- or double-click

			return new MouseEventArgs(button, clicks, x, y, delta);

		}

		/// <summary>
		/// Determines the state of the mouse buttons.
		/// </summary>
		/// <param name="wParam">The message wParam value.</param>
		/// <returns><see cref="MouseButtons"/> with current button state</returns>
		public static MouseButtons GetMouseButtonsState(IntPtr wParam)
		{
			// ToInt64 avoids the overflow an int cast of a 64-bit IntPtr can raise. Only the low
			// word holds MK_ flags.
			int state = (int)wParam.ToInt64() & 0xFFFF;
			MouseButtons buttons = MouseButtons.None;

			if ((state & MK_LBUTTON) != 0)
				buttons |= MouseButtons.Left;

			if ((state & MK_RBUTTON) != 0)
				buttons |= MouseButtons.Right;

			if ((state & MK_MBUTTON) != 0)
				buttons |= MouseButtons.Middle;

			if ((state & MK_XBUTTON1) != 0)
				buttons |= MouseButtons.XButton1;

			if ((state & MK_XBUTTON2) != 0)
				buttons |= MouseButtons.XButton2;

			return buttons;
		}

		/// <summary>
		/// Determines if shift key is pressed in a mouse event.
		/// </summary>
		/// <param name="wParam">Message wParam value (holds button state).</param>
		/// <returns></returns>
		public static bool IsShiftPressed(IntPtr wParam)
		{
			int state = (int)wParam.ToInt64() & 0xFFFF;
			return (state & MK_SHIFT) != 0;
		}

		/// <summary>
		/// Determines if Control key is pressed in a mouse event.
		/// </summary>
		/// <param name="wParam">Message wParam value (holds button state).</param>
		/// <returns></returns>
		public static bool IsControlPressed(IntPtr wParam)
		{
			int state = (int)wParam.ToInt64() & 0xFFFF;
			return (state & MK_CONTROL) != 0;
		}
		#endregion
	}
}
