/*
 * Declares a COM interface that `new` turns into BVIPTrackClass, exposing ITrack only.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("BE81A0FB-98D7-4EF1-A2C3-38BD420054C5")]
    [CoClass(typeof(BVIPTrackClass))]
    public interface BVIPTrack : ITrack
    {
    }
}
