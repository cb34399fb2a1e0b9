using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// No CertificateClass is in the sources, so it has no CoClass attribute.
    /// Its Guid is that of ICertificate, which is made from the name.
    /// </summary>
    [ComImport]
    [Guid("DCD15F47-8487-5D8F-BF25-93DD42EFEF9D")]
    public interface Certificate : ICertificate
    {
    }
}
