/*
 * Declares two handler delegates, each taking an object sender and a different event argument
 * type.
 */
namespace AxEvleDex
{
    public delegate void _IPlaybackControllerEvents_PlaybackSpeedEventHandler(object sender, _IPlaybackControllerEvents_PlaybackSpeedEvent e);

    public delegate void _IPlaybackControllerEvents_PlaybackTimeEventHandler(object sender, _IPlaybackControllerEvents_PlaybackTimeEvent e);
}
