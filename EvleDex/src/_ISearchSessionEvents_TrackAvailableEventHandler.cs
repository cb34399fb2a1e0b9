namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Managed handler for TrackAvailable; the signature must match the interface method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISearchSessionEvents_TrackAvailableEventHandler(SearchTypeEnum type, [MarshalAs(UnmanagedType.Interface)] ITrack pResult, [MarshalAs(UnmanagedType.Interface)] ISearchSession pSearchSession);
}
