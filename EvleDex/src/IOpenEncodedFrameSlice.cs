using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// An encoded frame slice is a part of a coding frame. It constitutes a bitstream that represents a coding picture.
    /// Multiple slices can be concatenated and put together to for a validly decodable
    /// bitstream.
    /// 
    /// This interface is optional and should only be used if the MediaItem is of type
    /// OPENMEDIA_SUBTYPE_H264FRAME
    /// </summary>
    [ComImport,
    Guid("B2C5EB57-842E-4A1D-BD9E-32816495110B"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComConversionLoss]
    public interface IOpenEncodedFrameSlice
    {
        /// <summary>
        /// Retrieves a pointer to the raw encoded bitstream data of the frame slice
        /// </summary>
        /// <returns>pointer to a native memory block</returns>
        IntPtr GetPtr();

        /// <summary>
        /// Retrieves the size in bytes of the raw encoded bitstream data of the frame slice
        /// </summary>
        /// <returns>size [bytes]</returns>
        UInt32 GetSize();

        /// <summary>
        /// Gets the next slice from the list. A null
        /// value is returned when the last slice in the list is reached.
        /// </summary>
        /// <returns>A IOpenEncodedFrameSlice or null or nil</returns>
        [return:MarshalAs(UnmanagedType.Interface)]
        IOpenEncodedFrameSlice GetNext();
    }
}
