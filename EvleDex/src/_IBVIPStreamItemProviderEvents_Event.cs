namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// _IBVIPStreamItemProviderEvents declares no events, so this interface has none; it names the
    /// event provider for the source interface.
    /// </summary>
    [ComEventInterface(typeof(_IBVIPStreamItemProviderEvents), typeof(_IBVIPStreamItemProviderEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBVIPStreamItemProviderEvents_Event {
    }
}
