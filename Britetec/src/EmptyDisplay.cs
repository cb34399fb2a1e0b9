/*
 * A placeholder tile for when no video is shown. It is a WinForms control that paints nothing
 * through WinForms itself. A caller draws it either with Redraw, which paints straight onto a
 * Graphics, or with AddRedrawJobs, which queues matching DrawJob objects. Both paths choose a logo
 * size from the current state, crop it to the control's aspect ratio with
 * GetBackgroundImageRectangles, and get the scaled bitmap from the tile's parent LayoutManager.
 * The state starts as Display, becomes ConnectError only through SetConnectErrorState, and goes
 * back to Display on ResetState.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using EvleDex;
using Britetec.VidosLite;

namespace Britetec
{
    public class EmptyDisplay : System.Windows.Forms.Control, IDisplay
    {
        /// <summary>
        /// Its Parent is cast to LayoutManager on every redraw to fetch the scaled logos. If the
        /// parent is not a LayoutManager, no logo is drawn.
        /// </summary>
        private Britetec.VidosLite.LayoutTile m_tile = null;
        private bool m_visible = false;
        /// <summary>
        /// Starts true, so the first query after construction reports a change. It is set again
        /// only when SetVisible flips visibility, and cleared only by ClearVisibleHasChanged.
        /// </summary>
        private bool m_visibleHasChanged = true;
        private DisplayStateEnum m_displayState = DisplayStateEnum.Display;

        public EmptyDisplay(Britetec.VidosLite.LayoutTile tile)
        {
            m_tile = tile;

            // Opaque and AllPaintingInWmPaint stop the background from being erased, and OnPaint
            // is empty, so WinForms paints nothing here; the pixels come from Redraw or from the
            // queued draw jobs.
            SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);
            UpdateStyles();

            BackColor = Color.FromArgb(57, 57, 74);

            this.Paint += EmptyDisplay_Paint;
        }

        public DisplayStateEnum State
        {
            get
            {
                return m_displayState;
            }
        }

        public void SetConnectErrorState()
        {
            m_displayState = DisplayStateEnum.ConnectError;
        }

        public void SetVisible(bool visible)
        {
            if (visible != m_visible)
                m_visibleHasChanged = true;

            m_visible = visible;

            if (visible)
                this.Dock = DockStyle.Fill;
            else
            {
                // Keeps the current size while undocking, then parks the control far outside its
                // parent at 12000,12000. GetVisible treats any Left below 12000 as visible, so
                // these two values must stay in step.
                Rectangle rect = this.Bounds;
                this.Dock = DockStyle.None;
                this.SetBounds(12000, 12000, rect.Width, rect.Height);
            }
        }

        /// <summary>
        /// Reads visibility from the control's position rather than from m_visible, so it reflects
        /// where SetVisible last placed the control.
        /// </summary>
        public bool GetVisible()
        {
            return (this.Left < 12000);
        }

        public bool GetVisibleHasChanged()
        {
            return m_visibleHasChanged;
        }

        public void ClearVisibleHasChanged()
        {
            m_visibleHasChanged = false;
        }

        public void ResetState()
        {
            m_displayState = DisplayStateEnum.Display;
        }

        /// <summary>
        /// The setter takes the value and discards it; nothing here decodes audio.
        /// </summary>
        public bool DecodeAudio
        {
            set
            {
            }
        }

        private void EmptyDisplay_Paint(object sender, PaintEventArgs e)
        {
        }

        public void Redraw(System.Drawing.Graphics graphics, int left, int top, DateTime time)
        {
            int sourceWidth = 0;
            int sourceHeight = 0;

            // The image size depends on the state: the normal logo in Display, the no-camera logo
            // in ConnectError.
            if (State == DisplayStateEnum.Display)
            {
                sourceWidth = LayoutManager.LogoWidth;
                sourceHeight = LayoutManager.LogoHeight;
            }
            else if (State == DisplayStateEnum.ConnectError)
            {
                sourceWidth = LayoutManager.NoCamLogoWidth;
                sourceHeight = LayoutManager.NoCamLogoHeight;
            }

            Rectangle sourceRectangle;
            Size destinationSize;
            GetBackgroundImageRectangles(sourceWidth, sourceHeight, out sourceRectangle, out destinationSize);

            // A null lm suppresses the logo but not the gradient fallback below, which needs no
            // LayoutManager.
            LayoutManager lm = this.m_tile.Parent as LayoutManager;

            if (State == DisplayStateEnum.Display)
            {
                // If no normal logo is loaded (width or height is 0), the tile falls back to a
                // gradient fill. In ConnectError, a missing no-camera logo leaves the tile
                // undrawn.
                if (LayoutManager.LogoWidth > 0 && LayoutManager.LogoHeight > 0)
                {
                    if (lm != null)
                    {
                        // For a GIF logo the frame time is passed on together with the crop and
                        // the size; a still logo needs only the crop and the size.
                        if (LayoutManager.LogoIsGif)
                            DrawBackgroundImage(lm.GetScaledLogo(time, sourceRectangle, destinationSize), graphics, left, top);
                        else
                            DrawBackgroundImage(lm.GetScaledLogo(sourceRectangle, destinationSize), graphics, left, top);
                    }
                }
                else
                    DrawBackgroundImage(graphics, left, top);
            }
            else if (State == DisplayStateEnum.ConnectError)
            {
                if (LayoutManager.NoCamLogoWidth > 0 && LayoutManager.NoCamLogoHeight > 0)
                {
                    if(lm != null)
                        DrawBackgroundImage(lm.GetScaledNoCamLogo(sourceRectangle, destinationSize), graphics, left, top);
                }
            }
        }

        /// <summary>
        /// Makes the same decisions as Redraw, but records each draw as a DrawJob for the caller to
        /// run later. Both methods must change together so both paths show the same image.
        /// </summary>
        public void AddRedrawJobs(List<DrawJob> drawJobs, int left, int top, DateTime time)
        {
            int sourceWidth = 0;
            int sourceHeight = 0;

            if (State == DisplayStateEnum.Display)
            {
                sourceWidth = LayoutManager.LogoWidth;
                sourceHeight = LayoutManager.LogoHeight;
            }
            else if (State == DisplayStateEnum.ConnectError)
            {
                sourceWidth = LayoutManager.NoCamLogoWidth;
                sourceHeight = LayoutManager.NoCamLogoHeight;
            }

            Rectangle sourceRectangle;
            Size destinationSize;
            GetBackgroundImageRectangles(sourceWidth, sourceHeight, out sourceRectangle, out destinationSize);

            LayoutManager lm = this.m_tile.Parent as LayoutManager;

            if (State == DisplayStateEnum.Display)
            {
                if (LayoutManager.LogoWidth > 0 && LayoutManager.LogoHeight > 0)
                {
                    if (lm != null)
                    {
                        if (LayoutManager.LogoIsGif)
                            drawJobs.Add(new DrawAnimatedLogoJob(lm, time, sourceRectangle, destinationSize, left, top));
                        else
                            drawJobs.Add(new DrawLogoJob(lm, sourceRectangle, destinationSize, left, top));
                    }
                }
                else
                    AddDrawBackgroundImageJob(drawJobs, left, top);
            }
            else if (State == DisplayStateEnum.ConnectError)
            {
                if (LayoutManager.NoCamLogoWidth > 0 && LayoutManager.NoCamLogoHeight > 0)
                {
                    if(lm != null)
                        drawJobs.Add(new DrawNoCamLogoJob(lm, sourceRectangle, destinationSize, left, top));
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Fills a rectangle of the control's client size, placed at left,top in the target
        /// Graphics rather than at the control's own position. The fill is a gradient from DarkGray
        /// to Gray at 45 degrees.
        /// </summary>
        public void DrawBackgroundImage(System.Drawing.Graphics graphics, int left, int top)
        {
            Rectangle rect = ClientRectangle;
            rect.X = left;
            rect.Y = top;

            using (System.Drawing.Brush b = new System.Drawing.Drawing2D.LinearGradientBrush(rect, Color.DarkGray, Color.Gray, 45, false))
            {
                graphics.FillRectangle(b, rect);
            }
        }

        /// <summary>
        /// The queued counterpart of the gradient fallback, with the same colours, angle and
        /// rectangle.
        /// </summary>
        public void AddDrawBackgroundImageJob(List<DrawJob> drawJobs, int left, int top)
        {
            Rectangle rect = ClientRectangle;
            rect.X = left;
            rect.Y = top;

            drawJobs.Add(new DrawFilledRectangleJob(Color.DarkGray, Color.Gray, 45, rect));
        }

        /// <summary>
        /// Computes a centred crop of the source whose aspect ratio matches the control, so scaling
        /// it to the full control size fills the tile without distortion. Example: a 400x300
        /// control and a 200x200 logo give horizontalScale 2 and verticalScale 1.5. The else branch
        /// keeps width 200, sets height to 200*1.5/2 = 150 and sourceY to (200-150)/2 = 25. The
        /// crop is (0,25,200,150), which is 4:3 like 400:300.
        /// </summary>
        public void GetBackgroundImageRectangles(int sourceWidth, int sourceHeight, out Rectangle sourceRectangle, out Size destinationSize)
        {
            float horizontalScale = (float)this.Width / (float)sourceWidth;
            float verticalScale = (float)this.Height / (float)sourceHeight;

            float sourceX = 0;
            float sourceY = 0;
            float sourceWidthF = sourceWidth;
            float sourceHeightF = sourceHeight;

            // The smaller scale decides which axis is trimmed. The > 0 guards avoid dividing by a
            // zero scale; if both control dimensions are 0, the full source rectangle is kept.
            if (horizontalScale < verticalScale)
            {
                if (verticalScale > 0)
                {
                    sourceWidthF = (sourceWidth * horizontalScale) / verticalScale;
                    sourceHeightF = sourceHeight;

                    sourceX = (sourceWidth - sourceWidthF) / 2;
                    sourceY = 0;
                }

            }
            else
            {
                if (horizontalScale > 0)
                {
                    sourceWidthF = sourceWidth;
                    sourceHeightF = (sourceHeight * verticalScale) / horizontalScale;

                    sourceX = 0;
                    sourceY = (sourceHeight - sourceHeightF) / 2;
                }
            }

            // Rounding errors can make the rectangle one pixel too small when sourceWidthF and sourceHeightF
            // are exact multiples of their respective source size.
            sourceRectangle = new Rectangle(Floor(sourceX), Floor(sourceY), Floor(sourceWidthF), Floor(sourceHeightF));

            // The crop is scaled to the control's full size, and DrawBackgroundImage then draws
            // the result unscaled.
            destinationSize = new Size(this.Width, this.Height);
        }

        /// <summary>
        /// Adds 0.001 and then truncates, so a value just below an integer, such as 149.9995,
        /// becomes 150 instead of 149. For the non-negative values used here, truncation equals
        /// floor.
        /// </summary>
        static int Floor(float x)
        {
            return (int)(x + 0.001f); 
        }

        /// <summary>
        /// Draws the already scaled bitmap at left,top with no further scaling.
        /// </summary>
        public void DrawBackgroundImage(Bitmap bitmap, Graphics graphics, int left, int top)
        {
            graphics.DrawImageUnscaled(bitmap, left, top);
        }

        public event EventHandler StateChanged;
    }
}
