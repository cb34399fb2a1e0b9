using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// No OpenVDPCoreClass is in the sources, so it has no CoClass attribute.
    /// </summary>
    [ComImport]
    [Guid("62164625-6FC9-4788-B8B3-1AB04DDE4D86")]
    public interface OpenVDPCore : IOpenVDPCore
    {
    }
}
