/*
 * Wraps a COM device finder. StartDetect and StopDetect bound a detection run, and ProgID filters
 * narrow it. DeviceDetected and DeviceRemoved report changes, while DeviceInfos, IsDetecting,
 * EnableDuplicateIP and DiscoveryMode expose its state and settings.
 */
namespace EvleDex {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Implements IDeviceFinder2 together with DeviceFinder and the event interface, so it can be
    /// used through any of the three.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    [Guid("254BD68F-534E-4DF8-AE86-88737A69EEA5")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("EvleDex._IDeviceFinderEvents\0\0")]
    public class DeviceFinderClass : IDeviceFinder2, DeviceFinder, _IDeviceFinderEvents_Event {
        
        /// <summary>
        /// Timeout defaults to 0 when omitted.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartDetect([In()] int Timeout = 0);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StopDetect();
        
        /// <summary>
        /// ProgID filters are added one at a time and cleared together by ClearProgIDFilter.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddProgIDFilter([MarshalAs(UnmanagedType.BStr), In()] string ProgID);
        
        /// <summary>
        /// Takes no argument, and no call here removes a single ProgID.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearProgIDFilter();

        /// <summary>
        /// Both events are bound through _IDeviceFinderEvents; adding a handler advises a sink on
        /// the finder's connection point.
        /// </summary>
        public virtual extern event _IDeviceFinderEvents_DeviceDetectedEventHandler DeviceDetected;
        public virtual extern event _IDeviceFinderEvents_DeviceRemovedEventHandler DeviceRemoved;

        /// <summary>
        /// DeviceInfos is read-only and fetched from the component on each access.
        /// </summary>
        [DispId(3)]
        public virtual extern DeviceInfos DeviceInfos { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(4)]
        public virtual extern bool IsDetecting { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(5)]
        public virtual extern bool EnableDuplicateIP { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// DiscoveryMode is an enum and EnableDuplicateIP a flag; both have setters and are
        /// separate from the timeout passed to StartDetect.
        /// </summary>
        [DispId(6)]
        public virtual extern DiscoveryModeEnum DiscoveryMode { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
