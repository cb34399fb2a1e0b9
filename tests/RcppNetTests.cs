using MivoTra.VideoSystems.RcppNet.Abstractions;
using MivoTra.VideoSystems.RcppNet.Wrapper;
using Xunit;

namespace Britetec.Tests
{
    public class RcppNetTests
    {
        [Fact]
        public void WriteThenReadGivesTheBytesBackBigEndian()
        {
            var ros = new RcpOutputStream();
            ros.writeULong(0x0A0B0C0D);
            ros.writeOctet(7);
            new RcpClient("https://service@127.0.0.1", 0, 9).sendRequest(5000, unchecked((OpCode)0xE2FE0C31), ros);

            RcpHeader header = null;
            byte[] data = null;
            new RcpClient("https://service@127.0.0.1").sendRequest(5000, unchecked((OpCode)0xE2FE0C30), 0, 9, new RcpOutputStream(),
                (obj, hdr, ris) => { header = hdr; data = new byte[ris.available()]; ris.read(data, 0, data.Length); }, null);

            Assert.Equal(MessageAction.Reply, header.Action);
            Assert.Equal(MessageStatus.Success, header.Status);
            Assert.Equal(unchecked((OpCode)0xE2FE0C30), header.opCode);
            Assert.Equal(9, header.num);
            Assert.Equal(new byte[] { 0x0A, 0x0B, 0x0C, 0x0D, 7 }, data);
            Assert.Equal(0x0A0B0C0Du, new RcpInputStream(data).readULong());
        }

        [Fact]
        public void UnreachableHostGetsTheClientErrorHeader()
        {
            RcpHeader header = null;
            new RcpClient("no url").sendRequest(5000, (OpCode)0x0A330C30, new RcpCallback((obj, hdr, ris) => header = hdr), null);
            Assert.Equal(255, header.action);
            Assert.NotEqual(MessageStatus.Success, header.Status);
        }
    }
}
