using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("DCD15F47-8487-5D8F-BF25-93DD42EFEF9D")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ICertificate
    {
        [DispId(1)]
        byte[] Buffer { get; }

        [DispId(2)]
        int BufferSize { get; }

        [DispId(3)]
        CertificateEncodingEnum Encoding { get; }
    }
}
