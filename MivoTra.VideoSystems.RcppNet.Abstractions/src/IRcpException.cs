/*
 * Exposes an error's MessageStatus code and detail text; RcpException implements it.
 */
namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    public interface IRcpException
    {
        MessageStatus ErrorCode { get; }
        string Details { get; }
    }
}
