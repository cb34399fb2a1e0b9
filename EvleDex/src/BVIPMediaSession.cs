/*
 * Declares a COM interface that `new` turns into BVIPMediaSessionClass, exposing IMediaSession
 * without events.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("F86FADE9-BB18-4FA1-A336-4B9F899AED89")]
    [CoClass(typeof(BVIPMediaSessionClass))]
    public interface BVIPMediaSession : IMediaSession
    {
    }
}
