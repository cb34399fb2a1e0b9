namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Managed handler for NewFileCreated; the signature must match the interface method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IMediaFileWriterEvents_NewFileCreatedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Filename);
}
