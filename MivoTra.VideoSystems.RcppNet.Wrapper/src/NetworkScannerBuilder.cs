/*
 * Builds a fresh NetworkScannerInternal on each call, separate from the shared instance behind the
 * static NetworkScanner.
 */
using MivoTra.VideoSystems.RcppNet.Abstractions;

namespace MivoTra.VideoSystems.RcppNet.Wrapper
{
    public class NetworkScannerBuilder : INetworkScannerBuilder
    {
        public virtual INetworkScanner Build()
        {
            return new NetworkScannerInternal();
        }
    }
}
