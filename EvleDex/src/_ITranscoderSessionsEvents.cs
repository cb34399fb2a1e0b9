/*
 * Defines a COM dispatch interface with a single AvailabilityChanged notification that passes the
 * TranscoderSessions object as an interface pointer.
 */
namespace EvleDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("9402B5E3-2AC6-400F-A97B-638FA0B36B0B")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ITranscoderSessionsEvents {

        /// <summary>
        /// Matched through DispId 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void AvailabilityChanged([In, MarshalAs(UnmanagedType.Interface)] TranscoderSessions Sessions);
    }
}
