namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Managed handler for Progress; the signature must match the interface method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISearchSessionEvents_ProgressEventHandler(int progress, [MarshalAs(UnmanagedType.Interface)] ISearchSession pSearchSession);
}
