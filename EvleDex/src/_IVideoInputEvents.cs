/*
 * Defines a COM dispatch interface that reports a video input's signal state together with motion
 * and alarm flags, each a separate bool, plus the IVideoInput source.
 */
namespace EvleDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("F967BB96-D054-41A1-AD80-8D4932CB87B9")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IVideoInputEvents {

        /// <summary>
        /// All three flags arrive together in one call under DispId 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void SignalStateChanged(
                    [In, MarshalAs(UnmanagedType.Interface)] IVideoInput pEventSource, 
                    [In] bool SignalState, 
                    [In] bool Motion, 
                    [In] bool Alarm);
    }
}
