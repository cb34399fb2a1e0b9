/*
 * Exception types for RCP failures, one subclass per error status, each fixing ErrorCode to a
 * MessageStatus value. The abstract base supplies Details from Message. Every subclass has a
 * parameterless constructor with a default message, one taking a custom message, and one that also
 * wraps an inner exception. Callers can catch RcpException or IRcpException and branch on
 * ErrorCode, or catch a specific subclass.
 */
using System;

namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    /// <summary>
    /// The class is abstract and its constructors are protected, so only the status-specific
    /// subclasses can be created and thrown.
    /// </summary>
    public abstract class RcpException : Exception, IRcpException
    {
        /// <summary>
        /// The parameterless constructor leaves Message at the Exception default, whereas every
        /// subclass passes its own text.
        /// </summary>
        protected RcpException()
        {
        }

        protected RcpException(string message) : base(message)
        {
        }

        protected RcpException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// It is get-only with no initializer, so unless overridden it yields
        /// default(MessageStatus), which is Success (0). Every subclass here overrides it, so no
        /// thrown subclass reports Success.
        /// </summary>
        public virtual MessageStatus ErrorCode { get; }

        /// <summary>
        /// This is virtual and returns the same text as Message by default, so a subclass can give
        /// richer details without changing Message.
        /// </summary>
        public virtual string Details => Message;
    }

    // List of possible errors that can be reported
    // by the RCP+ interface

    // Errors that are generated internally are not part of the RCP+ specification and have a value
    // greater than 256

    public class UnknownErrorException : RcpException
    {
        /// <summary>
        /// Maps to 0xff (UnknownError), the top of the one-byte status range, for failures that fit
        /// no more specific code.
        /// </summary>
        public UnknownErrorException() : base("Unknown error occurred")
        {
        }

        public UnknownErrorException(string message) : base(message)
        {
        }

        public UnknownErrorException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// This override is expression-bodied: it is evaluated on each read and never stored, so
        /// ErrorCode cannot change after construction.
        /// </summary>
        public override MessageStatus ErrorCode => MessageStatus.UnknownError;
    }

    /// <summary>
    /// Reports status 0x10; the default text mentions version 3, and a custom message can name the
    /// version actually seen.
    /// </summary>
    public class InvalidVersionException : RcpException
    {
        public InvalidVersionException() : base("Invalid RCP+ version (other than 3)")
        {
        }

        public InvalidVersionException(string message) : base(message)
        {
        }

        public InvalidVersionException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.InvalidVersion;
    }

    /// <summary>
    /// Maps to 0x20, a device-side status below 0x100.
    /// </summary>
    public class NotRegisteredException : RcpException
    {
        public NotRegisteredException() : base("Request is rejected due to missing registration")
        {
        }

        public NotRegisteredException(string message) : base(message)
        {
        }

        public NotRegisteredException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.NotRegistered;
    }

    /// <summary>
    /// ErrorCode is 0x21, directly after NotRegisteredException's 0x20.
    /// </summary>
    public class InvalidClientIdException : RcpException
    {
        public InvalidClientIdException() : base("An invalid client ID is passed")
        {
        }

        public InvalidClientIdException(string message) : base(message)
        {
        }

        public InvalidClientIdException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.InvalidClientId;
    }

    /// <summary>
    /// Reports InvalidDatatType (0x60), the same code as InvalidDataTypeException below, so
    /// ErrorCode alone cannot tell the two apart; only the exception type can.
    /// </summary>
    public class InvalidDatatTypeException : RcpException
    {
        public InvalidDatatTypeException() : base(
            "Provided data type does not match the data type of the command.")
        {
        }

        public InvalidDatatTypeException(string message) : base(message)
        {
        }

        public InvalidDatatTypeException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.InvalidDatatType;
    }

    /// <summary>
    /// Maps to 0x30, so a switch over ErrorCode reaches this case through
    /// MessageStatus.InvalidMethod.
    /// </summary>
    public class InvalidMethodException : RcpException
    {
        public InvalidMethodException() : base("Invalid method")
        {
        }

        public InvalidMethodException(string message) : base(message)
        {
        }

        public InvalidMethodException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.InvalidMethod;
    }

    /// <summary>
    /// ErrorCode 0x40: by its default text the OpCode itself is unsupported, as opposed to 0x90 for
    /// an unsupported read.
    /// </summary>
    public class InvalidCmdException : RcpException
    {
        public InvalidCmdException() : base("The operation code is not supported")
        {
        }

        public InvalidCmdException(string message) : base(message)
        {
        }

        public InvalidCmdException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.InvalidCmd;
    }

    /// <summary>
    /// Maps to 0x50. The default text is terse, and Details returns Message, so pass a message
    /// naming the failing access to get useful details.
    /// </summary>
    public class InvalidAccessTypeException : RcpException
    {
        public InvalidAccessTypeException() : base("Invalid access type")
        {
        }

        public InvalidAccessTypeException(string message) : base(message)
        {
        }

        public InvalidAccessTypeException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.InvalidAccessType;
    }

    /// <summary>
    /// This is the second class mapped to 0x60. Code switching on ErrorCode treats it exactly like
    /// InvalidDatatTypeException, so catch by type if the two must be handled differently.
    /// </summary>
    public class InvalidDataTypeException : RcpException
    {
        public InvalidDataTypeException() : base(
            "The passed operation code doesn't support the given data type")
        {
        }

        public InvalidDataTypeException(string message) : base(message)
        {
        }

        public InvalidDataTypeException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.InvalidDatatType;
    }

    /// <summary>
    /// ErrorCode 0x70 is the write-side counterpart of ReadNotSupportedException at 0x90; both
    /// default texts refer to the operation code.
    /// </summary>
    public class WriteErrorException : RcpException
    {
        public WriteErrorException() : base("Write operation not supported for the operation code")
        {
        }

        public WriteErrorException(string message) : base(message)
        {
        }

        public WriteErrorException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.WriteError;
    }

    /// <summary>
    /// Maps to 0x80; the two-argument constructor can carry the underlying failure as
    /// InnerException while ErrorCode stays PacketSizeError.
    /// </summary>
    public class PacketSizeErrorException : RcpException
    {
        public PacketSizeErrorException() : base("Unexpected packet size")
        {
        }

        public PacketSizeErrorException(string message) : base(message)
        {
        }

        public PacketSizeErrorException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.PacketSizeError;
    }

    /// <summary>
    /// ErrorCode is 0x90, matching the ReadNotSupported member name.
    /// </summary>
    public class ReadNotSupportedException : RcpException
    {
        public ReadNotSupportedException() : base("Read operation not supported for this operation code")
        {
        }

        public ReadNotSupportedException(string message) : base(message)
        {
        }

        public ReadNotSupportedException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.ReadNotSupported;
    }

    /// <summary>
    /// Maps to 0xa0, inside the one-byte range of device-reported statuses.
    /// </summary>
    public class InvalidAuthorizationLevelException : RcpException
    {
        public InvalidAuthorizationLevelException() : base(
            "The requested operation needs a higher authorization level")
        {
        }

        public InvalidAuthorizationLevelException(string message) : base(message)
        {
        }

        public InvalidAuthorizationLevelException(string message, Exception innerException) : base(message,
            innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.InvalidAuthorizationLevel;
    }

    /// <summary>
    /// ErrorCode 0xb0 (InvalidSessionId).
    /// </summary>
    public class InvalidSessionIdException : RcpException
    {
        public InvalidSessionIdException() : base("The session ID is unknown to the client")
        {
        }

        public InvalidSessionIdException(string message) : base(message)
        {
        }

        public InvalidSessionIdException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.InvalidSessionId;
    }

    /// <summary>
    /// Maps to 0xc0; unlike most statuses here, its default text invites the caller to repeat the
    /// request later.
    /// </summary>
    public class RetryLaterException : RcpException
    {
        public RetryLaterException() : base("The device is busy, retry later")
        {
        }

        public RetryLaterException(string message) : base(message)
        {
        }

        public RetryLaterException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.RetryLater;
    }

    /// <summary>
    /// Maps to 0xf0, the highest specific device status below UnknownError's 0xff. The default text
    /// mentions extra information in the next byte, but this class has no field for it, so put it
    /// in the message when needed.
    /// </summary>
    public class CommandSpecificException : RcpException
    {
        public CommandSpecificException() : base(
            "A command specific error with additional appended information in the next byte")
        {
        }

        public CommandSpecificException(string message) : base(message)
        {
        }

        public CommandSpecificException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.CommandSpecific;
    }

    /// <summary>
    /// This is the first code above 256, 0x101. Its default text refers to the timeout, which every
    /// sendRequest overload takes as its first argument.
    /// </summary>
    public class ResponseTimeoutException : RcpException
    {
        public ResponseTimeoutException() : base("The response wasn't received within the specified timeout")
        {
        }

        public ResponseTimeoutException(string message) : base(message)
        {
        }

        public ResponseTimeoutException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.ResponseTimeout;
    }

    /// <summary>
    /// Maps to 0x102; its default text ties it to unmarshalling, the work IUnmarshaller.Unmarshal
    /// does over an IRcpInputStream.
    /// </summary>
    public class BadParameterException : RcpException
    {
        public BadParameterException() : base("An error occurred during unmarshalling of the parameters")
        {
        }

        public BadParameterException(string message) : base(message)
        {
        }

        public BadParameterException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.BadParameter;
    }

    /// <summary>
    /// ErrorCode 0x103 is an internal code, distinct from NotRegisteredException's device status
    /// 0x20.
    /// </summary>
    public class RegistrationFailedException : RcpException
    {
        public RegistrationFailedException() : base("The registration to the client failed")
        {
        }

        public RegistrationFailedException(string message) : base(message)
        {
        }

        public RegistrationFailedException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.RegistrationFailed;
    }

    /// <summary>
    /// Maps to 0x104; the default text concerns the URL, the string passed to CreateClient or
    /// WithUrl.
    /// </summary>
    public class InvalidAddressException : RcpException
    {
        public InvalidAddressException() : base("The passed URL is invalid")
        {
        }

        public InvalidAddressException(string message) : base(message)
        {
        }

        public InvalidAddressException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.InvalidAddress;
    }

    /// <summary>
    /// ErrorCode 0x105; its default text concerns internal tables rather than the URL format that
    /// InvalidAddressException at 0x104 covers.
    /// </summary>
    public class AddressNotFoundException : RcpException
    {
        public AddressNotFoundException() : base("The address could not be found in internal tables")
        {
        }

        public AddressNotFoundException(string message) : base(message)
        {
        }

        public AddressNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.AddressNotFound;
    }

    /// <summary>
    /// Maps to 0x106; the packets it concerns relate to MessageAction.Extension, value 0x80.
    /// </summary>
    public class ExtensionMismatchException : RcpException
    {
        public ExtensionMismatchException() : base("Mismatching extension packets received")
        {
        }

        public ExtensionMismatchException(string message) : base(message)
        {
        }

        public ExtensionMismatchException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.ExtensionMismatch;
    }

    /// <summary>
    /// ErrorCode 0x107 covers a reset by the remote side, as opposed to ConnectionErrorException at
    /// 0x108 for socket setup.
    /// </summary>
    public class ConnectionResetException : RcpException
    {
        public ConnectionResetException() : base("The connection has been reset by the remote device")
        {
        }

        public ConnectionResetException(string message) : base(message)
        {
        }

        public ConnectionResetException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.ConnectionReset;
    }

    /// <summary>
    /// Maps to 0x108, a code separate from SocketErrorException at 0x131 even though both default
    /// texts mention sockets.
    /// </summary>
    public class ConnectionErrorException : RcpException
    {
        public ConnectionErrorException() : base("Error setting up socket")
        {
        }

        public ConnectionErrorException(string message) : base(message)
        {
        }

        public ConnectionErrorException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.ConnectionError;
    }

    /// <summary>
    /// ErrorCode 0x109; per its default text, a synchronous method called from inside an RCP+
    /// callback fails with this exception.
    /// </summary>
    public class WouldBlockException : RcpException
    {
        public WouldBlockException()
            : base("Internal error generated when calling sync method from RCP+ callback")
        {
        }

        public WouldBlockException(string message) : base(message)
        {
        }

        public WouldBlockException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.WouldBlock;
    }

    /// <summary>
    /// Maps to 0x110, the first code after the unassigned 0x10A to 0x10F; the default text covers a
    /// single certificate or a whole chain.
    /// </summary>
    public class CertificateValidationFailedException : RcpException
    {
        public CertificateValidationFailedException() : base(
            "The client could not verify the validity of the certificate or certificate chain")
        {
        }

        public CertificateValidationFailedException(string message) : base(message)
        {
        }

        public CertificateValidationFailedException(string message, Exception innerException) : base(message,
            innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.CertificateValidationFailed;
    }

    /// <summary>
    /// ErrorCode 0x111 (ProxyError).
    /// </summary>
    public class ProxyErrorException : RcpException
    {
        public ProxyErrorException() : base("The proxy rejected the connection")
        {
        }

        public ProxyErrorException(string message) : base(message)
        {
        }

        public ProxyErrorException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.ProxyError;
    }

    /// <summary>
    /// Maps to 0x131, which shares the 0x13x block with TptkMismatchException.
    /// </summary>
    public class SocketErrorException : RcpException
    {
        public SocketErrorException() : base("Socket error")
        {
        }

        public SocketErrorException(string message) : base(message)
        {
        }

        public SocketErrorException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.SocketError;
    }

    /// <summary>
    /// ErrorCode 0x132, next to SocketErrorException's 0x131.
    /// </summary>
    public class TptkMismatchException : RcpException
    {
        public TptkMismatchException() : base("TPTK mismatch")
        {
        }

        public TptkMismatchException(string message) : base(message)
        {
        }

        public TptkMismatchException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.TPTK_Mismatch;
    }

    /// <summary>
    /// The TLS group starts here: this class and the next four map in order to 0x140 through 0x144.
    /// </summary>
    public class TlsHandshakeException : RcpException
    {
        public TlsHandshakeException() : base("TLS handshake error")
        {
        }

        public TlsHandshakeException(string message) : base(message)
        {
        }

        public TlsHandshakeException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.TLS_Handshake;
    }

    /// <summary>
    /// Maps to 0x141; the enum member is spelled TLS_Temporarykey with a lowercase k.
    /// </summary>
    public class TlsTemporaryKeyException : RcpException
    {
        public TlsTemporaryKeyException() : base("TLS temporary key error")
        {
        }

        public TlsTemporaryKeyException(string message) : base(message)
        {
        }

        public TlsTemporaryKeyException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.TLS_Temporarykey;
    }

    /// <summary>
    /// ErrorCode 0x142, for a handshake where the two sides share no cipher spec.
    /// </summary>
    public class TlsNoCommonCipherSpecException : RcpException
    {
        public TlsNoCommonCipherSpecException() : base("TLS no common cipher spec")
        {
        }

        public TlsNoCommonCipherSpecException(string message) : base(message)
        {
        }

        public TlsNoCommonCipherSpecException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.TLS_NoCommonCipherSpec;
    }

    /// <summary>
    /// Maps to 0x143; unlike the other classes, its name lacks the Exception suffix, so catch
    /// blocks must use TlsClientCertNotFound.
    /// </summary>
    public class TlsClientCertNotFound : RcpException
    {
        public TlsClientCertNotFound() : base("TLS client certificate not found")
        {
        }

        public TlsClientCertNotFound(string message) : base(message)
        {
        }

        public TlsClientCertNotFound(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.TLS_ClientCertNotFound;
    }

    /// <summary>
    /// Maps to 0x144, the last TLS code and the highest ErrorCode of all the classes here.
    /// </summary>
    public class TlsInvalidClientCertException : RcpException
    {
        public TlsInvalidClientCertException() : base("TLS invalid client certificate")
        {
        }

        public TlsInvalidClientCertException(string message) : base(message)
        {
        }

        public TlsInvalidClientCertException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override MessageStatus ErrorCode => MessageStatus.TLS_InvalidClientCert;
    }
}
