/*
 * Declares a COM interface that `new` turns into CertificatesClass, exposing ICertificates only.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("47684300-F0FF-4807-9801-92FADE01150D")]
    [CoClass(typeof(CertificatesClass))]
    public interface Certificates : ICertificates
    {
    }
}
