/*
 * Header fields of one RCP message; Action and Status are read-only typed views of the raw byte
 * action and int status.
 */
namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    public interface IRcpHeader
    {
        OpCode opCode { get; set; }
        byte action { get; set; }
        int transactionId { get; set; }
        ushort clientId { get; set; }
        ushort num { get; set; }
        uint sessionId { get; set; }
        int status { get; set; }
        MessageAction Action { get; }
        MessageStatus Status { get; }
    }
}
