/*
 * Declares a COM interface that `new` turns into BVIPStatisticProviderClass, joining
 * IBVIPStatisticProvider with its event interface.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("DD2DEAD7-975B-49A9-90EA-FCCF9E575D99")]
    [CoClass(typeof(BVIPStatisticProviderClass))]
    public interface BVIPStatisticProvider : IBVIPStatisticProvider, _IBVIPStatisticProviderEvents_Event
    {
    }
}
