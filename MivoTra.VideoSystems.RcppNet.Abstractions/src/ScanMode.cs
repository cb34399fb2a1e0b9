using System;

namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    /// <summary>
    /// Mode of interface search
    /// </summary>
    [Flags]
    public enum ScanMode
    {
        /// <summary>
        /// Report intermediate details during scan, invokes callback in case of collision requests
        /// </summary>
        ReportDetails = 1 << 0,
        /// <summary>
        /// Keeps descriptions of interfaces
        /// </summary>
        KeepDetails = 1 << 1,
        /// <summary>
        /// Keeps the complete XML documents of interfaces in description
        /// </summary>
        KeepXmlDetails = 1 << 2,
        /// <summary>
        /// Switch to multicast blocking mode for interface search instead of the default broadcast
        /// </summary>
        UseMulticast = 1 << 3,
        /// <summary>
        /// Defines whether our IP or the one of the connection peer appears in the reply host header.
        /// True means ours
        /// </summary>
        OwnResponsePort = 1 << 4,
        /// <summary>
        /// If true the interfaces are reopened and rescanned. This makes sense if recently new
        /// interfaces were attached.
        /// </summary>
        ReopenInterfaces = 1 << 5,
        /// <summary>
        /// (experimental) defines whether IPv6 will be used instead of IPv4
        /// </summary>
        UseIPv6 = 1 << 6
    };
}
