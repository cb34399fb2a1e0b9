/*
 * Declares a COM interface that `new` turns into BVIPRelayClass, joining IRelay with its events.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("DCF25B1C-C817-4EAC-8D4E-0E5F37A79136")]
    [CoClass(typeof(BVIPRelayClass))]
    public interface BVIPRelay : IRelay, _IRelayEvents_Event
    {
    }
}
