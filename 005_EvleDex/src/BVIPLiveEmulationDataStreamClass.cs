namespace EvleDex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Emulated counterpart of the live data stream, exposing the same IDataStream contract and
    /// events.
    /// </summary>
    [Guid("7E6AB186-84E7-44C9-8DD5-2A3351C6D4AE"), ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("EvleDex._IDataStreamEvents\0\0")]
    public class BVIPLiveEmulationDataStreamClass : IDataStream, BVIPLiveEmulationDataStream, _IDataStreamEvents_Event
    {
        /// <summary>
        /// Same DispId and IUnknown filter argument as the live stream's Stop.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Stop([In, MarshalAs(UnmanagedType.IUnknown)] object pFilter);
    }
}
