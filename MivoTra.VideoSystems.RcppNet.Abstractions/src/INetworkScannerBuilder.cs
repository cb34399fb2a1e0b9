/*
 * Produces an INetworkScanner through Build, with nothing to configure first.
 */
namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    public interface INetworkScannerBuilder
    {
        INetworkScanner Build();
    }
}
