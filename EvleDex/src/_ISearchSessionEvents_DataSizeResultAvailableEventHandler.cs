namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Managed handler for DataSizeResultAvailable; the signature must match the interface method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISearchSessionEvents_DataSizeResultAvailableEventHandler(SearchTypeEnum type, [MarshalAs(UnmanagedType.Interface)] DataSizeResult pResult, [MarshalAs(UnmanagedType.Interface)] ISearchSession pSearchSession);
}
