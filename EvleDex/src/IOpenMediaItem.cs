using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The attributes come before the documentation comment, so the summary is not attached to the
    /// interface in the generated XML documentation. This is an IUnknown-based interface, which
    /// means every method is reached by its position in the vtable. The declaration order from
    /// GetDataBufferSize to GetKeyItemFlag must therefore match the native interface exactly.
    /// Moving, removing or inserting any member shifts every later slot, and calls would silently
    /// reach the wrong native method, usually without a compile-time or marshalling error.
    /// ComConversionLoss marks members whose native signatures do not map fully to managed types,
    /// such as the buffer pointers returned as IntPtr. The memory behind those pointers belongs to
    /// the media item, and GetDataBufferSize and GetMetaDataBufferSize give the byte counts that
    /// bound any copy. The BStr returns are marshalled into managed strings. GetEventFlags returns
    /// a bitwise combination, so callers should test individual bits rather than compare for
    /// equality.
    /// </summary>
    [ComImport,
    Guid("2C93BBBE-48C5-4F7E-B659-5CE9195DF6F6"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

    /// <summary>
    /// A OpenMediaItem is the smallest logical media entity in OpenIP. It can be an image,
    /// an audio sample buffer, an RF array, metadata object or text.    ///
    /// A MediaItem never contains data from multiple media types. 
    /// </summary>
    [ComConversionLoss]
    public interface IOpenMediaItem
    {
        /// <summary>
        /// Gets the size of the buffer containing the media data.
        /// The buffer immediately follows this header.
        ///
        /// Use the FindDataBufferPointer method to access it.
        /// </summary>
        /// <returns>Size in bytes</returns>
        Int32 GetDataBufferSize();
        /// <summary>
        /// Retrieves the pointer the the first byte in the buffer containing the media data.
        /// This buffer includes metadata, audio or image data.
        /// </summary>
        /// <returns>A pointer to the memory where the data exist.</returns>
        IntPtr GetDataBufferPtr();

        /// <summary>
        /// Gets the size of the buffer containing the metadata elements.
        /// The metadata buffer is separate from the media data buffer.
        /// Use the FindMetaDataBufferPointer method to access it.
        /// </summary>
        /// <returns>Size in bytes</returns>
        Int32 GetMetaDataBufferSize();

        /// <summary>
        /// Retrieves a pointer to the meta data buffer.
        /// </summary>
        /// <returns>A pointer to the memory where the data exist.</returns>
        IntPtr GetMetaDataBufferPtr();

        /// <summary>
        /// If this flag is set the media item is the only one that has been
        /// detected after the occurrence of a discontinuity
        /// </summary>
        /// <returns>TRUE if it's the first sample after a discontinuity</returns>

        Boolean GetDiscontinuityFlag();

        // for internal use only

        /// <summary>
        /// The first 16 characters of the originator device ID.
        /// For future use. Should be ignored for now.
        /// </summary>
        /// <returns>Device ID</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetOwnerName();

        /// <summary>
        /// Specifies the 12 Character MAC ID of the sender of this media item.
        /// </summary>
        /// <returns>MAC ID in upper case</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetMacAddress();


        /// <summary>
        /// Specifies the human readable Name of the sender of this media item.
        /// 
        /// -- Available from version 1.1--
        /// 
        /// </summary>
        /// <returns>Device Name</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetName();

        /// <summary>
        /// The timestamp is the time that has elapsed since January 1, 1601 00:00:00 UTC [units: 10ns].
        /// </summary>
        /// <returns>Media item timestamp.</returns>
        DateTime GetTimestamp();

        /// <summary>
        /// Specifies the timezone offset from coordinate universal time (UTC) in minutes.
        /// Example Germany: 
        ///  - in Summer = +2 hours = + 120 minutes
        ///  - in Wintertime = +1 hour = + 60 minutes
        /// </summary>
        Int32 GetLocalTimeOffset();

        /// <summary>
        /// Consists of
        /// MAC ID (12 characters), '-', Device IP address (15 Characters), '-', Port (5 Character), '-'
        /// with leading zeroes
        /// 
        /// E.g.: "00212C3140FC-192.168.007.033-10240-"
        /// </summary>
        /// <returns>Unique ID</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetUniqueID();

        /// <summary>
        /// Consists of a logical combination of flags found in the OmiEventFlag enumeration.
        /// </summary>
        /// <returns>MediaItem Event flags</returns>
        UInt32 GetEventFlags();

        /// <summary>
        /// Image width in pixels
        /// </summary>
        /// <returns>Width in pixels</returns>
        UInt32 GetWidth();

        /// <summary>
        /// Image height in pixels
        /// </summary>
        /// <returns>Height in pixels</returns>
        UInt32 GetHeight();

        /// <summary>
        /// Audio sample rate in Hz
        /// </summary>
        /// <returns>Sample rate in kHz</returns>
        UInt32 GetSampleRate();

        /// <summary>
        /// Usually equal to 1. If set to 8, it is assumed that an 8 times higher compression ratio
        /// has been used than normal.
        /// </summary>
        /// <returns>Actual compression ratio</returns>
        Single GetCompressionRatio();
        /// <summary>
        /// this value specifies the environment in which the media item has been generated.
        /// A range from -10 gamma_min. to +10 gamma_max has been chosen.
        /// </summary>
        Int32 GetCoding();

        /// <summary>
        /// Returns the frame's authenticity state with respect to cryptographic signing
        /// </summary>
        AuthenticityStateEnum GetAuthenticityFlag();


        /// <summary>
        /// If this flag is set the media item is the only one that has been
        /// detected after the occurrence of a discontinuity
        /// </summary>
        /// <returns>True if it's the key item.</returns>
        Boolean GetKeyItemFlag();

    }
}
