/*
 * Defines a COM dispatch interface that reports a change of a video input's state as a
 * VideoInputStateEnum, with the IVideoInput source, under DispId 1.
 */
namespace EvleDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("47DF91C6-0B8B-4337-9E7F-55AA800718A5")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IVideoInputStateEvents {

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void VideoInputStateChanged([In, MarshalAs(UnmanagedType.Interface)] IVideoInput pEventSource, [In] VideoInputStateEnum VideoInputState);
    }
}
