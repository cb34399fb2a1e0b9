namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    /// <summary>
    /// Receives the answer to a request, or a message the client subscribed to.
    /// </summary>
    public delegate void ResponseHandler(object obj, IRcpHeader hdr, IRcpInputStream payload);

    /// <summary>
    /// Receives the packets of a video connection.
    /// </summary>
    public delegate void RtpHandler(object obj, RtpPayloadType type, IRcpInputStream payload);
}
