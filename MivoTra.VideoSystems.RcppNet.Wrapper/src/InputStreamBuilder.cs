/*
 * Collects a byte array and turns it into a new native-backed RcpInputStream on each Build call.
 */
using MivoTra.VideoSystems.RcppNet.Abstractions;

namespace MivoTra.VideoSystems.RcppNet.Wrapper
{
    public class InputStreamBuilder : IRcpInputStreamBuilder
    {
        private byte[] m_buffer;
        public virtual IRcpInputStreamBuilder WithBuffer(byte[] buffer)
        {
            m_buffer = buffer;
            return this;
        }

        /// <summary>
        /// The buffer's bytes are copied into the native stream, so later changes to the array do
        /// not reach it; with no buffer set, Build returns an empty stream.
        /// </summary>
        public virtual IRcpInputStream Build()
        {
            var tmp = m_buffer;
            if (tmp != null)
            {
                return new RcpInputStream(tmp);
            }

            return new RcpInputStream();
        }        
    }
}
