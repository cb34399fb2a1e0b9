using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("6B8ADF26-7F1B-5582-99B0-CE29A0E45AF3")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ICameoImageObject
    {
        [DispId(1)]
        stdole.IPictureDisp Image { get; }

        [DispId(2)]
        CameoInformation Information { get; }

        [DispId(3)]
        int VideoResolutionHeight { get; }

        [DispId(4)]
        int VideoResolutionWidth { get; }
    }
}
