/*
 * Settings and control for the RCP system: logging directory, retention days and filter,
 * byte-array options, info queries and terminate; IRcpSystemBuilder builds it.
 */
namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    public interface IRcpSystem
    {
        string getName();

        int setLoggingDirectory(string path);
        int setLoggingRetentionTime(int days);
        int setLoggingFilter(string filter);

        void terminate();

        int setOption(SystemOption option, byte[] data);
        int getInfo(SystemInfo info);
    }

    public interface IRcpSystemBuilder
    {
        IRcpSystem Build();
    }
}
