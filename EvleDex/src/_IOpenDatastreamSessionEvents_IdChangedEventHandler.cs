namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Managed handler for IdChanged; the signature must match the interface method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IOpenDatastreamSessionEvents_IdChangedEventHandler(object value, bool valid);
}
