/*
 * Concrete wrapper exception that always carries the message "Unknown error occurred" and reports
 * MessageStatus.UnknownError as its ErrorCode.
 */
namespace MivoTra.VideoSystems.RcppNet.Wrapper
{
    public class RcpException : MivoTra.VideoSystems.RcppNet.Abstractions.RcpException
    {
        public RcpException() : base("Unknown error occurred")
        { }

        public override MivoTra.VideoSystems.RcppNet.Abstractions.MessageStatus ErrorCode => MivoTra.VideoSystems.RcppNet.Abstractions.MessageStatus.UnknownError;
    }
}
