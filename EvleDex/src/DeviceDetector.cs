using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// No DeviceDetectorClass is in the sources, so it has no CoClass attribute.
    /// Its default interface is not in the sources, so it derives from none and its
    /// Guid is made from its name.
    /// </summary>
    [ComImport]
    [Guid("75208C63-A63D-51A8-87E5-5C880149F4FC")]
    public interface DeviceDetector
    {
    }
}
