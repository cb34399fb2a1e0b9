using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// No BVIPDeviceDetectorClass is in the sources, so it has no CoClass attribute.
    /// Its default interface is not in the sources, so it derives from none and its
    /// Guid is made from its name.
    /// </summary>
    [ComImport]
    [Guid("2913F13C-BDEC-5317-9D5E-189AAF8A7DD6")]
    public interface BVIPDeviceDetector
    {
    }
}
