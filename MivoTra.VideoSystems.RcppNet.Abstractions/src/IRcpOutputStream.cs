/*
 * Writes typed values into an RCP payload that sendRequest or setCommand sends.
 */
using System;

namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    public interface IRcpOutputStream : IDisposable
    {
        void writeFlag(bool v);
        void writeOctet(byte v);
        void writeUShort(ushort v);
        void writeULong(uint v);
        void writeInt(int v);
        void write(string str);
        void writeString(string str);
        void writeWString(string str);
        void writeHostId(string str);
        void write(char[] buffer, int index, int count);

        void write(byte[] buffer, int index, int count);
    }

    /// <summary>
    /// Builds a payload by chaining WithValue calls, with the overload picked by the argument's C#
    /// type, and Build returns the stream.
    /// </summary>
    public interface IRcpOutputStreamBuilder
    {
        IRcpOutputStreamBuilder WithValue(bool value);
        IRcpOutputStreamBuilder WithValue(byte value);
        IRcpOutputStreamBuilder WithValue(ushort value);
        /// <summary>
        /// With both int and uint overloads present, a plain literal such as 5 binds to the int
        /// one, so pass 5u for uint.
        /// </summary>
        IRcpOutputStreamBuilder WithValue(int value);
        IRcpOutputStreamBuilder WithValue(uint value);
        IRcpOutputStreamBuilder WithValue(string value);

        /// <summary>
        /// This needs its own name because WithValue(string) already takes a string, so an overload
        /// could not tell the two apart.
        /// </summary>
        IRcpOutputStreamBuilder WithValueUnicode(string value);

        IRcpOutputStream Build();
    }
}
