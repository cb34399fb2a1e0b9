/*
 * Declares a COM interface that `new` turns into AudioSourceClass, exposing IAudioSource only.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("0FC81304-D288-45F8-B392-F131DEE688FB")]
    [CoClass(typeof(AudioSourceClass))]
    public interface AudioSource : IAudioSource
    {
    }
}
