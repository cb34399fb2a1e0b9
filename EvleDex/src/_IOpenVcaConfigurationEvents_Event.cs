namespace EvleDex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events of _IOpenVcaConfigurationEvents as .NET events; the event provider advises the
    /// connection point once for each handler added.
    /// </summary>
    [ComEventInterface(typeof(_IOpenVcaConfigurationEvents), typeof(_IOpenVcaConfigurationEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IOpenVcaConfigurationEvents_Event {

        event _IOpenVcaConfigurationEvents_VcaConfigStateEventHandler VcaConfigState;
        event _IOpenVcaConfigurationEvents_VcaConfigDownloadedInfoEventHandler VcaConfigDownloadedInfo;
    }
}
