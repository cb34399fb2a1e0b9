namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    // Warning: The numbering must match libirc values
    public enum ClientInfo
    {
        /// <summary>
        /// The values are passed to the native library as they stand, so renumbering breaks
        /// lookups.
        /// </summary>
        ConnectionStatus = 0,
        ProtocolVersion = 1,
        CertificateInfo = 2
    }
}
