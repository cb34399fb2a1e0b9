/*
 * Combines IOpenVcaConfiguration and its events; constructing it with new produces an
 * OpenVcaConfigurationClass instance.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("1E5863FC-6D2F-497B-9336-78C6FEF06895")]
    [CoClass(typeof(OpenVcaConfigurationClass))]
    public interface OpenVcaConfiguration : IOpenVcaConfiguration, _IOpenVcaConfigurationEvents_Event
    {
    }
}
