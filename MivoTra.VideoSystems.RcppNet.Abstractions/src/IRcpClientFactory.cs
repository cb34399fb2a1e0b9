/*
 * Creates IRcpClient instances from a URL, with optional credentials, session id and num, or from
 * an existing client; CreateBuilder sets the same up step by step.
 */
using System.Net;

namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    public interface IRcpClientFactory
    {
        IRcpClientBuilder CreateBuilder();
        IRcpClient CreateClient(string url);
        IRcpClient CreateClient(string url, uint sessionId, ushort num);
        IRcpClient CreateClient(string url, NetworkCredential credentials, uint sessionId, ushort num);

        /// <summary>
        /// A four-argument call binds to the overload above, because C# prefers the candidate that
        /// needs no default values; here both timings default to -1.
        /// </summary>
        IRcpClient CreateClient(string url, NetworkCredential credentials, uint sessionId, ushort num,
            int connectTimeout = -1, int liveCheckInterval = -1);

        IRcpClient CreateClientFromExisting(IRcpClient sourceClient, uint sessionId, ushort num);
    }
}
