/*
 * Declares a COM interface that `new` turns into CameoClass, joining ICameo with its events.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("C18ADA2D-E97E-4F68-8C64-FB062867AE1F")]
    [CoClass(typeof(CameoClass))]
    public interface Cameo : ICameo, _ICameoEvents_Event
    {
    }
}
