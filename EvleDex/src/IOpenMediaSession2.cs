using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// Extension to the IOpenMediaSession interface which adds support
    /// for DetachPlaybackController.
    /// There is a critical interference between the Datastreams and the Media Filter
    /// to release the correct objects.
    /// 1: DataStream Operation( Release->(IMediaSession->IPinLink/ILiveSession)->IMediaSession->DataStream)  (Start Release DataStreamInterface eventually with deinit of AXIS driver and subsequent crash)
    /// 2: DataStream Operation( Release->IMediaSession(DataStream)->(IPinLink/ILiveSession))  ends in strange crash on ILiveSession->IMediaSession due Mediasssion components are already
    /// released.
    /// 
    /// Using this interface does not need explicitly a IMediaSession->DataStream / DataStreamInterface call.  Of course, this does not work, if the model is extended to support a
    /// changeable number of inputs at runtime. Then we need synchronized release of datastream by our own.
    /// </summary>
    [ComImport,
    Guid("4ADF0B18-ADEA-4E04-8E75-0172D54C8A6C"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenMediaSession2 : IOpenMediaSession
    {
        /// <summary>
        /// COM interop does not carry inherited members into a derived interface's vtable. The base
        /// methods are therefore declared again with new, in the same order as in
        /// IOpenMediaSession, so that they fill the first five slots. Dropping or reordering these
        /// lines would shift DetachPlaybackController onto the wrong slot.
        /// </summary>
        new void SetVideoStream([In, MarshalAs(UnmanagedType.Interface)] IDataStream pDataStream);
        new void SetAudioStream([In, MarshalAs(UnmanagedType.Interface)] IDataStream pDataStream);
        new void SetSourceURL([In, MarshalAs(UnmanagedType.BStr)] String URL);
        new void SetSinkURL([In, MarshalAs(UnmanagedType.BStr)] String URL);
        new  void AttachPlaybackController([In, MarshalAs(UnmanagedType.Interface)] IPlaybackController pPlaybackController);
        /// <summary>
        /// This function detaches any connected IPlaybackController2 object from this object.
        /// </summary>
        void DetachPlaybackController();
    }
}
