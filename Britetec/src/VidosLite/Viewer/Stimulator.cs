/*
 * Drives a video monitor wall through a device-proxy library to put load on its decoders. It
 * connects to the local wall first, then connects the source devices a run needs, and from a
 * one-second timer either plays operator salvos or runs one of several scripted tests. The
 * constructor picks the mode from its arguments and any test control file. The wall's connect
 * result starts the device connects, and the last expected device result starts the timer. The
 * performance test ramps up streams per video format until overload, the coder limit or the layout
 * limit, writes text results and a CTQ report, and can resume from state kept in config.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;
using Britetec.Util;


namespace Britetec.VidosLite.Viewer
{
    public class Stimulator
    {
        /// <summary>
        /// One tile request: the wall line and the 1-based coder (channel) to fill, and the encoder
        /// to show there. ConnectVideo clears the tile when Encoder is null. While the encoder's
        /// device is still connecting, the same object waits in m_pendingConnectInfos until the
        /// connect result replays it.
        /// </summary>
        public class ConnectInfo
        {
            public int LineId = 0;
            public int CoderId = 0;
            public EncoderInfo Encoder = null;

            public ConnectInfo(int lineId, int coderId, EncoderInfo encoder)
            {
                LineId = lineId;
                CoderId = coderId;
                Encoder = encoder;
            }
        }

        /// <summary>
        /// Optional. When it is set, ResetStatistics ticks this checker instead of resetting the
        /// decoder counters one by one itself.
        /// </summary>
        private LoadChecker m_loadChecker = null;

        /// <summary>
        /// Stays Salvo unless the constructor gets arguments. InitTest may then move it to a test
        /// mode or back to Salvo, and Timer_Tick dispatches on it every second.
        /// </summary>
        private StimulatorMode m_mode = StimulatorMode.Salvo;
        /// <summary>
        /// DeviceConnector_ConnectResult compares each result URL with this one to tell the wall's
        /// own answer from the answers of source devices.
        /// </summary>
        private string m_monitorWallUrl = "127.0.0.1";
        /// <summary>
        /// Frame rate cap passed in by the caller. Every use checks for a value above 0, so 0 or
        /// the default -1 means no cap.
        /// </summary>
        private int m_mitaLiaFrameRateLimitHz = -1;
        /// <summary>
        /// Raised once per device URL when the wall's connect succeeds. The timer starts once
        /// m_numConnections reaches it.
        /// </summary>
        private int m_numExpectedConnections = 0;
        /// <summary>
        /// Counts every non-wall connect result, failed ones too, so one unreachable source does
        /// not hold back the timer.
        /// </summary>
        private int m_numConnections = 0;
        /// <summary>
        /// Source of the decoder statistics: ReadStatistic reads them by name and ResetStatistic
        /// clears them.
        /// </summary>
        private EvleDex.ICore m_core = new EvleDex.CoreClass();
        private EvleDex.IDeviceConnector m_deviceConnector = null;
        private EvleDex._IDeviceConnectorEvents_Event m_deviceConnectorEvents = null;
        private EvleDex.IDeviceProxy m_monitorWall = null;
        /// <summary>
        /// Chooses the looser hardware thresholds in DeviceIsInOverload, where a third of received
        /// frames may go undisplayed instead of a twentieth.
        /// </summary>
        private bool m_isHardwareDecoder = false;
        /// <summary>
        /// URL to whether a connect is in flight. ConnectVideo sets true before ConnectAsync, and
        /// every device connect result sets false. A URL is absent until ConnectVideo first
        /// requests it or its first result arrives.
        /// </summary>
        private Dictionary<string, bool> m_connecting = new Dictionary<string, bool>();
        /// <summary>
        /// Connected source proxies by URL, filled only by successful connect results. In salvo
        /// mode DoSalvoStep disconnects and drops any entry that no salvo refers to any more.
        /// </summary>
        private Dictionary<string, EvleDex.IDeviceProxy> m_devices = new Dictionary<string, EvleDex.IDeviceProxy>();
        /// <summary>
        /// The wall's channels and their event views, added side by side when the wall connects.
        /// Nothing in this class removes them.
        /// </summary>
        private List<EvleDex.IVideoOutputChannel> m_videoOutputChannels = new List<EvleDex.IVideoOutputChannel>();
        private List<EvleDex._IVideoOutputChannelEvents_Event> m_videoOutputChannelsEvents = new List<EvleDex._IVideoOutputChannelEvents_Event>();
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the thread that runs the message loop. The
        /// constructor sets it to one second, and it starts once all expected connects have
        /// answered.
        /// </summary>
        private System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Seconds the current run has advanced. Timer_Tick adds one after each step, a performance
        /// step that returns false leaves it unchanged, and the end of each ramp sets it back to 0.
        /// </summary>
        private int m_elapsedS = 0;
        /// <summary>
        /// Seeded from the current tick count cast to int. It picks layouts, devices, salvos and
        /// start positions in the test steps.
        /// </summary>
        private Random m_random = new Random((int)(DateTime.Now.Ticks));
        /// <summary>
        /// Groups of device URLs in connect order. Each group read from
        /// MediaFileStreamingServerInfo.txt streams one format, while VOCS clients and test sources
        /// form one-URL groups. The index of a group becomes its format key.
        /// </summary>
        private List<List<string>> m_deviceUrls = new List<List<string>>();
        /// <summary>
        /// Device URL to its identifier from the media server file. VOCS URLs have no entry here,
        /// which keeps them out of the format maps.
        /// </summary>
        private SortedDictionary<string, string> m_mediaFileIdentifiers = new SortedDictionary<string, string>();
        private string m_vocsRtpClientUrl = "";
        /// <summary>
        /// Line to coder to the RTSP URL of a VOCS client. The constructor fills only coder 0 of
        /// each display line.
        /// </summary>
        private SortedDictionary<int, SortedDictionary<int, string>> m_vocsRtspClientUrls = new SortedDictionary<int, SortedDictionary<int, string>>();
        /// <summary>
        /// Prog id to connect each startup URL with. ConnectVideo falls back to the encoder's own
        /// ProgId for URLs not listed here.
        /// </summary>
        private Dictionary<string, string> m_progIds = new Dictionary<string, string>();
        /// <summary>
        /// Format key to the connected devices that stream that format. DoPerformanceTestStep draws
        /// one of them at random for each new recorded stream.
        /// </summary>
        private SortedDictionary<int, List<EvleDex.IDeviceProxy>> m_sortedDevices = new SortedDictionary<int, List<EvleDex.IDeviceProxy>>();
        /// <summary>
        /// Proxy of the VOCS RTP client, or null when its connect failed. The ramp uses its inputs
        /// for the first coder of each line.
        /// </summary>
        private EvleDex.IDeviceProxy m_vocsRtpClient = null;
        private SortedDictionary<int, SortedDictionary<int, EvleDex.IDeviceProxy>> m_vocsRtspClients = new SortedDictionary<int, SortedDictionary<int, EvleDex.IDeviceProxy>>();
        /// <summary>
        /// The m_sorted* maps share one key, the group index in m_deviceUrls, and hold the fields
        /// parsed from that group's identifier by SortDevicesByFormat.
        /// </summary>
        private SortedDictionary<int, int> m_sortedWidths = new SortedDictionary<int, int>();
        private SortedDictionary<int, int> m_sortedHeights = new SortedDictionary<int, int>();
        private SortedDictionary<int, int> m_sortedBitRates = new SortedDictionary<int, int>();
        private SortedDictionary<int, int> m_sortedFrameRates = new SortedDictionary<int, int>();
        private SortedDictionary<int, string> m_sortedGopStructures = new SortedDictionary<int, string>();
        private SortedDictionary<int, string> m_sortedCodecs = new SortedDictionary<int, string>();
        /// <summary>
        /// Seconds between random layout changes in DoRandomTestStep.
        /// </summary>
        private int m_layoutCycleTimeS = 20;
        /// <summary>
        /// Seconds per salvo cycle. The ramp adds one stream at each multiple, and the random step
        /// reconnects every cameo. CTQ runs use 10.
        /// </summary>
        private int m_salvoCycleTimeS = 5;
        /// <summary>
        /// Cap on how many wall outputs the test steps use, even when the wall reports more.
        /// </summary>
        private int m_maxNumSupportedLines = 4;
        /// <summary>
        /// Highest coder per line. The ramp ends once every line has reached it, and the random
        /// step connects no more cameos than this per line.
        /// </summary>
        private int m_maxCoderPerLine = 30;
        /// <summary>
        /// Frame rate of the format under test. The ramp sets it each step, and the frame rate
        /// check in DeviceIsInOverload reads it.
        /// </summary>
        private int m_expectedFrameRate = 0;
        /// <summary>
        /// Set once the constructor receives arguments. It turns on the test example files and the
        /// per-tick statistics log.
        /// </summary>
        private bool m_writeLog = false;
        /// <summary>
        /// The log and result writers stay null when their file cannot be opened. Every write
        /// checks for that, so a missing file only silences output.
        /// </summary>
        private StreamWriter m_logWriter = null;
        private StreamWriter m_resultWriter = null;
        /// <summary>
        /// Streams running in the current ramp, or 0 between ramps.
        /// </summary>
        private int m_numVideos = 0;
        /// <summary>
        /// These maps are keyed first by the VOCS flag, then by format key. This one holds the
        /// latest result of each format. The others hold the best result, all results in order, and
        /// the temperature and memory readings at the latest ramp end.
        /// </summary>
        private Dictionary<bool, Dictionary<int, int>> m_numSupportedVideos = new Dictionary<bool, Dictionary<int, int>>();
        private Dictionary<bool, Dictionary<int, int>> m_maxNumSupportedVideos = new Dictionary<bool, Dictionary<int, int>>();
        private Dictionary<bool, Dictionary<int, List<int>>> m_numSupportedVideosHistory = new Dictionary<bool, Dictionary<int, List<int>>>();
        private Dictionary<bool, Dictionary<int, int>> m_temperaturesAtRampEnd = new Dictionary<bool, Dictionary<int, int>>();
        private Dictionary<bool, Dictionary<int, int[]>> m_allTemperaturesAtRampEnd = new Dictionary<bool, Dictionary<int, int[]>>();
        private Dictionary<bool, Dictionary<int, int>> m_memoryLoadsInPercentAtRampEnd = new Dictionary<bool, Dictionary<int, int>>();
        /// <summary>
        /// Path of the result file, taken from the saved state or a new timestamped name.
        /// </summary>
        private string m_resultFileName = "";
        /// <summary>
        /// Position of the format under test in the sorted key list. It wraps to 0 after the last
        /// format.
        /// </summary>
        private int m_videoIndex = 0;
        /// <summary>
        /// Whether the current ramp set feeds the first two coders of each line from VOCS clients.
        /// It flips after each full set when m_includeVocsInPerformanceTest is true.
        /// </summary>
        private bool m_useVocs = false;
        private bool m_includeVocsInPerformanceTest = false;
        /// <summary>
        /// Raised when a connect or disconnect is issued and lowered by the channel events. The
        /// ramp does nothing while either is above 0.
        /// </summary>
        private int m_numPendingConnects = 0;
        private int m_numPendingDisconnects = 0;
        /// <summary>
        /// Ticks left in a ramp pause. It drops by one per tick, because a paused step does not
        /// advance m_elapsedS.
        /// </summary>
        private int m_skipCount = 0;
        /// <summary>
        /// Remaining length of a thermal hold. It is counted down each time the step reaches a
        /// salvo cycle boundary.
        /// </summary>
        private int m_waitCountForThermalEquilibrium = 0;

        /// <summary>
        /// Taken by the salvo and banner methods, DoSalvoStep, DoBannerSalvoStep and the device
        /// branch of the connect result. It guards the salvo maps, m_devices, m_connecting and the
        /// pending tile requests.
        /// </summary>
        private object m_salvoMutex = new object();
        /// <summary>
        /// Salvos by line, then coder. RemoveSalvo drops a line once it is empty, so every line
        /// here holds at least one salvo.
        /// </summary>
        private Dictionary<int, Dictionary<int, Salvo>> m_salvos = new Dictionary<int, Dictionary<int, Salvo>>();
        /// <summary>
        /// Tiles waiting for a device: URL, then line, then coder. The connect result for that URL
        /// replays them, and ConnectVideo first removes any older entry for the same tile.
        /// </summary>
        private Dictionary<string, Dictionary<int, Dictionary<int, ConnectInfo>>> m_pendingConnectInfos = new Dictionary<string, Dictionary<int, Dictionary<int, ConnectInfo>>>();

        /// <summary>
        /// Banner salvos by line and position. A removed one sits in m_removedBannerSalvos until
        /// the next tick announces it with index 0.
        /// </summary>
        private Dictionary<int, Dictionary<BannerPositionType, BannerSalvo>> m_bannerSalvos = new Dictionary<int, Dictionary<BannerPositionType, BannerSalvo>>();
        private List<BannerSalvo> m_removedBannerSalvos = new List<BannerSalvo>();

        /// <summary>
        /// Directory searched for .mp4 files and MediaFileStreamingServerInfo.txt. The constructor
        /// resolves it through a chain of fallbacks.
        /// </summary>
        private string m_videosDirectoryName = "";
        private string m_testDirectoryName = "";
        /// <summary>
        /// Test definitions read by InitTest, each keyed by its Id. Entries whose references do not
        /// resolve are removed before a test starts, so the test steps index these maps directly.
        /// </summary>
        private Dictionary<string, TestSource> m_testSources = new Dictionary<string, TestSource>();
        private Dictionary<string, TestSourceSalvo> m_testSourceSalvos = new Dictionary<string, TestSourceSalvo>();
        private Dictionary<string, TestLayout> m_testLayouts = new Dictionary<string, TestLayout>();
        private Dictionary<string, TestTile> m_testTiles = new Dictionary<string, TestTile>();
        private Dictionary<string, TestPatternSingleTile> m_testPatternsSingleTile = new Dictionary<string, TestPatternSingleTile>();
        private Dictionary<string, TestPatternMultipleTiles> m_testPatternsMultipleTiles = new Dictionary<string, TestPatternMultipleTiles>();
        private Dictionary<string, TestPatternRandom> m_testPatternsRandom = new Dictionary<string, TestPatternRandom>();
        private Dictionary<string, TestPatternWellDefined> m_testPatternsWellDefined = new Dictionary<string, TestPatternWellDefined>();
        /// <summary>
        /// The deserialized control file. Its PatternType selects the test mode, and its pattern id
        /// selects the pattern the step runs.
        /// </summary>
        private TestControl m_testControl = null;
        /// <summary>
        /// Per line, the next position in the random pattern's LayoutIds.
        /// </summary>
        private Dictionary<int, int> m_restrictedRandomTestLayoutIndex = new Dictionary<int, int>();
        /// <summary>
        /// Per-tile schedule keyed lineId*100+coderId: the source salvo in use, the index of the
        /// next source in it, and the second of the next switch.
        /// </summary>
        private Dictionary<int, string> m_testSalvoIds = new Dictionary<int, string>();
        private Dictionary<int, int> m_testSalvoIndex = new Dictionary<int, int>();
        private Dictionary<int, int> m_testNextSalvoCycleTimeS = new Dictionary<int, int>();
        /// <summary>
        /// Per line, the next position in the well-defined pattern's PatternMultipleTilesIds.
        /// </summary>
        private Dictionary<int, int> m_wellDefinedTestPatternMultipleTilesIndex = new Dictionary<int, int>();

        /// <summary>
        /// Keeps LogReport's additions to the report and WriteCTQTestReport's serialization from
        /// running at the same time.
        /// </summary>
        private object m_mutexTestReport = new object();
        private CTQTestSetupInfo m_testSetupInfo = null;
        private CTQTestReport m_testReport = null;
        /// <summary>
        /// Per VOCS flag and format key, the run collection already added to m_testReport. Later
        /// ramp sets append runs to it instead of adding a new collection.
        /// </summary>
        private Dictionary<bool, SortedDictionary<int, CTQTestRampRunCollection>> m_testRampRunCollections = new Dictionary<bool, SortedDictionary<int, CTQTestRampRunCollection>>();

        /// <summary>
        /// Native query for one VOCS encoder. DeviceIsInOverload stores a false return as a null
        /// entry. The out parameters come in the same order as the VocsInfo fields after line and
        /// encoder.
        /// </summary>
        [DllImport("unmanaged.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool getVocsInfo(int lineId, int encoderId, out uint renderWidth, out uint renderHeight, out uint renderFrameRateFps, out uint targetCaptureFrameRateFps, out uint targetBitRateKBitps, out uint targetGopLength, out uint cutoutLeft, out uint cutoutTop, out uint cutoutWidth, out uint cutoutHeight, out uint width, out uint height, out uint captureFrameRateFps, out uint captureTimeMs, out uint encodingTimeMs, out uint encapsulationTimeMs, out uint transmissionTimeMs, out uint waitingTimeMs, out uint bitRateKBitps, out uint gopLength, out uint numActiveClients);
        /// <summary>
        /// One encoder's VOCS state as getVocsInfo returns it, plus the line and encoder it was
        /// asked for.
        /// </summary>
        public class VocsInfo
        {
            public int line;
            public int encoder;
            public uint renderWidth;
            public uint renderHeight;
            public uint renderFrameRateFps;
            public uint targetCaptureFrameRateFps;
            public uint targetBitRateKBitps;
            public uint targetGopLength;
            public uint cutoutLeft;
            public uint cutoutTop;
            public uint cutoutWidth;
            public uint cutoutHeight;
            public uint width;
            public uint height;
            public uint captureFrameRateFps;
            public uint captureTimeMs;
            public uint encodingTimeMs;
            public uint encapsulationTimeMs;
            public uint transmissionTimeMs;
            public uint waitingTimeMs;
            public uint bitRateKBitps;
            public uint gopLength;
            public uint numActiveClients;
        };
        /// <summary>
        /// Line to encoder to the latest VocsInfo, where null records a failed query.
        /// DeviceIsInOverload refreshes it on every call while VOCS is in use.
        /// </summary>
        private SortedDictionary<int, SortedDictionary<int, VocsInfo>> m_vocsInfos = new SortedDictionary<int, SortedDictionary<int, VocsInfo>>();
        /// <summary>
        /// Start of the current statistics window. It is MinValue until the first ResetStatistics,
        /// and while it stays so the frame rate check cannot run.
        /// </summary>
        private DateTime m_statisticsStartSystemTime = DateTime.MinValue;

        /// <summary>
        /// A non-empty args turns on test behaviour: logging, performance mode, and then either the
        /// CTQ shortcut or a test control file. The wall connect is issued last, after every map
        /// its result handler uses has been filled.
        /// </summary>
        public Stimulator(List<string> args, int mitaLiaFrameRateLimitHz, LoadChecker loadChecker)
        {
            m_loadChecker = loadChecker;
            m_deviceConnector = new EvleDex.DeviceConnectorClass();
            m_deviceConnectorEvents = (EvleDex._IDeviceConnectorEvents_Event)m_deviceConnector;
            // The body runs twice, for false and then true, so both inner maps exist before the
            // saved state is loaded into them.
            bool useVocs = false;
            while (true)
            {
                m_numSupportedVideos[useVocs] = new Dictionary<int, int>();
                m_maxNumSupportedVideos[useVocs] = new Dictionary<int, int>();
                m_numSupportedVideosHistory[useVocs] = new Dictionary<int, List<int>>();
                m_temperaturesAtRampEnd[useVocs] = new Dictionary<int, int>();
                m_allTemperaturesAtRampEnd[useVocs] = new Dictionary<int, int[]>();
                m_memoryLoadsInPercentAtRampEnd[useVocs] = new Dictionary<int, int>();
                m_testRampRunCollections[useVocs] = new SortedDictionary<int, CTQTestRampRunCollection>();
                useVocs = !useVocs;
                if (!useVocs) break;
            }
            // This must come after the map creation above, because the loader writes into those
            // maps. The fields themselves are passed as the out arguments.
            bool performanceTestStateExists = TryLoadPerformanceTestStateOnceFromConfig(out m_videoIndex, out m_useVocs, out m_resultFileName);
            if (args.Count > 0)
            {
                m_writeLog = true;
                // The log is appended to when saved state resumes a run, and overwritten
                // otherwise. A failure here only leaves the writer null.
                try { if (m_logWriter != null) m_logWriter.Close(); m_logWriter = new StreamWriter(Config.LogDir + "\\Stimulator.txt", performanceTestStateExists); }
                catch { m_logWriter = null; }
                // The result file is opened the same way, under the name the loader returned.
                try { if (m_resultWriter != null) m_resultWriter.Close(); m_resultWriter = new StreamWriter(m_resultFileName, performanceTestStateExists); }
                catch { m_resultWriter = null; }
                m_mode = StimulatorMode.PerformanceTest;
                string[] argsArray = args.ToArray();
                foreach (string arg in argsArray)
                {
                    // The CTQ argument ends the scan. On this path the line count comes from the
                    // displays, while a CTQ control file fixes it at 4.
                    if (arg.ToLower() == "ctq")
                    {
                        m_salvoCycleTimeS = 10;
                        m_maxNumSupportedLines = Display.getMaxNumSupportedLines();
                        m_maxCoderPerLine = 30;
                        break;
                    }
                    // Only key=value arguments with a non-empty key are examined. A pos of 0 or -1
                    // skips the argument.
                    int pos = arg.IndexOf("=");
                    if (pos > 0)
                    {
                        string key = arg.Substring(0, pos);
                        if (key == "testControlFile")
                        {
                            string testControlFile = arg.Substring(pos + 1);
                            InitTest(testControlFile);
                            // The loop walks argsArray, a copy made by ToArray, so adding to args
                            // does not disturb it. The break stops the scan right after.
                            if (m_mode == StimulatorMode.PerformanceTest) args.Add("CTQ");
                            break;
                        }
                    }
                }
                // Salvo at this point means InitTest rejected the control file, so no sources are
                // prepared.
                if (m_mode != StimulatorMode.Salvo)
                {
                    m_videosDirectoryName = Config.GetVideosDir();
                    // Each fallback is tried only while the previous directory is missing. The
                    // name keeps the last candidate even when none exists, and the existence
                    // checks below then skip the media file.
                    if (!Directory.Exists(m_videosDirectoryName)) m_videosDirectoryName = Directory.GetCurrentDirectory() + "\\Videos";
                    if (!Directory.Exists(m_videosDirectoryName)) m_videosDirectoryName = @"C:\Videos";
                    if (!Directory.Exists(m_videosDirectoryName)) m_videosDirectoryName = @"D:\Videos";
                    if (!Directory.Exists(m_videosDirectoryName)) m_videosDirectoryName = @"E:\Videos";
                    if (!Directory.Exists(m_videosDirectoryName)) m_videosDirectoryName = @"F:\Videos";
                    // Random and performance modes take their sources from the media server file.
                    // The other test modes connect the sources named in the test files.
                    if ((m_mode == StimulatorMode.RandomTest) || (m_mode == StimulatorMode.PerformanceTest))
                    {
                        if (Directory.Exists(m_videosDirectoryName))
                        {
                            string mediaFileStreamingServerInfoFileName = m_videosDirectoryName + "\\MediaFileStreamingServerInfo.txt";
                            if (File.Exists(mediaFileStreamingServerInfoFileName))
                            {
                                string[] lines = null;
                                // Carriage returns are dropped before splitting, so both line
                                // ending styles work. A read error leaves the whole file ignored.
                                try { StreamReader sr = new StreamReader(mediaFileStreamingServerInfoFileName); lines = sr.ReadToEnd().Replace("\r", "").Split('\n'); sr.Close(); }
                                catch { lines = null; }
                                if (lines != null)
                                {
                                    string oldIdentifier = "";
                                    foreach (string line in lines)
                                    {
                                        string[] lineSplit = line.Split(';');
                                        // Only lines of exactly identifier;url count. Consecutive
                                        // lines with the same identifier share a group: A;u1,
                                        // A;u2, B;u3 gives [u1, u2] and [u3]. An identifier that
                                        // comes back after another one starts a new group.
                                        if (lineSplit.Length == 2)
                                        {
                                            string identifier = lineSplit[0];
                                            string url = lineSplit[1];
                                            if (oldIdentifier != identifier)
                                            {
                                                m_deviceUrls.Add(new List<string>());
                                                oldIdentifier = identifier;
                                            }
                                            m_deviceUrls[m_deviceUrls.Count - 1].Add(url);
                                            m_progIds[url] = "GCA.RTSP.DeviceProxy";
                                            m_mediaFileIdentifiers[url] = identifier;
                                        }
                                    }
                                }
                            }
                        }
                        if (m_mode == StimulatorMode.PerformanceTest)
                        {
                            SortedDictionary<int, Display> displaysByLine = Display.GetDisplaysByLine();
                            int numLicensedVocsLines = Config.GetInt32("numLicensedVocsLines", 0);
                            // VOCS joins the ramp only when the licensed VOCS lines cover every
                            // display line.
                            if (numLicensedVocsLines >= displaysByLine.Count) m_includeVocsInPerformanceTest = true;
                            if (m_includeVocsInPerformanceTest)
                            {
                                string password = Config.GetString("users/user", "");
                                // The password from config is placed in the client URL when it is
                                // not empty.
                                if (password == "") m_vocsRtpClientUrl = "https://user@127.0.0.1"; else m_vocsRtpClientUrl = "https://user:" + password + "@127.0.0.1";
                                m_deviceUrls.Add(new List<string>(new string[] { m_vocsRtpClientUrl }));
                                m_progIds[m_vocsRtpClientUrl] = "GCA.VIP.DeviceProxy";
                                foreach (int lineId in displaysByLine.Keys)
                                {
                                    int coderId = 0;
                                    string url = "rtsps://user";
                                    if (password != "") url += ":" + password;
                                    url += string.Format("@127.0.0.1:9554/?line={0}&encoder={1}", lineId, coderId);
                                    SortedDictionary<int, string> coderUrls;
                                    if (!m_vocsRtspClientUrls.TryGetValue(lineId, out coderUrls)) { coderUrls = new SortedDictionary<int, string>(); m_vocsRtspClientUrls[lineId] = coderUrls; }
                                    coderUrls[coderId] = url;
                                    m_deviceUrls.Add(new List<string>(new string[] { url }));
                                    m_progIds[url] = "GCA.RTSP.DeviceProxy";
                                }
                            }
                        }
                    }
                    else
                    {
                        // Each test source becomes its own one-URL group, connected with the prog
                        // id it names.
                        foreach (TestSource testSource in m_testSources.Values)
                        {
                            m_deviceUrls.Add(new List<string>(new string[] { testSource.Url }));
                            m_progIds[testSource.Url] = testSource.ProgId;
                        }
                    }
                }
            }
            m_mitaLiaFrameRateLimitHz = mitaLiaFrameRateLimitHz;
            m_timer.Interval = 1000; // 1s
            m_timer.Tick += new EventHandler(Timer_Tick);
            // The handler is attached before the wall connect below is issued, so it is in place
            // for the wall's result.
            m_deviceConnectorEvents.ConnectResult += new EvleDex._IDeviceConnectorEvents_ConnectResultEventHandler(DeviceConnector_ConnectResult);
            // Only the wall is connected here. Its connect result then starts the device connects.
            m_deviceConnector.ConnectAsync(m_monitorWallUrl, "GCA.VIP.DeviceProxy");
        }

        /// <summary>
        /// The monitor wall comes first: its channels are watched, then the test's devices are
        /// connected. The timer starts once every one of them has answered. A device that answers
        /// later (a salvo camera) takes over the tiles that wait for it.
        /// </summary>
        private void DeviceConnector_ConnectResult(EvleDex.ConnectResultEnum connectResult, string url, EvleDex.IDeviceProxy proxy)
        {
            // A success code without a proxy also counts as a failure.
            bool connected = (connectResult == EvleDex.ConnectResultEnum.creConnected) && (proxy != null);
            if (!connected) Logger.Log(Logger.LogType.Warning, "Stimulator failed to connect {0}: {1}", url, connectResult);
            if (url == m_monitorWallUrl)
            {
                // When the wall fails, no device is connected and the timer never starts.
                if (!connected) return;
                m_monitorWall = proxy;
                foreach (EvleDex.VideoOutput videoOutput in m_monitorWall.VideoOutputs)
                {
                    foreach (EvleDex.IVideoOutputChannel videoOutputChannel in videoOutput.Channels)
                    {
                        // Handlers go on every channel of every output, so the pending counters
                        // fall as sessions are set up and torn down.
                        EvleDex._IVideoOutputChannelEvents_Event videoOutputChannelEvents = (EvleDex._IVideoOutputChannelEvents_Event)videoOutputChannel;
                        videoOutputChannelEvents.Connection += new EvleDex._IVideoOutputChannelEvents_ConnectionEventHandler(VideoOutputChannel_Connection);
                        videoOutputChannelEvents.Disconnection += new EvleDex._IVideoOutputChannelEvents_DisconnectionEventHandler(VideoOutputChannel_Disconnection);
                        m_videoOutputChannels.Add(videoOutputChannel);
                        m_videoOutputChannelsEvents.Add(videoOutputChannelEvents);
                    }
                }
                if (m_writeLog)
                {
                    // The example files are written only once the wall's outputs and layouts can
                    // be listed. A failure is logged and does not stop the device connects.
                    try { CreateTestExamples(Config.LogDir + "\\TestExamples"); }
                    catch (Exception e) { if (m_logWriter != null) m_logWriter.WriteLine("Error: Failed to create test examples: " + e.Message); }
                }
                foreach (List<string> urls in m_deviceUrls)
                {
                    foreach (string deviceUrl in urls)
                    {
                        // Every URL is counted toward the expected total before its result can
                        // arrive.
                        ++m_numExpectedConnections;
                        m_deviceConnector.ConnectAsync(deviceUrl, m_progIds[deviceUrl]);
                    }
                }
            }
            else
            {
                lock (m_salvoMutex)
                {
                    // Failures count as well, so the timer starts even when a source cannot be
                    // reached.
                    ++m_numConnections;
                    m_connecting[url] = false;
                    if (connected) m_devices[url] = proxy;
                    else if (m_logWriter != null) m_logWriter.WriteLine("Error: Failed to connect " + url);
                    // On failure proxy is null, so a failed VOCS client leaves null in these
                    // fields, and the ramp's VOCS branch falls back to recorded devices.
                    if (url == m_vocsRtpClientUrl) m_vocsRtpClient = proxy;
                    foreach (int lineId in m_vocsRtspClientUrls.Keys)
                    {
                        foreach (int coderId in m_vocsRtspClientUrls[lineId].Keys)
                        {
                            if (m_vocsRtspClientUrls[lineId][coderId] != url) continue;
                            if (!m_vocsRtspClients.ContainsKey(lineId)) m_vocsRtspClients[lineId] = new SortedDictionary<int, EvleDex.IDeviceProxy>();
                            m_vocsRtspClients[lineId][coderId] = proxy;
                        }
                    }
                    Dictionary<int, Dictionary<int, ConnectInfo>> pendingConnectInfos;
                    // These are the tiles ConnectVideo queued while this device was connecting.
                    // The entry is removed before the replay, and on failure the tiles are dropped
                    // without a connect.
                    if (m_pendingConnectInfos.TryGetValue(url, out pendingConnectInfos))
                    {
                        m_pendingConnectInfos.Remove(url);
                        foreach (Dictionary<int, ConnectInfo> coderConnectInfos in pendingConnectInfos.Values)
                        {
                            foreach (ConnectInfo connectInfo in coderConnectInfos.Values)
                            {
                                if (connected) ConnectVideo(connectInfo, false);
                            }
                        }
                    }
                }
            }
            // This runs after every result, the wall's included, so with no device URLs the wall's
            // result alone starts the timer. Later salvo connects raise m_numConnections again and
            // reach this block once more. The format maps are then rebuilt with the same values,
            // and Start on a running timer keeps it running.
            if (m_numConnections >= m_numExpectedConnections)
            {
                if (m_mode == StimulatorMode.PerformanceTest) SortDevicesByFormat();
                m_timer.Start();
            }
        }

        /// <summary>
        /// Files the connected devices of the performance test by format. The devices of one
        /// identifier in MediaFileStreamingServerInfo.txt stream one file, and the identifier names
        /// its format: codec_gop_WIDTHxHEIGHT_FPSfps_KBPSkbps, for example H264_IP_1920x1080_25fps_4000kbps.
        /// The key is the identifier's place in that file, so a saved test state resumes at the same
        /// format.
        /// </summary>
        private void SortDevicesByFormat()
        {
            for (int index = 0; index < m_deviceUrls.Count; ++index)
            {
                string identifier = null;
                List<EvleDex.IDeviceProxy> devices = new List<EvleDex.IDeviceProxy>();
                foreach (string url in m_deviceUrls[index])
                {
                    EvleDex.IDeviceProxy device;
                    // TryGetValue sets identifier to null for URLs without one. The device lookup
                    // runs only after an identifier was found.
                    if (m_mediaFileIdentifiers.TryGetValue(url, out identifier) && m_devices.TryGetValue(url, out device)) devices.Add(device);
                }
                // Groups without a connected device, among them every VOCS group, get no format
                // key.
                if (devices.Count == 0) continue;
                // For example, H265_IBP_3840x2160_30fps_8000kbps gives codec H265, gop IBP, 3840,
                // 2160, 30 and 8000. Case is ignored.
                Match format = Regex.Match(identifier, @"^([^_]+)_([^_]+)_(\d+)x(\d+)_(\d+)fps_(\d+)kbps$", RegexOptions.IgnoreCase);
                if (!format.Success)
                {
                    if (m_logWriter != null) m_logWriter.WriteLine("Error: No format in media file identifier " + identifier);
                    continue;
                }
                m_sortedCodecs[index] = format.Groups[1].Value;
                m_sortedGopStructures[index] = format.Groups[2].Value;
                m_sortedWidths[index] = int.Parse(format.Groups[3].Value);
                m_sortedHeights[index] = int.Parse(format.Groups[4].Value);
                m_sortedFrameRates[index] = int.Parse(format.Groups[5].Value);
                m_sortedBitRates[index] = int.Parse(format.Groups[6].Value);
                m_sortedDevices[index] = devices;
            }
        }

        /// <summary>
        /// Local time as yyyyMMdd_HHmmss followed by the milliseconds in three digits, so 7 ms
        /// gives _007. It names the result file.
        /// </summary>
        private string GetTimeStamp()
        {
            DateTime now = DateTime.Now;
            return string.Format("{0}_{1:D3}", now.ToString("yyyyMMdd_HHmmss"), now.Millisecond);
        }

        /// <summary>
        /// Writes a consistent set of test definitions into the directory. That is one source per
        /// .mp4 file, a salvo over all of them, a tile and single-tile pattern per wall channel,
        /// and a layout and multiple-tile pattern per parsed wall layout. Random, well-defined and
        /// control definitions tie them together.
        /// </summary>
        private void CreateTestExamples(string examplesDirectoryName)
        {
            if (!Directory.Exists(examplesDirectoryName)) Directory.CreateDirectory(examplesDirectoryName);
            List<string> sourceIds = new List<string>();
            string sourceSalvoId = "";
            if (Directory.Exists(m_videosDirectoryName))
            {
                string[] fileNames = Directory.GetFiles(m_videosDirectoryName, "*.mp4", SearchOption.AllDirectories);
                foreach (string fileName in fileNames)
                {
                    TestSource testSource = new TestSource();
                    testSource.Url = "file://" + fileName;
                    testSource.ProgId = "GCA.VIP.DeviceProxy";
                    // Line -1 clamps to input 1 when the test steps pick an input.
                    testSource.Line = -1;
                    testSource.Coder = 0;
                    // The id is the file name without directory and without .mp4, so a\cam1.mp4
                    // gives cam1.
                    testSource.Id = fileName.Substring(fileName.Replace('/', '\\').LastIndexOf("\\") + 1).Replace(".mp4", "");
                    testSource.Serialize(examplesDirectoryName);
                    sourceIds.Add(testSource.Id);
                }
                // A videos directory without .mp4 files ends the method once the examples
                // directory exists. A missing videos directory instead continues with an empty
                // salvo id.
                if (sourceIds.Count > 0)
                {
                    TestSourceSalvo testSourceSalvo = new TestSourceSalvo();
                    testSourceSalvo.SourceIds = sourceIds.ToArray();
                    testSourceSalvo.DwellTimeS = 5;
                    testSourceSalvo.Id = string.Format("All_{0}s", testSourceSalvo.DwellTimeS);
                    testSourceSalvo.Serialize(examplesDirectoryName);
                    sourceSalvoId = testSourceSalvo.Id;
                }
                else return;
            }
            int lineId = 1;
            List<string> layoutIds = new List<string>();
            List<string> patternMultipleTilesIds = new List<string>();
            foreach (EvleDex.VideoOutput videoOutput in m_monitorWall.VideoOutputs)
            {
                int coderId = 1;
                foreach (EvleDex.IVideoOutputChannel videoOutputChannel in videoOutput.Channels)
                {
                    TestTile testTile = new TestTile();
                    testTile.Line = lineId;
                    testTile.Coder = coderId;
                    testTile.Id = string.Format("{0}", testTile.Line * 100 + testTile.Coder);
                    testTile.Serialize(examplesDirectoryName);
                    TestPatternSingleTile testPatternSingleTile = new TestPatternSingleTile();
                    testPatternSingleTile.TileId = testTile.Id;
                    testPatternSingleTile.SourceSalvoId = sourceSalvoId;
                    testPatternSingleTile.Id = testTile.Id;
                    testPatternSingleTile.Serialize(examplesDirectoryName);
                    ++coderId;
                }
                foreach (EvleDex.IDisplayLayout displayLayout in videoOutput.SupportedLayouts)
                {
                    TestLayout testLayout = null;
                    string description = displayLayout.Description;
                    // A description that begins with Single becomes one column and one row,
                    // without thumbnails.
                    if (description.IndexOf("Single") == 0)
                    {
                        testLayout = new TestLayout();
                        testLayout.Line = lineId;
                        testLayout.Columns = 1;
                        testLayout.Rows = 1;
                        testLayout.Thumbnails = 0;
                    }
                    else
                    {
                        // Other descriptions lose thumbs and spaces and are split on x and comma,
                        // so 3x3, 4 thumbs gives 3, 3 and 4. A description that does not give
                        // columns and rows is skipped.
                        string[] stringSplit = description.Replace("thumbs", "").Replace(" ", "").Split('x', ',');
                        if (stringSplit.Length >= 2)
                        {
                            int columns = 0;
                            if (Int32.TryParse(stringSplit[0], out columns))
                            {
                                int rows = 0;
                                if (Int32.TryParse(stringSplit[1], out rows))
                                {
                                    int thumbnails = 0;
                                    if (stringSplit.Length > 2)
                                    {
                                        if (!Int32.TryParse(stringSplit[2], out thumbnails)) thumbnails = 0;
                                    }
                                    testLayout = new TestLayout();
                                    testLayout.Line = lineId;
                                    testLayout.Columns = columns;
                                    testLayout.Rows = rows;
                                    testLayout.Thumbnails = thumbnails;
                                }
                            }
                        }
                    }
                    if (testLayout != null)
                    {
                        testLayout.Id = string.Format("{0}_{1}x{2}_{3}", lineId, testLayout.Columns, testLayout.Rows, testLayout.Thumbnails);
                        testLayout.Serialize(examplesDirectoryName);
                        TestPatternMultipleTiles testPatternMultipleTiles = new TestPatternMultipleTiles();
                        testPatternMultipleTiles.LayoutId = testLayout.Id;
                        List<string> patternSingleTileIds = new List<string>();
                        // Lists the tiles the layout can show, columns*rows+thumbnails capped at
                        // 64, as ids starting at line*100+1.
                        for (int coderIndex = 0, numCoders = Math.Min(testLayout.Columns * testLayout.Rows + testLayout.Thumbnails, 64); coderIndex < numCoders; ++coderIndex) patternSingleTileIds.Add(string.Format("{0}", lineId * 100 + coderIndex + 1));
                        testPatternMultipleTiles.PatternSingleTileIds = patternSingleTileIds.ToArray();
                        testPatternMultipleTiles.Id = testLayout.Id;
                        testPatternMultipleTiles.Serialize(examplesDirectoryName);
                        layoutIds.Add(testLayout.Id);
                        patternMultipleTilesIds.Add(testPatternMultipleTiles.Id);
                    }
                }
                ++lineId;
            }
            TestPatternRandom testPatternRandom = new TestPatternRandom();
            testPatternRandom.LayoutIds = layoutIds.ToArray();
            testPatternRandom.SourceSalvoIds = new string[] { sourceSalvoId };
            testPatternRandom.DwellTimeS = 30;
            testPatternRandom.Id = string.Format("All_{0}s", testPatternRandom.DwellTimeS);
            testPatternRandom.Serialize(examplesDirectoryName);
            TestPatternWellDefined testPatternWellDefined = new TestPatternWellDefined();
            testPatternWellDefined.PatternMultipleTilesIds = patternMultipleTilesIds.ToArray();
            testPatternWellDefined.DwellTimeS = 30;
            testPatternWellDefined.Id = string.Format("All_{0}s", testPatternWellDefined.DwellTimeS);
            testPatternWellDefined.Serialize(examplesDirectoryName);
            TestControl testControl = new TestControl();
            testControl.Name = "Test1";
            // The control file selects the well-defined pattern that steps through every layout
            // written above.
            testControl.PatternType = TestPatternTypeEnum.WellDefined;
            testControl.PatternWellDefinedId = testPatternWellDefined.Id;
            testControl.Serialize(examplesDirectoryName);
        }

        /// <summary>
        /// Reads a test control file and the definition files beside it, drops definitions whose
        /// references do not resolve, and sets m_mode. Any exception sends the run back to salvo
        /// mode.
        /// </summary>
        private void InitTest(string testControlFileName)
        {
            try
            {
                m_testControl = null;
                StreamReader sr = new StreamReader(testControlFileName);
                string xml = sr.ReadToEnd();
                sr.Close();
                m_testControl = TestControl.Deserialize(xml);
                if (m_testControl != null)
                {
                    // A CTQ control file switches to the performance ramp and reads no other
                    // files.
                    if (m_testControl.PatternType == TestPatternTypeEnum.CTQ)
                    {
                        m_mode = StimulatorMode.PerformanceTest;
                        m_salvoCycleTimeS = 10;
                        m_maxNumSupportedLines = 4;
                        m_maxCoderPerLine = 30;
                        return;
                    }
                    // Definition files are read from the control file's directory. A name without
                    // a backslash throws here and falls through to the catch.
                    m_testDirectoryName = testControlFileName.Substring(0, testControlFileName.LastIndexOf("\\"));
                    string[] fileNames = Directory.GetFiles(m_testDirectoryName, "*.xml");
                    foreach (string fileName in fileNames)
                    {
                        // The class name is the file name up to the first underscore, so
                        // TestLayout_1_3x3_4.xml gives TestLayout. A name needs at least two
                        // characters before that underscore, and names without one are skipped.
                        int startPos = fileName.Replace('/', '\\').LastIndexOf("\\") + 1;
                        int endPos = fileName.IndexOf("_", startPos) - 1;
                        if ((startPos > 0) && (endPos > startPos))
                        {
                            sr = new StreamReader(fileName);
                            xml = sr.ReadToEnd();
                            sr.Close();
                            string className = fileName.Substring(startPos, endPos - startPos + 1);
                            string xmlHeader = "<?xmlversion=\"1.0\"encoding=\"utf - 16\"?><TestLayoutxmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">";
                            // Unknown class names are ignored. Each known one is stored by its Id,
                            // and a later file replaces an earlier one with the same Id.
                            switch (className)
                            {
                                case "TestSource":
                                    TestSource testSource = TestSource.Deserialize(xml);
                                    if (testSource != null)
                                    {
                                        m_testSources[testSource.Id] = testSource;
                                        if (m_logWriter != null) m_logWriter.WriteLine("Found test source " + testSource.Serialize().Replace(xmlHeader, "").Replace("\t", "").Replace("\r", "").Replace("\n", "").Replace(" ", ""));
                                    }
                                    else
                                    {
                                        if (m_logWriter != null) m_logWriter.WriteLine("Error: Failed to deserialize test source " + fileName);
                                    }
                                    break;
                                case "TestSourceSalvo":
                                    TestSourceSalvo testSourceSalvo = TestSourceSalvo.Deserialize(xml);
                                    if (testSourceSalvo != null)
                                    {
                                        m_testSourceSalvos[testSourceSalvo.Id] = testSourceSalvo;
                                        if (m_logWriter != null) m_logWriter.WriteLine("Found test source salvo " + testSourceSalvo.Serialize().Replace(xmlHeader, "").Replace("\t", "").Replace("\r", "").Replace("\n", "").Replace(" ", ""));
                                    }
                                    else
                                    {
                                        if (m_logWriter != null) m_logWriter.WriteLine("Error: Failed to deserialize test source salvo " + fileName);
                                    }
                                    break;
                                case "TestLayout":
                                    TestLayout testLayout = TestLayout.Deserialize(xml);
                                    if (testLayout != null)
                                    {
                                        m_testLayouts[testLayout.Id] = testLayout;
                                        if (m_logWriter != null) m_logWriter.WriteLine("Found test layout " + testLayout.Serialize().Replace(xmlHeader, "").Replace("\t", "").Replace("\r", "").Replace("\n", "").Replace(" ", ""));
                                    }
                                    else
                                    {
                                        if (m_logWriter != null) m_logWriter.WriteLine("Error: Failed to deserialize test layout " + fileName);
                                    }
                                    break;
                                case "TestTile":
                                    TestTile testTile = TestTile.Deserialize(xml);
                                    if (testTile != null)
                                    {
                                        m_testTiles[testTile.Id] = testTile;
                                        if (m_logWriter != null) m_logWriter.WriteLine("Found test tile " + testTile.Serialize().Replace(xmlHeader, "").Replace("\t", "").Replace("\r", "").Replace("\n", "").Replace(" ", ""));
                                    }
                                    else
                                    {
                                        if (m_logWriter != null) m_logWriter.WriteLine("Error: Failed to deserialize test tile " + fileName);
                                    }
                                    break;
                                case "TestPatternSingleTile":
                                    TestPatternSingleTile testPatternSingleTile = TestPatternSingleTile.Deserialize(xml);
                                    if (testPatternSingleTile != null)
                                    {
                                        m_testPatternsSingleTile[testPatternSingleTile.Id] = testPatternSingleTile;
                                        if (m_logWriter != null) m_logWriter.WriteLine("Found test pattern single tile " + testPatternSingleTile.Serialize().Replace(xmlHeader, "").Replace("\t", "").Replace("\r", "").Replace("\n", "").Replace(" ", ""));
                                    }
                                    else
                                    {
                                        if (m_logWriter != null) m_logWriter.WriteLine("Error: Failed to deserialize test pattern for single tile " + fileName);
                                    }
                                    break;
                                case "TestPatternMultipleTiles":
                                    TestPatternMultipleTiles testPatternMultipleTiles = TestPatternMultipleTiles.Deserialize(xml);
                                    if (testPatternMultipleTiles != null)
                                    {
                                        m_testPatternsMultipleTiles[testPatternMultipleTiles.Id] = testPatternMultipleTiles;
                                        if (m_logWriter != null) m_logWriter.WriteLine("Found test pattern multiple tiles " + testPatternMultipleTiles.Serialize().Replace(xmlHeader, "").Replace("\t", "").Replace("\r", "").Replace("\n", "").Replace(" ", ""));
                                    }
                                    else
                                    {
                                        if (m_logWriter != null) m_logWriter.WriteLine("Error: Failed to deserialize test pattern for multiple tiles " + fileName);
                                    }
                                    break;
                                case "TestPatternRandom":
                                    TestPatternRandom testPatternRandom = TestPatternRandom.Deserialize(xml);
                                    if (testPatternRandom != null)
                                    {
                                        m_testPatternsRandom[testPatternRandom.Id] = testPatternRandom;
                                        if (m_logWriter != null) m_logWriter.WriteLine("Found random test pattern " + testPatternRandom.Serialize().Replace(xmlHeader, "").Replace("\t", "").Replace("\r", "").Replace("\n", "").Replace(" ", ""));
                                    }
                                    else
                                    {
                                        if (m_logWriter != null) m_logWriter.WriteLine("Error: Failed to deserialize random test pattern " + fileName);
                                    }
                                    break;
                                case "TestPatternWellDefined":
                                    TestPatternWellDefined testPatternWellDefined = TestPatternWellDefined.Deserialize(xml);
                                    if (testPatternWellDefined != null)
                                    {
                                        m_testPatternsWellDefined[testPatternWellDefined.Id] = testPatternWellDefined;
                                        if (m_logWriter != null) m_logWriter.WriteLine("Found well defined test pattern " + testPatternWellDefined.Serialize().Replace(xmlHeader, "").Replace("\t", "").Replace("\r", "").Replace("\n", "").Replace(" ", ""));
                                    }
                                    else
                                    {
                                        if (m_logWriter != null) m_logWriter.WriteLine("Error: Failed to deserialize well defined test pattern " + fileName);
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    // The checks run in dependency order, so a removal here also removes what
                    // depends on it further down. Keys are copied into a list first so entries can
                    // be removed during the loop.
                    List<string> testSourceSalvoIds = new List<string>(m_testSourceSalvos.Keys);
                    foreach (string testSourceSalvoId in testSourceSalvoIds)
                    {
                        foreach (string sourceId in m_testSourceSalvos[testSourceSalvoId].SourceIds)
                        {
                            if (!m_testSources.ContainsKey(sourceId))
                            {
                                if (m_logWriter != null) m_logWriter.WriteLine("Warning: Test source " + sourceId + " referenced in test source salvo " + testSourceSalvoId + " not found");
                                // One missing source drops the whole salvo. Later Remove calls for
                                // an id already gone do nothing.
                                m_testSourceSalvos.Remove(testSourceSalvoId);
                            }
                        }
                    }
                    List<string> testPatternSingleTileIds = new List<string>(m_testPatternsSingleTile.Keys);
                    foreach (string testPatternSingleTileId in testPatternSingleTileIds)
                    {
                        if (!m_testTiles.ContainsKey(m_testPatternsSingleTile[testPatternSingleTileId].TileId))
                        {
                            if (m_logWriter != null) m_logWriter.WriteLine("Warning: Test tile " + m_testPatternsSingleTile[testPatternSingleTileId].TileId + " referenced in test pattern for single tile " + testPatternSingleTileId + " not found");
                            m_testPatternsSingleTile.Remove(testPatternSingleTileId);
                            continue;
                        }
                        // This is reached only when the tile exists, because of the continue
                        // above.
                        if (!m_testSourceSalvos.ContainsKey(m_testPatternsSingleTile[testPatternSingleTileId].SourceSalvoId))
                        {
                            if (m_logWriter != null) m_logWriter.WriteLine("Warning: Test source salvo " + m_testPatternsSingleTile[testPatternSingleTileId].SourceSalvoId + " referenced in test pattern for single tile " + testPatternSingleTileId + " not found");
                            m_testPatternsSingleTile.Remove(testPatternSingleTileId);
                        }
                    }
                    List<string> testPatternMultipleTilesIds = new List<string>(m_testPatternsMultipleTiles.Keys);
                    foreach (string testPatternMultipleTilesId in testPatternMultipleTilesIds)
                    {
                        if (!m_testLayouts.ContainsKey(m_testPatternsMultipleTiles[testPatternMultipleTilesId].LayoutId))
                        {
                            if (m_logWriter != null) m_logWriter.WriteLine("Warning: Test layout " + m_testPatternsMultipleTiles[testPatternMultipleTilesId].LayoutId + " referenced in test pattern for multiple tiles " + testPatternMultipleTilesId + " not found");
                            m_testPatternsMultipleTiles.Remove(testPatternMultipleTilesId);
                            continue;
                        }
                        foreach (string patternSingleTileId in m_testPatternsMultipleTiles[testPatternMultipleTilesId].PatternSingleTileIds)
                        {
                            if (!m_testPatternsSingleTile.ContainsKey(patternSingleTileId))
                            {
                                if (m_logWriter != null) m_logWriter.WriteLine("Warning: Test pattern for single tile " + patternSingleTileId + " referenced in test pattern for multiple tiles " + testPatternMultipleTilesId + " not found");
                                m_testPatternsMultipleTiles.Remove(testPatternMultipleTilesId);
                            }
                        }
                    }
                    List<string> testPatternRandomIds = new List<string>(m_testPatternsRandom.Keys);
                    foreach (string testPatternRandomId in testPatternRandomIds)
                    {
                        foreach (string sourceSalvoId in m_testPatternsRandom[testPatternRandomId].SourceSalvoIds)
                        {
                            if (!m_testSourceSalvos.ContainsKey(sourceSalvoId))
                            {
                                if (m_logWriter != null) m_logWriter.WriteLine("Warning: Test source salvo " + sourceSalvoId + " referenced in random test pattern " + testPatternRandomId + " not found");
                                m_testPatternsRandom.Remove(testPatternRandomId);
                            }
                        }
                        // Once a missing salvo has removed the pattern, the layout check is
                        // skipped so the indexer below does not throw.
                        if (!m_testPatternsRandom.ContainsKey(testPatternRandomId)) continue;
                        foreach (string layoutId in m_testPatternsRandom[testPatternRandomId].LayoutIds)
                        {
                            if (!m_testLayouts.ContainsKey(layoutId))
                            {
                                if (m_logWriter != null) m_logWriter.WriteLine("Warning: Test layout " + layoutId + " referenced in random test pattern " + testPatternRandomId + " not found");
                                m_testPatternsRandom.Remove(testPatternRandomId);
                            }
                        }
                    }
                    List<string> testPatternWellDefinedIds = new List<string>(m_testPatternsWellDefined.Keys);
                    foreach (string testPatternWellDefinedId in testPatternWellDefinedIds)
                    {
                        foreach (string patternMultipleTilesId in m_testPatternsWellDefined[testPatternWellDefinedId].PatternMultipleTilesIds)
                        {
                            if (!m_testPatternsMultipleTiles.ContainsKey(patternMultipleTilesId))
                            {
                                if (m_logWriter != null) m_logWriter.WriteLine("Warning: Test pattern for multiple tiles " + patternMultipleTilesId + " referenced in well defined test pattern " + testPatternWellDefinedId + " not found");
                                m_testPatternsWellDefined.Remove(testPatternWellDefinedId);
                            }
                        }
                    }
                    // A random pattern leads to RestrictedRandomTest. A missing pattern or any
                    // other pattern type returns the run to salvo mode.
                    if (m_testControl.PatternType == TestPatternTypeEnum.Random)
                    {
                        if (m_testPatternsRandom.ContainsKey(m_testControl.PatternRandomId))
                        {
                            m_mode = StimulatorMode.RestrictedRandomTest;
                        }
                        else
                        {
                            if (m_logWriter != null) m_logWriter.WriteLine("Error: Random test pattern " + m_testControl.PatternRandomId + " referenced in test control file not found, test cannot start");
                            m_mode = StimulatorMode.Salvo;
                            return;
                        }
                    }
                    else if (m_testControl.PatternType == TestPatternTypeEnum.WellDefined)
                    {
                        if (m_testPatternsWellDefined.ContainsKey(m_testControl.PatternWellDefinedId))
                        {
                            m_mode = StimulatorMode.WellDefinedTest;
                        }
                        else
                        {
                            if (m_logWriter != null) m_logWriter.WriteLine("Error: Well defined test pattern " + m_testControl.PatternWellDefinedId + " referenced in test control file not found, test cannot start");
                            m_mode = StimulatorMode.Salvo;
                            return;
                        }
                    }
                    else
                    {
                        if (m_logWriter != null) m_logWriter.WriteLine("Error: Unknown test pattern type " + m_testControl.PatternType.ToString() + " requested in test control file, test cannot start");
                        m_mode = StimulatorMode.Salvo;
                        return;
                    }
                }
                else if (m_logWriter != null) { m_logWriter.WriteLine("Error: Failed to deserialize test control file " + testControlFileName); m_logWriter.Flush(); }
            }
            catch
            {
                m_mode = StimulatorMode.Salvo;
            }
        }

        /// <summary>
        /// Switches wall line lineId (1-based) to the supported layout whose LayoutID equals
        /// layoutCode. It returns false when the wall is not connected, the line is out of range or
        /// no layout matches.
        /// </summary>
        public bool SetLayout(int lineId, int layoutCode)
        {
            if (m_monitorWall != null)
            {
                if ((lineId < 1) || (lineId > m_monitorWall.VideoOutputs.Count)) return false;
                EvleDex.IDisplayLayout[] displayLayouts = m_monitorWall.VideoOutputs[lineId].SupportedLayouts;
                EvleDex.IDisplayConfiguration displayConfiguration = m_monitorWall.VideoOutputs[lineId].GetDisplayConfiguration();
                foreach (EvleDex.IDisplayLayout displayLayout in displayLayouts)
                {
                    if (displayLayout.LayoutID == layoutCode)
                    {
                        displayConfiguration.Layout = displayLayout;
                        m_monitorWall.VideoOutputs[lineId].SetDisplayConfiguration(displayConfiguration);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Registers the salvo under the lock for its line and coder, replacing any salvo already
        /// there. DoSalvoStep drives it from then on.
        /// </summary>
        public void AddSalvo(Salvo salvo)
        {
            lock (m_salvoMutex)
            {
                if (!m_salvos.ContainsKey(salvo.LineId)) m_salvos[salvo.LineId] = new Dictionary<int, Salvo>();
                m_salvos[salvo.LineId][salvo.CoderId] = salvo;
            }
        }

        private int GetNumActiveChannels(string activeChannels, int targetLineId, int targetCoderId)
        {
            string targetString = string.Format("{0}.{1}.", targetLineId, targetCoderId);
            int numActiveChannels = GetNumActiveChannels(activeChannels);
            int targetInChanelsCount = activeChannels.IndexOf(targetString) < 0 ? 0 : 1;
            return numActiveChannels - targetInChanelsCount;
        }

        /// <summary>
        /// An empty string gives 0. Otherwise the count is the number of space-separated parts.
        /// </summary>
        private int GetNumActiveChannels(string activeChannels)
        {
            int numActiveChannels = 0;
            if (activeChannels.Length > 0) numActiveChannels = activeChannels.Split(' ').Length;
            return numActiveChannels;
        }

        /// <summary>
        /// Sets the resume time of every salvo on the line. int.MaxValue means a pause with no end
        /// and is stored as DateTime.MaxValue instead of being added to now.
        /// </summary>
        public void PauseSalvos(int lineId, int timeoutS)
        {
            lock (m_salvoMutex)
            {
                Dictionary<int, Salvo> salvos;
                if (m_salvos.TryGetValue(lineId, out salvos))
                {
                    foreach (Salvo salvo in salvos.Values)
                    {
                        if (timeoutS < int.MaxValue) salvo.ResumeTime = DateTime.Now + TimeSpan.FromSeconds(timeoutS); else salvo.ResumeTime = DateTime.MaxValue;
                    }
                }
            }
        }

        /// <summary>
        /// Sets every salvo of the line to resume now.
        /// </summary>
        public void ContinueSalvos(int lineId)
        {
            lock (m_salvoMutex)
            {
                Dictionary<int, Salvo> salvos;
                if (m_salvos.TryGetValue(lineId, out salvos))
                {
                    foreach (Salvo salvo in salvos.Values)
                    {
                        salvo.ResumeTime = DateTime.Now;
                    }
                }
            }
        }

        /// <summary>
        /// Cleans up and removes one salvo. A line left empty is dropped from m_salvos.
        /// </summary>
        public void RemoveSalvo(int lineId, int coderId)
        {
            lock (m_salvoMutex)
            {
                if (m_salvos.ContainsKey(lineId))
                {
                    if (m_salvos[lineId].ContainsKey(coderId))
                    {
                        m_salvos[lineId][coderId].Cleanup();
                        m_salvos[lineId].Remove(coderId);
                    }
                    if (m_salvos[lineId].Count == 0) m_salvos.Remove(lineId);
                }
            }
        }

        /// <summary>
        /// Registers a banner salvo for its line and position, replacing one already there.
        /// </summary>
        public void AddBannerSalvo(BannerSalvo salvo)
        {
            lock (m_salvoMutex)
            {
                if (!m_bannerSalvos.ContainsKey(salvo.LineId)) m_bannerSalvos[salvo.LineId] = new Dictionary<BannerPositionType, BannerSalvo>();
                m_bannerSalvos[salvo.LineId][salvo.BannerPosition] = salvo;
            }
        }

        /// <summary>
        /// The salvo moves to m_removedBannerSalvos, so the next DoBannerSalvoStep announces its
        /// end with index 0.
        /// </summary>
        public void RemoveBannerSalvo(int lineId, BannerPositionType bannerPosition)
        {
            lock (m_salvoMutex)
            {
                if (m_bannerSalvos.ContainsKey(lineId))
                {
                    if (m_bannerSalvos[lineId].ContainsKey(bannerPosition))
                    {
                        m_removedBannerSalvos.Add(m_bannerSalvos[lineId][bannerPosition]);
                        m_bannerSalvos[lineId].Remove(bannerPosition);
                    }
                    if (m_bannerSalvos[lineId].Count == 0) m_bannerSalvos.Remove(lineId);
                }
            }
        }

        /// <summary>
        /// Each session end lowers the count raised when a channel with a session ID was
        /// disconnected.
        /// </summary>
        private void VideoOutputChannel_Disconnection(EvleDex.IMediaSession mediaSession, short status)
        {
            --m_numPendingDisconnects;
        }

        /// <summary>
        /// Each established session lowers the count raised after ConnectTo.
        /// </summary>
        private void VideoOutputChannel_Connection(EvleDex.IMediaSession mediaSession)
        {
            --m_numPendingConnects;
        }

        /// <summary>
        /// Runs one step of the current mode per second. Any exception from a step or from
        /// ReadStatistics is swallowed, and m_elapsedS still advances.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (m_mode == StimulatorMode.Salvo)
                {
                    DoSalvoStep();
                    DoBannerSalvoStep();
                }
                else if (m_mode == StimulatorMode.PerformanceTest)
                {
                    // A false return skips both the statistics log and the increment of
                    // m_elapsedS, so the next tick repeats the same second of the ramp. The skip
                    // and hold counters therefore drop once per tick.
                    if (!DoPerformanceTestStep()) return;
                }
                else if (m_mode == StimulatorMode.RandomTest)
                {
                    DoRandomTestStep();
                }
                else if (m_mode == StimulatorMode.RestrictedRandomTest)
                {
                    DoRestrictedRandomTestStep();
                }
                else if (m_mode == StimulatorMode.WellDefinedTest)
                {
                    DoWellDefinedTestStep();
                }
                // Counters are logged every tick that the step completes, in every mode.
                if (m_writeLog) ReadStatistics();
            }
            catch
            {
            }
            ++m_elapsedS;
        }

        /// <summary>
        /// Shows connectInfo.Encoder on the tile at LineId and CoderId, connecting the source
        /// device first when needed. With presetOnly and a live session it only moves the camera to
        /// its preset. A null encoder, an input out of range or a failed ConnectTo clears the tile.
        /// </summary>
        public void ConnectVideo(ConnectInfo connectInfo, bool presetOnly)
        {
            {
                bool finished = false;
                // Removes any earlier request for the same tile from every URL, so a newer request
                // replaces a tile still waiting. The scan starts over after each removal, because
                // the maps changed under the loops.
                while (!finished)
                {
                    finished = true;
                    foreach (string url in m_pendingConnectInfos.Keys)
                    {
                        foreach (int lineId in m_pendingConnectInfos[url].Keys)
                        {
                            foreach (int coderId in m_pendingConnectInfos[url][lineId].Keys)
                            {
                                ConnectInfo pendingConnectInfo = m_pendingConnectInfos[url][lineId][coderId];
                                if ((pendingConnectInfo.LineId == connectInfo.LineId) && (pendingConnectInfo.CoderId == connectInfo.CoderId))
                                {
                                    m_pendingConnectInfos[url][lineId].Remove(coderId);
                                    finished = false;
                                    break;
                                }
                            }
                            if (m_pendingConnectInfos[url][lineId].Count == 0)
                            {
                                m_pendingConnectInfos[url].Remove(lineId);
                                break;
                            }
                        }
                        if (m_pendingConnectInfos[url].Count == 0)
                        {
                            m_pendingConnectInfos.Remove(url);
                            break;
                        }
                    }
                }
            }

            // Stays true, and so clears the tile at the end, unless a ConnectTo succeeds, a
            // preset-only request keeps its session, or this is the first connect ever requested
            // for the URL.
            bool disconnectOnFailOnly = true;
            int numVoLines = m_monitorWall.VideoOutputs.Count;
            if ((connectInfo.LineId > 0) && (connectInfo.LineId <= numVoLines))
            {
                // The coder must lie within the cameos of the current layout. Channels are
                // addressed from 1.
                int numCoders = m_monitorWall.VideoOutputs[connectInfo.LineId].GetDisplayConfiguration().Layout.CameoCount;
                if ((connectInfo.CoderId > 0) && (connectInfo.CoderId <= numCoders))
                {
                    EvleDex.IVideoOutputChannel videoOutputChannel = m_monitorWall.VideoOutputs[connectInfo.LineId].Channels[(short)connectInfo.CoderId];
                    if (connectInfo.Encoder != null)
                    {
                        EvleDex.IDeviceProxy device = null;
                        if (m_devices.ContainsKey(connectInfo.Encoder.Url)) device = m_devices[connectInfo.Encoder.Url];
                        if (device == null)
                        {
                            // The request waits under its device URL until that URL's connect
                            // result replays it.
                            if (!m_pendingConnectInfos.ContainsKey(connectInfo.Encoder.Url)) m_pendingConnectInfos[connectInfo.Encoder.Url] = new Dictionary<int, Dictionary<int, ConnectInfo>>();
                            if (!m_pendingConnectInfos[connectInfo.Encoder.Url].ContainsKey(connectInfo.LineId)) m_pendingConnectInfos[connectInfo.Encoder.Url][connectInfo.LineId] = new Dictionary<int, ConnectInfo>();
                            m_pendingConnectInfos[connectInfo.Encoder.Url][connectInfo.LineId][connectInfo.CoderId] = connectInfo;
                            bool alreadyConnecting = false;
                            // A URL not yet in m_connecting leaves the tile showing its old
                            // picture while it connects. A URL still in flight, or one seen before
                            // whose device is gone, clears the tile. Only the latter starts a new
                            // connect.
                            if (m_connecting.ContainsKey(connectInfo.Encoder.Url)) alreadyConnecting = m_connecting[connectInfo.Encoder.Url]; else disconnectOnFailOnly = false;
                            if (!alreadyConnecting)
                            {
                                m_connecting[connectInfo.Encoder.Url] = true;
                                string progId = "";
                                // The prog id from the startup lists takes precedence over the
                                // encoder's own.
                                if (m_progIds.ContainsKey(connectInfo.Encoder.Url)) progId = m_progIds[connectInfo.Encoder.Url]; else progId = connectInfo.Encoder.ProgId;
                                m_deviceConnector.ConnectAsync(connectInfo.Encoder.Url, progId);
                            }
                        }
                        else if (device != null)
                        {
                            // An empty encoder name is filled from the device.
                            if (connectInfo.Encoder.Name == "") connectInfo.Encoder.Name = device.Info.Name;
                            int numVideoInputs = device.VideoInputs.Count;
                            // Encoder.LineId is the device's 1-based video input. Out of range,
                            // nothing connects and the tile is cleared.
                            if ((connectInfo.Encoder.LineId > 0) && (connectInfo.Encoder.LineId <= numVideoInputs))
                            {
                                // A preset failure marks native presets unsupported for this
                                // encoder, so later steps do not try again.
                                if ((connectInfo.Encoder.Preset > -1) && connectInfo.Encoder.NativePresetSupported)
                                {
                                    try
                                    {
                                        EvleDex.ICameraController cameraController = device.VideoInputs[connectInfo.Encoder.LineId].CameraController;
                                        if (cameraController != null) cameraController.GotoPreset(connectInfo.Encoder.Preset);
                                    }
                                    catch { connectInfo.Encoder.NativePresetSupported = false; }
                                }
                                EvleDex.IMediaSession mediaSession = videoOutputChannel.MediaSession;
                                // With a running session, only the preset above is applied and the
                                // tile is left as it is.
                                if (presetOnly && (mediaSession != null)) disconnectOnFailOnly = false;
                                else
                                {
                                    EvleDex.IDataStream videoStream = device.VideoInputs[connectInfo.Encoder.LineId].Stream;
                                    try
                                    {
                                        // A coder id above 0 that differs from the default
                                        // stream's encoder gets a new stream on that encoder. If
                                        // that throws, the default stream is used instead.
                                        if ((connectInfo.Encoder.CoderId > 0) && (connectInfo.Encoder.CoderId != videoStream.Encoder))
                                        {
                                            videoStream = device.VideoInputs[connectInfo.Encoder.LineId].CreateStream();
                                            videoStream.Encoder = connectInfo.Encoder.CoderId;
                                        }
                                    }
                                    catch { videoStream = device.VideoInputs[connectInfo.Encoder.LineId].Stream; }
                                    try
                                    {
                                        EvleDex.AudioChannelFlags audioChannelFlags = EvleDex.AudioChannelFlags.acfNone;
                                        if (connectInfo.Encoder.Audio == true) audioChannelFlags |= EvleDex.AudioChannelFlags.acfIncludeAudio;
                                        if (connectInfo.Encoder.AudioBackchannel == true) audioChannelFlags |= EvleDex.AudioChannelFlags.acfBackChannelAudio;
                                        videoOutputChannel.ConnectTo(videoStream, audioChannelFlags);
                                        // Counted only after ConnectTo returns. A throw leaves the
                                        // flag set, so the tile is cleared below.
                                        ++m_numPendingConnects;
                                        disconnectOnFailOnly = false;
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                    if (disconnectOnFailOnly)
                    {
                        EvleDex.IMediaSession mediaSession = videoOutputChannel.MediaSession;
                        if (mediaSession != null)
                        {
                            // Only sessions with an ID count as pending, the same rule
                            // DisconnectAll uses.
                            if (mediaSession.SessionID != "") ++m_numPendingDisconnects;
                        }
                        videoOutputChannel.Disconnect();
                    }
                }
            }
        }

        /// <summary>
        /// Clears one tile when line and coder lie within the wall and the current layout. A
        /// session with an ID adds one pending disconnect.
        /// </summary>
        public void DisconnectVideo(ConnectInfo connectInfo)
        {
            int numVoLines = m_monitorWall.VideoOutputs.Count;
            if ((connectInfo.LineId > 0) && (connectInfo.LineId <= numVoLines))
            {
                int numCoders = m_monitorWall.VideoOutputs[connectInfo.LineId].GetDisplayConfiguration().Layout.CameoCount;
                if ((connectInfo.CoderId > 0) && (connectInfo.CoderId <= numCoders))
                {
                    EvleDex.IVideoOutputChannel videoOutputChannel = m_monitorWall.VideoOutputs[connectInfo.LineId].Channels[(short)connectInfo.CoderId];
                    if (videoOutputChannel != null)
                    {
                        EvleDex.IMediaSession mediaSession = videoOutputChannel.MediaSession;
                        if (mediaSession != null)
                        {
                            if (mediaSession.SessionID != "") ++m_numPendingDisconnects;
                        }
                        videoOutputChannel.Disconnect();
                    }
                }
            }
        }

        /// <summary>
        /// Runs under the lock for the whole step. It first disconnects devices no salvo uses any
        /// more, then asks each in-range salvo for its next encoder at m_elapsedS and connects it,
        /// copying any stored zoom settings to the tile first.
        /// </summary>
        private void DoSalvoStep()
        {
            lock (m_salvoMutex)
            {
                // Every connected URL starts marked for removal, and each URL a salvo lists is
                // unmarked.
                Dictionary<string, bool> removeDict = new Dictionary<string, bool>();
                foreach (string url in m_devices.Keys) removeDict[url] = true;
                foreach (int lineId in m_salvos.Keys)
                {
                    foreach (int coderId in m_salvos[lineId].Keys)
                    {
                        Salvo salvo = m_salvos[lineId][coderId];
                        List<string> salvoEncoderUrls = salvo.GetEncoderUrls();
                        foreach (string encoderUrl in salvoEncoderUrls)
                        {
                            if (removeDict.ContainsKey(encoderUrl)) removeDict[encoderUrl] = false;
                        }
                    }
                }
                foreach (string encoderUrl in removeDict.Keys)
                {
                    if (removeDict[encoderUrl])
                    {
                        m_devices[encoderUrl].Disconnect();
                        m_devices.Remove(encoderUrl);
                    }
                }
                int numVoLines = m_monitorWall.VideoOutputs.Count;
                foreach (int lineId in m_salvos.Keys)
                {
                    if ((lineId > 0) && (lineId <= numVoLines))
                    {
                        int numCoders = m_monitorWall.VideoOutputs[lineId].GetDisplayConfiguration().Layout.CameoCount;
                        foreach (int coderId in m_salvos[lineId].Keys)
                        {
                            if ((coderId > 0) && (coderId <= numCoders))
                            {
                                Salvo salvo = m_salvos[lineId][coderId];
                                EncoderInfo encoderInfo;
                                bool presetOnly;
                                if (salvo.GetNext(m_elapsedS, out encoderInfo, out presetOnly))
                                {
                                    // With a preset, zoom is looked up by the encoder's hash and
                                    // the preset's last digit, so preset 23 uses slot 3. The value
                                    // is copied to the tile key ID_line_coder, and a non-empty
                                    // value forces a full reconnect even on a preset-only step.
                                    if (encoderInfo.Preset > -1)
                                    {
                                        int presetSlotId = encoderInfo.Preset % 10;
                                        string digitalZoom = Config.GetString(string.Format("streamDZSettings/ID_{0}_{1}/digitalZoom", encoderInfo.Hash, presetSlotId), "");
                                        if (digitalZoom != "") presetOnly = false;
                                        Config.SetString(string.Format("streamDZSettings/ID_{0}_{1}/digitalZoom", lineId, coderId), digitalZoom, false);
                                        string dewarpingZoom = Config.GetString(string.Format("streamDZSettings/ID_{0}_{1}/dewarpingZoom", encoderInfo.Hash, presetSlotId), "");
                                        if (dewarpingZoom != "") presetOnly = false;
                                        Config.SetString(string.Format("streamDZSettings/ID_{0}_{1}/dewarpingZoom", lineId, coderId), dewarpingZoom, false);
                                    }
                                    else
                                    {
                                        // Without a preset, zoom is carried per camera only in
                                        // PerCameraKey mode. In any other mode both the camera
                                        // entry and the tile entry are removed.
                                        DigitalZoomPersistenceMode digitalZoomPersistenceMode = (DigitalZoomPersistenceMode)Config.GetInt32("digitalZoomPersistenceMode", (int)DigitalZoomPersistenceMode.Ignore);
                                        if (digitalZoomPersistenceMode == DigitalZoomPersistenceMode.PerCameraKey)
                                        {
                                            string digitalZoom = Config.GetString(string.Format("streamDZSettings/ID_{0}/digitalZoom", encoderInfo.CameraIndex), "");
                                            if (digitalZoom != "") presetOnly = false;
                                            Config.SetString(string.Format("streamDZSettings/ID_{0}_{1}/digitalZoom", lineId, coderId), digitalZoom, false);
                                            string dewarpingZoom = Config.GetString(string.Format("streamDZSettings/ID_{0}/dewarpingZoom", encoderInfo.CameraIndex), "");
                                            if (dewarpingZoom != "") presetOnly = false;
                                            Config.SetString(string.Format("streamDZSettings/ID_{0}_{1}/dewarpingZoom", lineId, coderId), dewarpingZoom, false);
                                        }
                                        else
                                        {
                                            Config.RemoveElement(string.Format("streamDZSettings/ID_{0}", encoderInfo.CameraIndex), false);
                                            Config.RemoveElement(string.Format("streamDZSettings/ID_{0}_{1}", lineId, coderId), false);
                                        }
                                    }
                                    // ConnectVideo runs inside the lock. C# locks are re-entrant,
                                    // so a connect result raised on this same thread would not
                                    // block.
                                    ConnectVideo(new ConnectInfo(lineId, coderId, encoderInfo), presetOnly);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Announces removed banner salvos with index 0 while holding the lock. It then collects
        /// each in-range banner salvo's next index and fires those events after the lock is
        /// released.
        /// </summary>
        private void DoBannerSalvoStep()
        {
            List<int> lineIds = null;
            List<BannerPositionType> bannerPositions = null;
            List<int> bannerIndices = null;
            lock (m_salvoMutex)
            {
                foreach (BannerSalvo bannerSalvo in m_removedBannerSalvos) BannerSalvo.FireBannerSalvoStateChanged(bannerSalvo.LineId, bannerSalvo.BannerPosition, 0);
                m_removedBannerSalvos.Clear();
                int numVoLines = m_monitorWall.VideoOutputs.Count;
                foreach (int lineId in m_bannerSalvos.Keys)
                {
                    if ((lineId > 0) && (lineId <= numVoLines))
                    {
                        foreach (BannerPositionType bannerPosition in m_bannerSalvos[lineId].Keys)
                        {
                            BannerSalvo bannerSalvo = m_bannerSalvos[lineId][bannerPosition];
                            // MinValue is only a starting value. The index is used only when
                            // GetNext returns true.
                            int bannerIndex = Int32.MinValue;
                            if (bannerSalvo.GetNext(m_elapsedS, out bannerIndex))
                            {
                                // The lists are created on the first change, so a tick without
                                // changes allocates nothing.
                                if (lineIds == null)
                                {
                                    lineIds = new List<int>();
                                    bannerPositions = new List<BannerPositionType>();
                                    bannerIndices = new List<int>();
                                }
                                lineIds.Add(lineId);
                                bannerPositions.Add(bannerPosition);
                                bannerIndices.Add(bannerIndex);
                            }
                        }
                    }
                }
            }
            if (lineIds != null)
            {
                for (int index = 0; index < lineIds.Count; ++index) BannerSalvo.FireBannerSalvoStateChanged(lineIds[index], bannerPositions[index], bannerIndices[index]);
            }
        }

        /// <summary>
        /// Appends a ramp result for the key under the current VOCS flag and keeps the best one. A
        /// history of 10 and 12 has a max of 12, and it stays 12 after 11 is added.
        /// </summary>
        private void AddToNumSupportedVideosHistory(int key, int numSupportedVideos)
        {
            List<int> numSupportedVideosHistory;
            if (!m_numSupportedVideosHistory[m_useVocs].TryGetValue(key, out numSupportedVideosHistory))
            {
                numSupportedVideosHistory = new List<int>();
                m_numSupportedVideosHistory[m_useVocs][key] = numSupportedVideosHistory;
            }
            numSupportedVideosHistory.Add(numSupportedVideos);
            if (m_maxNumSupportedVideos[m_useVocs].ContainsKey(key))
            {
                if (m_maxNumSupportedVideos[m_useVocs][key] < numSupportedVideos) m_maxNumSupportedVideos[m_useVocs][key] = numSupportedVideos;
            }
            else m_maxNumSupportedVideos[m_useVocs][key] = numSupportedVideos;
        }

        /// <summary>
        /// Runs one second of the load ramp. Returns false while it waits (pending connects or
        /// disconnects, a skip count, thermal settling, no decoded frame yet) so that Timer_Tick
        /// skips ReadStatistics for that tick. Each salvo cycle adds one stream until overload, the
        /// coder limit or the layout limit ends the ramp for the current format key.
        /// </summary>
        private bool DoPerformanceTestStep()
        {
            // Connection and disconnection events decrement these counters. A tick that ran while
            // sessions were still being set up or torn down would measure a half-built wall.
            if ((m_numPendingConnects > 0) || (m_numPendingDisconnects > 0)) return false;
            int numVoLines = m_monitorWall.VideoOutputs.Count;
            // The ramp never uses more outputs than m_maxNumSupportedLines, even when the wall
            // reports more.
            if (numVoLines > m_maxNumSupportedLines) numVoLines = m_maxNumSupportedLines;
            if (m_elapsedS == 0)
            {
                // On the first tick of each ramp every running session is cleared. The step only
                // goes on once no disconnect is pending, so the ramp always starts from an empty
                // wall.
                if (DisconnectAll(numVoLines)) return false;
            }
            if (LayoutManager.TemperatureInfo != null)
            {
                if (LayoutManager.TemperatureInfo.ThermalOverload)
                {
                    // A thermal overload right after the first stream went up means the device is
                    // still hot from the previous ramp. It waits 20 s instead of counting this as
                    // a result.
                    if ((m_numVideos == 1) && (m_elapsedS == 1))
                    {
                        m_skipCount = 20; // wait for 20s
                        return false;
                    }
                }
            }
            // Because a paused step leaves m_elapsedS unchanged, this drops once per tick, so a
            // skip of 10 lasts ten ticks.
            if (m_skipCount > 0)
            {
                --m_skipCount;
                // The statistics are reset exactly when a skip ends, so the next measurement
                // window holds no frames from the pause.
                if (m_skipCount == 0) ResetStatistics();
                return false;
            }
            if (m_elapsedS > 0)
            {
                // Until the first frame has been decoded, the frame counters would report overload
                // for a stream that is only starting up.
                if (ReceivedFrames() == 0)
                {
                    // wait for first frame to be decoded
                    return false;
                }
            }
            // The keys come out in ascending order, which is the order of the groups in the media
            // server file.
            List<int> allKeys = new List<int>(m_sortedWidths.Keys);
            // m_videoIndex picks the format under test from the width keys in sorted order. The
            // same index must stay valid for m_sortedDevices, because it wraps on that
            // dictionary's Count.
            int key = allKeys[m_videoIndex];
            {
                // The local time with milliseconds and a tab, used as the prefix of every result
                // line of this step.
                DateTime now = DateTime.Now;
                string startString = string.Format("{0}.{1:D3}\t", now.ToString("yyyy-MM-dd HH:mm:ss"), now.Millisecond);
                // The kPix figure is integer math, for example 1920 * 1080 / 1000 = 2073. Only one
                // or two lines are named here, so three or four outputs also print "two lines".
                string suffixString = string.Format("{0}x{1} ({2}kPix, {3}kbps, {4}fps, {5}, {6}), {7}: ", m_sortedWidths[key], m_sortedHeights[key], m_sortedWidths[key] * m_sortedHeights[key] / 1000, m_sortedBitRates[key], m_sortedFrameRates[key], m_sortedGopStructures[key], m_sortedCodecs[key], numVoLines == 1 ? "one line" : "two lines");
                // Read by the frame rate check in DeviceIsInOverload.
                m_expectedFrameRate = m_sortedFrameRates[key];
                // Streams are added only on salvo cycle boundaries. The half-cycle reset further
                // down gives each new stream count a clean half-cycle of statistics before the
                // next boundary judges it.
                if ((m_elapsedS % m_salvoCycleTimeS) == 0)
                {
                    // Boundary 0 only adds the first stream. Each later boundary first judges the
                    // stream count that has run since the previous boundary.
                    if (m_elapsedS > 0)
                    {
                        bool intermediateStop = false;
                        bool intermediateStopOverload = false;
                        bool intermediateStopPreviousMax = false;
                        if (LayoutManager.TemperatureInfo != null)
                        {
                            // The thermal-equilibrium waits only apply when this format already
                            // has a result from an earlier ramp. The first trial runs straight up
                            // to overload.
                            if (m_numSupportedVideos[m_useVocs].ContainsKey(key))
                            {
                                // Read from config on each evaluation, 78 by default.
                                int temperatureUpperThreshold = Config.GetInt32("temperatureUpperThreshold", 78);
                                // The ramp has reached the count that passed last time. The number
                                // of seconds it holds there scales with how close the temperature
                                // is to the upper threshold. The default threshold is 78, so
                                // anything above 68 gives 1200 s, otherwise 120 s.
                                if (m_numVideos == m_numSupportedVideos[m_useVocs][key])
                                {
                                    intermediateStop = true;
                                    if (m_waitCountForThermalEquilibrium == 0)
                                    {
                                        // The counter is only set while it is zero, so the wait is
                                        // not restarted on every cycle that follows.
                                        if (LayoutManager.TemperatureInfo.Temperature > (temperatureUpperThreshold - 10)) m_waitCountForThermalEquilibrium = 1200;
                                        else m_waitCountForThermalEquilibrium = 120;
                                    }
                                }
                                else if (m_numVideos > m_numSupportedVideos[m_useVocs][key])
                                {
                                    // The ramp is already past the previous result. It uses
                                    // shorter holds: 120 s when hot, 12 s otherwise.
                                    intermediateStopOverload = true;
                                    if (m_waitCountForThermalEquilibrium == 0)
                                    {
                                        if (LayoutManager.TemperatureInfo.Temperature > (temperatureUpperThreshold - 10)) m_waitCountForThermalEquilibrium = 120;
                                        else m_waitCountForThermalEquilibrium = 12;
                                    }
                                }
                                // This totals the cameo slots of the layouts now set on every ramp
                                // line. When they are all filled, the screens are full and the
                                // ramp holds for a while before it moves to bigger layouts.
                                int maxNumVideos = 0;
                                for (int lineIndex = 0; lineIndex < numVoLines; ++lineIndex)
                                {
                                    EvleDex.IDisplayConfiguration displayConfigTest = m_monitorWall.VideoOutputs[lineIndex + 1].GetDisplayConfiguration();
                                    maxNumVideos += displayConfigTest.Layout.CameoCount;
                                }
                                if (maxNumVideos == m_numVideos)
                                {
                                    intermediateStopPreviousMax = true;
                                    if (!intermediateStop && !intermediateStopOverload)
                                    {
                                        if (m_waitCountForThermalEquilibrium == 0)
                                        {
                                            if (LayoutManager.TemperatureInfo.Temperature > (temperatureUpperThreshold - 10)) m_waitCountForThermalEquilibrium = 300;
                                            else m_waitCountForThermalEquilibrium = 30;
                                        }
                                    }
                                }
                            }
                        }
                        bool endCodersOnLine = false;
                        // Streams are spread round-robin across lines. For example, with 2 lines
                        // and m_numVideos = 7 the last coder id is (7-1)/2+1 = 4.
                        int lastCoderId = (m_numVideos - 1) / numVoLines + 1;
                        // This holds only when the last stream sits on the final line, that is the
                        // count is a multiple of the line count. Only then has every
                        // line reached lastCoderId.
                        if ((m_numVideos % numVoLines) == 0)
                        {
                            if (lastCoderId == m_maxCoderPerLine) endCodersOnLine = true;
                        }
                        // Reads the counters of the window that began at the last reset, normally
                        // the half-cycle one.
                        bool deviceIsInOverload = DeviceIsInOverload();
                        // Ending at the coder limit waits until any thermal hold has finished.
                        // Ending on overload never waits.
                        if (deviceIsInOverload || (endCodersOnLine && (m_waitCountForThermalEquilibrium == 0)))
                        {
                            // Calling ReadStatistics logs the overload reason, which the bare
                            // check below leaves out.
                            if (deviceIsInOverload) ReadStatistics(); // write overload reason to log
                            // Taken before the result is stored, so it tells whether this format
                            // had a result from an earlier ramp.
                            bool firstTrial = !m_numSupportedVideos[m_useVocs].ContainsKey(key);
                            int prevNumSupportedVideos;
                            if (!m_numSupportedVideos[m_useVocs].TryGetValue(key, out prevNumSupportedVideos)) prevNumSupportedVideos = 0;
                            // Overload means the stream just added was one too many, so the result
                            // is one less. Reaching the coder limit counts every stream now
                            // running.
                            if (deviceIsInOverload) m_numSupportedVideos[m_useVocs][key] = m_numVideos - 1; else m_numSupportedVideos[m_useVocs][key] = m_numVideos;
                            AddToNumSupportedVideosHistory(key, m_numSupportedVideos[m_useVocs][key]);
                            if (LayoutManager.TemperatureInfo != null)
                            {
                                // The ramp-end readings are kept for the summary and the CTQ
                                // report, and also go into the saved state.
                                m_temperaturesAtRampEnd[m_useVocs][key] = LayoutManager.TemperatureInfo.Temperature;
                                m_allTemperaturesAtRampEnd[m_useVocs][key] = LayoutManager.TemperatureInfo.AllTemperatures;
                            }
                            if (MonitorWallCarrier.MemoryInfo != null) m_memoryLoadsInPercentAtRampEnd[m_useVocs][key] = MonitorWallCarrier.MemoryInfo.MemoryLoadInPercent;
                            if (m_resultWriter != null)
                            {
                                string temperatureString = "";
                                if (LayoutManager.TemperatureInfo != null)
                                {
                                    if (LayoutManager.TemperatureInfo.ThermalOverload) temperatureString = " (thermal overload)";
                                    else temperatureString = string.Format(" ({0}C)", LayoutManager.TemperatureInfo.Temperature);
                                }
                                // The message depends on the hold that was active: back at the
                                // earlier result, past it, or neither. With neither it reports a
                                // first trial or the overall max.
                                if (intermediateStop)
                                {
                                    if (deviceIsInOverload) m_resultWriter.WriteLine(startString + suffixString + string.Format("At least one cameo less ({0} or less) supported in thermal equilibrium", m_numSupportedVideos[m_useVocs][key]) + temperatureString);
                                    else m_resultWriter.WriteLine(startString + suffixString + string.Format("Again at least {0} cameos supported also in thermal equilibrium", m_numSupportedVideos[m_useVocs][key]) + temperatureString);
                                }
                                else if (intermediateStopOverload)
                                {
                                    // The comparison is with the result the format had before this
                                    // ramp, not with the best result.
                                    if (deviceIsInOverload) m_resultWriter.WriteLine(startString + suffixString + string.Format("  (Continued) up to {0} cameos supported before overload (overall max: {1}), which is {2} last time", m_numSupportedVideos[m_useVocs][key], m_maxNumSupportedVideos[m_useVocs][key], m_numSupportedVideos[m_useVocs][key] > prevNumSupportedVideos ? "more than" : "the same as") + temperatureString);
                                    else m_resultWriter.WriteLine(startString + suffixString + string.Format("  (Continued) at least {0} cameos supported (coder limit was reached), which is {1} last time", m_numSupportedVideos[m_useVocs][key], m_numSupportedVideos[m_useVocs][key] > prevNumSupportedVideos ? "more than" : "the same as") + temperatureString);
                                }
                                else
                                {
                                    if (firstTrial)
                                    {
                                        if (deviceIsInOverload) m_resultWriter.WriteLine(startString + suffixString + string.Format("Up to {0} cameos supported on first trial before overload", m_numSupportedVideos[m_useVocs][key]) + temperatureString);
                                        else m_resultWriter.WriteLine(startString + suffixString + string.Format("At least {0} cameos supported on first trial (coder limit was reached)", m_numSupportedVideos[m_useVocs][key]) + temperatureString);
                                    }
                                    else
                                    {
                                        if (deviceIsInOverload) m_resultWriter.WriteLine(startString + suffixString + string.Format("Up to {0} cameos supported before overload (overall max: {1})", m_numSupportedVideos[m_useVocs][key], m_maxNumSupportedVideos[m_useVocs][key]) + temperatureString);
                                        else m_resultWriter.WriteLine(startString + suffixString + string.Format("At least {0} cameos supported (coder limit was reached)", m_numSupportedVideos[m_useVocs][key]) + temperatureString);
                                    }
                                }
                                m_resultWriter.Flush();
                            }
                            // Here the ramp for this format ends. State is cleared so that the
                            // next tick starts the next format at m_elapsedS 0, which also
                            // disconnects everything.
                            m_elapsedS = 0;
                            m_numVideos = 0;
                            m_waitCountForThermalEquilibrium = 0;
                            ++m_videoIndex;
                            // After the last format the summary is written. If VOCS is included,
                            // the whole sequence then runs again with the other source set.
                            if (m_videoIndex >= m_sortedDevices.Count)
                            {
                                m_videoIndex = 0;
                                // The summary reads a history entry for every key. That holds once
                                // each format has ended a ramp under this VOCS flag.
                                LogReport(numVoLines, allKeys, startString);
                                if (m_includeVocsInPerformanceTest) m_useVocs = !m_useVocs;
                            }
                            // A 10 s pause lets the disconnects and temperatures settle between
                            // ramps.
                            m_skipCount = 10; // wait for 10s
                            return false;
                        }
                        else if (intermediateStop)
                        {
                            // The counter drops once per salvo cycle, not once per second, so the
                            // hold lasts m_waitCountForThermalEquilibrium times m_salvoCycleTimeS
                            // seconds.
                            --m_waitCountForThermalEquilibrium;
                            if (m_waitCountForThermalEquilibrium > 0) return false;
                            if (m_resultWriter != null)
                            {
                                // This assumes TemperatureInfo is not null. That holds because
                                // intermediateStop is only set inside the TemperatureInfo check
                                // above.
                                string temperatureString = string.Format(" ({0}C)", LayoutManager.TemperatureInfo.Temperature);
                                m_resultWriter.WriteLine(startString + suffixString + string.Format("Again up to {0} cameos supported also in thermal equilibrium, continuing ramp to find new max", m_numSupportedVideos[m_useVocs][key]) + temperatureString);
                                m_resultWriter.Flush();
                            }
                        }
                        else if (intermediateStopOverload)
                        {
                            // Past the earlier result, the ramp waits out the hold and then adds
                            // the next stream without writing a line.
                            --m_waitCountForThermalEquilibrium;
                            if (m_waitCountForThermalEquilibrium > 0) return false;
                        }
                        else if (intermediateStopPreviousMax)
                        {
                            // After the hold on fully filled screens, a line is written and the
                            // ramp adds a stream, which moves the lines to a bigger layout.
                            --m_waitCountForThermalEquilibrium;
                            if (m_waitCountForThermalEquilibrium > 0) return false;
                            if (m_resultWriter != null)
                            {
                                string temperatureString = string.Format(" ({0}C)", LayoutManager.TemperatureInfo.Temperature);
                                m_resultWriter.WriteLine(startString + suffixString + string.Format("  (Intermediate) Fully filled screen(s) with {0} cameos supported also in thermal equilibrium, continuing ramp", m_numVideos) + temperatureString);
                                m_resultWriter.Flush();
                            }
                        }
                    }
                    // Adds the next stream. Every line then gets a layout large enough for its
                    // share of streams.
                    ++m_numVideos;
                    for (int lineIndex = 0; lineIndex < numVoLines; ++lineIndex)
                    {
                        // This is the side length of the smallest square grid that fits the share
                        // per line. For example, 5 streams on 1 line: sqrt(5) = 2.23, so 3, a 3x3
                        // grid. 4 streams on 1 line gives sqrt(4) - 1e-6, so 2 and not 3; the tiny
                        // offset stops exact squares from being rounded up.
                        int numHorzCoders = (int)(Math.Sqrt((double)m_numVideos / (double)numVoLines) - 0.000001) + 1;
                        bool success = false;
                        // In effect the body runs at most once: either a layout is set or the ramp
                        // ends and returns.
                        while (!success)
                        {
                            EvleDex.IDisplayLayout[] displayLayouts = m_monitorWall.VideoOutputs[lineIndex + 1].SupportedLayouts;
                            EvleDex.IDisplayConfiguration displayConfig = m_monitorWall.VideoOutputs[lineIndex + 1].GetDisplayConfiguration();
                            foreach (EvleDex.IDisplayLayout displayLayout in displayLayouts)
                            {
                                // Square layouts are named NxN, but the 1x1 layout is named
                                // Single.
                                if ((displayLayout.Description == string.Format("{0}x{0}", numHorzCoders)) || ((numHorzCoders == 1) && (displayLayout.Description == "Single")))
                                {
                                    displayConfig.Layout = displayLayout;
                                    m_monitorWall.VideoOutputs[lineIndex + 1].SetDisplayConfiguration(displayConfig);
                                    success = true;
                                    break;
                                }
                            }
                            // If no square layout with that name exists, the first layout listed
                            // with enough cameos is used instead.
                            if (!success)
                            {
                                foreach (EvleDex.IDisplayLayout displayLayout in displayLayouts)
                                {
                                    if (displayLayout.CameoCount >= ((m_numVideos - 1) / numVoLines + 1))
                                    {
                                        displayConfig.Layout = displayLayout;
                                        m_monitorWall.VideoOutputs[lineIndex + 1].SetDisplayConfiguration(displayConfig);
                                        success = true;
                                        break;
                                    }
                                }
                            }
                            // No layout has room for the share per line, so the ramp ends at the
                            // layout limit with the count before this stream.
                            if (!success)
                            {
                                m_numSupportedVideos[m_useVocs][key] = m_numVideos - 1;
                                AddToNumSupportedVideosHistory(key, m_numSupportedVideos[m_useVocs][key]);
                                if (LayoutManager.TemperatureInfo != null)
                                {
                                    m_temperaturesAtRampEnd[m_useVocs][key] = LayoutManager.TemperatureInfo.Temperature;
                                    m_allTemperaturesAtRampEnd[m_useVocs][key] = LayoutManager.TemperatureInfo.AllTemperatures;
                                }
                                if (MonitorWallCarrier.MemoryInfo != null) m_memoryLoadsInPercentAtRampEnd[m_useVocs][key] = MonitorWallCarrier.MemoryInfo.MemoryLoadInPercent;
                                if (m_resultWriter != null)
                                {
                                    string temperatureString = "";
                                    if (LayoutManager.TemperatureInfo != null)
                                    {
                                        if (LayoutManager.TemperatureInfo.ThermalOverload) temperatureString = " (thermal overload)";
                                        else temperatureString = string.Format(" ({0}C)", LayoutManager.TemperatureInfo.Temperature);
                                    }
                                    m_resultWriter.WriteLine(startString + suffixString + string.Format("At least {0} cameos supported (layout limit was reached)", m_numSupportedVideos[m_useVocs][key]) + temperatureString);
                                    m_resultWriter.Flush();
                                }
                                // Same reset as at the overload end: the next format, the summary
                                // after the last one, then a 10 s pause.
                                m_elapsedS = 0;
                                m_numVideos = 0;
                                m_waitCountForThermalEquilibrium = 0;
                                ++m_videoIndex;
                                if (m_videoIndex >= m_sortedDevices.Count)
                                {
                                    m_videoIndex = 0;
                                    LogReport(numVoLines, allKeys, startString);
                                    if (m_includeVocsInPerformanceTest) m_useVocs = !m_useVocs;
                                }
                                m_skipCount = 10; // wait for 10s
                                return false;
                            }
                        }
                    }
                    // The key is read again because the ending branches above advance
                    // m_videoIndex.
                    key = allKeys[m_videoIndex];
                    // True only for the first stream of a ramp, so the start line is logged once
                    // per format.
                    if (m_elapsedS == 0)
                    {
                        if (m_logWriter != null) m_logWriter.WriteLine(string.Format("Starting ramp for resolution {0}x{1} ({2}kPix, {3}kbps, {4}fps, {5}, {6})", m_sortedWidths[key], m_sortedHeights[key], m_sortedWidths[key] * m_sortedHeights[key] / 1000, m_sortedBitRates[key], m_sortedFrameRates[key], m_sortedGopStructures[key], m_sortedCodecs[key]));
                    }
                    // Stream n goes to line (n-1) mod lines, coder (n-1)/lines + 1. For example,
                    // with 2 lines stream 5 goes to line 1, coder 3, shown as index 0 and 2 here.
                    int newLineIndex = (m_numVideos - 1) % numVoLines;
                    int newCoderIndex = (m_numVideos - 1) / numVoLines;
                    EvleDex.IDataStream videoStream = null;
                    // When VOCS is in use, the first coder on each line takes its stream from the
                    // RTP client and the second from that line's RTSP client. Every other coder,
                    // and any VOCS failure, falls back to a random recorded device of the format
                    // under test.
                    if (m_useVocs)
                    {
                        try
                        {
                            int j = newLineIndex + 1;
                            int i = 0;
                            // The first coder of each line uses RTP client input j, one input per
                            // wall line.
                            if (newCoderIndex == 0)
                            {
                                if (j <= m_vocsRtpClient.VideoInputs.Count)
                                {
                                    videoStream = m_vocsRtpClient.VideoInputs[j].Stream;
                                    // Encoder 0 is selected on the RTP client input.
                                    if (videoStream.Encoder != i) videoStream.Encoder = i;
                                }
                                else
                                {
                                    if (m_logWriter != null) m_logWriter.WriteLine(string.Format("Error: Vocs rtp client does not have enough video inputs"));
                                }
                            }
                            else if (newCoderIndex == 1)
                            {
                                // The second coder uses input 1 of the line's encoder-0 RTSP
                                // client. A missing client throws, and the catch leaves the stream
                                // to a recorded device.
                                videoStream = m_vocsRtspClients[j][i].VideoInputs[1].Stream;
                            }
                            if (videoStream != null)
                            {
                                // RTSP unicast is forced, and the setter is only called when the
                                // value actually differs.
                                if (videoStream.Protocol != EvleDex.StreamingProtocolEnum.speTCP) videoStream.Protocol = EvleDex.StreamingProtocolEnum.speTCP;
                                if (videoStream.Multicast) videoStream.Multicast = false;
                            }
                        }
                        catch (Exception e)
                        {
                            if (m_logWriter != null) m_logWriter.WriteLine(string.Format("Error: Failed to get video stream from vocs client: {0}", e.Message));
                            videoStream = null;
                        }
                    }
                    if (videoStream == null)
                    {
                        // For the format key, one of the devices with this format is picked at
                        // random.
                        EvleDex.IDeviceProxy device = m_sortedDevices[key][m_random.Next(m_sortedDevices[key].Count)];
                        if (device.Info.URL.IndexOf("file://") == 0)
                        {
                            try
                            {
                                // For file sources, session -1 is requested from the media
                                // database.
                                videoStream = device.MediaDatabase.GetMediaSession(-1, null).GetVideoStream();
                            }
                            catch
                            {
                                videoStream = null;
                            }
                        }
                        else
                        {
                            videoStream = device.VideoInputs[1].Stream;
                            videoStream.Protocol = EvleDex.StreamingProtocolEnum.speTCP;
                        }
                    }
                    if (videoStream != null) m_monitorWall.VideoOutputs[newLineIndex + 1].Channels[(short)(newCoderIndex + 1)].ConnectTo(videoStream, EvleDex.AudioChannelFlags.acfNone);
                    // This is counted only when a stream was connected, since only then does a
                    // connection event come to decrement it.
                    if (videoStream != null) ++m_numPendingConnects;
                }
                else if ((m_elapsedS % m_salvoCycleTimeS) == (m_salvoCycleTimeS / 2)) ResetStatistics();
            }
            // True lets Timer_Tick log statistics and advance m_elapsedS.
            return true;
        }

        /// <summary>
        /// Stores the ramp progress in config as a single string so that a restarted run can
        /// resume. The fields are the result file, the next format index and the VOCS flag,
        /// followed by ";tag|vocs|key|value" entries. List values are comma-joined.
        /// TryLoadPerformanceTestStateOnceFromConfig parses exactly this layout, so the two must
        /// change together.
        /// </summary>
        private void SavePerformanceTestStateInConfig()
        {
            StringBuilder value = new StringBuilder();
            // For example, results.txt;2;0;nSV|0|3|12;nSVH|0|3|10,12 stores the result file,
            // format index 2, no VOCS, and for key 3 the latest result and its history.
            value.AppendFormat("{0};{1};{2}", m_resultFileName, m_videoIndex, m_useVocs ? 1 : 0);
            bool useVocs = false;
            // Runs for false and then true. The second field of each entry records which flag it
            // belongs to.
            while (true)
            {
                Dictionary<int, int> numSupportedVideos;
                if (m_numSupportedVideos.TryGetValue(useVocs, out numSupportedVideos))
                {
                    foreach (int key in numSupportedVideos.Keys) value.AppendFormat(";nSV|{0}|{1}|{2}", useVocs ? 1 : 0, key, numSupportedVideos[key]);
                }
                Dictionary<int, int> maxNumSupportedVideos;
                if (m_maxNumSupportedVideos.TryGetValue(useVocs, out maxNumSupportedVideos))
                {
                    foreach (int key in maxNumSupportedVideos.Keys) value.AppendFormat(";mNSV|{0}|{1}|{2}", useVocs ? 1 : 0, key, maxNumSupportedVideos[key]);
                }
                Dictionary<int, List<int>> numSupportedVideosHistory;
                if (m_numSupportedVideosHistory.TryGetValue(useVocs, out numSupportedVideosHistory))
                {
                    foreach (int key in numSupportedVideosHistory.Keys)
                    {
                        value.AppendFormat(";nSVH|{0}|{1}|", useVocs ? 1 : 0, key);
                        for (int index = 0; index < numSupportedVideosHistory[key].Count; ++index)
                        {
                            if (index > 0) value.Append(",");
                            value.AppendFormat("{0}", numSupportedVideosHistory[key][index]);
                        }
                    }
                }
                Dictionary<int, int> temperaturesAtRampEnd;
                if (m_temperaturesAtRampEnd.TryGetValue(useVocs, out temperaturesAtRampEnd))
                {
                    foreach (int key in temperaturesAtRampEnd.Keys) value.AppendFormat(";tARE|{0}|{1}|{2}", useVocs ? 1 : 0, key, temperaturesAtRampEnd[key]);
                }
                Dictionary<int, int[]> allTemperaturesAtRampEnd;
                if (m_allTemperaturesAtRampEnd.TryGetValue(useVocs, out allTemperaturesAtRampEnd))
                {
                    foreach (int key in allTemperaturesAtRampEnd.Keys)
                    {
                        value.AppendFormat(";aTARE|{0}|{1}|", useVocs ? 1 : 0, key);
                        for (int index = 0; index < allTemperaturesAtRampEnd[key].Length; ++index)
                        {
                            if (index > 0) value.Append(",");
                            value.AppendFormat("{0}", allTemperaturesAtRampEnd[key][index]);
                        }
                    }
                }
                Dictionary<int, int> memoryLoadsInPercentAtRampEnd;
                if (m_memoryLoadsInPercentAtRampEnd.TryGetValue(useVocs, out memoryLoadsInPercentAtRampEnd))
                {
                    foreach (int key in memoryLoadsInPercentAtRampEnd.Keys) value.AppendFormat(";mLIPARE|{0}|{1}|{2}", useVocs ? 1 : 0, key, memoryLoadsInPercentAtRampEnd[key]);
                }
                useVocs = !useVocs;
                if (!useVocs) break;
            }
            // Stored under PerformanceTestState, the key that the loader reads and then clears.
            Config.SetString("PerformanceTestState", value.ToString(), false);
        }

        /// <summary>
        /// Reads the saved state back and then clears it in config, so a given state resumes at
        /// most once. Any malformed field drops the whole state and starts fresh. If parsing stops
        /// part-way, entries already read stay in the dictionaries until the clear at the end.
        /// </summary>
        private bool TryLoadPerformanceTestStateOnceFromConfig(out int nextVideoIndex, out bool nextUseVocs, out string resultFileName)
        {
            // Turns false on any parse failure. It stays true only when the stored string was
            // non-empty and every field parsed.
            bool configTestStateExists = false;
            nextVideoIndex = 0;
            nextUseVocs = false;
            // Without saved state, a new timestamped result file is used. The constructor uses the
            // returned flag to pick appending or overwriting for the log and result files.
            resultFileName = Config.LogDir + string.Format("\\PerformanceTestResults_{0}.txt", GetTimeStamp());
            string performanceTestState = Config.GetString("PerformanceTestState", "");
            if (performanceTestState != "")
            {
                configTestStateExists = true;
                string[] performanceTestStateSplit = performanceTestState.Split(';');
                // The three leading fields must exist. The result file name is taken even when a
                // later field fails.
                if (performanceTestStateSplit.Length > 2)
                {
                    resultFileName = performanceTestStateSplit[0];
                    if (!int.TryParse(performanceTestStateSplit[1], out nextVideoIndex)) configTestStateExists = false;
                    if (configTestStateExists)
                    {
                        int nextUseVocsInt;
                        if (int.TryParse(performanceTestStateSplit[2], out nextUseVocsInt)) nextUseVocs = (nextUseVocsInt == 1); else configTestStateExists = false;
                    }
                }
                else configTestStateExists = false;
                if (configTestStateExists)
                {
                    // Entries start after the three leading fields, and the first bad one ends the
                    // loop.
                    for (int index = 3; index < performanceTestStateSplit.Length; ++index)
                    {
                        string element = performanceTestStateSplit[index];
                        string[] elementSplit = element.Split('|');
                        // Each entry must have exactly four '|' fields: tag, vocs flag 0/1, format
                        // key, value.
                        if (elementSplit.Length == 4)
                        {
                            string key = elementSplit[0];
                            bool useVocs = false;
                            int useVocsInt;
                            if (int.TryParse(elementSplit[1], out useVocsInt)) useVocs = (useVocsInt == 1); else { configTestStateExists = false; break; }
                            int intKey;
                            if (!int.TryParse(elementSplit[2], out intKey)) { configTestStateExists = false; break; }
                            string value = elementSplit[3];
                            if (key == "nSV")
                            {
                                int intValue;
                                if (!int.TryParse(value, out intValue)) { configTestStateExists = false; break; }
                                // The inner maps must already exist, which the constructor ensures
                                // before calling this.
                                m_numSupportedVideos[useVocs][intKey] = intValue;
                            }
                            else if (key == "mNSV")
                            {
                                int intValue;
                                if (!int.TryParse(value, out intValue)) { configTestStateExists = false; break; }
                                m_maxNumSupportedVideos[useVocs][intKey] = intValue;
                            }
                            else if (key == "nSVH")
                            {
                                List<int> numSupportedVideosHistory = new List<int>();
                                // An empty history value becomes an empty list, not a parse error.
                                if (value != "")
                                {
                                    string[] valueSplit = value.Split(',');
                                    foreach (string valueString in valueSplit)
                                    {
                                        int intValue;
                                        if (!int.TryParse(valueString, out intValue)) { configTestStateExists = false; break; }
                                        numSupportedVideosHistory.Add(intValue);
                                    }
                                    if (!configTestStateExists) break;
                                }
                                // A later entry for the same key replaces an earlier one.
                                m_numSupportedVideosHistory[useVocs][intKey] = numSupportedVideosHistory;
                            }
                            else if (key == "tARE")
                            {
                                int intValue;
                                if (!int.TryParse(value, out intValue)) { configTestStateExists = false; break; }
                                m_temperaturesAtRampEnd[useVocs][intKey] = intValue;
                            }
                            else if (key == "aTARE")
                            {
                                List<int> allTemperatures = new List<int>();
                                if (value != "")
                                {
                                    string[] valueSplit = value.Split(',');
                                    foreach (string valueString in valueSplit)
                                    {
                                        int intValue;
                                        if (!int.TryParse(valueString, out intValue)) { configTestStateExists = false; break; }
                                        allTemperatures.Add(intValue);
                                    }
                                    if (!configTestStateExists) break;
                                }
                                m_allTemperaturesAtRampEnd[useVocs][intKey] = allTemperatures.ToArray();
                            }
                            else if (key == "mLIPARE")
                            {
                                int intValue;
                                if (!int.TryParse(value, out intValue)) { configTestStateExists = false; break; }
                                m_memoryLoadsInPercentAtRampEnd[useVocs][intKey] = intValue;
                            }
                            else { configTestStateExists = false; break; }
                        }
                        else { configTestStateExists = false; break; }
                    }
                }
                // Cleared whether or not parsing succeeded, so the same state is never tried
                // twice.
                Config.SetString("PerformanceTestState", "", false);
            }
            // The collections are cleared so that a rejected partial state leaves no mixed values.
            if (!configTestStateExists)
            {
                // The constructor passes m_videoIndex and m_useVocs themselves as the out
                // arguments, so setting them here also sets the returned values.
                m_videoIndex = 0;
                bool useVocs = false;
                while (true)
                {
                    m_numSupportedVideos[useVocs].Clear();
                    m_maxNumSupportedVideos[useVocs].Clear();
                    m_numSupportedVideosHistory[useVocs].Clear();
                    m_temperaturesAtRampEnd[useVocs].Clear();
                    m_allTemperaturesAtRampEnd[useVocs].Clear();
                    m_memoryLoadsInPercentAtRampEnd[useVocs].Clear();
                    m_videoIndex = 0;
                    m_useVocs = false;
                    useVocs = !useVocs;
                    if (!useVocs) break;
                }
            }
            return configTestStateExists;
        }

        /// <summary>
        /// Writes the text summary of the ramp set just finished for m_useVocs, then adds one run
        /// per format to the CTQ report. Every key in allKeys must already have a history entry, or
        /// the index into m_numSupportedVideosHistory throws.
        /// </summary>
        private void LogReport(int numVideoOutputs, List<int> allKeys, string timeStamp)
        {
            SortedDictionary<int, Display> displaysByLine = Display.GetDisplaysByLine();
            int horzTileAspect = 0;
            int vertTileAspect = 0;
            int cameoAspectRatio = Config.GetInt32("cameoAspectRatio", 0);
            // Codes 0 to 3 map to fixed aspect pairs. Any other value is treated as a ratio per
            // hundred, for example 178 gives 100x178.
            switch (cameoAspectRatio)
            {
                case 0:
                    horzTileAspect = 4;
                    vertTileAspect = 3;
                    break;
                case 1:
                    horzTileAspect = 16;
                    vertTileAspect = 9;
                    break;
                case 2:
                    horzTileAspect = 9;
                    vertTileAspect = 16;
                    break;
                case 3:
                    horzTileAspect = 3;
                    vertTileAspect = 4;
                    break;
                default:
                    horzTileAspect = 100;
                    vertTileAspect = cameoAspectRatio;
                    break;
            }
            // The separator lines bracket the summary even when the per-format lines are left out.
            if (m_resultWriter != null) m_resultWriter.WriteLine("----------------------------------------------------------------------------------------");
            // Per-format lines are written only when every known display took part in the ramp.
            if ((m_resultWriter != null) && (numVideoOutputs == displaysByLine.Count))
            {
                string displaysString = "";
                foreach (int lineId in displaysByLine.Keys)
                {
                    Screen screen = displaysByLine[lineId].RelatedScreen;
                    // For example, 1920x1080 (60Hz, max 30fps) [tile aspect 16x9]. Displays after
                    // the first are joined with a comma.
                    if (screen != null)
                        displaysString += string.Format("{0}{1}x{2} ({3}Hz{4}) [tile aspect {5}x{6}]", lineId > 1 ? ", " : "", screen.Bounds.Width, screen.Bounds.Height, Display.GetMonitorRefreshRateHz(lineId), m_mitaLiaFrameRateLimitHz > 0 ? string.Format(", max {0}fps", m_mitaLiaFrameRateLimitHz) : "", horzTileAspect, vertTileAspect);
                }
                string vocsString = "";
                if (m_useVocs)
                {
                    foreach (SortedDictionary<int, VocsInfo> coderInfos in m_vocsInfos.Values)
                    {
                        // Adds each VOCS encoder's size and target capture rate, for example vocs
                        // 1.0 960x540 (25fps).
                        foreach (VocsInfo vocsInfo in coderInfos.Values) vocsString += string.Format(", vocs {0}.{1} {2}x{3} ({4}fps)", vocsInfo.line, vocsInfo.encoder, vocsInfo.width, vocsInfo.height, vocsInfo.targetCaptureFrameRateFps);
                    }
                }
                m_resultWriter.WriteLine(timeStamp + "Summary for " + displaysString + vocsString);
                for (int index = 0; index < allKeys.Count; ++index)
                {
                    int key = allKeys[index];
                    // A line then reads like 1920x1080p25: 11 (12, 10) streams supported at 70C
                    // (2073kPix, 4000kbps, IP, H264), followed by the ramp-end temperatures in
                    // brackets.
                    string firstString = string.Format("{0}x{1}p{2}: ", m_sortedWidths[key], m_sortedHeights[key], m_sortedFrameRates[key]);
                    string lastString = string.Format(" ({0}kPix, {1}kbps, {2}, {3})", m_sortedWidths[key] * m_sortedHeights[key] / 1000, m_sortedBitRates[key], m_sortedGopStructures[key], m_sortedCodecs[key]);
                    StringBuilder temperaturesString = new StringBuilder();
                    int[] allTemperatures;
                    if (m_allTemperaturesAtRampEnd[m_useVocs].TryGetValue(key, out allTemperatures))
                    {
                        if (allTemperatures.Length != 0) temperaturesString.Append(" [");
                        for (int i = 0; i < allTemperatures.Length; ++i)
                        {
                            if (i > 0) temperaturesString.Append(", ");
                            temperaturesString.AppendFormat("{0}", allTemperatures[i]);
                        }
                        if (allTemperatures.Length != 0) temperaturesString.Append("]");
                    }
                    List<int> numSupportedVideosHistory = m_numSupportedVideosHistory[m_useVocs][key];
                    StringBuilder supportedStreamsString = new StringBuilder();
                    // The latest result comes first, with the earlier results in brackets, newest
                    // first. For example, the history [10, 12, 11] prints "11 (12, 10)".
                    supportedStreamsString.Append(numSupportedVideosHistory[numSupportedVideosHistory.Count - 1].ToString());
                    if (numSupportedVideosHistory.Count > 1) supportedStreamsString.Append(" (");
                    for (int i = numSupportedVideosHistory.Count - 2; i >= 0; --i)
                    {
                        if (i < (numSupportedVideosHistory.Count - 2)) supportedStreamsString.Append(", ");
                        supportedStreamsString.Append(numSupportedVideosHistory[i].ToString());
                    }
                    if (numSupportedVideosHistory.Count > 1) supportedStreamsString.Append(")");
                    // Temperature and memory load are printed only when they were recorded for the
                    // key.
                    m_resultWriter.WriteLine(firstString + string.Format("{0} streams supported{1}{2} ", supportedStreamsString.ToString(), m_temperaturesAtRampEnd[m_useVocs].ContainsKey(key) ? string.Format(" at {0}C", m_temperaturesAtRampEnd[m_useVocs][key]) : "", m_memoryLoadsInPercentAtRampEnd[m_useVocs].ContainsKey(key) ? string.Format(" at {0}%", m_memoryLoadsInPercentAtRampEnd[m_useVocs][key]) : "") + lastString + temperaturesString.ToString());
                }
            }
            if (m_resultWriter != null) m_resultWriter.WriteLine("----------------------------------------------------------------------------------------");
            if (m_resultWriter != null) m_resultWriter.Flush();
            lock (m_mutexTestReport)
            {
                // Setup info and the report are created once and then reused, so later cycles add
                // runs to the same report.
                if (m_testReport == null)
                {
                    RenderingModeType renderingMode = (RenderingModeType)Config.GetInt32("renderingMode", (int)RenderingModeType.Default);
                    // The version is printed as eight hex digits, so 42 gives 0x0000002a.
                    m_testSetupInfo = new CTQTestSetupInfo(MonitorWallCarrier.GetModel(), string.Format("0x{0:x8}", Config.GetUInt32("softwareVersion", 0)), horzTileAspect, vertTileAspect, renderingMode);
                    foreach (int lineId in displaysByLine.Keys)
                    {
                        Screen screen = displaysByLine[lineId].RelatedScreen;
                        if (screen != null)
                        {
                            // The rendered frame rate is the cap when one is set, and otherwise
                            // the monitor refresh rate.
                            CTQTestDisplayInfo testDisplayInfo = new CTQTestDisplayInfo(lineId, screen.Bounds.Width, screen.Bounds.Height, Display.GetMonitorRefreshRateHz(lineId), m_mitaLiaFrameRateLimitHz > 0 ? m_mitaLiaFrameRateLimitHz : Display.GetMonitorRefreshRateHz(lineId));
                            m_testSetupInfo.AddTestDisplayInfo(testDisplayInfo);
                        }
                    }
                    m_testReport = new CTQTestReport(m_testSetupInfo);
                }
                // VOCS settings are recorded only once, the first time any VOCS info is present.
                if (m_testSetupInfo.TestVocsInfos.Length == 0)
                {
                    foreach (SortedDictionary<int, VocsInfo> coderInfos in m_vocsInfos.Values)
                    {
                        foreach (VocsInfo vocsInfo in coderInfos.Values)
                        {
                            uint frameRateDivisorLog2 = Config.GetUInt32(string.Format("monitors/monitor{0}/vocs/frameRateDivisorLog2", vocsInfo.line), 1);
                            int frameRateDivisor = 1;
                            // The divisors are 2 raised to the config value. The default of 1
                            // gives a divisor of 2.
                            for (uint i = 0; i < frameRateDivisorLog2; ++i) frameRateDivisor *= 2;
                            uint sizeDivisorLog2 = Config.GetUInt32(string.Format("monitors/monitor{0}/vocs/sizeDivisorLog2", vocsInfo.line), 1);
                            int sizeDivisor = 1;
                            for (uint i = 0; i < sizeDivisorLog2; ++i) sizeDivisor *= 2;
                            // A config value of 2 gives a divisor of 4, and the defaults of 1 give
                            // 2 for both size and frame rate.
                            CTQTestVocsInfo testVocsInfo = new CTQTestVocsInfo(vocsInfo.line, vocsInfo.encoder, sizeDivisor, frameRateDivisor, (int)vocsInfo.width, (int)vocsInfo.height, (int)vocsInfo.targetCaptureFrameRateFps, (int)vocsInfo.targetBitRateKBitps);
                            m_testSetupInfo.AddTestVocsInfo(testVocsInfo);
                        }
                    }
                }
                for (int index = 0; index < allKeys.Count; ++index)
                {
                    int key = allKeys[index];
                    CTQTestRampRunCollection testRampRunCollection;
                    if (!m_testRampRunCollections[m_useVocs].TryGetValue(key, out testRampRunCollection))
                    {
                        CTQTestRampInfo testRampInfo = new CTQTestRampInfo(m_useVocs, m_sortedCodecs[key], m_sortedGopStructures[key], m_sortedWidths[key], m_sortedHeights[key], m_sortedFrameRates[key], m_sortedBitRates[key]);
                        testRampRunCollection = new CTQTestRampRunCollection(testRampInfo);
                        m_testRampRunCollections[m_useVocs][key] = testRampRunCollection;
                        bool duplicate;
                        // Kept in m_testRampRunCollections, so each key and VOCS flag adds its
                        // collection to the report only once.
                        m_testReport.AddTestRampRunCollection(testRampRunCollection, out duplicate);
                    }
                    List<int> numSupportedVideosHistory = m_numSupportedVideosHistory[m_useVocs][key];
                    // The run records the latest result for the key, the highest ramp-end
                    // temperature, and the memory load, which is 0 when none was recorded.
                    int numVideos = numSupportedVideosHistory[numSupportedVideosHistory.Count - 1];
                    // -273 marks that no temperature was recorded for this format.
                    int maxTemperature = -273;
                    int[] allTemperatures;
                    if (m_allTemperaturesAtRampEnd[m_useVocs].TryGetValue(key, out allTemperatures))
                    {
                        foreach (int temperature in allTemperatures)
                        {
                            if (maxTemperature < temperature) maxTemperature = temperature;
                        }
                    }
                    int memoryLoadInPercent;
                    if (!m_memoryLoadsInPercentAtRampEnd[m_useVocs].TryGetValue(key, out memoryLoadInPercent)) memoryLoadInPercent = 0;
                    bool thermalEquilibrium = false;
                    // Any run after the first one for a format is flagged as thermalEquilibrium.
                    if (testRampRunCollection.TestRampRuns.Length > 0) thermalEquilibrium = true;
                    CTQTestRampRun testRampRun = new CTQTestRampRun(DateTime.Now, numVideos, maxTemperature, thermalEquilibrium, memoryLoadInPercent);
                    bool duplicateRun;
                    testRampRunCollection.AddTestRampRun(testRampRun, out duplicateRun);
                }
            }
        }

        /// <summary>
        /// Disconnects every channel that has a session ID on the first numVideoOutputs lines.
        /// Returns true when disconnects are still pending, so the caller waits for their events.
        /// </summary>
        private bool DisconnectAll(int numVideoOutputs)
        {
            for (int lineIndex = 0; lineIndex < numVideoOutputs; ++lineIndex)
            {
                // Only channels within the current layout's cameos are visited, numbered from 1.
                int numVideosPerLine = m_monitorWall.VideoOutputs[lineIndex + 1].GetDisplayConfiguration().Layout.CameoCount;
                for (int videoIndex = 0; videoIndex < numVideosPerLine; ++videoIndex)
                {
                    EvleDex.IVideoOutputChannel videoOutputChannel = m_monitorWall.VideoOutputs[lineIndex + 1].Channels[(short)(videoIndex + 1)];
                    EvleDex.IMediaSession mediaSession = videoOutputChannel.MediaSession;
                    if (mediaSession != null)
                    {
                        if (mediaSession.SessionID != "")
                        {
                            videoOutputChannel.Disconnect();
                            ++m_numPendingDisconnects;
                        }
                    }
                }
            }
            // The count also includes disconnects still pending from before this call.
            return m_numPendingDisconnects > 0;
        }

        /// <summary>
        /// Received frame count of the current window, or 0 when it cannot be read.
        /// </summary>
        private UInt64 ReceivedFrames()
        {
            return ReadStatistic("global.mediastream.video.nbReceivedFrames");
        }

        /// <summary>
        /// Reads the four counters the check needs and returns only the verdict. The measured rate
        /// and the reason are dropped.
        /// </summary>
        private bool DeviceIsInOverload()
        {
            UInt64 nbReceivedFrames = ReadStatistic("global.mediastream.video.nbReceivedFrames");
            UInt64 nbRenderJobs = ReadStatistic("global.mediastream.video.nbRenderJobs");
            UInt64 nbAbortedRenderJobs = ReadStatistic("global.mediastream.video.nbAbortedRenderJobs");
            UInt64 nbFailedDecodingJobs = ReadStatistic("global.mediastream.video.nbFailedDecodingJobs");
            double measuredFrameRate;
            string reason;
            return DeviceIsInOverload(nbReceivedFrames, nbRenderJobs, ref nbAbortedRenderJobs, nbFailedDecodingJobs, out measuredFrameRate, out reason);
        }

        /// <summary>
        /// Decides overload from one window of decoder statistics. With VOCS the checks are the
        /// VOCS capture rates and a render-to-receive ratio. Without VOCS they are frame rate,
        /// undisplayed frames and aborted renders. nbAbortedRenderJobs is adjusted in place so that
        /// the caller logs the corrected count.
        /// </summary>
        private bool DeviceIsInOverload(UInt64 nbReceivedFrames, UInt64 nbRenderJobs, ref UInt64 nbAbortedRenderJobs, UInt64 nbFailedDecodingJobs, out double measuredFrameRate, out string reason)
        {
            reason = "";
            measuredFrameRate = 0.0;
            DateTime now = DateTime.Now;
            // Any failed decode counts as overload straight away.
            if (nbFailedDecodingJobs != 0)
            {
                reason = string.Format("number of failed decodings jobs {0} is larger than 0", nbFailedDecodingJobs);
                return true;
            }
            if (m_useVocs)
            {
                // Every wall output is queried here, not only the lines the ramp uses.
                int numVideoOutputs = m_monitorWall.VideoOutputs.Count;
                for (int line = 1; line <= numVideoOutputs; ++line)
                {
                    int encoder = 0;
                    SortedDictionary<int, VocsInfo> coderInfos;
                    if (!m_vocsInfos.TryGetValue(line, out coderInfos))
                    {
                        coderInfos = new SortedDictionary<int, VocsInfo>();
                        m_vocsInfos[line] = coderInfos;
                    }
                    VocsInfo coderInfo = new VocsInfo();
                    // Each line's encoder-0 info is fetched again on every call. A failed query
                    // stores null, which the loop below reports as overload.
                    if (getVocsInfo(line, encoder, out coderInfo.renderWidth, out coderInfo.renderHeight, out coderInfo.renderFrameRateFps, out coderInfo.targetCaptureFrameRateFps, out coderInfo.targetBitRateKBitps, out coderInfo.targetGopLength, out coderInfo.cutoutLeft, out coderInfo.cutoutTop, out coderInfo.cutoutWidth, out coderInfo.cutoutHeight, out coderInfo.width, out coderInfo.height, out coderInfo.captureFrameRateFps, out coderInfo.captureTimeMs, out coderInfo.encodingTimeMs, out coderInfo.encapsulationTimeMs, out coderInfo.transmissionTimeMs, out coderInfo.waitingTimeMs, out coderInfo.bitRateKBitps, out coderInfo.gopLength, out coderInfo.numActiveClients))
                    {
                        coderInfo.line = line;
                        coderInfo.encoder = encoder;
                        coderInfos[encoder] = coderInfo;
                    }
                    else coderInfos[encoder] = null;
                }
                for (int line = 1; line <= numVideoOutputs; ++line)
                {
                    int encoder = 0;
                    // The entry was just written by the loop above, and is null when the query
                    // failed.
                    VocsInfo coderInfo = m_vocsInfos[line][encoder];
                    if (coderInfo == null)
                    {
                        reason = string.Format("no vocs info available for line {0}, encoder {1}", line, encoder);
                        return true;
                    }
                    if (coderInfo.numActiveClients != 0)
                    {
                        // Only encoders with active clients are checked. Integer division applies:
                        // a 25 fps target allows down to 12 fps.
                        if (coderInfo.captureFrameRateFps < (coderInfo.targetCaptureFrameRateFps / 2))
                        {
                            reason = string.Format("actual vocs capture frame rate {0}fps is less than half of the target capture frame rate {1}fps at line {2}, encoder {3}", coderInfo.captureFrameRateFps, coderInfo.targetCaptureFrameRateFps, line, encoder);
                            return true;
                        }
                    }
                }
                // This check is skipped for 16 frames or fewer, where the ratio means little.
                if (nbReceivedFrames > 16)
                {
                    // For example, 800 received frames need at least 100 render jobs.
                    if (nbRenderJobs < (nbReceivedFrames / 8))
                    {
                        reason = "number of render jobs is less that 1/8 of number of received frames";
                        return true;
                    }
                }
            }
            else
            {
                UInt64 numExcessFramesFromPrevControlInterval = 0; // due to control frequency mismatch between frame rate (MitaLia) and rate control (GUI)
                if (m_statisticsStartSystemTime != DateTime.MinValue)
                {
                    // The window since the last reset. With no reset yet, or no streams, the rate
                    // stays 0.
                    double duration = (now - m_statisticsStartSystemTime).TotalSeconds;
                    if ((duration > 0.0) && (m_numVideos > 0))
                    {
                        // This is the average per-stream rate since the last reset. For example,
                        // 6000 frames over 25 s with 10 streams gives 24 fps.
                        measuredFrameRate = (double)nbReceivedFrames / duration / (double)m_numVideos;
                        if (m_mitaLiaFrameRateLimitHz > 0)
                        {
                            // When the expected rate is above the limit, the frames skipped on
                            // purpose are counted as excess. For example, expected 30, limit 25,
                            // 20 s, 10 streams: (30-25)*20*10 = 1000.
                            if (m_expectedFrameRate > m_mitaLiaFrameRateLimitHz) numExcessFramesFromPrevControlInterval = (UInt64)((m_expectedFrameRate - m_mitaLiaFrameRateLimitHz) * duration * m_numVideos);
                        }
                    }
                }
                if (m_mitaLiaFrameRateLimitHz > 0)
                {
                    // This subtraction is clamped at zero, because UInt64 would wrap on underflow.
                    if (nbAbortedRenderJobs > numExcessFramesFromPrevControlInterval) nbAbortedRenderJobs -= numExcessFramesFromPrevControlInterval; else nbAbortedRenderJobs = 0; // discard skipped frames
                    // The aborts are scaled up to a 60 Hz basis in whole steps of integer
                    // division. For example, limit 25 gives 60/25 = 2, and a limit above 60 gives
                    // a factor of 0.
                    nbAbortedRenderJobs = nbAbortedRenderJobs * (UInt64)(60 / m_mitaLiaFrameRateLimitHz);
                }
                UInt64 maxNotDisplayed;
                // Hardware decoding may leave a third of received frames undisplayed, software
                // decoding only a twentieth. For example, 2000 frames allow 666 or 100.
                if (m_isHardwareDecoder) maxNotDisplayed = nbReceivedFrames / 3; else maxNotDisplayed = nbReceivedFrames / 20; // 33% or 5% allowed
                // A measured rate of 0 means no measurement is available yet, so this check is
                // skipped.
                if ((measuredFrameRate > 0.0) && (measuredFrameRate < (m_expectedFrameRate * 0.8)))
                {
                    reason = "measured frame rate less than 0.8 of expected frame rate";
                    return true;
                }
                // With software decoding, 2000 received frames allow 100 undisplayed, so fewer
                // than 1900 render jobs means overload.
                if (nbReceivedFrames > (nbRenderJobs + maxNotDisplayed))
                {
                    if (m_isHardwareDecoder) reason = string.Format("number of received frames exceeds number of render jobs by 1/3 of the number of received frames");
                    else reason = string.Format("number of received frames exceeds number of render jobs by 5 percent of the number of received frames");
                    return true;
                }
                // Aborts may reach twice the undisplayed allowance: 200 for 2000 software-decoded
                // frames, 1332 for hardware.
                if (nbAbortedRenderJobs > (2 * maxNotDisplayed))
                {
                    if (m_isHardwareDecoder) reason = string.Format("number of actual aborted render jobs exceeds 2/3 of the number of received frames");
                    else reason = string.Format("number of actual aborted render jobs exceeds 10 percent of the number of received frames");
                    return true;
                }
            }
            // None of the rules fired.
            return false;
        }

        /// <summary>
        /// Unscripted random mode. All channels on the first tick, then a random layout per line
        /// every m_layoutCycleTimeS, then a random connected device for each cameo every
        /// m_salvoCycleTimeS.
        /// </summary>
        private void DoRandomTestStep()
        {
            int numVoLines = m_monitorWall.VideoOutputs.Count;
            if (numVoLines > m_maxNumSupportedLines) numVoLines = m_maxNumSupportedLines;
            for (int lineIndex = 0; lineIndex < numVoLines; ++lineIndex)
            {
                if (m_elapsedS == 0)
                {
                    int numVideosPerLine = m_monitorWall.VideoOutputs[lineIndex + 1].GetDisplayConfiguration().Layout.CameoCount;
                    // Tick 0 clears every cameo of the line. These disconnects are not counted as
                    // pending.
                    for (int videoIndex = 0; videoIndex < numVideosPerLine; ++videoIndex) m_monitorWall.VideoOutputs[lineIndex + 1].Channels[(short)(videoIndex + 1)].Disconnect();
                }
                if ((m_elapsedS % m_layoutCycleTimeS) == 0)
                {
                    EvleDex.IDisplayLayout[] displayLayouts = m_monitorWall.VideoOutputs[lineIndex + 1].SupportedLayouts;
                    EvleDex.IDisplayConfiguration displayConfig = m_monitorWall.VideoOutputs[lineIndex + 1].GetDisplayConfiguration();
                    // Any supported layout may be drawn, including the one already set.
                    displayConfig.Layout = displayLayouts[m_random.Next(displayLayouts.Length)];
                    m_monitorWall.VideoOutputs[lineIndex + 1].SetDisplayConfiguration(displayConfig);
                }
                if ((m_elapsedS % m_salvoCycleTimeS) == 0)
                {
                    int numVideosPerLine = m_monitorWall.VideoOutputs[lineIndex + 1].GetDisplayConfiguration().Layout.CameoCount;
                    // The cameo count is capped at m_maxCoderPerLine.
                    numVideosPerLine = Math.Min(numVideosPerLine, m_maxCoderPerLine);
                    for (int videoIndex = 0; videoIndex < numVideosPerLine; ++videoIndex)
                    {
                        // For each cameo any connected device may be drawn, so the same device can
                        // fill several cameos.
                        List<string> urls = new List<string>(m_devices.Keys);
                        if (urls.Count > 0)
                        {
                            EvleDex.IDeviceProxy device = m_devices[urls[m_random.Next(urls.Count)]];
                            EvleDex.IDataStream videoStream = null;
                            if (device.Info.URL.IndexOf("file://") == 0)
                            {
                                try
                                {
                                    videoStream = device.MediaDatabase.GetMediaSession(-1, null).GetVideoStream();
                                }
                                catch
                                {
                                    videoStream = null;
                                }
                            }
                            else videoStream = device.VideoInputs[1].Stream;
                            if (videoStream != null) m_monitorWall.VideoOutputs[lineIndex + 1].Channels[(short)(videoIndex + 1)].ConnectTo(videoStream, EvleDex.AudioChannelFlags.acfNone);
                            ++m_numPendingConnects;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the random test pattern. On each dwell boundary every line steps through the
        /// pattern's layouts that belong to it. Each tile draws a random source salvo and start
        /// position, then moves to its next source every salvo dwell time, offset per coder.
        /// </summary>
        private void DoRestrictedRandomTestStep()
        {
            int numVoLines = m_monitorWall.VideoOutputs.Count;
            if (numVoLines > m_maxNumSupportedLines) numVoLines = m_maxNumSupportedLines;
            TestPatternRandom testPatternRandom = m_testPatternsRandom[m_testControl.PatternRandomId];
            for (int lineIndex = 0; lineIndex < numVoLines; ++lineIndex)
            {
                int lineId = lineIndex + 1;
                if (m_elapsedS == 0)
                {
                    // Tick 0 restarts the layout walk at the first entry and clears the line.
                    m_restrictedRandomTestLayoutIndex[lineId] = 0;
                    int numVideosPerLine = m_monitorWall.VideoOutputs[lineId].GetDisplayConfiguration().Layout.CameoCount;
                    for (int videoIndex = 0; videoIndex < numVideosPerLine; ++videoIndex) m_monitorWall.VideoOutputs[lineId].Channels[(short)(videoIndex + 1)].Disconnect();
                }
                if ((m_elapsedS % testPatternRandom.DwellTimeS) == 0)
                {
                    TestLayout testLayout = null;
                    int numTries = 0;
                    // Pattern layouts for other lines are skipped. The cap of about 1000 tries
                    // stops the loop from spinning forever when no layout belongs to this line.
                    while (testLayout == null)
                    {
                        // The index moves on after each use and wraps to 0 at the end of
                        // LayoutIds.
                        testLayout = m_testLayouts[testPatternRandom.LayoutIds[m_restrictedRandomTestLayoutIndex[lineId]++]];
                        if (m_restrictedRandomTestLayoutIndex[lineId] >= testPatternRandom.LayoutIds.Length) m_restrictedRandomTestLayoutIndex[lineId] = 0;
                        if (testLayout.Line != lineId) testLayout = null;
                        if (numTries++ > 1000) break;
                    }
                    if (testLayout != null)
                    {
                        // set layout
                        foreach (EvleDex.DisplayLayout displayLayout in m_monitorWall.VideoOutputs[lineId].SupportedLayouts)
                        {
                            string description = "Single";
                            // The name is built to match the wall's layout descriptions with
                            // spaces removed, for example "3x3,4thumbs".
                            if ((testLayout.Columns > 1) || (testLayout.Rows > 1) || (testLayout.Thumbnails > 0))
                                description = string.Format("{0}x{1}{2}", testLayout.Columns, testLayout.Rows, (testLayout.Thumbnails > 0) ? string.Format(",{0}thumbs", testLayout.Thumbnails) : "");
                            // The first wall layout whose description without spaces starts with
                            // the built name is used. So 2x2 also matches a 2x2,1thumbs layout
                            // when that one is listed first.
                            if (displayLayout.Description.Replace(" ", "").IndexOf(description) == 0)
                            {
                                EvleDex.IDisplayConfiguration displayConfig = m_monitorWall.VideoOutputs[lineId].GetDisplayConfiguration();
                                displayConfig.Layout = displayLayout;
                                m_monitorWall.VideoOutputs[lineId].SetDisplayConfiguration(displayConfig);
                                break;
                            }
                        }
                        // Line 1 comes first in the loop, so the per-tile schedule is cleared once
                        // per dwell boundary before any line fills it again.
                        if (lineId == 1)
                        {
                            m_testSalvoIds.Clear();
                            m_testSalvoIndex.Clear();
                            m_testNextSalvoCycleTimeS.Clear();
                        }
                        // At most 64 tiles per line. The key lineId*100+coderId stays unique only
                        // while the coder ids stay below 100.
                        int numCodersOnLine = Math.Min(testLayout.Columns * testLayout.Rows + testLayout.Thumbnails, 64);
                        for (int coderId = 1; coderId <= numCodersOnLine; ++coderId)
                        {
                            int key = lineId * 100 + coderId;
                            m_testSalvoIds[key] = testPatternRandom.SourceSalvoIds[m_random.Next(testPatternRandom.SourceSalvoIds.Length)];
                            // Both the source salvo and the starting source in it are drawn at
                            // random for each tile.
                            m_testSalvoIndex[key] = m_random.Next(m_testSourceSalvos[m_testSalvoIds[key]].SourceIds.Length);
                            // The first switch is delayed by the salvo dwell plus coderId modulo
                            // the dwell. For example, dwell 5 and coder 7 gives 5 + 2 = 7 s after
                            // now, so the tiles do not all switch on the same tick.
                            m_testNextSalvoCycleTimeS[key] = m_elapsedS + m_testSourceSalvos[m_testSalvoIds[key]].DwellTimeS + coderId % m_testSourceSalvos[m_testSalvoIds[key]].DwellTimeS; // introduce random phase variation
                        }
                    }
                }
            }
            List<int> keys = new List<int>(m_testSalvoIndex.Keys);
            foreach (int key in keys)
            {
                int lineId = key / 100;
                int coderId = key % 100;
                // Every tile also switches on the pattern's dwell boundary, when the layouts were
                // just applied again.
                if ((m_elapsedS % testPatternRandom.DwellTimeS == 0) || (m_elapsedS >= m_testNextSalvoCycleTimeS[key]))
                {
                    TestSource testSource = m_testSources[m_testSourceSalvos[m_testSalvoIds[key]].SourceIds[m_testSalvoIndex[key]]];
                    EvleDex.IDeviceProxy device = null;
                    if (m_devices.TryGetValue(testSource.Url, out device))
                    {
                        EvleDex.IDataStream videoStream = null;
                        if (device.Info.URL.IndexOf("file://") == 0)
                        {
                            try
                            {
                                videoStream = device.MediaDatabase.GetMediaSession(-1, null).GetVideoStream();
                            }
                            catch
                            {
                                videoStream = null;
                            }
                        }
                        else videoStream = device.VideoInputs[Math.Max(Math.Min(testSource.Line, device.VideoInputs.Count), 1)].Stream;
                        if (videoStream != null) m_monitorWall.VideoOutputs[lineId].Channels[(short)coderId].ConnectTo(videoStream, EvleDex.AudioChannelFlags.acfNone);
                        ++m_numPendingConnects;
                    }
                    // The index wraps, so the salvo cycles through its sources in order.
                    if (++m_testSalvoIndex[key] >= m_testSourceSalvos[m_testSalvoIds[key]].SourceIds.Length) m_testSalvoIndex[key] = 0;
                    // The next-switch time advances only on off-boundary switches. A switch on a
                    // boundary finds a newly built schedule.
                    if ((m_elapsedS % testPatternRandom.DwellTimeS) != 0) m_testNextSalvoCycleTimeS[key] += m_testSourceSalvos[m_testSalvoIds[key]].DwellTimeS;
                }
            }
        }

        /// <summary>
        /// Runs the well-defined test pattern. Each line steps through the pattern's multiple-tile
        /// patterns in the order listed, skipping those whose layout is for another line. Every
        /// tile is then scheduled from its own single-tile pattern, as in the restricted random
        /// step.
        /// </summary>
        private void DoWellDefinedTestStep()
        {
            int numVoLines = m_monitorWall.VideoOutputs.Count;
            if (numVoLines > m_maxNumSupportedLines) numVoLines = m_maxNumSupportedLines;
            TestPatternWellDefined testPatternWellDefined = m_testPatternsWellDefined[m_testControl.PatternWellDefinedId];
            for (int lineIndex = 0; lineIndex < numVoLines; ++lineIndex)
            {
                int lineId = lineIndex + 1;
                if (m_elapsedS == 0)
                {
                    // Tick 0 restarts the walk at the first multiple-tile pattern and clears the
                    // line.
                    m_wellDefinedTestPatternMultipleTilesIndex[lineId] = 0;
                    int numVideosPerLine = m_monitorWall.VideoOutputs[lineId].GetDisplayConfiguration().Layout.CameoCount;
                    for (int videoIndex = 0; videoIndex < numVideosPerLine; ++videoIndex) m_monitorWall.VideoOutputs[lineId].Channels[(short)(videoIndex + 1)].Disconnect();
                }
                if ((m_elapsedS % testPatternWellDefined.DwellTimeS) == 0)
                {
                    TestPatternMultipleTiles testPatternMultipleTiles = null;
                    TestLayout testLayout = null;
                    int numTries = 0;
                    while (testLayout == null)
                    {
                        // Takes the pattern at the line's index, then moves the index on and wraps
                        // it at the end of the list.
                        testPatternMultipleTiles = m_testPatternsMultipleTiles[testPatternWellDefined.PatternMultipleTilesIds[m_wellDefinedTestPatternMultipleTilesIndex[lineId]++]];
                        testLayout = m_testLayouts[testPatternMultipleTiles.LayoutId];
                        if (m_wellDefinedTestPatternMultipleTilesIndex[lineId] >= testPatternWellDefined.PatternMultipleTilesIds.Length) m_wellDefinedTestPatternMultipleTilesIndex[lineId] = 0;
                        if (testLayout.Line != lineId) testLayout = null;
                        // About 1000 tries stop the loop from spinning forever when no pattern
                        // targets this line.
                        if (numTries++ > 1000) break;
                    }
                    if (testLayout != null)
                    {
                        // Same name rule as the restricted random step: Single for 1x1 without
                        // thumbnails, otherwise CxR with an optional ,Nthumbs.
                        string description = "Single";
                        if ((testLayout.Columns > 1) || (testLayout.Rows > 1) || (testLayout.Thumbnails > 0))
                            description = string.Format("{0}x{1}{2}", testLayout.Columns, testLayout.Rows, (testLayout.Thumbnails > 0) ? string.Format(",{0}thumbs", testLayout.Thumbnails) : "");
                        // set layout
                        foreach (EvleDex.DisplayLayout displayLayout in m_monitorWall.VideoOutputs[lineId].SupportedLayouts)
                        {
                            if (displayLayout.Description.Replace(" ", "").IndexOf(description) == 0)
                            {
                                EvleDex.IDisplayConfiguration displayConfig = m_monitorWall.VideoOutputs[lineId].GetDisplayConfiguration();
                                displayConfig.Layout = displayLayout;
                                m_monitorWall.VideoOutputs[lineId].SetDisplayConfiguration(displayConfig);
                                break;
                            }
                        }
                        if (lineId == 1)
                        {
                            m_testSalvoIds.Clear();
                            m_testSalvoIndex.Clear();
                            m_testNextSalvoCycleTimeS.Clear();
                        }
                        foreach (string patternSingleTileId in testPatternMultipleTiles.PatternSingleTileIds)
                        {
                            TestPatternSingleTile testPatternSingleTile = m_testPatternsSingleTile[patternSingleTileId];
                            TestTile testTile = m_testTiles[testPatternSingleTile.TileId];
                            // The tile's own line and coder give the key, not the loop's line. A
                            // single-tile pattern can therefore schedule a channel on another
                            // line.
                            int key = testTile.Line * 100 + testTile.Coder;
                            m_testSalvoIds[key] = testPatternSingleTile.SourceSalvoId;
                            // The start position in the salvo is random, while the salvo itself is
                            // fixed by the single-tile pattern.
                            m_testSalvoIndex[key] = m_random.Next(m_testSourceSalvos[m_testSalvoIds[key]].SourceIds.Length);
                            m_testNextSalvoCycleTimeS[key] = m_elapsedS + m_testSourceSalvos[m_testSalvoIds[key]].DwellTimeS + testTile.Coder % m_testSourceSalvos[m_testSalvoIds[key]].DwellTimeS; // introduce random phase variation
                        }
                    }
                }
            }
            List<int> keys = new List<int>(m_testSalvoIndex.Keys);
            foreach (int key in keys)
            {
                int lineId = key / 100;
                int coderId = key % 100;
                // A tile switches on each dwell boundary of the pattern and whenever its own next
                // switch time has come.
                if ((m_elapsedS % testPatternWellDefined.DwellTimeS == 0) || (m_elapsedS >= m_testNextSalvoCycleTimeS[key]))
                {
                    TestSource testSource = m_testSources[m_testSourceSalvos[m_testSalvoIds[key]].SourceIds[m_testSalvoIndex[key]]];
                    EvleDex.IDeviceProxy device = null;
                    if (m_devices.TryGetValue(testSource.Url, out device))
                    {
                        EvleDex.IDataStream videoStream = null;
                        if (device.Info.URL.IndexOf("file://") == 0)
                        {
                            try
                            {
                                videoStream = device.MediaDatabase.GetMediaSession(-1, null).GetVideoStream();
                            }
                            catch
                            {
                                videoStream = null;
                            }
                        }
                        else videoStream = device.VideoInputs[Math.Max(Math.Min(testSource.Line, device.VideoInputs.Count), 1)].Stream;
                        if (videoStream != null) m_monitorWall.VideoOutputs[lineId].Channels[(short)coderId].ConnectTo(videoStream, EvleDex.AudioChannelFlags.acfNone);
                        ++m_numPendingConnects;
                    }
                    if (++m_testSalvoIndex[key] >= m_testSourceSalvos[m_testSalvoIds[key]].SourceIds.Length) m_testSalvoIndex[key] = 0;
                    // The next switch time moves on by the salvo's dwell only off the pattern
                    // boundary.
                    if ((m_elapsedS % testPatternWellDefined.DwellTimeS) != 0) m_testNextSalvoCycleTimeS[key] += m_testSourceSalvos[m_testSalvoIds[key]].DwellTimeS;
                }
            }
        }

        /// <summary>
        /// Begins a new measurement window. Without a load checker the counters are reset directly.
        /// Otherwise the checker is switched to this external timing and ticked once. The start
        /// time is then set for the frame-rate calculation in DeviceIsInOverload.
        /// </summary>
        private void ResetStatistics()
        {
            if (m_loadChecker == null)
            {
                // Each counter is reset on its own, and ResetStatistic skips names it cannot find.
                ResetStatistic("global.mediastream.video.nbReceivedFrames");
                ResetStatistic("global.mediastream.video.nbRenderJobs");
                ResetStatistic("global.mediastream.video.nbAbortedRenderJobs");
                ResetStatistic("global.mediastream.video.nbFailedDecodingJobs");
                ResetStatistic("global.mediastream.video.decodingLoadIFrames");
                ResetStatistic("global.mediastream.video.decodingLoadPFrames");
                ResetStatistic("global.mediastream.video.decodingTimeIFrames");
                ResetStatistic("global.mediastream.video.decodingTimePFrames");
                ResetStatistic("global.mediastream.video.decodingLatencyIFrames");
                ResetStatistic("global.mediastream.video.decodingLatencyPFrames");
                ResetStatistic("global.mediastream.video.decodingRenderLatencyIFrames");
                ResetStatistic("global.mediastream.video.decodingRenderLatencyPFrames");
                ResetStatistic("global.mediastream.video.renderLatency");
            }
            else
            {
                // The checker is put on external timing once, and from then on its tick is invoked
                // here in place of the direct resets.
                if (!m_loadChecker.UseExternalStatisticsTimer) m_loadChecker.UseExternalStatisticsTimer = true;
                m_loadChecker.Timer_Tick(this, EventArgs.Empty);
            }
            // Marks the start of the window that the frame rate check divides by.
            m_statisticsStartSystemTime = DateTime.Now;
        }

        /// <summary>
        /// Resets one named statistic. A missing statistic or a failing reset is ignored.
        /// </summary>
        private void ResetStatistic(string name)
        {
            EvleDex.IStatistic stat = null;
            try { stat = m_core.GetStatisticsValue(name); }
            catch { stat = null; }
            if (stat != null)
            {
                try { stat.Reset(); }
                catch { }
            }
        }

        /// <summary>
        /// Writes one log line of decoder counters plus the overload verdict. The times for
        /// decoding time and decoding latency are divided by 1000 for the ms columns; the render
        /// latencies are printed as read.
        /// </summary>
        private void ReadStatistics()
        {
            UInt64 nbDecoders = ReadStatistic("core.decoder.video.totalNumDecoderInstances");
            UInt64 nbHardwareDecodersH264 = ReadStatistic("core.decoder.video.totalNumHardwareDecodersH264");
            UInt64 nbHardwareDecodersH265 = ReadStatistic("core.decoder.video.totalNumHardwareDecodersH265");
            UInt64 nbReceivedFrames = ReadStatistic("global.mediastream.video.nbReceivedFrames");
            UInt64 nbRenderJobs = ReadStatistic("global.mediastream.video.nbRenderJobs");
            UInt64 nbAbortedRenderJobs = ReadStatistic("global.mediastream.video.nbAbortedRenderJobs");
            UInt64 nbFailedDecodingJobs = ReadStatistic("global.mediastream.video.nbFailedDecodingJobs");
            UInt64 decodingLoadIFrames = ReadStatistic("global.mediastream.video.decodingLoadIFrames");
            UInt64 decodingLoadPFrames = ReadStatistic("global.mediastream.video.decodingLoadPFrames");
            UInt64 decodingTimeIFrames = ReadStatistic("global.mediastream.video.decodingTimeIFrames");
            UInt64 decodingTimePFrames = ReadStatistic("global.mediastream.video.decodingTimePFrames");
            UInt64 decodingLatencyIFrames = ReadStatistic("global.mediastream.video.decodingLatencyIFrames");
            UInt64 decodingLatencyPFrames = ReadStatistic("global.mediastream.video.decodingLatencyPFrames");
            UInt64 decodingRenderLatencyIFrames = ReadStatistic("global.mediastream.video.decodingRenderLatencyIFrames");
            UInt64 decodingRenderLatencyPFrames = ReadStatistic("global.mediastream.video.decodingRenderLatencyPFrames");
            UInt64 renderLatency = ReadStatistic("global.mediastream.video.renderLatency");
            double measuredFrameRate;
            string reason;
            // The shared check also refreshes m_vocsInfos while VOCS is in use, and adjusts the
            // abort count written below.
            bool deviceIsInOverload = DeviceIsInOverload(nbReceivedFrames, nbRenderJobs, ref nbAbortedRenderJobs, nbFailedDecodingJobs, out measuredFrameRate, out reason);
            if (m_logWriter != null)
            {
                DateTime now = DateTime.Now;
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendFormat("{0}.{1:D3}\t", now.ToString("yyyy-MM-dd HH:mm:ss"), now.Millisecond);
                // The frame rate is rounded to the nearest whole fps, so 23.6 prints as 24.
                stringBuilder.AppendFormat("|{0}|NumDec {1}|NumHwDecH264 {2}|NumHwDecH265 {3}|RecFrames {4}|RenderJobs {5}|AbortedRenderJobs {6}|FailedDecodingJobs {7}|FrameRate {8}fps|Overload {9}|DecodingLoadIFrames {10}|DecodingLoadPFrames {11}|DecodingTimeIFrames {12}ms|DecodingTimePFrames {13}ms|DecodingLatencyIFrames {14}ms|DecodingLatencyPFrames {15}ms|DecodingRenderLatencyIFrames {16}ms|DecodingRenderLatencyPFrames {17}ms|RenderLatency {18}ms", m_elapsedS, nbDecoders, nbHardwareDecodersH264, nbHardwareDecodersH265, nbReceivedFrames, nbRenderJobs, nbAbortedRenderJobs, nbFailedDecodingJobs, (int)(measuredFrameRate + 0.5), deviceIsInOverload, decodingLoadIFrames, decodingLoadPFrames, decodingTimeIFrames / 1000, decodingTimePFrames / 1000, decodingLatencyIFrames / 1000, decodingLatencyPFrames / 1000, decodingRenderLatencyIFrames, decodingRenderLatencyPFrames, renderLatency);
                if (m_useVocs)
                {
                    foreach (SortedDictionary<int, VocsInfo> coderInfos in m_vocsInfos.Values)
                    {
                        foreach (VocsInfo coderInfo in coderInfos.Values)
                        {
                            // Encoders whose last query failed are left out.
                            if (coderInfo != null)
                            {
                                stringBuilder.AppendFormat("|VOCS|Line {0}|Encoder {1}|Width {2}|Height {3}|TargetFR {4}fps|ActualFR {5}fps|TargetBR {6}kbps|ActualBR {7}kbps|GOPLength {8}|Clients {9}", coderInfo.line, coderInfo.encoder, coderInfo.width, coderInfo.height, coderInfo.targetCaptureFrameRateFps, coderInfo.captureFrameRateFps, coderInfo.targetBitRateKBitps, coderInfo.bitRateKBitps, coderInfo.gopLength, coderInfo.numActiveClients);
                            }
                        }
                    }
                }
                if (deviceIsInOverload) stringBuilder.AppendFormat("|({0})", reason);
                m_logWriter.WriteLine(stringBuilder.ToString());
                m_logWriter.Flush();
            }
        }

        /// <summary>
        /// Returns the average for average statistics and the sample count for the others. Unknown
        /// names and read errors give 0, which the ramp takes as no frames received yet.
        /// </summary>
        private UInt64 ReadStatistic(string name)
        {
            EvleDex.IStatistic stat = null;
            try { stat = m_core.GetStatisticsValue(name); }
            catch { stat = null; }
            UInt64 value = 0;
            if (stat != null)
            {
                try
                {
                    // Window statistics give their average and all others their sample count. A
                    // null value leaves 0.
                    if (stat.StatisticType == EvleDex.StatisticTypeEnum.steWindow)
                    {
                        // The average is truncated to a whole number.
                        if (stat.Avg != null) value = (UInt64)(double)stat.Avg;
                    }
                    else
                    {
                        if (stat.SampleCount != null) value = (UInt64)stat.SampleCount;
                    }
                }
                catch { value = 0; }
            }
            return value;
        }

        /// <summary>
        /// Writes the CTQ report as XML. Before any ramp set has finished, an empty report is
        /// written. Returns false when serializing or writing fails and logs the error.
        /// </summary>
        public bool WriteCTQTestReport(string fileName)
        {
            // Holds the report lock, so LogReport cannot add runs while the XML is built.
            lock (m_mutexTestReport)
            {
                try
                {
                    string xml;
                    if (m_testReport == null)
                    {
                        CTQTestReport testReport = new CTQTestReport();
                        xml = testReport.Serialize();
                    }
                    else
                    {
                        xml = m_testReport.Serialize();
                    }
                    // The file is created, or overwritten if it exists.
                    StreamWriter sw = new StreamWriter(fileName);
                    sw.Write(xml);
                    sw.Close();
                }
                catch (Exception e)
                {
                    Logger.Log(Logger.LogType.Error, "Failed to write CTQ test report to {0}: {1}", fileName, e.Message);
                    return false;
                }
                return true;
            }
        }
    }
}
