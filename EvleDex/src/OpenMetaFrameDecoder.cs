/*
 * Lets C# construct an OpenMetaFrameDecoderClass with new, typed as IOpenMetaFrameDecoder, without
 * events.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("4C2B2C8C-0C05-42F2-AFFD-C5B3B3EAAC3B")]
    [CoClass(typeof(OpenMetaFrameDecoderClass))]
    public interface OpenMetaFrameDecoder : IOpenMetaFrameDecoder
    {
    }
}
