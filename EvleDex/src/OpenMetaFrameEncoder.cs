/*
 * Lets C# construct an OpenMetaFrameEncoderClass with new, typed as IOpenMetaFrameEncoder, without
 * events.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("6E14EBC2-4807-42E0-B5DA-A1B1467EEE6E")]
    [CoClass(typeof(OpenMetaFrameEncoderClass))]
    public interface OpenMetaFrameEncoder : IOpenMetaFrameEncoder
    {
    }
}
