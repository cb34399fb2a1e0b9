/*
 * Declares two handler delegate types, each pairing an object sender with its own event argument
 * type.
 */
namespace AxEvleDex
{
    public delegate void _IOpenVcaConfigurationEvents_VcaConfigDownloadedInfoEventHandler(object sender, _IOpenVcaConfigurationEvents_VcaConfigDownloadedInfoEvent e);

    public delegate void _IOpenVcaConfigurationEvents_VcaConfigStateEventHandler(object sender, _IOpenVcaConfigurationEvents_VcaConfigStateEvent e);
}
