/*
 * COM binding for the read-only connection settings of a media source: its URL, TCP interleaving,
 * TLS session bytes, certificate store pointers and a switch that turns off server verification.
 */
using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// Provides media source 
    /// </summary>
    [ComImport,
    Guid("A398CCD5-62EA-4E7C-9ED7-5B562C06204D"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenMediaSourceProperties
    {
        [DispIdAttribute(1610678272)]
        string URL { [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispIdAttribute(1610678273)]
        bool IsTcpInterleaved { get; }

        [DispIdAttribute(1610678274)]
        Byte[] TlsSession  { get; }

        /// <summary>
        /// Takes a store index, and the IndexerName attribute makes C# see the indexer as
        /// ServerVerificationStores; each store comes back as a raw IntPtr.
        /// </summary>
        [DispIdAttribute(1610678275)]
        [System.Runtime.CompilerServices.IndexerName("ServerVerificationStores")]
        IntPtr this[[In]UInt32 Index]
        {
            get;
        }

        [DispIdAttribute(1610678276)]
        IntPtr ClientCertificateStore { get; }

        [DispId(1610678277)]
        Boolean DisableServerVerification { get;  }
    }
}
