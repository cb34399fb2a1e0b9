/*
 * Declares a COM interface that `new` turns into BVIPMediaSessionEventsHelperClass, exposing
 * IBVIPMediaSessionEventsHelper only.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("C791B272-D8B4-4360-BCC7-454BCD329A76")]
    [CoClass(typeof(BVIPMediaSessionEventsHelperClass))]
    public interface BVIPMediaSessionEventsHelper : IBVIPMediaSessionEventsHelper
    {
    }
}
