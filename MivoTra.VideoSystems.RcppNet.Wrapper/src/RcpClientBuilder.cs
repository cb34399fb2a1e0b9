/*
 * Collects settings for a new RcpClient through chained calls, each checking its own argument.
 * Build then validates them and picks one constructor: from an existing client, with credentials,
 * or from the URL alone. Connect timeout and live-check interval hold -1 until set, and are
 * applied after construction only when set. A failure inside construction disposes any partly
 * built client and is rethrown wrapped in Exception. Build does not reset the fields, so one
 * builder can build again with the same settings.
 */
using System;
using System.Net;
using MivoTra.VideoSystems.RcppNet.Abstractions;

namespace MivoTra.VideoSystems.RcppNet.Wrapper
{
    internal class RcpClientBuilder : IRcpClientBuilder
    {
        private string m_url = null;
        private uint m_sessionId;
        private ushort m_num;
        private NetworkCredential m_credentials = null;
        /// <summary>
        /// -1 means unset. The setters reject negatives, so -1 can only come from here or from
        /// Reset.
        /// </summary>
        private int m_connectTimeout = -1;
        private int m_liveCheckInterval = -1;
        private IRcpClient m_sourceClient = null;

        public static RcpClientBuilder Create() => new RcpClientBuilder();

        public RcpClientBuilder()
        {
            // Reset writes the same values as the field initializers.
            this.Reset();
        }

        public virtual IRcpClientBuilder WithUrl(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                throw new ArgumentException("URL cannot be null or empty", nameof(url));
            }

            this.m_url = url;
            return this;
        }

        /// <summary>
        /// Session id and num are not checked and default to 0.
        /// </summary>
        public virtual IRcpClientBuilder WithSessionId(uint sessionId)
        {
            this.m_sessionId = sessionId;
            return this;
        }

        public virtual IRcpClientBuilder WithNum(ushort num)
        {
            this.m_num = num;
            return this;
        }

        public virtual IRcpClientBuilder WithCredentials(NetworkCredential credentials)
        {
            // Null is accepted and clears any earlier credentials.
            this.m_credentials = credentials;
            return this;
        }

        public virtual IRcpClientBuilder WithConnectTimeout(int timeout)
        {
            if (timeout < 0)
            {
                throw new ArgumentException("Timeout must be non-negative", nameof(timeout));
            }

            this.m_connectTimeout = timeout;
            return this;
        }

        public virtual IRcpClientBuilder WithLiveCheckInterval(int interval)
        {
            if (interval < 0)
            {
                throw new ArgumentException("Interval must be non-negative", nameof(interval));
            }
            
            this.m_liveCheckInterval = interval;
            return this;
        }

        public virtual IRcpClientBuilder FromExistingClient(IRcpClient sourceClient)
        {
            if (sourceClient == null)
            {
                throw new ArgumentNullException(nameof(sourceClient));
            }
            
            // In Build, a source client takes precedence, and the URL and credentials are then
            // ignored.
            this.m_sourceClient = sourceClient;
            return this;
        }

        public virtual IRcpClient Build()
        {
            // Validation errors are thrown before the try block, so they reach the caller
            // unwrapped.
            this.ValidateConfiguration();

            RcpClient client = null;
            try
            {
                if (this.m_sourceClient != null)
                {
                    // Only the concrete RcpClient carries a native pointer. The throw is inside
                    // the try block, so it surfaces wrapped in Exception.
                    var sourceClient = this.m_sourceClient as RcpClient;
                    if (sourceClient == null)
                    {
                        throw new ArgumentException(
                            "Source client must be of type RcpClient", 
                            "sourceClient"
                        );
                    }
                    client = new RcpClient(sourceClient, this.m_sessionId, this.m_num);
                }
                else
                {
                    if (this.m_credentials != null)
                    {
                        client = new RcpClient(
                            this.m_url, 
                            this.m_credentials, 
                            this.m_sessionId, 
                            this.m_num
                        );
                    }
                    else
                    {
                        client = new RcpClient(this.m_url, this.m_sessionId, this.m_num);
                    }
                }
                
                // Applied after construction and only when set. Neither call is made when the
                // value is -1.
                if (this.m_connectTimeout >= 0)
                {
                    client.setConnectTimeout(this.m_connectTimeout);
                }
                
                if (this.m_liveCheckInterval >= 0)
                {
                    client.setLiveCheckInterval(this.m_liveCheckInterval);
                }
                
                return client;
            }
            catch (Exception ex)
            {
                // client is still null if its constructor threw, and then there is nothing to
                // dispose.
                if (client != null)
                {
                    client.Dispose();
                }
                // The original exception becomes InnerException, so callers see every failure here
                // as a plain Exception.
                throw new Exception($"Failed to create RCP client: {ex.Message}", ex);
            }
        }

        private void ValidateConfiguration()
        {
            if (this.m_sourceClient == null)
            {
                if (string.IsNullOrWhiteSpace(this.m_url))
                {
                    throw new ArgumentException(
                        "URL is required when not creating from existing client"
                    );
                }
                
                try
                {
                    // The URL must parse as an absolute URI. For example, "camera" alone throws
                    // UriFormatException, which is rethrown as ArgumentException.
                    _ = new Uri(this.m_url);
                }
                catch (UriFormatException ex)
                {
                    throw new ArgumentException($"Invalid URL format: {ex.Message}", "url");
                }
                
                if (this.m_credentials != null)
                {
                    // Only the user name is checked, so an empty password passes.
                    if (string.IsNullOrEmpty(this.m_credentials.UserName)) {
                        throw new ArgumentException(
                            "Username cannot be empty when credentials are provided"
                        );
                    }
                }
            }
        }

        /// <summary>
        /// Clears all settings back to their defaults.
        /// </summary>
        private void Reset()
        {
            this.m_url = null;
            this.m_sessionId = 0;
            this.m_num = 0;
            this.m_credentials = null;
            this.m_connectTimeout = -1;
            this.m_liveCheckInterval = -1;
            this.m_sourceClient = null;
        }
    }
}
