/*
 * Exposes the device scan as static methods that forward to one shared NetworkScannerInternal,
 * created when the type is initialised. Integer modes are cast to ScanMode, RcpCallback arguments
 * are wrapped by CallbackAdapter, and detail results are cast back to AutoDetectResponseStruct.
 */
using System;
using System.Net;
using MivoTra.VideoSystems.RcppNet.Abstractions;

namespace MivoTra.VideoSystems.RcppNet.Wrapper
{
    public class NetworkScanner
    {
        private static INetworkScanner s_instance = new NetworkScannerInternal();

        private static INetworkScanner CreateDefaultInstance()
        {
            return new NetworkScannerInternal();
        }

        /// <summary>
        /// cb is wrapped by CallbackAdapter.GetResponseHandler, so a null cb reaches the scanner as
        /// a null handler; cbPtr is passed on as the handler's context object.
        /// </summary>
        public static void triggerScan(int mode, byte category, byte type, RcpCallback cb, object cbPtr)
        {
            s_instance.triggerScan((ScanMode)mode, category, type, CallbackAdapter.GetResponseHandler(cb), cbPtr);
        }

        /// <summary>
        /// Any int is cast to ScanMode without a range check.
        /// </summary>
        public static void triggerScan(int mode)
        {
            s_instance.triggerScan((ScanMode)mode);
        }

        public static IPAddress[] getDeviceList()
        {
            return s_instance.getDeviceList();
        }

        /// <summary>
        /// The cast lets a null result from the scanner pass through unchanged.
        /// </summary>
        public static AutoDetectResponseStruct getDeviceDetails(IPAddress addr, int index)
        {
            return (AutoDetectResponseStruct)s_instance.getDeviceDetails(addr, index);
        }

        public static AutoDetectResponseStruct getDeviceDetails(IPAddress addr)
        {
            return (AutoDetectResponseStruct)s_instance.getDeviceDetails(addr);
        }

        public static string getXmlDeviceDetails(IPAddress addr, int index)
        {
            return s_instance.getXmlDeviceDetails(addr, index);
        }

        public static string getDeviceInfo(int index)
        {
            return s_instance.getDeviceInfo(index);
        }

        public static void releaseDetailBuffers()
        {
            s_instance.releaseDetailBuffers();
        }

        public static void setIpAddress(byte[] macAddr, IPAddress ipAddr, IPAddress mask, IPAddress gateway)
        {
            s_instance.setIpAddress(macAddr, ipAddr, mask, gateway);
        }

        public static void setCommand(byte[] macAddr, UInt16 command, RcpOutputStream payload)
        {
            s_instance.setCommand(macAddr, command, payload);
        }
        
    }
}
