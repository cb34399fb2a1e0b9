/*
 * Defines a COM dispatch interface that reports a relay's state change, passing the IRelay that
 * changed and its new state as a bool.
 */
namespace EvleDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("1FBC0808-B2B8-4AD5-B47F-31415C6EB608")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IRelayEvents {
        
        /// <summary>
        /// Bound through DispId 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void StateChanged(
                            [In, MarshalAs(UnmanagedType.Interface)] IRelay pEventSource, 
                            [In] bool State);
    }
}
