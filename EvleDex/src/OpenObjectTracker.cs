/*
 * Joins IOpenObjectTracker with its events; new OpenObjectTracker() instantiates an
 * OpenObjectTrackerClass behind both.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("0093291C-D08B-4752-BAC1-8DFEE2E7CF97")]
    [CoClass(typeof(OpenObjectTrackerClass))]
    public interface OpenObjectTracker : IOpenObjectTracker, _IOpenObjectTrackerEvents_Event
    {
    }
}
