/*
 * Declares a COM interface that `new` turns into BVIPMediaSessionsClass, exposing IMediaSessions
 * only.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("E49E8003-22EF-409C-B258-04844118D2A6")]
    [CoClass(typeof(BVIPMediaSessionsClass))]
    public interface BVIPMediaSessions : IMediaSessions
    {
    }
}
