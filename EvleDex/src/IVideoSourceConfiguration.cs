/*
 * COM dual interface for a video source configuration: its token, its name, the video source it
 * refers to and its bounds rectangle.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace EvleDex
{
    [ComImport]
    [Guid("AA3A0C0D-EADC-46E9-8224-C81C476A2C0A")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IVideoSourceConfiguration
    {
        [DispId(1)]
        string Token { get; }

        [DispId(2)]
        string Name { get; }

        [DispId(3)]
        IVideoSource VideoSource { get; }

        [DispId(4)]
        VideoRectangle Bounds { get; }
    }
}
