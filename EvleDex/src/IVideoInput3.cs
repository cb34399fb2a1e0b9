/*
 * Third version of the video input COM interface. It adds GetStream, which returns a data stream
 * built from a stream configuration the caller supplies. Every inherited member is redeclared in
 * DispId order because the interop vtable holds only the members declared here, so members 1 to 12
 * must come before member 13.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace EvleDex
{
    [ComImport]
    [Guid("8B9E4F9E-FC58-4177-BB51-750F3125C57C")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IVideoInput3 : IVideoInput2
    {
        [DispId(1)]
        IDataStream Stream { get; }

        [DispId(2)]
        string Name { get; }

        /// <summary>
        /// The In attribute marks the setter's value as passed into the COM object only.
        /// </summary>
        [DispId(3)]
        int Brightness { get; [param: In] set; }

        [DispId(4)]
        int Contrast { get; [param: In] set; }

        [DispId(5)] 
        ICameraController CameraController { get; }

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
        new RecordingStateEnum GetRecordingState();
        [DispId(11)]
        new VideoInputStateEnum GetVideoInputState();
        [DispId(12)]
        new int GetMotionDetectorsState(out Int32 ConfigId);

        /// <summary>
        /// The configuration goes in as a COM interface pointer, and the stream comes back as one.
        /// </summary>
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDataStream GetStream([In, MarshalAs(UnmanagedType.Interface)] IDataStreamConfig pConfig);
    };
}
