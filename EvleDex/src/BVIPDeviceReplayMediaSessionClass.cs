/*
 * Lets managed code create and drive a COM object for the stream session. Constructing the class
 * makes the runtime create the coclass named by the Guid. Each extern InternalCall method is
 * forwarded by the runtime to that object, and its results come back only through out parameters.
 * The runtime wires the events in the source interface: adding a handler connects a sink to the
 * object, and each callback then raises the matching managed event. A failing call surfaces as an
 * exception rather than a return value, so callers never check status codes here.
 */
namespace EvleDex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The source-interface string lists interface names separated and ended by null characters,
    /// here a single one. ClassInterfaceType.None means no class interface is generated, so
    /// late-bound callers reach the members only through the implemented interfaces and their
    /// DispIds.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("B2D445A4-4843-488E-87FB-DE4204300639"), ComImport, ComSourceInterfaces("EvleDex._IBVIPStreamEvents\0\0"), ClassInterface(ClassInterfaceType.None)]
    public class BVIPDeviceReplayMediaSessionClass : IBVIPDeviceReplayMediaSession, BVIPDeviceReplayMediaSession, _IBVIPStreamEvents_Event
    {
        /// <summary>
        /// The four doubles go in by value, and the three results are written back through out
        /// parameters. The caller must pass variables for Pan, Tilt and Scale, and they are
        /// assigned only when the call succeeds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        public virtual extern void CalcPTS([In] double X, [In] double Y, [In] double width, [In] double height, out double Pan, out double Tilt, out double Scale);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
        public virtual extern void GetAudioCoding(out int audioCoding);
        /// <summary>
        /// Status getters such as this one hand their value back through an out variable rather
        /// than a return value, so a caller writes GetInUse(out var inUse) and then reads inUse.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void GetInUse(out bool inUse);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1e)]
        public virtual extern void GetIsReplay(out bool IsReplay);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        public virtual extern void GetIsStreaming(out bool isStreaming);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        public virtual extern void GetMounting(out int mounting);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void GetNotAvailable(out bool notAvailable);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void GetPending(out bool pending);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        public virtual extern void GetVideoCoding(out int videoCoding);
        /// <summary>
        /// The value comes back split across two unsigned out values, seconds and milliseconds, and
        /// a caller needs both to use the full time.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
        public virtual extern void GetVideoFrameSEITime(out uint localTimeS, out uint localTimeMs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        public virtual extern void InstantReplay([In] bool InstantReplay);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void Play([In] int PlaybackRate);
        /// <summary>
        /// This method has the same parameter list as StartStreaming but a different DispId, so
        /// late-bound callers pick between the two only by that id. The four flag and id values are
        /// unsigned and cannot carry negative numbers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void PrepareStreaming([In, MarshalAs(UnmanagedType.BStr)] string URL, [In] uint StreamId, [In] uint connectFlags, [In] uint receiveChannels, [In] uint Flags);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        public virtual extern void RegionOfInterest([In] float X, [In] float Y, [In] float Size);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void RequestIFrame();
        /// <summary>
        /// The slice and seek times are unsigned, while the offset and PlaybackRate are signed
        /// ints, so only those two can be passed as negative values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void SeekAndPlay([In] uint localSliceStartTimeS, [In] uint localSliceEndTimeS, [In] uint localSeekTimeS, [In] uint localSeekTimeMs, [In] int localTimeOffsetS, [In] int PlaybackRate);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        public virtual extern void SetPreferredBitRate([In] int preferredBitRateKBitPerS);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x14)]
        public virtual extern void SetPreferredFrameRate([In] int preferredFrameRateFPS);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        public virtual extern void SetPreferredWidth([In] int preferredWidth);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern void SetPending([In] bool pending);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void SetInUse();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void SetNotAvailable([In] bool notAvailable);
        /// <summary>
        /// Each string is marshaled as a BSTR, and SourceID is unsigned here, unlike the signed
        /// SourceID that the file writer's AddStream takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern void SetSourceInfo([In, MarshalAs(UnmanagedType.BStr)] string DeviceName, [In, MarshalAs(UnmanagedType.BStr)] string MacAddress, [In, MarshalAs(UnmanagedType.BStr)] string InputName, [In, MarshalAs(UnmanagedType.BStr)] string SourceURL, [In] uint SourceID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        public virtual extern void StartSearch([In] uint localStartTimeS, [In] uint localEndTimeS);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void StartStreaming([In, MarshalAs(UnmanagedType.BStr)] string URL, [In] uint StreamId, [In] uint connectFlags, [In] uint receiveChannels, [In] uint Flags);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void StartStreaming2();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern void Step([In] int numSteps);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        public virtual extern void StopSearch();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void StopStreaming();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern void UpdatePlaybackTime([In] uint localPlaybackTimeS, [In] int localTimeOffsetS);

        /// <summary>
        /// Each event corresponds to a method of the source interface, and its delegate type fixes
        /// the callback signature; handlers run when the COM object fires that method.
        /// </summary>
        public virtual extern event _IBVIPStreamEvents_StreamConnectionStateChangedEventHandler StreamConnectionStateChanged;
        public virtual extern event _IBVIPStreamEvents_SessionIdChangedEventHandler SessionIdChanged;
        public virtual extern event _IBVIPStreamEvents_PlaybackTimeChangedEventHandler PlaybackTimeChanged;
        public virtual extern event _IBVIPStreamEvents_StreamRecordingStoppedEventHandler StreamRecordingStopped;
        public virtual extern event _IBVIPStreamEvents_StreamRecordingProgressChangedEventHandler StreamRecordingProgressChanged;
        public virtual extern event _IBVIPStreamEvents_NewMediaFileCreatedEventHandler NewMediaFileCreated;
        public virtual extern event _IBVIPStreamEvents_SliceEndReachedEventHandler SliceEndReached;
        public virtual extern event _IBVIPStreamEvents_SearchResultAvailableEventHandler SearchResultAvailable;
        public virtual extern event _IBVIPStreamEvents_SearchProgressChangedEventHandler SearchProgressChanged;
        public virtual extern event _IBVIPStreamEvents_VcaConfigStateChangedEventHandler VcaConfigStateChanged;
        public virtual extern event _IBVIPStreamEvents_VideoFrameSEITimeChangedEventHandler VideoFrameSEITimeChanged;
        public virtual extern event _IBVIPStreamEvents_ViewTypeChangedEventHandler ViewTypeChanged;
        public virtual extern event _IBVIPStreamEvents_FirstFrameReceivedEventHandler FirstFrameReceived;
        public virtual extern event _IBVIPStreamEvents_MouseActionEventHandler MouseAction;
        public virtual extern event _IBVIPStreamEvents_VideoStatusChangedEventHandler VideoStatusChanged;
        public virtual extern event _IBVIPStreamEvents_FileNameChangedEventHandler FileNameChanged;
    }
}
