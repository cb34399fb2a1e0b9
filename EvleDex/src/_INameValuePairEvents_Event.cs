namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// _INameValuePairEvents declares no events, so this interface has none; it names the
    /// event provider for the source interface.
    /// </summary>
    [ComEventInterface(typeof(_INameValuePairEvents), typeof(_INameValuePairEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _INameValuePairEvents_Event {
    }
}
