namespace EvleDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// IUnknown-based event interface like the other Open* source interfaces; its methods are
    /// bound by vtable slot, so they must keep this order.
    /// </summary>
    [Guid("BA75D558-379F-468C-AF65-EB7D34FECB9B")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface _IOpenDatastreamSessionEvents {

        [MethodImpl(MethodImplOptions.InternalCall)]
        void IdChanged(object value, bool valid);
    }
}
