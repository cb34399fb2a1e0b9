using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// This is an IUnknown-based interface, so calls are bound by slot position, not by name.
    /// StartStreaming, StopStreaming and RequestKeyItem must keep this order, or calls will reach
    /// the wrong native method.
    /// </summary>
    [ComImport, Guid("5253CF32-7939-471A-8253-1BD4CA9B286C"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenLiveStream2
    {
        // these functions are asynchronous and support handling KeyItem requests from client
        // when TRUE or StartStreaming is called the video output streams starts to deliver
        // media items
        // this is the same as IPlaybackController2::Start
        void StartStreaming();
        // when FALSE or StopStreaming is called the video output streams stops to deliver
        // media items
        // this is the same as IPlaybackController2::Start
        void StopStreaming();

        // use this function when your target has been set to KeyItemOnly mode
        // this is the same as IPlaybackController2::RequestKeyItem
        // This action will trigger the update of the KeyItem for the first source.
        void RequestKeyItem();

        [DispId(0x60010003)]
        System.Guid LogicalType { get; }

        [DispId(0x60010004)]
        string StreamURL { get; }

        [DispId(0x60010005)]
        string SourceID { get; }
    }
}
