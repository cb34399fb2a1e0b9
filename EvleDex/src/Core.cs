/*
 * Declares a COM interface that `new` turns into CoreClass, exposing ICore only.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("E264032E-D006-4D44-998D-F3CF3FBB8CBD")]
    [CoClass(typeof(CoreClass))]
    public interface Core : ICore
    {
    }
}
