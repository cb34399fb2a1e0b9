using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("8BECBF5E-67C5-5126-AD98-4DD9CD9C6F1F")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IEvent
    {
        [DispId(0x60020000)]
        EventTypeEnum EventType { get; }

        [DispId(0x60020001)]
        int Alarm { get; }

        [DispId(0x60020002)]
        int State { get; }

        [DispId(0x60020003)]
        int NValue { get; }

        [DispId(0x60020004)]
        string StrValue { get; }
    }
}
