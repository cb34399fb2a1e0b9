/*
 * Defines a COM dispatch interface with one notification, NameUpdated under DispId 1, that
 * delivers the new name marshaled as a BSTR string.
 */
namespace EvleDex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("9F6D83BA-66C6-41E2-B438-25F93BF29045")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IVideoOutputEvents {

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void NameUpdated([MarshalAs(UnmanagedType.BStr)] string Name);
    }
}
