using System.Security.Cryptography.X509Certificates;

namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    /// <summary>
    /// Options for obtaining information about the overall underlying RCP+ framework
    /// </summary>
    public enum SystemInfo
    {
        /// <summary>
        /// Returns the number of currently active client instances. If the value is 0,
        /// it is recommended to call Framework.Dispose to free some resources
        /// </summary>
        RcpClientCount = 0,
        /// <summary>
        /// Returns the number of currently existing connections
        /// </summary>
        ActiveConnectionCount = 1,
        /// <summary>
        /// Returns the number of existing timer threads. This has no practical meaning
        /// for the programmer and just serves as information.
        /// </summary>
        TimerCount = 2,
        /// <summary>
        /// The number of packets processed so far
        /// </summary>
        RcpPacketCount = 3,
        /// <summary>
        /// Current timestamp, in milliseconds since programm start
        /// </summary>
        Timestamp = 4,
        /// <summary>
        /// Potential security warning. Important especially for mono users because of the mono bug
        /// https://github.com/mono/mono/issues/14387
        /// </summary>
        SecurityWarning = 5,
    };
}
