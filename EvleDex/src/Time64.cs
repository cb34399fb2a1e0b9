using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// No Time64Class is in the sources, so it has no CoClass attribute.
    /// Its Guid is that of ITime64, which is made from the name.
    /// </summary>
    [ComImport]
    [Guid("6BE6B5E2-0EBA-5996-8143-3E8F67295BD2")]
    public interface Time64 : ITime64, _ITime64Events_Event
    {
    }
}
