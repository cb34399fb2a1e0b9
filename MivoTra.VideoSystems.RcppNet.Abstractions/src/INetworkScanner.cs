/*
 * Finds devices on the network and changes them by hardware address. triggerScan starts a scan,
 * optionally with a category, type and ResponseHandler plus an object handed back to it.
 * getDeviceList, getDeviceDetails and the XML and info getters read the results, and
 * releaseDetailBuffers frees the detail buffers.
 */
using System.Net;

namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    public interface INetworkScanner
    {
        void triggerScan(ScanMode mode);
        void triggerScan(ScanMode mode, byte category, byte type, ResponseHandler callback, object callbackPtr);
        IPAddress[] getDeviceList();
        IAutoDetectResponse getDeviceDetails(IPAddress addr);
        IAutoDetectResponse getDeviceDetails(IPAddress addr, int index);
        string getXmlDeviceDetails(IPAddress addr, int index);
        string getDeviceInfo(int index);
        void releaseDetailBuffers();
        void setIpAddress(byte[] macAddr, IPAddress ipAddr, IPAddress mask, IPAddress gateway);
        void setCommand(byte[] macAddr, ushort command, IRcpOutputStream payload);
    }
}
