/*
 * Wraps a COM device connector. Connect takes a URL and a ProgID and returns an IDeviceProxy,
 * ConnectAsync takes the same pair, CancelConnect takes the URL, and ConnectResult is the only
 * event. DefaultTimeout and EnablePing are read-write settings on the connector.
 */
namespace EvleDex {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("09B15C08-1523-4EF2-A599-0D589D0C3114")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("EvleDex._IDeviceConnectorEvents\0\0")]
    public class DeviceConnectorClass : IDeviceConnector, DeviceConnector, _IDeviceConnectorEvents_Event {
        
        /// <summary>
        /// Synchronous connect returns the proxy; ConnectAsync instead reports its result through
        /// the connector's event interface.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDeviceProxy Connect([MarshalAs(UnmanagedType.BStr), In()] string URL, [MarshalAs(UnmanagedType.BStr), In()] string ProgID);
        
        /// <summary>
        /// Both arguments cross as BSTRs, and the same URL string must be kept if the attempt may
        /// later be cancelled.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConnectAsync([MarshalAs(UnmanagedType.BStr), In()] string URL, [MarshalAs(UnmanagedType.BStr), In()] string ProgID);
        
        /// <summary>
        /// Cancellation is keyed by the URL string passed to ConnectAsync.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CancelConnect([MarshalAs(UnmanagedType.BStr), In()] string URL);

        /// <summary>
        /// Handlers are added as sinks on the connector's connection point; the handler type fixes
        /// which arguments a result carries.
        /// </summary>
        public virtual extern event _IDeviceConnectorEvents_ConnectResultEventHandler ConnectResult;

        /// <summary>
        /// DefaultTimeout is a plain int with no range check on the managed side.
        /// </summary>
        [DispId(4)]
        public virtual extern int DefaultTimeout { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(5)]
        public virtual extern bool EnablePing { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
