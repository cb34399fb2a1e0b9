/*
 * Defines deferred drawing commands: each job stores at construction everything it needs, then
 * renders it when Draw receives a Graphics. The logo jobs share one Draw and differ only in the
 * overridable GetImage, which picks the LayoutManager method that returns an already scaled
 * bitmap: plain, no-camera, or selected by a time. The border jobs fill a region with a solid
 * color, draw a connected polyline, or fill a rectangle with a linear gradient. Jobs keep no state
 * between Draw calls, so one job can be drawn more than once.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Britetec.VidosLite
{
    /// <summary>
    /// Base job whose Draw does nothing, so a plain DrawJob renders nothing; each subclass
    /// overrides Draw.
    /// </summary>
    public class DrawJob
    {
        public DrawJob() { }
        public virtual void Draw(Graphics graphics) {}
    }


    // 1. Providers -----------------------------------------------------------------------------------

    public class DrawLogoJob : DrawJob
    {
        public DrawLogoJob(LayoutManager logoProvider, Rectangle sourceRectangle, Size destinationSize, int left, int top)
        {
            LogoProvider = logoProvider;
            SourceRectangle = sourceRectangle;
            DestinationSize = destinationSize;
            Left = left;
            Top = top;
        }

        public LayoutManager LogoProvider { get; private set; }
        public Rectangle SourceRectangle { get; private set; }
        public Size DestinationSize { get; private set; }
        public int Left { get; private set; }
        public int Top { get; private set; }
        /// <summary>
        /// Hook chosen by subclasses; Draw uses the returned bitmap's own width and height, not
        /// DestinationSize, to size the copied area.
        /// </summary>
        protected virtual Bitmap GetImage()
        {
            return LogoProvider.GetScaledLogo(SourceRectangle, DestinationSize);
        }

        public override void Draw(Graphics graphics)
        {
            // Drawn unscaled because the provider already returns a bitmap at DestinationSize; the
            // bitmap returned here is not disposed by this job. It is drawn through its source
            // rectangle, since Mono's image library, drawing a whole image in SourceCopy mode,
            // clears the rest of the target too.
            Bitmap image = GetImage();
            graphics.DrawImage(image, Left, Top, new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
        }
    }

    public class DrawNoCamLogoJob : DrawLogoJob
    {
        public DrawNoCamLogoJob(LayoutManager logoProvider, Rectangle sourceRectangle, Size destinationSize, int left, int top)
            : base(logoProvider, sourceRectangle, destinationSize, left, top)
        {
        }

        protected override System.Drawing.Bitmap GetImage()
        {
            return LogoProvider.GetScaledNoCamLogo(SourceRectangle, DestinationSize);
        }
    }

    public class DrawAnimatedLogoJob : DrawLogoJob
    {
        /// <summary>
        /// Time is only stored and handed to the provider in GetImage, so two jobs with different
        /// times can yield different logo images.
        /// </summary>
        public DrawAnimatedLogoJob(LayoutManager logoProvider, DateTime time, Rectangle sourceRectangle, Size destinationSize, int left, int top)
            : base(logoProvider, sourceRectangle, destinationSize, left, top)
        {
            Time = time;
        }

        public DateTime Time { get; private set; }

        protected override System.Drawing.Bitmap GetImage()
        {
            return LogoProvider.GetScaledLogo(Time, SourceRectangle, DestinationSize);
        }
    }


    // 2. Borders -------------------------------------------------------------------------------------

    public class DrawFilledRegionJob : DrawJob
    {
        public DrawFilledRegionJob(Color filledRegionColor, Region filledRegion)
        {
            FilledRegionColor = filledRegionColor;
            FilledRegion = filledRegion;
        }
        public Color FilledRegionColor { get; private set; }
        public Region FilledRegion { get; private set; }

        public override void Draw(Graphics graphics)
        {
            // The brush comes from a Pen of the color, so the region is filled with one solid
            // color.
            graphics.FillRegion(new Pen(FilledRegionColor).Brush, FilledRegion);
        }
    }

    public class DrawLinesJob : DrawJob
    {
        public DrawLinesJob(Color lineColor, Point[] lines)
        {
            LineColor = lineColor;
            Lines = lines;
        }

        public Color LineColor { get; private set; }
        public Point[] Lines { get; private set; }

        public override void Draw(Graphics graphics)
        {
            // Consecutive points are joined into one open polyline, so n points give n-1 segments
            // and the last point is not linked back to the first.
            graphics.DrawLines(new Pen(LineColor), Lines);
        }
    }

    public class DrawFilledRectangleJob : DrawJob
    {
        public DrawFilledRectangleJob(Color color1, Color color2, float angle, Rectangle filledRectangle)
        {
            Color1 = color1;
            Color2 = color2;
            Angle = angle;
            FilledRectangle = filledRectangle;
        }

        public Color Color1 { get; private set; }
        public Color Color2 { get; private set; }
        public float Angle { get; private set; }
        public Rectangle FilledRectangle { get; private set; }

        public override void Draw(Graphics graphics)
        {
            // The brush is built on the same rectangle it fills, so the blend spans exactly that
            // area; with Angle 90 the top edge is Color1 and the bottom edge Color2.
            graphics.FillRectangle(new LinearGradientBrush(FilledRectangle, Color1, Color2, Angle), FilledRectangle);
        }
    }
}
