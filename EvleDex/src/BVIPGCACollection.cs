/*
 * Declares a COM interface that `new` turns into BVIPGCACollectionClass, exposing IGCACollection
 * only.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("102D5BB5-A0C0-4E73-9E6C-E8E5C8A96271")]
    [CoClass(typeof(BVIPGCACollectionClass))]
    public interface BVIPGCACollection : IGCACollection
    {
    }
}
