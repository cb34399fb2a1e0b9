/*
 * Declares one delegate pairing an object sender with its event argument.
 */
namespace AxEvleDex
{
    public delegate void _IRelayEvents_StateChangedEventHandler(object sender, _IRelayEvents_StateChangedEvent e);
}
