namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IBVIPStatisticProviderEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IBVIPStatisticProviderEvents), typeof(_IBVIPStatisticProviderEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBVIPStatisticProviderEvents_Event {

        event _IBVIPStatisticProviderEvents_StatisticAvailableEventHandler StatisticAvailable;
    }
}
