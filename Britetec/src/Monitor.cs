/*
 * Setting Source is the entry point for a change: it picks a display slot, SwitchActiveControl
 * prepares that display hidden as m_initializingControl, and Replace promotes it to
 * CurrentControl. The promotion happens either at once or when the display raises StateChanged
 * with Display or ConnectError, and each swap raises DisplayStateChanged. The command wrappers
 * forward PTZ, relay, playback, snapshot and mute calls to the video display that is current; a
 * few also fall back to the one still initializing. Keyboard and mouse input is passed to
 * MonitorWallCarrier. The static close handler and replacement event are shared by every monitor.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Britetec.VidosLite.Viewer;
using EvleDex;
using Britetec.Util;
using System.Diagnostics;
using System.Threading;
using System.Management;

namespace Britetec
{
    /// <summary>
    /// A tile host that keeps an EmptyDisplay at index 0 and up to two MitaLiaDisplays. The new
    /// source connects in a hidden display while the current one stays on screen, and Replace swaps
    /// them once it connects or fails.
    /// </summary>
    public class Monitor : System.Windows.Forms.Control
    {
        /// <summary>
        /// Passed to every display. Its LineId and CoderId identify this monitor in the replacement
        /// event, and its LineId in forwarded mouse input.
        /// </summary>
        private Britetec.VidosLite.LayoutTile m_tile = null;
        private static Object s_mutex = new Object();

        /// <summary>
        /// The display on screen; it is set by Replace, which first runs inside the constructor.
        /// </summary>
        public System.Windows.Forms.Control CurrentControl = null;
        /// <summary>
        /// The display being prepared in the background. There is at most one; SwitchActiveControl
        /// abandons the previous one before choosing a new one, and Replace sets this back to null.
        /// </summary>
        private System.Windows.Forms.Control m_initializingControl = null;
        private SourceInfo m_source = null;
        /// <summary>
        /// The state of the last completed swap, copied from the video display that triggered it. A
        /// ConnectError here is consumed the next time the empty display is activated.
        /// </summary>
        private DisplayStateEnum m_displayState = DisplayStateEnum.Idle;
        /// <summary>
        /// Static, so all monitors share it; it is invoked when a video display cannot be created.
        /// </summary>
        public static EventHandler InitiateCloseHandler;

        public delegate void Monitor_DisplayStateChangedDelegate();
        public event Monitor_DisplayStateChangedDelegate DisplayStateChanged;

        private delegate void InitializingDisplay_StateChangedDelegate(IDisplay display);

        public delegate void EmptyDisplayReplacementEventDelegate(int lineId, int coderId);
        /// <summary>
        /// Static event raised by Replace whenever an EmptyDisplay becomes current, including
        /// during construction, with the tile's line and coder ids.
        /// </summary>
        public static event EmptyDisplayReplacementEventDelegate EmptyDisplayReplacementEvent;

        public Monitor(Britetec.VidosLite.LayoutTile tile)
        {
            m_tile = tile;

            SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);
            UpdateStyles();

            BackColor = Color.FromArgb(57, 57, 74);

            this.Name = "Monitor";
            this.Size = new System.Drawing.Size(352, 352);

            // The empty display must be the first child so that it sits at index 0, which Source
            // and SwitchActiveControl rely on.
            EmptyDisplay emptyDisplay = new EmptyDisplay(tile);
            emptyDisplay.BackColor = Color.FromArgb(57, 57, 74);
            this.Controls.Add(emptyDisplay);
            emptyDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            
            this.Paint += Monitor_Paint;
            this.KeyDown += Monitor_KeyDown;
            this.MouseMove += Monitor_MouseMove;
            this.MouseDown += Monitor_MouseDown;

            // ResetState puts the empty display straight into Display, so Replace runs inside this
            // call and CurrentControl is set before the constructor returns.
            SwitchActiveControl(0);
        }

        public AxEvleDex.AxCameo AxCameoControl
        {
            get
            {
                // Null whenever the empty display is current.
                MitaLiaDisplay cameoDisplay = CurrentControl as MitaLiaDisplay;
                if (cameoDisplay == null)
                    return null;
                else
                    return cameoDisplay.AxCameoControl;
            }
        }

        public DisplayStateEnum State
        {
            get
            {
                return m_displayState;
            }
        }

        public SourceInfo Source
        {
            get
            {
                return m_source;
            }
            set
            {
                m_source = value;

                // A null source shows the empty display. Otherwise the target is the video slot
                // that is not on screen, so the old picture stays until Replace. A slot still
                // initializing is reused, which restarts its connection with the new source
                // instead of opening a second one. Example: with three children, none initializing
                // and slot 1 visible, slot 2 is prepared while slot 1 keeps showing.
                if (value == null)
                    SwitchActiveControl(0);
                else
                {
                    // Only the empty display exists, so SwitchActiveControl creates slot 1.
                    if (Controls.Count == 1)
                        SwitchActiveControl(1);
                    else if (Controls.Count == 2)
                    {
                        if (m_initializingControl == Controls[1])
                            SwitchActiveControl(1);
                        else if (((IDisplay)Controls[1]).GetVisible())
                            SwitchActiveControl(2);
                        else
                            SwitchActiveControl(1);
                    }
                    else if (Controls.Count == 3)
                    {
                        if (m_initializingControl == Controls[1])
                            SwitchActiveControl(1);
                        else if (m_initializingControl == Controls[2])
                            SwitchActiveControl(2);
                        else if (((IDisplay)Controls[1]).GetVisible())
                            SwitchActiveControl(2);
                        else
                            SwitchActiveControl(1);
                    }
                }
            }
        }

        public int VideoMemoryLoad
        {
            get
            {
                int result = 0;

                // Sums over every video display, including a hidden one still initializing, so
                // during a swap the total covers both the old and the new display.
                foreach (System.Windows.Forms.Control control in Controls)
                {
                    MitaLiaDisplay pfControl = control as MitaLiaDisplay;
                    if(pfControl != null)
                        result += pfControl.VideoMemoryLoad;
                }

                return result;
            }
        }

        /// <summary>
        /// Makes Controls[targetIndex] the incoming display and swaps it in at once if it is
        /// already settled; otherwise the swap waits for InitializingDisplay_StateChanged.
        /// </summary>
        private void SwitchActiveControl(int targetIndex)
        {
            // A missing slot is created and appended. Appending lands at targetIndex because the
            // callers here only ask for the next free index (Count 1 gives 1, Count 2 gives 2).
            if (Controls.Count <= targetIndex)
            {
                MitaLiaDisplay newDisplay = new MitaLiaDisplay(this, m_tile);
                if(newDisplay.Initialized)
                {
                    Controls.Add(newDisplay);
                    newDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
                    newDisplay.SetVisible(false);
                }
                else
                {
                    // The end reason is handed to MonitorWallCarrier before the close handler is
                    // invoked.
                    Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Error, "Failed to create a new video panel, closing application");
                    
                    MonitorWallCarrier.SetRuntimeEndReason("Failed to create a new video panel, unrecoverable situation without restart");

                    /* we need to give some time to send the reason over the pipe to the monitor wall viewer */
                    Thread.Sleep(2000);

                    if (InitiateCloseHandler != null)
                        InitiateCloseHandler(this, EventArgs.Empty);
                }
            }

            // Abandons any display still connecting: its audio is turned off, it is unsubscribed
            // so a late state change cannot trigger a swap, and its source is cleared to drop its
            // connection.
            if (m_initializingControl != null)
            {
                ((IDisplay)m_initializingControl).DecodeAudio = false;
                ((IDisplay)m_initializingControl).StateChanged -= InitializingDisplay_StateChanged;

                MitaLiaDisplay pfControl = m_initializingControl as MitaLiaDisplay;
                if (pfControl != null)
                    pfControl.Source = null;

                m_initializingControl = null;
            }

            m_initializingControl = Controls[targetIndex];
            // Matches the monitor's size so the hidden display is already full-sized when it is
            // shown.
            m_initializingControl.Size = this.Size;

            // Keeps the incoming display hidden unless it is already the one on screen, so the
            // current picture is not covered while the new source connects.
            if (CurrentControl != null && m_initializingControl != CurrentControl)
                ((IDisplay)m_initializingControl).SetVisible(false);
            
            /* Reset the states of the display controls */
            ((IDisplay)m_initializingControl).ResetState();

            MitaLiaDisplay pfDisplay = m_initializingControl as MitaLiaDisplay;
            if (pfDisplay != null)
                pfDisplay.Source = m_source;
            else if (m_initializingControl is EmptyDisplay)
            {
                // Check if a connect error occurred and transfer this to new empty display if necessary.
                if (m_displayState == DisplayStateEnum.ConnectError)
                {
                    if (targetIndex > 0)
                        ((EmptyDisplay)m_initializingControl).SetConnectErrorState();
                    // The monitor-level error is consumed here, and the monitor drops back to
                    // Idle.
                    m_displayState = DisplayStateEnum.Idle;
                }
            }

            ((IDisplay)m_initializingControl).StateChanged += InitializingDisplay_StateChanged;

            // Some displays are already ready after ResetState, such as the empty display, so the
            // swap happens at once without waiting for an event. A video display that failed while
            // its source was set (e.g. a URL refused by the security settings) keeps its state.
            if (((IDisplay)m_initializingControl).State == DisplayStateEnum.Display || ((IDisplay)m_initializingControl).State == DisplayStateEnum.ConnectError)
            {
                // The monitor state is taken only from a video display; when the empty display is
                // activated it is left as set above.
                if (pfDisplay != null)
                    m_displayState = pfDisplay.State;
                Replace();
            }
        }

        /// <summary>
        /// Events from any display other than the one initializing, such as an abandoned one, are
        /// ignored, and only Display or ConnectError ends the wait. Replace already raises
        /// DisplayStateChanged, so on this path listeners receive it twice.
        /// </summary>
        public void InitializingDisplay_StateChanged(object sender, EventArgs e)
        {
            IDisplay display = sender as IDisplay;
            if (display != m_initializingControl as IDisplay)
                return;

            Logger.Log(Logger.LogType.Debug, "State of initializing display changed to {0}", display.State.ToString());
            if (display.State == DisplayStateEnum.Display || display.State == DisplayStateEnum.ConnectError)
            {
                m_displayState = display.State;
                Replace();

                if (DisplayStateChanged != null)
                    DisplayStateChanged();
            }
        }

        /// <summary>
        /// The new display is made visible before the old one is hidden. Audio decoding moves from
        /// the old display to the new one, and the old video display's source is cleared to close
        /// its connection. Both fields are updated before DisplayStateChanged fires, so listeners
        /// see the finished swap.
        /// </summary>
        private void Replace()
        {
            ((IDisplay)m_initializingControl).StateChanged -= InitializingDisplay_StateChanged;

            if (m_initializingControl is EmptyDisplay)
            {
                if (EmptyDisplayReplacementEvent != null)
                    EmptyDisplayReplacementEvent(m_tile.LineId, m_tile.CoderId);
            }

            ((IDisplay)m_initializingControl).SetVisible(true);

            // The guard stops a display that is reactivated as its own replacement, such as the
            // empty display on two null sources in a row, from being hidden again.
            if (CurrentControl != null && CurrentControl != m_initializingControl)
                ((IDisplay)CurrentControl).SetVisible(false);

            if (CurrentControl as IDisplay != null)
                ((IDisplay)CurrentControl).DecodeAudio = false;

            if (CurrentControl != null)
            {
                // Disconnect old device proxy connection.
                MitaLiaDisplay pfCp = CurrentControl as MitaLiaDisplay;
                if (pfCp != null)
                    pfCp.Source = null;
            }

            CurrentControl = m_initializingControl;
            m_initializingControl = null;

            if (CurrentControl as IDisplay != null)
                ((IDisplay)CurrentControl).DecodeAudio = true;

            if (m_source != null && m_displayState == DisplayStateEnum.Display)
                Logger.Log(Logger.LogType.Debug, "Successfully connected to {0}", m_source.HostWithPort);

            if (DisplayStateChanged != null)
                DisplayStateChanged();
        }

        #region Display command methods

        /* wrappers to handle calls made to these methods during a - large - transition (joining or leaving a monitor) */

        public bool SetRelayState(int oneBasedIndex, bool state)
        {
            // These first five wrappers fall back to the initializing display when the current one
            // is not a video display, for example while the empty display still shows during a
            // first connect. They return false, or do nothing, when neither display is a video
            // display.
            MitaLiaDisplay pfD = null;
            if (CurrentControl != null)
                pfD = CurrentControl as MitaLiaDisplay;
            if (pfD == null)
            {
                if (m_initializingControl != null)
                    pfD = m_initializingControl as MitaLiaDisplay;
            }
            if (pfD == null)
                return false;

            return pfD.SetRelayState(oneBasedIndex, state);
        }

        public void StopPTZIF()
        {
            MitaLiaDisplay pfD = null;
            if (CurrentControl != null)
                pfD = CurrentControl as MitaLiaDisplay;
            if (pfD == null)
            {
                if (m_initializingControl != null)
                    pfD = m_initializingControl as MitaLiaDisplay;
            }
            if (pfD == null)
                return;

            pfD.StopPTZIF();
        }

        public bool SetPTZIF(double pan, double tilt, double zoom, double iris, double focus)
        {
            MitaLiaDisplay pfD = null;
            if (CurrentControl != null)
                pfD = CurrentControl as MitaLiaDisplay;
            if (pfD == null)
            {
                if (m_initializingControl != null)
                    pfD = m_initializingControl as MitaLiaDisplay;
            }
            if (pfD == null)
                return false;

            return pfD.SetPTZIF(pan, tilt, zoom, iris, focus);
        }

        public bool SetPreset(bool store, int preset)
        {
            MitaLiaDisplay pfD = null;
            if (CurrentControl != null)
                pfD = CurrentControl as MitaLiaDisplay;
            if (pfD == null)
            {
                if (m_initializingControl != null)
                    pfD = m_initializingControl as MitaLiaDisplay;
            }
            if (pfD == null)
                return false;

            return pfD.SetPreset(store, preset);
        }

        public bool TriggerCameoAlarm(int durationS)
        {
            MitaLiaDisplay pfD = null;
            if (CurrentControl != null)
                pfD = CurrentControl as MitaLiaDisplay;
            if (pfD == null)
            {
                if (m_initializingControl != null)
                    pfD = m_initializingControl as MitaLiaDisplay;
            }
            if (pfD == null)
                return false;

            // Returns true once a video display is found, whatever the alarm call does.
            pfD.TriggerCameoAlarm(durationS);
            return true;
        }

        /// <summary>
        /// From here on the wrappers use only the current display, so during a first connect they
        /// return false instead of reaching the display still connecting.
        /// </summary>
        public bool Freeze(bool video, bool vca)
        {
            MitaLiaDisplay pfD = null;
            if (CurrentControl != null)
                pfD = CurrentControl as MitaLiaDisplay;
            if (pfD == null)
                return false;

            return pfD.Freeze(video, vca);
        }

        public bool SetRecordingMode(int recordingMode)
        {
            MitaLiaDisplay pfD = null;
            if (CurrentControl != null)
                pfD = CurrentControl as MitaLiaDisplay;
            if (pfD == null)
                return false;

            return pfD.SetRecordingMode(recordingMode);
        }

        public bool NotifyPTZKeyboardEvent(int ptzKeyboardEvent)
        {
            MitaLiaDisplay pfD = null;
            if (CurrentControl != null)
                pfD = CurrentControl as MitaLiaDisplay;
            if (pfD == null)
                return false;

            return pfD.NotifyPTZKeyboardEvent(ptzKeyboardEvent);
        }

        /// <summary>
        /// The outputs stay DateTime.MinValue, 0 and null when no video display is current.
        /// </summary>
        public void GetSnapshot(out DateTime timeStampUtc, out int localTimeOffsetS, out Bitmap snapshot)
        {
            timeStampUtc = DateTime.MinValue;
            localTimeOffsetS = 0;
            snapshot = null;

            MitaLiaDisplay pfD = null;
            if (CurrentControl != null)
                pfD = CurrentControl as MitaLiaDisplay;
            if (pfD != null)
                pfD.GetSnapshot(out timeStampUtc, out localTimeOffsetS, out snapshot);
        }

        /// <summary>
        /// Muting only turns audio decoding off on the current video display; the next Replace
        /// turns it back on for the new display.
        /// </summary>
        public void Mute(bool muteOn)
        {
            MitaLiaDisplay pfD = null;
            if (CurrentControl != null)
                pfD = CurrentControl as MitaLiaDisplay;
            if (pfD != null)
            {
                pfD.DecodeAudio = !muteOn;
            }
        }

        public bool SetPlaybackSpeed(int steps, int playbackSpeed)
        {
            MitaLiaDisplay pfD = null;
            if (CurrentControl != null)
                pfD = CurrentControl as MitaLiaDisplay;
            if (pfD == null)
                return false;

            return pfD.SetPlaybackSpeed(steps, playbackSpeed);
        }

        public bool SetPlaybackTime(DateTime playbackTimeUtc)
        {
            MitaLiaDisplay pfD = null;
            if (CurrentControl != null)
                pfD = CurrentControl as MitaLiaDisplay;
            if (pfD == null)
                return false;

            return pfD.SetPlaybackTime(playbackTimeUtc);
        }

        public bool SetPlaybackSkip(int skip)
        {
            MitaLiaDisplay pfD = null;
            if (CurrentControl != null)
                pfD = CurrentControl as MitaLiaDisplay;
            if (pfD == null)
                return false;

            return pfD.SetPlaybackSkip(skip);
        }

        #endregion  // Display command methods

        /// <summary>
        /// Keyboard input goes to MonitorWallCarrier unchanged; mouse input also carries the tile's
        /// line id and is dropped when there is no tile.
        /// </summary>
        private void Monitor_KeyDown(object sender, KeyEventArgs e)
        {
            MonitorWallCarrier.OnKeyDown(e);
        }

        private void Monitor_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_tile != null)
                MonitorWallCarrier.OnMouseMove(e, m_tile.LineId);
        }

        private void Monitor_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_tile != null)
                MonitorWallCarrier.OnMouseDown(e, m_tile.LineId);
        }

        private void Monitor_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Nothing is painted here; the visible child display is docked to fill the control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
        }
    }
}
