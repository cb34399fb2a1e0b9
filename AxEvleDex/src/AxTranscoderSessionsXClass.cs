/*
 * Declares one handler delegate taking an object sender and its event argument.
 */
namespace AxEvleDex
{
    public delegate void _ITranscoderSessionsEvents_AvailabilityChangedEventHandler(object sender, _ITranscoderSessionsEvents_AvailabilityChangedEvent e);
}
