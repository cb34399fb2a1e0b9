/*
 * Turns the pixels of a bitmap area that do not match a transparency color into a Region made of
 * one-pixel-high horizontal runs.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Britetec
{
	public class BitmapToRegion
	{
		private BitmapToRegion()
		{
		}

		public static Region Convert(Bitmap bitmap, Rectangle bounds, Color transparencyColor)
		{
			if (bitmap == null)
			{
				throw new ArgumentNullException("Bitmap", "Bitmap cannot be null!");
			}

			int xMin = bounds.Left;
			int xMax = bounds.Right;
			int y = bounds.Top;
			int yMax = bounds.Bottom;

			GraphicsPath gPath = new GraphicsPath();

			for (; y < yMax; y++)
			{
				for (int x = xMin; x < xMax; x++)
				{
					if (bitmap.GetPixel(x, y).ToArgb() == transparencyColor.ToArgb())
					{
						continue;
					}

					int x0 = x;
					while (x < xMax && bitmap.GetPixel(x, y).ToArgb() != transparencyColor.ToArgb())
					{
						x++;
					}

					// Coordinates are relative to bounds: with bounds.Left 10, a run over x 13 to
					// 15 becomes a rectangle at x 3 with width 3.
					Rectangle rect = new Rectangle(x0 - xMin, y - bounds.Top, x - x0, 1);
					gPath.AddRectangle(rect);
				}
			}

			Region region = new Region(gPath);
			
			gPath.Dispose();

			return region;
		}
	}
}
