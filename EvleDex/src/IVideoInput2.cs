/*
 * Extends the video input COM interface with queries for recording, input and motion detector
 * state. Members 6 to 9 are redeclared with new because a COM interop interface's vtable holds
 * only the members it declares itself, so they must come before the added slots.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace EvleDex
{
    [ComImport]
    [Guid("1F70F7E8-C051-4DF0-8292-D9D59D1C58A0")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IVideoInput2 : IVideoInput
    {
        [DispId(6)]
        new bool GetSignalState();
        [DispId(7)]
        new bool GetMotionState();
        [DispId(8)]
        new bool GetAlarmState();
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IDataStream CreateStream();
        [DispId(10)]
        RecordingStateEnum GetRecordingState();
        [DispId(11)]
        VideoInputStateEnum GetVideoInputState();
        /// <summary>
        /// Returns the state as an int and also hands back a configuration id through the out
        /// parameter.
        /// </summary>
        [DispId(12)]
        int GetMotionDetectorsState(out Int32 ConfigId);
    };
}
