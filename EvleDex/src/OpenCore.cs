/*
 * Makes new OpenCore() create an OpenCoreClass typed as IOpenCore.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("A8FCA3CF-9CB1-4F84-B62C-6A3214B87D99")]
    [CoClass(typeof(OpenCoreClass))]
    public interface OpenCore : IOpenCore
    {
    }
}
