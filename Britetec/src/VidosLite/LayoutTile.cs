/*
 * A tile control in the layout that hosts one Monitor child, inset by a shared frame width, and
 * draws a coloured frame around it. Callers connect or disconnect video through it, switch it to
 * full-screen or picture-in-picture bounds, and keep a stack of highlighting indexes whose last
 * entry picks the border colour. Alarm events for its line and coder ask the parent LayoutManager
 * to start a Blink, which toggles or sets the alarm frame; connecting, disconnecting or an
 * alarm-off event stops it. Frames are drawn directly by Redraw or queued as DrawJobs by
 * AddRedrawJobs, and each visual change marks the line dirty on LayoutManager.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Britetec.Util;
using Britetec.VidosLite.Viewer;


namespace Britetec.VidosLite
{
  public class LayoutTile : Control
  {
    /// <summary>
    /// Used by WndProc to pass WM_COMMAND messages on to the embedded control's window.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("user32.dll")]
    static extern bool SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);

    [System.Runtime.InteropServices.DllImport("unmanaged.dll")]
    public static extern void VideoOutputStatusChange(int screen, int tile, int status);

    private const int WM_COMMAND = 0x0111;

    /// <summary>
    /// A real change of coder clears all highlighting (index 0 means all). When indexes were
    /// present, this fires HighlightingIndexChanged with the new coder id and marks the line dirty.
    /// Assigning the same value does nothing.
    /// </summary>
    public int CoderId
    {
      get
      {
        return m_coderId;
      }
      set
      {
        if (m_coderId != value)
        {
          m_coderId = value;
          ClearHighlightingIndex(0);
        }
      }
    }

    public int LineId = 0;
    public int PreviousCoderId = 0;
    public bool SuppressConnects = false;
    public CfgTileInfo TileInfo = null;

    private int m_coderId = 0;

    private Monitor m_monitor = null;
    /// <summary>
    /// When true, the inner frame uses AlarmPen instead of the highlighting colour. Redraw and
    /// AddRedrawJobs reset it while the monitor is idle or in connect error.
    /// </summary>
    private bool m_alarmFrame = false;
    private Size m_maxSize = new Size(0, 0);
    /// <summary>
    /// Rectangle restored when leaving full-screen or picture-in-picture. SetBounds,
    /// SetFullScreen(true) and SetPictureInPicture(true) record it.
    /// </summary>
    private Rectangle m_actualBounds = new Rectangle(0, 0, 0, 0);
    private bool m_fullScreen = false;
    private bool m_pictureInPicture = false;
    /// <summary>
    /// Ordered set of border-pen indexes in 1..16 with no duplicates. The last element is the
    /// active colour, so re-adding an index moves it to the end.
    /// </summary>
    private List<int> m_highlightingIndex = new List<int>();

    /// <summary>
    /// Frame thickness in pixels, shared by all tiles. The monitor is inset by it on every side,
    /// and the outer-frame painters choose their edge style from it.
    /// </summary>
    private static int s_cameoDistance = Config.GetInt32("CameoDistance", 4);
    private static object s_alarmPenMutex = new object();
    private static bool s_alarmPenInitialized = false;
    /// <summary>
    /// AlarmPen replaces this with the configured colour on its first read, and drawing goes
    /// through AlarmPen, so this red is not what gets drawn.
    /// </summary>
    private static Pen s_alarmPen = new Pen(Color.Red);
    private static Pen s_blackPen = new Pen(Color.Black);
    /// <summary>
    /// Index 0 matches the tile's back colour and is the border with no highlight; 1..16 are
    /// highlight colours.
    /// </summary>
    private static Pen[] s_borderPens = null;
    private static Pen s_highlightedPen = new Pen(Color.White);
    private static Pen s_lightEdgePen = new Pen(Color.FromArgb(145, 145, 145));
    private static Pen s_backPen = new Pen(Appearance.BackColor);
    private static Pen s_darkEdgePen = new Pen(Appearance.DarkEdgeColor);

    /// <summary>
    /// LayoutTile's constructor
    /// </summary>
    public LayoutTile(int lineId, Size maxSize, bool suppressConnects)
    {
      LineId = lineId;
      m_maxSize = maxSize;

      SuppressConnects = suppressConnects;

      // Built by the first constructor call and reused by later tiles. SetHighlightingIndex bounds
      // indexes by this array's length.
      if (s_borderPens == null)
      {
        s_borderPens = new Pen[17];
        s_borderPens[0] = new Pen(Color.FromArgb(57, 57, 74));
        s_borderPens[1] = new Pen(Color.White);
        s_borderPens[2] = new Pen(Color.LightYellow);
        s_borderPens[3] = new Pen(Color.LightGreen);
        s_borderPens[4] = new Pen(Color.LightBlue);
        s_borderPens[5] = new Pen(Color.Magenta);
        s_borderPens[6] = new Pen(Color.Cyan);
        s_borderPens[7] = new Pen(Color.LightCoral);
        s_borderPens[8] = new Pen(Color.LightSeaGreen);
        s_borderPens[9] = new Pen(Color.SpringGreen);
        s_borderPens[10] = new Pen(Color.HotPink);
        s_borderPens[11] = new Pen(Color.MediumTurquoise);
        s_borderPens[12] = new Pen(Color.Purple);
        s_borderPens[13] = new Pen(Color.Green);
        s_borderPens[14] = new Pen(Color.Orange);
        s_borderPens[15] = new Pen(Color.SandyBrown);
        s_borderPens[16] = new Pen(Color.LightGray);
      }

      // The styles suppress background erasing, and OnPaint and the Paint handler are empty. The
      // tile's frame is drawn through Redraw or AddRedrawJobs rather than in paint events.
      SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);
      UpdateStyles();
      BackColor = Color.FromArgb(57, 57, 74);
      AllowDrop = false;
      this.Resize += new EventHandler(LayoutTile_Resize);
      this.Move += new EventHandler(LayoutTile_Move);
      this.Paint += new PaintEventHandler(LayoutTile_Paint);
      this.KeyDown += new KeyEventHandler(LayoutTile_KeyDown);
      this.MouseMove += new MouseEventHandler(LayoutTile_MouseMove);
      this.MouseDown += new MouseEventHandler(LayoutTile_MouseDown);

      // Not docked. SetMonitorPosition places it by hand on each Move and Resize.
      m_monitor = new Monitor(this);
      Controls.Add(m_monitor);
      m_monitor.Dock = DockStyle.None;
      m_monitor.DisplayStateChanged += new Monitor.Monitor_DisplayStateChangedDelegate(Monitor_DisplayStateChanged);
      // Subscribes to a static event, so every tile sees alarms for all lines and filters by its
      // own ids. Dispose removes the subscription.
      MitaLiaDisplay.VideoInputAlarmEvent += new MitaLiaDisplay.VideoInputAlarmEventDelegate(MitaLiaDisplay_VideoInputAlarmEvent);
    }

    public int VideoMemoryLoad
    {
      get
      {
        return m_monitor.VideoMemoryLoad;
      }
    }

    /// <summary>
    /// Only stores the size used as the full-screen bounds and as the screen reference for
    /// picture-in-picture placement. The current bounds stay unchanged.
    /// </summary>
    public void UpdateEmbedding(Size maxSize)
    {
      m_maxSize = maxSize;
    }

    private void LayoutTile_Move(object sender, EventArgs e)
    {
      SetMonitorPosition();
    }

    private void LayoutTile_Resize(object sender, EventArgs e)
    {
      SetMonitorPosition();
    }

    /// <summary>
    /// Sets normal layout bounds and drops both mode flags without restoring anything. The new
    /// rectangle becomes the one later modes save and restore.
    /// </summary>
    public void SetBounds(Rectangle bounds)
    {
      Bounds = bounds;
      m_actualBounds = Bounds;
      m_fullScreen = false;
      m_pictureInPicture = false;
    }

    public bool IsInFullScreenMode
    {
      get
      {
        return m_fullScreen;
      }
    }

    public bool IsPictureInPictureMode
    {
      get
      {
        return m_pictureInPicture;
      }
    }

    /// <summary>
    /// Entering first leaves picture-in-picture, so m_actualBounds saves the normal layout
    /// rectangle, then fills m_maxSize from the origin. Leaving restores m_actualBounds. It always
    /// returns true and brings the tile to the front whenever the mode is on, even if it was
    /// already on.
    /// </summary>
    public bool SetFullScreen(bool state)
    {
      if (state != m_fullScreen)
      {
        if (state)
        {
          SetPictureInPicture(false);
          m_actualBounds = Bounds;
          Bounds = new Rectangle(new Point(0, 0), m_maxSize);
        }
        else
          Bounds = m_actualBounds;
        SetMonitorPosition();
        m_fullScreen = state;
      }
      if (m_fullScreen)
        BringToFront();

      return true;
    }

    public bool SetPictureInPicture(bool state)
    {
      if (state != m_pictureInPicture)
      {
        if (state)
        {
          SetFullScreen(false);
          m_actualBounds = Bounds;

          // Local margin of one eighth of the smaller side. It is separate from the static frame
          // width s_cameoDistance.
          int cameoDistance = Math.Min(m_actualBounds.Width / 8, m_actualBounds.Height / 8);

          int cx = m_actualBounds.Left + m_actualBounds.Width / 2;
          int cy = m_actualBounds.Top + m_actualBounds.Height / 2;

          int newLeft = 0;
          int newTop = 0;
          int newWidth = m_actualBounds.Width / 2;
          int newHeight = m_actualBounds.Height / 2;

          // The half-size cameo moves to the tile corner on the side of screen centre where the
          // tile's centre lies; the 10 pixel slack sends a centred tile right and down. For
          // example, a tile (960,540,960,540) on 1920x1080 gives margin min(120,67)=67,
          // cx=1440≥950 and cy=810≥530, so the bounds become (1920-480-67, 1080-270-67, 480, 270)
          // = (1373,743,480,270).
          if (cx < m_maxSize.Width / 2 - 10)
            newLeft = m_actualBounds.Left + cameoDistance;
          else
            newLeft = m_actualBounds.Right - newWidth - cameoDistance;

          if (cy < m_maxSize.Height / 2 - 10)
            newTop = m_actualBounds.Top + cameoDistance;
          else
            newTop = m_actualBounds.Bottom - newHeight - cameoDistance;

          Bounds = new Rectangle(newLeft, newTop, newWidth, newHeight);
        }
        else
          Bounds = m_actualBounds;
        SetMonitorPosition();
        m_pictureInPicture = state;
      }
      if (m_pictureInPicture)
        BringToFront();

      return true;
    }

    /// <summary>
    /// Insets the monitor by s_cameoDistance on each side to leave room for the frame: 200x100 with
    /// distance 4 gives (4,4,192,92). If either side is not larger than twice the distance, the
    /// monitor covers the whole tile.
    /// </summary>
    private void SetMonitorPosition()
    {
      Rectangle r = DisplayRectangle;
      if (r.Width > s_cameoDistance * 2 && r.Height > s_cameoDistance * 2)
      {
        r.X += s_cameoDistance;
        r.Y += s_cameoDistance;
        r.Width -= s_cameoDistance * 2;
        r.Height -= s_cameoDistance * 2;
      }
      m_monitor.Left = r.X;
      m_monitor.Top = r.Y;
      m_monitor.Width = r.Width;
      m_monitor.Height = r.Height;
    }

    /// <summary>
    /// A new value affects all tiles, but existing monitors are only repositioned on their next
    /// move or resize.
    /// </summary>
    public static int CameoDistance
    {
      get
      {
        return s_cameoDistance;
      }
      set
      {
        s_cameoDistance = value;
      }
    }

    /// <summary>
    /// The native call receives the parent LayoutManager's line id and this tile's coder id. A tile
    /// without a LayoutManager parent sends nothing.
    /// </summary>
    public void SendVideoOutputStatusChange(int status)
    {
      LayoutManager lm = Parent as LayoutManager;
      if (lm != null)
        VideoOutputStatusChange(lm.LineId, CoderId, status);
    }

    public SourceInfo Source
    {
      get
      {
        return m_monitor.Source;
      }
    }

    /// <summary>
    /// Replaces the ':*@' password marker with the configured password (so ':*@' becomes ':pw@'),
    /// or removes it when none is set. When a password exists, 'user@' becomes 'user:pw@'. Only the
    /// first matching pattern is handled, and all its occurrences are replaced. A pattern at index
    /// 0 or absent leaves the URL unchanged.
    /// </summary>
    public static string InsertLoginData(string connectUrl)
    {
      /* The connect url holds (depending on the driver)

      rtsp://:*@192.168.10.29:554/VideoInput/1/1
      rtsp://192.168.10.29:554/VideoInput/1/1

      rtsps://user@172.31.101.51:322/mpeg4
      rtsps://172.31.101.51:322/mpeg4

      multicast://239.128.245.1:6363/StreamID=1
      multicast://239.128.245.1:6363/StreamID=1?port1=6392&port2=6393

      rtsp://192.168.12.248:554/VideoInput/1/h264/1

      onvif://192.168.11.42:554?uri=rtsp://192.168.11.42/onvif/media/0
      */
      if (connectUrl.IndexOf(":*@") > 0)
      {
        string password = Config.GetString("alarm_ip[@id=10]/password", "");
        if (password == "")
          connectUrl = connectUrl.Replace(":*@", "@");
        else
          connectUrl = connectUrl.Replace(":*@", string.Format(":{0}@", password));
      }
      else if (connectUrl.IndexOf("user@") > 0)
      {
        string password = Config.GetString("alarm_ip[@id=10]/password", "");
        if (password != "")
          connectUrl = connectUrl.Replace("user@", string.Format("user:{0}@", password));
      }
      return connectUrl;
    }

    /// <summary>
    /// Builds a SourceInfo and hands it to the monitor. With SuppressConnects set, the request is
    /// only logged. A non-empty proxy name selects a device-proxy ProgID, and the Metadata flag
    /// enables the overlay. Connecting also stops any blinking and clears the alarm frame.
    /// </summary>
    public void ConnectVideo(string url, int encoder, int encoderLine, int flags, bool allowAudio, string proxy, int viewType, double centerX, double centerY, double pan, double tilt, double scale, int preset, string onvifTransportProtocol, string onvifProfileToken)
    {
      if (SuppressConnects)
      {
        Logger.Log(Logger.LogType.Warning, "Suppressing connect request");
        return;
      }
      SourceInfo source = new SourceInfo();
      source.Url = InsertLoginData(url);
      source.EncoderLine = encoderLine;
      source.Encoder = encoder;
      source.Flags = flags;
      if (proxy != "")
        source.MitaLiaConnectProgID = "GCA." + proxy + ".DeviceProxy";

      source.ViewType = viewType;
      source.CenterX = centerX;
      source.CenterY = centerY;
      source.Pan = pan;
      source.Tilt = tilt;
      source.Scale = scale;
      source.Preset = preset;
      source.OnvifTransportProtocol = onvifTransportProtocol;
      source.OnvifProfileToken = onvifProfileToken;

      if ((flags & (int)EncoderFlagsEnum.Metadata) != 0)
      {
        source.MetadataOverlayEnabled = true;
      }

      source.AllowAudio = allowAudio;
      m_monitor.Source = source;

      stopBlinking();
    }

    public delegate void TileDisconnectedDelegate(int lineId, int coderId);
    /// <summary>
    /// Static, so one handler hears every tile. It is raised by Disconnect with this tile's line
    /// and coder ids.
    /// </summary>
    public static event TileDisconnectedDelegate TileDisconnected;

    public void Disconnect(bool fireTileDisconnected)
    {
      // With no source connected there is nothing to report, so the event is suppressed even when
      // requested.
      if (m_monitor.Source == null)
        fireTileDisconnected = false;
      m_monitor.Source = null;


      stopBlinking();


      if (fireTileDisconnected)
      {
        if (TileDisconnected != null)
          TileDisconnected(LineId, CoderId);
      }
    }

    /// <summary>
    /// Unhooks the static alarm event first so a disposed tile stops reacting to alarms. It then
    /// disconnects without raising TileDisconnected.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      MitaLiaDisplay.VideoInputAlarmEvent -= new MitaLiaDisplay.VideoInputAlarmEventDelegate(MitaLiaDisplay_VideoInputAlarmEvent);
      Disconnect(false);
      base.Dispose(disposing);
    }

    public delegate void HighlightingIndexChangedDelegate(int lineId, int coderId, int[] highlightingIndex);

    public static event HighlightingIndexChangedDelegate HighlightingIndexChanged;

    /// <summary>
    /// Sends null rather than an empty array when nothing is highlighted; otherwise it sends a copy
    /// in insertion order, with the active colour last.
    /// </summary>
    private void FireHighlightingIndexChangedEvent()
    {
      if (HighlightingIndexChanged != null)
      {
        if (m_highlightingIndex.Count == 0)
          HighlightingIndexChanged(LineId, CoderId, null);
        else
          HighlightingIndexChanged(LineId, CoderId, m_highlightingIndex.ToArray());
      }
    }

    /// <summary>
    /// 0 means no highlight and selects the default border pen s_borderPens[0].
    /// </summary>
    public int HighlightingIndex
    {
      get
      {
        if (m_highlightingIndex.Count > 0)
          return m_highlightingIndex[m_highlightingIndex.Count - 1];
        else
          return 0;
      }
    }

    /// <summary>
    /// 0 clears all indexes; any other value removes only that one. The event, repaint and dirty
    /// flag happen only when something was actually removed.
    /// </summary>
    public void ClearHighlightingIndex(int highlightingIndex)
    {
      if (highlightingIndex == 0)
      {
        if (m_highlightingIndex.Count > 0)
        {
          m_highlightingIndex.Clear();
          FireHighlightingIndexChangedEvent();

          Invalidate();
          LayoutManager.SetDirtyFlag(LineId, true, true);
        }
      }
      else
      {
        if (m_highlightingIndex.Contains(highlightingIndex))
        {
          m_highlightingIndex.Remove(highlightingIndex);
          FireHighlightingIndexChangedEvent();
          Invalidate();
          LayoutManager.SetDirtyFlag(LineId, true, true);
        }
      }
    }

    /// <summary>
    /// Only 1..16 are accepted; other values are ignored without notice. An existing index moves to
    /// the end, so [3,5] followed by setting 3 gives [5,3] and colour 3. The event fires even if
    /// the index was already last.
    /// </summary>
    public void SetHighlightingIndex(int highlightingIndex)
    {
      if (highlightingIndex <= 0 || highlightingIndex >= s_borderPens.Length)
        return;

      if (m_highlightingIndex.Contains(highlightingIndex))
        m_highlightingIndex.Remove(highlightingIndex);
      m_highlightingIndex.Add(highlightingIndex);

      FireHighlightingIndexChangedEvent();
      Invalidate();
      LayoutManager.SetDirtyFlag(LineId, true, true);
    }

    /// <summary>
    /// Makes AlarmPen reread the configured colour on its next use.
    /// </summary>
    public static void NotifyNewCameoAlarmFrameColor()
    {
      lock (s_alarmPenMutex)
      {
        s_alarmPenInitialized = false;
      }
    }

    /// <summary>
    /// Reads the colour as 0xRRGGBB and builds an opaque pen: 0xFF8000 gives R=255, G=128, B=0, and
    /// bits above 24 are ignored. The shared lock orders this rebuild against resets from
    /// NotifyNewCameoAlarmFrameColor.
    /// </summary>
    static private Pen AlarmPen
    {
      get
      {
        lock (s_alarmPenMutex)
        {
          if (!s_alarmPenInitialized)
          {
            uint color = Config.GetUInt32("CameoAlarmFrameColor", 0xFF0000);
            Color col = Color.FromArgb((int)(color >> 16) & 255, (int)(color >> 8) & 255, (int)(color & 255));
            s_alarmPen = new Pen(col);

            s_alarmPenInitialized = true;
          }
          return s_alarmPen;
        }
      }
    }

    #region Event handlers

    private void LayoutTile_Paint(object sender, PaintEventArgs e)
    {
    }

    /// <summary>
    /// Keyboard and mouse input go to MonitorWallCarrier; the mouse calls also pass the tile's line
    /// id.
    /// </summary>
    private void LayoutTile_KeyDown(object sender, KeyEventArgs e)
    {
      MonitorWallCarrier.OnKeyDown(e);
    }

    private void LayoutTile_MouseMove(object sender, MouseEventArgs e)
    {
      MonitorWallCarrier.OnMouseMove(e, LineId);
    }

    private void LayoutTile_MouseDown(object sender, MouseEventArgs e)
    {
      MonitorWallCarrier.OnMouseDown(e, LineId);
    }

    #endregion

    /// <summary>
    /// Draws into a shared Graphics at (left, top) instead of painting itself. Each visible
    /// grandchild is redrawn at its summed offset, then the frame is drawn. Every grandchild must
    /// implement IDisplay, or the cast throws.
    /// </summary>
    public void Redraw(Graphics graphics, int left, int top, DateTime time)
    {
      foreach (Control parentControl in Controls)
      {
        foreach (Control control in parentControl.Controls)
        {
          IDisplay d = (IDisplay)control;
          if (d.GetVisible())
            d.Redraw(graphics, left + parentControl.Left + control.Left, top + parentControl.Top + control.Top, time);
        }
      }

      // Idle or connect-error monitors never show the alarm frame, even if a Blink set it.
      if (m_monitor.State == DisplayStateEnum.Idle)
        m_alarmFrame = false;
      else if (m_monitor.State == DisplayStateEnum.ConnectError)
        m_alarmFrame = false;

      // The inner frame needs more than 2 pixels each way. The outer edges need more than twice
      // the frame width.
      Rectangle r = DisplayRectangle;
      if (r.Width > 2 && r.Height > 2)
        DrawInnerFrame(graphics, left, top);

      if (r.Width > 2 * s_cameoDistance && r.Height > 2 * s_cameoDistance)
        DrawOuterFrame(graphics, left, top);
    }

    /// <summary>
    /// Same order and conditions as Redraw, but it records DrawJobs with colours instead of
    /// drawing, so both must be changed together.
    /// </summary>
    public void AddRedrawJobs(List<DrawJob> drawJobs, int left, int top, DateTime time)
    {
      foreach (Control parentControl in Controls)
      {
        foreach (Control control in parentControl.Controls)
        {
          IDisplay d = (IDisplay)control;
          if (d.GetVisible())
            d.AddRedrawJobs(drawJobs, left + parentControl.Left + control.Left, top + parentControl.Top + control.Top, time);
        }
      }

      if (m_monitor.State == DisplayStateEnum.Idle)
        m_alarmFrame = false;
      else if (m_monitor.State == DisplayStateEnum.ConnectError)
        m_alarmFrame = false;

      Rectangle r = DisplayRectangle;
      if (r.Width > 2 && r.Height > 2)
        AddDrawInnerFrameJobs(drawJobs, left, top);

      if (r.Width > 2 * s_cameoDistance && r.Height > 2 * s_cameoDistance)
        AddDrawOuterFrameJobs(drawJobs, left, top);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
    }

    /// <summary>
    /// Fills the ring between the tile edge and the monitor inset; for 200x100 with distance 4,
    /// that is the full rectangle minus (4,4,192,92). A tile too small for the inset is filled
    /// solid. The alarm colour takes precedence over highlighting.
    /// </summary>
    private void DrawInnerFrame(Graphics graphics, int left, int top)
    {
      Rectangle r = DisplayRectangle;
      Region region = new Region(new Rectangle(left + r.X, top + r.Y, r.Width, r.Height));
      if (r.Width > s_cameoDistance * 2 && r.Height > s_cameoDistance * 2)
        region.Exclude(new Rectangle(left + r.X + s_cameoDistance, top + r.Y + s_cameoDistance, r.Width - s_cameoDistance * 2, r.Height - s_cameoDistance * 2));

      Pen p = m_alarmFrame ? AlarmPen : s_borderPens[HighlightingIndex];
      graphics.FillRegion(p.Brush, region);
    }

    private void AddDrawInnerFrameJobs(List<DrawJob> drawJobs, int left, int top)
    {
      Rectangle r = DisplayRectangle;
      Region region = new Region(new Rectangle(left + r.X, top + r.Y, r.Width, r.Height));
      if (r.Width > s_cameoDistance * 2 && r.Height > s_cameoDistance * 2)
        region.Exclude(new Rectangle(left + r.X + s_cameoDistance, top + r.Y + s_cameoDistance, r.Width - s_cameoDistance * 2, r.Height - s_cameoDistance * 2));

      Pen p = m_alarmFrame ? AlarmPen : s_borderPens[HighlightingIndex];
      drawJobs.Add(new DrawFilledRegionJob(p.Color, region));
    }

    /// <summary>
    /// Bevel style depends on the frame width. Above 3, a light top-left and dark bottom-right edge
    /// at inset 1 sit between back-colour outlines at insets 0 and 2. At 3, a back outline at inset
    /// 0 is drawn before the bevel. At 2, only a bevel on the outer edge is drawn. At 1 or less,
    /// nothing is drawn.
    /// </summary>
    private void DrawOuterFrame(Graphics graphics, int left, int top)
    {
      if (s_cameoDistance > 3)
      {
        graphics.DrawLines(s_lightEdgePen, new Point[] { new Point(left + 1, top + Height - 3), new Point(left + 1, top + 1), new Point(left + Width - 2, top + 1) });
        graphics.DrawLines(s_darkEdgePen, new Point[] { new Point(left + Width - 2, top + 2), new Point(left + Width - 2, top + Height - 2), new Point(left + 1, top + Height - 2) });
        graphics.DrawLines(s_backPen, new Point[] { new Point(left, top), new Point(left + Width - 1, top), new Point(left + Width - 1, top + Height - 1), new Point(left, top + Height - 1), new Point(left, top) });
        graphics.DrawLines(s_backPen, new Point[] { new Point(left + 2, top + 2), new Point(left + Width - 3, top + 2), new Point(left + Width - 3, top + Height - 3), new Point(left + 2, top + Height - 3), new Point(left + 2, top + 2) });
      }
      else if (s_cameoDistance > 2)
      {
        graphics.DrawLines(s_backPen, new Point[] { new Point(left, top), new Point(left + Width - 1, top), new Point(left + Width - 1, top + Height - 1), new Point(left, top + Height - 1), new Point(left, top) });
        graphics.DrawLines(s_lightEdgePen, new Point[] { new Point(left + 1, top + Height - 3), new Point(left + 1, top + 1), new Point(left + Width - 2, top + 1) });
        graphics.DrawLines(s_darkEdgePen, new Point[] { new Point(left + Width - 2, top + 2), new Point(left + Width - 2, top + Height - 2), new Point(left + 1, top + Height - 2) });
      }
      else if (s_cameoDistance > 1)
      {
        graphics.DrawLines(s_lightEdgePen, new Point[] { new Point(left, top + Height - 2), new Point(left, top), new Point(left + Width - 1, top) });
        graphics.DrawLines(s_darkEdgePen, new Point[] { new Point(left + Width - 1, top + 1), new Point(left + Width - 1, top + Height - 1), new Point(left, top + Height - 1) });
      }
    }

    /// <summary>
    /// Mirrors DrawOuterFrame as DrawLinesJob entries using the pens' colours, in the same order.
    /// </summary>
    private void AddDrawOuterFrameJobs(List<DrawJob> drawJobs, int left, int top)
    {
      if (s_cameoDistance > 3)
      {
        drawJobs.Add(new DrawLinesJob(s_lightEdgePen.Color, new Point[] { new Point(left + 1, top + Height - 3), new Point(left + 1, top + 1), new Point(left + Width - 2, top + 1) }));
        drawJobs.Add(new DrawLinesJob(s_darkEdgePen.Color, new Point[] { new Point(left + Width - 2, top + 2), new Point(left + Width - 2, top + Height - 2), new Point(left + 1, top + Height - 2) }));
        drawJobs.Add(new DrawLinesJob(s_backPen.Color, new Point[] { new Point(left, top), new Point(left + Width - 1, top), new Point(left + Width - 1, top + Height - 1), new Point(left, top + Height - 1), new Point(left, top) }));
        drawJobs.Add(new DrawLinesJob(s_backPen.Color, new Point[] { new Point(left + 2, top + 2), new Point(left + Width - 3, top + 2), new Point(left + Width - 3, top + Height - 3), new Point(left + 2, top + Height - 3), new Point(left + 2, top + 2) }));
      }
      else if (s_cameoDistance > 2)
      {
        drawJobs.Add(new DrawLinesJob(s_backPen.Color, new Point[] { new Point(left, top), new Point(left + Width - 1, top), new Point(left + Width - 1, top + Height - 1), new Point(left, top + Height - 1), new Point(left, top) }));
        drawJobs.Add(new DrawLinesJob(s_lightEdgePen.Color, new Point[] { new Point(left + 1, top + Height - 3), new Point(left + 1, top + 1), new Point(left + Width - 2, top + 1) }));
        drawJobs.Add(new DrawLinesJob(s_darkEdgePen.Color, new Point[] { new Point(left + Width - 2, top + 2), new Point(left + Width - 2, top + Height - 2), new Point(left + 1, top + Height - 2) }));
      }
      else if (s_cameoDistance > 1)
      {
        drawJobs.Add(new DrawLinesJob(s_lightEdgePen.Color, new Point[] { new Point(left, top + Height - 2), new Point(left, top), new Point(left + Width - 1, top) }));
        drawJobs.Add(new DrawLinesJob(s_darkEdgePen.Color, new Point[] { new Point(left + Width - 1, top + 1), new Point(left + Width - 1, top + Height - 1), new Point(left, top + Height - 1) }));
      }
    }

    #region window message delegate
    /// <summary>
    /// While the monitor has an embedded control, WM_COMMAND is also sent to that control's window
    /// synchronously before normal processing.
    /// </summary>
    protected override void WndProc(ref Message m)
    {
      if (m_monitor.AxCameoControl != null)
      {
        if (m.Msg == WM_COMMAND)
        {
          SendMessage(m_monitor.AxCameoControl.Handle, m.Msg, m.WParam, m.LParam);
        }
      }
      base.WndProc(ref m);
    }
    #endregion

    /// <summary>
    /// Repaints and marks the line dirty on each display-state change, so the next redraw applies
    /// the idle or error reset of the alarm frame.
    /// </summary>
    private void Monitor_DisplayStateChanged()
    {
      Invalidate();
      LayoutManager.SetDirtyFlag(LineId, true, true);
    }

    /// <summary>
    /// Only events for this tile's line and coder matter. An alarm starts blinking in the parent
    /// LayoutManager with the configured mode: 0 or less disables it, 1 makes Blink toggle, and
    /// higher values hold the frame on. An alarm-off event stops blinking.
    /// </summary>
    private void MitaLiaDisplay_VideoInputAlarmEvent(int lineId, int coderId, bool alarm)
    {
      if (lineId == LineId && coderId == CoderId)
      {
        if (alarm)
        {
          LayoutManager lm = Parent as LayoutManager;
          if (lm != null)
          {
            int blinkMode = Config.GetInt32("CameoAlarmMode", 1);
            if (blinkMode > 0)
              lm.StartBlinking(LineId, CoderId, blinkMode);
          }
        }
        else
          stopBlinking();
      }
    }

    /// <summary>
    /// Asks the parent to end this tile's Blink, then clears the frame here as well, so it is
    /// cleared even without a LayoutManager parent.
    /// </summary>
    private void stopBlinking()
    {
      LayoutManager lm = Parent as LayoutManager;
      if (lm != null)
        lm.StopBlinking(LineId, CoderId);

      ClearAlarmFrame();
    }

    public void ClearAlarmFrame()
    {
      m_alarmFrame = false;
      Invalidate();
      LayoutManager.SetDirtyFlag(LineId, true, true);
    }

    public void SetAlarmFrame()
    {
      m_alarmFrame = true;
      Invalidate();
      LayoutManager.SetDirtyFlag(LineId, true, true);
    }

    /// <summary>
    /// Blink calls this on each step in mode 1, so the frame alternates on and off.
    /// </summary>
    public void ToggleAlarmFrame()
    {
      m_alarmFrame = !m_alarmFrame;
      Invalidate();
      LayoutManager.SetDirtyFlag(LineId, true, true);
    }

    public static bool AllowAudio(int lineId, int coderId, int flags)
    {
      if (lineId == 1) // left trackball range
      {
        if (coderId == 1) // left tracball id
        {
          if ((flags & (int)EncoderFlagsEnum.LeftPTZKey) != 0 || (flags & (int)EncoderFlagsEnum.RightPTZKey) != 0)
            return true;
        }
      }
      return false;
    }
    #region RCPP methods

    /// <summary>
    /// The RCPP methods pass straight through to the monitor and return its result.
    /// </summary>
    public bool SetRelayState(int oneBasedIndex, bool state)
    {
      return m_monitor.SetRelayState(oneBasedIndex, state);
    }

    public void StopPTZIF()
    {
      m_monitor.StopPTZIF();
    }

    public bool SetPTZIF(double pan, double tilt, double zoom, double iris, double focus)
    {
      return m_monitor.SetPTZIF(pan, tilt, zoom, iris, focus);
    }

    public bool SetPreset(bool store, int preset)
    {
      return m_monitor.SetPreset(store, preset);
    }

    public bool TriggerCameoAlarm(int durationS)
    {
      return m_monitor.TriggerCameoAlarm(durationS);
    }

    public bool Freeze(bool video, bool vca)
    {
      return m_monitor.Freeze(video, vca);
    }

    public bool SetRecordingMode(int recordingMode)
    {
      return m_monitor.SetRecordingMode(recordingMode);
    }

    public bool NotifyPTZKeyboardEvent(int ptzKeyboardEvent)
    {
      return m_monitor.NotifyPTZKeyboardEvent(ptzKeyboardEvent);
    }

    public void GetSnapshot(out DateTime timeStampUtc, out int localTimeOffsetS, out Bitmap snapshot)
    {
      m_monitor.GetSnapshot(out timeStampUtc, out localTimeOffsetS, out snapshot);
    }

    public void Mute(bool muteOn)
    {
      m_monitor.Mute(muteOn);
    }

    public bool SetPlaybackSpeed(int steps, int playbackSpeed)
    {
      return m_monitor.SetPlaybackSpeed(steps, playbackSpeed);
    }

    public bool SetPlaybackTime(DateTime playbackTimeUtc)
    {
      return m_monitor.SetPlaybackTime(playbackTimeUtc);
    }

    public bool SetPlaybackSkip(int skip)
    {
      return m_monitor.SetPlaybackSkip(skip);
    }

    #endregion
  }
}
