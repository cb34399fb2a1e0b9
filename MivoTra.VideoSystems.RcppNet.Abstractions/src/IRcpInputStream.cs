/*
 * Reads typed values from an RCP message body, and IUnmarshaller.Unmarshal consumes it. The
 * builder wraps a byte buffer, and the read overloads fill buffer from index for up to count items
 * and return an int.
 */
using System;

namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    public interface IRcpInputStream : IDisposable
    {
        int available();
        void wait();
        bool readFlag();
        byte readOctet();
        ushort readUShort();
        uint readUInt();
        int readInt();
        string readString();
        string readWString();

        string readHostId();
        int read(char[] buffer, int index, int count);
        int read(byte[] buffer, int index, int count);
    }

    public interface IRcpInputStreamBuilder
    {
        IRcpInputStreamBuilder WithBuffer(byte[] buffer);
        IRcpInputStream Build();
    }
}
