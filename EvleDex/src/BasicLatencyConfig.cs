using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// No BasicLatencyConfigClass is in the sources, so it has no CoClass attribute.
    /// Its Guid is that of IBasicLatencyConfig, which is made from the name.
    /// </summary>
    [ComImport]
    [Guid("46AD6AB2-8AC2-54C8-A35B-F61AAD7D2523")]
    public interface BasicLatencyConfig : IBasicLatencyConfig
    {
    }
}
