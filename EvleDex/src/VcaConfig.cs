/*
 * Joins IVcaConfig and its events; new VcaConfig() creates a VcaConfigClass.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("2617DAB4-5F4B-45D6-9A3A-4A7B0BAAC6FC")]
    [CoClass(typeof(VcaConfigClass))]
    public interface VcaConfig : IVcaConfig, _IVcaConfigEvents_Event
    {
    }
}
