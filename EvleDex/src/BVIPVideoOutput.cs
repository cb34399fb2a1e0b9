/*
 * Declares a COM interface that `new` turns into BVIPVideoOutputClass, exposing IVideoOutput
 * without events.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("35D561D7-AFEE-49EF-AFB6-30F0DFA5D290")]
    [CoClass(typeof(BVIPVideoOutputClass))]
    public interface BVIPVideoOutput : IVideoOutput
    {
    }
}
