namespace EvleDex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Native live data stream; events arrive through _IDataStreamEvents_Event.
    /// </summary>
    [Guid("AD9E910F-6517-4D28-ABB1-C196C710DCD2"), ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("EvleDex._IDataStreamEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class BVIPLiveDataStreamClass : IDataStream, BVIPLiveDataStream, _IDataStreamEvents_Event
    {
        /// <summary>
        /// The filter is passed as a raw IUnknown, so any COM object can be handed over without
        /// type checking here.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Stop([In, MarshalAs(UnmanagedType.IUnknown)] object pFilter);
    }
}
