/*
 * Converts an OpCode between read and write form by setting or clearing its OpCode.Write bits;
 * IsWriteCommand tests those bits.
 */
namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    public static class RcpOpCodeExtensions
    {
        public static OpCode ToWriteCommand(this OpCode opCode)
        {
            return opCode | OpCode.Write;
        }

        public static bool IsWriteCommand(this OpCode opCode)
        {
            // Requires every Write bit to be set, so a value sharing only some of those bits
            // counts as a read.
            return (opCode & OpCode.Write) == OpCode.Write;
        }

        public static OpCode ToReadCommand(this OpCode opCode)
        {
            return opCode & ~OpCode.Write;
        }
    }
}
