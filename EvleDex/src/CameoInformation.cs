using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// No CameoInformationClass is in the sources, so it has no CoClass attribute.
    /// Its Guid is that of ICameoInformation, which is made from the name.
    /// </summary>
    [ComImport]
    [Guid("485BB651-BBFF-59C3-BDC8-179C4CA468FB")]
    public interface CameoInformation : ICameoInformation
    {
    }
}
