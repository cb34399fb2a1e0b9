namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IOpenRequestEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IOpenRequestEvents), typeof(_IOpenRequestEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IOpenRequestEvents_Event {

        event _IOpenRequestEvents_OnFinalStateEventHandler OnFinalState;
    }
}
