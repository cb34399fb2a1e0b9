using MivoTra.VideoSystems.RcppNet.Abstractions;
using Xunit;

namespace Britetec.Tests
{
    public class OpCodeTests
    {
        [Fact]
        public void WriteBitTurnsReadIntoWriteAndBack()
        {
            OpCode read = (OpCode)0x0c30;
            Assert.False(read.IsWriteCommand());
            Assert.Equal((OpCode)0x0c31, read.ToWriteCommand());
            Assert.Equal((OpCode)0x0c31, read.ToWriteCommand().ToWriteCommand());
            Assert.True(read.ToWriteCommand().IsWriteCommand());
            Assert.Equal(read, read.ToWriteCommand().ToReadCommand());
        }
    }
}
