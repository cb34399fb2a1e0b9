namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IAlarmInputEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IAlarmInputEvents), typeof(_IAlarmInputEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IAlarmInputEvents_Event {

        event _IAlarmInputEvents_StateChangedEventHandler StateChanged;
    }
}
