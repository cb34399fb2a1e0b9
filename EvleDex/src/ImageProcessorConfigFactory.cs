/*
 * Lets C# code write new ImageProcessorConfigFactory() to create an
 * ImageProcessorConfigFactoryClass typed as IImageProcessorConfigFactory.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("4EAF4803-5DFC-4A21-B617-1988CF38CE8C")]
    [CoClass(typeof(ImageProcessorConfigFactoryClass))]
    public interface ImageProcessorConfigFactory : IImageProcessorConfigFactory
    {
    }
}
