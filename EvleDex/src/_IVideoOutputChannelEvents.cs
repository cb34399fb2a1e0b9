/*
 * Defines a COM dispatch interface for a video output channel's session events: DispId 1 reports a
 * connection and DispId 2 a disconnection, each with the IMediaSession involved.
 */
namespace EvleDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("E8BA6CC7-FBDD-468E-A29F-12E418C0D5EC")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IVideoOutputChannelEvents {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Connection([MarshalAs(UnmanagedType.Interface)] IMediaSession pMediaSession);
        
        /// <summary>
        /// Status is passed as a 16-bit short.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Disconnection([MarshalAs(UnmanagedType.Interface)] IMediaSession pMediaSession, short Status);
    }
}
