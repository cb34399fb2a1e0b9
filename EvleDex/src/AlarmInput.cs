/*
 * Declares a COM interface that `new` turns into AlarmInputClass, exposing IAlarmInput members
 * together with its events.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("62B8080F-96C4-48ED-8DC0-CB88940A1143")]
    [CoClass(typeof(AlarmInputClass))]
    public interface AlarmInput : IAlarmInput, _IAlarmInputEvents_Event
    {
    }
}
