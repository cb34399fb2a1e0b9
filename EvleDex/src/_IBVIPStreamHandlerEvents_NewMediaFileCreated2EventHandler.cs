namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Managed handler for NewMediaFileCreated2; the signature must match the interface method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IBVIPStreamHandlerEvents_NewMediaFileCreated2EventHandler([In] uint TransactionID, [In, MarshalAs(UnmanagedType.BStr)] string Filename);
}
