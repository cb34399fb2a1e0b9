/*
 * Delegate matching NameUpdated, taking the name marshaled as a BSTR.
 */
namespace EvleDex {
    using System.Runtime.InteropServices;
    
    [ComVisible(false)]
    public delegate void _IVideoOutputEvents_NameUpdatedEventHandler([MarshalAs(UnmanagedType.BStr)] string Name);
}
