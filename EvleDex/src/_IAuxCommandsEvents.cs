namespace EvleDex {
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Dispatch event interface with no events; its GUID names the connection point that the
    /// event provider looks up.
    /// </summary>
    [Guid("DB4365AB-26E8-42D8-B6AE-754F210DA072")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IAuxCommandsEvents {
    }
}
