/*
 * Declares one handler delegate with an object sender and a typed event argument.
 */
namespace AxEvleDex
{
    public delegate void _IVcaConfigEvents_StateChangedEventHandler(object sender, _IVcaConfigEvents_StateChangedEvent e);
}
