/*
 * new OpenStreamManager() creates an OpenStreamManagerClass seen through IOpenStreamManager alone.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("A98C6443-68D3-49D1-9A03-C4D91A16A622")]
    [CoClass(typeof(OpenStreamManagerClass))]
    public interface OpenStreamManager : IOpenStreamManager
    {
    }
}
