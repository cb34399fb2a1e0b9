/*
 * Shares its Guid with OpenLiveStream2 but pairs IOpenLiveStream2 with the first events interface.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("5253CF32-7939-471A-8253-1BD4CA9B286C")]
    [CoClass(typeof(OpenLiveStreamClass))]
    public interface OpenLiveStream : IOpenLiveStream2, _IOpenLiveStreamEvents_Event
    {
    }
}
