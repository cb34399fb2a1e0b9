/*
 * Joins IPFObject with its events; new PFObject() creates a PFObjectClass.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("F2B24B55-F69C-4EC5-AF94-F145A30B8610")]
    [CoClass(typeof(PFObjectClass))]
    public interface PFObject : IPFObject, _IPFObjectEvents_Event
    {
    }
}
