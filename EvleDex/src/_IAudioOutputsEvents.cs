namespace EvleDex {
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Dispatch event interface with no events; its GUID names the connection point that the
    /// event provider looks up.
    /// </summary>
    [Guid("C1E7396D-468A-4A5D-8DFB-7CD532AC4866")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IAudioOutputsEvents {
    }
}
