namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Managed handler for FileNameChanged2; the signature must match the interface method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IBVIPStreamHandlerEvents_FileNameChanged2EventHandler([In] uint TransactionID, [In, MarshalAs(UnmanagedType.BStr)] string Filename, [In, MarshalAs(UnmanagedType.BStr)] string actualFileName);
}
