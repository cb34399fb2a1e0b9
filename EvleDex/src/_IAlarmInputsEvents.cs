namespace EvleDex {
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Dispatch event interface with no events; its GUID names the connection point that the
    /// event provider looks up.
    /// </summary>
    [Guid("D44F8D92-FC53-47B6-AB8A-45D434C149DD")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IAlarmInputsEvents {
    }
}
