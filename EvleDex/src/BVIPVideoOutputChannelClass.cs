/*
 * Wraps a COM video output channel that a caller links to a video source with ConnectTo and
 * unlinks with Disconnect. Both are observed through the Connection and Disconnection events
 * raised over the channel's connection point. Name, Index, IsDecoder and MediaSession are
 * read-only and are forwarded to the component on every access.
 */
namespace EvleDex {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Reflection;
    
    
    /// <summary>
    /// DefaultMember marks Name as the default member for late-bound access.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("E7CAB281-F6A8-4BEA-8F63-8C071C127CBC")]
    [ComImport()]
    [DefaultMember("Name")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("EvleDex._IVideoOutputChannelEvents\0\0")]
    public class BVIPVideoOutputChannelClass : IVideoOutputChannel, BVIPVideoOutputChannel, _IVideoOutputChannelEvents_Event {
        
        /// <summary>
        /// pVideoSource is passed as plain IUnknown, so no compile-time check restricts which
        /// object type is accepted.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConnectTo([MarshalAs(UnmanagedType.IUnknown), In()] object pVideoSource, [In()] AudioChannelFlags Flags);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Disconnect();

        /// <summary>
        /// Subscribing adds a sink to the COM connection point for the source interface, and
        /// removing the handler unadvises that sink.
        /// </summary>
        public virtual extern event _IVideoOutputChannelEvents_ConnectionEventHandler Connection;
        public virtual extern event _IVideoOutputChannelEvents_DisconnectionEventHandler Disconnection;

        /// <summary>
        /// DispId 0 is DISPID_VALUE. Together with DefaultMember, it makes Name the value a
        /// late-bound caller gets from the object itself.
        /// </summary>
        [DispId(0)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(1)]
        public virtual extern short Index { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(2)]
        public virtual extern bool IsDecoder { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        public virtual extern IMediaSession MediaSession { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
