/*
 * Declares a COM interface that `new` turns into BVIPSearchSessionClass, joining ISearchSession
 * with its events.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("D5D8176C-AFFA-4C91-9AA3-C0B9373FBDAE")]
    [CoClass(typeof(BVIPSearchSessionClass))]
    public interface BVIPSearchSession : ISearchSession, _ISearchSessionEvents_Event
    {
    }
}
