/*
 * new OpenAsyncDataStream() yields an OpenAsyncDataStreamClass exposing IOpenAsyncDataStream
 * methods plus its events interface.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("F2D5DF39-5108-49C7-AAE7-5C7F01F8F52F")]
    [CoClass(typeof(OpenAsyncDataStreamClass))]
    public interface OpenAsyncDataStream : IOpenAsyncDataStream, _IOpenAsyncDataStreamEvents_Event
    {
    }
}
