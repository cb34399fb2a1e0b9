namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _ICameoEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_ICameoEvents), typeof(_ICameoEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ICameoEvents_Event {

        event _ICameoEvents_MouseActionEventHandler MouseAction;
        event _ICameoEvents_VideoStatusEventHandler VideoStatus;
        event _ICameoEvents_InformationChangedEventHandler InformationChanged;
        event _ICameoEvents_KeyActionEventHandler KeyAction;
    }
}
