/*
 * Declares one handler delegate taking an object sender and an event argument.
 */
namespace AxEvleDex
{
    public delegate void _IRawEvents_EventReceivedEventHandler(object sender, _IRawEvents_EventReceivedEvent e);
}
