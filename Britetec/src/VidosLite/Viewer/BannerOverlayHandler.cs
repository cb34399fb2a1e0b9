/*
 * Shows a banner image as an overlay window at the top, center or bottom of each viewer line's
 * screen. A singleton handler keeps a pending image for each line and position. The banner salvo
 * event loads that image from the config directory. A 100 ms form timer then hands each pending
 * image to the matching BannerOverlay and calls its Update, which sizes and places the overlay
 * form. The timer also queues overlays to be brought to front, either after a layout change or at
 * least every 1.5 s. Init must run before Start, and tile layout changes hide a line's overlays
 * until they end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Britetec.Util;

namespace Britetec.VidosLite.Viewer
{
    /// <summary>
    /// Public class to display overlays with animated banner tiles in each viewer line.
    /// </summary>
    public class BannerOverlayHandler
    {
        /// <summary>
        /// Null until Create runs; the public setter can replace or clear it.
        /// </summary>
        private static BannerOverlayHandler s_instance = null;

        public static BannerOverlayHandler Instance
        {
            get { return s_instance; }
            set { s_instance = value; }
        }

        /// <summary>
        /// Creates singleton instance.
        /// </summary>
        public static void Create()
        {
            // A second call keeps the existing instance.
            if (s_instance == null) s_instance = new BannerOverlayHandler();
        }

        /// <summary>
        /// Nested class with the overlay data of a single banner tile.
        /// </summary>
        public class BannerOverlay
        {
            /// <summary>
            /// Starts true so the first Update that has an image lays out the form. A new position
            /// or a different image sets it again, and a completed layout clears it.
            /// </summary>
            private bool m_hasChanged = true;
            /// <summary>
            /// Tells Update to drop the form's references to the old image and the cached scaled
            /// bitmap before it shows the new image.
            /// </summary>
            private bool m_bannerImageHasChanged = false;
            private BannerPositionType m_bannerPosition = BannerPositionType.Top;
            private Image m_bannerImage = null;
            private bool m_bannerImageIsGif = false;
            /// <summary>
            /// Copy of a non-GIF banner scaled to the client width and possibly cropped. This
            /// overlay creates and disposes it.
            /// </summary>
            private Bitmap m_scaledBannerImage = null;
            private Rectangle m_clientRectangle = Rectangle.Empty;
            private BannerOverlayForm m_bannerOverlayForm = null;
            /// <summary>
            /// When the bring-to-front tick last did its work; the tick does work at most once
            /// every 200 ms.
            /// </summary>
            private DateTime m_lastBringToFrontTickTime = DateTime.MinValue;
            /// <summary>
            /// Set by the first BringToFront of an active overlay; Show will not make the form
            /// visible before that.
            /// </summary>
            private bool m_isInFront = false;

            public delegate void KeyDownEventDelegate(object sender, KeyEventArgs e);
            /// <summary>
            /// Static, so one subscriber receives key presses from every overlay form.
            /// </summary>
            public static event KeyDownEventDelegate KeyDownEvent;
            private void KeyDownEventHandler(object sender, KeyEventArgs e)
            {
                if (KeyDownEvent != null) KeyDownEvent(sender, e);
            }

            /// <summary>
            /// Class constructor
            /// </summary>
            /// <param name="clientRectangle"></param>
            /// <param name="bannerPosition"></param>
            public BannerOverlay(Rectangle clientRectangle, BannerPositionType bannerPosition)
            {
                m_clientRectangle = clientRectangle;
                m_bannerPosition = bannerPosition;
                
                // The form starts hidden and becomes visible only through Show, once it has an
                // image, a position and has been brought to front.
                m_bannerOverlayForm = new BannerOverlayForm();
                Hide();
                m_bannerOverlayForm.KeyDown += new KeyEventHandler(KeyDownEventHandler);

                // Only the first overlay creates the shared timer, so that overlay's instance
                // handler drains the static queue for all overlays.
                if (s_bringToFrontTimer == null)
                {
                    s_bringToFrontTimer = new Timer();
                    s_bringToFrontTimer.Interval = 100;
                    s_bringToFrontTimer.Tick += new EventHandler(BringToFrontTimer_Tick);
                    s_bringToFrontTimer.Start();
                }
            }

            public BannerPositionType BannerPosition
            {
                get { return m_bannerPosition; }
                set
                {
                    // A new position only flags a relayout; the form moves on the next Update.
                    if (value != m_bannerPosition)
                    {
                        m_bannerPosition = value;
                        m_hasChanged = true;
                    }
                }
            }

            /// <summary>
            /// Sets the image to be displayed by the overlay window. The previously set image
            /// is disposed when a different image is set.
            /// </summary>
            public Image BannerImage
            {
                get { return m_bannerImage; }
                set
                {
                    // Setting the same image does nothing. A different image disposes the previous
                    // one, so the overlay owns whatever image it is given and the caller must not
                    // reuse an image once it is replaced.
                    if (value != m_bannerImage)
                    {
                        if (m_bannerImage != null) m_bannerImage.Dispose();
                        m_bannerImage = value;
                        m_bannerImageHasChanged = true;
                        m_hasChanged = true;
                    }
                }
            }

            /// <summary>
            /// Selects the GIF layout in Update. It is not checked against the image itself, and
            /// setting it alone does not trigger a relayout.
            /// </summary>
            public bool BannerImageIsGif
            {
                get { return m_bannerImageIsGif; }
                set { m_bannerImageIsGif = value; }
            }

            public void Hide()
            {
                m_bannerOverlayForm.Visible = false;
            }

            /// <summary>
            /// Active means a non-null image with non-zero width and height. Update hides inactive
            /// overlays, and the bring-to-front methods ignore them.
            /// </summary>
            public bool IsActive
            {
                get
                {
                    if (BannerImage == null) return false;
                    else if (BannerImage.Width == 0 || BannerImage.Height == 0) return false;
                    else return true;
                }
            }

            private void Show()
            {
                // The form becomes visible only when it is hidden, brought to front, positioned
                // and active. In every other case it is only invalidated, which repaints a form
                // that is already visible.
                if (!m_bannerOverlayForm.Visible && m_isInFront && m_bannerOverlayForm.PositionIsSet && IsActive)
                    m_bannerOverlayForm.Visible = true;
                else
                    m_bannerOverlayForm.Invalidate();
            }

            /// <summary>
            /// Updates the banner overlay according to the dynamic overlay settings.
            /// Also checks if overlay should be redisplayed (brought to front).
            /// </summary>
            public void Update()
            {
                // Layout stays suspended across all size and position changes and is resumed at
                // the end of this method.
                m_bannerOverlayForm.SuspendLayout();

                // On a new image, this clears the form and disposes the cached scaled bitmap
                // before anything else. After that, nothing refers to the previous image, which
                // the BannerImage setter has already disposed.
                if (m_bannerImageHasChanged)
                {
                    m_bannerOverlayForm.BackgroundImage = null;
                    m_bannerOverlayForm.BannerBox.Visible = false;
                    m_bannerOverlayForm.BannerBox.Image = null;
                    if (m_scaledBannerImage != null)
                    {
                        m_scaledBannerImage.Dispose();
                        m_scaledBannerImage = null;
                    }
                    m_bannerImageHasChanged = false;
                }

                // Layout is recomputed only after a change. An inactive overlay keeps m_hasChanged
                // set, so it is laid out as soon as an image arrives.
                if (m_hasChanged && IsActive)
                {
                    // GIFs are shown unscaled in the BannerBox; the form's background is cleared.
                    if (BannerImageIsGif)
                    {
                        m_bannerOverlayForm.BackgroundImage = null;
                        m_bannerOverlayForm.BannerBox.Visible = true;
                        m_bannerOverlayForm.BannerBox.Image = BannerImage;
                        // Centered horizontally: a 600-wide GIF on a 1920-wide screen at Left 0
                        // gives Left 960 - 300 = 660.
                        m_bannerOverlayForm.Left = m_clientRectangle.Left + m_clientRectangle.Width / 2 - BannerImage.Width / 2;
                        // Any position other than Center or Bottom is treated as Top. Bottom
                        // aligns the image's lower edge with the screen's lower edge.
                        if (BannerPosition == BannerPositionType.Center)
                            m_bannerOverlayForm.Top = m_clientRectangle.Top + m_clientRectangle.Height / 2 - BannerImage.Height / 2;
                        else if (BannerPosition == BannerPositionType.Bottom)
                            m_bannerOverlayForm.Top = m_clientRectangle.Top + m_clientRectangle.Height - BannerImage.Height;
                        else
                            m_bannerOverlayForm.Top = m_clientRectangle.Top;
                        m_bannerOverlayForm.Width = BannerImage.Width;
                        m_bannerOverlayForm.Height = BannerImage.Height;
                    }
                    else
                    {
                        // The scaled bitmap is rebuilt only when it is missing or its width
                        // differs from the client width. A change of position alone reuses it.
                        bool scaleHasChanged = false;
                        if (m_scaledBannerImage == null) scaleHasChanged = true;
                        else if (m_clientRectangle.Width != m_scaledBannerImage.Width)
                            scaleHasChanged = true;

                        if (scaleHasChanged)
                        {
                            m_bannerOverlayForm.BackgroundImage = null;
                            if (m_scaledBannerImage != null) m_scaledBannerImage.Dispose();
                            // Scales to the full client width while keeping the aspect ratio. An
                            // 800x100 image on a 1920-wide screen gives a scaling of 2.4 and a
                            // height of 240, rounded to the nearest pixel.
                            double scaling = (double)m_clientRectangle.Width / (double)BannerImage.Width;
                            int scaledWidth = m_clientRectangle.Width;
                            int scaledHeight = (int)((double)BannerImage.Height * scaling + 0.5);
                            // At equal width a plain copy is taken, with no resampling.
                            if (scaledWidth == BannerImage.Width)
                                m_scaledBannerImage = new Bitmap(BannerImage);
                            else
                                m_scaledBannerImage = new Bitmap(BannerImage, new Size(scaledWidth, scaledHeight));
                            // Height is capped at a third of the screen, and taller results are
                            // cropped around their vertical middle. On a 1080-high screen the cap
                            // is 360, so a scaled height of 500 keeps rows 70 to 429.
                            int maxWindowHeight = m_clientRectangle.Height / 3;
                            if (scaledHeight > maxWindowHeight)
                            {
                                Bitmap originScaledBannerImage = m_scaledBannerImage;
                                m_scaledBannerImage = new Bitmap(scaledWidth, maxWindowHeight);
                                using (Graphics g = Graphics.FromImage(m_scaledBannerImage))
                                {
                                    Rectangle rect = new Rectangle(new Point(0, (scaledHeight - maxWindowHeight) / 2), new Size(scaledWidth, maxWindowHeight));
                                    // Draws only the source rectangle rect, placed at 0,0 of the
                                    // capped bitmap.
                                    g.DrawImage(originScaledBannerImage, 0, 0, rect, GraphicsUnit.Pixel);
                                }
                                // The uncropped intermediate bitmap is no longer needed once it
                                // has been copied.
                                originScaledBannerImage.Dispose();
                            }
                        }

                        // Reassigned on every layout, because a new image earlier in this call
                        // cleared the background.
                        m_bannerOverlayForm.BackgroundImage = m_scaledBannerImage;
                        m_bannerOverlayForm.BannerBox.Visible = false;
                        m_bannerOverlayForm.BannerBox.Image = null;
                        m_bannerOverlayForm.Left = m_clientRectangle.Left;
                        if (BannerPosition == BannerPositionType.Center)
                            m_bannerOverlayForm.Top = m_clientRectangle.Top + m_clientRectangle.Height / 2 - m_scaledBannerImage.Height / 2;
                        else if (BannerPosition == BannerPositionType.Bottom)
                            m_bannerOverlayForm.Top = m_clientRectangle.Top + m_clientRectangle.Height - m_scaledBannerImage.Height;
                        else
                            m_bannerOverlayForm.Top = m_clientRectangle.Top;
                        m_bannerOverlayForm.Width = m_scaledBannerImage.Width;
                        m_bannerOverlayForm.Height = m_scaledBannerImage.Height;
                    }
                    // Show checks this flag before making the form visible, so the form never
                    // appears before its first layout.
                    m_bannerOverlayForm.PositionIsSet = true;
                    m_hasChanged = false;
                }

                // Runs on every call, even without a change. Removing the image therefore hides
                // the form, and an active one is revealed or repainted.
                if (IsActive) Show(); else Hide();

                m_bannerOverlayForm.ResumeLayout();
            }

            /// <summary>
            /// State shared by all overlays: one timer, a per-overlay flag saying whether it is
            /// already queued, and a first-in-first-out queue of overlays waiting to come to front.
            /// </summary>
            private static Timer s_bringToFrontTimer = null;
            private static Dictionary<BannerOverlay, bool> s_bringToFrontFlags = new Dictionary<BannerOverlay, bool>();
            private static List<BannerOverlay> s_pendingBannerOverlays = new List<BannerOverlay>();

            public void InitiateBringToFront()
            {
                bool initiated;
                // An overlay not yet in the dictionary counts as not queued, and the flag stops it
                // from being queued twice.
                if (!s_bringToFrontFlags.TryGetValue(this, out initiated)) initiated = false;
                if (!initiated)
                {
                    if (IsActive)
                    {
                        s_bringToFrontFlags[this] = true;
                        s_pendingBannerOverlays.Add(this);
                    }
                }
            }

            /// <summary>
            /// The timer fires every 100 ms, but this runs at most once every 200 ms. It drains the
            /// queue oldest first and stops after the first BringToFront that finishes more than
            /// 100 ms after the tick began. The rest waits for a later tick.
            /// </summary>
            private void BringToFrontTimer_Tick(object sender, EventArgs e)
            {
                DateTime startTime = DateTime.Now;
                if ((startTime - m_lastBringToFrontTickTime).TotalMilliseconds > 200)
                {
                    TimeSpan duration = TimeSpan.FromSeconds(0);

                    while(s_pendingBannerOverlays.Count > 0)
                    {
                        BannerOverlay bannerOverlay = s_pendingBannerOverlays[0];
                        s_pendingBannerOverlays.RemoveAt(0);
                        // Cleared before the overlay is brought to front, so it can be queued
                        // again.
                        s_bringToFrontFlags[bannerOverlay] = false;

                        bannerOverlay.BringToFront();

                        duration = DateTime.Now - startTime;
                        if (duration.TotalMilliseconds > 100)
                        {
                            break;
                        }
                    }

                    // Logs how many overlays were left when the time budget cut the drain short.
                    if(s_pendingBannerOverlays.Count > 0)
                        Logger.Log(Logger.LogType.Debug, "Banner bring to front: {0} left, duration {1}ms",
                                   s_pendingBannerOverlays.Count, (int)duration.TotalMilliseconds);

                    m_lastBringToFrontTickTime = DateTime.Now;
                }
            }

            public void BringToFront()
            {
                // An inactive overlay is neither brought to front nor marked as in front.
                if (!IsActive) return;
                m_bannerOverlayForm.BringToFront();
                m_isInFront = true;
            }
        }

        #region Fields and methods for the banner overlay handler

        /// <summary>
        /// A Windows Forms timer, so Timer_Tick runs on the UI thread; only Start starts it.
        /// </summary>
        private Timer m_timer = new Timer();

        /// <summary>
        /// Let's keeps track of all the viewer lines.
        /// </summary>
        private object m_mutex = new object();
        /// <summary>
        /// Lines that had a related screen at Init. Every per-line dictionary is keyed by exactly
        /// these ids, and events for other lines are ignored.
        /// </summary>
        private List<int> m_lineIds = new List<int>();
        /// <summary>
        /// Images loaded by the salvo handler and not yet passed to an overlay. Timer_Tick moves
        /// each one out and sets its slot back to null.
        /// </summary>
        private Dictionary<int, Dictionary<BannerPositionType, Image>> m_bannerImages = new Dictionary<int, Dictionary<BannerPositionType, Image>>();
        private Dictionary<int, Dictionary<BannerPositionType, bool>> m_bannerImageIsGifs = new Dictionary<int, Dictionary<BannerPositionType, bool>>();
        /// <summary>
        /// Marks a slot whose pending image must be applied on the next tick. That image may be
        /// null, which clears the banner.
        /// </summary>
        private Dictionary<int, Dictionary<BannerPositionType, bool>> m_bannerImageHasChanged = new Dictionary<int, Dictionary<BannerPositionType, bool>>();
        private object m_pauseMutex = new object();
        /// <summary>
        /// While paused, banner salvo state changes are dropped, not deferred.
        /// </summary>
        private bool m_paused = false;
        private Dictionary<int, Dictionary<BannerPositionType, BannerOverlay>> m_bannerOverlays = new Dictionary<int, Dictionary<BannerPositionType, BannerOverlay>>();
        /// <summary>
        /// For every viewer line a banner overlay will be moved to the foreground every 1.5s.
        /// </summary>
        private DateTime m_previousBringToFrontSystemTime = DateTime.Now;
        /// <summary>
        /// True between a line's begin and end layout events. While any line has it set, Timer_Tick
        /// skips the whole tick.
        /// </summary>
        private Dictionary<int, bool> m_layoutChangeInProgress = new Dictionary<int, bool>();
        /// <summary>
        /// Set at Init, at Start and at each layout end, so the next tick queues every overlay for
        /// bring-to-front.
        /// </summary>
        private Dictionary<int, bool> m_layoutHasChanged = new Dictionary<int, bool>();
        private DateTime m_lastTickTime = DateTime.MinValue;

        /// <summary>
        /// Private constructor
        /// </summary>
        private BannerOverlayHandler()
        {

        }

        /// <summary>
        /// Called by the viewer at startup to initialize the banner handler.
        /// </summary>
        /// <param name="displayByLine"></param>
        public void Init(SortedDictionary<int, Display> displayByLine)
        {
            // The timer is only configured here; Start runs it.
            m_timer.Interval = 100;
            m_timer.Tick += new EventHandler(Timer_Tick);

            foreach (int lineId in displayByLine.Keys)
            {
                // A line without a related screen gets no entries and no overlays.
                Screen screen = displayByLine[lineId].RelatedScreen;
                if (screen != null)
                {
                    m_lineIds.Add(lineId);
                    m_layoutChangeInProgress[lineId] = false;
                    m_layoutHasChanged[lineId] = true;
                    m_bannerImages[lineId] = new Dictionary<BannerPositionType, Image>();
                    m_bannerImageIsGifs[lineId] = new Dictionary<BannerPositionType, bool>();
                    m_bannerOverlays[lineId] = new Dictionary<BannerPositionType, BannerOverlay>();
                    m_bannerImageHasChanged[lineId] = new Dictionary<BannerPositionType, bool>();
                    foreach (BannerPositionType bannerPosition in Enum.GetValues(typeof(BannerPositionType)))
                    {
                        m_bannerImages[lineId][bannerPosition] = null;
                        m_bannerImageIsGifs[lineId][bannerPosition] = false;
                        // One overlay per position, each given the full screen bounds of the line.
                        m_bannerOverlays[lineId][bannerPosition] = new BannerOverlay(screen.Bounds, bannerPosition);
                        m_bannerImageHasChanged[lineId][bannerPosition] = false;
                    }
                }
            }
            LayoutManager.BeginTileLayoutChange += new LayoutManager.BeginTileLayoutChangeDelegate(LayoutManager_BeginTileLayoutChange);
            LayoutManager.EndTileLayoutChange += new LayoutManager.EndTileLayoutChangeDelegate(LayoutManager_EndTileLayoutChange);
            BannerSalvo.BannerSalvoStateChanged += new BannerSalvo.BannerSalvoStateChangedDelegate(BannerSalvo_BannerSalvoStateChanged);
        }

        /// <summary>
        /// For an index from 1 to 99, loads BannerNN.jpg, or else BannerNN.gif, from the config
        /// directory into the pending slot. Index 5 looks for Banner05.jpg and then Banner05.gif.
        /// Any other index, a missing file or a load error leaves null, which clears that banner on
        /// the next tick.
        /// </summary>
        private void BannerSalvo_BannerSalvoStateChanged(int lineId, BannerPositionType bannerPosition, int bannerIndex)
        {
            if (!m_lineIds.Contains(lineId)) return;

            Dictionary<BannerPositionType, Image> images;
            if (m_bannerImages.TryGetValue(lineId, out images))
            {
                if (images.ContainsKey(bannerPosition))
                {
                    lock (m_pauseMutex)
                    {
                        if (!m_paused)
                        {
                            Image image = null;
                            bool imageIsGif = false;

                            if (bannerIndex > 0 && bannerIndex < 100)
                            {
                                try
                                {
                                    // First look for a Banner01..99.jpg file
                                    string bannerFileName = Config.GetConfDir() + string.Format(@"\Banner{0:D2}.jpg", bannerIndex);
                                    if (System.IO.File.Exists(bannerFileName))
                                    {
                                        System.IO.StreamReader sr = new System.IO.StreamReader(bannerFileName);
                                        // The bitmap is copied from a stream that is closed right
                                        // away, so the JPEG file is not kept locked.
                                        using (Bitmap loaded = new Bitmap(sr.BaseStream)) image = new Bitmap(loaded);
                                        sr.Close();
                                        imageIsGif = false;
                                    }
                                    else
                                    {
                                        // If no JPEG is found, search for a Banner01..99.gif file
                                        bannerFileName = Config.GetConfDir() + string.Format(@"\Banner{0:D2}.gif", bannerIndex);
                                        if (System.IO.File.Exists(bannerFileName))
                                        {
                                            // Loaded with Image.FromFile, so the file stays open
                                            // for the image's lifetime, unlike the copied JPEG.
                                            // Backslashes are first turned into the platform's
                                            // separator.
                                            image = Image.FromFile(bannerFileName.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                                            imageIsGif = true;
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }

                            // A pending image that no tick has picked up yet is disposed before it
                            // is replaced.
                            if (images[bannerPosition] != null) images[bannerPosition].Dispose();
                            images[bannerPosition] = image;
                            m_bannerImageIsGifs[lineId][bannerPosition] = imageIsGif;
                            m_bannerImageHasChanged[lineId][bannerPosition] = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hides all of the line's overlays. Update shows them again once the layout ends and they
        /// have been brought to front.
        /// </summary>
        private void LayoutManager_BeginTileLayoutChange(int lineId)
        {
            lock (m_mutex)
            {
                if (!m_lineIds.Contains(lineId)) return;

                m_layoutChangeInProgress[lineId] = true;
                foreach (BannerPositionType bannerPosition in Enum.GetValues(typeof(BannerPositionType)))
                    m_bannerOverlays[lineId][bannerPosition].Hide();
            }
        }

        private void LayoutManager_EndTileLayoutChange(int lineId, Dictionary<int, Rectangle> tileLayout)
        {
            lock (m_mutex)
            {
                if (!m_lineIds.Contains(lineId)) return;

                // The next tick brings every overlay back to front.
                m_layoutHasChanged[lineId] = true;
                m_layoutChangeInProgress[lineId] = false;
            }
        }

        /// <summary>
        /// Clears any pause and any unfinished layout state, so the first tick updates every
        /// overlay and brings it to front.
        /// </summary>
        public void Start()
        {
            lock (m_pauseMutex)
            {
                m_paused = false;
            }
            lock (m_mutex)
            {
                foreach (int lineId in m_lineIds)
                {
                    m_layoutChangeInProgress[lineId] = false;
                    m_layoutHasChanged[lineId] = true;
                }
            }
            m_timer.Start();
        }

        public void Stop()
        {
            m_timer.Stop();
        }

        /// <summary>
        /// Only new banner loading stops; overlays already set keep updating and showing.
        /// </summary>
        public void Pause()
        {
            lock (m_pauseMutex)
            {
                m_paused = true;
            }
        }

        public void Continue()
        {
            lock (m_pauseMutex)
            {
                m_paused = false;
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            DateTime startTime = DateTime.Now;
            // Skips ticks arriving less than 100 ms after the previous tick's work ended.
            if ((startTime - m_lastTickTime).TotalMilliseconds > 99) // Execution at 10Hz
            {
                bool bringToFront = false;

                lock (m_mutex)
                {
                    // Skip updating if layout changes are in progress
                    foreach (int lineId in m_lineIds)
                    {
                        // Returning inside the lock skips all updates and also leaves
                        // m_lastTickTime unchanged.
                        if (m_layoutChangeInProgress[lineId])
                            return;
                    }
                    // Check if a banner overlay needs moving to the foreground
                    foreach (int lineId in m_lineIds)
                    {
                        // The flag is consumed for every line, and any single line triggers
                        // bring-to-front for all overlays.
                        if (m_layoutHasChanged[lineId])
                        {
                            bringToFront = true;
                            m_layoutHasChanged[lineId] = false;
                        }
                    }
                    TimeSpan difference = startTime - m_previousBringToFrontSystemTime;
                    // Apart from layout changes, all overlays are queued for front at least every
                    // 1.5 s.
                    bringToFront |= (difference > TimeSpan.FromSeconds(1.5));
                    if (bringToFront) m_previousBringToFrontSystemTime = startTime;

                    // Update the banner overlays
                    foreach (int lineId in m_lineIds)
                    {
                        foreach (BannerPositionType bannerPosition in Enum.GetValues(typeof(BannerPositionType)))
                        {
                            BannerOverlay bannerOverlay = m_bannerOverlays[lineId][bannerPosition];
                            if (m_bannerImageHasChanged[lineId][bannerPosition])
                            {
                                // Ownership of the pending image passes to the overlay. Nulling
                                // the slot keeps the salvo handler from disposing an image the
                                // overlay now shows.
                                bannerOverlay.BannerImage = m_bannerImages[lineId][bannerPosition];
                                bannerOverlay.BannerImageIsGif = m_bannerImageIsGifs[lineId][bannerPosition];
                                m_bannerImages[lineId][bannerPosition] = null;
                                m_bannerImageHasChanged[lineId][bannerPosition] = false;
                            }
                            // Every overlay is updated on every tick, so Show can reveal or
                            // repaint it.
                            bannerOverlay.Update();
                            if (bringToFront) bannerOverlay.InitiateBringToFront();
                        }
                    }
                }

                TimeSpan tickDuration = DateTime.Now - startTime;
                // Logs only slow ticks.
                if (tickDuration.TotalMilliseconds > 200)  // Longer than 200 ms is bad
                    Logger.Log(Logger.LogType.Debug, "Banner overlay handler duration {0}ms", (int)tickDuration.TotalMilliseconds);

                // Taken after the work, so the next interval counts from the end of this tick.
                m_lastTickTime = DateTime.Now;
            }
        }

        #endregion
    }
}
