/*
 * Declares a COM interface that shares AuxCommand's Guid, so `new` creates BVIPAuxCommandClass
 * instead.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("8D98C371-2997-403B-9BF3-5868B8314906")]
    [CoClass(typeof(BVIPAuxCommandClass))]
    public interface BVIPAuxCommand : IAuxCommand
    {
    }
}
