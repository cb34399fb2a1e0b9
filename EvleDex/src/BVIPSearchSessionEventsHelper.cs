/*
 * Declares a COM interface that `new` turns into BVIPSearchSessionEventsHelperClass, exposing
 * IBVIPSearchSessionEventsHelper only.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("D8AEA1C6-0657-482B-8A13-E399AB1BFA66")]
    [CoClass(typeof(BVIPSearchSessionEventsHelperClass))]
    public interface BVIPSearchSessionEventsHelper : IBVIPSearchSessionEventsHelper
    {
    }
}
