/*
 * Declares no events; new OpenInterleavedReplayStream() creates an
 * OpenInterleavedReplayStreamClass behind IOpenInterleavedReplayStream.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("5C801462-9684-41E5-82CB-6E02D41F1E19")]
    [CoClass(typeof(OpenInterleavedReplayStreamClass))]
    public interface OpenInterleavedReplayStream : IOpenInterleavedReplayStream
    {
    }
}
