/*
 * Declares a COM interface that `new` turns into AudioOutputsClass, joining IAudioOutputs with its
 * event interface.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("91775C1F-BA7B-4CEB-98F5-128D95BAA335")]
    [CoClass(typeof(AudioOutputsClass))]
    public interface AudioOutputs : IAudioOutputs, _IAudioOutputsEvents_Event
    {
    }
}
