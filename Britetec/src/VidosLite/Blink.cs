/*
 * Drives a timed alarm frame on one layout tile, found by line and coder id. A WinForms timer
 * ticks every 100 ms but acts only when more than 500 ms have passed. The first acting tick finds
 * the tile, and later ticks toggle (mode 1) or set its frame. stop() then disposes the timer and
 * clears the frame.
 */
using System;
using System.Windows.Forms;


namespace Britetec.VidosLite
{
  public class Blink
  {
    private Timer m_timerBlink = null;

    private LayoutManager m_layoutManager = null;
    private LayoutTile m_layoutTile = null;

    private int m_blinkCount = 0;

    private int m_mode = 1;

    public int LineId = 0;
    public int CoderId = 0;

    private DateTime m_lastTickTime = DateTime.MinValue;


    public Blink(LayoutManager layoutManager, int lineId, int coderId, int mode)
    {
      m_layoutManager = layoutManager;
      LineId = lineId;
      CoderId = coderId;
      m_mode = mode;

      m_timerBlink = new Timer();
      m_timerBlink.Tick += new EventHandler(TimerBlink_Tick);
      m_timerBlink.Interval = 100;
      m_timerBlink.Start();
    }

    public void Stop()
    {
      stop();
    }

    /// <summary>
    /// Guards each step on null, so a second call, such as Stop() after the timer has already ended
    /// itself, does nothing.
    /// </summary>
    private void stop()
    {
      if (m_timerBlink != null)
      {
        m_timerBlink.Stop();
        m_timerBlink.Tick -= new EventHandler(TimerBlink_Tick);
        m_timerBlink.Dispose();
        m_timerBlink = null;
      }
      if (m_layoutTile != null)
        m_layoutTile.ClearAlarmFrame();

      m_layoutTile = null;
    }

    private void TimerBlink_Tick(object sender, EventArgs e)
    {
      DateTime tickTime = DateTime.Now;
      // m_lastTickTime starts at DateTime.MinValue, so the first tick always passes this check.
      if ((tickTime - m_lastTickTime).TotalMilliseconds > 500)
      {
        // The tile is looked up only on the first acting tick. If none matches then, later ticks
        // skip the frame update but still count toward stopping.
        if (m_blinkCount == 0)
        {
          for (int i = 0; i < m_layoutManager.ActiveControls.Count; i++)
          {
            LayoutTile lt = m_layoutManager.ActiveControls[i] as LayoutTile;
            if (lt != null)
            {
              if (lt.LineId == LineId && lt.CoderId == CoderId)
              {
                m_layoutTile = lt;
                break;
              }
            }
          }
        }
        if (m_layoutTile != null)
        {
          if (m_mode == 1)
            m_layoutTile.ToggleAlarmFrame();
          else
            m_layoutTile.SetAlarmFrame();
        }
        // Counts 0 through 11 act, so twelve updates run. The twelfth one is immediately followed
        // by stop(), which clears the frame.
        if (m_blinkCount > 10)
          stop();
        m_blinkCount++;
        m_lastTickTime = tickTime;
      }
    }
  }

}
