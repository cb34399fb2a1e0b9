namespace EvleDex {
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Dispatch event interface with no events; its GUID names the connection point that the
    /// event provider looks up.
    /// </summary>
    [Guid("7CECF556-05EE-48AA-A0E2-7F01861F318E")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IAudioInputsEvents {
    }
}
