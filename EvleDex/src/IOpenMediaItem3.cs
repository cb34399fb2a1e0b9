using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// Extension to the IMediaItem and IMediaItem2 interfaces with optional functions.
    /// Works only for regular and encrypted media items.
    /// </summary>
    [ComImport,
    Guid("C8844472-C598-44E7-8779-8007AD6848EA"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComConversionLoss]
    public interface IOpenMediaItem3
    {
        /// <summary>
        /// Optional: Retrieves the transparent data buffer size
        /// </summary>
        /// <returns>Transparent data buffer size</returns>
        Int32 GetTransparentDataBufferSize();
        /// <summary>
        /// Optional: Retrieves a pointer to the transparent data buffer
        /// </summary>
        /// <returns>Transparent data buffer pointer</returns>
        IntPtr GetTransparentDataBufferPtr();
    }

}
