/*
 * Status codes of RCP messages, read typed through IRcpHeader.Status and reported as ErrorCode by
 * each RcpException. Values up to 0xff are the RCP_STATUS codes of a single status byte. Codes
 * from 0x101 on cannot come from that byte. Codes from 10000 on offset HTTP status codes.
 */
namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    /// <summary>
    /// With no explicit underlying type the enum is int, which is why 0x101 and 10200 fit; a
    /// byte-based enum could not hold them.
    /// </summary>
    public enum MessageStatus
    {
        /// <summary>
        /// Success is 0, which is also default(MessageStatus), so an unset status reads as Success.
        /// </summary>
        Success = 0x00, // RCP_STATUS_SUCCESS
        InvalidVersion = 0x10, // RCP_STATUS_INVALID_VERSION
        NotRegistered = 0x20, // RCP_STATUS_NOT_REGISTERED
        InvalidClientId = 0x21, // RCP_STATUS_INVALID_CLIENT_ID
        InvalidMethod = 0x30, // RCP_STATUS_INVALID_METHOD
        InvalidCmd = 0x40, // RCP_STATUS_INVALID_CMD
        InvalidAccessType = 0x50, // RCP_STATUS_INVALID_ACCESS_TYPE
        InvalidDatatType = 0x60, // RCP_STATUS_INVALID_DATATYPE
        WriteError = 0x70, // RCP_STATUS_WRITE_ERROR
        PacketSizeError = 0x80, // RCP_STATUS_PACKET_SIZE_ERROR
        ReadNotSupported = 0x90, // RCP_STATUS_READ_REQUIRES
        InvalidAuthorizationLevel = 0xa0, // RCP_STATUS_INVALID_AUTHORISATION_LEVEL
        InvalidSessionId = 0xb0, // RCP_STATUS_INVALID_SESSION_ID
        RetryLater = 0xc0, // RCP_STATUS_RETRY_LATER
        CommandSpecific = 0xf0, // RCP_STATUS_COMMAND_SPECIFIC
        UnknownError = 0xff, // RCP_STATUS_UNKNOWN_ERROR
        /// <summary>
        /// This is the first code past the one-byte range, since 0x101 exceeds 0xff.
        /// </summary>
        ResponseTimeout = 0x101, // RCP_STATUS_TIMEOUT
        BadParameter = 0x102, // RCP_STATUS_BAD_PARAMETER
        RegistrationFailed = 0x103, // RCP_STATUS_REGISTRATION_FAILED
        InvalidAddress = 0x104, // RCP_STATUS_INVALID_ADDRESS
        AddressNotFound = 0x105, // RCP_STATUS_ADDRESS_NOT_FOUND
        ExtensionMismatch = 0x106, // RCP_STATUS_EXTENSION_MISMATCH
        ConnectionReset = 0x107, // RCP_STATUS_CONNECTION_RESET
        ConnectionError = 0x108, // RCP_STATUS_CONNECTION_ERROR
        WouldBlock = 0x109, // RCP_STATUS_WOULD_BLOCK
        /// <summary>
        /// Numbering jumps from 0x109 to 0x110, so 0x10A through 0x10F are unassigned; a new code
        /// must not reuse an assigned value.
        /// </summary>
        CertificateValidationFailed = 0x110, // RCP_STATUS_CERT_VALIDATION_ERROR
        ProxyError = 0x111, // RCP_STATUS_PROXY_ERROR
        /// <summary>
        /// The I_ entries form their own block from 0x121 to 0x126.
        /// </summary>
        I_SessionEnd = 0x121, // RCP_STATUS_I_MSG_SESSION_END
        I_ApplicationDisconnect = 0x122, // RCP_STATUS_I_MSG_APPLICATION_DISCONNECT
        I_ConnectionRelease = 0x123, // RCP_STATUS_I_MSG_CONNECTION_RELEASE
        I_SessionTimeout = 0x124, // RCP_STATUS_I_MSG_SESSION_TIMEOUT
        I_ConnectionSuspend = 0x125, // RCP_STATUS_I_MSG_CONNECTION_SUSPEND
        I_ConnectionHttpClose = 0x126, // RCP_STATUS_I_MSG_CONNECTION_HTTP_CLOSE
        SocketError = 0x131, // RCP_STATUS_SOCKET_ERROR
        TPTK_Mismatch = 0x132, // RCP_STATUS_TPTK_MISMATCH
        TLS_Handshake = 0x140, // RCP_STATUS_TLS_HANDSHAKE
        TLS_Temporarykey = 0x141, // RCP_STATUS_TLS_TEMPORARYKEY
        TLS_NoCommonCipherSpec = 0x142, // RCP_STATUS_TLS_NO_COMMON_CIPHER_SPEC
        TLS_ClientCertNotFound = 0x143, // RCP_STATUS_TLS_CLIENT_CERT_NOT_FOUND
        TLS_InvalidClientCert = 0x144, // RCP_STATUS_TLS_INVALID_CLIENT_CERT
        HTTP_StatusCodeBase = 10000, // RCP_STATUS_HTTP_STATUSCODE_BASE
        /// <summary>
        /// 10200 is HTTP_StatusCodeBase 10000 plus 200, the HTTP OK status.
        /// </summary>
        HTTP_StatusOK = 10200 // RCP_STATUS_HTTP_200_OK
    }
}
