/*
 * new StreamItemProvider() creates a StreamItemProviderClass, exposing IStreamItemProvider and no
 * events.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("2F6C2757-5EAA-436B-BF8D-F5C1C41932FF")]
    [CoClass(typeof(StreamItemProviderClass))]
    public interface StreamItemProvider : IStreamItemProvider
    {
    }
}
