/*
 * Declares a COM interface with DataStream's Guid and events, but `new` creates
 * BVIPSuperDataStreamClass.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("3F767CAA-3BF6-4DF2-B8FC-49268713BD1C")]
    [CoClass(typeof(BVIPSuperDataStreamClass))]
    public interface BVIPSuperDataStream : IDataStream, _IDataStreamEvents_Event
    {
    }
}
