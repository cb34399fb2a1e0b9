using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("F79914A7-7AAE-5FD2-AC63-783236E66BC2")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ISearchResult
    {
        [DispId(1)]
        Time64 StartTime { get; }

        [DispId(2)]
        Time64 EndTime { get; }

        [DispId(3)]
        EventTypeEnum EventType { get; }

        [DispId(4)]
        int TrackID { get; }

        [DispId(5)]
        string Text { get; }

        [DispId(6)]
        int AlgorithmID { get; }
    }
}
