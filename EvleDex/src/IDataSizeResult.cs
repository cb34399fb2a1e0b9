using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("EC62B8D8-7C5B-548D-B2F7-D2CDCC1E3EC6")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDataSizeResult
    {
        [DispId(1)]
        Time64 StartTime { get; }

        [DispId(2)]
        Time64 EndTime { get; }

        [DispId(3)]
        int TrackID { get; }

        [DispId(4)]
        int DataSize { get; }

        [DispId(5)]
        MitaLiaHresultEnum ResultCode { get; }
    }
}
