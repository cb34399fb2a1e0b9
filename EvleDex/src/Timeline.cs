/*
 * Exposes ITimeline2 with timeline events; new Timeline() instantiates a TimelineClass.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("39863952-D306-4662-9A7A-3C1F63577EEB")]
    [CoClass(typeof(TimelineClass))]
    public interface Timeline : ITimeline2, _ITimelineEvents_Event
    {
    }
}
