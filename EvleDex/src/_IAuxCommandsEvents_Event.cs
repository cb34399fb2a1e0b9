namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// _IAuxCommandsEvents declares no events, so this interface has none; it names the
    /// event provider for the source interface.
    /// </summary>
    [ComEventInterface(typeof(_IAuxCommandsEvents), typeof(_IAuxCommandsEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IAuxCommandsEvents_Event {
    }
}
