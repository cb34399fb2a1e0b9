namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// _IAlarmInputsEvents declares no events, so this interface has none; it names the
    /// event provider for the source interface.
    /// </summary>
    [ComEventInterface(typeof(_IAlarmInputsEvents), typeof(_IAlarmInputsEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IAlarmInputsEvents_Event {
    }
}
