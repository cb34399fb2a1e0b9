using System;
using System.Collections.Generic;

namespace Britetec.VidosLite.Viewer
{
    /// <summary>
    /// A looping sequence of cameras shown on one tile (line, coder). Each camera stays for the
    /// dwell time; setting ResumeTime into the future pauses the sequence until then
    /// (DateTime.MaxValue: until continued).
    /// </summary>
    public class Salvo
    {
        public Salvo(int lineId, int coderId, List<EncoderInfo> encoders, int dwellTimeS)
        {
            LineId = lineId;
            CoderId = coderId;
            m_encoders = new List<EncoderInfo>(encoders);
            m_dwellTimeS = Math.Max(1, dwellTimeS);
        }

        public int LineId { get; private set; }

        public int CoderId { get; private set; }

        /// <summary>
        /// The sequence stands still before this time.
        /// </summary>
        public DateTime ResumeTime = DateTime.MinValue;

        /// <summary>
        /// Urls of all devices of the sequence, each once.
        /// </summary>
        public List<string> GetEncoderUrls()
        {
            List<string> urls = new List<string>();
            foreach (EncoderInfo encoder in m_encoders)
            {
                if (!urls.Contains(encoder.Url))
                    urls.Add(encoder.Url);
            }
            return urls;
        }

        /// <summary>
        /// Called once a second with the seconds elapsed. Returns true with the next camera when it
        /// is due: at the first call, then each dwell time while not paused. presetOnly tells that
        /// only the preset changes on the stream that is already shown. While paused, the seconds
        /// left are reported through SalvoPauseStateChanged (Int32.MaxValue: no end, 0: running).
        /// </summary>
        public bool GetNext(int elapsedS, out EncoderInfo encoder, out bool presetOnly)
        {
            encoder = null;
            presetOnly = false;

            DateTime now = DateTime.Now;
            int waitingTimeS = 0;
            if (now < ResumeTime)
                waitingTimeS = (ResumeTime == DateTime.MaxValue) ? Int32.MaxValue : (int)Math.Ceiling((ResumeTime - now).TotalSeconds);
            if (waitingTimeS != m_waitingTimeS)
            {
                m_waitingTimeS = waitingTimeS;
                if (SalvoPauseStateChanged != null)
                    SalvoPauseStateChanged(LineId, CoderId, waitingTimeS);
            }
            if (waitingTimeS > 0)
            {
                // The current camera gets a whole dwell time once the salvo continues.
                m_nextStepS = -1;
                return false;
            }
            if (m_encoders.Count == 0)
                return false;
            if (m_nextStepS < 0 && m_current != null)
                m_nextStepS = elapsedS + m_dwellTimeS;
            if (m_current != null && elapsedS < m_nextStepS)
                return false;

            EncoderInfo previous = m_current;
            m_index = (previous == null) ? 0 : (m_index + 1) % m_encoders.Count;
            m_current = m_encoders[m_index];
            m_nextStepS = elapsedS + m_dwellTimeS;

            encoder = m_current;
            presetOnly = previous != null && previous.Hash == m_current.Hash && previous.Url == m_current.Url;
            return true;
        }

        /// <summary>
        /// Ends the salvo: a pause shown for its tile is cleared.
        /// </summary>
        public void Cleanup()
        {
            if (m_waitingTimeS != 0 && SalvoPauseStateChanged != null)
                SalvoPauseStateChanged(LineId, CoderId, 0);
            m_waitingTimeS = 0;
            m_current = null;
            m_encoders.Clear();
        }

        // constants -------------------------------------------------------------------

        public delegate void SalvoPauseStateChangedDelegate(int lineId, int coderId, int waitingTimeS);

        // events ----------------------------------------------------------------------

        public static event SalvoPauseStateChangedDelegate SalvoPauseStateChanged;

        // attributes ------------------------------------------------------------------

        private List<EncoderInfo> m_encoders;
        private int m_dwellTimeS;
        private int m_index = 0;
        private EncoderInfo m_current = null;
        private int m_nextStepS = -1;
        private int m_waitingTimeS = 0;
    }
}
