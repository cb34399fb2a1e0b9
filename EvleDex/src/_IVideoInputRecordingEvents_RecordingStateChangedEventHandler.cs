/*
 * Delegate matching RecordingStateChanged, with the same IVideoInput and RecordingStateEnum
 * parameters, hidden from COM.
 */
namespace EvleDex {
    using System.Runtime.InteropServices;
    
    [ComVisible(false)]
    public delegate void _IVideoInputRecordingEvents_RecordingStateChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IVideoInput pEventSource, [In] RecordingStateEnum RecordingState);
}
