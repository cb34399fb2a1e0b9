/*
 * Declares two handler delegate types with the same sender parameter but different event argument
 * types.
 */
namespace AxEvleDex
{
    public delegate void _IVideoOutputChannelEvents_ConnectionEventHandler(object sender, _IVideoOutputChannelEvents_ConnectionEvent e);

    public delegate void _IVideoOutputChannelEvents_DisconnectionEventHandler(object sender, _IVideoOutputChannelEvents_DisconnectionEvent e);
}
