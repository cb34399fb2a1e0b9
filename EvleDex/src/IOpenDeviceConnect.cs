using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// Open Device Connection Interface
    /// used to connect directly to known URL
    /// </summary>
    [ComImport,
    Guid("ECE03406-284C-4F66-97E5-7AE4E5E95F3D"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]

    public interface IOpenDeviceConnect
    {
        /// <summary>
        /// To be used to connect to device with known url
        /// e.g. rtsp://mydevice.example/
        /// </summary>
        /// <param name="URL">Device URL</param>
        /// <param name="Timeout">Connection Timeout in milliseconds</param>
        /// <param name="pConnectResult">Connection Result</param>
        /// <returns>Connected IDeviceProxy Interface or null/nil</returns>
        IDeviceProxy Connect([In, MarshalAs(UnmanagedType.BStr)]string URL, [In] Int32 Timeout, out ConnectResultEnum pConnectResult);
        
    }
    /// <summary>
    /// Open Device Connection Interface 2
    /// </summary>
    [ComImport,
    Guid("93540D2D-3192-4D24-9257-C90BB9DCBD95"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IOpenDeviceConnect2
    {
        /// <summary>
        /// Sets the ping enable for connections
        /// </summary>
        /// <param name="Enable">Enable or Disable</param>
        void SetEnablePing([In] bool Enable);
    }
}
