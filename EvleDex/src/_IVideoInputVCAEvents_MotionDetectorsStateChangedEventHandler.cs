/*
 * Delegate matching MotionDetectorsStateChanged, taking the same source, ConfigId and
 * DetectorsState arguments, hidden from COM.
 */
namespace EvleDex {
    using System.Runtime.InteropServices;
    
    [ComVisible(false)]
    public delegate void _IVideoInputVCAEvents_MotionDetectorsStateChangedEventHandler(
                    [In, MarshalAs(UnmanagedType.Interface)] IVideoInput pEventSource, 
                    [In] int ConfigId, 
                    [In] int DetectorsState);
}
