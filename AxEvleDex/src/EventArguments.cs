/*
 * Plain data holders, one for each SDK event: each constructor copies its parameters into the
 * public fields of the same names, with no checks, conversion or defaults, and nothing in these
 * classes raises or handles the events.
 */
namespace AxEvleDex
{
    /// <summary>
    /// Event-argument classes that the delegates and multicasters name and that no other file
    /// holds. Like the others, the public fields carry the COM arguments unchanged.
    /// </summary>
    public class _IAudioOutputEvents_ConnectionStateChangedEvent
    {
        /// <summary>
        /// Public and writable, so a handler can change it after construction; nothing here guards
        /// against that.
        /// </summary>
        public EvleDex.ConnectResultEnum state;

        public _IAudioOutputEvents_ConnectionStateChangedEvent(EvleDex.ConnectResultEnum state)
        {
            this.state = state;
        }
    }

    public class _IBVIPStatisticProviderEvents_StatisticAvailableEvent
    {
        public uint statistic;

        public double value;

        public _IBVIPStatisticProviderEvents_StatisticAvailableEvent(uint statistic, double value)
        {
            this.statistic = statistic;
            this.value = value;
        }
    }

    public class _IDataStreamEvents_DisconnectedEvent
    {
        /// <summary>
        /// Holds a reference to the stream object that came with the event, not a copy of it.
        /// </summary>
        public EvleDex.IDataStream pDataStream;

        public _IDataStreamEvents_DisconnectedEvent(EvleDex.IDataStream pDataStream)
        {
            this.pDataStream = pDataStream;
        }
    }

    public class _IDataStreamEvents_VolumeChangedEvent
    {
        public EvleDex.IDataStream pDataStream;

        public int volume;

        public _IDataStreamEvents_VolumeChangedEvent(EvleDex.IDataStream pDataStream, int volume)
        {
            this.pDataStream = pDataStream;
            this.volume = volume;
        }
    }

    public class _IDataStreamEvents_ConnectionStateChangedEvent
    {
        public EvleDex.IDataStream pDataStream;

        public EvleDex.ConnectResultEnum state;

        /// <summary>
        /// Both values are kept together, so a handler sees which stream the new state belongs to.
        /// </summary>
        public _IDataStreamEvents_ConnectionStateChangedEvent(EvleDex.IDataStream pDataStream, EvleDex.ConnectResultEnum state)
        {
            this.pDataStream = pDataStream;
            this.state = state;
        }
    }

    public class _IMediaDatabaseEvents_ProgressEvent
    {
        public int transactionID;

        /// <summary>
        /// Stored as passed; no check here keeps it between 0 and 100.
        /// </summary>
        public int progressPercent;

        public EvleDex.MitaLiaHresultEnum status;

        public _IMediaDatabaseEvents_ProgressEvent(int transactionID, int progressPercent, EvleDex.MitaLiaHresultEnum status)
        {
            this.transactionID = transactionID;
            this.progressPercent = progressPercent;
            this.status = status;
        }
    }

    public class _IMediaDatabaseEvents_InfoEvent
    {
        /// <summary>
        /// A null text is stored as null, since the constructor checks nothing.
        /// </summary>
        public string infoText;

        public _IMediaDatabaseEvents_InfoEvent(string infoText)
        {
            this.infoText = infoText;
        }
    }

    public class _IVideoInputEvents_SignalStateChangedEvent
    {
        public EvleDex.IVideoInput pEventSource;

        /// <summary>
        /// The three flags are separate values from one event; none of them is derived from another
        /// here.
        /// </summary>
        public bool signalState;

        public bool motion;

        public bool alarm;

        public _IVideoInputEvents_SignalStateChangedEvent(EvleDex.IVideoInput pEventSource, bool signalState, bool motion, bool alarm)
        {
            this.pEventSource = pEventSource;
            this.signalState = signalState;
            this.motion = motion;
            this.alarm = alarm;
        }
    }
}
