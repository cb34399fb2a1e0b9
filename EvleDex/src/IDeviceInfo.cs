using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("658D246B-1A7A-5A37-B862-F08271C614C5")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDeviceInfo
    {
        [DispId(0)]
        string Name { get; }

        [DispId(1)]
        string IPAddress { get; }

        [DispId(2)]
        string MacAddress { get; }

        [DispId(3)]
        string URL { get; }

        [DispId(4)]
        string ProgID { get; }

        [DispId(5)]
        DeviceTypeEnum DeviceType { get; }

        [DispId(6)]
        DeviceSubtypeEnum SubType { get; }

        [DispId(7)]
        string Description { get; }

        [DispId(8)]
        bool Audio { get; }
    }
}
