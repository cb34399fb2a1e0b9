using System;
using System.Collections.Generic;

namespace Britetec.VidosLite.Viewer
{
    /// <summary>
    /// A looping sequence of banner images (Banner01..99 in the conf folder) at one banner
    /// position of a line, each shown for the dwell time.
    /// </summary>
    public class BannerSalvo
    {
        public BannerSalvo(int lineId, BannerPositionType bannerPosition, List<int> bannerIndices, int dwellTimeS)
        {
            LineId = lineId;
            BannerPosition = bannerPosition;
            m_bannerIndices = new List<int>(bannerIndices);
            m_dwellTimeS = Math.Max(1, dwellTimeS);
        }

        public int LineId { get; private set; }

        public BannerPositionType BannerPosition { get; private set; }

        /// <summary>
        /// Called once a second with the seconds elapsed. Returns true with the banner index to
        /// show when it changes: at the first call, then each dwell time.
        /// </summary>
        public bool GetNext(int elapsedS, out int bannerIndex)
        {
            bannerIndex = 0;
            if (m_bannerIndices.Count == 0)
                return false;
            if (m_nextStepS >= 0 && elapsedS < m_nextStepS)
                return false;

            bool first = m_nextStepS < 0;
            int previous = m_index;
            m_index = first ? 0 : (m_index + 1) % m_bannerIndices.Count;
            m_nextStepS = elapsedS + m_dwellTimeS;
            bannerIndex = m_bannerIndices[m_index];
            // A single banner is loaded once, not again each dwell time.
            return first || m_bannerIndices[previous] != bannerIndex;
        }

        /// <summary>
        /// Tells the banner handlers which banner to show; 0 clears the position.
        /// </summary>
        public static void FireBannerSalvoStateChanged(int lineId, BannerPositionType bannerPosition, int bannerIndex)
        {
            if (BannerSalvoStateChanged != null)
                BannerSalvoStateChanged(lineId, bannerPosition, bannerIndex);
        }

        // constants -------------------------------------------------------------------

        public delegate void BannerSalvoStateChangedDelegate(int lineId, BannerPositionType bannerPosition, int bannerIndex);

        // events ----------------------------------------------------------------------

        public static event BannerSalvoStateChangedDelegate BannerSalvoStateChanged;

        // attributes ------------------------------------------------------------------

        private List<int> m_bannerIndices;
        private int m_dwellTimeS;
        private int m_index = 0;
        private int m_nextStepS = -1;
    }
}
