/*
 * COM dual interface that exposes a video input's profile collection through one read-only
 * property.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace EvleDex
{
    [ComImport]
    [Guid("9F0C01EE-1612-4091-9BDE-B2FD52972D5D")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IVideoInputWithProfiles
    {
        [DispId(1)]
        IVideoProfiles VideoProfiles { get; }
    }
}
