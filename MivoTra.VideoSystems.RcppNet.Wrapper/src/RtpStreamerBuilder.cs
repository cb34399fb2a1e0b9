using MivoTra.VideoSystems.RcppNet.Abstractions;

namespace MivoTra.VideoSystems.RcppNet.Wrapper
{
    /// <summary>
    /// Builds a streamer for the URL with the given num; the session id is left at 0.
    /// </summary>
    public class RtpStreamerBuilder : IRtpStreamerBuilder
    {
        private string m_url;
        private ushort m_num;

        public virtual IRtpStreamerBuilder WithUrl(string url)
        {
            m_url = url;
            return this;
        }

        public virtual IRtpStreamerBuilder WithNum(ushort num)
        {
            m_num = num;
            return this;
        }

        public virtual IRtpStreamer Build()
        {
            return new RtpStreamer(m_url, 0, m_num);
        }
    }
}
