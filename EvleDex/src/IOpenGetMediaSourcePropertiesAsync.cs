using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// Provides services to access media source properties
    /// </summary>
    [ComImport,
    Guid("BC916354-9797-4D94-80A3-3FC242289D45"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenGetMediaSourcePropertiesAsync
    {
        /// <summary>
        /// Returns the request object.
        /// </summary>
        /// <returns>OpenRequest object</returns>
        [DispId(1610678272)]
        OpenRequest Request { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
