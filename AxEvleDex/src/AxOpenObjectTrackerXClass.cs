/*
 * Declares three event handler delegate types, each taking the raising object as sender and an
 * argument of its own event type.
 */
namespace AxEvleDex
{
    /// <summary>
    /// Any method bound to this delegate must take exactly these two parameter types.
    /// </summary>
    public delegate void _IOpenObjectTrackerEvents_ObjectTrackedEventHandler(object sender, _IOpenObjectTrackerEvents_ObjectTrackedEvent e);

    public delegate void _IOpenObjectTrackerEvents_TrackModeChangedEventHandler(object sender, _IOpenObjectTrackerEvents_TrackModeChangedEvent e);

    public delegate void _IOpenObjectTrackerEvents_TrackStatusChangedEventHandler(object sender, _IOpenObjectTrackerEvents_TrackStatusChangedEvent e);
}
