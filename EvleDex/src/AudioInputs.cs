/*
 * Declares a COM interface that `new` turns into AudioInputsClass, joining IAudioInputs with its
 * event interface.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("0596C9C3-AB96-439A-8450-BEB215ADCFB9")]
    [CoClass(typeof(AudioInputsClass))]
    public interface AudioInputs : IAudioInputs, _IAudioInputsEvents_Event
    {
    }
}
