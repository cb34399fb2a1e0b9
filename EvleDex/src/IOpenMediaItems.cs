using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace EvleDex
{
    /// <summary>
    /// Container for multiple media items.
    /// This object is released (dereferenced) by the item receiving
    /// task after all items have been passed on.
    /// </summary>
    [ComImport,
    Guid("65D53395-636C-417B-952C-ECAAE56F9411"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenMediaItems
    {
        /// <summary>
        /// Get the number of media items pending in the container
        /// </summary>
        /// <returns>Number of media items</returns>
        UInt32 GetCount();

        /// <summary>
        /// Get the component at a certain index. Do not Release this pointer, as it
        /// is required to access container elements.
        /// </summary>
        /// <param name="ulIndex">Index of the media item 0..Count-1</param>
        /// <param name="ppMediaItem">Returned media item</param>
        void GetAt([In]UInt32 ulIndex, [MarshalAs(UnmanagedType.Interface)]out IOpenMediaItem ppMediaItem);

        /// <summary>
        /// Add an IMediaItem into a container. This function is only allowed to be used when
        /// the ADF is constructed after an explicit request from any client.
        /// And if this container has not been passed onto the ItemProcessor yet.
        /// The container has no predefined length. A client receiving the container may always
        /// assume that lVariableDataLength within the container header is the correct size to its whole length.
        ///
        /// Order can be RealTime or AnyOrder.
        /// </summary>
        /// <param name="pMediaItem">Pointer to the IMediaItem that shall be added to the container</param>
        void Add([In]  [MarshalAs(UnmanagedType.Interface)]IOpenMediaItem pMediaItem);
    }
}
