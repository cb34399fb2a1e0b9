/*
 * Hosts and paints a grid of video tiles for one display line inside a Windows Forms control,
 * drawing through an off-screen bitmap and a BufferedGraphics buffer. The first constructor loads
 * shared logo images, and every constructor builds the line's layouts and starts or joins one
 * static timer thread that roughly every 10 ms marshals RedrawAll onto the UI thread of the first
 * registered manager's parent. Redraw paints only when the per-line dirty flag is set. OnPaint
 * throttles by temperature and elapsed time, collects draw jobs from the active tiles, and either
 * draws them at once or hands them to a low-priority per-instance thread whose finished bitmap is
 * swapped in on a later paint. UpdateTiles reuses or creates tiles, numbers them by screen
 * position, keeps previous coder ids where it can, and raises static begin/end layout change
 * events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Runtime.InteropServices;
using Britetec.VidosLite.Viewer;
using Britetec.Util;

namespace Britetec.VidosLite
{
    /// <summary>
    /// A control that owns LayoutTile children for one line; tiles in use sit in ActiveControls,
    /// and spare ones stay as children in m_inactiveControls with an empty window region.
    /// </summary>
    public class LayoutManager : Control
    {
        /// <summary>
        /// One-based index into the four-entry static flag arrays; a value outside 1..4 makes every
        /// flag setter a no-op and every flag getter return false.
        /// </summary>
        public int LineId = 0;
        public volatile bool Activated = false;
        /// <summary>
        /// Several methods cast each entry to LayoutTile without a check, so only LayoutTile
        /// instances may be added here.
        /// </summary>
        public List<Control> ActiveControls = new List<Control>();
        /// <summary>
        /// UpdateTiles takes tiles from the front of this list before creating new ones, and
        /// OnPaint gives every control in it an empty region.
        /// </summary>
        private List<Control> m_inactiveControls = new List<Control>();
        /// <summary>
        /// True when the Mono.Runtime type can be loaded; SetRegion then hides tiles instead of
        /// relying on window regions.
        /// </summary>
        private static readonly bool s_isMono = System.Type.GetType("Mono.Runtime") != null;
        /// <summary>
        /// Guards the m_activeTileLayoutInfo reference for the ActiveTileLayoutInfo property,
        /// TilesCount and GetTileBounds(int).
        /// </summary>
        private object m_activeTileLayoutInfoMutex = new object();
        LayoutInfo m_activeTileLayoutInfo = null;
        /// <summary>
        /// Keyed by coder id only, so one Blink per coder id; StartBlinking stops any earlier one
        /// with the same id first.
        /// </summary>
        private Dictionary<int, Blink> m_blinkers = new Dictionary<int, Blink>();
        private Form m_parentForm = null;
        /// <summary>
        /// Handed to every new LayoutTile; in the first constructor it also selects the fixed
        /// config-mode logo instead of Logo.jpg or Logo.gif.
        /// </summary>
        public bool SuppressConnects = false;
        private Rectangle m_bounds = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Optional and shared by all instances; when it is null there is no temperature-based
        /// slowdown and no thermal overload subscription.
        /// </summary>
        static public ITemperatureInfo TemperatureInfo = null;
        /// <summary>
        /// Each constructor overwrites this with its own argument, so the most recently constructed
        /// manager decides the value.
        /// </summary>
        public static uint DebugMode = 0;
        private object m_scaledNoCamLogosMutex = new object();
        /// <summary>
        /// Per-instance cache of cropped and scaled no-camera images, keyed by a hash of source
        /// rectangle and destination size; at most 16 entries survive a trim.
        /// </summary>
        private SortedDictionary<ulong, Bitmap> m_scaledNoCamLogos = new SortedDictionary<ulong, Bitmap>();
        private object m_scaledLogosMutex = new object();
        /// <summary>
        /// Frame time the entries in m_scaledLogos were built for; a newer time passed to
        /// GetScaledLogo empties the cache.
        /// </summary>
        private DateTime m_scaledLogosTime = DateTime.MinValue;
        private SortedDictionary<ulong, Bitmap> m_scaledLogos = new SortedDictionary<ulong, Bitmap>();
        /// <summary>
        /// GetLogo returns the cached m_logoImage while the requested time equals this value.
        /// </summary>
        private DateTime m_logoTime = DateTime.MinValue;
        private Bitmap m_logoImage = null;
        /// <summary>
        /// For a GIF logo this follows whether any buffer-drawn display is visible; while true,
        /// Redraw rebuilds the buffer on every timer tick.
        /// </summary>
        private bool m_logoIsVisible = false;
        /// <summary>
        /// Written by the temperature event and read by the UI and background threads, hence
        /// volatile.
        /// </summary>
        private volatile bool m_thermalOverload = false;
        /// <summary>
        /// Per-instance copies of the static logos, made lazily under the static mutexes so scaling
        /// reads a private bitmap.
        /// </summary>
        private Bitmap m_logo = null;
        private Bitmap m_noCamLogo = null;
        /// <summary>
        /// A negative value means no draw-duration sample has been taken yet; the first sample
        /// replaces it directly.
        /// </summary>
        private double m_averageBufferDrawDurationMs = -1;
        private double m_sumBufferDrawTimeMs = 0;
        private int m_bufferStatisticsCount = 0;
        /// <summary>
        /// Number of background draws per statistics log line; grows by 50 after each report up to
        /// 5000 and drops back to 50 under thermal overload.
        /// </summary>
        private int m_bufferStatisticsInterval = 50;
        /// <summary>
        /// Filled by LayoutInfo.CreateLayouts; each entry's Index equals its position in this list.
        /// </summary>
        public List<LayoutInfo> LayoutInfos = new List<LayoutInfo>();
        /// <summary>
        /// Created on the first resize and sized there; OnPaint draws into and renders m_buffer,
        /// which is only allocated in LayoutManager_Resize.
        /// </summary>
        private BufferedGraphicsContext m_bufferContext = null;
        private BufferedGraphics m_buffer = null;
        /// <summary>
        /// Last completed frame; OnPaint copies it into m_buffer and replaces it either by drawing
        /// directly or with the bitmap the background thread produced.
        /// </summary>
        private Bitmap m_bufferBitmap = null;
        /// <summary>
        /// Guards the handoff between OnPaint and BufferDrawingLoop: the pending job list, the
        /// finished background bitmap and creation of the drawing thread.
        /// </summary>
        private object m_backgroundBufferMutex = new object();
        /// <summary>
        /// Held while draw jobs run, so the UI thread and the background thread never execute draw
        /// jobs at the same time.
        /// </summary>
        private object m_drawingMutex = new object();
        private Bitmap m_backgroundBufferBitmap = null;
        /// <summary>
        /// At most one pending job list; a newer list from OnPaint replaces one the background
        /// thread has not taken yet.
        /// </summary>
        private List<DrawJob> m_backgroundBufferDrawJobs = null;
        /// <summary>
        /// Set when an immediate redraw makes any frame the background thread is still drawing
        /// stale, so that frame's bitmap is discarded when it finishes.
        /// </summary>
        private volatile bool m_dropActiveBackgroundBufferDrawJobs = false;
        /// <summary>
        /// End of the last background draw; the loop waits until more than 5 ms have passed since
        /// then.
        /// </summary>
        private DateTime m_backgroundBufferDrawEndTime = DateTime.MinValue;
        private Thread m_backgroundBufferThread = null;
        private volatile bool m_backgroundBufferStopDrawingLoop = false;
        /// <summary>
        /// Starts true and is set again by UpdateTiles, so the next buffer redraw recomputes all
        /// window regions.
        /// </summary>
        private bool m_layoutChanged = true;
        private DateTime m_paintFinishedTime = DateTime.MinValue;
        /// <summary>
        /// Paint statistics mirroring the background draw statistics above: a negative average
        /// means no sample yet, and the interval grows the same way.
        /// </summary>
        private double m_averagePaintDurationMs = -1;
        private double m_sumPaintTimeMs = 0;
        private int m_paintStatisticsCount = 0;
        private int m_paintStatisticsInterval = 50;

#region import methods

        [DllImport("user32.dll", EntryPoint="SendMessageA", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
		private static extern int SendMessage(int hwnd, int wMsg, int wParam, int lParam);

		/// <summary>
		/// Used by Redraw to send WM_PAINT to this control's window handle, converted to an int.
		/// </summary>
		[DllImport("user32.dll", EntryPoint="SendNotifyMessageA", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
		private static extern int SendNotifyMessage(int hwnd, int wMsg, int wParam, int lParam);

		#endregion
		#region private data

        /// <summary>
        /// One entry per line, indexed LineId - 1; set means the timer's Redraw must invalidate and
        /// paint this line.
        /// </summary>
        private static bool[] s_dirty = new bool[] { true, true, true, true };
        /// <summary>
        /// Set means OnPaint must rebuild the frame from draw jobs; clear means it only re-renders
        /// what is already in m_buffer.
        /// </summary>
        private static bool[] s_redrawBuffer = new bool[] { true, true, true, true };
        /// <summary>
        /// Set means OnPaint skips throttling and draws the frame synchronously on the UI thread;
        /// all entries start true so the first paint of each line draws directly.
        /// </summary>
        private static bool[] s_redrawImmediately = new bool[] { true, true, true, true };
        /// <summary>
        /// One timer thread serves all managers; the first constructor starts it and
        /// StopRedrawTimer ends its loop.
        /// </summary>
        private static Thread s_redrawTimerThread = null;
        private static volatile bool s_abortRedrawTimerLoop = false;
        /// <summary>
        /// Time the current tick started; OnPaint uses it as the draw time when no GIF extractor
        /// exists.
        /// </summary>
        private static DateTime s_redrawStartTime = DateTime.MinValue;
        /// <summary>
        /// Index of the GIF frame the last accepted tick asked for; OnPaint turns it back into a
        /// frame-aligned time.
        /// </summary>
        private static long s_requestedCumulativeFrameCount = 0;
        /// <summary>
        /// -273 means not configured; the first constructor that sees a TemperatureInfo sets it
        /// from the config value minus 15.
        /// </summary>
        private static int s_temperatureThreshold = -273;
        /// <summary>
        /// Every manager is added here by its constructor, in construction order; the timer uses
        /// the parent of entry 0 to reach the UI thread and redraws all entries.
        /// </summary>
        private static List<LayoutManager> s_layoutManagers = new List<LayoutManager>();
        /// <summary>
        /// End of the last timer-driven redraw; both the 10 ms gap and the 4 s forced redraw are
        /// measured from it.
        /// </summary>
        private static DateTime s_redrawFinishedTime = DateTime.MinValue;
        private static int s_noCamLogoWidth = 0;
        private static int s_noCamLogoHeight = 0;
        /// <summary>
        /// Public so other code can lock the shared no-camera bitmap while copying it, as
        /// GetScaledNoCamLogo does.
        /// </summary>
        public static object NoCamLogoMutex = new object();
        private static Bitmap s_noCamLogo = null;
        private static int s_logoWidth = 0;
        private static int s_logoHeight = 0;
        /// <summary>
        /// Guards s_logo while a copy is taken and is also handed to the GIF frame extractor.
        /// </summary>
        private static object s_logoMutex = new object();
        private static Image s_logo = null;
        /// <summary>
        /// Logo loading happens only during the first constructor call; later managers reuse the
        /// static images.
        /// </summary>
        private static bool s_logoFirstCheck = true;
        private static bool s_logoIsGif = false;
        private static GifFrameExtractor s_gifImageExtractor = null;
        /// <summary>
        /// Overwritten from config by every constructor and passed to CreateLayouts; see
        /// AspectRatio for the meaning of its values.
        /// </summary>
        private static int s_cameoAspectRatioType = 0;
#endregion

        public static Bitmap NoCamLogo
        {
            get { return LayoutManager.s_noCamLogo; }
        }

        public static int NoCamLogoWidth
        {
            get { return LayoutManager.s_noCamLogoWidth; }
        }

        public static int NoCamLogoHeight
        {
            get { return LayoutManager.s_noCamLogoHeight; }
        }

        public static int LogoWidth
        {
            get { return LayoutManager.s_logoWidth; }
        }

        public static int LogoHeight
        {
            get { return LayoutManager.s_logoHeight; }
        }

        public static bool LogoIsGif
        {
            get { return LayoutManager.s_logoIsGif; }
        }

        public bool LogoIsVisible
        {
            get { return m_logoIsVisible; }
            set { m_logoIsVisible = value; }
        }
        

        /// <summary>
        /// Returns 0 when no GIF extractor exists, such as for a still logo or after the extractor
        /// failed to construct.
        /// </summary>
        public static int LogoFrameDelayMs
        {
            get { if (LayoutManager.s_gifImageExtractor != null) return LayoutManager.s_gifImageExtractor.FrameDelayMs; else return 0; }
        }

        public static int CameoAspectRatioType
        {
            get { return LayoutManager.s_cameoAspectRatioType; }
        }

		/// <summary>
		/// Registers the instance, loads the shared logos once, builds the layouts for the given
		/// bounds, activates LayoutInfos[1], hooks input and temperature events, and starts the
		/// shared timer thread if it is not running yet.
		/// </summary>
		public LayoutManager(Rectangle bounds, int lineId, Form parentForm, bool suppressConnects, uint debugMode)
		{
		    // Registration comes first, so s_layoutManagers[0] is always the first manager ever
		    // constructed.
		    s_layoutManagers.Add(this);

		    // Opaque and AllPaintingInWmPaint stop background erasing, so all pixels come from the
		    // buffer in OnPaint; ResizeRedraw invalidates on every size change.
		    SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
            UpdateStyles();
            BackColor = Color.FromArgb(57, 57, 74);
		    // m_bounds is not applied to the control itself; it only sizes the layouts and each
		    // tile's embedding.
		    m_bounds = bounds;
		    LineId = lineId;
		    m_parentForm = parentForm;
		    // Falls back to AspectRatio.c_4_3 when the key is absent.
		    s_cameoAspectRatioType = Config.GetInt32("cameoAspectRatio", AspectRatio.c_4_3);
		    SuppressConnects = suppressConnects;
            DebugMode = debugMode;

		    if (s_logoFirstCheck)
		    {
		        // The no-camera image is read from NoCamLogo.jpg in the config directory if
		        // present; any load error is swallowed and the fallback below is used.
		        if (s_noCamLogo == null)
		        {
		            try
		            {
		                string path = Config.GetConfDir() + "\\NoCamLogo.jpg";
		                if (File.Exists(path))
		                {
		                    Image image = Appearance.GetImage(path, true);
		                    if (image != null)
		                    {
		                        // Width and height are rounded down to even numbers, for example
		                        // 705x577 becomes 704x576; the loaded source image is disposed
		                        // once copied.
		                        s_noCamLogo = new Bitmap(image, new Size((image.Width / 2) * 2, (image.Height / 2) * 2));
		                        image.Dispose();
		                    }            
		                }
		            }
		            catch
		            {
		            }
		        }

		        // Second choice is FreezeImage.png in the current directory, and if that is
		        // missing, the embedded image named below.
		        if (s_noCamLogo == null)
		        {
		            Object[] imageList = Appearance.GetImageList();
		            Image image = Appearance.GetImage(Directory.GetCurrentDirectory() + "\\FreezeImage.png", true);

                    // If the image is not in the current directory, the embedded NoCam_4CIF_neu.png is used.
		            if (image == null)
		                image = Appearance.GetImage("NoCam_4CIF_neu.png");

		            // Unlike the block above, this is not inside a try, so a failure here
		            // propagates out of the constructor.
		            s_noCamLogo = new Bitmap(image, new Size((image.Width / 2) * 2, (image.Height / 2) * 2));
		        }

		        if (s_noCamLogo != null)
		        {
		            s_noCamLogoWidth = s_noCamLogo.Width;
		            s_noCamLogoHeight = s_noCamLogo.Height;
		        }

		        // With SuppressConnects a fixed embedded logo is used; otherwise Logo.jpg, then
		        // Logo.gif, are looked up in the config directory.
		        if (SuppressConnects)
                {
                    Image image = Appearance.GetImage("ExtendedConfigMode_4CIF.png");
                    s_logo = new Bitmap(image, new Size((image.Width / 2) * 2, (image.Height / 2) * 2));
                }
		        else
		        {
		            try
		            {
		                string path = Config.GetConfDir() + "\\Logo.jpg";
		                if (File.Exists(path))
		                {
		                    Image image = Appearance.GetImage(path, true);
		                    if (image != null)
		                    {
		                        s_logo = new Bitmap(image, new Size((image.Width / 2) * 2, (image.Height / 2) * 2));
		                        image.Dispose();
		                    }
		                }
		                else
                        {
                            path = Config.GetConfDir() + "\\Logo.gif";
		                    if (File.Exists(path))
		                    {
                                try
                                {
                                    // Image.FromFile keeps its file locked while the image lives,
                                    // so the GIF is loaded from a copy and Logo.gif itself stays
                                    // unlocked; the backslash is swapped for the platform
                                    // separator.
                                    string tempPath = Config.GetConfDir() + "\\LogoCopy.gif";
                                    File.Copy(path, tempPath, true);
                                    Image image = Image.FromFile(tempPath.Replace('\\', Path.DirectorySeparatorChar));
                                    if (image != null)
                                    {
                                        // The GIF is kept as the loaded Image, not copied into a
                                        // Bitmap, so its frames stay available to the frame
                                        // extractor.
                                        s_logo = image;
                                        s_logoIsGif = true;
                                    }
                                }
                                catch (Exception ex) 
                                {
                                    Logger.Log(Logger.LogType.Error, "Failed to load logo gif file: " + ex.Message);
                                }
                            }
                        }
		            }
		            catch
		            {
		            }
		        }

		        // Cached dimensions stay 0 when no logo could be loaded.
		        if (s_logo != null)
		        {
		            s_logoWidth = s_logo.Width;
		            s_logoHeight = s_logo.Height;
		        }

		        s_logoFirstCheck = false;
		    }

		    // The extractor is created once across all managers; if construction throws, it stays
		    // null and GetLogo falls back to a static copy of s_logo.
		    if (LogoIsGif)
		    {
		        if (s_gifImageExtractor == null)
		        {
		            try
		            {
		                s_gifImageExtractor = new GifFrameExtractor(s_logo, s_logoMutex);
		            }
		            catch (Exception ex)
                    {
                        Logger.Log(Logger.LogType.Error, "Failed to create gif image extractor: " + ex.Message);
		                s_gifImageExtractor = null;
		            }
		        }
		    }

            // Layouts are built from m_bounds, not from the control's current size;
            // LayoutManager_Resize does not rebuild them.
            LayoutInfo.CreateLayouts(this, m_bounds.Size, CameoAspectRatioType);

		    lock (m_activeTileLayoutInfoMutex)
		    {
                // Entry 1 is the first NxN layout with two tiles on the short side; on a 1920x1080
                // area at 4:3 that is 2 * 1920 * 3 / (1080 * 4) = 2 columns, so a 2x2 grid.
                m_activeTileLayoutInfo = LayoutInfos[1];
		    }

			Paint += new PaintEventHandler(LayoutManager_Paint);

		    Resize += new EventHandler(LayoutManager_Resize);

            KeyDown += new KeyEventHandler(LayoutManager_KeyDown);

            MouseMove += new MouseEventHandler(LayoutManager_MouseMove);

            MouseDown += new MouseEventHandler(LayoutManager_MouseDown);

            if (TemperatureInfo != null)
            {
                // The handler keeps this instance's overload flag and the shared extractor's flag
                // in step.
                TemperatureInfo.ThermalOverloadChanged += 
                    new ITemperatureInfo.ThermalOverloadChangedDelegate(TemperatureInfo_ThermalOverloadChanged);

                // For example a configured lower threshold of 75 gives 60; slowdowns start for
                // temperatures above that.
                if (s_temperatureThreshold == -273)
                    s_temperatureThreshold = (Config.GetInt32("temperatureLowerThreshold", 75) - 15);
            }
          
		    // A foreground thread, so it keeps the process alive until StopRedrawTimer sets the
		    // abort flag.
		    if (s_redrawTimerThread == null)
		    {
		        s_redrawTimerThread = new Thread(TimerLoop);
		        s_redrawTimerThread.Start();
		    }
        }

        /// <summary>
        /// Only sets the flag; the loop ends after its current tick or before its next sleep.
        /// </summary>
        public static void StopRedrawTimer()
        {
            s_abortRedrawTimerLoop = true;
        }

        /// <summary>
        /// Runs RedrawTimer_Tick forever, swallowing any exception from a tick, and sleeps 10 ms
        /// between ticks plus 1 ms per degree above the threshold, for example 70 degrees against
        /// 60 gives 20 ms.
        /// </summary>
        private static void TimerLoop()
        {
            while (!s_abortRedrawTimerLoop)
            {
                try
                {
                    RedrawTimer_Tick();
                }
                catch
                {
                }

                int threadSleepMs = 10;

                if (TemperatureInfo != null && s_temperatureThreshold > -273)
                {
                    int deltaTemperature = TemperatureInfo.Temperature - s_temperatureThreshold;
                    if (deltaTemperature > 0)
                        threadSleepMs += deltaTemperature;
                }

                // Checked again after the tick so a stop requested during the tick does not wait
                // another sleep.
                if (s_abortRedrawTimerLoop)
                    break;
                
                Thread.Sleep(threadSleepMs);
            }
        }

        /// <summary>
        /// May be raised on a thread other than the UI thread; it only stores flags that the paint
        /// and draw loops read.
        /// </summary>
        private void TemperatureInfo_ThermalOverloadChanged(bool overload)
        {
            m_thermalOverload = overload;

            if (LayoutManager.s_gifImageExtractor != null)
                LayoutManager.s_gifImageExtractor.ThermalOverload = overload;
        }

        /// <summary>
        /// Signature used with Control.Invoke to run RedrawAll on the UI thread.
        /// </summary>
        private delegate void RedrawAllDelegate(bool force);

        /// <summary>
        /// Decides whether this tick redraws, aligns GIF redraws with frame changes, and
        /// synchronously runs RedrawAll on the UI thread.
        /// </summary>
        static private void RedrawTimer_Tick()
        {
            DateTime now = DateTime.Now;

            // If no redraw has finished for more than 4 s, the tick forces a redraw of every
            // manager even when nothing is dirty.
            bool forceRedraw = ((now - s_redrawFinishedTime).TotalMilliseconds > 4000);

            // redraw every x milliseconds or when necessary
            if ((now - s_redrawFinishedTime).TotalMilliseconds > (10) || forceRedraw)
            {
                // Recorded before marshaling so OnPaint and the frame computation below use the
                // same tick time.
                s_redrawStartTime = now;

                if (s_gifImageExtractor != null)
                {
                    // Frame index since the extractor started, for example 999 ms elapsed at 100
                    // ms per frame gives (999 + 1) / 100 = 10.
                    long requestedCumulativeFrameCount = (long)(((s_redrawStartTime - s_gifImageExtractor.StartTime).TotalMilliseconds + 1) / s_gifImageExtractor.FrameDelayMs); // GIFs frame delays are floored in MS!!!
                    
                    // For GIFs faster than 200 ms per frame, a tick that lands on the same frame
                    // index as the last one is skipped unless forced; slower GIFs redraw on every
                    // tick.
                    if (s_gifImageExtractor.FrameDelayMs < 200) // 5 frames per second
                    {
                        // som paintings take longer than one frame, so we limit it
                        if (requestedCumulativeFrameCount == s_requestedCumulativeFrameCount) // only 1000 / 'delayMs'-Hz, i.e. at least 5 Hz
                        {
                            if (!forceRedraw)
                                return;
                        }
                        else
                            s_requestedCumulativeFrameCount = requestedCumulativeFrameCount;
                    }
                    else
                        s_requestedCumulativeFrameCount = requestedCumulativeFrameCount;
                }
                
                // go through all LayoutManagers, so two monitors are updated
                if (s_layoutManagers[0].Parent != null)
                {
                    // Invoke blocks until RedrawAll has run on the UI thread; it is only called
                    // when InvokeRequired is true, which is the normal case on this timer thread
                    // once the parent has a window handle.
                    if (s_layoutManagers[0].Parent.InvokeRequired)
                    s_layoutManagers[0].Parent.Invoke(new RedrawAllDelegate(RedrawAll), forceRedraw);
                }

                // Taken after Invoke returns, so the 10 ms gap counts from the end of painting,
                // not from its start.
                s_redrawFinishedTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Runs on the UI thread and gives every registered manager the same force flag.
        /// </summary>
        private static void RedrawAll(bool force)
        {
            foreach (var layoutManager in s_layoutManagers)
                layoutManager.Redraw(force);
        }
  
        /// <summary>
        /// Paints this control right away when its line is dirty or a redraw is forced; a
        /// zero-sized control is skipped.
        /// </summary>
        private void Redraw(bool force)
        {
            if (Width == 0 || Height == 0)
                return;

            // An animated logo needs a new frame every tick, so the buffer is marked for
            // rebuilding, but not for immediate drawing, so throttling and the background thread
            // still apply.
            if (LogoIsGif && LogoIsVisible) // redraw buffer, not displayed image
                SetDirtyFlag(LineId, true, false);

            // WM_PAINT is sent directly after Invalidate so painting happens during this call
            // instead of waiting for the message queue.
            if (IsDirty(LineId) || force)
            {
                Invalidate();
                SendNotifyMessage(Handle.ToInt32(), Win32Values.WM_PAINT, 0, 0);
            }
        }

        /// <summary>
        /// Returns the logo image for a given time, recomputing only when the time differs from the
        /// last call; for a GIF the previous frame is disposed and the next one is taken from the
        /// extractor, otherwise a private copy of s_logo is reused.
        /// </summary>
        private Bitmap GetLogo(DateTime time)
        {
            if (time != m_logoTime)
            {
                if (LogoIsGif && LayoutManager.s_gifImageExtractor != null)
                {
                    m_logoTime = time;
                    if (m_logoImage != null)
                        m_logoImage.Dispose();
                    m_logoImage = LayoutManager.s_gifImageExtractor.GetFrame(time);
                }
                else
                {
                    if (m_logo == null)
                    {
                        lock (LayoutManager.s_logoMutex)
                        {
                            m_logo = new Bitmap(LayoutManager.s_logo);
                        }
                    }

                    m_logoImage = m_logo;
                }
            }

            return m_logoImage;
        }

        /// <summary>
        /// Crops sourceRectangle out of source and scales it into a new bitmap of destinationSize
        /// with the source's pixel format; the caller owns and must dispose the result.
        /// </summary>
        public static Bitmap CropAndScale(Image source, Rectangle sourceRectangle, Size destinationSize, bool highQuality)
        {
            Bitmap bitmap = new Bitmap(destinationSize.Width, destinationSize.Height, source.PixelFormat);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // SourceCopy overwrites destination pixels, so transparent source pixels do not
                // blend with anything.
                graphics.CompositingMode = CompositingMode.SourceCopy; // no blending
                graphics.CompositingQuality = CompositingQuality.HighSpeed;
                if (highQuality)
                {
                    graphics.SmoothingMode = SmoothingMode.HighSpeed; // no antialiasing
                    graphics.InterpolationMode = InterpolationMode.Bilinear; // for shrinking
                }
                else
                {
                    graphics.SmoothingMode = SmoothingMode.None; // no antialiasing
                    graphics.InterpolationMode = InterpolationMode.NearestNeighbor; // low quality but fastest
                }

                // Half offset maps pixel centres onto each other, which keeps scaled edges aligned
                // with the destination rectangle.
                graphics.PixelOffsetMode = PixelOffsetMode.Half;
                graphics.DrawImage(source, new Rectangle(0, 0, destinationSize.Width, destinationSize.Height), sourceRectangle, GraphicsUnit.Pixel);
            }

            return bitmap;
        }

        /// <summary>
        /// Returns a cached crop and scale of the logo frame for a time; when the time is newer
        /// than the cache's, all entries are disposed and the cache restarts for that time. The
        /// returned bitmap stays owned by the cache and is disposed on eviction, so callers must
        /// neither dispose nor keep it.
        /// </summary>
        public Bitmap GetScaledLogo(DateTime time, Rectangle sourceRectangle, Size destinationSize)
        {
            lock (m_scaledLogosMutex)
            {
                if (time > m_scaledLogosTime)
                {
                    foreach (Bitmap bitmap in m_scaledLogos.Values)
                        bitmap.Dispose();
                    m_scaledLogos.Clear();
                    m_scaledLogosTime = time;
                }
                else if (m_scaledLogos.Count > 16)
                {
                    List<ulong> keys = new List<ulong>(m_scaledLogos.Keys);
                    while (m_scaledLogos.Count > 16)
                    {
                        m_scaledLogos[keys[0]].Dispose();
                        m_scaledLogos.Remove(keys[0]);
                        keys.RemoveAt(0);
                    }
                }

                // The source rectangle's hash fills the upper half and the destination size's hash
                // is ORed into the lower half; two requests with the same key share one bitmap.
                ulong key = ((ulong)sourceRectangle.GetHashCode()) << 32 | (ulong)destinationSize.GetHashCode();
                Bitmap scaledLogo;
                if (!m_scaledLogos.TryGetValue(key, out scaledLogo))
                {
                    // Uses m_scaledLogosTime rather than the argument, so a request with an older
                    // time gets the frame of the newest time seen.
                    scaledLogo = CropAndScale(GetLogo(m_scaledLogosTime), sourceRectangle, destinationSize, highQuality: false);
                    m_scaledLogos[key] = scaledLogo;
                }

                return scaledLogo;
            }
        }

        /// <summary>
        /// Same cache and eviction as the timed overload but never clears on time, always scales
        /// the private still copy, and uses bilinear filtering.
        /// </summary>
        public Bitmap GetScaledLogo(Rectangle sourceRectangle, Size destinationSize)
        {
            lock (m_scaledLogosMutex)
            {
                if (m_scaledLogos.Count > 16)
                {
                    List<ulong> keys = new List<ulong>(m_scaledLogos.Keys);
                    while (m_scaledLogos.Count > 16)
                    {
                        m_scaledLogos[keys[0]].Dispose();
                        m_scaledLogos.Remove(keys[0]);
                        keys.RemoveAt(0);
                    }
                }

                ulong key = ((ulong)sourceRectangle.GetHashCode()) << 32 | (ulong)destinationSize.GetHashCode();
                Bitmap bitmap;
                if (!m_scaledLogos.TryGetValue(key, out bitmap))
                {
                    if (m_logo == null)
                    {
                        lock (LayoutManager.s_logoMutex)
                        {
                            m_logo = new Bitmap(LayoutManager.s_logo);
                        }
                    }

                    bitmap = CropAndScale(m_logo, sourceRectangle, destinationSize, highQuality: true);
                    m_scaledLogos[key] = bitmap;
                }

                return bitmap;
            }
        }

        /// <summary>
        /// Cropped and scaled no-camera image with its own cache of up to 16 entries trimmed by
        /// smallest key; the returned bitmap stays owned by the cache.
        /// </summary>
        public Bitmap GetScaledNoCamLogo(Rectangle sourceRectangle, Size destinationSize)
        {
            lock (m_scaledNoCamLogosMutex)
            {
                if (m_scaledNoCamLogos.Count > 16)
                {
                    List<ulong> keys = new List<ulong>(m_scaledNoCamLogos.Keys);
                    while (m_scaledNoCamLogos.Count > 16)
                    {
                        m_scaledNoCamLogos[keys[0]].Dispose();
                        m_scaledNoCamLogos.Remove(keys[0]);
                        keys.RemoveAt(0);
                    }
                }

                ulong key = ((ulong)sourceRectangle.GetHashCode()) << 32 | (ulong)destinationSize.GetHashCode();
                Bitmap bitmap;
                if (!m_scaledNoCamLogos.TryGetValue(key, out bitmap))
                {
                    if (m_noCamLogo == null)
                    {
                        lock (LayoutManager.NoCamLogoMutex)
                        {
                            m_noCamLogo = new Bitmap(LayoutManager.s_noCamLogo);
                        }
                    }

                    bitmap = CropAndScale(m_noCamLogo, sourceRectangle, destinationSize, highQuality: true);
                    m_scaledNoCamLogos[key] = bitmap;
                }

                return bitmap;
            }
        }

        /// <summary>
        /// Recreates the screen buffer for the new size, then re-lays out the tiles; the context's
        /// maximum is one pixel larger than the requested area in each direction.
        /// </summary>
        private void LayoutManager_Resize(object sender, EventArgs e)
        {
            if (m_bufferContext == null)
                m_bufferContext = new BufferedGraphicsContext();
            m_bufferContext.MaximumBuffer = new Size(Width + 1, Height + 1);
            if (m_buffer != null)
            {
                // The old buffer is disposed before allocating so only one buffer per control
                // exists at a time.
                m_buffer.Dispose();
                m_buffer = null;
            }
            using (Graphics graphics = this.CreateGraphics())
            {
                m_buffer = m_bufferContext.Allocate(graphics, new Rectangle(0, 0, Width, Height));
            }
            // UpdateTiles also marks the line dirty with an immediate redraw, so the first paint
            // after a resize draws synchronously.
            UpdateTiles();
        }

        private void LayoutManager_KeyDown(object sender, KeyEventArgs e)
        {
            // Keyboard input is forwarded without a line id; mouse input below carries this
            // manager's LineId.
            MonitorWallCarrier.OnKeyDown(e);
        }

        private void LayoutManager_MouseMove(object sender, MouseEventArgs e)
        {
            MonitorWallCarrier.OnMouseMove(e, this.LineId);
        }

        private void LayoutManager_MouseDown(object sender, MouseEventArgs e)
        {
            MonitorWallCarrier.OnMouseDown(e, this.LineId);
        }

        private void LayoutManager_Paint(object sender, PaintEventArgs e)
        {
            OnPaint(e);
        }

        #region buffer drawing

        /// <summary>
        /// Paints the control from m_buffer, first rebuilding the frame when the line's
        /// redraw-buffer flag is set; throttling may skip the paint while leaving the line dirty so
        /// a later tick tries again.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            DateTime now = DateTime.Now;

            #region check if we need to repaint complete buffer

            // A missing or wrongly sized frame bitmap forces a full, immediate rebuild.
            if (m_bufferBitmap == null)
                SetDirtyFlag(LineId, true, true);
            else if (m_bufferBitmap.Width != Width || m_bufferBitmap.Height != Height)
                SetDirtyFlag(LineId, true, true);

            // Throttling applies only when no immediate redraw was requested.
            bool redrawImmediately = RedrawImmediatelyFlag(LineId);
            if (!redrawImmediately)
            {
                if (m_thermalOverload)
                {
                    // Under thermal overload, paints are at most 500 ms apart; a skipped paint
                    // keeps the dirty flag.
                    if ((now - m_paintFinishedTime).TotalMilliseconds < 500) // 2 Hz
                    {
                        SetDirtyFlag(LineId, false, false);
                        return;
                    }
                }
                else
                {
                    // The minimum gap is 100 ms unless an animated logo is visible, plus 2 ms per
                    // degree above the threshold; for example a still logo at 65 degrees against
                    // 60 gives 110 ms.
                    double minMsBetweenPaintings = 0;

                    if (!LogoIsGif || !LogoIsVisible)
                        minMsBetweenPaintings += 100;

                    if (TemperatureInfo != null && s_temperatureThreshold > -273)
                    {
                        int deltaTemperature = TemperatureInfo.Temperature - s_temperatureThreshold;
                        if (deltaTemperature > 0)
                            minMsBetweenPaintings += deltaTemperature * 2;
                    }

                    if ((now - m_paintFinishedTime).TotalMilliseconds < minMsBetweenPaintings) // max 10 Hz
                    {
                        SetDirtyFlag(LineId, false, false);
                        return;
                    }
                }
            }

            #endregion

            // buffer
            if (RedrawBufferFlag(LineId))
            {
                #region decide whether we need to redraw region of all controls on the monitor wall

                // Each tile holds monitors, each monitor holds display controls, and every display
                // is cast to IDisplay; any change in visibility triggers region recomputation, and
                // the changed flags are cleared here.
                bool redrawTiles = false;
                foreach (var control in ActiveControls)
                {
                    foreach (Control monitor in control.Controls)
                    {
                        foreach (Control videoControl in monitor.Controls)
                        {
                            if  (((IDisplay)videoControl).GetVisibleHasChanged())
                            {
                                redrawTiles = true;
                                ((IDisplay)videoControl).ClearVisibleHasChanged();
                            }
                        }
                    }
                }                

                // Regions are recomputed only when visibility changed or UpdateTiles ran since the
                // last recomputation.
                if (redrawTiles || m_layoutChanged)
                {
                    m_layoutChanged = false;
                    
                    // alte PhotonRegions löschen
                    bool atLeastOneVisible = false;
                    // Only a visible MitaLiaDisplay keeps its own window area, clipped to its
                    // tile. All other child windows get an empty region so they never paint over
                    // the buffer. Only the first visible display of each container counts.
                    foreach (var control in ActiveControls)
                    {
                        // Both rectangles are declared per tile, not per monitor, so a
                        // MitaLiaDisplay found on one monitor also sets the region of the tile's
                        // later monitors.
                        Rectangle visibleRegion = new Rectangle(0, 0, 0, 0);
                        Rectangle tileRect = new Rectangle(0, 0, 0, 0);
                        // alle überlagerten controls unsichtbar machen
                        foreach (Control monitor in control.Controls)
                        {
                            foreach (Control videoControl in monitor.Controls)
                            {
                                // Only the first visible display of each monitor is looked at,
                                // because the loop breaks after it.
                                if (((IDisplay)videoControl).GetVisible())
                                {
                                    if (videoControl is MitaLiaDisplay)
                                    {
                                        visibleRegion = new Rectangle(0, 0, monitor.Width, monitor.Height);
                                        // tileRect is the monitor's area in the tile's
                                        // coordinates, which becomes the tile's own region.
                                        tileRect = new Rectangle(monitor.Left, monitor.Top, monitor.Width, monitor.Height);
                                    }
                                    else
                                        atLeastOneVisible = true;
                                    break;
                                }
                            }

                            foreach (Control videoControl in monitor.Controls)
                            {
                                foreach (Control childControl in videoControl.Controls)
                                {
                                    SetRegion(childControl, visibleRegion);
                                }
                                SetRegion(videoControl, visibleRegion);
                            }

                            SetRegion(monitor, visibleRegion);
                        }
                        SetRegion(control, tileRect);
                    }

                    // For a GIF logo, visibility follows whether some buffer-drawn display is
                    // visible, which decides whether Redraw keeps rebuilding every tick.
                    if (LogoIsGif)
                        LogoIsVisible = atLeastOneVisible;

                    // Tiles outside the layout get empty regions on every level, including the
                    // tile itself.
                    foreach (var control in m_inactiveControls)
                    {
                        Rectangle visibleRegion = new Rectangle(0, 0, 0, 0);
                        // alle überlagerten controls unsichtbar machen
                        foreach (Control monitor in control.Controls)
                        {
                            foreach (Control videoControl in monitor.Controls)
                            {
                                foreach (Control childControl in videoControl.Controls)
                                {
                                    SetRegion(childControl, visibleRegion);
                                }
                                SetRegion(videoControl, visibleRegion);
                            }

                            SetRegion(monitor, visibleRegion);
                        }
                        SetRegion(control, visibleRegion);
                    }
                }

                #endregion

                #region redraw region of all controls on the monitor wall

                // A fresh job list is collected for every buffer rebuild.
                List<DrawJob> drawJobs = new List<DrawJob>();

                // With a GIF the time is snapped to the requested frame boundary, for example
                // frame 10 at 100 ms per frame gives start plus 1000 ms, so every tile asks for
                // the same frame time.
                DateTime time = s_redrawStartTime;
                if (s_gifImageExtractor != null)
                    time = LayoutManager.s_gifImageExtractor.StartTime + TimeSpan.FromMilliseconds(s_requestedCumulativeFrameCount * LayoutManager.s_gifImageExtractor.FrameDelayMs);

                // Jobs are collected in tile order, with any full-screen tile added again at the
                // end so it is drawn last.
                AddRedrawJobs(drawJobs, time);

                lock (m_backgroundBufferMutex)
                {
                    // Each manager starts its own background drawing thread on the first rebuild;
                    // it runs at lowest priority and as a background thread, so it does not hold
                    // the process open.
                    if (m_backgroundBufferThread == null)
                    {
                        m_backgroundBufferThread = new Thread(BufferDrawingLoop);
                        m_backgroundBufferThread.IsBackground = true;
                        m_backgroundBufferThread.Priority = ThreadPriority.Lowest;
                        m_backgroundBufferThread.Start();
                    }

                    // An immediate redraw discards the pending list and any finished background
                    // frame, and flags a frame that is still being drawn as stale.
                    if (redrawImmediately)
                    {
                        m_backgroundBufferDrawJobs = null;
                        if (m_backgroundBufferBitmap != null)
                        {
                            m_backgroundBufferBitmap.Dispose();
                            m_backgroundBufferBitmap = null;
                        }

                        m_dropActiveBackgroundBufferDrawJobs = true;
                    }
                    else
                    {
                        // Otherwise the frame drawn from the previous job list is shown now, so
                        // displayed content lags one rebuild behind, and this rebuild's jobs are
                        // queued for the background thread.
                        if (m_backgroundBufferBitmap != null)
                        {
                            if (m_bufferBitmap != null)
                                m_bufferBitmap.Dispose();
                            m_bufferBitmap = m_backgroundBufferBitmap;
                            m_backgroundBufferBitmap = null;
                        }
                        m_backgroundBufferDrawJobs = drawJobs;
                    }
                }

                // The swapped-in bitmap may come from before a resize, so its size is checked
                // again.
                if (m_bufferBitmap != null)
                {
                    if (m_bufferBitmap.Width != Width || m_bufferBitmap.Height != Height)
                    {
                        m_bufferBitmap.Dispose();
                        m_bufferBitmap = null;
                    }
                }

                // A new bitmap has no content yet, so it must be drawn synchronously now.
                if (m_bufferBitmap == null)
                {
                    m_bufferBitmap = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
                    redrawImmediately = true;
                }

                // Drawing errors are swallowed, which can leave a partly drawn frame in
                // m_bufferBitmap.
                if (redrawImmediately)
                {
                    try
                    {
                        lock (m_drawingMutex)
                        {
                            using (Graphics graphics = Graphics.FromImage(m_bufferBitmap))
                            {
                                graphics.CompositingMode = CompositingMode.SourceCopy; // no blending
                                graphics.CompositingQuality = CompositingQuality.HighSpeed;
                                graphics.SmoothingMode = SmoothingMode.None; // no antialiasing
                                graphics.InterpolationMode = InterpolationMode.NearestNeighbor; // low quality but fastest
                                graphics.PixelOffsetMode = PixelOffsetMode.None;

                                foreach (var drawJob in drawJobs)
                                    drawJob.Draw(graphics);
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // m_buffer was allocated at the control's size in LayoutManager_Resize, so only a
                // bitmap of exactly that size is copied.
                if (m_bufferBitmap.Width == Width && m_bufferBitmap.Height == Height)
                    m_buffer.Graphics.DrawImageUnscaled(m_bufferBitmap, 0, 0);

                // Both flags are cleared only after a rebuild; when this branch is skipped, the
                // existing m_buffer content is rendered again below.
                ClearRedrawBufferFlag(LineId);
                ClearRedrawImmediatelyFlag(LineId);
            #endregion
            }
            // end buffer

            m_buffer.Render(e.Graphics);

            // Cleared after rendering; BufferDrawingLoop sets it again when a new background frame
            // is ready.
            ClearDirtyFlag(LineId);

            // The first paint has no previous end time, so it only starts the statistics.
            DateTime previousPaintFinishedTime = m_paintFinishedTime;
            m_paintFinishedTime = DateTime.Now;
            if (previousPaintFinishedTime != DateTime.MinValue)
            {
                // The duration average gives each new sample 5 percent weight, for example average
                // 20 ms and a new 40 ms paint give 21 ms.
                double paintDurationMs = (m_paintFinishedTime - now).TotalMilliseconds;
                if (m_averagePaintDurationMs < 0)
                    m_averagePaintDurationMs = paintDurationMs;
                else
                    m_averagePaintDurationMs = m_averagePaintDurationMs * 0.95 + paintDurationMs * 0.05;

                // The rate comes from the time between paint ends, for example 50 paints spanning
                // 5000 ms give 1000 / 100 = 10 Hz.
                m_sumPaintTimeMs += (m_paintFinishedTime - previousPaintFinishedTime).TotalMilliseconds;
                if (++m_paintStatisticsCount == m_paintStatisticsInterval)
                {
                    if (m_sumPaintTimeMs > 0)
                    {
                        var paintFrequencyHz = 1000.0 / (m_sumPaintTimeMs / m_paintStatisticsInterval);

                        m_sumPaintTimeMs = 0;
                        // Under thermal overload the report interval resets to 50 paints;
                        // otherwise it grows by 50 per report up to 5000.
                        if (m_thermalOverload)
                            m_paintStatisticsInterval = 50;
                        else
                        {
                            m_paintStatisticsInterval += 50;
                            if (m_paintStatisticsInterval > 5000)
                                m_paintStatisticsInterval = 5000;
                        }

                        m_paintStatisticsCount = 0;
                        Logger.Log(Logger.LogType.Info, "Average paint rate {0}Hz, average paint duration {1}ms ({2})",
                            (int)paintFrequencyHz, (int)m_averagePaintDurationMs, LineId);
                    }
                }
            }
        }

        #region gif loop
        
        /// <summary>
        /// Ends this manager's background drawing loop and stops the shared GIF extractor, which
        /// also affects every other manager using it.
        /// </summary>
        public void Stop()
        {
            m_backgroundBufferStopDrawingLoop = true;
            if (LayoutManager.s_gifImageExtractor != null)
                LayoutManager.s_gifImageExtractor.Stop();
        }

        /// <summary>
        /// Repeatedly takes the pending job list, draws it into a new bitmap of the current size,
        /// and leaves the result for OnPaint to swap in; between attempts it sleeps 2 ms.
        /// </summary>
        private void BufferDrawingLoop()
        {
            while (!m_backgroundBufferStopDrawingLoop)
            {
                DateTime now = DateTime.Now;
                double deltaMs = (now - m_backgroundBufferDrawEndTime).TotalMilliseconds;
                
                // At most one background draw starts within any 5 ms after the previous one ended.
                if (deltaMs > 5) // no redraw above 200Hz
                {
                    List<DrawJob> drawJobs = null;

                    lock (m_backgroundBufferMutex)
                    {
                        // Taking the list also resets the drop flag, so only an immediate redraw
                        // requested after this point can discard the frame drawn next.
                        if (m_backgroundBufferDrawJobs != null)
                        {
                            drawJobs = m_backgroundBufferDrawJobs;
                            m_backgroundBufferDrawJobs = null;
                            m_dropActiveBackgroundBufferDrawJobs = false;
                        }                        
                    }

                    if (drawJobs != null)
                    {
                        // The size is read when drawing starts; if the control is resized
                        // meanwhile, OnPaint discards the mismatched bitmap.
                        Bitmap bitmap = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);

                        try
                        {
                            // Shares the lock with OnPaint's direct drawing, so draw jobs never
                            // run on both threads at once.
                            lock (m_drawingMutex)
                            {
                                using (Graphics graphics = Graphics.FromImage(bitmap))
                                {
                                    graphics.CompositingMode = CompositingMode.SourceCopy; // no blending
                                    graphics.CompositingQuality = CompositingQuality.HighSpeed;
                                    graphics.SmoothingMode = SmoothingMode.None; // no antialiasing
                                    graphics.InterpolationMode = InterpolationMode.NearestNeighbor; // low quality but fastest
                                    graphics.PixelOffsetMode = PixelOffsetMode.None;

                                    foreach (var drawJob in drawJobs)
                                        drawJob.Draw(graphics);
                                }
                            }
                        }
                        catch
                        {
                        }

                        // Same statistics scheme as OnPaint, counted over background draws instead
                        // of paints.
                        DateTime previousBufferDrawEndTime = m_backgroundBufferDrawEndTime;
                        m_backgroundBufferDrawEndTime = DateTime.Now;
                        if (previousBufferDrawEndTime != DateTime.MinValue)
                        {
                            double bufferDrawDurationMs = (m_backgroundBufferDrawEndTime - now).TotalMilliseconds;
                            if (m_averageBufferDrawDurationMs < 0)
                                m_averageBufferDrawDurationMs = bufferDrawDurationMs;
                            else
                                m_averageBufferDrawDurationMs = m_averageBufferDrawDurationMs * 0.95 + bufferDrawDurationMs * 0.05;

                            m_sumBufferDrawTimeMs += (m_backgroundBufferDrawEndTime - previousBufferDrawEndTime).TotalMilliseconds;
                            if (++m_bufferStatisticsCount == m_bufferStatisticsInterval)
                            {
                                if (m_sumBufferDrawTimeMs > 0)
                                {
                                    var drawFrequencyHz = 1000.0 / (m_sumBufferDrawTimeMs / m_bufferStatisticsInterval);

                                    m_sumBufferDrawTimeMs = 0;
                                    if (m_thermalOverload)
                                        m_bufferStatisticsInterval = 50;
                                    else
                                    {
                                        m_bufferStatisticsInterval += 50;
                                        if (m_bufferStatisticsInterval > 5000)
                                            m_bufferStatisticsInterval = 5000;
                                    }

                                    m_bufferStatisticsCount = 0;
                                    Logger.Log(Logger.LogType.Info, "Average buffer draw rate {0}Hz, average draw time {1}ms ({2})",
                                        (int)drawFrequencyHz, (int)m_averageBufferDrawDurationMs, LineId);
                                }
                            }
                        }

                        // Only the newest finished frame is kept; an unconsumed older one is
                        // disposed.
                        lock (m_backgroundBufferMutex)
                        {
                            if (m_backgroundBufferBitmap != null)
                                m_backgroundBufferBitmap.Dispose();

                            // A frame flagged stale by an immediate redraw is discarded instead of
                            // being published.
                            if (m_dropActiveBackgroundBufferDrawJobs)
                            {
                                bitmap.Dispose();
                                m_backgroundBufferBitmap = null;
                            }
                            else
                                m_backgroundBufferBitmap = bitmap;
                        }

                        // Only the dirty flag is set, so the new frame is swapped in by the next
                        // paint that also has its redraw-buffer flag set.
                        SetDirtyFlag(LineId, false, false);
                    }
                    else
                        Thread.Sleep(2);
                }
                else
                    Thread.Sleep(2);
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Replaces a control's window region with the given rectangle, disposing the previous
        /// region only after the new one is assigned.
        /// </summary>
        private void SetRegion(Control control, Rectangle region)
        {
            Region oldRegion = control.Region;
            control.Region = new Region(region);
            if (oldRegion != null)
                oldRegion.Dispose();
            // Mono does not cut a window by its Region. There a tile with an empty one is hidden
            // instead, its child windows with it, so the buffer shows and the mouse reaches the
            // LayoutManager.
            if (s_isMono && control is LayoutTile)
                control.Visible = !region.IsEmpty;
        }

        /// <summary>
        /// Marks a line dirty and optionally raises its redraw flags; passing false never clears a
        /// flag, and an out-of-range line id is ignored. Static so any code can request a repaint
        /// of a line.
        /// </summary>
        public static void SetDirtyFlag(int lineId, bool redrawBuffer, bool redrawImmediately)
        {
            if (lineId < 1 || lineId > s_dirty.Length)
                return;
            s_dirty[lineId - 1] = true;
            if (redrawBuffer)
                s_redrawBuffer[lineId - 1] = redrawBuffer;
            if (redrawImmediately)
                s_redrawImmediately[lineId - 1] = redrawImmediately;
        }

        /// <summary>
        /// Clears only the dirty flag; the redraw flags have their own clear methods, which OnPaint
        /// calls after a rebuild.
        /// </summary>
        public static void ClearDirtyFlag(int lineId)
        {
            if (lineId < 1 || lineId > s_dirty.Length)
                return;
            s_dirty[lineId - 1] = false;
        }

        public static void ClearRedrawBufferFlag(int lineId)
        {
            if (lineId < 1 || lineId > s_redrawBuffer.Length)
                return;
            s_redrawBuffer[lineId - 1] = false;
        }

        public static void ClearRedrawImmediatelyFlag(int lineId)
        {
            if (lineId < 1 || lineId > s_redrawImmediately.Length)
                return;
            s_redrawImmediately[lineId - 1] = false;
        }

        /// <summary>
        /// An out-of-range line id reads as not dirty, so Redraw skips it unless forced.
        /// </summary>
        public static bool IsDirty(int lineId)
        {
            if (lineId < 1 || lineId > s_dirty.Length)
                return false;
            return s_dirty[lineId - 1];
        }

        public static bool RedrawBufferFlag(int lineId)
        {
            if (lineId < 1 || lineId > s_redrawBuffer.Length)
                return false;
            return s_redrawBuffer[lineId - 1];
        }

        public static bool RedrawImmediatelyFlag(int lineId)
        {
            if (lineId < 1 || lineId > s_redrawImmediately.Length)
                return false;
            return s_redrawImmediately[lineId - 1];
        }

        static private Object s_playbackSpeedsMutex = new Object();
        /// <summary>
        /// Outer key is the line id, inner key the coder id; access is locked because callers may
        /// be on different threads.
        /// </summary>
        static private Dictionary<int, Dictionary<int, int>> s_playbackSpeeds = new Dictionary<int, Dictionary<int, int>>(); // lineId, codedId, playbackSpeed

        /// <summary>
        /// Creates the inner table for a line on first use; a later call for the same line and
        /// coder overwrites the speed.
        /// </summary>
        public static void SetPlaybackSpeed(int lineId, int coderId, int playbackSpeed)
        {
            lock (s_playbackSpeedsMutex)
            {
                Dictionary<int, int> coderSpeed;
                if (!s_playbackSpeeds.TryGetValue(lineId, out coderSpeed))
                {
                    coderSpeed = new Dictionary<int, int>();
                    s_playbackSpeeds[lineId] = coderSpeed;
                }
                coderSpeed[coderId] = playbackSpeed;
            }
        }

        /// <summary>
        /// Sets the speed to 0 and returns false when the line or the coder has no stored speed.
        /// </summary>
        public static bool TryGetPlaybackSpeed(int lineId, int coderId, out int playbackSpeed)
        {
            lock (s_playbackSpeedsMutex)
            {
                playbackSpeed = 0;
                Dictionary<int, int> coderSpeed;
                if (s_playbackSpeeds.TryGetValue(lineId, out coderSpeed))
                {
                    if (coderSpeed.ContainsKey(coderId))
                    {
                        playbackSpeed = coderSpeed[coderId];
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Values 0 to 3 select fixed tile aspect ratios; CreateLayouts treats any other value as
        /// tile width per 100 height.
        /// </summary>
        public struct AspectRatio
        {
            public const int c_4_3 = 0;
            public const int c_16_9 = 1;
            public const int c_9_16 = 2;
            public const int c_3_4 = 3;
        }
        
        /// <summary>
        /// A tile layout as rectangles in unit coordinates, 0 to 1, of the control's client area,
        /// listed in coder id order, plus the grid counts used to count coders.
        /// </summary>
        public class LayoutInfo : IDisposable
        {
            public const int MaxThumbs = 15; // must be > 11, otherwise there will be no overlong cameo at 4:3 at 5x5
            /// <summary>
            /// Caps the NxN grids at five per side, since 6 * 6 exceeds 32, and bounds twice the
            /// short side of the cameo layouts.
            /// </summary>
            public const int MaxTiles = 32;
            public int Index = 0;
            /// <summary>
            /// The low bits hold the short-side tile count or a cameo descriptor, and bits 12 and
            /// up hold how many more tiles lie along the long side.
            /// </summary>
            public UInt16 LayoutCode = 0;
            public List<RectangleF> Rectangles = new List<RectangleF>();

            public int NumColumns = 0;
            public int NumRows = 0;
            public int NumThumbnailColumns = 0;
            public int NumThumbnailRows = 0;
            public int NumThumbnailFullColumns = 0;
            public int NumThumbnailFullRows = 0;

            /// <summary>
            /// Rebuilds a manager's layout list for an area size: first the NxN-style grids, then
            /// the layouts with one large cameo. Always returns true.
            /// </summary>
            static public bool CreateLayouts(LayoutManager layoutManager, Size size, int cameoAspectRatioType)
            {
                // A square area counts as landscape.
                bool isLandscape = (size.Width >= size.Height);
                int layoutManagersWidth, layoutManagersHeight;
                // The reduced aspect is only written into the debug config strings.
                VideoResolutionChanger.GetAspect(size.Width, size.Height, out layoutManagersWidth, out layoutManagersHeight);

                int tileAspectWidth = 4;
                int tileAspectHeight = 3;

                switch (cameoAspectRatioType)
                {
                    case AspectRatio.c_4_3:
                        tileAspectWidth = 4;
                        tileAspectHeight = 3;
                        break;
                    case AspectRatio.c_16_9:
                        tileAspectWidth = 16;
                        tileAspectHeight = 9;
                        break;
                    case AspectRatio.c_9_16:
                        tileAspectWidth = 9;
                        tileAspectHeight = 16;
                        break;
                    case AspectRatio.c_3_4:
                        tileAspectWidth = 3;
                        tileAspectHeight = 4;
                        break;
                    // Clamped to 25..400 over 100, for example 150 gives a 150:100, that is 3:2,
                    // tile.
                    default: // valid range from 25-400
                        tileAspectHeight = 100;
                        tileAspectWidth = cameoAspectRatioType;
                        if (tileAspectWidth < 25)
                            tileAspectWidth = 25;
                        else if (tileAspectWidth > 400)
                            tileAspectWidth = 400;
                        break;
                }



                // Clearing first means Index always equals the list position.
                layoutManager.LayoutInfos.Clear();
                int layoutManagerInfoIndex = 0;

                #region create simple NxN layout

                // rowColumn runs 1 to 5 and is the tile count along the short side; the long side
                // gets as many tiles of the chosen aspect as fit.
                for (int rowColumn = 1; rowColumn * rowColumn <= MaxTiles; rowColumn++)
                {

                    int secondaryDimension;
                    // For example 1920x1080 at 4:3 with rowColumn 3 gives (3 * 1920 * 3) / (1080 *
                    // 4) = 17280 / 4320 = 4, so 3 rows of 4; integer division rounds down.
                    if (isLandscape)
                        // parentheses prevent intermediary rounding by CIL
                        secondaryDimension = (rowColumn * size.Width * tileAspectHeight) / (size.Height * tileAspectWidth);
		    	    else 
                        // parentheses prevent intermediary rounding by CIL
			            secondaryDimension = (rowColumn * size.Height *  tileAspectWidth) / (size.Width * tileAspectHeight);

                    // The long side never gets fewer tiles than the short side, so a very tall
                    // aspect still yields a square grid.
                    if (secondaryDimension < rowColumn)
                        secondaryDimension = rowColumn;

                    LayoutInfo info = new LayoutInfo();
                    info.Index = layoutManagerInfoIndex++;
                    // For the 3 by 4 example this is 3 + (1 << 12) = 0x1003.
                    info.LayoutCode = (UInt16)(rowColumn + (((secondaryDimension - rowColumn) << 12)));

                    // rectangleWidth is the short-side step and rectangleHeight the long-side
                    // step; in landscape they are applied to y and x respectively.
                    float rectangleWidth = 1f / rowColumn;
                    float rectangleHeight = 1f / secondaryDimension;

                    // not really necessary
                    int numColumns = 0;
                    int numRows = 0;

                    if (isLandscape)
                    {
                        // columns and rows must be set in the right order
                        numColumns = secondaryDimension;
                        // Rectangles are added row by row, left to right, so coder id 1 is top
                        // left.
                        numRows = rowColumn;
                        for (int i = 0; i < numRows; i++)
                        {
                            for (int j = 0; j < numColumns; j++)
                            {
                                info.Rectangles.Add(new RectangleF(j * rectangleHeight, i * rectangleWidth, rectangleHeight, rectangleWidth));
                            }
                        }
                    }
                    else
                    {
                        // columns and rows must be set in the right order
                        numColumns = rowColumn;
                        numRows = secondaryDimension;
                        for (int i = 0; i < numRows; i++)
                        {
                            for (int j = 0; j < numColumns; j++)
                            {
                                info.Rectangles.Add(new RectangleF(j * rectangleWidth, i * rectangleHeight, rectangleWidth, rectangleHeight));
                            }
                        }
                    }
                    info.NumColumns = numColumns;
                    info.NumRows = numRows;

                    // The layout is added before its debug string is written to the config.
                    layoutManager.LayoutInfos.Add(info);

                    // for debugging
                    Config.SetString(string.Format("line{0}/layout{1}", layoutManager.LineId, info.LayoutCode),
                        string.Format("{0}x{1} {2}x{3} {4} {5} {6}x{7} {8}x{9}",
                    numColumns, numRows, 0, 0, 0, 0, layoutManagersWidth, layoutManagersHeight, tileAspectWidth, tileAspectHeight));
                }

                #endregion

                #region create special layouts with overlong cameos

                // Short-side counts from 3 up to 8, since 2 * 8 - 1 = 15 is the last value within
                // MaxThumbs, giving six cameo layouts.
                for (int columnsRows = 3; 2 * columnsRows <= MaxTiles && 2 * columnsRows - 1 <= MaxThumbs; columnsRows++)
                {
                    int secondaryDimension;
                    // Same long-side count as for the NxN grids, with the same floor at the
                    // short-side count.
                    if (isLandscape)
		    		    // parentheses prevent intermediary rounding by CIL
			    	    secondaryDimension = (columnsRows * size.Width * tileAspectHeight) / (size.Height * tileAspectWidth);
                    else 
                        // parentheses prevent intermediary rounding by CIL
			            secondaryDimension = (columnsRows * size.Height * tileAspectWidth) / (size.Width * tileAspectHeight);

                    if (secondaryDimension < columnsRows)
                        secondaryDimension = columnsRows;

                    float rectangleWidth = 1f / columnsRows;
                    float rectangleHeight = 1f / secondaryDimension;

                    LayoutInfo info = new LayoutInfo();
                    info.Index = layoutManagerInfoIndex++;
                    // For columnsRows 3 and 4 long-side tiles this is 0x0201 + 5 * 0x10 + (1 <<
                    // 12) = 0x1251.
                    info.LayoutCode = (UInt16)(0x0201 + (2 * columnsRows - 1) * 0x10 + ((secondaryDimension - columnsRows) << 12));

                    int numColumns = 1;
                    int numRows = 1;
                    int numThumbnailColumns = 0;
                    int numThumbnailRows = 0;
                    int numThumbnailFullColumns = 0;
                    int numThumbnailFullRows = 0;
                    if (isLandscape)
                    {
                        // columns and rows must be set in the right order
                        numThumbnailColumns = secondaryDimension;
                        // The big cameo covers (columnsRows - 1) squared cells at the top left;
                        // the thumbnails fill the last row and the columns to the cameo's right.
                        numThumbnailRows = columnsRows;

                        // Thumbnail columns not covered by the cameo; only one row, the last, is
                        // free of it.
                        numThumbnailFullColumns = secondaryDimension - (columnsRows - 1);
                        numThumbnailFullRows = 1;

                        // With 3 rows and 4 columns: row 0 adds the cameo then columns 2 and 3,
                        // row 1 adds columns 2 and 3, row 2 adds all 4, so 9 rectangles with the
                        // cameo first.
                        for (int i = 0; i < columnsRows; i++)
                        {
                            for (int j = 0; j < secondaryDimension; j++)
                            {
                                // spezielle Zeile oder Spalte für Vollbild einrichten
                                if (i == columnsRows - 1)
                                    info.Rectangles.Add(new RectangleF(j * rectangleHeight, i * rectangleWidth, rectangleHeight, rectangleWidth));
                                else if (j >= columnsRows - 1)
                                    info.Rectangles.Add(new RectangleF(j * rectangleHeight, i * rectangleWidth, rectangleHeight, rectangleWidth));
                                else if (j == 0 && i == 0)
                                    info.Rectangles.Add(new RectangleF(j * rectangleHeight, i * rectangleWidth, (columnsRows - 1) * rectangleHeight, (columnsRows - 1) * rectangleWidth));
                            }
                        }
                    }
                    else
                    {
                        // columns and rows must be set in the right order
                        numThumbnailColumns = columnsRows;
                        // In portrait the grid is transposed: thumbnails fill the last column and
                        // the rows below the cameo.
                        numThumbnailRows = secondaryDimension;

                        numThumbnailFullColumns = 1;
                        numThumbnailFullRows = secondaryDimension - (columnsRows - 1);

                        for (int i = 0; i < secondaryDimension; i++)
                        {
                            for (int j = 0; j < columnsRows; j++)
                            {
                                // spezielle Zeile oder Spalte für Vollbild einrichten
                                if (j == columnsRows - 1)
                                    info.Rectangles.Add(new RectangleF(j * rectangleWidth, i * rectangleHeight, rectangleWidth, rectangleHeight));
                                else if (i >= columnsRows - 1)
                                    info.Rectangles.Add(new RectangleF(j * rectangleWidth, i * rectangleHeight, rectangleWidth, rectangleHeight));
                                else if (j == 0 && i == 0)
                                    info.Rectangles.Add(new RectangleF(j * rectangleWidth, i * rectangleHeight, (columnsRows - 1) * rectangleWidth, (columnsRows - 1) * rectangleHeight));
                            }
                        }
                    }

                    // The cameo counts as the one full-size coder.
                    info.NumColumns = numColumns;
                    info.NumRows = numRows;

                    info.NumThumbnailColumns = numThumbnailColumns;
                    info.NumThumbnailRows = numThumbnailRows;

                    info.NumThumbnailFullColumns = numThumbnailFullColumns;
                    info.NumThumbnailFullRows = numThumbnailFullRows;

                    layoutManager.LayoutInfos.Add(info);

                    // for debugging
                    Config.SetString(string.Format("line{0}/layout{1}", layoutManager.LineId, info.LayoutCode),
                        string.Format("{0}x{1} {2}x{3} {4} {5} {6}x{7} {8}x{9}",
                    numColumns, numRows,
                    numThumbnailColumns, numThumbnailRows,
                    numThumbnailFullColumns, numThumbnailFullRows,
                    layoutManagersWidth, layoutManagersHeight, tileAspectWidth, tileAspectHeight));
                }

                #endregion

                return true;
            }
            /// <summary>
            /// Thumbnail grid cells minus those under the cameo; for 4 by 3 with 2 free columns and
            /// 1 free row this is 12 - (4 - 2) * (3 - 1) = 8. It is 0 for NxN layouts, whose
            /// thumbnail columns stay 0.
            /// </summary>
            public int GetThumbnailCoderCount()
            {
                int count = 0;
                if (NumThumbnailColumns > 0)
                    count += NumThumbnailColumns * NumThumbnailRows - (NumThumbnailColumns - NumThumbnailFullColumns) * (NumThumbnailRows - NumThumbnailFullRows);
                return count;
            }

            /// <summary>
            /// For a cameo layout this is 1 * 1; for an NxN grid it is the full grid.
            /// </summary>
            public int GetFullCoderCount()
            {
                return NumColumns * NumRows;
            }

            /// <summary>
            /// For the 4 by 3 cameo example this is 1 + 8 = 9, matching the 9 rectangles.
            /// </summary>
            public int GetCoderCount()
            {
                return GetFullCoderCount() + GetThumbnailCoderCount();
            }

            /// <summary>
            /// Two layouts match when their codes and rectangle counts match; null never matches.
            /// The ActiveTileLayoutInfo setter relies on this to skip unchanged layouts.
            /// </summary>
            public bool Equals(LayoutInfo info)
            {
                return (info != null && info.LayoutCode == LayoutCode && info.Rectangles.Count == Rectangles.Count);
            }

            /// <summary>
            /// Only empties the rectangle list; there are no other resources.
            /// </summary>
            public void Dispose()
            {
                Rectangles.Clear();
            }
        }

        public delegate void BeginTileLayoutChangeDelegate(int lineId);
        /// <summary>
        /// Static events shared by all managers; handlers tell lines apart by the line id argument.
        /// </summary>
        public static event BeginTileLayoutChangeDelegate BeginTileLayoutChange;
        /// <summary>
        /// The end event's dictionary maps coder id to the tile's inner rectangle after cameo
        /// spacing.
        /// </summary>
        public delegate void EndTileLayoutChangeDelegate(int lineId, System.Collections.Generic.Dictionary<int, System.Drawing.Rectangle> tileLayout);
        public static event EndTileLayoutChangeDelegate EndTileLayoutChange;

        public void BeginLayoutChange(int lineId)
        {
            if (LayoutManager.BeginTileLayoutChange != null)
                LayoutManager.BeginTileLayoutChange(lineId);
        }

        public void EndLayoutChange(int lineId, Dictionary<int, Rectangle> tileLayout)
        {
            if (LayoutManager.EndTileLayoutChange != null)
                EndTileLayoutChange(lineId, tileLayout);
        }
        /// <summary>
        /// Sum of the active tiles' loads; each entry must be a LayoutTile.
        /// </summary>
        public int VideoMemoryLoad
        {
            get
            {
                int videoMemoryLoad = 0;
                foreach (Control control in ActiveControls)
                {
                    LayoutTile tile = (LayoutTile)control;
                    videoMemoryLoad += tile.VideoMemoryLoad;
                }
                return videoMemoryLoad;
            }

        }

        /// <summary>
        /// Number of rectangles in the active layout, read under the layout lock.
        /// </summary>
        public int TilesCount
        {
            get
            {
                int tilesCount;
                lock (m_activeTileLayoutInfoMutex)
                {
                    tilesCount = m_activeTileLayoutInfo.Rectangles.Count;
                }
                return tilesCount;
            }
        }

        /// <summary>
        /// Places tiles for the active layout: adds reused or new tiles, numbers them by position,
        /// restores earlier coder ids where possible, retires the surplus, applies final bounds,
        /// and raises the begin and end events around it.
        /// </summary>
        public void UpdateTiles()
        {
            if (LayoutManager.BeginTileLayoutChange != null)
                LayoutManager.BeginTileLayoutChange(this.LineId);

            // alle bedienten controls in die inaktiv-liste verschieben
            // for efficiency reasons control creation and destruction rather avoided
            for (int layoutRectangleIndex = 0; layoutRectangleIndex < m_activeTileLayoutInfo.Rectangles.Count; layoutRectangleIndex++)
            {
                // control wieder aktivieren
                LayoutTile tile = null;
                // One tile per layout rectangle is appended to the tiles already active; the
                // surplus is moved back to the inactive list below once coder ids exist.
                if (m_inactiveControls.Count > 0)
                {
                    tile = (LayoutTile)m_inactiveControls[0];
                    m_inactiveControls.RemoveAt(0);

                    // A reused tile is first updated for the manager's bounds size.
                    tile.UpdateEmbedding(m_bounds.Size);
                }

                // neues control erstellen
                if (tile == null)
                {
                    // New tiles become child controls and stay children for the manager's
                    // lifetime, moving between the active and inactive lists.
                    tile = new LayoutTile(LineId, m_bounds.Size, SuppressConnects);
                    Controls.Add(tile);
                }

                ActiveControls.Add(tile);
            }

            // Kamerastreams aufs monitorwand verteilen
            for (int i = 0; i < ActiveControls.Count; i++)
            {
                // Tile i is given the bounds of coder id Count - i, so with 8 tiles and 4
                // rectangles the last four added get ids 4 to 1 and the rest get off-screen bounds
                // from GetTileBounds.
                LayoutTile control = (LayoutTile)ActiveControls[i];
                Rectangle tileBounds = GetTileBounds(ActiveControls.Count - i);
                control.SetBounds(tileBounds);
            }

            // Off-screen bounds start at y 12000, so those tiles sort after all visible ones and
            // receive the highest ids.
            UpdateCoderIds();

            // wenn Bildgrößen gleich sind, die coderIDs belassen wie sind
            bool settled = false;
            // A tile whose previous coder id now belongs to a tile without a source swaps ids with
            // it, so its stream keeps its old position; both previous ids are cleared, which ends
            // the loop after at most one swap per tile pair.
            while (!settled)
            {
                settled = true;
                foreach (Control control in ActiveControls)
                {
                    LayoutTile tile = (LayoutTile)control;
                    foreach (Control otherControl in ActiveControls)
                    {
                        LayoutTile otherTile = (LayoutTile)otherControl;

                        if (tile.CoderId == otherTile.CoderId)
                            continue;

                        if (tile.PreviousCoderId > 0)
                        {
                            if (tile.CoderId != tile.PreviousCoderId)
                            {
                                if (tile.PreviousCoderId == otherTile.CoderId)
                                {
                                    if (otherTile.Source == null)
                                    {
                                        // swap
                                        int swap = tile.CoderId;
                                        tile.CoderId = otherTile.CoderId;
                                        otherTile.CoderId = swap;
                                        tile.PreviousCoderId = 0;
                                        otherTile.PreviousCoderId = 0;
                                        settled = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (!settled)
                        break;
                }
            }

            // Kacheln deaktivieren, wenn es zu viele sind
            List<Control> activeControls = new List<Control>(ActiveControls);
            foreach (Control control in activeControls)
            {
                LayoutTile tile = (LayoutTile)control;
                if (tile.CoderId > m_activeTileLayoutInfo.Rectangles.Count)
                {
                    ActiveControls.Remove(control);
                    m_inactiveControls.Add(control);
                }
            }

            // Every child must be a LayoutTile; inactive tiles get off-screen bounds from their
            // out-of-range ids.
            int cameoDistance = LayoutTile.CameoDistance;
            Dictionary<int, Rectangle> tileLayoutBounds = new Dictionary<int, Rectangle>();
            for (int controlIndex = 0; controlIndex < Controls.Count; controlIndex++)
            {
                LayoutTile control = (LayoutTile)Controls[controlIndex];
                control.TabIndex = controlIndex;
                int coderId = control.CoderId;
                Rectangle tileBounds = GetTileBounds(coderId);
                if (coderId >= 1 && coderId <= m_activeTileLayoutInfo.Rectangles.Count)
                {
                    // The inner rectangle is inset by CameoDistance on all sides when the tile is
                    // more than twice that in both directions, as in GetInnerRectangle.
                    if (tileBounds.Width > 2 * cameoDistance && tileBounds.Height > 2 * cameoDistance)
                        tileLayoutBounds[coderId] = new Rectangle(tileBounds.Left + cameoDistance, tileBounds.Top + cameoDistance, tileBounds.Width - 2 * cameoDistance, tileBounds.Height - 2 * cameoDistance);
                    else
                        tileLayoutBounds[coderId] = new Rectangle(tileBounds.Left, tileBounds.Top, tileBounds.Width, tileBounds.Height);
                }

                control.SetBounds(tileBounds);
            }

            foreach (Control control in m_inactiveControls)
            {
                LayoutTile tile = (LayoutTile)control;
                // Retired tiles that still carry an id are disconnected and reset to id 0, so they
                // sort and place consistently on the next update.
                if (tile.CoderId != 0 || tile.PreviousCoderId != 0)
                {
                    tile.Disconnect(true);
                    tile.CoderId = 0;
                    tile.PreviousCoderId = 0;
                }
            }
            
            if (LayoutManager.EndTileLayoutChange != null)
                LayoutManager.EndTileLayoutChange(this.LineId, tileLayoutBounds);

            // Forces region recomputation and an immediate synchronous frame, painted through the
            // forced Redraw call.
            m_layoutChanged = true;
            Invalidate();
            SetDirtyFlag(this.LineId, true, true);
            Redraw(true);
        }

        /// <summary>
        /// Draws every active tile directly into a Graphics at its position, then draws the
        /// full-screen tile again so it ends up on top.
        /// </summary>
        private void Redraw(Graphics graphics)
        {
            graphics.CompositingMode = CompositingMode.SourceCopy; // no blending
            graphics.CompositingQuality = CompositingQuality.HighSpeed;
            graphics.SmoothingMode = SmoothingMode.None; // no antialiasing
            graphics.InterpolationMode = InterpolationMode.NearestNeighbor; // low quality but fastest
            graphics.PixelOffsetMode = PixelOffsetMode.None;

            Control currentFullScreenControl = null;
            DateTime now = DateTime.Now;
            foreach (Control control in ActiveControls)
            {
                ((LayoutTile)control).Redraw(graphics, Left + control.Left, Top + control.Top, now);
                if (((LayoutTile)control).IsInFullScreenMode)
                    currentFullScreenControl = control;
            }

            // redraw currently active fullscreen tile after the others
            if (currentFullScreenControl != null)
                ((LayoutTile)currentFullScreenControl).Redraw(graphics, Left + currentFullScreenControl.Left, Top + currentFullScreenControl.Top, now);
        }
        
        /// <summary>
        /// Same order as the direct drawing: each tile adds its jobs at its offset, and the
        /// full-screen tile's jobs are added a second time at the end so they are drawn last.
        /// </summary>
        private void AddRedrawJobs(List<DrawJob> drawJobs, DateTime time)
        {
            Control currentFullScreenControl = null;
            foreach (Control control in ActiveControls)
            {
                ((LayoutTile)control).AddRedrawJobs(drawJobs, Left + control.Left, Top + control.Top, time);
                if (((LayoutTile)control).IsInFullScreenMode)
                    currentFullScreenControl = control;
            }

            // redraw currently active fullscreen tile after the others
            if (currentFullScreenControl != null)
                ((LayoutTile)currentFullScreenControl).AddRedrawJobs(drawJobs, Left + currentFullScreenControl.Left, Top + currentFullScreenControl.Top, time);
        }

        /// <summary>
        /// Reading locks the reference; setting an equal layout does nothing, and any other layout
        /// is stored under the lock and then laid out by UpdateTiles.
        /// </summary>
        public LayoutInfo ActiveTileLayoutInfo
        {
            get
            {
                lock (m_activeTileLayoutInfoMutex)
                {
                    return m_activeTileLayoutInfo;
                }
               
            }
            set
            {
                if (value.Equals(m_activeTileLayoutInfo))
                    return;

                lock (m_activeTileLayoutInfoMutex)
                {
                    m_activeTileLayoutInfo = value;
                }
                UpdateTiles();
            }
        }

        /// <summary>
        /// Linear search over the active tiles; returns null when no tile has the id.
        /// </summary>
        public LayoutTile GetTileByCoderId(int coderId)
        {
            foreach (LayoutTile tile in ActiveControls)
            {
                if (tile.CoderId == coderId)
                    return tile;
            }
            return null;
        }

        /// <summary>
        /// Numbers the active tiles 1..N in reading order, sorting by Top then Left, and keeps each
        /// tile's old id in PreviousCoderId; for example tiles at (0,0), (960,0) and (0,540) get 1,
        /// 2 and 3.
        /// </summary>
        private void UpdateCoderIds()
        {
            List<LayoutTile> tiles = new List<LayoutTile>();
            for (int i = 0; i < ActiveControls.Count; i++)
            {
                LayoutTile control = ActiveControls[i] as LayoutTile;
                if (control != null)
                {
                    tiles.Add(control);
                }
            }

            tiles.Sort((a, b) =>
            {
                int verticalOffset = a.Top - b.Top;
                if (verticalOffset == 0)
                    return (a.Left - b.Left);

                return verticalOffset;
            });

            for (int i = 0; i < tiles.Count; i++)
            {
                tiles[i].PreviousCoderId = tiles[i].CoderId;
                tiles[i].CoderId = i + 1;
            }
        }

        /// <summary>
        /// Converts a unit rectangle to pixels of the client area; the width and height come from
        /// truncated far edges minus truncated near edges, so neighbouring tiles meet without gaps,
        /// for example thirds of 1000 px give widths 333, 333 and 334.
        /// </summary>
        private Rectangle GetTileBounds(RectangleF layoutRectangle)
        {
            double width = ClientRectangle.Width;
            double height = ClientRectangle.Height;

            Rectangle rect = new Rectangle((int)(layoutRectangle.X * width), (int)(layoutRectangle.Y * height), 0, 0);
            rect.Width = (int)(layoutRectangle.Right * width) - rect.Left;
            rect.Height = (int)(layoutRectangle.Bottom * height) - rect.Top;
            return rect;
        }


        /// <summary>
        /// Returns a tile's pixel bounds for a coder id; ids outside 1..Count get a rectangle far
        /// off-screen at x 12000 plus the id, sized like the first tile, so each such id gets a
        /// distinct position.
        /// </summary>
        public Rectangle GetTileBounds(int coderId)
        {
            lock (m_activeTileLayoutInfoMutex)
            {
                if (coderId < 1 || coderId > m_activeTileLayoutInfo.Rectangles.Count)
                {
                    // return very invalid rectangle
                    Rectangle originalRectangle = GetTileBounds(m_activeTileLayoutInfo.Rectangles[0]);
                    return new Rectangle(12000 + coderId, 12000, originalRectangle.Width, originalRectangle.Height);
                }

                return GetTileBounds(m_activeTileLayoutInfo.Rectangles[coderId - 1]);
            }
        }

        /// <summary>
        /// Any earlier blinker for the same coder id is stopped first, so two never run for one id.
        /// </summary>
        public void StartBlinking(int lineId, int coderId, int mode)
        {
            StopBlinking(lineId, coderId);
            m_blinkers[coderId] = new Blink(this, lineId, coderId, mode);
        }

        public void StopBlinking(int lineId, int coderId)
        {
            if (m_blinkers.ContainsKey(coderId))
            {
                m_blinkers[coderId].Stop();
                m_blinkers.Remove(coderId);
            }
        }

        /// <summary>
        /// Turns full-screen and picture-in-picture off on every child tile; the begin and end
        /// events are raised only if some tile was in one of those modes.
        /// </summary>
        public void LeaveFullScreen()
        {
            bool tileChanged = false;
            foreach (LayoutTile tile in Controls)
            {
                if (tile.IsInFullScreenMode || tile.IsPictureInPictureMode)
                {
                    tileChanged = true;
                    break;
                }
            }

            if (tileChanged)
                BeginLayoutChange(LineId);

            Dictionary<int, Rectangle> tileLayout = new Dictionary<int, Rectangle>();
            foreach (LayoutTile tile in Controls)
            {                
                tile.SetFullScreen(false);
                tile.SetPictureInPicture(false);
                // Keyed by coder id, so inactive tiles with id 0 all write the same entry and the
                // last one wins.
                if (tileChanged)
                    tileLayout[tile.CoderId] = GetInnerRectangle(tile.Bounds);
            }

            if (tileChanged)
                EndLayoutChange(LineId, tileLayout);

            // A full, immediate redraw follows because tile sizes may have changed.
            Invalidate();
            SetDirtyFlag(LineId, true, true);
        }

        /// <summary>
        /// Insets bounds by CameoDistance on every side when both sides exceed twice that distance,
        /// for example 100x80 at distance 2 becomes 96x76 moved 2 px right and down; smaller bounds
        /// are returned unchanged.
        /// </summary>
        public Rectangle GetInnerRectangle(Rectangle bounds)
        {
            int cameoDistance = LayoutTile.CameoDistance;
            if (bounds.Width > 2 * cameoDistance && bounds.Height > 2 * cameoDistance)
                return new Rectangle(bounds.Left + cameoDistance, bounds.Top + cameoDistance, bounds.Width - 2 * cameoDistance, bounds.Height - 2 * cameoDistance);
            else
                return new Rectangle(bounds.Left, bounds.Top, bounds.Width, bounds.Height);
        }
    }
}
