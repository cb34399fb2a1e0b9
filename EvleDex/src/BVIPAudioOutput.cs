/*
 * Declares a COM interface that shares AudioOutput's Guid but creates BVIPAudioOutputClass and
 * lacks events.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("F7B5762C-646E-4725-99D4-9FFD39E4E17C")]
    [CoClass(typeof(BVIPAudioOutputClass))]
    public interface BVIPAudioOutput : IAudioOutput
    {
    }
}
