/*
 * Joins the IVideoOutputs calls with their events; CoClass makes new VideoOutputs() create a
 * VideoOutputsClass instance.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("C2E71477-8812-439F-9278-4551010BEFCD")]
    [CoClass(typeof(VideoOutputsClass))]
    public interface VideoOutputs : IVideoOutputs, _IVideoOutputsEvents_Event
    {
    }
}
