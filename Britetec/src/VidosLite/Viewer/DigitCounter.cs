/*
 * Builds an integer from decimal digits entered one at a time, leftmost first, and counts how many
 * were entered. Int reads -1 until the first digit arrives.
 */
namespace Britetec.VidosLite.Viewer 
{
    public class DigitCounter
    {
        public DigitCounter()
        {
            Reset();
        }

        //------------------------------ METHODS ------------------------------

        public void AddDigit(int rightmostDigit)
        {
            // The value -1 means no digit yet, so the first digit starts from 0 instead of
            // extending -1. For example, 4 then 2 gives Int 42 and Count 2.
            if (m_int < 0) // not yet initialized?
                m_int = 0;

            m_int = m_int * 10 + rightmostDigit;
            m_count++;
        }

        public void Reset()
        {
            m_int = -1;
            m_count = 0;
        }

        public int Int { get { return m_int; } }
        public int Count { get { return m_count; } }

        //------------------------------ MEMBERS ------------------------------

        private int m_int;
        private int m_count;
    }
}
