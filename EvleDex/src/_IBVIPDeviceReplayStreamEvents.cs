namespace EvleDex {
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Dispatch event interface with no events; its GUID names the connection point that the
    /// event provider looks up.
    /// </summary>
    [Guid("B305B50A-D8BA-4649-9BA6-52CA26002B7D")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IBVIPDeviceReplayStreamEvents {
    }
}
