using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// General interface providing services to detect JALVOTIX_P8 capable
    /// devices (e.g. EMU8) on the network by MAC address/IP address and port.
    /// </summary>
    [ComImport,
    Guid("C694E726-D98F-4F6E-9237-68AE391FDB9A"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenDeviceDetect
    {
        /// <summary>
        /// Performs a Detection round.
        /// This function returns after outstanding detections have been completed.
        /// The time to the first callback is set in IOpenDetectCallback::GetTimeToFirstCallback() by the
        /// callback receiver (i.e. the service that implements the IOpenDetectCallback interface which was
        /// provided during IOpenDetect creation)
        /// </summary>
        void Detect();

        /// <summary>
        /// Cancels an ongoing detection. The Callback will not return a failure or success result. The 
        /// detection call will not block.
        /// </summary>
        void CancelDetect();

        /// <summary>
        /// If set, the discovery service will return an error with 'OD_CB_SUCCESS_WITH_WARNING' for devices that
        /// have identical IP addresses.
        /// </summary>
        /// <param name="Enable">Enable or disable the function</param>
        void SetEnableDuplicateIPAddr([In] bool Enable);


        /// <summary>
        /// The discovery service supports the following detection modes:
        /// - Standard (Default)   : Sends UDP broadcasts for all network interface types
        /// - WiFiNoBroadcast: Sends ARP broadcast instead of UDP broadcast for WiFi networks. this can reduce battery
        /// consumption on targets in sleep mode. The drawback is that the response time is higher (timeout 5 seconds)
        /// </summary>
        void SetDeviceDiscoveryMode([In] DiscoveryModeEnum Mode);

    }

}
