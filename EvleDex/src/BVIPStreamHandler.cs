/*
 * Declares a COM interface that `new` turns into BVIPStreamHandlerClass, joining
 * IBVIPStreamHandler with its event interface.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("C04A3E81-1BED-4BEA-B73C-82273338C936")]
    [CoClass(typeof(BVIPStreamHandlerClass))]
    public interface BVIPStreamHandler : IBVIPStreamHandler, _IBVIPStreamHandlerEvents_Event
    {
    }
}
