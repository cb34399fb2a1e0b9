/*
 * Declares a COM interface that `new` turns into AuxCommandsClass, joining IAuxCommands with its
 * event interface.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("180224A0-5D5E-4F3A-A7F8-B737FC7C363C")]
    [CoClass(typeof(AuxCommandsClass))]
    public interface AuxCommands : IAuxCommands, _IAuxCommandsEvents_Event
    {
    }
}
