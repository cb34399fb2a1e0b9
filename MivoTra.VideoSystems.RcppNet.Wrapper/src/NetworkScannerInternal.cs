/*
 * Implements the scanner interface as thin calls into the native auto-detect functions. A scan is
 * started with triggerScan, and its results are read afterwards by count and index or by address.
 * The XML and info strings come from native buffers that releaseDetailBuffers frees. Addresses go
 * to native code packed by Pack, MAC arrays are pinned for the length of each call, and device
 * details are copied out through a temporary RcpInputStream.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;
using MivoTra.VideoSystems.RcppNet.Abstractions;

namespace MivoTra.VideoSystems.RcppNet.Wrapper
{
    class NetworkScannerInternal : INetworkScanner
    {
        #region Trigger/Discover
        /// <summary>
        /// Without a callback no context handle is needed, so both native pointer arguments are
        /// null.
        /// </summary>
        public virtual unsafe void triggerScan(ScanMode mode)
        {
            RCPLibNativeMethods.AutoDetect_triggerScan((int)mode, 0xFF, 0, null, null);
        }

        /// <summary>
        /// The callback gets each device's reply, header and payload, as it comes in.
        /// </summary>
        public virtual unsafe void triggerScan(ScanMode mode, byte category, byte type, ResponseHandler callback, object callbackPtr)
        {
            // pushCallback wraps the handler and its context in a GCHandle whose IntPtr serves as
            // the native context value. With keep set, popCallback leaves the handle allocated,
            // and freeCallback releases it once AutoDetect_triggerScan returns.
            IntPtr key = RcpSystem.pushCallback(callback, callbackPtr, true);
            RCPLibNativeMethods.AutoDetect_triggerScan((int)mode, category, type, (void*)RcpClient.s_responseHandler, (void*)key);
            RcpSystem.freeCallback(key);
        }

        public virtual void releaseDetailBuffers()
        {
            RCPLibNativeMethods.AutoDetect_releaseDetailBuffers();
        }
        #endregion

        #region Results
        /// <summary>
        /// IPv4 addresses are passed to the native side packed into a uint, first byte lowest, as
        /// IPAddress.Address holds them.
        /// </summary>
        private static uint Pack(IPAddress addr)
        {
            // An IPv6 address makes IPAddress.Address throw a SocketException.
            return (uint)addr.Address;
        }

        public virtual IPAddress[] getDeviceList()
        {
            // The array is sized from the native device count, and each entry is built from the
            // native address at the same index.
            IPAddress[] result = new IPAddress[RCPLibNativeMethods.AutoDetect_getDeviceCount()];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = new IPAddress(RCPLibNativeMethods.AutoDetect_getDeviceAddress(i));
            }
            return result;
        }

        public virtual IAutoDetectResponse getDeviceDetails(IPAddress addr)
        {
            return getDeviceDetails(addr, 0);
        }

        /// <summary>
        /// Null when the scan kept no details for the address (see ScanMode.KeepDetails).
        /// </summary>
        public virtual unsafe IAutoDetectResponse getDeviceDetails(IPAddress addr, int index)
        {
            // The native call writes the reply into this stream. Unmarshal copies its fields out
            // before the using block frees the native stream.
            using (RcpInputStream details = new RcpInputStream())
            {
                // Any nonzero native result is treated as no details.
                if (RCPLibNativeMethods.AutoDetect_getDeviceDetails(Pack(addr), index, details.getNative()) != 0)
                {
                    return null;
                }
                AutoDetectResponseStruct result = new AutoDetectResponseStruct();
                result.Unmarshal(details);
                return result;
            }
        }

        /// <summary>
        /// The strings stay in native buffers until releaseDetailBuffers.
        /// </summary>
        public virtual unsafe string getXmlDeviceDetails(IPAddress addr, int index)
        {
            // PtrToStringAnsi copies the native text into a managed string and gives null for a
            // null pointer.
            return Marshal.PtrToStringAnsi((IntPtr)RCPLibNativeMethods.AutoDetect_getXmlDeviceDetails(Pack(addr), index));
        }

        public virtual unsafe string getDeviceInfo(int index)
        {
            return Marshal.PtrToStringAnsi((IntPtr)RCPLibNativeMethods.AutoDetect_getDeviceInfo(index));
        }

        public virtual unsafe void setIpAddress(byte[] macAddr, IPAddress ipAddr, IPAddress mask, IPAddress gateway)
        {
            // fixed pins the MAC array for the native call; a null or empty array is passed as a
            // null pointer.
            fixed (byte* pMac = macAddr)
            {
                RCPLibNativeMethods.AutoDetect_setIpAddress(pMac, Pack(ipAddr), Pack(mask), Pack(gateway));
            }
        }

        public virtual unsafe void setCommand(byte[] macAddr, ushort command, IRcpOutputStream payload)
        {
            fixed (byte* pMac = macAddr)
            {
                // Only RcpOutputStream carries a native stream, so any other IRcpOutputStream
                // makes this cast throw InvalidCastException.
                RCPLibNativeMethods.AutoDetect_setCommand(pMac, command, ((RcpOutputStream)payload).getNative());
            }
        }
        #endregion
    }
}
