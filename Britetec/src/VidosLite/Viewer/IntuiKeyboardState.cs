/*
 * Draws the keyboard's menu display (index 0) and status display (index 1) by building
 * IntuiKeyboardMsg text, rectangle and clean commands and sending each one through the driver's
 * SendMessage. The menu state set by the driver decides which labels DisplayLowerMenu draws, and
 * the State setter redraws the whole menu when the state changes. m_statusPos is a column counter
 * on the status display, 12 pixels per step, moved by digit entry, tabs and clears. Positions are
 * computed in pixels and clamped at 0 before being sent as bytes.
 */
namespace Britetec.VidosLite.Viewer
{
	internal class IntuiKeyboardState
	{
		public delegate int GetMonitorIndex();

		public enum IntuiState : byte
		{
			MainMenu = 0, 
			CameraMenu = 1, 
			ExtendedFunctionsMenu = 2, 
			PlaybackMenu = 3, 
			SpecialFunctionsMenu = 4, 
			Locked = 5
		}

		/// <summary>
		/// Normal text is 6 pixels wide and 10 high; menu rows are 34 pixels apart, starting at y
		/// 6.
		/// </summary>
		private const byte		characterWidth			= 6;
		private const byte		characterHeight			= 10;
		private const byte		gridHeight				= 34;

		private const string	c_menu					= "Menu";

		protected IIntuiKeyboardDriver	m_kbdDriver;

		protected IntuiState			m_state;

		/// <summary>
		/// Column on the status display in 12-pixel steps: 0 is the left edge and 6 (x 72) is the
		/// camera field after the monitor field.
		/// </summary>
		protected int					m_statusPos			= 0;

		protected GetMonitorIndex		m_currentMonitorIndex;

		public IntuiKeyboardState(IIntuiKeyboardDriver kbdDriver, GetMonitorIndex monitorIndexFuntion)
		{
			m_kbdDriver = kbdDriver;
			m_currentMonitorIndex = monitorIndexFuntion;

			m_state = IntuiState.MainMenu;
		}

		public IntuiState State
		{
			get { return m_state; }
			set
			{
				// PlaybackMenu is refused without replay permission, with no error; setting the
				// current state again causes no redraw.
				if (value == IntuiState.PlaybackMenu && !PlaybackAllowed())
					return;

				if (value != m_state)
				{
					m_state = value;
					DisplayMenu();
				}
			}
		}

		public void DisplayMenu()
		{
			ClearDisplay(0);

			DisplayUpperMenu();
			DisplayLowerMenu();

			DisplayStatus();
		}

		public void DisplayStatus(bool drawMonitorIndex = true)
		{
			ClearDisplay(1);

			// In the locked state only the clear is sent.
			if(m_state != IntuiState.Locked)
			{
				DrawLeftboundStatusString(7, 0, "Monitor    Camera ", false);
				
				int monitorIndex = m_currentMonitorIndex();

				// An index of 0 or below is not drawn, so the monitor field stays empty.
				if (monitorIndex > 0 & drawMonitorIndex)
					AddStatusMonitorIndex( monitorIndex );

				DrawCenteredStatusString(61, 24, "IP Matrix", false);
			};
		}

		public void DisplayStatus_Camera()
		{
			DrawLeftboundStatusString(7, 0, "Monitor    Camera ", false);
			// Blanks four bold cells at the current column, then moves the cursor to column 6 for
			// the camera number.
			DrawLeftboundStatusString((byte)(m_statusPos * 12), 8, "    ", true);

			m_statusPos = 6;
		}

		public void DisplayStatus_Preset(bool store)
		{
			ClearDisplay(1);

			if ( store )
				DrawLeftboundStatusString(7, 0, "Store Preset     ", false);
			else
  				DrawLeftboundStatusString(7, 0, "Go to Preset     ", false);
		}

		public void DisplayStatus_FavoriteAction()
		{
			ClearDisplay(1);
			DrawLeftboundStatusString(7, 0, "Favorite", false);
			DrawCenteredStatusString(61, 24, "IP Matrix", false);
		}

		public void DisplayStatus_ConnectSalvo()
		{
			DrawLeftboundStatusString(7, 0, "Monitor   Sequence", false);
			// Unlike DisplayStatus_Camera, this leaves m_statusPos unchanged.
			DrawLeftboundStatusString((byte)(m_statusPos * 12), 8, "    ", true);
		}

		public void DisplayStatus_EnterPin()
		{
			// Clearing display 1 also resets m_statusPos through ClearDisplay.
			ClearDisplay(1);
		}

		public void DisplayStatus_Reset()
		{
			ClearDisplay(1);
			m_statusPos = 0;
		}

		public void AddStatusDigit(int digit)
		{
			// Example: with m_statusPos 6 the digit goes to x 72 and the next one to x 84.
			DrawLeftboundStatusString((byte)(m_statusPos * 12), 8, digit.ToString(), true);
			++m_statusPos;
		}

		public void AddStatusCharacter(char c)
		{
			DrawLeftboundStatusString((byte)(m_statusPos * 12), 8, c.ToString(), true);
			++m_statusPos;
		}

		public void StatusTab()
		{
			m_statusPos = 6;
		}
		public void StatusCR()
		{
			m_statusPos = 0;
		}
		public void AddStatusMonitorIndex( int monIndex )
		{
			// Pads the index left-aligned to four characters plus spaces, so it overwrites an
			// older index (12 becomes "12" followed by seven spaces), and puts the cursor at
			// column 6.
			DrawLeftboundStatusString(0, 8, string.Format( "{0,-4}     ",  monIndex ), true);
			m_statusPos = 6;
		}

		protected void DisplayUpperMenu()
		{
			// When locked, the menu display shows only the PIN prompt and the status display is
			// cleared.
			if(m_state != IntuiState.Locked)
			{
				DrawLeftboundString(0, "Main Menu", (string)null);
				if (PlaybackAllowed())
				{
					DrawLeftboundString(1, "Playback", c_menu);
				}
				DrawRightboundString(0, "Logout", (string)null);
				DrawRightboundString(1, "Extended", "Functions");
					
				DrawLine(0, 101, 127, 101);
			}
			else
			{
				ClearDisplay(0);
				DrawCenteredString(2, "Enter PIN", null);
				DisplayStatus_Reset();
			};
		}	

		public void DisplayLowerMenu()
		{
			// States without a case, such as Locked, draw no lower labels.
			switch(m_state)
			{
				case IntuiState.MainMenu:
					DrawLeftboundString(3, "Previous", "Layout");
					DrawLeftboundString(4, "Previous", "Monitor");
					DrawLeftboundString(5, "Previous", "Camera");
					DrawLeftboundString(6, "Full", "Screen");

					DrawRightboundString(3, "Next", "Layout");
					DrawRightboundString(4, "Next", "Monitor");
					DrawRightboundString(5, "Next", "Camera");
					DrawRightboundString(6, "FREEZE");

					break;

				case IntuiState.CameraMenu:
					DrawLeftboundString(3, "Show OSD", c_menu);
					DrawLeftboundString(4, "OSD On");
					DrawLeftboundString(5, "OSD Off");

					DrawRightboundString(3, "Store", "Preset");
					DrawRightboundString(4, "AUX On");
					DrawRightboundString(5, "AUX Off");
					DrawRightboundString(6, "FREEZE");

					break;

				case IntuiState.PlaybackMenu:
					DrawLeftboundString(3, "Previous", "Alarm");
					DrawCenteredString(4, "Speed Factor");

					DrawLeftboundString(4, null, "Backward");
					DrawRightboundString(4, null, "Forward");
						
					DrawCenteredString(5, "Single Step");
					DrawLeftboundString(5, null, "Backward");
					DrawLeftboundString(6, "Play", null);
						
					DrawRightboundString(3, "Next", "Alarm");
					DrawRightboundString(5, null, "Forward");
					DrawRightboundString(6, "Pause", null);

					break;

				case IntuiState.ExtendedFunctionsMenu:
					DrawLeftboundString(3, "Show", "Mon ID");
					DrawLeftboundString(4, "Show", "Cam ID");
					DrawLeftboundString(5, "Store", "Favorite");
					DrawLeftboundString(6, "Select", "Favorite");

					DrawRightboundString(3, "PIP", null);
					DrawRightboundString(4, "Camera", "Sequence");
					DrawRightboundString(5, "Audio", "On/Off");
					DrawRightboundString(6, "FREEZE", null);
					break;

				case IntuiState.SpecialFunctionsMenu:
					DrawLeftboundString(3, "Key 1", null);
					DrawLeftboundString(4, "Key 2", null);
					DrawLeftboundString(5, "Key 3", null);
					DrawLeftboundString(6, "Key 4", null);

					DrawRightboundString(3, "Key 5", null);
					DrawRightboundString(4, "Key 6", null);
					DrawRightboundString(5, "Key 7", null);
					DrawRightboundString(6, "Key 8", null);
					break;
			}
		}

		protected void DrawLeftboundString(int gridLine, string line1, string line2 = null)
		{
			DrawLeftboundString(0, (byte)(6 + gridLine * gridHeight), line1, line2);
		}
		protected void DrawLeftboundString(byte x, byte y, string line1, string line2 = null)
		{
			if (line1 != null && line1 !="")
				DrawString(x, y, line1);

			if (line2 != null && line2 != "")
				DrawString(x, (byte)(y + characterHeight), line2);
		}
		protected void DrawRightboundString(int gridLine, string line1, string line2 = null)
		{
			DrawRightboundString(127, (byte)(6 + gridLine * gridHeight), line1, line2);
		}
		protected void DrawRightboundString(byte x, byte y, string line1, string line2 = null)
		{
			if (line1 != null && line1 != "")
			{
				// Text ends at x. Example: "Logout" at x 127 starts at 127 - 36 = 91; text too
				// long to fit is clamped to x 0.
				byte xPos = (byte)System.Math.Max(0, x - line1.Length * characterWidth);
				
				DrawString(xPos, y, line1);
			}

			if (line2 != null && line2 != "")
			{
				byte xPos = (byte)System.Math.Max(0, x - line2.Length * characterWidth);
				DrawString(xPos, (byte)(y + characterHeight), line2);
			}
		}
		protected void DrawCenteredString(int gridLine, string line1, string line2 = null)
		{
			int yPos = 6 + gridLine * (gridHeight);

			if (line1 != null && line1 != "")
			{
				// Centres on x 63: "Enter PIN" has 9 characters, so it starts at 63 - 27 = 36.
				byte xPos = (byte)System.Math.Max(0, 63 - line1.Length * characterWidth / 2);
				
				DrawString(xPos, (byte)yPos, line1);
			}

			if (line2 != null && line2 != "")
			{
				byte xPos = (byte)System.Math.Max(0, 63 - line2.Length * characterWidth / 2);
				DrawString(xPos, (byte)(yPos + characterHeight), line2);
			}
		}

		/// <summary>
		/// Menu-display text, sent with the highlight and bold bytes both zero.
		/// </summary>
		protected void DrawString(byte x, byte y, string text)
		{
			IntuiKeyboardMsg		msg = new IntuiKeyboardMsg(IntuiKeyboardMsg.MsgType.DisplayRenderText);

			msg.Append((byte)0);	// highlighted
			msg.Append((byte)0);	// bold
			msg.Append(x);			// xStart (Left-Boundary)
			msg.Append(y);			// yStart (Top-Boundary)
			msg.AppendStatusDisplayText(text);

			m_kbdDriver.SendMessage(msg);
		}

		protected void DrawLeftboundStatusString(byte x, byte y, string text, bool bold = false)
		{
			IntuiKeyboardMsg		msg = new IntuiKeyboardMsg(IntuiKeyboardMsg.MsgType.StatusDisplayRenderText);

			msg.Append((byte)0);						// highlighted
			// Bold is sent as the flag value 0x02.
			msg.Append((byte)(bold ? 0x02 : 0));		// bold
			msg.Append(x);
			msg.Append(y);
			msg.AppendStatusDisplayText(text);

			m_kbdDriver.SendMessage(msg);
		}
		protected void DrawRightboundStatusString(byte x, byte y, string text, bool bold = false)
		{
			// Bold status text counts as 12 pixels per character and normal text as 6, for right
			// and centre alignment.
			byte characterWidth = (byte)(bold ? 12 : 6);
			IntuiKeyboardMsg		msg = new IntuiKeyboardMsg(IntuiKeyboardMsg.MsgType.StatusDisplayRenderText);

			msg.Append((byte)0);						// highlighted
			msg.Append((byte)(bold ? 0x02 : 0));		// bold
			msg.Append((byte)System.Math.Max(0, x - text.Length * characterWidth));
			msg.Append(y);
			msg.AppendStatusDisplayText(text);

			m_kbdDriver.SendMessage(msg);
		}
		protected void DrawCenteredStatusString(byte x, byte y, string text, bool bold = false)
		{
			byte	characterWidth = (byte)(bold ? 12 : 6);
			IntuiKeyboardMsg		msg = new IntuiKeyboardMsg(IntuiKeyboardMsg.MsgType.StatusDisplayRenderText);

			msg.Append((byte)0);						// highlighted
			msg.Append((byte)(bold ? 0x02 : 0));		// bold
			// Example: "IP Matrix" centred at 61 in normal text starts at 61 - 27 = 34.
			msg.Append((byte)System.Math.Max(0, x - text.Length * characterWidth / 2));
			msg.Append(y);
			msg.AppendStatusDisplayText(text);

			m_kbdDriver.SendMessage(msg);
		}

		protected void ClearDisplayArea(byte xTL, byte yTL, byte xBR, byte yBR)
		{
			IntuiKeyboardMsg		msg = new IntuiKeyboardMsg(IntuiKeyboardMsg.MsgType.DisplayRenderFilledRectangle);

			msg.Append((byte)0);		// Color Index
			msg.Append((byte)0x06);		// Fill Style (Solid)
			msg.Append(xTL);			// xStart (Left-Boundary)
			msg.Append(yTL);			// yStart (Top-Boundary)
			msg.Append(xBR);			// xEnd (Right-Boundary)
			msg.Append(yBR);			// yEnd (Bottom-Boundary)

			m_kbdDriver.SendMessage(msg);
		}

		public void ClearDisplay(int displayIndex)
		{
			IntuiKeyboardMsg msg = new IntuiKeyboardMsg(IntuiKeyboardMsg.MsgType.DisplayClean);

			msg.Append((byte)displayIndex);

			m_kbdDriver.SendMessage(msg);

			// Clearing the status display also restarts the status cursor at column 0.
			if (displayIndex == 1)
				m_statusPos = 0;
		}

		protected void DrawLine(byte xStart, byte yStart, byte xEnd, byte yEnd)
		{
			IntuiKeyboardMsg		msg = new IntuiKeyboardMsg(IntuiKeyboardMsg.MsgType.DisplayRenderFilledRectangle);

			msg.Append((byte)0);		// Color Index
			// With fill style 0x01 this draws an unfilled rectangle, whereas ClearDisplayArea uses
			// 0x06 for a solid one.
			msg.Append((byte)0x01);		// Fill Style (None)
			msg.Append(xStart);			// xStart (Left-Boundary)
			msg.Append(yStart);			// yStart (Top-Boundary)
			msg.Append(xEnd);			// xEnd (Right-Boundary)
			msg.Append(yEnd);			// yEnd (Bottom-Boundary)

			m_kbdDriver.SendMessage(msg);
		}

		protected bool PlaybackAllowed()
		{
			// Playback needs replay support on the monitor wall and the replay bit in the
			// permissions setting, which defaults to 0, so with no setting playback is not
			// allowed.
			if ( MonitorWallCarrier.ReplayIsSupported )
				return ( Config.GetInt32("permissions", 0) & (int)eDBUserPermission.cEDBUPReplay ) > 0;
			else 
				return false;
		}
	}
}
