/*
 * Supplies the viewer's shared look: images loaded once from an optional file path or from
 * embedded resources and cached by name, fixed theme colors, a lazily built default font and an
 * alarm bitmap. Image lookups go through ResourceAssembly, so setting it changes where later
 * uncached names are found, while images already in the cache stay as they are.
 */
using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Collections;

using Britetec.Util;

namespace Britetec
{
	public class Appearance
	{
		/// <summary>
		/// Cache keyed by the name given to GetImage; a failed lookup stores null, so later calls
		/// for that name return null without searching again.
		/// </summary>
		static readonly Hashtable images = new Hashtable();

		static Assembly resourceAssembly = typeof(Appearance).Assembly;

		//resource local path
		private const string prefix = "Britetec.VidosLite.Viewer.Appearance.Bitmaps.";
		private const string suffix = ".png";

		private const string prefixCur = "Britetec.VidosLite.Viewer.Appearance.Cursors.";
		private const string suffixCur = ".CUR";

		public static Assembly ResourceAssembly
		{
			get
			{
				return resourceAssembly;
			}
			set
			{
				resourceAssembly = value;
			}
		}

		//================================================================================
		//									Graphics
		//================================================================================

		public static Image GetImage(string n)
		{
			return GetImage(n, false);
		}

		/// <summary>
		/// When aFromFile is set and n exists on disk, the file wins; otherwise the resource prefix
		/// + n is read with no suffix added, so n must already carry its extension, as the names
		/// from GetImageList do.
		/// </summary>
		public static Image GetImage(string n, bool aFromFile)
		{
			if (images.Contains(n))
			{
				return (Image)images[n];
			}
			else
			{
				try
				{					
					Image img = null;

					if ((aFromFile)
						&& File.Exists(n))
					{
						try
						{
							img = Image.FromFile(n.Replace('\\', Path.DirectorySeparatorChar));
						}
						catch
						{
						}
					}

					if (img == null)
					{					
						Stream resourceStream = ResourceAssembly.GetManifestResourceStream(prefix + n);
						if(resourceStream != null)
							img = Image.FromStream(resourceStream);
					}
					images.Add(n, img);
					return img;
				}
				catch
				{
					return null;
				}
			}
		}

		public static object[] GetImageList()
		{
			string[] all = ResourceAssembly.GetManifestResourceNames();
			ArrayList lst = new ArrayList();

			// Each name ending in the suffix loses its first prefix.Length characters, whether or
			// not it starts with prefix; prefix + "Play.png" yields "Play.png", which GetImage
			// accepts as is.
			int l = prefix.Length;

			foreach (string s in all)
			{
				if (s.EndsWith(suffix))
				{
					lst.Add(s.Substring(l));
				}
			}

			return lst.ToArray();
		}
		//================================================================================
		//									Colors
		//================================================================================
		
		public static Color BackColor
		{
			get
			{				
				return Color.FromArgb(70, 78, 91);
			}
		}

		public static Color SelectColor
		{
			get
			{
				return Color.FromArgb(0, 255, 0);
			}
		}

        public static Color TextBackColor
        {
            get
            {
                return Color.FromArgb(106, 112, 124);
            }
        }

		public static Color TextEditBackColor
		{
			get
			{				
				return Color.FromArgb(165, 187, 208);
			}
		}

		public static Color LightEdgeColor
		{
			get
			{				
				return Color.FromArgb(161, 177, 181);
			}
		}

		public static Color DarkEdgeColor
		{
			get
			{
				return Color.FromArgb(32, 41, 51);
			}
		}

		private static Font defaultFont;
		public static Font DefaultFont
		{
			get
			{
				// Created on first access and then shared by every caller.
				if (defaultFont == null)
				{
					defaultFont = new Font("Microsoft Sans Serif", 12.2f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
				}
				return defaultFont;
			}
		}
		public static Bitmap GetAlarmBitmap()
		{
			// Reads from the executing assembly, not from ResourceAssembly.
			Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
			Stream resourceStream = thisExe.GetManifestResourceStream("Britetec.VidosLite.Viewer.Appearance.Icons.Alarm.ico");			
			Icon resIcon = new Icon(resourceStream);			
			return resIcon.ToBitmap();
		}
	}
}
