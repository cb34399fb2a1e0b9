namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Managed handler for TimelineAvailable; the signature must match the interface method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISearchSessionEvents_TimelineAvailableEventHandler(SearchTypeEnum type, [MarshalAs(UnmanagedType.Interface)] ITimeline pResult, [MarshalAs(UnmanagedType.Interface)] ISearchSession pSearchSession);
}
