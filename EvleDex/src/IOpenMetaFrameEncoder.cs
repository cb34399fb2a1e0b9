using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// Supported by meta frame encoders only.
    /// @ingroup gr_encdec
    /// </summary>
    [ComImport,
    Guid("6E14EBC2-4807-42E0-B5DA-A1B1467EEE6E"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenMetaFrameEncoder
    {
        /// <summary>
        /// MetaFrame encodes from stream and manages own encoding state and data producing events
        /// @param pStream Pointer to stream to write into when called within the media framework
        /// </summary>
        /// <param name="pStream">Pointer to write-only stream</param>
        void Encode([In, MarshalAs(UnmanagedType.Interface)] IWriteableStream pStream);
  

        [DispId(0x60010001)]
        string OwnerName { set; }

        [DispId(0x60010002)]
        string MacAddress { set; }

        [DispId(0x60010003)]
        string InputName { set; }

        [DispId(0x60010004)]
        uint EventFlags { set; }

        [DispId(0x60010005)]
        AuthenticityStateEnum AuthenticityFlag { set; }

        [DispId(0x60010006)]
        float CompressionRatio { set; }

        [DispId(0x60010007)]
        int TimeZoneOffset { set; }

        [DispId(0x60010008)]
        string UniqueID { set; }
    }
}
