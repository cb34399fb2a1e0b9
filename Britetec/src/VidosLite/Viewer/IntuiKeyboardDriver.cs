/*
 * Takes keyboard messages, runs them one at a time on a background thread, and turns key presses
 * and joystick moves into calls on the IP matrix controller. IntuiKeyboardState draws the
 * keyboard's menus and status through SendMessage. OnKeyboardEvent either starts an asynchronous
 * Process call or queues the message, and CmdCompleted starts the next queued one, so Process
 * never runs twice at once. Each message goes to the locker first, and only messages it does not
 * take are handled here. Digit keys build a number in m_integerCounter; command-picking keys leave
 * a pending message in m_currentMessage, which the command key fills and dispatches, and all of
 * this works only while terminal mode is on.
 */
namespace Britetec.VidosLite.Viewer
{
	using System;
	using System.Collections.Generic;

	internal class IntuiKeyboardDriver : IIntuiKeyboardDriver
	{
		/// <summary>
		/// Guards m_kbMessages and m_asyncResult, which OnKeyboardEvent and the completion callback
		/// use from different threads.
		/// </summary>
		private readonly object								m_synchObject				= new object();

		/// <summary>
		/// Holds messages that arrived while a Process call was running; CmdCompleted drains them
		/// in arrival order.
		/// </summary>
		private readonly LinkedList<IntuiKeyboardMsg>		m_kbMessages				= new LinkedList<IntuiKeyboardMsg>();

		/// <summary>
		/// Non-null exactly while a Process call is in flight, and it is the only thing that
		/// decides between starting a call and queueing.
		/// </summary>
		private IAsyncResult								m_asyncResult;
		private readonly Action<IntuiKeyboardMsg>			m_kbMsgActionDelegate;

		protected IPMatrixController						m_ipMatrixController		= null;
		private readonly IntuiWorkstationMsgSender			m_msgSender;

		private IntuiKeyboardState							m_kbdState;
		protected IntuiKeyboardLocker						m_locker					= null;
		protected MatrixState								m_matrixState;

		/// <summary>
		/// Collects the digits typed on the keypad, at most four per number.
		/// </summary>
		protected DigitCounter			m_integerCounter;
		/// <summary>
		/// Holds a command that is waiting for its numeric values; when it is null, a typed number
		/// means a camera for the current monitor.
		/// </summary>
		protected IPMatrixController.Message		m_currentMessage;

		/// <summary>
		/// Code of the last key press handled in terminal mode, so that a following key code 0 can
		/// tell which key came before it.
		/// </summary>
		protected byte						m_prevKeyCode				= 0;

		private const int					c_panTiltFactor 			= 2184;
		private const int					c_zoomFactor 				= 4681;
		private const int					c_irisSpeed 				= 8000;
		private const int					c_focusSpeed 				= 8000;

		/// <summary>
		/// Time of the first press and the press count for the preset key; a third press within
		/// five seconds of the first turns the preset command into a store.
		/// </summary>
		private DateTime	m_previousFirstShotSystemTime = DateTime.MinValue;
		private int			m_shotCount = 0;

		public IntuiKeyboardDriver(IntuiWorkstationMsgSender msgSender, IPMatrixController ipMatrixController)
		{
			m_msgSender				= msgSender;
			m_ipMatrixController	= ipMatrixController;

			m_kbMsgActionDelegate	= new Action<IntuiKeyboardMsg>(Process);
			m_asyncResult			= null;

			// The state calls the controller's GetCurrentMonitorIndex through this delegate each
			// time it redraws the status line.
			m_kbdState				= new IntuiKeyboardState(this, new IntuiKeyboardState.GetMonitorIndex(m_ipMatrixController.GetCurrentMonitorIndex));
			m_locker				= new IntuiKeyboardLocker(m_kbdState, m_msgSender);
			m_matrixState			= new MatrixState();
			m_integerCounter		= new DigitCounter();
			m_currentMessage		= null;

			// Activated and locked before the constructor returns, so the keyboard starts in its
			// locked state.
			m_locker.Activate();
			m_locker.Lock();
		}

		/// <summary>
		/// Index of the sender's keyboard handler, or -1 when the sender or its handler is null; it
		/// is passed with every PTZ message.
		/// </summary>
		private int IndexZeroBased
		{
			get
			{
				if ( m_msgSender != null )
				{
					if ( m_msgSender.IntuiKbdHandler != null )
						return m_msgSender.IntuiKbdHandler.IndexZeroBased;
				}
				
				return -1;
			}
		}

		public void OnKeyboardEvent(IntuiKeyboardMsg msg)
		{
			// Null messages are dropped before the lock is taken.
			if (msg == null)
				return;

			lock (m_synchObject)
			{
				// If no Process call is running, one is started on the thread pool with
				// CmdCompleted as its callback; otherwise the message is queued, which keeps calls
				// serial and in order.
				if (m_asyncResult == null)
				{
					m_asyncResult = m_kbMsgActionDelegate.BeginInvoke(msg, CmdCompleted, null);
				}
				else
				{
					m_kbMessages.AddLast(msg);
				}
			}
		}

		public void OnResponse(IntuiKeyboardMsg msg)
		{
			// Only signals the sender's response event; the content of the message is not read.
			m_msgSender.ResponseEvent.Set();
		}

		protected void OnToggleFullscreen()
		{
			// Sends 2 when PiP is on, else 1 when fullscreen is on, else 0; MatrixState never lets
			// both flags be on together.
			m_ipMatrixController.OnToggleFullscreen((byte) (m_matrixState.PipOn ? 2 : (m_matrixState.FullscreenOn ? 1 : 0)));
		}				

		/// <summary>
		/// Runs on the pool thread when a Process call ends. Under the lock it starts the next
		/// queued message, or clears m_asyncResult so that the next event starts processing itself.
		/// </summary>
		private void CmdCompleted(IAsyncResult asResult)
		{
			lock (m_synchObject)
			{
				if (m_kbMessages.Count > 0)
				{
					IntuiKeyboardMsg msg = m_kbMessages.First.Value;
					m_kbMessages.RemoveFirst();

					m_asyncResult = m_kbMsgActionDelegate.BeginInvoke(msg, CmdCompleted, null);
				}
				else
				{
					m_asyncResult = null;
				}
			}
		}

		private void Process(IntuiKeyboardMsg kbMsg)
		{
			// The locker sees every message first; the switch handles only messages for which its
			// Process returns false.
			if (!m_locker.Process(kbMsg))
			{
				switch (kbMsg.MessageId)
				{
					case IntuiKeyboardMsg.MsgType.KeyPress:
						if (m_msgSender.TerminalMode)
						{
							const int index = 0;

							byte keyCode = kbMsg.GetDataByte(index);
							int digit = -1;

							// Codes 0 to 14 act differently in each menu state; codes 3 and 10
							// have no branch and do nothing.
							if (keyCode < 15)
							{
								if (keyCode == 0)
								{
									// After key 5 or 12 in the main menu, code 0 redraws the
									// current monitor index on the status line.
									if ((m_prevKeyCode == 5 || m_prevKeyCode == 12) &&
										m_kbdState.State == IntuiKeyboardState.IntuiState.MainMenu)
									{
										m_kbdState.AddStatusMonitorIndex(m_ipMatrixController.GetCurrentMonitorIndex());
									}
									else if (m_prevKeyCode == 40 || m_prevKeyCode == 41 || m_prevKeyCode == 35 || m_prevKeyCode == 36)
									{
										// After a focus or iris key, code 0 sends a PTZ message
										// whose five values are all zero, replacing the non-zero
										// value those keys sent.
										IPMatrixController.Message msg = new IPMatrixController.Message((uint)PtzifControlMessages.SEL_CMD_PTZ, 5);
										msg.AddData(0);
										msg.AddData(0);
										msg.AddData(0);
										msg.AddData(0);
										msg.AddData(0);

										m_ipMatrixController.OnPTZIF(IndexZeroBased, msg);
									}
								}
								else if (keyCode == 1)
								{
									m_kbdState.State = IntuiKeyboardState.IntuiState.MainMenu;
								}
								else if (keyCode == 2)
								{
									m_kbdState.State = IntuiKeyboardState.IntuiState.PlaybackMenu;
								}
								else if (keyCode == 4)
								{
									// This key, like 5, 6, 7, 11, 12 and 13 below, does nothing in
									// CameraMenu or SpecialFunctionsMenu, since those states have
									// no case.
									switch (m_kbdState.State)
									{
										case IntuiKeyboardState.IntuiState.MainMenu:
											m_ipMatrixController.OnStepToNextLayout(1);
											break;

										case IntuiKeyboardState.IntuiState.PlaybackMenu:
											m_ipMatrixController.PlaybackSkipAlarm(-1);
											break;

										case IntuiKeyboardState.IntuiState.ExtendedFunctionsMenu:
											m_ipMatrixController.OnShowInfoOverlay(1);
											break;
									}
								}
								else if (keyCode == 5)
								{
									switch (m_kbdState.State)
									{
										case IntuiKeyboardState.IntuiState.MainMenu:
											m_ipMatrixController.OnMoveHighlight('-');
											break;

										case IntuiKeyboardState.IntuiState.PlaybackMenu:
											m_ipMatrixController.ChangePlaybackSpeed(-2);
											break;

										case IntuiKeyboardState.IntuiState.ExtendedFunctionsMenu:
											m_ipMatrixController.OnShowInfoOverlay(2);
											break;
									}
								}
								else if (keyCode == 6)
								{
									switch (m_kbdState.State)
									{
										case IntuiKeyboardState.IntuiState.MainMenu:
											m_ipMatrixController.OnStepToNextCamera(1);
											m_kbdState.DisplayStatus_Camera();
											break;

										case IntuiKeyboardState.IntuiState.PlaybackMenu:
											m_ipMatrixController.PlaybackStep(-1);
											break;

										case IntuiKeyboardState.IntuiState.ExtendedFunctionsMenu:
											m_kbdState.DisplayStatus_FavoriteAction();
											// Leaves a pending command created with 1; the digits
											// and the command key then add its number and dispatch
											// it.
											m_currentMessage = new IPMatrixController.Message((uint)IPMatrixController.SelCmdType.SEL_FAVORITE_STORE, 1);
											break;
									}
								}
								else if (keyCode == 7)
								{
									switch (m_kbdState.State)
									{
										case IntuiKeyboardState.IntuiState.MainMenu:
											m_matrixState.ToggleFullscreen();
											OnToggleFullscreen();
											break;

										case IntuiKeyboardState.IntuiState.PlaybackMenu:
											m_ipMatrixController.SetPlaybackSpeed(100);
											break;

										case IntuiKeyboardState.IntuiState.ExtendedFunctionsMenu:
											m_kbdState.DisplayStatus_FavoriteAction();
											m_currentMessage = new IPMatrixController.Message((uint)IPMatrixController.SelCmdType.SEL_FAVORITE, 1);
											break;
									}
								}
								else if (keyCode == 8) // on key press LOGOUT
								{
									m_locker.Lock(); // goto LOGOUT state and display PASSWORD menu
									m_kbdState.DisplayStatus_EnterPin();
								}
								else if (keyCode == 9)
								{
									m_kbdState.State = IntuiKeyboardState.IntuiState.ExtendedFunctionsMenu;
								}
								else if (keyCode == 11)
								{
									switch (m_kbdState.State)
									{
										case IntuiKeyboardState.IntuiState.MainMenu:
											m_ipMatrixController.OnStepToNextLayout(2);
											break;

										case IntuiKeyboardState.IntuiState.PlaybackMenu:
											m_ipMatrixController.PlaybackSkipAlarm(1);
											break;

										case IntuiKeyboardState.IntuiState.ExtendedFunctionsMenu:
											m_matrixState.TogglePip();
											OnToggleFullscreen();
											break;
									}
								}
								else if (keyCode == 12)
								{
									switch (m_kbdState.State)
									{
										case IntuiKeyboardState.IntuiState.MainMenu:
											m_ipMatrixController.OnMoveHighlight('+');
											break;
												
										case IntuiKeyboardState.IntuiState.PlaybackMenu:
											m_ipMatrixController.ChangePlaybackSpeed(2);
											break;

										case IntuiKeyboardState.IntuiState.ExtendedFunctionsMenu:
											m_currentMessage = new IPMatrixController.Message((uint)IPMatrixController.SelCmdType.SEL_CONNECT_SALVO, 1);
											m_kbdState.DisplayStatus_ConnectSalvo();
											break;
									}
								}
								else if (keyCode == 13)
								{
									switch (m_kbdState.State)
									{
										case IntuiKeyboardState.IntuiState.MainMenu:
											m_ipMatrixController.OnStepToNextCamera(2);
											m_kbdState.DisplayStatus_Camera();
											break;
												
										case IntuiKeyboardState.IntuiState.PlaybackMenu:
											m_ipMatrixController.PlaybackStep(1);
											break;

										case IntuiKeyboardState.IntuiState.ExtendedFunctionsMenu:
											m_msgSender.IntuiKbdHandler.ToggleMute();
											m_ipMatrixController.OnMuteAudio();
											break;
									}
								}
								else if (keyCode == 14)
								{
									switch (m_kbdState.State)
									{
										case IntuiKeyboardState.IntuiState.PlaybackMenu:
											m_ipMatrixController.StopPlayback();
											break;

										default:
											m_msgSender.IntuiKbdHandler.ToggleFreeze();
											m_ipMatrixController.OnToggleFreeze();
											break;
									}
								}
							}
							else if (keyCode == 34) //  on key press ’(clear)’
							{
								// Clear redraws the status line and drops both the typed digits
								// and any pending command.
								m_kbdState.DisplayStatus(true);
								Reset();
							}
							else if (keyCode >= 48 && keyCode <= 57) // on key presses ’0-9’
							{
								// The first digit of a plain camera number clears the old status
								// first.
								if (m_integerCounter.Count == 0 && m_currentMessage == null)
									m_kbdState.DisplayStatus(true);

								// Digits after the fourth are ignored. Example: key 53 gives digit
								// 5, which is added to the counter and drawn at the next status
								// position.
								if (m_integerCounter.Count < 4)
								{
									digit = keyCode - 48; 
									m_integerCounter.AddDigit(digit);
									m_kbdState.AddStatusDigit(digit);
								}
							}
							else if (keyCode == 38)// on key press '(command)' 
							{
								// With a pending command, the typed number becomes its next value,
								// and once the command is complete it is dispatched.
								if (m_currentMessage != null)
								{
									if (!m_currentMessage.IsComplete())
										m_currentMessage.AddData(m_integerCounter.Int);

									if (m_currentMessage.IsComplete())
									{
										DispatchMessage(m_currentMessage);
										
										// A completed highlight command chains to a favorite-data
										// command that waits for the next number; a completed
										// preset command redraws the status line before being
										// dropped.
										if (m_currentMessage.ActionId == (uint)IPMatrixController.SelCmdType.SEL_HIGHLIGHT)
											m_currentMessage = new IPMatrixController.Message((uint)IPMatrixController.SelCmdType.SEL_FAVORITE_DATA, 1);
										else
										{
											if (m_currentMessage.ActionId == (uint)IPMatrixController.SelCmdType.SEL_PRESET)
												m_kbdState.DisplayStatus(true);

											m_currentMessage = null;
										}
									}


									// Moves the status cursor to the camera column for the next
									// entry.
									m_kbdState.StatusTab();
								}
								else if (m_integerCounter.Int > -1)
								{
									// Typing 0 three times (Int 0, Count 3) clears all matrix
									// monitors; a single 0 still goes to OnConnectCameraToMonitor.
									if (m_integerCounter.Int == 0 && m_integerCounter.Count == 3)
									{
										m_ipMatrixController.ClearAllIpMatrixMonitors();
									}
									else
									{
										// Without a pending command, the typed number is sent as a
										// one-value camera connect for the current monitor, and
										// nothing stays pending.
										m_currentMessage = new IPMatrixController.Message((uint)IPMatrixController.SelCmdType.SEL_MON_CAM, 1);
										m_currentMessage.AddData(m_integerCounter.Int);

										m_ipMatrixController.OnConnectCameraToMonitor(m_currentMessage);
										m_currentMessage = null;
									}

									m_kbdState.StatusTab();
								}

								// The counter is emptied after every command key, whether or not
								// anything was sent.
								m_integerCounter.Reset();
							}
							else if (keyCode == 32) // on key press '<' 
							{
								m_kbdState.DisplayStatus(false);
								m_kbdState.StatusCR();
								// The pending command's ActionId here, as for the preset key, is
								// the key code itself.
								m_currentMessage = new IPMatrixController.Message(keyCode, 1);
							}
							else if (keyCode == 37) // on key press ‘A’ => Autotracking (not supported!)
							{
							}
							else if (keyCode == 39 ) // on key press ‘C’ => presets
							{
								DateTime now = DateTime.Now;

								// The count restarts when more than 5 s have passed since the
								// first press, or when the pending command is missing or came from
								// another key. Example: three presses within 5 s give counts 1, 2
								// and 3, and the third sets store.
								if ((now - m_previousFirstShotSystemTime).TotalSeconds > 5.0)
									m_shotCount = 1;
								else if (m_currentMessage == null)
									m_shotCount = 1;
								else if (m_currentMessage.ActionId == keyCode)
									++m_shotCount;
								else
									m_shotCount = 1;

								if (m_shotCount == 1)
									m_previousFirstShotSystemTime = now;

								// Reset clears m_currentMessage only after the checks above have
								// read it; the new preset command is created below so that the
								// next press can match it.
								Reset();

								bool store = m_shotCount > 2;

								m_kbdState.DisplayStatus_Preset(store);
								m_kbdState.StatusCR();

								m_currentMessage = new IPMatrixController.Message(keyCode, 2);
								// Its first value is the store flag; the preset number typed next
								// is added when the command key is pressed.
								m_currentMessage.AddData(store ? 1 : 0);
							}
							else if (keyCode == 40) // on key press ‘D’
							{
								IPMatrixController.Message msg = new IPMatrixController.Message((uint)PtzifControlMessages.SEL_CMD_PTZ, 5);
								msg.AddData(0);
								msg.AddData(0);
								msg.AddData(0);
								msg.AddData(0);
								// Keys D and E put plus or minus c_focusSpeed into the fifth PTZ
								// value, and the iris keys put plus or minus c_irisSpeed into the
								// fourth.
								msg.AddData(c_focusSpeed);

								m_ipMatrixController.OnPTZIF(IndexZeroBased, msg);
							}
							else if (keyCode == 41) // on key press ‘E’
							{
								IPMatrixController.Message msg = new IPMatrixController.Message((uint)PtzifControlMessages.SEL_CMD_PTZ, 5);
								msg.AddData(0);
								msg.AddData(0);
								msg.AddData(0);
								msg.AddData(0);
								msg.AddData(-c_focusSpeed);

								m_ipMatrixController.OnPTZIF(IndexZeroBased, msg);
							}
							else if (keyCode == 35) //  on key press ’otc(iris open)’
							{
								Console.Write("Iris open ");

								IPMatrixController.Message msg = new IPMatrixController.Message((uint)PtzifControlMessages.SEL_CMD_PTZ, 5);
								msg.AddData(0);
								msg.AddData(0);
								msg.AddData(0);
								msg.AddData(c_irisSpeed);
								msg.AddData(0);

								m_ipMatrixController.OnPTZIF(IndexZeroBased, msg);
							}
							else if (keyCode == 36) //  on key press ’otc(iris close)’
							{
								Console.Write("Iris close ");

								IPMatrixController.Message msg = new IPMatrixController.Message((uint)PtzifControlMessages.SEL_CMD_PTZ, 5);
								msg.AddData(0);
								msg.AddData(0);
								msg.AddData(0);
								msg.AddData(-c_irisSpeed);
								msg.AddData(0);

								m_ipMatrixController.OnPTZIF(IndexZeroBased, msg);
							}

							// Recorded after every key press, handled or not, for the code-0
							// checks above.
							m_prevKeyCode = keyCode;
						}

						break;

					case IntuiKeyboardMsg.MsgType.JoystickMovement:
						if (m_msgSender.TerminalMode)
						{
							const int index = 0;

							// Pan is negated after decoding. Example: raw bytes 0x85, 0x03 and
							// 0x00 give pan 5, tilt 3 and zoom 0, sent as 10920, 6552 and 0.
							int panSpeed = -JstCalcValue(kbMsg.GetDataByte(index + 0));
							int tiltSpeed = JstCalcValue(kbMsg.GetDataByte(index + 1));
							int zoomSpeed = JstCalcValue(kbMsg.GetDataByte(index + 2));

							IPMatrixController.Message msg = new IPMatrixController.Message((uint)PtzifControlMessages.SEL_CMD_PTZ, 5);
							msg.AddData(panSpeed * c_panTiltFactor);
							msg.AddData(tiltSpeed * c_panTiltFactor);
							msg.AddData(zoomSpeed * c_zoomFactor);
							msg.AddData(0);
							msg.AddData(0);

							m_ipMatrixController.OnPTZIF(IndexZeroBased, msg);
						}

						break;

					case IntuiKeyboardMsg.MsgType.TerminalModeEntered:
						// Entering terminal mode draws the full menu; the key and joystick
						// branches above stay inactive until this flag is set.
						m_msgSender.TerminalMode = true;
						m_kbdState.DisplayMenu();
						break;

					case IntuiKeyboardMsg.MsgType.TerminalModeExited:
						m_msgSender.TerminalMode = false;
						break;
				}
			}
		}

		/// <summary>
		/// Drops the typed number and any pending command, and leaves the status display as it is.
		/// </summary>
		protected void Reset()
		{
			m_integerCounter.Reset();
			m_currentMessage = null;
		}

		/// <summary>
		/// Routes a completed command by its ActionId; any ActionId without a case is ignored.
		/// </summary>
		protected void DispatchMessage(IPMatrixController.Message msg)
		{
			switch (msg.ActionId)
			{
					case (uint)IPMatrixController.SelCmdType.SEL_FAVORITE_STORE:
					case (uint)IPMatrixController.SelCmdType.SEL_FAVORITE:
						m_ipMatrixController.OnFavoriteAction(msg);
						break;

					case (uint)IPMatrixController.SelCmdType.SEL_CONNECT_SALVO:
						m_ipMatrixController.OnConnectSalvoToMonitor(msg);
						break;

					case (uint)IPMatrixController.SelCmdType.SEL_FAVORITE_DATA:
						m_ipMatrixController.OnConnectCameraToMonitor(m_currentMessage);
						break;
				
					case (uint)IPMatrixController.SelCmdType.SEL_HIGHLIGHT:
						m_ipMatrixController.OnSetHighlight(msg);	
						break;

					case (uint)IPMatrixController.SelCmdType.SEL_PRESET:
						m_ipMatrixController.OnSetPreset( msg );
						break;
			}
		}

		/// <summary>
		/// Decodes a sign-magnitude byte: bit 7 is the sign and the low seven bits are the size, so
		/// results run from -127 to 127, and 0x80 gives 0.
		/// </summary>
		private static int JstCalcValue(byte rawValue)
		{
			int	sign = (rawValue & 0x80) > 0 ? -1 : 1;
			int	val  = rawValue & 0x7F;

			return sign * val;
		}

		/// <summary>
		/// IntuiKeyboardState sends every one of its display commands through this method.
		/// </summary>
		public void SendMessage(IntuiKeyboardMsg msg)
		{
			m_msgSender.Send(msg);
		}

		public void UpdateKeyboardPassword() 
		{
			if ( m_locker != null )
				m_locker.UpdatePassword();
		}
		public void UpdateKeyboardTimeout() 
		{
			if ( m_locker != null )
				m_locker.UpdateTimeout();
		}

		/// <summary>
		/// Local record of the display mode, used to compute the code passed by OnToggleFullscreen.
		/// </summary>
		public class MatrixState
		{
			private bool m_FullscreenOn;
			private bool m_PipOn;
			private bool m_PlaybackOn;

			// constructor
			public MatrixState()
			{
				m_FullscreenOn = false;
				m_PipOn = false;
				m_PlaybackOn = false;
			}

			// accessors
			public bool FullscreenOn { get { return m_FullscreenOn; } }
			public bool PipOn { get { return m_PipOn; } }
			public bool PlaybackOn { get { return m_PlaybackOn; } }

			// mutators
			public void ToggleFullscreen()
			{
				// Turning fullscreen on forces PiP off, and TogglePip does the reverse, so the two
				// flags are never on together.
				m_FullscreenOn = !m_FullscreenOn;
				if (m_FullscreenOn) m_PipOn = false;
			}
			public void TogglePip()
			{
				m_PipOn = !m_PipOn;
				if (m_PipOn) m_FullscreenOn = false;
			}
			public void FullscreenOff()
			{
				m_FullscreenOn = false;
				m_PipOn = false;
			}
		}
	}
}
