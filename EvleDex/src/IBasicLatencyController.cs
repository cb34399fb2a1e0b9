using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("A2D5BCEE-A744-5914-BCD0-0B7FDDEEBA11")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IBasicLatencyController
    {
        [DispId(1)]
        ITimeModel TimeModel { get; }

        [DispId(2)]
        BasicLatencyConfig Config { get; }
    }
}
