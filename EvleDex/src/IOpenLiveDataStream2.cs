/*
 * COM binding that reports the settings a live data stream was created with.
 */
using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport,
    Guid("6ABEBFA1-0A5F-4987-9D77-D27B491893E6"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenLiveDataStream2
    {
        /// <summary>
        /// pProgId and pVideoInputIdx are passed by ref, so callers must supply initialized values.
        /// </summary>
        void GetCreationProperties([MarshalAs(UnmanagedType.BStr)] out String pUrl, [MarshalAs(UnmanagedType.BStr)]ref String pProgId, ref Int32  pVideoInputIdx);
    }
}
