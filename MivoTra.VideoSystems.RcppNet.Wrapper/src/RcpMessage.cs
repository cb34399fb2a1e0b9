/*
 * Declares the two delegate shapes that users supply for RCP responses and RTP packets, each
 * receiving the user object and a payload stream.
 */
using MivoTra.VideoSystems.RcppNet.Abstractions;

namespace MivoTra.VideoSystems.RcppNet.Wrapper
{
	public delegate void RcpCallback(object @object, RcpHeader hdr, RcpInputStream payload);
}

namespace MivoTra.VideoSystems.RcppNet.Wrapper
{
	public delegate void RtpCallback(object @object, RtpPayloadType payloadType, RcpInputStream payload);
}
