using Britetec.VidosLite.Viewer;

namespace Britetec.VidosLite
{
    /// <summary>
    /// Abstract interface for getting processor load and decoder statistics.
    /// The actual implementation is platform dependent.
    /// </summary>
    public class ILoadInfo
    {
        // methods ---------------------------------------------------------------------

        /// <summary>
        /// Raises the ProcessorOverloadChanged event.
        /// </summary>
        protected void FireProcessorOverloadChanged(bool overload)
        {
            if (ProcessorOverloadChanged != null)
                ProcessorOverloadChanged(overload);
        }

        /// <summary>
        /// Returns the frame counters collected over the last observation time span.
        /// </summary>
        public virtual void GetStatistics(out ulong numReceivedFrames, out ulong numRenderJobs, out ulong numAbortedRenderJobs, out ulong numFailedDecodingJobs, out int observationTimeSpanMs)
        {
            numReceivedFrames = 0;
            numRenderJobs = 0;
            numAbortedRenderJobs = 0;
            numFailedDecodingJobs = 0;
            observationTimeSpanMs = 0;
        }

        // properties ------------------------------------------------------------------

        /// <summary>
        /// Returns the latest statistics snapshot, or null before the first one.
        /// </summary>
        public virtual StatisticsInfoData StatisticsInfo
        {
            get { return null; }
        }

        /// <summary>
        /// Returns the highest frame rate that is rendered per video.
        /// </summary>
        public virtual int MaxRenderFrameRateFps
        {
            get { return 0; }
        }

        /// <summary>
        /// Returns true if real-time decoding and rendering is no longer possible.
        /// </summary>
        public virtual bool ProcessorOverload
        {
            get { return false; }
        }

        // constants -------------------------------------------------------------------

        public delegate void ProcessorOverloadChangedDelegate(bool overload);

        // events ----------------------------------------------------------------------

        public event ProcessorOverloadChangedDelegate ProcessorOverloadChanged; // processor overload state changed
    }
}
