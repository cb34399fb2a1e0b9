using System;
using System.Net;

namespace Britetec.Util
{
    /// <summary>
    /// Extracts the host address from a device URL or address string.
    /// </summary>
    public static class IpParser
    {
        /// <summary>
        /// Returns the host of a URL ("rtsp://user:pw@10.0.0.5:554/x" gives "10.0.0.5"), or the text
        /// itself without user, port and path when it is no absolute URL. IPv6 brackets are kept.
        /// </summary>
        public static string getIP(string text)
        {
            if (string.IsNullOrEmpty(text))
                return "";

            string host = text.Trim();
            Uri uri;
            if (host.Contains("://") && Uri.TryCreate(host, UriKind.Absolute, out uri))
                return uri.Host;

            int index = host.IndexOf('/');
            if (index >= 0)
                host = host.Substring(0, index);
            index = host.LastIndexOf('@');
            if (index >= 0)
                host = host.Substring(index + 1);

            // A port follows the last ':' unless the address itself is IPv6.
            IPAddress address;
            if (!host.StartsWith("[") && !IPAddress.TryParse(host, out address))
            {
                index = host.LastIndexOf(':');
                if (index >= 0)
                    host = host.Substring(0, index);
            }
            else if (host.StartsWith("["))
            {
                index = host.IndexOf(']');
                if (index >= 0)
                    host = host.Substring(0, index + 1);
            }
            return host;
        }
    }
}
