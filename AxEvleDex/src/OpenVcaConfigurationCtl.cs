/*
 * Turns the callbacks of a COM VCA configuration control into calls on its host,
 * AxOpenVcaConfiguration. The multicaster implements the control's event interface. For each
 * callback it wraps the arguments in an event object and hands that to the host, with the host as
 * sender.
 */
namespace AxEvleDex
{
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class _IOpenVcaConfigurationEvents_VcaConfigDownloadedInfoEvent
    {
        public byte[] downloadedInfo;
        /// <summary>
        /// Kept as the raw int from the control and not mapped to any enum here.
        /// </summary>
        public int status;

        public _IOpenVcaConfigurationEvents_VcaConfigDownloadedInfoEvent(int status, byte[] downloadedInfo)
        {
            this.status = status;
            this.downloadedInfo = downloadedInfo;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class AxOpenVcaConfigurationEventMulticaster : EvleDex._IOpenVcaConfigurationEvents
    {
        private AxOpenVcaConfiguration parent;

        public AxOpenVcaConfigurationEventMulticaster(AxOpenVcaConfiguration parent)
        {
            this.parent = parent;
        }

        public virtual void VcaConfigDownloadedInfo(int status, byte[] downloadedInfo)
        {
            _IOpenVcaConfigurationEvents_VcaConfigDownloadedInfoEvent vcaConfigDownloadedInfoEvent = new _IOpenVcaConfigurationEvents_VcaConfigDownloadedInfoEvent(status, downloadedInfo);
            this.parent.RaiseOnVcaConfigDownloadedInfo(this.parent, vcaConfigDownloadedInfoEvent);
        }

        /// <summary>
        /// The state value is passed through unchanged in its own argument object to the host's
        /// RaiseOnVcaConfigState.
        /// </summary>
        public virtual void VcaConfigState(EvleDex.VcaConfigStateEnum state)
        {
            _IOpenVcaConfigurationEvents_VcaConfigStateEvent vcaConfigStateEvent = new _IOpenVcaConfigurationEvents_VcaConfigStateEvent(state);
            this.parent.RaiseOnVcaConfigState(this.parent, vcaConfigStateEvent);
        }
    }
}
