/*
 * Declares a COM interface that `new` turns into AlarmInputsClass, joining IAlarmInputs with its
 * event interface.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("0255D089-C192-4C65-BD79-D1E46CCD1666")]
    [CoClass(typeof(AlarmInputsClass))]
    public interface AlarmInputs : IAlarmInputs, _IAlarmInputsEvents_Event
    {
    }
}
