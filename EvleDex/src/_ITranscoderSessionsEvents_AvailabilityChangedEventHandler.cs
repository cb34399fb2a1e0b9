/*
 * Delegate matching AvailabilityChanged, kept out of COM by ComVisible(false).
 */
namespace EvleDex {
    using System.Runtime.InteropServices;
    
    [ComVisible(false)]
    public delegate void _ITranscoderSessionsEvents_AvailabilityChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] TranscoderSessions Sessions);
}
