namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Managed handler for VideoStatus; the signature must match the interface method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICameoEvents_VideoStatusEventHandler([In] VideoStatusEnum Status, [In, MarshalAs(UnmanagedType.Struct)] object Param1, [In, MarshalAs(UnmanagedType.Struct)] object Param2);
}
