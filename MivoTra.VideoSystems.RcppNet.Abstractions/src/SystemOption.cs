using System.Linq;

namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    /// <summary>
    /// Note that a change of any of these options do not affect existing connections but only
    /// new connections!
    /// </summary>
    public enum SystemOption
    {
        /// <summary>
        /// The minimum TLS version, default is TLS 1.2. Can be 1.0,1.1,1.2 or 1.3
        /// </summary>
        MinTLS = 1,
        /// <summary>
        /// Defines the application layer protocol that will be reported to the peer during
        /// handshake. Some cameras report &quot;rtsp&quot; but it should usually
        /// be http/1.1 for plain Http non-secured and h2 (HTTP/2) when using HTTPS.
        /// If you need to change this please consider the app to be responsible.  In doubt
        /// leave it as it is set by default.
        /// </summary>
        ALPN = 2,
        /// <summary>
        /// The maximum possible chunk size that can be obtained in one buffer. This can be
        /// smaller than the environment reports. The default is 1MB. The Rcp layer memory usage
        /// is more or less twice as big as this value. As we are single-thread, you will probably
        /// not want to use extensively large values. Instead it is recommended to have at least 200 KB
        /// to be used to start off with.
        /// </summary>
        HttpChunkSize = 3,
        /// <summary>
        /// When downloading chunked amount of files it makes sense to define a state machine in file transfer much as it is
        /// done by the http or https layer itself. Usually this already reduces some caches that are needed.
        /// Nevertheless it might be possible that amounts of packets are already received and we still did
        /// not allow another Tick. Thus we increase the chunk size to some limit so that no packet must be dropped due to
        /// overloaded buffers. The drawback is that this increases the problem again a requires that the user does not produce races
        /// by sending further requests before. Thus this optimization is switched off by default. You might think of sth like RTSP ANNOUNCE in the feature,
        /// currently it is only a switch that does not have a replacement in case of memory shortage
        /// </summary>
        HttpFlowControl = 4,
        /// <summary>
        /// Desperate flag to bugfix wrong certificate has been accepted earlier. Not published as fix due to
        /// reliability issues of negative caching (since it forces us to do resets, too).
        /// A general rule is to do resets of the framework not too often.
        /// One additional remark. If clearing caches does not solve issues it is very likely that your platform
        /// is wrong. Feel free to contact us then.
        /// </summary>
        ClearTlsCaches = 5,
        /// <summary>
        /// By default you aren't allowed to send user or password as plain string.
        /// You are required to call Utilities.PlainTextToSecureString to apply constant obfuscation.
        /// If you set this parameter to 1 plain string will be accepted, too, even though *never* do this in your
        /// final product if avoidable
        /// </summary>
        AllowPlainPasswords = 6,
        /// <summary>
        /// Defines the usage of certificates. The direct way is to directly set the credentials
        /// via Rcp.SetCertificateCredentials. The indirect way is to use the system/platform settings.
        /// On Windows this is the system store, on Mono the certificate bundle stored mostly in Cert/... and
        /// platform specific. This needs a framework recompile. What you should NOT do is to disable the certificate check.
        /// Over 13 abstraction layers there are 5 which are about SSL and 3 of them are about certificate verification.
        /// Even though it is not a trust system, still the same problem (apparently) exists.
        /// Kindly ask if you plan to disable it and show good reason why to use the platform trust system is not an option for you.
        /// </summary>
        CertificateUsage = 7,
        /// <summary>
        /// HTTP proxy. Set empty string to switch off again.
        /// The server name without http:// or not, e.g. &quot;webproxy.example&quot;.
        /// If a port is required be bewhare to use std::stringstream with std::endl.
        /// After having set SetSystemOption(RCPSYSOPT_HTTP_PROXY, proxyName.str().c_str());
        /// Alternatively on Mono you can switch off the system settings with Debugging.SetMonoToIgnoreProxy()
        /// and call RcpDisposeAsync. (Might require later versions of Mono)
        /// </summary>
        HttpProxy = 8,
        /// <summary>
        /// The exclusion list is a semicolon delimited list of hosts of any type (system name,
        /// fully qualified domain name, or IP address) how are excluded from proxy usage
        /// (that means an HTTP call is directly attempted to them).
        /// The length of the list is limited to 500 to be sure of enough heap for the other platform tasks.
        /// </summary>
        HttpProxyException = 9,
        /// <summary>
        /// Sets the directory where the logfiles are stored. The default is empty that means
        /// the logging files are written to the working directory of the application or the bin folder of the framework.
        /// </summary>
        LoggingDirectory = 10,
        /// <summary>
        /// Set number of log types that are considered worth logging.
        /// Minimum 1, maximum is SystemInfoValues::GetLogTypesCount().
        /// Reducing the number does not harm the performance significantly is IR mode (Release)
        /// If you want to reduce the size of debug strings in the framework instead it is recommended to adjust
        /// INCLUDE_STRINGS_IN_DEBUG in the framework itself
        /// </summary>
        SetLoggingFilter = 11,
        /// <summary>
        /// Sets the maximum time (in seconds) a log file is stored.
        /// The default is 7 days (60x60x24x7).
        /// </summary>
        SetLoggingRetentionTime = 12,
        /// <summary>
        /// Sets the multicast  Time to Live (TTL) for UDP multicast requests.
        /// How far should UDP multicast requests spread in the network in hops.
        /// Only important for discovery. 255 is max for TTL
        /// </summary>
        MulticastTTL = 13
    };
}
