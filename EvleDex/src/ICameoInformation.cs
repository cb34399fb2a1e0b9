using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("485BB651-BBFF-59C3-BDC8-179C4CA468FB")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ICameoInformation
    {
        [DispId(1)]
        int TimeZoneOffset { get; }

        [DispId(2)]
        AuthenticityEnum AuthenticationStatus { get; }

        [DispId(3)]
        string DeviceName { get; }

        [DispId(4)]
        string MacAddress { get; }

        [DispId(5)]
        string CameraName { get; }

        [DispId(6)]
        System.DateTime Time { get; }

        [DispId(7)]
        string UniqueID { get; }

        [DispId(8)]
        double CompressionRatio { get; }

        [DispId(9)]
        int Coding { get; }

        [DispId(10)]
        int Flags { get; }

        [DispId(11)]
        bool Discontinuity { get; }
    }
}
