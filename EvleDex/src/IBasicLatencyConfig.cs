using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("46AD6AB2-8AC2-54C8-A35B-F61AAD7D2523")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IBasicLatencyConfig
    {
        [DispId(1)]
        int DebounceThresholdInMs { get; set; }

        [DispId(2)]
        double MinimumSpeed { get; set; }

        [DispId(3)]
        double MaximumSpeed { get; set; }

        [DispId(4)]
        int CorrectionWindowInMs { get; set; }

        [DispId(5)]
        int DeviationThresholdInMs { get; set; }
    }
}
