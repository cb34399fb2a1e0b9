/*
 * Declares a COM interface that `new` turns into ExportPlaybackControllerClass, joining
 * IPlaybackController with its playback events.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("9DCCEE39-1D4B-443F-ACE2-B248BE28E9A8")]
    [CoClass(typeof(ExportPlaybackControllerClass))]
    public interface ExportPlaybackController : IPlaybackController, _IPlaybackControllerEvents_Event
    {
    }
}
