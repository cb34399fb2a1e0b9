/*
 * COM dual interface for a video source that reads its token, frame rate and resolution.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace EvleDex
{
    [ComImport]
    [Guid("17EA99BC-FBD4-4485-BED4-94E79E67F9EA")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IVideoSource
    {
        [DispId(1)]
        string Token { get; }

        [DispId(2)]
        int Framerate { get; }

        [DispId(3)]
        VideoResolution Resolution { get; }
    }
}
