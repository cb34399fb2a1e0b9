namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Managed handler for ResultAvailable; the signature must match the interface method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISearchSessionEvents_ResultAvailableEventHandler(SearchTypeEnum type, [MarshalAs(UnmanagedType.Interface)] ISearchResult pResult, [MarshalAs(UnmanagedType.Interface)] ISearchSession pSearchSession);
}
