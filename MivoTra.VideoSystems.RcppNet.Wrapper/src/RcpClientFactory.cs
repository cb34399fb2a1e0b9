/*
 * Turns plain arguments into builder calls. Each overload checks its URL or source client itself,
 * then leaves validation, construction and the wrapping of failures to Build. Every overload gets
 * its builder from the virtual CreateBuilder, so a subclass can supply a different one.
 */
using System;
using System.Net;
using MivoTra.VideoSystems.RcppNet.Abstractions;

namespace MivoTra.VideoSystems.RcppNet.Wrapper
{
    /// <summary>
    /// Factory for creating RCP clients with various configurations
    /// </summary>
    public class RcpClientFactory : IRcpClientFactory
    {
        public virtual IRcpClientBuilder CreateBuilder()
        {
            // A fresh builder on each call, so no settings carry over between clients.
            return new RcpClientBuilder();
        }

        public virtual IRcpClient CreateClient(
            string url, 
            NetworkCredential credentials,
            uint sessionId,
            ushort num,
            int connectTimeout,
            int liveCheckInterval)
        {
            // Throws before any builder exists. The message matches the one from WithUrl.
            if (string.IsNullOrWhiteSpace(url))
            {
                throw new ArgumentException("URL cannot be null or empty", nameof(url));
            }

            var builder = CreateBuilder()
                .WithUrl(url)
                .WithSessionId(sessionId)
                .WithNum(num);

            if (credentials != null)
            {
                builder = builder.WithCredentials(credentials);
            }

            // Example: -1 leaves the timeout unset, 0 applies it, and -5 is also skipped here. So
            // a negative value never reaches WithConnectTimeout's throw.
            if (connectTimeout > -1)
            {
                builder = builder.WithConnectTimeout(connectTimeout);
            }

            if (liveCheckInterval > -1)
            {
                builder = builder.WithLiveCheckInterval(liveCheckInterval);
            }

            return builder.Build();
        }

        public virtual IRcpClient CreateClient(
            string url, 
            NetworkCredential credentials,
            uint sessionId,
            ushort num)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                throw new ArgumentException("URL cannot be null or empty", nameof(url));
            }

            if (credentials == null)
            {
                // Unlike the six-argument overload, this one requires credentials.
                throw new ArgumentNullException(nameof(credentials));
            }

            return CreateBuilder()
                .WithUrl(url)
                .WithCredentials(credentials)
                .WithSessionId(sessionId)
                .WithNum(num)
                .Build();
        }

        public virtual IRcpClient CreateClient(
            string url,
            uint sessionId,
            ushort num)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                throw new ArgumentException("URL cannot be null or empty", nameof(url));
            }

            return CreateBuilder()
                .WithUrl(url)
                .WithSessionId(sessionId)
                .WithNum(num)
                .Build();
        }

        public virtual IRcpClient CreateClient(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                throw new ArgumentException("URL cannot be null or empty", nameof(url));
            }

            // Session id and num stay 0, and no credentials are set.
            return CreateBuilder()
                .WithUrl(url)
                .Build();
        }

        public virtual IRcpClient CreateClientFromExisting(
            IRcpClient sourceClient,
            uint sessionId,
            ushort num)
        {
            if (sourceClient == null)
            {
                throw new ArgumentNullException(nameof(sourceClient));
            }

            // Neither a URL nor credentials are needed, because Build constructs from the source's
            // native client.
            return CreateBuilder()
                .FromExistingClient(sourceClient)
                .WithSessionId(sessionId)
                .WithNum(num)
                .Build();
        }
    }
}
