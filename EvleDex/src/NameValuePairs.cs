/*
 * Combines INameValuePairs with its events, so one reference both calls methods and subscribes.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("58C8E473-C78B-4287-B40C-69D5D3215DCD")]
    [CoClass(typeof(NameValuePairsClass))]
    public interface NameValuePairs : INameValuePairs, _INameValuePairsEvents_Event
    {
    }
}
