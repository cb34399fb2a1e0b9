/*
 * Wraps a creatable media session coclass that exposes audio and video streams and three read-only
 * strings. Every member is forwarded by the runtime to the COM object.
 */
namespace EvleDex
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// DefaultMember plus DispId 0 on SessionID make that property the object's default value for
    /// late-bound callers.
    /// </summary>
    [DefaultMember("SessionID"), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("99645411-2DA0-4858-B09A-D13560CF969E"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class BVIPLiveEmulationMediaSessionClass : IMediaSession, BVIPLiveEmulationMediaSession
    {
        /// <summary>
        /// The returned interface pointer is wrapped as an IDataStream. The two getters differ only
        /// in DispId, 4 for audio and 3 for video.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IDataStream GetAudioStream();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IDataStream GetVideoStream();

        [DispId(0)]
        public virtual extern string SessionID { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(6)]
        public virtual extern string SourceURL { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(7)]
        public virtual extern string SinkURL { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
