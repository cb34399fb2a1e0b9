/*
 * Exposes the IVideoOutputChannels calls with no events; CoClass makes new VideoOutputChannels()
 * create a VideoOutputChannelsClass instance.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("EE133678-4EB1-4E27-AF8A-B053ECDC1501")]
    [CoClass(typeof(VideoOutputChannelsClass))]
    public interface VideoOutputChannels : IVideoOutputChannels
    {
    }
}
