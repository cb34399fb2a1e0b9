/*
 * Declares six handler delegate types with one shared shape: an object sender followed by a
 * separate event type for each delegate.
 */
namespace AxEvleDex
{
    /// <summary>
    /// Methods bound to this delegate compile against its parameter types, so changing an event
    /// type here breaks every handler attached to it.
    /// </summary>
    public delegate void _ISearchSessionEvents_DataSizeResultAvailableEventHandler(object sender, _ISearchSessionEvents_DataSizeResultAvailableEvent e);

    public delegate void _ISearchSessionEvents_ProgressEventHandler(object sender, _ISearchSessionEvents_ProgressEvent e);

    public delegate void _ISearchSessionEvents_ResultAvailableEventHandler(object sender, _ISearchSessionEvents_ResultAvailableEvent e);

    public delegate void _ISearchSessionEvents_TimelineAvailableEventHandler(object sender, _ISearchSessionEvents_TimelineAvailableEvent e);

    public delegate void _ISearchSessionEvents_TrackAvailableEventHandler(object sender, _ISearchSessionEvents_TrackAvailableEvent e);

    public delegate void _ISearchSessionEvents_VcaConfigResultAvailableEventHandler(object sender, _ISearchSessionEvents_VcaConfigResultAvailableEvent e);
}
