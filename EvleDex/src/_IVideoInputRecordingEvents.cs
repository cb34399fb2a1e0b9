/*
 * Defines a COM dispatch interface that reports a video input's recording state, passing the
 * IVideoInput source and a RecordingStateEnum value under DispId 1.
 */
namespace EvleDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("07852635-2FB0-4622-A4C5-1A7B4ADCEBF5")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IVideoInputRecordingEvents {

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void RecordingStateChanged([In, MarshalAs(UnmanagedType.Interface)] IVideoInput pEventSource, [In] RecordingStateEnum RecordingState);
    }
}
