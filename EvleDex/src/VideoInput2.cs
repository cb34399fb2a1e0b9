/*
 * Pairs IVideoInput2 with the same events interface VideoInput uses; new creates a
 * VideoInput2Class.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("1F70F7E8-C051-4DF0-8292-D9D59D1C58A0")]
    [CoClass(typeof(VideoInput2Class))]
    public interface VideoInput2 : IVideoInput2, _IVideoInputEvents_Event
    {
    }
}
