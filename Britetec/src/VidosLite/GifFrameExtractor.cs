using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Threading;
using Britetec.Util;

namespace Britetec.VidosLite
{
    /// <summary>
    /// Extracts the frames of an animated gif and caches them for better performance.
    /// The animation timing is driven by a background thread instead of timer interrupts.
    /// The code is complexe in order to handle the following problems:
    /// - thread synchronization while calling methods from the animation thread and the timer thread
    /// - handling of irregular time intervals in order not to disturb the animation speed
    /// </summary>
    public class GifFrameExtractor
    {
        /// <summary>
        /// Returns the start time of the gif animation.
        /// </summary>
        public DateTime StartTime { get; private set; }

        /// <summary>
        /// Returns the last time where GetFrame() was called.
        /// </summary>
        public DateTime LogoTime { get; private set; }

        /// <summary>
        /// Returns the total duration of the animation in milliseconds.
        /// </summary>
        public int DurationMs { get; private set; }

        /// <summary>
        /// Returns the number of frames in the animation.
        /// </summary>
        public int FrameCount { get; private set; }

        /// <summary>
        /// When set, the background thread refreshes the cached frame less often.
        /// </summary>
        public bool ThermalOverload { get; set; }

        // private data ---------------------------------------------------------------

        private const int PropertyTagFrameDelay = 0x5100; // gif property holding the frame delays in 1/100s

        /// <summary>
        /// m_previousTime is also read and written under this lock by the worker thread.
        /// </summary>
        private object m_mutex = new object(); // mutex protecting LogoTime and m_frame

        private Image m_gifImage = null; // source animated gif image
        /// <summary>
        /// The gif's active frame is shared state, so every extractor on the same image must lock
        /// the same object before selecting a frame.
        /// </summary>
        private object m_gifImageMutex = null; // mutex shared across all GifFrameExtractors created from the same original source gif image
        private FrameDimension m_dimension; // frame dimension of the animation, null if the image has no frames

        private DateTime m_previousTime = DateTime.MinValue; // internal caching
        private Bitmap m_frame = null; // cached frame, mutex protected

        private volatile bool m_abort = false; // background thread abort request

        private Thread m_workerThread = null; // background thread
        private DateTime m_workerEndTime = DateTime.MinValue;
        private double m_averageWorkerDurationMs = -1;
        private double m_sumWorkerDurationMs = 0;
        private int m_workerStatisticsCount = 0;
        private int m_workerStatisticsInterval = 50; // number of frame refreshes between two statistics log entries

        // methods ---------------------------------------------------------------------

        public GifFrameExtractor(Image gifImage, object gifImageMutex)
        {
            ThermalOverload = false;
            m_gifImage = gifImage;
            m_gifImageMutex = gifImageMutex;

            //
            // 1. Extract and check some essential frame properties.
            //    Access the source gif image only within m_gifImageMutex.
            try
            {
                lock (m_gifImageMutex)
                {
                    // Only the first frame dimension is used; an image with none throws here and
                    // falls into the fallback below.
                    m_dimension = new FrameDimension(m_gifImage.FrameDimensionsList[0]);
                    FrameCount = m_gifImage.GetFrameCount(m_dimension);
                    if (FrameCount < 1)
                    {
                        m_dimension = null;
                        // A still image is treated as one frame lasting 100 ms, so FrameDelayMs
                        // and the modulo in getFrame(DateTime) never divide by zero.
                        FrameCount = 1;
                        DurationMs = 100;
                    }
                    else
                    {
                        for (int i = 0; i < FrameCount; i++)
                        {
                            // Each delay is a 4-byte integer in hundredths of a second, so a
                            // stored 5 becomes 50 ms. GDI+ lists the delays of all frames, while
                            // libgdiplus (Mono) holds only the delay of the active frame.
                            m_gifImage.SelectActiveFrame(m_dimension, i);
                            PropertyItem propertyItem = m_gifImage.GetPropertyItem(PropertyTagFrameDelay);
                            int frameDelay = BitConverter.ToInt32(propertyItem.Value, Math.Min(i * 4, propertyItem.Value.Length - 4)) * 10;
                            DurationMs += frameDelay;
                        }
                        Logger.Log(Logger.LogType.Info, "Animated gif duration {0}ms, frame count {1}, frame delay {2}ms, size {3}x{4}", DurationMs, FrameCount, FrameDelayMs, m_gifImage.Width, m_gifImage.Height);
                        // Gifs whose delays are all zero get 100 ms per frame, so three frames
                        // last 300 ms.
                        if (DurationMs <= 0)
                            DurationMs = FrameCount * 100;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Warning, "Failed to extract animated gif properties: " + ex.Message);
                m_dimension = null;
                FrameCount = 1;
                DurationMs = 100;
            }

            //
            // 2. Initialize timing and extract the first frame.
            StartTime = DateTime.Now;
            LogoTime = StartTime;
            m_previousTime = StartTime;
            // Built synchronously so GetFrame always has a frame to copy before the worker's first
            // refresh.
            m_frame = getFrame(LogoTime);

            //
            // 3. Launch background thread.
            m_workerThread = new Thread(Run);
            // A background thread does not keep the process alive, so a missing Stop does not
            // block shutdown.
            m_workerThread.IsBackground = true;
            m_workerThread.Priority = ThreadPriority.Lowest;
            m_workerThread.Start();
        }

        /// <summary>
        /// Requests the background thread to terminate.
        /// </summary>
        public void Stop()
        {
            // Only sets the flag; the worker finishes its current refresh before leaving the loop,
            // and this does not wait for it.
            m_abort = true;
        }

        /// <summary>
        /// Background thread main function. This thread is the only one accessing the source gif data.
        /// It monitors the current logo time. If the logo time changes and the respective new frame is available:
        /// - Update cached frame.
        /// </summary>
        private void Run()
        {
            while (!m_abort)
            {
                DateTime now = DateTime.Now;
                // On the first pass m_workerEndTime is MinValue, so the delay is huge and a
                // refresh is allowed at once.
                double workerDelayMs = (now - m_workerEndTime).TotalMilliseconds;

                bool workerActivity = false;
                if (ThermalOverload)
                {
                    // Under thermal overload refreshes are spaced at least 200 ms apart, capping
                    // them near 5 per second instead of every 2 ms.
                    if (workerDelayMs > 200)
                        workerActivity = true;
                }
                else
                {
                    if (workerDelayMs > 2)
                        workerActivity = true;
                }

                if (workerActivity)
                {
                    // check under m_mutex whether a newer logo time has been requested since the last refresh
                    bool forceNextFrame = false;
                    lock (m_mutex)
                    {
                        if (LogoTime > m_previousTime)
                            forceNextFrame = true;
                    }

                    if (forceNextFrame)
                    {
                        // LogoTime is read outside m_mutex here, so a newer time may be rendered
                        // than the one tested above.
                        Bitmap nextFrame = getFrame(LogoTime); // lengthy source gif access only from background thread
                        lock (m_mutex)
                        {
                            m_previousTime = LogoTime;
                            // The old frame can be disposed safely only because GetFrame copies
                            // m_frame under the same lock.
                            if (m_frame != null)
                                m_frame.Dispose();
                            m_frame = nextFrame;
                        }

                        DateTime previousWorkerEndTime = m_workerEndTime;
                        m_workerEndTime = DateTime.Now;
                        double localWorkerDurationMs = (m_workerEndTime - now).TotalMilliseconds;
                        if (m_averageWorkerDurationMs < 0)
                            m_averageWorkerDurationMs = localWorkerDurationMs;
                        else
                            m_averageWorkerDurationMs = m_averageWorkerDurationMs * 0.95 + localWorkerDurationMs * 0.05;

                        if (previousWorkerEndTime != DateTime.MinValue)
                        {
                            m_sumWorkerDurationMs += (m_workerEndTime - previousWorkerEndTime).TotalMilliseconds;
                            if (++m_workerStatisticsCount == m_workerStatisticsInterval)
                            {
                                if (m_sumWorkerDurationMs > 0)
                                {
                                    // Inverts the mean gap between refreshes; 50 refreshes
                                    // spanning 2500 ms give 50 ms each, reported as 20 Hz.
                                    double logoRefreshRate = 1000.0 / (m_sumWorkerDurationMs / m_workerStatisticsInterval);
                                    m_sumWorkerDurationMs = 0;

                                    // extend the interval by 50 each time, up to 5000. Reset to the minimum interval during thermal overload.
                                    if (ThermalOverload)
                                        m_workerStatisticsInterval = 50;
                                    else
                                    {
                                        m_workerStatisticsInterval += 50;
                                        if (m_workerStatisticsInterval > 5000)
                                            m_workerStatisticsInterval = 5000;
                                    }
                                    m_workerStatisticsCount = 0;
                                    Logger.Log(Logger.LogType.Info, "Average logo refresh rate {0}Hz, average logo refresh duration {1}ms", (int)logoRefreshRate, (int)m_averageWorkerDurationMs);
                                }
                            }
                        }
                    }
                }
                else
                    Thread.Sleep(2); // to save cpu cycles during thermal overload busy waiting is counter productive
            }
        }

        /// <summary>
        /// Returns the duration in milliseconds between two frames.
        /// </summary>
        public int FrameDelayMs { get { return DurationMs / FrameCount; } }

        /// <summary>
        /// Apply "line doubling" artefacts reduction by replacing each odd line with the average of its neighbouring lines.
        /// </summary>
        private unsafe void reduceInterlacingArtefacts(Bitmap frame)
        {
            if (frame.PixelFormat != PixelFormat.Format32bppArgb)
                return; // delinking odd and even is only implemented for 32bpp

            BitmapData data = frame.LockBits(new Rectangle(0, 0, frame.Width, frame.Height),
                ImageLockMode.ReadWrite, frame.PixelFormat);
            try
            {
                byte* pData = (byte*)data.Scan0;
                int height = frame.Height;
                // Absolute stride handles bottom-up bitmaps by size, but rows are still addressed
                // forward from Scan0.
                int stride = Math.Abs(data.Stride);

                // Only odd rows with a row below are rebuilt; the last row of an even-height frame
                // is left as is.
                for (int y = 1; y < height - 1; y += 2)
                {
                    int above = y - 1;
                    int below = y + 1;
                    int aboveOffset = stride * above;
                    int reconstructedOffset = aboveOffset + stride;
                    int belowOffset = reconstructedOffset + stride;
                    for (int x = 0; x < stride; x++)
                        pData[reconstructedOffset++] = (byte)((pData[aboveOffset++] + pData[belowOffset++]) >> 1);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LogType.Warning, "Error during interlacing artefacts reduction: " + ex.Message);
            }
            finally
            {
                // Runs even after a caught error, so the bitmap is never left locked.
                frame.UnlockBits(data);
            }
        }

        /// <summary>
        /// Extracts one frame from the animated gif into a new bitmap in 32bppArgb format.
        /// </summary>
        Bitmap getFrame(int frameIndex)
        {
            Bitmap frame = null;
            lock (m_gifImageMutex) // may be accessed by background gif loader thread and by LayoutManager
            {
                if (m_dimension != null)
                    m_gifImage.SelectActiveFrame(m_dimension, frameIndex);

                frame = new Bitmap(m_gifImage.Width, m_gifImage.Height, PixelFormat.Format32bppArgb);
                using (Graphics graphics = Graphics.FromImage(frame))
                {
                    // SourceCopy copies transparent pixels as they are instead of blending them
                    // onto the new bitmap's empty background.
                    graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                    graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                    graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                    graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.None;
                    graphics.DrawImage(m_gifImage, 0, 0);
                }
            }
            return frame;
        }

        /// <summary>
        /// Extracts one frame from the animated gif into a new bitmap in 32bppArgb format. Animation speed is driven by the system time.
        /// </summary>
        public Bitmap getFrame(DateTime time)
        {
            int frameIndex = 0;
            if (FrameCount > 1)
            {
                long durationSinceStart = (long)(time - StartTime).TotalMilliseconds;
                // Wraps elapsed time into one loop; with 1000 ms and 10 frames, 2350 ms gives 350
                // and frame 3.
                int relativeDuration = (int)(durationSinceStart % DurationMs);
                // This spreads frames evenly and ignores the individual per-frame delays that were
                // summed into DurationMs.
                frameIndex = relativeDuration * FrameCount / DurationMs;
            }
            Bitmap frame = getFrame(frameIndex);
            reduceInterlacingArtefacts(frame);
            return frame;
        }


        /// <summary>
        /// Stores the time of the last GetFrame() call called from LayoutManager::Draw() so that the background gif loader
        /// knows which frame to preload in order to avoid following calls to GetFrame() being are too slow.
        /// Returns the current available frame.
        /// </summary>
        public Bitmap GetFrame(DateTime time)
        {
            Bitmap frame = null;
            lock (m_mutex)
            {
                // LogoTime only moves forward, so an older request never makes the worker step
                // back.
                if (time > LogoTime)
                    LogoTime = time;
                // The caller gets its own copy and must dispose it; the cached frame stays owned
                // by this extractor.
                frame = new Bitmap(m_frame);
            }
            return frame;
        }
    }

}
