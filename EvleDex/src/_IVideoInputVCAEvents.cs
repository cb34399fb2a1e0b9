/*
 * Defines a COM dispatch interface for motion detector notifications on a video input, passing the
 * IVideoInput source, a ConfigId and the detectors' state as plain ints.
 */
namespace EvleDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("E07F49CC-8853-42C2-A41A-0562C36C126F")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IVideoInputVCAEvents  {
        
        /// <summary>
        /// Bound through DispId 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void MotionDetectorsStateChanged(
                    [In, MarshalAs(UnmanagedType.Interface)] IVideoInput pEventSource, 
                    [In] int ConfigId, 
                    [In] int DetectorsState);
    }
}
