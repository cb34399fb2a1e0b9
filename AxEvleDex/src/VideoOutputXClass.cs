/*
 * Declares a single handler delegate taking an object sender and an event argument.
 */
namespace AxEvleDex
{
    public delegate void _IVideoOutputEvents_NameUpdatedEventHandler(object sender, _IVideoOutputEvents_NameUpdatedEvent e);
}
