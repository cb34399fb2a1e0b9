/*
 * Defines a COM dispatch interface that delivers a raw event: the OnvifDeviceProxy it came from
 * and a message string marshaled as a BSTR.
 */
namespace EvleDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("8711A0B3-8EF5-4C8A-BE4A-1C5056C30CFE")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IRawEvents {
        
        /// <summary>
        /// Calls reach this method through DispId 1, not through its position in the interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void EventReceived(
                            [In, MarshalAs(UnmanagedType.Interface)] OnvifDeviceProxy pEventSource, 
                            [In, MarshalAs(UnmanagedType.BStr)] string Message);
    }
}
