using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// No TranscoderSessionsClass is in the sources, so it has no CoClass attribute.
    /// Its Guid is that of ITranscoderSessions, which is made from the name.
    /// </summary>
    [ComImport]
    [Guid("129F4870-FAB1-5AEE-BBDB-1E7BBE94CDF9")]
    public interface TranscoderSessions : ITranscoderSessions, _ITranscoderSessionsEvents_Event
    {
    }
}
