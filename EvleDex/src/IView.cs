using System;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// The type library's IID of this interface is not in the sources: the Guid is made from
    /// the name (UUID v5), so a real server will not answer QueryInterface for it.
    /// </summary>
    [ComImport]
    [Guid("3C0FA425-2452-588F-844C-43B0FF5491E1")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IView
    {
        [DispId(1)]
        ViewEnum ViewType { get; }

        [DispId(2)]
        IDewarpingView Dewarping { get; }

        [DispId(3)]
        IZoomView Zoom { get; }

        [DispId(4)]
        ICameraController3 CameraController3 { get; }
    }
}
