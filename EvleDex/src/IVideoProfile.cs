/*
 * COM dual interface for one video profile: its name and token, whether it is fixed, and its
 * source and encoder configurations.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace EvleDex
{
    [ComImport]
    [Guid("519F5695-CC65-4352-A3E5-5F73826F2503")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IVideoProfile
    {
        [DispId(1)]
        string Name { get; }

        [DispId(2)]
        string Token { get; }

        [DispId(3)]
        bool Fixed { get; }

        [DispId(4)]
        IVideoSourceConfiguration SourceConfiguration { get; }

        [DispId(5)]
        IVideoEncoderConfiguration EncoderConfiguration { get; }

    }
}
