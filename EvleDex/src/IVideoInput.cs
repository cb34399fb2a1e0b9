/*
 * Declares the COM dual interface for one video input. Through it callers read the input's name,
 * stream and camera controller, adjust brightness and contrast, query signal, motion and alarm
 * state, and create a new data stream. Each member's DispId fixes how late-bound IDispatch callers
 * reach it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace EvleDex
{
    [ComImport]
    [Guid("D8E652A8-FFDF-4899-9540-FA3B9F8BEED1")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IVideoInput
    {
        [DispId(1)]
        IDataStream Stream { get; }

        [DispId(2)]
        string Name { get; }

        [DispId(3)]
        int Brightness { get; set; }

        [DispId(4)]
        int Contrast { get; set; }

        [DispId(5)]
        ICameraController CameraController { get; }

        [DispId(6)]
        bool GetSignalState();
        [DispId(7)]
        bool GetMotionState();
        [DispId(8)]
        bool GetAlarmState();
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDataStream CreateStream();
    }
}
