/*
 * Prepares one typed value as an RcpOutputStream. Each WithValue call writes its value into a new
 * stream and replaces the one held before, so only the last call counts.
 */
using System;
using MivoTra.VideoSystems.RcppNet.Abstractions;

namespace MivoTra.VideoSystems.RcppNet.Wrapper
{
    public class OutputStreamBuilder : IRcpOutputStreamBuilder
    {
        private RcpOutputStream m_stream;
        public virtual IRcpOutputStreamBuilder WithValue(string value)
        {
            m_stream = new RcpString(value);
            return this;
        }

        /// <summary>
        /// A UInt32 goes through RcpULong and writeULong; an int argument picks the RcpInt overload
        /// instead.
        /// </summary>
        public virtual IRcpOutputStreamBuilder WithValue(UInt32 value)
        {
            m_stream = new RcpULong(value);
            return this;
        }

        public virtual IRcpOutputStreamBuilder WithValue(int value)
        {
            m_stream = new RcpInt(value);
            return this;
        }

        public virtual IRcpOutputStreamBuilder WithValue(UInt16 value)
        {
            m_stream = new RcpUShort(value);
            return this;
        }

        public virtual IRcpOutputStreamBuilder WithValue(byte value)
        {
            m_stream = new RcpOctet(value);
            return this;
        }

        public virtual IRcpOutputStreamBuilder WithValue(bool value)
        {
            m_stream = new RcpFlag(value);
            return this;
        }

        /// <summary>
        /// Unicode text goes through writeWString, while WithValue(string) uses the ANSI
        /// writeString.
        /// </summary>
        public virtual IRcpOutputStreamBuilder WithValueUnicode(string value)
        {
            m_stream = new RcpWString(value);
            return this;
        }

        /// <summary>
        /// Returns the same held stream on each call, not a copy, so every caller shares one native
        /// stream; with nothing set, it returns a new empty stream.
        /// </summary>
        public virtual IRcpOutputStream Build()
        {
            var tmp = m_stream;
            if (tmp != null)
            {
                return tmp;
            }

            return new RcpOutputStream();
        }
             
    }
}
