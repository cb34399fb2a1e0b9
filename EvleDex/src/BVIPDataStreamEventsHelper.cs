/*
 * Declares a COM interface that `new` turns into BVIPDataStreamEventsHelperClass, exposing
 * IBVIPDataStreamEventsHelper.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("652F8336-D139-4D8A-BE46-67C0280BF319")]
    [CoClass(typeof(BVIPDataStreamEventsHelperClass))]
    public interface BVIPDataStreamEventsHelper : IBVIPDataStreamEventsHelper
    {
    }
}
