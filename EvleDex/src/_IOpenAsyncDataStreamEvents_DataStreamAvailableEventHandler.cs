namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Managed handler for DataStreamAvailable; the signature must match the interface method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IOpenAsyncDataStreamEvents_DataStreamAvailableEventHandler([In, MarshalAs(UnmanagedType.Interface)] OpenAsyncDataStream pSender, [In, MarshalAs(UnmanagedType.Interface)] IDataStream pDataStream);
}
