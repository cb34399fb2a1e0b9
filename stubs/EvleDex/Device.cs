// Stand-in for a device behind the video SDK's device proxies (EvleDex), compiled into Interop.EvleDex
// on Linux. Why: the SDK's native COM server is not in the tree, and real devices are not rebuilt.
// One stand-in device answers for each host (or file) that a proxy reaches: one video input and one
// audio input (none for a file), one relay, a media database without recordings, and the video
// outputs of this machine (VideoOutputs.cs). It sends and decodes no video: a stream only names its
// source. What is set on it (stream settings and volume, relay state, preset, camera speeds) reads
// back as set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace EvleDex
{
    internal sealed class DeviceStandIn
    {
        private static readonly Dictionary<string, DeviceStandIn> devices = new Dictionary<string, DeviceStandIn>(StringComparer.OrdinalIgnoreCase);
        private readonly VideoInputsStandIn videoInputs = new VideoInputsStandIn();
        private readonly RelaysStandIn relays = new RelaysStandIn();
        private readonly AudioInputsStandIn audioInputs = new AudioInputsStandIn();
        private VideoOutputsStandIn videoOutputs;

        private DeviceStandIn(string name, string address, bool file)
        {
            Name = name;
            Address = address;
            if (!file)
            {
                videoInputs.Add(new VideoInputStandIn(this));
                audioInputs.Add(new AudioInputStandIn(new DataStreamStandIn(name)));
            }
            MediaDatabase = new MediaDatabaseStandIn(this);
            relays.Add(new RelayStandIn());
        }

        public string Name { get; }
        public string Address { get; }
        public VideoInputs VideoInputs => videoInputs;
        public IMediaDatabase MediaDatabase { get; }
        public Relays Relays => relays;
        public AudioInputs AudioInputs => audioInputs;
        public VideoOutputs VideoOutputs => videoOutputs ?? (videoOutputs = new VideoOutputsStandIn());

        /// <summary>
        /// The device of the URL's host (or of the file of a file:// URL), or null when the URL
        /// names no host that resolves, or no file that exists.
        /// </summary>
        public static DeviceStandIn Find(string url)
        {
            if (url == null)
                return null;
            string name, address = null;
            bool file = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase);
            if (file)
            {
                if (!File.Exists(url.Substring(7)))
                    return null;
                name = url.Substring(7);
            }
            else
            {
                int start = url.IndexOf("://") + 1;
                string authority = url.Substring(start == 0 ? 0 : start + 2);
                int end = authority.IndexOfAny(new[] { '/', '?', '#', '\\' });
                authority = end < 0 ? authority : authority.Substring(0, end);
                authority = authority.Substring(authority.LastIndexOf('@') + 1);
                int close = authority.IndexOf(']');
                int colon = authority.IndexOf(':', close + 1);
                name = authority.StartsWith("[") ? authority.Substring(1, Math.Max(close - 1, 0)) : colon < 0 ? authority : authority.Substring(0, colon);
                if (name == "")
                    return null;
                try
                {
                    address = Dns.GetHostAddresses(name)[0].ToString();
                }
                catch (Exception)
                {
                    return null;
                }
            }
            lock (devices)
            {
                DeviceStandIn device;
                if (!devices.TryGetValue(name, out device))
                    devices[name] = device = new DeviceStandIn(name, address, file);
                return device;
            }
        }
    }

    /// <summary>
    /// A collection of the SDK: indexed from 1.
    /// </summary>
    internal class ListStandIn<T> : IEnumerable
    {
        private readonly List<T> items = new List<T>();

        public int Count => items.Count;

        public T this[object Index]
        {
            get
            {
                int index = Convert.ToInt32(Index);
                if (index < 1 || index > items.Count)
                    throw new ArgumentOutOfRangeException(nameof(Index));
                return items[index - 1];
            }
        }

        public IEnumerator GetEnumerator() => items.GetEnumerator();

        internal void Add(T item) => items.Add(item);
    }

    internal sealed class VideoInputsStandIn : ListStandIn<IVideoInput>, VideoInputs
    {
    }

    internal sealed class AudioInputsStandIn : ListStandIn<IAudioInput>, AudioInputs
    {
    }

    internal sealed class RelaysStandIn : ListStandIn<IRelay>, Relays
    {
    }

    internal sealed class AudioInputStandIn : IAudioInput
    {
        public AudioInputStandIn(IDataStream stream)
        {
            Stream = stream;
        }

        public IDataStream Stream { get; }

        string IAudioInput.Name => throw StandIn.Absent();
    }

    internal sealed class RelayStandIn : Relay
    {
        private bool state;

        public event _IRelayEvents_StateChangedEventHandler StateChanged;

        public bool GetState() => state;

        public void SetState(bool State)
        {
            state = State;
            StandIn.Later(() => StateChanged?.Invoke(this, State));
        }

        string IRelay.Name => throw StandIn.Absent();
        bool IRelay.Enabled => throw StandIn.Absent();
    }

    internal sealed class VideoInputStandIn : VideoInput
    {
        private readonly DeviceStandIn device;

        public VideoInputStandIn(DeviceStandIn device)
        {
            this.device = device;
            Stream = CreateStream();
        }

        public event _IVideoInputEvents_SignalStateChangedEventHandler SignalStateChanged;

        public IDataStream Stream { get; }
        public ICameraController CameraController { get; } = new CameraControllerStandIn();

        public IDataStream CreateStream() => new DataStreamStandIn(device.Name);

        // The input has no name of its own, and no alarm: nothing raises one.
        public string Name => "";
        public bool GetAlarmState() => false;

        int IVideoInput.Brightness { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        int IVideoInput.Contrast { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        bool IVideoInput.GetSignalState() => throw StandIn.Absent();
        bool IVideoInput.GetMotionState() => throw StandIn.Absent();
    }

    /// <summary>
    /// A stream names its source (the device's name); what is set on it reads back as set.
    /// </summary>
    internal sealed class DataStreamStandIn : DataStream
    {
        public DataStreamStandIn(string source)
        {
            Source = source;
        }

        public event _IDataStreamEvents_DisconnectedEventHandler Disconnected;
        public event _IDataStreamEvents_VolumeChangedEventHandler VolumeChanged;
        public event _IDataStreamEvents_ConnectionStateChangedEventHandler ConnectionStateChanged;

        public string Source { get; }
        public int Encoder { get; set; } = 1;
        public StreamingProtocolEnum Protocol { get; set; } = StreamingProtocolEnum.speUDP;
        public bool Multicast { get; set; }
        public int Volume { get; set; }

        CodingEnum IDataStream.Coding { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        object IDataStream.Filter { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        object IDataStream.MetaDataFilter { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        bool IDataStream.EnableLipSync { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        int IDataStream.KeyFrameMode { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        MediaTypeEnum IDataStream.MediaType => throw StandIn.Absent();
        void IDataStream.Stop(object pFilter) => throw StandIn.Absent();
    }

    internal sealed class CameraControllerStandIn : CameraController
    {
        /// <summary>
        /// The preset the camera went to or stored last.
        /// </summary>
        public int Preset { get; private set; }

        public void GotoPreset(int Preset) => this.Preset = Preset;
        public void SetPreset(int Preset) => this.Preset = Preset;

        /// <summary>
        /// The camera moves at up to 100 in each direction; the speeds it was given last (0: still).
        /// </summary>
        public int MaxAbsolutePanSpeed => 100;
        public int MaxAbsoluteTiltSpeed => 100;
        public int PanSpeed { get; private set; }
        public int TiltSpeed { get; private set; }
        public int ZoomSpeed { get; private set; }
        public int IrisSpeed { get; private set; }
        public int FocusSpeed { get; private set; }

        public void PTZ(int PanSpeed, int TiltSpeed, int ZoomSpeed, PTZModeEnum Mode)
        {
            this.PanSpeed = PanSpeed;
            this.TiltSpeed = TiltSpeed;
            this.ZoomSpeed = ZoomSpeed;
        }

        public void Iris(int Speed) => IrisSpeed = Speed;
        public void Focus(int Speed) => FocusSpeed = Speed;

        AuxCommands ICameraController.AuxCommands => throw StandIn.Absent();
        INameValuePairs ICameraController.Parameters => throw StandIn.Absent();
        BVIPGCACollection ICameraController.ModelNames => throw StandIn.Absent();
        bool ICameraController.IsControllable => throw StandIn.Absent();
        int ICameraController.MinAbsolutePanSpeed => throw StandIn.Absent();
        int ICameraController.MinAbsoluteTiltSpeed => throw StandIn.Absent();
        void ICameraController.SetController(string ModelName, string XmlConfig, int ComPortNumber) => throw StandIn.Absent();
        void ICameraController.SendData(byte[] Data, int DataLength) => throw StandIn.Absent();
        void ICameraController.SendData2(ref byte[] pData, int DataLength) => throw StandIn.Absent();
    }

    internal sealed class MediaDatabaseStandIn : MediaDatabase
    {
        private readonly DeviceStandIn device;

        public MediaDatabaseStandIn(DeviceStandIn device)
        {
            this.device = device;
        }

        public event _IMediaDatabaseEvents_ProgressEventHandler Progress;
        public event _IMediaDatabaseEvents_InfoEventHandler Info;

        /// <summary>
        /// A replay session of the track (-1: the file of a file device).
        /// </summary>
        public IMediaSession GetMediaSession(int TrackID, IPlaybackController pController)
        {
            return new MediaSessionStandIn(new DataStreamStandIn(device.Name));
        }

        public ISearchSession CreateSearchSession(SearchTypeEnum SearchType) => new SearchSessionStandIn();

        MediaDatabaseCapabilitiesEnum IMediaDatabase.Capabilities => throw StandIn.Absent();
        int IMediaDatabase.EraseTrack(int TrackID, Time64 pStartTime, Time64 pEndTime, int Occurrence) => throw StandIn.Absent();
        int IMediaDatabase.ProtectTrack(int TrackID, Time64 StartTime, Time64 pEndTime, int Occurrence) => throw StandIn.Absent();
        int IMediaDatabase.UnprotectTrack(int TrackID, Time64 pStartTime, Time64 pEndTime, int Occurrence) => throw StandIn.Absent();
        int IMediaDatabase.PerformAuthentication(Time64 pStartTime, Time64 pEndTime) => throw StandIn.Absent();
        void IMediaDatabase.CancelOperation(int TransactionID) => throw StandIn.Absent();
    }

    /// <summary>
    /// A search of a database without recordings: it finds nothing, and reports its completion
    /// (progress 100) after Start has returned, unless Stop comes first. Its filters narrow nothing.
    /// </summary>
    internal sealed class SearchSessionStandIn : SearchSession
    {
        private bool started;

        public event _ISearchSessionEvents_ProgressEventHandler Progress;
        public event _ISearchSessionEvents_ResultAvailableEventHandler ResultAvailable;
        public event _ISearchSessionEvents_TimelineAvailableEventHandler TimelineAvailable;
        public event _ISearchSessionEvents_TrackAvailableEventHandler TrackAvailable;
        public event _ISearchSessionEvents_VcaConfigResultAvailableEventHandler VcaConfigResultAvailable;
        public event _ISearchSessionEvents_DataSizeResultAvailableEventHandler DataSizeResultAvailable;

        public bool IsComplete { get; private set; }

        public void AddEventFilter(EventTypeEnum EventType)
        {
        }

        public void AddIdentifierFilter(int TrackID)
        {
        }

        public void Start(int Timeout = 0)
        {
            started = true;
            IsComplete = false;
            StandIn.Later(() =>
            {
                if (!started)
                    return;
                IsComplete = true;
                Progress?.Invoke(100, this);
            });
        }

        public void Stop() => started = false;

        SearchTypeEnum ISearchSession.SearchType => throw StandIn.Absent();
        string ISearchSession.StringFilter { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        int ISearchSession.TimelineGranularity { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        Time64 ISearchSession.StartTimeFilter { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        Time64 ISearchSession.EndTimeFilter { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        bool ISearchSession.FirstAndLastOnly { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        VcaConfigData ISearchSession.VcaConfigDataFilter { get => throw StandIn.Absent(); set => throw StandIn.Absent(); }
        void ISearchSession.ClearEventFilter() => throw StandIn.Absent();
        void ISearchSession.ClearIdentifierFilter() => throw StandIn.Absent();
    }

    /// <summary>
    /// A session carries one video stream; its ID is its number in this process, from 1.
    /// </summary>
    internal sealed class MediaSessionStandIn : MediaSession
    {
        private static int count;
        private readonly DataStreamStandIn video;

        public MediaSessionStandIn(DataStreamStandIn video)
        {
            this.video = video;
            SessionID = System.Threading.Interlocked.Increment(ref count).ToString();
        }

        public string SessionID { get; }

        public IDataStream GetVideoStream() => video;

        string IMediaSession.SourceURL => throw StandIn.Absent();
        string IMediaSession.SinkURL => throw StandIn.Absent();
        IDataStream IMediaSession.GetAudioStream() => throw StandIn.Absent();
    }
}
