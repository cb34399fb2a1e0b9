namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Managed handler for VideoStatusChanged2; the signature must match the interface method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IBVIPStreamHandlerEvents_VideoStatusChanged2EventHandler([In] uint TransactionID, [In] uint oneBasedCameoIndex, [In] int Status, [In, MarshalAs(UnmanagedType.Struct)] object Param1, [In, MarshalAs(UnmanagedType.Struct)] object Param2);
}
