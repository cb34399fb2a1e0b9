/*
 * One OpenRequest reference both calls IOpenRequest and subscribes to its events interface.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("7C4F62B8-EADA-4AC4-961A-0FCC7066E2EB")]
    [CoClass(typeof(OpenRequestClass))]
    public interface OpenRequest : IOpenRequest, _IOpenRequestEvents_Event
    {
    }
}
