using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// No BasicLatencyStatisticsConfigClass is in the sources, so it has no CoClass attribute.
    /// Its Guid is that of IBasicLatencyStatisticsConfig, which is made from the name.
    /// </summary>
    [ComImport]
    [Guid("00DEED5D-FC31-5D08-B2B8-74EA0B16FD13")]
    public interface BasicLatencyStatisticsConfig : IBasicLatencyStatisticsConfig
    {
    }
}
