/*
 * Joins the IVideoOutputChannel calls with their events; CoClass makes new VideoOutputChannel()
 * create a VideoOutputChannelClass instance.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("2EE2F71F-69E8-4B3A-8FE8-4F0773049A07")]
    [CoClass(typeof(VideoOutputChannelClass))]
    public interface VideoOutputChannel : IVideoOutputChannel, _IVideoOutputChannelEvents_Event
    {
    }
}
