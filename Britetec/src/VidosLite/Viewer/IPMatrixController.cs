/*
 * Turns keyboard actions and monitor selections into RCP requests to video decoders; each request
 * carries an op code and a payload, usually the target's line and coder followed by arguments.
 * Static monitor and decoder tables are filled from configuration by GetIpMatrixFromConfig,
 * updated by UpdateIpMatrixMonitors and UpdateIpMatrixDecoders, and shared by every controller
 * instance. A static event tells each instance to recompute its highlighting index. Commands go
 * either to the current monitor's decoder or to every known decoder. All requests pass through one
 * queue, which a lazily started thread drains in order. Responses come back in RcppCallback.
 * GetIpMatrixFromConfig must run before any instance is built, because the constructor reads the
 * static collections.
 */
using System.Text;
using System.Net;
using System.Threading;
using System.Collections.Generic;
using System;
using Britetec.Util;

namespace Britetec.VidosLite.Viewer
{
    public class IPMatrixController
    {
        /// <summary>
        /// Each literal has its top bit set and so is above int.MaxValue. unchecked lets it wrap to
        /// a negative int, so it can be a const int, be turned into an op code by ToOpCode, and be
        /// matched again after RcppCallback casts hdr.opCode back to int.
        /// </summary>
        private const int CAMTOMONITOR = unchecked((int)0xE2110C31);
        private const int SALVOTOMONITOR = unchecked((int)0xE2120C31);
        private const int NEXTVIEW = unchecked((int)0xE2130C31);
        private const int PTZIF = unchecked((int)0xE2150C31);
        private const int TOGGLEFREEZE = unchecked((int)0xE2160C31);
        private const int HIGHLIGHTDECODERS = unchecked((int)0xE2170C31);
        private const int PLAYBACKSPEED = unchecked((int)0xE2180C31);
        private const int SHOWINFOOVERLAY = unchecked((int)0xE2190431);
        private const int TOGGLEFULLSCREEN = unchecked((int)0xE21B0C31);
        private const int FAVORITEPUSH = unchecked((int)0xE21C0431);
        private const int PAUSESALVO = unchecked((int)0xE2220031);
        private const int FAVORITERECALL = unchecked((int)0xE2250431);
        private const int CLEARALLMONITORS = unchecked((int)0xE22B0C31);
        private const int NEXTMONITOR = unchecked((int)0xE2300C31);
        private const int MUTEAUDIO = unchecked((int)0xE2310031);
        private const int PLAYBACKSKIPALARM = unchecked((int)0xE2320C31);
        private const int SETRECORDING = unchecked((int)0xE2340C31);
        private const int PTZKBDEVENT = unchecked((int)0xE2360C31);
        private const int USEPRESET = unchecked((int)0xE2440C31);
        private const int STOREPRESET = unchecked((int)0xE2450C31);

        /// <summary>
        /// Action id tested in OnFavoriteAction: a Message whose ActionId equals this value sends
        /// FAVORITEPUSH, and any other action id sends FAVORITERECALL.
        /// </summary>
        private const uint FAVORITEACTIONPUSH = 15;

        /// <summary>
        /// Actions of the DCZ keyboard, named by the logical key value that starts them.
        /// </summary>
        public enum MessageId : uint
        {
            /// <summary>
            /// FAV and SEL_FAVORITE share this value, so a Message built with either as its uint
            /// ActionId takes the push branch of OnFavoriteAction.
            /// </summary>
            FAV = FAVORITEACTIONPUSH,   // favorite key: load the favorite (FAVORITEPUSH)
            SHIFT = 16,                 // mode shift: store the favorite (FAVORITERECALL)
            FLIP_KEYBOARD = 32,
            PRESETS = 38,
            SALVOS = 39,
            CONNECT = 42,               // connect salvo (cam lane)
            HIGHLIGHT = 68,
            LOCKKBD = 69
        }

        /// <summary>
        /// Actions of the Intui keyboard; highlight and preset are the key codes that start them.
        /// </summary>
        public enum SelCmdType : uint
        {
            SEL_FAVORITE = FAVORITEACTIONPUSH, // "Select Favorite": load (FAVORITEPUSH)
            SEL_FAVORITE_STORE = 16,    // "Store Favorite": store (FAVORITERECALL)
            SEL_HIGHLIGHT = 32,         // key '<'
            SEL_PRESET = 39,            // key 'C'
            SEL_CONNECT_SALVO = 42,
            SEL_MON_CAM = 68,           // camera to the current monitor
            /// <summary>
            /// An alias with the same value, 68. A switch over this enum therefore cannot hold
            /// separate case labels for SEL_MON_CAM and SEL_FAVORITE_DATA.
            /// </summary>
            SEL_FAVORITE_DATA = SEL_MON_CAM // the same, to the monitor just highlighted
        }

        /// <summary>
        /// Volatile so the sender thread sees a change made by Stop on another thread. The sender
        /// thread resets it to false as it exits.
        /// </summary>
        private volatile bool m_abortRcpRequestSender = false;
        /// <summary>
        /// Lock that guards both m_rcpRequests and m_rcpRequestSenderThread, so enqueuing and
        /// starting the thread happen atomically with respect to the sender loop.
        /// </summary>
        private object m_mutexRcpRequests = new object();
        private List<RcpRequest> m_rcpRequests = new List<RcpRequest>();
        private Thread m_rcpRequestSenderThread = null;
        /// <summary>
        /// Wakes the sender thread. Several Set calls made before a wait collapse into one wake-up.
        /// The sender still drains the whole queue on each wake, so no queued request is missed. A
        /// Set made during draining makes the next WaitOne return at once.
        /// </summary>
        private AutoResetEvent m_autoResetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Set by the constructor through SelectTile, so the handlers below can read it without a
        /// null check. They use IsValid to decide whether there is a real target.
        /// </summary>
        private IPMatrixMonitor m_currentMonitor = null;
        private int m_controllerIndexZeroBased = 0;

        /// <summary>
        /// Keyed by monitor index, parsed as hex from configuration; the value is the monitor's
        /// connect string. The sorted order gives the positions used to cycle through monitors in
        /// OnMoveHighlight and RcppCallback.
        /// </summary>
        private static SortedList<int, string> s_monitors;
        /// <summary>
        /// The set's ordering fixes the 1-based position that SetHighlightingIndex uses. The
        /// Contains checks before each Add keep one entry per decoder, as judged by the set's
        /// comparer.
        /// </summary>
        private static SortedSet<IPMatrixConnectInfo> s_decoders;

        /// <summary>
        /// Fixed-size argument buffer for one keyboard action. AddData fills it in order, and
        /// handlers read the slots by position with GetData.
        /// </summary>
        public class Message
        {
            private int[] m_data;
            private int m_currentDataIndex;
            
            /// <summary>
            /// Marks slots not yet filled. It is also what GetData returns for an index at or past
            /// the end.
            /// </summary>
            private const int s_initalDataValue = -99999;
            public Message (uint actionId, int dataSize)
            {
                this.ActionId = actionId;
                this.m_data = new int[dataSize];
                for (int i = 0; i < m_data.Length; i++)
                    m_data[i] = s_initalDataValue;
                m_currentDataIndex = 0;
            }

            public uint ActionId
            {
                get;
                private set;
            }

            public bool IsComplete()
            {
                // True only once exactly dataSize values have been added. A message built with
                // size 0 is complete at once.
                return m_currentDataIndex == m_data.Length;
            }

            public void AddData(int d)
            {
                // Values beyond dataSize are dropped without error, so the first values added are
                // the ones kept.
                if (m_currentDataIndex < m_data.Length)
                {
                    m_data[m_currentDataIndex] = d;
                    m_currentDataIndex++;
                }
            }

            public int GetData(int i)
            {
                // Only the upper bound is checked. A negative index reaches the array and throws
                // IndexOutOfRangeException.
                if (i < m_data.Length)
                    return m_data[i];
                return s_initalDataValue;
            }

            /// <summary>
            /// Logs the comment followed by every slot, separated by spaces and including unfilled
            /// sentinels. A two-slot message with one value 5 logs "PTZIF 5 -99999".
            /// </summary>
            public void WriteToLog(string comment)
            {
                StringBuilder s = new StringBuilder(comment);

                for (int i = 0; i < m_data.Length; i++)
                    s.Append(" " + m_data[i].ToString());
                Logger.Log(Logger.LogType.Info, s.ToString());
            }
        }

        /// <summary>
        /// Holds the arguments of one deferred sendRequest call, so the sender thread can issue it
        /// later in queue order.
        /// </summary>
        struct RcpRequest
        {
            public MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient rcpClient;
            public int timeout;
            public MivoTra.VideoSystems.RcppNet.Abstractions.OpCode opCode;
            public ushort num;
            public MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream payload;
            public MivoTra.VideoSystems.RcppNet.Wrapper.RcpCallback cb;
            public object obj;

            public RcpRequest (MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient _rcpClient, int _timeout, MivoTra.VideoSystems.RcppNet.Abstractions.OpCode _opCode, ushort _num, MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream _payload, MivoTra.VideoSystems.RcppNet.Wrapper.RcpCallback _cb, object _obj)
            {
                rcpClient = _rcpClient;
                timeout = _timeout;
                opCode = _opCode;
                num = _num;
                payload = _payload;
                cb = _cb;
                obj = _obj;
            }
        }

        protected delegate void UpdateHighlightsHandler();

        /// <summary>
        /// The cast is unchecked, so the negative int constants map bit-for-bit onto the op code
        /// enum.
        /// </summary>
        private static MivoTra.VideoSystems.RcppNet.Abstractions.OpCode ToOpCode(int code)
        {
            return unchecked((MivoTra.VideoSystems.RcppNet.Abstractions.OpCode)code);
        }

        /// <summary>
        /// Computes the highlighting index, then subscribes to the static event; the event keeps
        /// this instance referenced until Stop unsubscribes it. It then selects the configured
        /// first monitor with step 0 and queues a deselect, and the two requests go out in that
        /// order.
        /// </summary>
        public IPMatrixController(int controllerIndexZeroBased)
        {
            m_controllerIndexZeroBased = controllerIndexZeroBased;
            SetHighlightingIndex();
            UpdateHighlightIndices += SetHighlightingIndex;

            // Falls back to monitor index 1 when the key is absent.
            int firstMonitorIndex = Config.GetInt32("monitorStartIndex0_1", 1);

            SelectTile(new IPMatrixMonitor(firstMonitorIndex), 0);
            DeselectCurrentTile();
        }

        /// <summary>
        /// Unsubscribes, raises the abort flag and wakes the sender so it sees the flag without
        /// waiting for another request. The thread then clears any requests still queued instead of
        /// sending them.
        /// </summary>
        public void Stop()
        {
            UpdateHighlightIndices -= SetHighlightingIndex;
            m_abortRcpRequestSender = true;
            m_autoResetEvent.Set();
        }

        public static void UpdateIpMatrixMonitors (string monitorKey, string monitorValue)
        {
            // The last three characters of the key are read as hex, so "monitor00A" gives index
            // 10. A key shorter than three characters makes Substring throw.
            int monitorIndex = Convert.ToInt32(monitorKey.Substring(monitorKey.Length - 3, 3), 16);
            // Adds a new monitor or replaces the connect string of an existing one.
            if (s_monitors.ContainsKey (monitorIndex))
                s_monitors[monitorIndex] = monitorValue;
            else
                s_monitors.Add(monitorIndex, monitorValue);

            IPMatrixConnectInfo conInfo = new IPMatrixConnectInfo (monitorValue);
            // The event is raised only when a new decoder with a valid address joins the set. A
            // changed monitor on a known decoder leaves the highlighting indices as they are.
            if (conInfo.HasValidIpAddress() && !s_decoders.Contains (conInfo))
            {
                s_decoders.Add(conInfo);

                UpdateHighlightIndices?.Invoke();
            }
        }

        /// <summary>
        /// Acts only when the index is 0 to 3 and the value is "0". It then rebuilds the whole
        /// decoder set from the configuration keys decoderIp0 to decoderIp3.
        /// </summary>
        public static void UpdateIpMatrixDecoders (int decoderIndex, string decoderValue)
        {
            if (decoderIndex >= 0 && decoderIndex < 4 && decoderValue == "0")
            {
                s_decoders.Clear();

                for (int idx = 0; idx < 4; ++idx)
                {
                    uint decoderIp = Config.GetUInt32 (String.Format("decoderIp{0}", idx), 0);
                    string url = "";
                    if (decoderIp != 0)
                        url = String.Format ("@{0}.{1}.{2}.{3}", decoderIp & 0xFF, (decoderIp >> 8) & 0xFF, (decoderIp >> 16) & 0xFF, (decoderIp >> 24) & 0xFF);
                    else if (idx == 0)
                        url = "@127.0.0.1";
                    // Slot 0 falls back to the loopback address when unset; any other unset slot
                    // adds no decoder.
                    if (url != "")
                    {
                        IPMatrixConnectInfo conInfo = new IPMatrixConnectInfo(url);
                        s_decoders.Add(conInfo);
                    }
                }

                UpdateHighlightIndices?.Invoke();
            }
        }

        protected static event UpdateHighlightsHandler UpdateHighlightIndices;
        /// <summary>
        /// Sent as the fourth octet of highlight payloads and used as the request number of PTZIF
        /// requests.
        /// </summary>
        public byte HighlightingIndex { get; private set; }
        /// <summary>
        /// With zero or one decoder, the index is the controller index plus one, so controller 2
        /// gets 3. Otherwise it is the 1-based position of the decoder whose address equals the
        /// local IPv4 address, plus four per controller; position 2 on controller 1 gives 6. If no
        /// decoder matches, the previous value stays. The byte cast keeps only the low eight bits.
        /// </summary>
        protected void SetHighlightingIndex()
        {
            if (s_decoders.Count <= 1)
                HighlightingIndex = (byte) (m_controllerIndexZeroBased + 1);
            else
            {
                int decoderIndex = 0;
                IPAddress ipv4 = IPMatrixConnectInfo.GetIPv4Address();

                foreach (IPMatrixConnectInfo decoder in s_decoders)
                {
                    ++decoderIndex;
                    if (decoder.Address.Equals(ipv4))
                    {
                        HighlightingIndex = (byte)(decoderIndex + m_controllerIndexZeroBased * 4);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces both static collections. "monitorIndices" holds space-separated hex indices.
        /// For example, "001 00A" reads the keys "monitor001" and "monitor00A" and stores them
        /// under 1 and 10. The event is raised even when nothing was read.
        /// </summary>
        public static void GetIpMatrixFromConfig()
        {
            s_decoders = new SortedSet<IPMatrixConnectInfo>();
            s_monitors = new SortedList<int, string>();

            string concatenatedMonitors = Config.GetString("monitorIndices", "");

            if (concatenatedMonitors != string.Empty)
            {
                string[] monitorIndices = concatenatedMonitors.Split(' ');

                for (int idx = 0; idx < monitorIndices.Length; ++idx)
                {   // monitorInfo/index
                    string monitorValue = Config.GetString("monitor" + monitorIndices[idx], "");
                    if (monitorValue != string.Empty)
                    {
                        // SortedList.Add throws ArgumentException if the same index appears twice
                        // in the list.
                        s_monitors.Add(Convert.ToInt32(monitorIndices[idx], 16), monitorValue);
                        IPMatrixConnectInfo conInfo = new IPMatrixConnectInfo (monitorValue);
                        if (conInfo.HasValidIpAddress() && !s_decoders.Contains(conInfo))
                            s_decoders.Add(conInfo);
                    }
                }
            }

            UpdateHighlightIndices?.Invoke();
        }

        #region access methods
        /// <summary>
        /// Returns 0 when the current monitor is not valid.
        /// </summary>
        public int GetCurrentMonitorIndex()
        {
            return m_currentMonitor.IsValid() ? m_currentMonitor.MonitorIndex : 0;
        }
        #endregion

        #region send commands
        /// <summary>
        /// Uses the client's own request number; the other overload lets a caller choose the
        /// number, as OnPTZIF does.
        /// </summary>
        private void RcpClientSendRequestAsync(MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient rcpClient, int timeout, MivoTra.VideoSystems.RcppNet.Abstractions.OpCode opCode, MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream payload, MivoTra.VideoSystems.RcppNet.Wrapper.RcpCallback cb, object obj)
        {
            RcpClientSendRequestAsync(rcpClient, timeout, opCode, rcpClient.getNum(), payload, cb, obj);
        }

        /// <summary>
        /// The thread is created inside the same lock as the enqueue, so at most one sender exists
        /// at a time. The event is set after the lock is released so the woken thread can take the
        /// lock at once.
        /// </summary>
        private void RcpClientSendRequestAsync(MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient rcpClient, int timeout, MivoTra.VideoSystems.RcppNet.Abstractions.OpCode opCode, ushort num, MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream payload, MivoTra.VideoSystems.RcppNet.Wrapper.RcpCallback cb, object obj)
        {
            lock (m_mutexRcpRequests)
            {
                if (m_rcpRequestSenderThread == null)
                {
                    try
                    {
                        m_rcpRequestSenderThread = new Thread(new ThreadStart(RunRcpRequestSender));
                        m_rcpRequestSenderThread.Start();
                    }
                    catch
                    {}
                }
                m_rcpRequests.Add(new RcpRequest(rcpClient, timeout, opCode, num, payload, cb, obj));
            }
            m_autoResetEvent.Set();
        }

        /// <summary>
        /// Takes requests from the front of the list, so they are sent in the order they were
        /// queued. The lock is held while the batch is sent, so callers that try to enqueue wait
        /// until it is done. Any exception ends the loop. On exit the state is reset so the next
        /// enqueue starts a fresh thread.
        /// </summary>
        private void RunRcpRequestSender()
        {
            while (true)
            {
                try
                {
                    lock (m_mutexRcpRequests)
                    {
                        if (m_abortRcpRequestSender)
                        {
                            break;
                        }

                        while (m_rcpRequests.Count > 0)
                        {
                            // Re-checked between requests so Stop can interrupt a long batch.
                            if (m_abortRcpRequestSender)
                            {
                                break;
                            }

                            RcpRequest rcpRequest = m_rcpRequests[0];
                            m_rcpRequests.RemoveAt(0);
                            rcpRequest.rcpClient.sendRequest(rcpRequest.timeout, rcpRequest.opCode, 0, rcpRequest.num, rcpRequest.payload, rcpRequest.cb, rcpRequest.obj);
                        }
                    }

                    // Waits outside the lock, so other threads can enqueue while the sender
                    // sleeps.
                    m_autoResetEvent.WaitOne();
                }
                catch
                {
                    break;
                }
            }

            // Clears leftover requests and the thread field so that a later
            // RcpClientSendRequestAsync starts a new sender.
            lock (m_mutexRcpRequests)
            {
                m_abortRcpRequestSender = false;
                m_rcpRequests.Clear();
                m_rcpRequestSenderThread = null;
            }
        }

        /// <summary>
        /// Records the new monitor before building the payload, so later commands and the highlight
        /// response in RcppCallback refer to it. The payload is line, coder, highlight mode 0 and
        /// the highlighting index as octets, then the step as an int.
        /// </summary>
        public void SelectTile(IPMatrixMonitor newMonitor, int step)
        {
            m_currentMonitor = newMonitor;
            MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient rcpc = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient(m_currentMonitor.ConnectInfo.GetUrl(), 0, 0);
            MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream ros = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream();

            ros.writeOctet((byte)m_currentMonitor.ConnectInfo.Line);
            ros.writeOctet((byte)m_currentMonitor.ConnectInfo.Coder);
            ros.writeOctet(0);      // HighlightMode
            ros.writeOctet(HighlightingIndex);
            ros.writeInt(step);

            RcpClientSendRequestAsync(rcpc, 4000, ToOpCode(HIGHLIGHTDECODERS), ros, RcppCallback, this);
        }

        /// <summary>
        /// Sends the same highlight request to the current monitor's decoder, but with line and
        /// coder zeroed and step 0.
        /// </summary>
        public void DeselectCurrentTile()
        {
            MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient rcpc = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient(m_currentMonitor.ConnectInfo.GetUrl(), 0, 0);
            MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream ros = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream();

            ros.writeOctet(0);
            ros.writeOctet(0);
            ros.writeOctet(0);      // HighlightMode
            ros.writeOctet(HighlightingIndex);
            ros.writeInt(0);        // Step

            RcpClientSendRequestAsync(rcpc, 4000, ToOpCode(HIGHLIGHTDECODERS), ros, RcppCallback, this);
        }

        /// <summary>
        /// Deselects first only when the current monitor has a valid address and the new monitor is
        /// on a different decoder address. Within one decoder the select is sent alone. The
        /// deselect is queued first, so it reaches the old decoder before the new select goes out.
        /// </summary>
        public void SetHighlight(IPMatrixMonitor newMonitor, int step)
        {
            if (m_currentMonitor.ConnectInfo.HasValidIpAddress() &&
                !newMonitor.ConnectInfo.Address.Equals(m_currentMonitor.ConnectInfo.Address))
                DeselectCurrentTile();
            SelectTile(newMonitor, step);
        }

        /// <summary>
        /// If video or VCA is paused, both flags are cleared and OnToggleFreeze broadcasts the
        /// cleared state to every decoder. Those requests are queued before the NEXTVIEW request
        /// for the current line.
        /// </summary>
        public void OnStepToNextLayout(ushort direction) // 0 = LEFT Ccw, > 0 = RIGHT Cw, UINT16
        {
            if (m_currentMonitor.IsValid())
            {
                if (MonitorWallCarrier.Pause.Video || MonitorWallCarrier.Pause.Vca)
                {
                    MonitorWallCarrier.Pause.Video = false;
                    MonitorWallCarrier.Pause.Vca = false;
                    OnToggleFreeze();
                }

                string url = m_currentMonitor.ConnectInfo.GetUrl();
                // An empty URL means there is no decoder to address, so nothing is queued.
                if (url.Length > 0)
                {
                    MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient rcpc = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient(url, 0, 0);
                    MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream ros = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream();

                    ros.writeUShort((ushort)m_currentMonitor.ConnectInfo.Line);
                    ros.writeUShort(direction);
                    RcpClientSendRequestAsync(rcpc, 7000, ToOpCode(NEXTVIEW), ros, RcppCallback, this);
                }
            }
        }

        /// <summary>
        /// Sends the current monitor index and the direction as two unsigned shorts.
        /// </summary>
        public void OnStepToNextCamera(ushort direction) // 0 = LEFT Ccw, > 0 = RIGHT Cw, UINT16
        {
            if (m_currentMonitor.IsValid())
            {
                string url = m_currentMonitor.ConnectInfo.GetUrl();
                if (url.Length > 0)
                {
                    MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient rcpc = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient(url, 0, 0);
                    MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream ros = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream();

                    ros.writeUShort((ushort) m_currentMonitor.MonitorIndex);
                    ros.writeUShort(direction);
                    RcpClientSendRequestAsync(rcpc, 7000, ToOpCode(NEXTMONITOR), ros, RcppCallback, this);
                }
            }
        }

        /// <summary>
        /// The camera number comes from the message's first slot and is truncated to an unsigned
        /// short.
        /// </summary>
        public void OnConnectCameraToMonitor(Message msg)
        {
            if (m_currentMonitor.IsValid())
            {
                string url = m_currentMonitor.ConnectInfo.GetUrl();
                if (url.Length > 0)
                {
                    MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient rcpc = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient(url, 0, 0);
                    MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream ros = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream();

                    ros.writeUShort((ushort)m_currentMonitor.MonitorIndex);
                    ros.writeUShort((ushort)msg.GetData(0));
                    RcpClientSendRequestAsync(rcpc, 7000, ToOpCode(CAMTOMONITOR), ros, RcppCallback, this);
                }
            }
        }

        /// <summary>
        /// The salvo number comes from the first slot and is sent after the current monitor index.
        /// </summary>
        public void OnConnectSalvoToMonitor(Message msg) // int salvoIndex
        {
            if (m_currentMonitor.IsValid())
            {
                string url = m_currentMonitor.ConnectInfo.GetUrl();
                if (url.Length > 0)
                {
                    MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient rcpc = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient(url, 0, 0);
                    MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream ros = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream();

                    ros.writeUShort((ushort)m_currentMonitor.MonitorIndex);
                    ros.writeUShort((ushort)msg.GetData(0));
                    RcpClientSendRequestAsync(rcpc, 7000, ToOpCode(SALVOTOMONITOR), ros, RcppCallback, this);
                }
            }
        }

        /// <summary>
        /// Sends an empty-payload clear request to every known decoder that has a non-empty URL.
        /// </summary>
        public void ClearAllIpMatrixMonitors()
        {
            foreach (IPMatrixConnectInfo conInfo in s_decoders)
            {
                string url = conInfo.GetUrl();
                if (url.Length > 0)
                {
                    MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient rcpc = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient(url, 0, 0);
                    MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream ros = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream();

                    RcpClientSendRequestAsync(rcpc, 7000, ToOpCode(CLEARALLMONITORS), ros, RcppCallback, this);
                }
            }
        }

        /// <summary>
        /// The payload is line, coder and two zero octets, followed by message slots 0 to 4 as
        /// ints. Unfilled slots carry the sentinel. The request number is the highlighting index,
        /// and the URL is used without the empty-string check that the other handlers make.
        /// </summary>
        public void OnPTZIF(int keyboardIndexZeroBased, Message msg)
        {
            if (m_currentMonitor.IsValid())
            {
                string url = m_currentMonitor.ConnectInfo.GetUrl();
                MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient rcpc = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient(url, 0, 0);
                MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream ros = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream();

                ros.writeOctet((byte)m_currentMonitor.ConnectInfo.Line);
                ros.writeOctet((byte)m_currentMonitor.ConnectInfo.Coder);
                ros.writeOctet(0);      // unUsed
                ros.writeOctet(0);      // unUsed

                msg.WriteToLog("PTZIF");
                ros.writeInt(msg.GetData(0));
                ros.writeInt(msg.GetData(1));
                ros.writeInt(msg.GetData(2));
                ros.writeInt(msg.GetData(3));
                ros.writeInt(msg.GetData(4));

                RcpClientSendRequestAsync(rcpc, 7000, ToOpCode(PTZIF), HighlightingIndex, ros, RcppCallback, this);
            }
        }

        /// <summary>
        /// Broadcasts the overlay mode as one int to every decoder.
        /// </summary>
        public void OnShowInfoOverlay(int mode)
        {
            foreach (IPMatrixConnectInfo conn in s_decoders)
            {
                MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream ros = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream();
                ros.writeInt(mode);
                MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient rcpc = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient(conn.GetUrl(), 0, 0);
                RcpClientSendRequestAsync(rcpc, 7000, ToOpCode(SHOWINFOOVERLAY), ros, RcppCallback, this);
            }
        }

        public void OnToggleFreeze()
        {
            foreach (IPMatrixConnectInfo conn in s_decoders)
            {
                MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream ros = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream();
                MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient rcpc = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient(conn.GetUrl(), 0, 0);
                ros.writeOctet(0);      // line
                ros.writeOctet(0);      // coder
                ros.writeOctet(0);
                ros.writeOctet((byte) ((MonitorWallCarrier.Pause.Video ? 0x01 : 0x00) |
                                       (MonitorWallCarrier.Pause.Vca   ? 0x02 : 0x00)));
                RcpClientSendRequestAsync(rcpc, 7000, ToOpCode(TOGGLEFREEZE), ros, RcppCallback, this);
            }
        }

        /// <summary>
        /// Broadcasts the salvo pause state as one octet, 1 for paused and 0 otherwise.
        /// </summary>
        public void OnPauseSalvos()
        {
            foreach (IPMatrixConnectInfo conn in s_decoders)
            {
                MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream ros = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream();
                MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient rcpc = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient(conn.GetUrl(), 0, 0);
                ros.writeOctet((byte) (MonitorWallCarrier.Pause.Salvo ? 1 : 0));
                RcpClientSendRequestAsync(rcpc, 7000, ToOpCode(PAUSESALVO), ros, RcppCallback, this);
            }
        }

        /// <summary>
        /// Broadcasts the audio pause state as one octet, with a 5-second timeout.
        /// </summary>
        public void OnMuteAudio()
        {
            foreach (IPMatrixConnectInfo conn in s_decoders)
            {
                MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream ros = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream();
                MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient rcpc = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient(conn.GetUrl(), 0, 0);
                ros.writeOctet((byte)(MonitorWallCarrier.Pause.Audio ? 1 : 0));
                RcpClientSendRequestAsync(rcpc, 5000, ToOpCode(MUTEAUDIO), ros, RcppCallback, this);
            }
        }

        /// <summary>
        /// The fourth octet is always 1. The call sends no off state.
        /// </summary>
        public void OnSetRecording()
        {
            if (m_currentMonitor.IsValid())
            {
                MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream ros = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream();
                MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient rcpc = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient(m_currentMonitor.ConnectInfo.GetUrl(), 0, 0);
                ros.writeOctet((byte)m_currentMonitor.ConnectInfo.Line);
                ros.writeOctet((byte)m_currentMonitor.ConnectInfo.Coder);
                ros.writeOctet(0);
                ros.writeOctet(1);
                RcpClientSendRequestAsync(rcpc, 5000, ToOpCode(SETRECORDING), ros, RcppCallback, this);
            }
        }

        /// <summary>
        /// Sends the screen mode as the fourth octet after line, coder and a zero octet.
        /// </summary>
        public void OnToggleFullscreen(byte screenMode) // 0 = windowed, 1 = Fullscreen, byte
        {
            if (m_currentMonitor.IsValid())
            {
                MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream ros = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream();
                MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient rcpc = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient(m_currentMonitor.ConnectInfo.GetUrl(), 0, 0);
                ros.writeOctet((byte)m_currentMonitor.ConnectInfo.Line);
                ros.writeOctet((byte)m_currentMonitor.ConnectInfo.Coder);
                ros.writeOctet(0);
                ros.writeOctet(screenMode);
                RcpClientSendRequestAsync(rcpc, 5000, ToOpCode(TOGGLEFULLSCREEN), ros, RcppCallback, this);
            }
        }

        /// <summary>
        /// Builds the monitor from the tile id in slot 0 and moves the highlight with step 0.
        /// Nothing is sent unless that monitor reports itself valid.
        /// </summary>
        public void OnSetHighlight(Message msg) // Replace current selection with tile id, int
        {
            IPMatrixMonitor newMonitor = new IPMatrixMonitor(msg.GetData(0));

            if (newMonitor.IsValid())
                SetHighlight(newMonitor, 0);
        }

        /// <summary>
        /// Slot 0 equal to 1 stores a preset, and any other value recalls one. Slot 1 is the preset
        /// number. Unlike the other handlers, the line goes into the client's constructor, and the
        /// payload carries only the coder and the preset.
        /// </summary>
        public void OnSetPreset(Message msg)
        {
            if (m_currentMonitor.IsValid())
            {
                bool isPreset = (msg.GetData(0) == 1);
                string url = m_currentMonitor.ConnectInfo.GetUrl();
                MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient rcpc = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient(url, 0, (ushort)m_currentMonitor.ConnectInfo.Line);
                MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream ros = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream();

                ros.writeUShort((ushort)m_currentMonitor.ConnectInfo.Coder);
                ros.writeUShort((ushort)msg.GetData(1));
                if (isPreset)
                    RcpClientSendRequestAsync(rcpc, 7000, ToOpCode(STOREPRESET), ros, RcppCallback, this);
                else
                    RcpClientSendRequestAsync(rcpc, 7000, ToOpCode(USEPRESET), ros, RcppCallback, this);
            }
        }

        /// <summary>
        /// Wraps around the sorted monitors. With keys {1,3,5}, '+' from 5 gives position 3, then 3
        /// % 3 = 0, which is key 1. '-' from 1 gives -1, which becomes position 2, key 5. A current
        /// index not in the list gives IndexOfKey -1, so '+' lands on the first key and '-' on the
        /// last.
        /// </summary>
        public void OnMoveHighlight(char direction) // "+" for next, otherwise previous
        {
            if (m_currentMonitor.IsValid())
            {
                int dir = (direction == '+') ? 1 : -1;
                int nextMonitorPos = s_monitors.IndexOfKey(m_currentMonitor.MonitorIndex) + dir;
                if (nextMonitorPos < 0)
                    nextMonitorPos = s_monitors.Count - 1;
                nextMonitorPos %= s_monitors.Count;
                int nextMonitorIndex = s_monitors.Keys[nextMonitorPos];
                IPMatrixMonitor monitor = new IPMatrixMonitor(nextMonitorIndex, s_monitors[nextMonitorIndex]);
                SetHighlight(monitor, dir);
            }
            else if (s_monitors.Count > 0)
            {
                int firstMonitorIndex = s_monitors.Keys[0];
                m_currentMonitor = new IPMatrixMonitor(firstMonitorIndex, s_monitors[firstMonitorIndex]);
            }
        }

        /// <summary>
        /// Only favorite ids 1 to 9 are acted on. The op code depends on the action id only, and
        /// the request goes to every known decoder.
        /// </summary>
        public void OnFavoriteAction(Message msg)
        {
            int favId = msg.GetData(0);
            if (favId > 0 && favId < 10)
            {
                MivoTra.VideoSystems.RcppNet.Abstractions.OpCode opCode = (msg.ActionId == FAVORITEACTIONPUSH)
                                 ? ToOpCode(FAVORITEPUSH)
                                 : ToOpCode(FAVORITERECALL);
                foreach (IPMatrixConnectInfo conn in s_decoders)
                {
                    MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream ros = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream();
                    MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient rcpc = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient(conn.GetUrl(), 0, 0);
                    ros.writeInt(favId);
                    RcpClientSendRequestAsync(rcpc, 5000, opCode, ros, RcppCallback, this);
                }
            }
        }

        /// <summary>
        /// Flags value 4 sends the speed with the event-only flag. The caller methods below use 0
        /// for an absolute speed, 1 for a relative change and 2 for a frame step.
        /// </summary>
        public void SetPlaybackSpeedEventOnly(int speed)
        {
            SendPlaybackSpeedCmd(4, speed);
        }

        public void SetPlaybackSpeed(int speed) // immediate, pbspeed = int
        {
            SendPlaybackSpeedCmd(0, speed);
        }

        public void ChangePlaybackSpeed (int factor) // faster, pbspeeddiff = int
        {
            SendPlaybackSpeedCmd(1, factor);
        }

        /// <summary>
        /// Stopping is an absolute speed of 0.
        /// </summary>
        public void StopPlayback()
        {
            SetPlaybackSpeed(0);
        }

        public void PlaybackStep(int framesPerStep) // playbackstep, pbstep = int
        {
            SendPlaybackSpeedCmd(2, framesPerStep);
        }

        /// <summary>
        /// The payload is line, coder, a zero octet and the flags octet, then the value as an int.
        /// It is sent only for a valid current monitor.
        /// </summary>
        private void SendPlaybackSpeedCmd(byte flags, int speed)
        {
            if (m_currentMonitor.IsValid())
            {
                MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream ros = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream();
                MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient rcpc = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient(m_currentMonitor.ConnectInfo.GetUrl(), 0, 0);
                ros.writeOctet((byte)m_currentMonitor.ConnectInfo.Line);
                ros.writeOctet((byte)m_currentMonitor.ConnectInfo.Coder);
                ros.writeOctet(0);
                ros.writeOctet(flags);
                ros.writeInt(speed);
                RcpClientSendRequestAsync(rcpc, 5000, ToOpCode(PLAYBACKSPEED), ros, RcppCallback, this);
            }
        }

        /// <summary>
        /// Same layout as the playback speed command, with flags 0 and the skip count as the int.
        /// </summary>
        public void PlaybackSkipAlarm (int skip) // ple|plejump
        {
            if (m_currentMonitor.IsValid())
            {
                MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream ros = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream();
                MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient rcpc = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient(m_currentMonitor.ConnectInfo.GetUrl(), 0, 0);
                ros.writeOctet((byte)m_currentMonitor.ConnectInfo.Line);
                ros.writeOctet((byte)m_currentMonitor.ConnectInfo.Coder);
                ros.writeOctet(0);
                ros.writeOctet(0);
                ros.writeInt(skip);
                RcpClientSendRequestAsync(rcpc, 5000, ToOpCode(PLAYBACKSKIPALARM), ros, RcppCallback, this);
            }
        }

        /// <summary>
        /// The library invokes this for each response, and obj is the controller passed when
        /// queuing. Error and failure responses are logged only for highlight requests, and the
        /// rest are ignored. A successful highlight response of at least 8 bytes carries a position
        /// and a group step. When both are nonzero, the next monitor is chosen and SetHighlight
        /// queues a further highlight, whose response is handled here again.
        /// </summary>
        public void RcppCallback(object obj, MivoTra.VideoSystems.RcppNet.Wrapper.RcpHeader hdr, MivoTra.VideoSystems.RcppNet.Wrapper.RcpInputStream ris)
        {
            if (hdr.action == 3 /* RES_ERROR */ ||
                hdr.action == 255 /* RES_FAILURE */ )
            {
                if ((int)hdr.opCode == HIGHLIGHTDECODERS)
                {
                    Logger.Log(Logger.LogType.Debug, "Failed to set IPMatrix Active tile. {0}.", this.ErrorMessage(hdr));
                }
            }
            else
                switch ((int)hdr.opCode)
                {
                    case HIGHLIGHTDECODERS:
                        if (ris.available() > 7)
                        {
                            int pos = ris.readInt();
                            int hiGrp = ris.readInt();

                            if (pos > 0 && hiGrp != 0)
                            {
                                int nextMonitorIndex = m_currentMonitor.MonitorIndex;

                                // A positive group step walks forward hiGrp positions at a time.
                                // The walk goes on while the candidate's connect string is longer
                                // than 7 characters and matches the current one at characters 0
                                // and 7. The first test compares the current monitor with itself,
                                // so the walk moves at least once when its string is long enough.
                                // Running past the end wraps to the first key and stops.
                                if (hiGrp > 0)
                                {
                                    while (s_monitors[nextMonitorIndex].Length > 7 &&
                                        s_monitors[nextMonitorIndex][0] == s_monitors[m_currentMonitor.MonitorIndex][0] &&
                                        s_monitors[nextMonitorIndex][7] == s_monitors[m_currentMonitor.MonitorIndex][7])
                                    {
                                        int nextMonitorPos = s_monitors.IndexOfKey(nextMonitorIndex);
                                        nextMonitorPos += hiGrp;
                                        if (nextMonitorPos < s_monitors.Count)
                                            nextMonitorIndex = s_monitors.Keys[nextMonitorPos];
                                        else
                                        {
                                            nextMonitorIndex = s_monitors.Keys[0];
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    // A negative group step jumps to a position inside the decoder
                                    // line. The start index comes from configuration, default 1,
                                    // plus pos minus one; a start of 5 and pos 3 give monitor 7.
                                    string startIndexKey = string.Format("monitorStartIndex{0}_{1}", m_currentMonitor.ConnectInfo.DecoderIndex, m_currentMonitor.ConnectInfo.Line);
                                    nextMonitorIndex = Config.GetInt32(startIndexKey, 1);
                                    nextMonitorIndex += pos - 1;
                                }
                                
                                // The computed index must be a key in s_monitors, or the indexer
                                // throws KeyNotFoundException.
                                IPMatrixMonitor monitor = new IPMatrixMonitor(nextMonitorIndex, s_monitors[nextMonitorIndex]);
                                SetHighlight(monitor, hiGrp);
                            }
                        }
                        break;
                    default:
                        break;
                }
        }

        /// <summary>
        /// Sends the keyboard event as an int after line, coder and two zero octets, to the current
        /// monitor's decoder only.
        /// </summary>
        public void NotifyPTZKeyboardEvent (PTZKeyboardEventEnum keyboardEvent)
        {
            if (m_currentMonitor.IsValid())
            {
                MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream ros = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpOutputStream();
                MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient rcpc = new MivoTra.VideoSystems.RcppNet.Wrapper.RcpClient(m_currentMonitor.ConnectInfo.GetUrl(), 0, 0);
                ros.writeOctet((byte)m_currentMonitor.ConnectInfo.Line);
                ros.writeOctet((byte)m_currentMonitor.ConnectInfo.Coder);
                ros.writeOctet(0);
                ros.writeOctet(0);
                ros.writeInt((int) keyboardEvent);
                RcpClientSendRequestAsync(rcpc, 5000, ToOpCode(PTZKBDEVENT), ros, RcppCallback, this);
            }
        }

        /// <summary>
        /// Joins a category for the response action with a text for the status code. For example,
        /// action 255 with status 263 gives "Connection error: Connection to Monitor Wall has been
        /// reset!". An unlisted status is shown by its number.
        /// </summary>
        private string ErrorMessage(MivoTra.VideoSystems.RcppNet.Wrapper.RcpHeader hdr)
        {
            StringBuilder m = new StringBuilder("");

            switch (hdr.action)
            {
                case 3:
                    m.Append("General error: ");
                    break;
                case 255:
                    m.Append("Connection error: ");
                    break;
                default:
                    m.Append("Unknown error: ");
                    break;
            }

            switch (hdr.status)
            {
                case 160:
                    m.Append("Invalid authorization");
                    break;
                case 261:
                    m.Append("Monitor Wall address not found");
                    break;
                case 262:
                    m.Append("Extension mismatch");
                    break;
                case 263:
                    m.Append("Connection to Monitor Wall has been reset!");
                    break;
                default:
                    m.Append("Error status: " + hdr.status.ToString());
                    break;
            }

            return m.ToString();
        }
        #endregion
    }
}
