using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("229EBCAA-DA80-5A48-8F82-23661D876B0A")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDeviceConnector
    {
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDeviceProxy Connect([MarshalAs(UnmanagedType.BStr), In()] string URL, [MarshalAs(UnmanagedType.BStr), In()] string ProgID);

        [DispId(2)]
        void ConnectAsync([MarshalAs(UnmanagedType.BStr), In()] string URL, [MarshalAs(UnmanagedType.BStr), In()] string ProgID);

        [DispId(3)]
        void CancelConnect([MarshalAs(UnmanagedType.BStr), In()] string URL);

        [DispId(4)]
        int DefaultTimeout { get; set; }

        [DispId(5)]
        bool EnablePing { get; set; }
    }
}
