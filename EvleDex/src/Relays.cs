/*
 * Merges IRelays and its event interface; new Relays() creates a RelaysClass.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("0F8F2591-FA31-49D8-9585-7443F435F272")]
    [CoClass(typeof(RelaysClass))]
    public interface Relays : IRelays, _IRelaysEvents_Event
    {
    }
}
