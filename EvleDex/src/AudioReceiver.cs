/*
 * Declares a COM interface that `new` turns into AudioReceiverClass, exposing IAudioReceiver and
 * no events.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("2CFC7171-05CA-4EC7-8D4D-D8AF0470BCB0")]
    [CoClass(typeof(AudioReceiverClass))]
    public interface AudioReceiver : IAudioReceiver
    {
    }
}
