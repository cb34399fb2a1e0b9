/*
 * Fluent builder: each With method returns the builder, so calls chain, and Build produces the
 * IRcpClient. FromExistingClient takes an already built client as the source.
 */
using System.Net;

namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    public interface IRcpClientBuilder
    {
        IRcpClientBuilder WithUrl(string url);
        IRcpClientBuilder WithSessionId(uint sessionId);
        IRcpClientBuilder WithNum(ushort num);
        IRcpClientBuilder WithCredentials(NetworkCredential credentials);
        IRcpClientBuilder WithConnectTimeout(int timeout);
        IRcpClientBuilder WithLiveCheckInterval(int interval);
        IRcpClientBuilder FromExistingClient(IRcpClient sourceClient);
        IRcpClient Build();
    }
}
