/*
 * Turns keyboard key codes into IP-matrix controller calls, working with either a physical
 * keyboard handler or a client emulator, depending on which constructor was used. SendEvent reads
 * the first character of each code. 'K' codes are key presses, mapped to logical values through
 * the base-class layout. 'S' codes set speed, 'D' codes step playback or move the highlight, and
 * 'J' codes are joystick PTZ, focus or iris moves. Multi-key actions open a pending message in
 * m_currentMessage. That message collects the digits typed into m_integerCounter and is dispatched
 * once enter completes it; clear or Reset drops it. The nested KeyboardState holds the
 * fullscreen/PiP, focus/iris and playback toggles that decide how later keys are read, and shows
 * them on LEDs when a hardware handler is present.
 */
using System;

namespace Britetec.VidosLite.Viewer
{
	//
	// Helper fuer Tastaturverarbeitung in Monitorwand (IP-Matrix)
	//
	public class DczInputSequence : KeyCodeReceiver
	{
		// Tastaturbedienung kann zwischen physischer Tastatur und Emulator im Client umgeschaltet werden.
		// Je nachdem wird ein DCZKeyboardHandler oder Emulator uebergeben. Ein Zugriff auf
		// MonitorWallCarrier.Keyboard kann bei Mehrmonitorbetrieb nicht angewandt werden.
		protected DczKeyboardHandler m_dczKeyboardHandler = null;
		protected DczKeyboardEmulator m_dczKeyboardEmulator = null;
		protected IPMatrixController m_matrixController = null;
		/// <summary>
		/// Shared toggle state, built from whichever device the constructor received, so its LED
		/// updates reach only a hardware handler.
		/// </summary>
		protected KeyboardState m_keyboardState = null;
		/// <summary>
		/// Collects the digits from keys 0–9. SendEvent treats an Int of -1 as "no number entered".
		/// </summary>
		protected DigitCounter  m_integerCounter = null;
		/// <summary>
		/// Pending multi-key action that waits for its number and the enter key; null when none is
		/// open.
		/// </summary>
		protected IPMatrixController.Message m_currentMessage = null;

		/// <summary>
		/// Counts presses of key 32 that are at most 5 seconds apart; the third press arms the
		/// pending message. The time field holds the previous press, starting at MinValue so the
		/// first press always restarts the count.
		/// </summary>
		private int m_flipKeyboardCount = 0;
		private DateTime m_flipKeyboardSystemTime = DateTime.MinValue;
		/// <summary>
		/// Same triple-press counter and timestamp, used for key 39 (store salvo).
		/// </summary>
		private int m_storePresetCount = 0;
		private DateTime m_storePresetSystemTime = DateTime.MinValue;

		/// <summary>
		/// Integer division gives 4681, so a full joystick value of 14 becomes 65534.
		/// </summary>
		private const int c_ptzFactor  = 65535/14; // 16 Bit (0... 65535) dividiert durch physische Auflösung der Tastatur (0... 14)
		/// <summary>
		/// Integer division gives 109, so a value of 600 becomes 65400; the focus factor is the
		/// same.
		/// </summary>
		private const int c_irisFactor = 65535/601; // 16 Bit (0... 65535) dividiert durch Schritte
		private const int c_focusFactor = 65535/601;

		//
		// implementierung der Trivialperipherie in ABC Klasse
		//
		public DczInputSequence(DczKeyboardHandler keyboardHandler, IPMatrixController ipMatrixController)
		{
			// The same handler is passed to KeyboardState so it can drive the focus, iris and
			// playback LEDs.
			m_dczKeyboardHandler = keyboardHandler;
			m_keyboardState = new KeyboardState(keyboardHandler);
			m_matrixController = ipMatrixController;
			m_integerCounter = new DigitCounter();
			m_currentMessage = null;
		}

		// Overload mit Emulator
		public DczInputSequence(DczKeyboardEmulator keyboardEmulator, IPMatrixController ipMatrixController)
		{
			m_dczKeyboardEmulator = keyboardEmulator;
			m_keyboardState = new KeyboardState(keyboardEmulator);
			m_matrixController = ipMatrixController;
			m_integerCounter = new DigitCounter();
			m_currentMessage = null;
		}

		/// <summary>
		/// Index passed to OnPTZIF; -1 when running with the emulator, because only the handler
		/// supplies one.
		/// </summary>
		int IndexZeroBased 
		{
			get
			{
				if (m_dczKeyboardHandler!=null)
					return m_dczKeyboardHandler.IndexZeroBased;
				else
					return -1;
			}
		}

		/// <summary>
		/// Turns playback off in both the local state and the controller, and only if it is on.
		/// Used before connect and highlight actions.
		/// </summary>
		void StopPlayback()
		{
			if (m_keyboardState.PlaybackOn)
			{
				m_keyboardState.TogglePlayback();
				m_matrixController.StopPlayback();
			}
		}

		void OnToggleFullscreen()
		{
			// Mode byte: 2 for PiP, 1 for fullscreen, 0 for neither. KeyboardState never has both
			// flags set, so the order of the tests does not matter.
			m_matrixController.OnToggleFullscreen((byte)(m_keyboardState.PipOn ? 2 : (m_keyboardState.FullscreenOn ? 1 : 0) ));
		}

		/// <summary>
		/// Precondition: keyCode is non-empty, since its first character is read before any length
		/// check. The result is true for every code.
		/// </summary>
		public override bool SendEvent(string keyCode)
		{
			switch (keyCode[0])
			{
				//Bedienaktion empfangen
				case 'K':
					// Codes have the form K, a sign and a two-digit hardware index, for example
					// K+66. Only '+' codes lead to any action.
					if (keyCode.Length == 4)
					{
						// Maps the hardware index through the current layout, so an upside-down
						// keyboard yields the same logical keys.
						int value = KeyCodeToValue(keyCode);

						if (keyCode[1] == '+')
						{
							if (value == 13)          m_matrixController.OnShowInfoOverlay(eInfoOverlayMode.INFO_OVERLAY_CAMERA);
							else if (value == 14)     m_matrixController.OnShowInfoOverlay(eInfoOverlayMode.INFO_OVERLAY_SALVO);
							else if (value == 15 || value == 16) // fav- and mode shift
							{
								// Closes any open message first, which puts its LED back from
								// blinking to on, before the shift/fav message replaces it.
								Reset();
								m_currentMessage = new IPMatrixController.Message((uint)value, 1); // aggregieren bis keycode K+66 ausgewertet wird
								if (m_dczKeyboardHandler != null)
									m_dczKeyboardHandler.SetLedState(m_currentMessage.ActionId.ToString(), DczKeyboardHandler.LedState.Blinking);
							}
							else if (value == 17)
							{
								if (m_dczKeyboardHandler != null)
									m_dczKeyboardHandler.ToggleMute();
								if (m_dczKeyboardEmulator != null)
									m_dczKeyboardEmulator.ToggleMute();                                
								m_matrixController.OnMuteAudio();
							}
							else if (value == 31)       m_matrixController.OnSetRecording();
							else if (value == 32)
							{
								DateTime systemTimeNow = DateTime.Now;
								// Example: presses at 0 s, 3 s and 7 s count 1, 2, 3 and arm the
								// message, while a gap of 6 s restarts the count at 1. After the
								// third press the count returns to 0.
								TimeSpan difference = systemTimeNow - m_flipKeyboardSystemTime;
								m_flipKeyboardSystemTime = systemTimeNow;

								if (difference > TimeSpan.FromSeconds(5))
									m_flipKeyboardCount = 0;

								++m_flipKeyboardCount;
								if (m_flipKeyboardCount == 3)
								{
									m_flipKeyboardCount = 0;
									m_currentMessage = new IPMatrixController.Message((uint)value, 1); // aggregieren bis keycode K+66 ausgewertet wird
									if (m_dczKeyboardHandler != null)
										m_dczKeyboardHandler.SetLedState(m_currentMessage.ActionId.ToString(), DczKeyboardHandler.LedState.Blinking);
								}
							}
							else if (value == 38) // store cam
							{
								// store an einzelnen Set (Data[0]=0) per Nummerneingabe
								m_currentMessage = new IPMatrixController.Message((uint)value, 2); // zwei Parameter: CamSet und Number
								m_currentMessage.AddData(0); // CamSetID is ignored by the Server
								if (m_dczKeyboardHandler != null)
									m_dczKeyboardHandler.SetLedState(m_currentMessage.ActionId.ToString(), DczKeyboardHandler.LedState.Blinking);
							}
							else if (value == 39) // store salvo
							{
								// Same 5-second triple-press rule as key 32. Here the armed
								// message is a two-item store message with CamSet 1 already added.
								DateTime systemTimeNow = DateTime.Now;
								TimeSpan difference = systemTimeNow - m_storePresetSystemTime;
								m_storePresetSystemTime = systemTimeNow;

								if (difference > TimeSpan.FromSeconds(5))
									m_storePresetCount = 0;

								++m_storePresetCount;
								if (m_storePresetCount == 3)
								{
									m_storePresetCount = 0;
									// store an einzelnen Set (Data[0]=1) per Nummerneingabe
									m_currentMessage = new IPMatrixController.Message((uint)value, 2); // zwei Parameter: CamSet und Number
									m_currentMessage.AddData(1); // CamSetID is ignored by the Server
									if (m_dczKeyboardHandler != null)
										m_dczKeyboardHandler.SetLedState(m_currentMessage.ActionId.ToString(), DczKeyboardHandler.LedState.Blinking);
								}                                
							}
							else if (value == 41)       m_keyboardState.TogglePlayback();
							else if (value == 42) // connect cam lane
							{
								m_currentMessage = new IPMatrixController.Message((uint)value, 1); // aggregieren bis keycode K+66 ausgewertet wird
								if (m_dczKeyboardHandler != null)
									m_dczKeyboardHandler.SetLedState(m_currentMessage.ActionId.ToString(), DczKeyboardHandler.LedState.Blinking);
							}
							else if (value == 48)       m_matrixController.OnStepToNextCamera(2);
							else if (value == 49)       m_keyboardState.ToggleFocus();
							else if (value == 51)       // auto key
							{
								// The auto key, like the mon key below, first leaves fullscreen or
								// PiP if either is on. Only otherwise does it step the layout, by
								// 1 here and by 2 for mon.
								if (m_keyboardState.FullscreenOn || m_keyboardState.PipOn)
								{
									m_keyboardState.FullscreenOff();
									OnToggleFullscreen();
								}
								else
									m_matrixController.OnStepToNextLayout(1);
							}
							else if (value == 52)       // mon key
							{
								if (m_keyboardState.FullscreenOn || m_keyboardState.PipOn)
								{
									m_keyboardState.FullscreenOff();
									OnToggleFullscreen();
								}
								else
									m_matrixController.OnStepToNextLayout(2);
							}
							else if (value == 58)       m_matrixController.OnStepToNextCamera(1);
							else if (value == 59)       m_keyboardState.ToggleIris();
							else if (value == 61)
							{
								m_keyboardState.ToggleFullscreen();
								OnToggleFullscreen();
							}
							else if (value == 62)
							{
								m_keyboardState.TogglePip();
								OnToggleFullscreen();
							}
							else if (value == 64) // clear key
							{
								// Clear with no open message and no digits is forwarded as a PTZ
								// Cancel. In every case the digits and any pending message are
								// dropped.
								if ((m_currentMessage == null) && (m_integerCounter.Int == -1))
									m_matrixController.NotifyPTZKeyboardEvent(PTZKeyboardEventEnum.Cancel);

								Reset();
							}
							else if (value == 66) // enter
							{
								//
								// Auswertung
								//

								if (m_currentMessage != null)
								{
									// Nummer nachtragen
									if (!m_currentMessage.IsComplete())
										m_currentMessage.AddData(m_integerCounter.Int);

									// Auswertung
									if (m_currentMessage.IsComplete())
									{
										// Only a complete message is dispatched. For example,
										// store cam starts with two expected items and CamSet 0
										// already added, so the number added on enter fills the
										// second item. An incomplete message stays open.
										if (m_dczKeyboardHandler != null)
											m_dczKeyboardHandler.SetLedState(m_currentMessage.ActionId.ToString(), DczKeyboardHandler.LedState.On);

										DispatchMessage(m_currentMessage);

										// Closing the message lets the next enter fall into the
										// bare-number branch.
										m_currentMessage = null;
									}
								}
								else if (m_integerCounter.Int > -1)
								{
									// Zahleneingabe vor "Calling camera" bzw. "Calling favorite"
									if ((m_integerCounter.Int==0) && (m_integerCounter.Count==3))
										m_matrixController.ClearAllIpMatrixMonitors();
									else
									{
										// A bare number followed by enter calls a camera. The
										// number is wrapped in a one-item message with action 68
										// and sent straight to the controller. The exception is
										// Int 0 with Count 3, for example 000, which clears all
										// monitors instead.
										m_currentMessage = new IPMatrixController.Message((uint)68, 1);
										m_currentMessage.AddData(m_integerCounter.Int); // preset mit diesen (inkl Cam)daten wird ausgewertet
										m_matrixController.OnConnectCameraToMonitor(m_currentMessage);
										m_currentMessage = null;
									}
								}
								else
									m_matrixController.NotifyPTZKeyboardEvent(PTZKeyboardEventEnum.Ok);

								// Digits are cleared after every enter, even when the message
								// stays open.
								m_integerCounter.Reset();
							}
							else if (value == 68) // call camera
							{
								m_currentMessage = new IPMatrixController.Message((uint)value, 1); // aggregieren bis keycode K+66 ausgewertet wird
								if (m_dczKeyboardHandler != null)
									m_dczKeyboardHandler.SetLedState(m_currentMessage.ActionId.ToString(), DczKeyboardHandler.LedState.Blinking);
							}
							else if (value == 83) // skip one alarm / prev control
							{
								// Keys 83, 84, 86 and 87 act as playback transport while playback
								// is on, and as PTZ navigation events otherwise.
								if (m_keyboardState.PlaybackOn)
									m_matrixController.PlaybackSkipAlarm(-1);
								else
									m_matrixController.NotifyPTZKeyboardEvent(PTZKeyboardEventEnum.PreviousControl);
							}
							else if (value == 84) // decrease playback speed / prev category
							{
								if (m_keyboardState.PlaybackOn)
									m_matrixController.SetPlaybackSpeed(-100);
								else
									m_matrixController.NotifyPTZKeyboardEvent(PTZKeyboardEventEnum.PreviousCategory);
							}
							else if (value == 85)
							{
								if (m_keyboardState.PlaybackOn)
									m_matrixController.SetPlaybackSpeed(0);
								else
								{
									// Key 85 pressed while a connect-cam-lane (42) message is open
									// closes that message. It then toggles salvo pause, but only
									// if neither video nor VCA is paused. Without such a message,
									// key 85 toggles freeze.
									if (m_currentMessage != null && m_currentMessage.ActionId == 42)
									{
										if (m_dczKeyboardHandler != null)
											m_dczKeyboardHandler.SetLedState(m_currentMessage.ActionId.ToString(), DczKeyboardHandler.LedState.On);

										m_currentMessage = null;
										if (!MonitorWallCarrier.Pause.Video && !MonitorWallCarrier.Pause.Vca)
										{
											MonitorWallCarrier.Pause.Salvo = !MonitorWallCarrier.Pause.Salvo;                                            
											m_matrixController.OnPauseSalvos();
										}
									}
									else
									// freeze toggle / store camera
									{
										// Freeze is toggled on whichever device exists and on the
										// controller, so their states change together.
										if (m_dczKeyboardHandler != null)
											m_dczKeyboardHandler.ToggleFreeze();
										if (m_dczKeyboardEmulator != null)
											m_dczKeyboardEmulator.ToggleFreeze();
										m_matrixController.OnToggleFreeze();
									}
								}
							}
							else if (value == 86) // increase playback speed / next category
							{
								if (m_keyboardState.PlaybackOn)
									m_matrixController.SetPlaybackSpeed(100);
								else
									m_matrixController.NotifyPTZKeyboardEvent(PTZKeyboardEventEnum.NextCategory);
							}
							else if (value == 87) // skip one alarm / next control
							{
								if (m_keyboardState.PlaybackOn)
									m_matrixController.PlaybackSkipAlarm(1);
								else
									m_matrixController.NotifyPTZKeyboardEvent(PTZKeyboardEventEnum.NextControl);
							}
							else if (value >= 0 && value <= 9)
							{
								// Digit keys only add to the counter; the number takes effect on
								// enter.
								m_integerCounter.AddDigit(value);
							}
						}
					}

					break;

				// Geschwindigkeit
				case 'S':
					if (keyCode.Length == 4)
					{
						// Example S+45: the sign is at index 1 and the two-digit multiplier is at
						// index 2.
						int multiplier = Convert.ToInt32(keyCode.Substring(2, 2));
						int sign = (keyCode[1] == '-' ? -1 : 1);
						// Below 30 the speed grows by 5 per step (20 gives 100). From 30 it
						// doubles every ten: 30–39 give 200, 40–49 give 400.
						int speed = (multiplier<30 ? multiplier * 5 : 100 * (1 << (multiplier/10 - 2) ) );

                        // Without playback only a speed event is sent, not an actual speed change.
                        if (m_keyboardState.PlaybackOn)
							m_matrixController.SetPlaybackSpeed(sign*speed);
                        else
                            m_matrixController.SetPlaybackSpeedEventOnly(sign*speed);
					}
					break;

				// Geschwindigkeit Replay
				case 'D':
					// D+1 or D-1 steps playback one unit in the sign's direction. When playback is
					// off, the sign character is passed to OnMoveHighlight.
					if ((keyCode.Length == 3) && (keyCode[2] == '1'))
					{
						if (m_keyboardState.PlaybackOn)
							m_matrixController.PlaybackStep(keyCode[1] == '+' ? 1 : -1);
						else
							m_matrixController.OnMoveHighlight(keyCode[1]);
					}
					break;

				// PTZ
				case 'J':
					// Joystick codes carry three 3-digit fields starting at indexes 1, 4 and 7.
					// Focus mode sends only the third field, scaled, as item 5 of the 100 message,
					// and iris mode sends it as item 4.
					if (m_keyboardState.FocusOn)
					{
						IPMatrixController.Message msg = new IPMatrixController.Message(100, 5); 
						// 100 = Event for Remote PTZ Control
						msg.AddData(0);
						msg.AddData(0);
						msg.AddData(0);
						msg.AddData(0);
						msg.AddData(Convert.ToInt32(keyCode.Substring(7, 3))*c_focusFactor);
						m_matrixController.OnPTZIF(IndexZeroBased, msg);
					}
					else if (m_keyboardState.IrisOn)
					{
						IPMatrixController.Message msg = new IPMatrixController.Message(100, 5); 
						// 100 = Event for Remote PTZ Control
						msg.AddData(0);
						msg.AddData(0);
						msg.AddData(0);
						msg.AddData(Convert.ToInt32(keyCode.Substring(7, 3))*c_irisFactor);
						msg.AddData(0);
						m_matrixController.OnPTZIF(IndexZeroBased, msg);
					}
					else
					{
						IPMatrixController.Message msg = new IPMatrixController.Message(100, 5); 
						// 100 = Event for Remote PTZ Control

						int keyboardFactor = IsUpsideDown() ? -1 : 1;
						keyboardFactor *= c_ptzFactor;

						msg.AddData(keyboardFactor * Convert.ToInt32(keyCode.Substring(1, 3)));
						msg.AddData(keyboardFactor * Convert.ToInt32(keyCode.Substring(4, 3)));
						msg.AddData(c_ptzFactor * Convert.ToInt32(keyCode.Substring(7, 3)));
						msg.AddData(0);
						msg.AddData(0);
						m_matrixController.OnPTZIF(IndexZeroBased, msg);
					}

					break;

				default:
					break;
			}

			return true; // wird ausgewertet
		}

		/// <summary>
		/// Changes only the local flag; unlike StopPlayback, it makes no controller call.
		/// </summary>
		public void PlaybackModeOff()
		{
			if (m_keyboardState.PlaybackOn)
				m_keyboardState.TogglePlayback();
		}


		/// <summary>
		/// Drops the typed digits and abandons the pending message, putting its LED back from
		/// blinking to on.
		/// </summary>
		protected void Reset()
		{
			m_integerCounter.Reset();

			if (m_currentMessage != null)
			{
				if (m_dczKeyboardHandler != null)
					m_dczKeyboardHandler.SetLedState(m_currentMessage.ActionId.ToString(), DczKeyboardHandler.LedState.On);
			}

			m_currentMessage = null;
		}

		/// <summary>
		/// Routes a completed message by ActionId; action ids not listed here do nothing.
		/// </summary>
		protected void DispatchMessage(IPMatrixController.Message msg)
		{

			switch (msg.ActionId)
			{
				case (uint)IPMatrixController.MessageId.FLIP_KEYBOARD:
					// Swaps and persists the key layout; the handler's lights are then switched
					// off and relit.
					FlipKeyboard();

					if (m_dczKeyboardHandler != null)
					{
						m_dczKeyboardHandler.LightOff();
						m_dczKeyboardHandler.LightActivatedFunctions();
					}

					break;

				case (uint)IPMatrixController.MessageId.PRESETS:
					m_matrixController.OnSetPreset(msg);
					break;
				case (uint)IPMatrixController.MessageId.SALVOS:
					m_matrixController.OnSetPreset(msg);
					break;
				case (uint)IPMatrixController.MessageId.CONNECT:
					// Playback is left before connecting or highlighting.
					StopPlayback();
					m_matrixController.OnConnectSalvoToMonitor(msg);
					break;
				case (uint)IPMatrixController.MessageId.HIGHLIGHT:
					StopPlayback();
					m_matrixController.OnSetHighlight(msg);
					break;
				case (uint)IPMatrixController.MessageId.SHIFT:
				case (uint)IPMatrixController.MessageId.FAV:
					m_matrixController.OnFavoriteAction(msg);
					break;
			}
		}

		/// <summary>
		/// Focus and iris exclude each other, and so do fullscreen and PiP. LEDs 49 and 59 blink
		/// while focus or iris is active.
		/// </summary>
		public class KeyboardState
		{
			private bool m_fullscreenOn = false;
			private bool m_pipOn = false;
			private bool m_focusOn = false;
			private bool m_irisOn = false;
			private bool m_playbackOn = false;
			private DczKeyboardHandler m_dczKeyboardHandler = null;
			private DczKeyboardEmulator m_dczKeyboardEmulator = null;

			public KeyboardState(DczKeyboardHandler dczKeyboardHandler) { m_dczKeyboardHandler = dczKeyboardHandler; }
			// Überladen mit Emulator
            public KeyboardState(DczKeyboardEmulator dczKeyboardEmulator) { m_dczKeyboardEmulator = dczKeyboardEmulator; }

			public bool FullscreenOn { get { return m_fullscreenOn; } }
			public bool PipOn { get { return m_pipOn; } }
			public bool FocusOn { get { return m_focusOn; } }
			public bool IrisOn { get { return m_irisOn; } }
			public bool PlaybackOn { get { return m_playbackOn; } }

            public void ToggleFullscreen()
            {
                m_fullscreenOn = !m_fullscreenOn;
                if (m_fullscreenOn)
                    m_pipOn = false;
            }

            public void TogglePip()
            {
                m_pipOn = !m_pipOn;
                if (m_pipOn)
                    m_fullscreenOn = false;
            }

            public void FullscreenOff()
            {
                m_fullscreenOn = false;
                m_pipOn = false;
            }

			/// <summary>
			/// Turning focus on turns iris off through ToggleIris. This cannot loop, because
			/// turning iris off does not call back.
			/// </summary>
			public void ToggleFocus()
			{
				m_focusOn = !m_focusOn;
				if (m_focusOn)
				{
					if (m_dczKeyboardHandler != null)
						m_dczKeyboardHandler.SetLedState("49", DczKeyboardHandler.LedState.Blinking);
					if (m_irisOn)
						ToggleIris();
				}
				else
				{
					if (m_dczKeyboardHandler != null)
						m_dczKeyboardHandler.SetLedState("49", DczKeyboardHandler.LedState.On);
				}
			}

			public void ToggleIris()
			{
				m_irisOn = !m_irisOn;
				if (m_irisOn)
				{
					if (m_dczKeyboardHandler != null)
						m_dczKeyboardHandler.SetLedState("59", DczKeyboardHandler.LedState.Blinking);
					if (m_focusOn)
						ToggleFocus();
				}
				else
				{
					if (m_dczKeyboardHandler != null)
						m_dczKeyboardHandler.SetLedState("59", DczKeyboardHandler.LedState.On);
				}
			}

			/// <summary>
			/// Does nothing unless replay is supported and the configured permissions contain the
			/// replay bit. If video or VCA pause is active, the device freeze is toggled along with
			/// playback. LEDs 83, 84, 86 and 87 follow the new playback state.
			/// </summary>
			public void TogglePlayback() // aus- und wieder einschalten
			{  
				if (MonitorWallCarrier.ReplayIsSupported == true)
				{
					// Verhindern, dass der Replay per Button eingeschaltet wird, wenn der User kein Recht dazu hat
					// würde es nur ausgeschaltet unter dem falschen Titel Recording wiedergegeben wird.
					if ( (Config.GetInt32("permissions", 0) & (int)eDBUserPermission.cEDBUPReplay) > 0)
					{
						m_playbackOn = !m_playbackOn;
            
						if (MonitorWallCarrier.Pause.Video || MonitorWallCarrier.Pause.Vca)
						{
							if(this.m_dczKeyboardHandler != null)
								m_dczKeyboardHandler.ToggleFreeze();
							if (this.m_dczKeyboardEmulator != null)
								m_dczKeyboardEmulator.ToggleFreeze();
						}

                        if (m_dczKeyboardHandler != null)
						{
						    var state = m_playbackOn ? DczKeyboardHandler.LedState.On : DczKeyboardHandler.LedState.Off;
						    // playback reverse
						    m_dczKeyboardHandler.SetLedState("83", state);
    						// slower
						    m_dczKeyboardHandler.SetLedState("84", state);
    						// faster
						    m_dczKeyboardHandler.SetLedState("86", state);
						    // playback forward
						    m_dczKeyboardHandler.SetLedState("87", state);
						}
					}
				}
			}
		}
	}
}
