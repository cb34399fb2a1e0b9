/*
 * Joins IPFControl with its events; new PFControl() creates a PFControlClass.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("3BAE9746-410A-4044-B984-4288EF144203")]
    [CoClass(typeof(PFControlClass))]
    public interface PFControl : IPFControl, _IPFControlEvents_Event
    {
    }
}
