namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    /// <summary>
    /// An RCP+ command code. Codes are cast from their raw numbers; a read command and its write
    /// form differ only in the Write bit (0x..30 reads, 0x..31 writes). 0 means no command.
    /// </summary>
    public enum OpCode : uint
    {
        None = 0x0000,
        Write = 0x0001
    }
}
