namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Managed handler for FileNameChanged; the signature must match the interface method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IBVIPStreamEvents_FileNameChangedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Filename, [In, MarshalAs(UnmanagedType.BStr)] string actualFileName);
}
