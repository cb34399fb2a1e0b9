using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// No BVIPDeviceEventClass is in the sources, so it has no CoClass attribute.
    /// Its Guid is that of IEvent, which is made from the name.
    /// </summary>
    [ComImport]
    [Guid("8BECBF5E-67C5-5126-AD98-4DD9CD9C6F1F")]
    public interface BVIPDeviceEvent : IEvent
    {
    }
}
