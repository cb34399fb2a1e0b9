using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// No CameoImageObjectClass is in the sources, so it has no CoClass attribute.
    /// Its Guid is that of ICameoImageObject, which is made from the name.
    /// </summary>
    [ComImport]
    [Guid("6B8ADF26-7F1B-5582-99B0-CE29A0E45AF3")]
    public interface CameoImageObject : ICameoImageObject
    {
    }
}
