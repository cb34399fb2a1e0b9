using MivoTra.VideoSystems.RcppNet.Abstractions;

namespace MivoTra.VideoSystems.RcppNet.Wrapper
{
    class NetworkScannerInternal : INetworkScanner
    {
        #region Trigger/Discover
        /// <summary>
        /// Scans with category 0xFF, type 0 and no callback. Results are collected for later reads
        /// through getDeviceList.
        /// </summary>
        public virtual unsafe void triggerScan(ScanMode mode)
        {
            RCPLibNativeMethods.AutoDetect_triggerScan((int)mode, 0xFF, 0, null, null);
        }

        public virtual void releaseDetailBuffers()
        {
            RCPLibNativeMethods.AutoDetect_releaseDetailBuffers();
        }
        #endregion
    }
}
