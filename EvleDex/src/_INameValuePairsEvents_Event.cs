namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// _INameValuePairsEvents declares no events, so this interface has none; it names the
    /// event provider for the source interface.
    /// </summary>
    [ComEventInterface(typeof(_INameValuePairsEvents), typeof(_INameValuePairsEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _INameValuePairsEvents_Event {
    }
}
