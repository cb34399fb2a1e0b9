using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// MetaFrame encoding and decoding abilities can be requested through this interface.
    /// @ingroup gr_encdec
    /// </summary>
    [ComImport,
    Guid("4C2B2C8C-0C05-42F2-AFFD-C5B3B3EAAC3B"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenMetaFrameDecoder
    {
        /// <summary>
        /// MetaFrame decodes from stream and perpetuates own decoding state or even sets events. 
        /// @param pStream Pointer to stream that supplies a meta frame or its part when called within the media framework
        /// </summary>
        /// <param name="pStream">Pointer to read-only stream</param>
        void Decode([In, MarshalAs(UnmanagedType.Interface)] IReadableStream pStream);
        

        [DispId(0x60010001)]
        string OwnerName { get; }

        [DispId(0x60010002)]
        string MacAddress { get; }

        [DispId(0x60010003)]
        string InputName { get; }

        [DispId(0x60010004)]
        uint EventFlags { get; }

        [DispId(0x60010005)]
        AuthenticityStateEnum AuthenticityFlag { get; }

        [DispId(0x60010006)]
        float CompressionRatio { get; }

        [DispId(0x60010007)]
        int TimeZoneOffset { get; }

        [DispId(0x60010008)]
        string UniqueID { get; }
    }
}
