/*
 * Declares a COM interface that `new` turns into BVIPStreamClass, joining IBVIPStream with its
 * events.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("F7507331-000A-4A5F-A8F8-A4CEC4963F15")]
    [CoClass(typeof(BVIPStreamClass))]
    public interface BVIPStream : IBVIPStream, _IBVIPStreamEvents_Event
    {
    }
}
