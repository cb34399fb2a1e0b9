namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Managed handler for NewMediaFileCreated; the signature must match the interface method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IBVIPStreamEvents_NewMediaFileCreatedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Filename);
}
