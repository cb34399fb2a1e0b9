/*
 * Declares one handler delegate type taking an object sender and a typed event argument.
 */
namespace AxEvleDex
{
    public delegate void _IVideoInputEvents_SignalStateChangedEventHandler(object sender, _IVideoInputEvents_SignalStateChangedEvent e);
}
