/*
 * Declares a COM interface that `new` turns into BVIPVideoInputClass, joining IVideoInput with its
 * events.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("D8E652A8-FFDF-4899-9540-FA3B9F8BEED1")]
    [CoClass(typeof(BVIPVideoInputClass))]
    public interface BVIPVideoInput : IVideoInput, _IVideoInputEvents_Event
    {
    }
}
