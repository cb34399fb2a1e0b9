using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("00DEED5D-FC31-5D08-B2B8-74EA0B16FD13")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IBasicLatencyStatisticsConfig
    {
        [DispId(1)]
        int OutlierThreshold { get; set; }

        [DispId(2)]
        int MediaTypeFilter { get; set; }
    }
}
