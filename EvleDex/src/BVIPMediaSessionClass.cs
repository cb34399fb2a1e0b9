/*
 * Wraps a creatable media session coclass with the same members as the live emulation session but
 * a different Guid. Constructing each class therefore creates a different COM object.
 */
namespace EvleDex
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// SessionID is the default member through DispId 0, so late-bound access to the object's value
    /// reads it.
    /// </summary>
    [DefaultMember("SessionID"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport, ClassInterface(ClassInterfaceType.None), Guid("ABDB38B1-E1C2-4091-BEFA-489E485507A7")]
    public class BVIPMediaSessionClass : IMediaSession, BVIPMediaSession
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDataStream GetAudioStream();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDataStream GetVideoStream();

        [DispId(0)]
        public virtual extern string SessionID { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(6)]
        public virtual extern string SourceURL { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(7)]
        public virtual extern string SinkURL { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
