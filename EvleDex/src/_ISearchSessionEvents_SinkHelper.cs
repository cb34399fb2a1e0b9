/*
 * Forwards search-session COM events (progress, results, timelines, tracks, VCA configuration
 * results and data sizes) to delegates kept in public fields. Each method calls its delegate only
 * when one is set, so a helper carrying a single handler ignores the other five events. The cookie
 * field holds the value used to unadvise the helper.
 */
using System;
using System.Runtime.InteropServices;

namespace EvleDex{
    /// <summary>
    /// ClassInterface None lets COM see only the implemented event interface, and FHidden marks the
    /// type hidden in the type library.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _ISearchSessionEvents_SinkHelper : _ISearchSessionEvents
    {
        /// <summary>
        /// Any of these delegates may be null, and a null one makes its event a no-op on this sink.
        /// </summary>
        public _ISearchSessionEvents_ProgressEventHandler m_ProgressDelegate;
        public _ISearchSessionEvents_ResultAvailableEventHandler m_ResultAvailableDelegate;
        public _ISearchSessionEvents_TimelineAvailableEventHandler m_TimelineAvailableDelegate;
        public _ISearchSessionEvents_TrackAvailableEventHandler m_TrackAvailableDelegate;
        public _ISearchSessionEvents_VcaConfigResultAvailableEventHandler m_VcaConfigResultAvailableDelegate;
        public _ISearchSessionEvents_DataSizeResultAvailableEventHandler m_DataSizeResultAvailableDelegate;
        /// <summary>
        /// Filled in from Advise and needed to unadvise exactly this sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// A_1 and A_2 are forwarded unchanged; with no delegate the call returns without effect.
        /// </summary>
        public void Progress(int A_1, ISearchSession A_2)
        {
            if (this.m_ProgressDelegate != null)
                this.m_ProgressDelegate(A_1, A_2);
        }

        public void ResultAvailable(SearchTypeEnum A_1, ISearchResult A_2, ISearchSession A_3)
        {
            if (this.m_ResultAvailableDelegate != null)
                this.m_ResultAvailableDelegate(A_1, A_2, A_3);
        }

        public void TimelineAvailable(SearchTypeEnum A_1, ITimeline A_2, ISearchSession A_3)
        {
            if (this.m_TimelineAvailableDelegate != null)
                this.m_TimelineAvailableDelegate(A_1, A_2, A_3);
        }

        public void TrackAvailable(SearchTypeEnum A_1, ITrack A_2, ISearchSession A_3)
        {
            if (this.m_TrackAvailableDelegate != null)
                this.m_TrackAvailableDelegate(A_1, A_2, A_3);
        }

        public void VcaConfigResultAvailable(SearchTypeEnum A_1, BVIPVcaConfigSearchResult A_2, ISearchSession A_3)
        {
            if (this.m_VcaConfigResultAvailableDelegate != null)
                this.m_VcaConfigResultAvailableDelegate(A_1, A_2, A_3);
        }

        public void DataSizeResultAvailable(SearchTypeEnum A_1, DataSizeResult A_2, ISearchSession A_3)
        {
            if (this.m_DataSizeResultAvailableDelegate != null)
                this.m_DataSizeResultAvailableDelegate(A_1, A_2, A_3);
        }

        /// <summary>
        /// Starts with a zero cookie and all six delegates null, so the sink ignores every event
        /// until one is assigned.
        /// </summary>
        internal _ISearchSessionEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ProgressDelegate = (_ISearchSessionEvents_ProgressEventHandler)null;
            this.m_ResultAvailableDelegate = (_ISearchSessionEvents_ResultAvailableEventHandler)null;
            this.m_TimelineAvailableDelegate = (_ISearchSessionEvents_TimelineAvailableEventHandler)null;
            this.m_TrackAvailableDelegate = (_ISearchSessionEvents_TrackAvailableEventHandler)null;
            this.m_VcaConfigResultAvailableDelegate = (_ISearchSessionEvents_VcaConfigResultAvailableEventHandler)null;
            this.m_DataSizeResultAvailableDelegate = (_ISearchSessionEvents_DataSizeResultAvailableEventHandler)null;
        }
    }

}
