/*
 * COM binding that exposes the data stream behind a live stream as a read-only property.
 */
using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport,
    Guid("59881597-8F42-458A-BD19-15BE1B4520E2"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenLiveDataStream
    {
        [DispId(1610678272)]
        IDataStream DataStream { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
