namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// _IDataSizeResultEvents declares no events, so this interface has none; it names the
    /// event provider for the source interface.
    /// </summary>
    [ComEventInterface(typeof(_IDataSizeResultEvents), typeof(_IDataSizeResultEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IDataSizeResultEvents_Event {
    }
}
