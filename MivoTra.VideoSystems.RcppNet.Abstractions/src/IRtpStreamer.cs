/*
 * An IRcpClient that also opens media streams. connectVideo takes ConnectFlags, a coder byte and
 * ConnectChannels for each direction, and reports through a ResponseHandler. Receiver callbacks
 * get a long id for unsubscribing later.
 */
namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    public interface IRtpStreamer : IRcpClient
    {
        void connectVideo(int timeout, ConnectFlags flags, byte coder,
            ConnectChannels transmitChannels, ConnectChannels receiveChannels,
            ResponseHandler callback, object obj);

        void setVideoTimeout(int timeout);
        void disconnectVideo();

        long subscribeReceiverCallback(RtpHandler callback, object callbackPtr, bool raw);
        void unsubscribeReceiverCallback(long id);
    }

    public interface IRtpStreamerBuilder
    {
        IRtpStreamerBuilder WithUrl(string url);
        IRtpStreamerBuilder WithNum(ushort num);
        IRtpStreamer Build();
    }
}
