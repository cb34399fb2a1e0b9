/*
 * Declares three handler delegate types, each with an object sender and an argument typed to its
 * own event.
 */
namespace AxEvleDex
{
    /// <summary>
    /// Bound methods must match this signature exactly, so changing the event type here breaks
    /// them.
    /// </summary>
    public delegate void _IOpenPlaybackControllerEvents_PlaybackTime2EventHandler(object sender, _IOpenPlaybackControllerEvents_PlaybackTime2Event e);

    public delegate void _IOpenPlaybackControllerEvents_SeekTimeEventHandler(object sender, _IOpenPlaybackControllerEvents_SeekTimeEvent e);

    public delegate void _IOpenPlaybackControllerEvents_StepCountEventHandler(object sender, _IOpenPlaybackControllerEvents_StepCountEvent e);
}
