/*
 * Defines a COM dispatch interface that reports a state change of an IVcaConfig, passing the
 * source object and the new VcaConfigStateEnum value.
 */
namespace EvleDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("F69888F0-39A4-43AF-9492-B7544BA07BB2")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IVcaConfigEvents {

        /// <summary>
        /// Matched through DispId 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void StateChanged([In, MarshalAs(UnmanagedType.Interface)] IVcaConfig EventSource, [In] VcaConfigStateEnum State);
    }
}
