/*
 * new VcaConfigData() creates a VcaConfigDataClass reached only through IVcaConfigData.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("39741F18-3DEC-4AA6-BB8A-583F56A9B52F")]
    [CoClass(typeof(VcaConfigDataClass))]
    public interface VcaConfigData : IVcaConfigData
    {
    }
}
