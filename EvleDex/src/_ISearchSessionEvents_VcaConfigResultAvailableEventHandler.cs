namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Managed handler for VcaConfigResultAvailable; the signature must match the interface method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISearchSessionEvents_VcaConfigResultAvailableEventHandler(SearchTypeEnum type, [MarshalAs(UnmanagedType.Interface)] BVIPVcaConfigSearchResult pResult, [MarshalAs(UnmanagedType.Interface)] ISearchSession pSearchSession);
}
