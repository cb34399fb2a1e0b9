/*
 * Presents one line of a monitor wall as a borderless form that hosts a LayoutManager and turns
 * right clicks into a context menu rebuilt on every opening. ShowContextMenu finds the tile under
 * the click, CreateContextMenu builds groups of entries gated by the persisted "contextMenuMode"
 * bit mask, and each clickable entry stores in its Tag the exact value its Click handler later
 * sends. The handlers open an RcpClient on the URL from GetOwnUrl, send one request each, and log
 * exceptions instead of throwing them; only ContextMenuOption_Click and GoToScreen_Click act
 * locally instead. Camera and salvo lists are cached per form and rebuilt only when
 * MonitorWallCarrier reports a newer configuration time. Static fields and the two static events
 * are shared by every form of the process.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Reflection;
using Britetec.Util;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Media;
using System.Globalization;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Management;
using System.ServiceProcess;
using MivoTra.VideoSystems.RcppNet.Abstractions;
using MivoTra.VideoSystems.RcppNet.Wrapper;


namespace Britetec.VidosLite.Viewer
{
    /// <summary>
    /// Main window of one screen (line) of the monitor wall. It hosts a LayoutManager and builds
    /// the right-click menu on demand. Each menu command is sent as a control request to the local
    /// device service, not applied directly.
    /// </summary>
    public class MainForm : Form
    {
		/// <summary>
		/// Bit flags of the persisted "contextMenuMode" value. Each bit enables one group of menu
		/// entries. Some flags share a bit, so their groups are always switched on and off
		/// together.
		/// </summary>
		private const uint CONTEXT_MENU_CONNECT_PIDS					= 0x00000001;
		/// <summary>
		/// Gates the Connect Camera submenu. Together with the salvo bit below it also gates every
		/// Disconnect entry: the per-tile Disconnect and both Disconnect All entries appear when
		/// either of the two bits is set.
		/// </summary>
		private const uint CONTEXT_MENU_MODE_CONNECT					= 0x00000002;
		/// <summary>
		/// Gates Connect Salvo. The salvo cache is still refreshed on every click that hits a tile
		/// while this bit is clear, because the refresh call sits outside this bit's check.
		/// </summary>
		private const uint CONTEXT_MENU_MODE_SEQUENCE					= 0x00000004;
		/// <summary>
		/// Gates only the Select Layout submenu under the screen entry.
		/// </summary>
		private const uint CONTEXT_MENU_MODE_LAYOUT						= 0x00000008;
		/// <summary>
		/// Gates Freeze and Unfreeze for the clicked tile, and also Freeze All and Unfreeze All
		/// under All Screens.
		/// </summary>
		private const uint CONTEXT_MENU_MODE_FREEZE						= 0x00000010;
		/// <summary>
		/// Gates the tile's Set Fullscreen Mode submenu and the screen's Leave Fullscreen Mode
		/// entry.
		/// </summary>
		private const uint CONTEXT_MENU_MODE_FULLSCREEN					= 0x00000020;
		private const uint CONTEXT_MENU_MODE_LOAD_FAVORITES				= 0x00000040;
		/// <summary>
		/// Gates both Save Favorite and Delete Favorite; there is no separate bit for deleting.
		/// </summary>
		private const uint CONTEXT_MENU_MODE_SAVE_FAVORITES				= 0x00000080;
		/// <summary>
		/// This bit gates Go to Preset and the next one gates Store Preset. Each offers the fixed
		/// presets 1 to 9 when the tile has a source.
		/// </summary>
		private const uint CONTEXT_MENU_MODE_GOTO_PRESET				= 0x00000100;
		private const uint CONTEXT_MENU_MODE_STORE_PRESET				= 0x00000200;
		/// <summary>
		/// Gates Modify Connection. The bit lies inside the operations mask, so the Operations
		/// preset switches it on.
		/// </summary>
		private const uint CONTEXT_MENU_CONNECT_MODIFY					= 0x00000400;
		/// <summary>
		/// The lower 16 bits hold the live-operation entries and the upper bits hold the
		/// configuration entries. The "Operations" preset sets exactly this mask, and the "All"
		/// preset sets every bit.
		/// </summary>
		private const uint CONTEXT_MENU_MODE_OPERATIONS					= 0x0000FFFF;
		/// <summary>
		/// First bit of the configuration half. Gates the Swap with Screen entries, which appear
		/// only when two or more display lines exist.
		/// </summary>
		private const uint CONTEXT_MENU_MODE_SWAP						= 0x00010000;
		/// <summary>
		/// Gates the Screen Assignment Mode submenu under the global configuration.
		/// </summary>
		private const uint CONTEXT_MENU_MODE_SCREEN_ASSIGNMENT			= 0x00020000;
		/// <summary>
		/// Gates two submenus at once: Monitor Aspect Ratio and Video Scaling.
		/// </summary>
		private const uint CONTEXT_MENU_MODE_ASPECT_RATIO				= 0x00040000;
		private const uint CONTEXT_MENU_MODE_ORIENTATION				= 0x00080000;
		/// <summary>
		/// Has the same value 0x00080000 as the orientation bit above, so setting either one shows
		/// Rendering Mode, Automatic Screen Resolution on the embedded device and the orientation
		/// override together.
		/// </summary>
		private const uint CONTEXT_MENU_MODE_RENDERING					= 0x00080000;
		/// <summary>
		/// Gates the Mouse-based PTZ submenu.
		/// </summary>
		private const uint CONTEXT_MENU_MODE_ZOOM						= 0x00100000;
		/// <summary>
		/// Gates the Digital Zoom Persistence Mode submenu.
		/// </summary>
		private const uint CONTEXT_MENU_MODE_DIGITALZOOM_PERSISTENCE	= 0x00200000;
		/// <summary>
		/// The text, metadata and insights bits each gate one submenu under Overlays. Overlays
		/// itself is added to the configuration entry only when at least one of them produced a
		/// child.
		/// </summary>
		private const uint CONTEXT_MENU_MODE_TEXT_OVERLAY				= 0x00400000;
		private const uint CONTEXT_MENU_MODE_VCAPLUGIN_OVERLAY			= 0x00800000;
		private const uint CONTEXT_MENU_MODE_INSIGHTS_OVERLAY			= 0x01000000;
		/// <summary>
		/// Gates GPU Decoding, which in addition is offered only in stand-alone mode.
		/// </summary>
		private const uint CONTEXT_MENU_MODE_HARDWARE_DECODING			= 0x02000000;
		/// <summary>
		/// Every ToolTipText assignment in the menu builder tests this bit. It lies outside
		/// 0x0000FFFF, so the Operations preset produces a menu without any tooltips.
		/// </summary>
		private const uint CONTEXT_MENU_MODE_TOOL_TIPS					= 0x40000000;
		/// <summary>
		/// All 32 bits, including bits no group uses. The "All" entry stores exactly this value and
		/// is shown checked only on an exact match; it also turns tooltips on.
		/// </summary>
		private const uint CONTEXT_MENU_MODE_SUPPORT					= 0xFFFFFFFF;

		/// <summary>
		/// Set by the first constructor to that form's layout manager and kept for the rest of the
		/// process. Dispose here does not reset it.
		/// </summary>
		public static Control GlobalSynchronizationObject;
		/// <summary>
		/// One instance for the whole process. The first constructor run with debugMode 0 creates
		/// it, the first form disposed stops and clears it, and a form constructed afterwards with
		/// debugMode 0 creates a new one.
		/// </summary>
		private static SuicideOnBrainDeath s_suicideOnBrainDeath;

		/// <summary>
		/// Assigned once in the constructor and used by nearly every member below; the mouse
		/// handlers still test it for null.
		/// </summary>
		public LayoutManager LayoutManagerInstance = null;

        /// <summary>
        /// MinValue makes any real carrier time newer at the first comparison; the null check on
        /// the list also forces the first build.
        /// </summary>
        private DateTime m_previousCameraConfigurationChangedTime = DateTime.MinValue;
        /// <summary>
        /// Camera key to display text from GetCameraInfo. Kept across menu openings and cleared in
        /// place instead of replaced on a rebuild.
        /// </summary>
        private SortedDictionary<int, string> m_listOfConfiguredCameras = null;
        /// <summary>
        /// The same pair for salvos: the last seen salvo change time and the cached
        /// key-to-description map built by UpdateListOfConfiguredSalvos.
        /// </summary>
        private DateTime m_previousSalvoConfigurationChangedTime = DateTime.MinValue;
        private SortedDictionary<int, string> m_listOfConfiguredSalvos = null;

		/// <summary>
		/// The member names are split at '_' into scheme and proxy type, so renaming a member
		/// changes both the menu text and the URL that is built. The value's low 16 bits give the
		/// default port. The two ONVIF values exceed 0xFFFF so they stay distinct from the plain
		/// http/https members, and masking them yields 80 and 443.
		/// </summary>
		private enum ControlProtocol : int
		{
			/// <summary>
			/// Enum.GetValues returns the members in ascending value order, so entries are created
			/// http_VIP, https_VIP, rtsp_RTSP, rcpp_VIP, rtsps_RTSP, http_ONVIF, https_ONVIF. The
			/// label-keyed SortedDictionary later reorders them alphabetically.
			/// </summary>
			http_VIP	= 80,
			https_VIP	= 443,
			rtsp_RTSP	= 554,
			rcpp_VIP	= 1756,
			rtsps_RTSP	= 9554,
			/// <summary>
			/// If these two members had the values 80 and 443, they would duplicate http_VIP and
			/// https_VIP, and ToString on a duplicated value can return either name, so the ONVIF
			/// entries could be lost or mislabelled.
			/// </summary>
			http_ONVIF	= 65616,
			https_ONVIF	= 65979,
		}

		/// <summary>
		/// The member names are parsed too: the part before '_' becomes the lowercase "protocol"
		/// parameter, and a "Multicast" suffix sets the multicast flag.
		/// </summary>
		private enum StreamingProtocol : int
		{
			/// <summary>
			/// TCP has no '_', so Split gives one part, the protocol is "tcp" and the multicast
			/// flag stays false.
			/// </summary>
			TCP				= 0,
			UDP_Unicast		= 1,
			UDP_Multicast	= 2,
		}

        /// <summary>
        /// Builds the form around a LayoutManager covering the given bounds. The bounds are applied
        /// through docking when fillScreen is set, or through explicit SetBounds otherwise. A
        /// debugMode of 0 arms the process-wide SuicideOnBrainDeath watcher.
        /// </summary>
        public MainForm(Rectangle bounds, int lineId, bool fillScreen, bool suppressConnects, uint debugMode)
        {
			// The form paints nothing itself. Opaque, user paint and all-in-WM_PAINT suppress
			// background erasing, so the hosted video is not overwritten by the form.
			SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);
			// UpdateStyles applies the style bits just set to the form's window.
			UpdateStyles();

			BackColor			= Color.FromArgb(57, 57, 74);
			StartPosition		= FormStartPosition.Manual;

			// The resource is looked up by its full manifest name, namespace plus file name, so
			// renaming either changes the string needed here.
			Assembly assembly	= Assembly.GetAssembly(typeof(MainForm));
			Stream stream		= assembly.GetManifestResourceStream("Britetec.VidosLite.Viewer.viewer.ico");
			Icon				= new Icon(stream);

			// The default message-box icon is static, so every form overwrites it with the same
			// embedded icon.
			MyMessageBox.DefaultIcon = this.Icon;

			// The mouse and key handlers only forward events to MonitorWallCarrier, adding this
			// form's line id for mouse events.
			Paint			+= new PaintEventHandler(this.MainForm_Paint);
			KeyDown			+= new KeyEventHandler(this.MainForm_KeyDown);
			MouseMove		+= new MouseEventHandler(this.MainForm_MouseMove);
			MouseDown		+= new MouseEventHandler(this.MainForm_MouseDown);

			// The shared temperature source is assigned only once, by the first form created.
			if (LayoutManager.TemperatureInfo == null)
			{
				LayoutManager.TemperatureInfo = MonitorWallCarrier.TemperatureInfo;
			}

			// The layout manager gets this form as owner plus the line id and the suppressConnects
			// and debugMode flags unchanged.
			LayoutManagerInstance	= new LayoutManager(bounds, lineId, this, suppressConnects, debugMode);

			LayoutManagerInstance.Name			= "LayoutManager";
			LayoutManagerInstance.Text			= "LayoutManager";
			LayoutManagerInstance.TabIndex		= 0;

			// With AutoScaleMode.None the pixel bounds passed in are not rescaled by font or DPI
			// scaling.
			this.AutoScaleMode						= AutoScaleMode.None;
			ForeColor								= Color.White;
			FormBorderStyle							= FormBorderStyle.None;
			// KeyPreview lets MainForm_KeyDown see keys before the focused child control does.
			KeyPreview								= true;

			// In fill mode, the size must be set before the control is added, so docking starts
			// from the full bounds.
			if (fillScreen)
			{
				LayoutManagerInstance.Dock			= DockStyle.Fill;
				LayoutManagerInstance.Size			= new Size(bounds.Width, bounds.Height);
				ClientSize							= new Size(bounds.Width, bounds.Height);
			}

			// In fill mode the control is docked, in the other mode it is positioned by SetBounds
			// just below; either way it is the form's only child.
			Controls.Add(LayoutManagerInstance);

			// Without fill mode, both the form and the layout manager are positioned explicitly at
			// the given bounds.
			if (!fillScreen)
			{
				SetBounds(bounds.Left, bounds.Top, bounds.Width, bounds.Height);
				LayoutManagerInstance.SetBounds(bounds.Left, bounds.Top, bounds.Width, bounds.Height);
			}

			// The first form's layout manager becomes the process-wide synchronization control.
			// Later forms keep it.
			if (MainForm.GlobalSynchronizationObject == null)
			{
				MainForm.GlobalSynchronizationObject	= LayoutManagerInstance;
			}

			// The watcher is created only outside debug mode and only once per process. Dispose
			// stops and clears it.
			if (debugMode == 0)
			{
	            if (MainForm.s_suicideOnBrainDeath == null)
	            {
	                MainForm.s_suicideOnBrainDeath = new SuicideOnBrainDeath();
	            }
			}

			Logger.Log(Logger.LogType.Debug, "Initiating redraw in main form {0} constructor", lineId);
			// Marks this line dirty so the first frame gets drawn.
			LayoutManager.SetDirtyFlag(LayoutManagerInstance.LineId, true, true);
		}

		/// <summary>
		/// Formats the display text for a camera entry from the config value "salvoCameraRaw" plus
		/// the index as three hex digits, for example index 26 gives "salvoCameraRaw01A". The value
		/// is comma separated: address, line, tile, preset, and a fifth field. At least five fields
		/// are required and line, tile and preset must parse as integers. Otherwise the result is
		/// "".
		/// </summary>
		private string GetCameraInfo(int cameraIndex)
		{
			// The builder stays empty whenever a check fails, so every failed path returns the
			// empty string.
			StringBuilder builder				= new StringBuilder();

			// The X3 format pads to at least three uppercase hex digits; index 4096 gives "1000",
			// four digits.
			string rawKey						= string.Format("salvoCameraRaw{0:X3}", cameraIndex);
			string rawCamera					= Config.GetString(rawKey, "");

			if (rawCamera != "")
			{
				string[] parts					= rawCamera.Split(',');

				// More than four parts means at least five fields; any field beyond the fifth is
				// ignored.
				if (parts.Length > 4)
				{
					int line;

					if (int.TryParse(parts [1], out line))
					{
						int tile;

						if (int.TryParse(parts [2], out tile))
						{
							int preset;

							if (int.TryParse(parts [3], out preset))
							{
								string address				= parts [0];

								if (address == "0.0.0.0")
								{
									if (parts [4] != "")
									{
										address				= IpParser.getIP(parts [4]);
									}
								}

								builder.AppendFormat("{0} Line {1}", address, line);

								if (tile > 0)
								{
									builder.AppendFormat(".{0}", tile);
								}

								if (preset > 0)
								{
									builder.AppendFormat(" Preset {0}", preset);
								}
							}
						}
					}
				}
			}

			return builder.ToString();
		}

		/// <summary>
		/// Rebuilds the camera key to text map only when the carrier reports a newer configuration
		/// change time, or on first use. Otherwise the cached map is reused across menu openings.
		/// </summary>
		private void UpdateListOfConfiguredCameras()
		{
			// Only a strictly newer carrier time triggers a rebuild; an equal time keeps the
			// cached map.
			if (MonitorWallCarrier.CameraConfigurationChangedTime > m_previousCameraConfigurationChangedTime || m_listOfConfiguredCameras == null)
			{
				// The time is recorded before the rebuild starts.
				m_previousCameraConfigurationChangedTime = MonitorWallCarrier.CameraConfigurationChangedTime;

				if (m_listOfConfiguredCameras == null)
				{
					m_listOfConfiguredCameras = new SortedDictionary<int, string>();
				}
				else
				{
					m_listOfConfiguredCameras.Clear();
				}

				// "salvoCameraIndices" is a space-separated list of hex indices. Empty tokens from
				// repeated spaces and unparsable tokens are skipped.
				string[] indices			= Config.GetString("salvoCameraIndices", "").Split(' ');

				// For "1A  2B" Split yields "1A", "" and "2B", so keys 26 and 43 are built and the
				// empty token is skipped.
				foreach (string indexToken in indices)
				{
					if (indexToken != "")
					{
						int cameraIndex;

						// HexNumber allows no "0x" prefix, so a token like "0x1A" fails to parse
						// and is skipped.
						if (int.TryParse(indexToken, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out cameraIndex))
						{
							// A repeated index writes the same key again and keeps one entry.
							m_listOfConfiguredCameras [cameraIndex]	= GetCameraInfo(cameraIndex);
						}
					}
				}

				// Alias mappings are hex pairs "key index". They are applied after the direct
				// indices, so an alias key overwrites a direct entry with the same number. A
				// trailing unpaired token is ignored by the loop bound.
				string[] cameraIndexMappings	= Config.GetString("aliasMappings/cameraMapping", "").Split(' ');

				// For "64 1A 65" the single pair maps key 0x64 = 100 to the text of index 0x1A =
				// 26, and the lone "65" is ignored.
				for (int i = 0; i < (cameraIndexMappings.Length - 1); i += 2)
				{
					int cameraKey;

					if (int.TryParse(cameraIndexMappings [i], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out cameraKey))
					{
						int cameraIndex;

						if (int.TryParse(cameraIndexMappings [i + 1], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out cameraIndex))
						{
							// An alias to an index without a raw camera value is still listed,
							// with empty text. The salvo aliases below drop such targets instead.
							m_listOfConfiguredCameras [cameraKey]	= GetCameraInfo(cameraIndex);
						}
					}
				}
			}
		}

		/// <summary>
		/// Describes salvo N from config "salvoN". The camera count assumes three characters per
		/// camera, so "001002003" counts as 3. The cycle time defaults to 10 s. A missing salvo
		/// returns "".
		/// </summary>
		private string GetSalvoInfo(int salvoKey)
		{
			// The salvo key is written in decimal here, so key 12 reads "salvo12", while alias
			// lists give salvo keys in hex.
			string key					= string.Format("salvo{0}", salvoKey);
			string value				= Config.GetString(key, "");

			if (value != "")
			{
				// For key 7 the cycle time is read from "salvo7CycleTimeS".
				int cycleTime			= Config.GetInt32(string.Format("salvo{0}CycleTimeS", salvoKey), 10);

				// Integer division drops a remainder, so a 7-character value counts as 2 cameras.
				return string.Format("{0} Cameras, Cycle Time {1}s", value.Length / 3, cycleTime);
			}

			return "";
		}

		/// <summary>
		/// Same caching rule as the camera list, keyed on the salvo configuration change time.
		/// </summary>
		private void UpdateListOfConfiguredSalvos()
		{
			if (MonitorWallCarrier.SalvoConfigurationChangedTime > m_previousSalvoConfigurationChangedTime || m_listOfConfiguredSalvos == null)
			{
				m_previousSalvoConfigurationChangedTime = MonitorWallCarrier.SalvoConfigurationChangedTime;

				if (m_listOfConfiguredSalvos == null)
				{
					m_listOfConfiguredSalvos = new SortedDictionary<int, string>();
				}
				else
				{
					m_listOfConfiguredSalvos.Clear();
				}

				// Only salvo keys 1 to 32 are probed directly. Higher keys can appear only through
				// alias mappings.
				for (int salvoKey = 1; salvoKey <= 32; ++salvoKey)
				{
					// A salvo is present when its config string is not empty.
					string info				= GetSalvoInfo(salvoKey);

					if (info != "")
					{
						m_listOfConfiguredSalvos [salvoKey]	= info;
					}
				}

				// Alias pairs are parsed as hex like the camera aliases: "21 5" maps key 0x21 = 33
				// to salvo 5.
				string[] salvoIndexMappings	= Config.GetString("aliasMappings/sequenceMapping", "").Split(' ');

				// Alias pairs whose target salvo is not configured are dropped rather than listed
				// with empty text.
				for (int i = 0; i < (salvoIndexMappings.Length - 1); i += 2)
				{
					int salvoKeyAlias;

					if (int.TryParse(salvoIndexMappings [i], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out salvoKeyAlias))
					{
						int salvoKey;

						if (int.TryParse(salvoIndexMappings [i + 1], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out salvoKey))
						{
							string info				= GetSalvoInfo(salvoKey);

							if (info != "")
							{
								// An alias key equal to a direct key overwrites the direct entry's
								// text.
								m_listOfConfiguredSalvos [salvoKeyAlias]	= info;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Inserts a space before each uppercase letter that follows a non-uppercase one. For
		/// example "ByMonitorModel" becomes "By Monitor Model". Runs of capitals stay together, so
		/// "VCDMode" becomes "VCDMode". The index is advanced past the inserted space so the same
		/// letter is not split twice.
		/// </summary>
		private string GetReadableName(string name)
		{
			string readable						= name;

			// Starting at 1 means the first character never gets a leading space.
			for (int i = 1; i < readable.Length; ++i)
			{
				if (Char.IsUpper(readable [i]) && !Char.IsUpper(readable [i - 1]))
				{
					readable					= readable.Substring(0, i) + " " + readable.Substring(i);
					// After the insertion the current letter sits at i + 1. This increment plus
					// the loop's own moves past it. For "ByMonitorModel" the space goes in at
					// index 2, the index moves to 3, and the next split happens at the second 'M'.
					++i;
				}
			}

			return readable;
		}

		/// <summary>
		/// Returns a new list with every parameter whose name is in parameterNames removed. The
		/// order of the rest is kept and the input is not changed.
		/// </summary>
		private List<Tuple<string, string>> GetCloneWithoutParameters(List<Tuple<string, string>> parameters, List<string> parameterNames)
		{
			// List.Contains uses default string equality, so name matching is case-sensitive:
			// "Type" is kept while "type" is removed.
			List<Tuple<string, string>> clone	= new List<Tuple<string, string>>();

			foreach (Tuple<string, string> parameter in parameters)
			{
				// Each kept parameter is copied into a new tuple, so the result shares no list
				// with the input.
				if (!parameterNames.Contains(parameter.Item1))
				{
					clone.Add(new Tuple<string, string>(parameter.Item1, parameter.Item2));
				}
			}

			return clone;
		}

		/// <summary>
		/// Returns the first parameter with the given name. When there is none, value is "" and the
		/// result is false.
		/// </summary>
		private bool TryGetParameterValue(List<Tuple<string, string>> parameters, string name, out string value)
		{
			value				= "";

			foreach (Tuple<string, string> parameter in parameters)
			{
				// The match is exact and case-sensitive; later entries with the same name are
				// never seen.
				if (parameter.Item1 == name)
				{
					value		= parameter.Item2;
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Adds one child item per StreamingProtocol under parentItem. Each child carries a
		/// complete connection URL for ModifyConnection_Click. A child is checked only when the
		/// parent is checked and both protocol and multicast match the current connection.
		/// </summary>
		private void AddStreamingProtocolOptions(ToolStripMenuItem parentItem, bool useOnvifTransportProtocol, string actualProtocol, bool actualMulticast, string urlWithParameters, string userInfo, List<Tuple<string, string>> furtherParameters)
		{
			// The mask is read again here only to decide whether tooltips are set.
			uint contextMenuMode	= Config.GetUInt32("contextMenuMode", 0u);

			// The options are built in value order: TCP, UDP Unicast, UDP Multicast.
			foreach (StreamingProtocol streamingProtocol in Enum.GetValues(typeof(StreamingProtocol)))
			{
				// "UDP_Multicast" splits into "UDP" and "Multicast", giving protocol "udp" and
				// multicast true. "UDP_Unicast" gives "udp" and false.
				string[] parts			= streamingProtocol.ToString().Split('_');
				string protocol			= parts [0].ToLower();
				bool multicast			= false;

				if (parts.Length > 1)
				{
					multicast			= parts [1] == "Multicast";
				}

				// The label swaps '_' for a space, for example "UDP Multicast".
				ToolStripMenuItem item	= new ToolStripMenuItem(streamingProtocol.ToString().Replace("_", " "));

				// An unchecked parent means the current connection differs at a higher level, so
				// no child of it may be checked.
				if (parentItem.Checked)
				{
					if (protocol == actualProtocol)
					{
						if (multicast == actualMulticast)
						{
							item.Checked	= true;
						}
					}
				}

				// Each option gets its own builder, so options never share appended text.
				StringBuilder url		= new StringBuilder();

				url.Append(urlWithParameters);

				if (useOnvifTransportProtocol)
				{
					// In ONVIF mode, the transport is derived from the option being built.
					// Non-tcp options differ only by their multicast flag.
					url.AppendFormat(" onvifTransportProtocol={0}", protocol == "tcp" ? "RtspOverHttp" : multicast ? "RtspMulticast" : "RtspUnicast");
				}
				else
				{
					// A TCP option in plain mode appends " protocol=tcp" and nothing about
					// multicast.
					url.AppendFormat(" protocol={0}", protocol);

					if (protocol == "udp")
					{
						// Unicast UDP appends " protocol=udp multicast=false".
						url.AppendFormat(" multicast={0}", multicast ? "true" : "false");

						if (multicast)
						{
							// For RTSP URLs the multicast placeholder becomes a query parameter.
							// In every other case, the following Replace removes the leftover
							// placeholders so that no "<<<" text reaches the service.
							url.Replace("<<<multicast>>>", "&multicast=1");
						}
					}
				}

				// StringBuilder.Replace returns the same builder, so the assignment only keeps the
				// chaining.
				url						= url.Replace("<<<inst>>>", "").Replace("<<<multicast>>>", "");

				// Parameters from the current connection that are not rebuilt here are carried
				// over unchanged.
				foreach (var furtherParameter in furtherParameters)
				{
					// Carried-over parameters go after the generated ones, each as " name=value".
					url.AppendFormat(" {0}={1}", furtherParameter.Item1, furtherParameter.Item2);
				}


				// The checked item has no handler, so clicking the current connection sends
				// nothing.
				if (!item.Checked)
				{
					// The tag is the complete URL string that ModifyConnection_Click sends
					// unchanged.
					item.Tag			= url.ToString();
					item.Click			+= new EventHandler(this.ModifyConnection_Click);
				}

				// The tooltip starts from the same URL text as the tag and is only masked below;
				// the tag keeps the full user info.
				if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
				{
					string toolTip		= url.ToString();

					// User info is reduced to the user name followed by ":*" in the tooltip, so a
					// password is never shown. For example "admin:pw" becomes "admin:*".
					if (userInfo != "")
					{
						string[] userParts	= userInfo.Split(':');
						string blanked		= userParts [0];

						if (userParts.Length > 1)
						{
							blanked		+= ":*";
						}

						toolTip			= toolTip.Replace(userInfo, blanked);
					}

					// A checked option describes the current connection and an unchecked one
					// describes a connection attempt.
					if (item.Checked)
					{
						item.ToolTipText	= "This monitor is connected to\n" + toolTip;
					}
					else
					{
						item.ToolTipText	= "Try to connect this monitor to\n" + toolTip;
					}
				}

				// Every option is added, checked or not, so each parent gets all three protocol
				// children.
				parentItem.DropDownItems.Add(item);
			}
		}

		/// <summary>
		/// Builds the complete menu for the tile with the given coder id. A coderId of 0 means the
		/// click hit no tile, and then only screen-wide and global entries are built. Each group is
		/// gated by its contextMenuMode bit. Any exception is logged and leaves ContextMenuStrip
		/// null, so ShowContextMenu then displays nothing.
		/// </summary>
		private void CreateContextMenu(int coderId)
        {
			// All the work, from reading the mask to assigning ContextMenuStrip, runs inside this
			// one try.
			try
			{
				// A new strip is built for every opening; the previous one was set to null when it
				// closed.
				ContextMenuStrip contextMenu							= new ContextMenuStrip();
		        // ContextMenu_Closed clears the strip and raises EndContextMenu, which pairs with
		        // the BeginContextMenu raised in ShowContextMenu.
		        contextMenu.Closed										+= new ToolStripDropDownClosedEventHandler(ContextMenu_Closed);

				// The mask is read once as a snapshot; a change made while the menu is open
				// applies only at the next build.
				uint contextMenuMode									= Config.GetUInt32("contextMenuMode", 0u);

				// The display map serves the swap targets, cursor teleport targets, favorite
				// lookups and assignment checks below.
				SortedDictionary<int, Display> displaysByLine			= Display.GetDisplaysByLine();

				// A click outside any tile shows, for example, "Monitor 3.0".
				ToolStripMenuItem monitorItem							= new ToolStripMenuItem(string.Format("Monitor {0}.{1}", LayoutManagerInstance.LineId, coderId));

				if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
				{
					monitorItem.ToolTipText								= string.Format("Logical monitor/video panel/cameo/tile/coder {0}.{1}", LayoutManagerInstance.LineId, coderId);
				}

				if (coderId > 0)
				{
					// The tile can be null even for a non-zero coderId, so most groups below test
					// the tile together with its source.
					LayoutTile tile										= LayoutManagerInstance.GetTileByCoderId(coderId);

					// Refreshes the camera list from config when it changed. This must happen
					// before the keys are read below.
					UpdateListOfConfiguredCameras();

					if ((contextMenuMode & CONTEXT_MENU_MODE_CONNECT) != 0)
					{
						ToolStripMenuItem connectCameraItem				= new ToolStripMenuItem("Connect Camera");

						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							connectCameraItem.ToolTipText				= "Connect camera by camera key";
						}

						// SortedDictionary keeps its keys ascending, so this list is sorted and
						// each section label spans its first to last key.
						List<int> angleOfViews							= new List<int>(m_listOfConfiguredCameras.Keys);

						// More than 256 cameras are nested as range (256 keys) > section (16 keys)
						// > camera. More than 16 are nested as section > camera. Otherwise the
						// cameras are listed flat. Keys are sorted, so each label shows the first
						// and last key of its block. For example, 40 keys give sections of 16, 16
						// and 8.
						if (angleOfViews.Count > 256)
						{
							var ranges									= new List<List<List<int>>>();
							List<List<int>> range						= null;
							List<int> section							= null;

							for (int i = 0; i < angleOfViews.Count; ++i)
							{
								// A new range always starts at the same index as a new section,
								// because 256 is a multiple of 16. That keeps section non-null
								// when it is added.
								if ((i % 256) == 0)
								{
									range								= new List<List<int>>();
									ranges.Add(range);
								}

								if ((i % 16) == 0)
								{
									section								= new List<int>();
									range.Add(section);
								}

								section.Add(angleOfViews [i]);
							}

							foreach (var rangeX in ranges)
							{
								var firstRangeX							= rangeX [0];
								var lastRangeX							= rangeX [rangeX.Count - 1];
								// With 300 camera keys numbered 1 to 300 the range labels read "1
								// - 256" and "257 - 300".
								ToolStripMenuItem rangeXItem			= new ToolStripMenuItem(string.Format("{0} - {1}", firstRangeX [0], lastRangeX [lastRangeX.Count - 1]));

								if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
								{
									rangeXItem.ToolTipText				= string.Format("Camera keys {0} - {1}", firstRangeX [0], lastRangeX [lastRangeX.Count - 1]);
								}

								foreach (var sectionX in rangeX)
								{
									ToolStripMenuItem sectionXItem		= new ToolStripMenuItem(string.Format("{0} - {1}", sectionX [0], sectionX [sectionX.Count - 1]));

									if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
									{
										sectionXItem.ToolTipText			= string.Format("Camera keys {0} - {1}", sectionX [0], sectionX [sectionX.Count - 1]);
									}

									foreach (var angleOfView in sectionX)
									{
										ToolStripMenuItem aovItem		= new ToolStripMenuItem(string.Format("{0} [{1}]", angleOfView, m_listOfConfiguredCameras [angleOfView]));

										if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
										{
											aovItem.ToolTipText			= string.Format("Try to connect camera with key {0}", angleOfView);
										}

										// The tag carries (coderId, camera key) for
										// ConnectCamera_Click.
										aovItem.Tag						= new Tuple<int, int>(coderId, angleOfView);
										aovItem.Click					+= new EventHandler(ConnectCamera_Click);

										sectionXItem.DropDownItems.Add(aovItem);
									}

									rangeXItem.DropDownItems.Add(sectionXItem);
								}

								connectCameraItem.DropDownItems.Add(rangeXItem);
							}
						}
						else if (angleOfViews.Count > 16)
						{
							// Between 17 and 256 cameras the sections of 16 are attached directly
							// under Connect Camera.
							var sections									= new List<List<int>>();
							List<int> section							= null;

							for (int i = 0; i < angleOfViews.Count; ++i)
							{
								if ((i % 16) == 0)
								{
									section								= new List<int>();
									sections.Add(section);
								}

								section.Add(angleOfViews [i]);
							}

							foreach (var sectionX in sections)
							{
								ToolStripMenuItem sectionXItem		= new ToolStripMenuItem(string.Format("{0} - {1}", sectionX [0], sectionX [sectionX.Count - 1]));

								if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
								{
									sectionXItem.ToolTipText			= string.Format("Camera keys {0} - {1}", sectionX [0], sectionX [sectionX.Count - 1]);
								}

								foreach (var angleOfView in sectionX)
								{
									ToolStripMenuItem aovItem		= new ToolStripMenuItem(string.Format("{0} [{1}]", angleOfView, m_listOfConfiguredCameras [angleOfView]));

									if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
									{
										aovItem.ToolTipText			= string.Format("Try to connect camera with key {0}", angleOfView);
									}

									aovItem.Tag						= new Tuple<int, int>(coderId, angleOfView);
									aovItem.Click					+= new EventHandler(ConnectCamera_Click);

									sectionXItem.DropDownItems.Add(aovItem);
								}

								connectCameraItem.DropDownItems.Add(sectionXItem);
							}
						}
						else
						{
							// Sixteen or fewer cameras, or none, are listed flat.
							foreach (int angleOfView in angleOfViews)
							{
								ToolStripMenuItem aovItem	= new ToolStripMenuItem(string.Format("{0} [{1}]", angleOfView, m_listOfConfiguredCameras [angleOfView]));

								if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
								{
									aovItem.ToolTipText		= string.Format("Try to connect camera with key {0}", angleOfView);
								}

								aovItem.Tag					= new Tuple<int, int>(coderId, angleOfView);
								aovItem.Click				+= new EventHandler(ConnectCamera_Click);

								connectCameraItem.DropDownItems.Add(aovItem);
							}
						}

						// The submenu is still added when empty, but disabled.
						if (m_listOfConfiguredCameras.Count == 0)
						{
							connectCameraItem.Enabled			= false;
						}

						monitorItem.DropDownItems.Add(connectCameraItem);
					}


					// The salvo cache is refreshed even when the salvo bit is clear.
					UpdateListOfConfiguredSalvos();

					if ((contextMenuMode & CONTEXT_MENU_MODE_SEQUENCE) != 0)
					{
						ToolStripMenuItem connectSalvoItem				= new ToolStripMenuItem("Connect Salvo");

						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							connectSalvoItem.ToolTipText				= "Connect salvos (looping sequences of cameras) by salvo key";
						}

						// Salvo keys come sorted from the SortedDictionary, so blocks of 16 run in
						// ascending key order.
						List<int> sequenceKeys							= new List<int>(m_listOfConfiguredSalvos.Keys);

						// Salvos use only the one-level split into blocks of 16 keys.
						if (sequenceKeys.Count > 16)
						{
							var sections								= new List<List<int>>();
							List<int> section							= null;

							for (int i = 0; i < sequenceKeys.Count; ++i)
							{
								if ((i % 16) == 0)
								{
									section								= new List<int>();
									sections.Add(section);
								}

								section.Add(sequenceKeys [i]);
							}

							foreach (var sectionX in sections)
							{
								ToolStripMenuItem sectionXItem		= new ToolStripMenuItem(string.Format("{0} - {1}", sectionX [0], sectionX [sectionX.Count - 1]));

								if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
								{
									sectionXItem.ToolTipText			= string.Format("Salvo keys {0} - {1}", sectionX [0], sectionX [sectionX.Count - 1]);
								}

								foreach (var sequenceKey in sectionX)
								{
									// A salvo entry reads like "5 [3 Cameras, Cycle Time 10s]".
									ToolStripMenuItem sqItem		= new ToolStripMenuItem(string.Format("{0} [{1}]", sequenceKey, m_listOfConfiguredSalvos [sequenceKey]));

									if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
									{
										sqItem.ToolTipText			= string.Format("Try to connect salvo (looping sequence of cameras) with key {0}", sequenceKey);
									}

									// The tag has the same shape as a camera entry's, but
									// ConnectSalvo_Click sends a different request with it.
									sqItem.Tag						= new Tuple<int, int>(coderId, sequenceKey);
									sqItem.Click					+= new EventHandler(ConnectSalvo_Click);

									sectionXItem.DropDownItems.Add(sqItem);
								}

								connectSalvoItem.DropDownItems.Add(sectionXItem);
							}
						}
						else
						{
							foreach (int sequenceKey in sequenceKeys)
							{
								ToolStripMenuItem sqItem	= new ToolStripMenuItem(string.Format("{0} [{1}]", sequenceKey, m_listOfConfiguredSalvos [sequenceKey]));

								if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
								{
									sqItem.ToolTipText		= string.Format("Try to connect salvo (looping sequence of cameras) with key {0}", sequenceKey);
								}

								sqItem.Tag					= new Tuple<int, int>(coderId, sequenceKey);
								sqItem.Click				+= new EventHandler(ConnectSalvo_Click);

								connectSalvoItem.DropDownItems.Add(sqItem);
							}
						}

						if (m_listOfConfiguredSalvos.Count == 0)
						{
							connectSalvoItem.Enabled			= false;
						}

						// Connect Salvo is added even when empty, disabled by the check above.
						monitorItem.DropDownItems.Add(connectSalvoItem);
					}

					if ((contextMenuMode & CONTEXT_MENU_CONNECT_MODIFY) != 0)
					{
						ToolStripMenuItem modifyItem			= new ToolStripMenuItem("Modify Connection");

						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							modifyItem.ToolTipText				= "Modify an applicable subset of connection parameters like control protocol, device proxy type,\nline, encoder, ONVIF profile token, streaming protocol and multicast flag.\nDisclaimer: Certain combinations of parameters might not be compatible with the given network setup.";
						}

						// The connection menu is offered only for a tile with an active source.
						// Without proxy info it stays an empty enabled item.
						if (tile != null && tile.Source != null)
						{
				            // The control protocol entries are gathered here and attached to
				            // Modify Connection only after the loop, in label order.
				            var controlProtocolItems		= new SortedDictionary<string, ToolStripMenuItem>();
				            string url						= tile.Source.Url;
							List<Tuple<string, string>> ps	= tile.Source.GetParameters();
							DeviceProxyInfo info			= tile.Source.ProxyInfo;

							if (info != null)
							{
								try
								{
									// Throws on a malformed source URL. The catch below then
									// disables the whole item.
									Uri uri					= new Uri(url);
									// The scheme is lowercased so that it compares equal to the
									// lowercase prefixes of the ControlProtocol names.
									string scheme			= uri.Scheme.ToLower();
									string type;

									// Without an explicit "type" parameter, rtsp and rtsps schemes
									// count as RTSP and everything else as VIP.
									if (!TryGetParameterValue(ps, "type", out type))
									{
										// An index of 0 means the scheme starts with "rtsp", which
										// covers both rtsp and rtsps.
										if (scheme.IndexOf("rtsp") == 0)
										{
											type			= "RTSP";
										}
										else
										{
											type			= "VIP";
										}
									}

									// Uri.Port is -1 when unknown. Clamping it to 0 makes that
									// case count as the default port.
									int port				= Math.Max(uri.Port, 0);
									bool defaultPort		= true;

									if (port > 0)
									{
										// An rcpp URL on 1756 keeps the default. An http URL on
										// 8080 clears it. A scheme outside these five keeps the
										// default at any port.
										if (scheme == "rcpp" && port != 1756)
										{
											defaultPort		= false;
										}
										else if (scheme == "http" && port != 80)
										{
											defaultPort		= false;
										}
										else if (scheme == "https" && port != 443)
										{
											defaultPort		= false;
										}
										else if (scheme == "rtsp" && port != 554)
										{
											defaultPort		= false;
										}
										else if (scheme == "rtsps" && port != 9554)
										{
											defaultPort		= false;
										}
									}

									string protocol;

									// A missing "protocol" parameter becomes "" and then matches
									// no streaming option, so none is checked.
									if (!TryGetParameterValue(ps, "protocol", out protocol))
									{
										protocol			= "";
									}

									string sMulticast;

									if (!TryGetParameterValue(ps, "multicast", out sMulticast))
									{
										sMulticast			= "";
									}

									// "True" also counts because of ToLower; any other text,
									// including empty, means false.
									bool multicast			= sMulticast.ToLower() == "true";

									// One top-level entry per control protocol that fits. For a
									// non-VIP source, only entries of the same proxy type are
									// offered. For a non-default port, only the source's own
									// scheme is offered, with the custom port applied.
									foreach (ControlProtocol item in Enum.GetValues(typeof(ControlProtocol)))
									{
										// "https_ONVIF" splits into scheme "https" and proxy type
										// "ONVIF".
										string[] parts				= item.ToString().Split('_');
										string protocolX			= parts [0];
										string typeX				= parts [1];
										// The low 16 bits give the default port: rcpp_VIP stays
										// 1756, https_ONVIF 65979 gives 443.
										int portX					= (int)item & 0xFFFF;

										// With a custom port every offered entry uses that port
										// instead of its default.
										if (!defaultPort)
										{
											portX					= port;
										}

										// A VIP source sees all seven entries. An RTSP source sees
										// only rtsp_RTSP and rtsps_RTSP. An ONVIF source sees only
										// the two ONVIF entries.
										if (type != "VIP")
										{
											if (typeX != type)
											{
												continue;
											}
										}

										// For a VIP source on http port 8080 this leaves http_VIP
										// and http_ONVIF, both shown with ":8080".
										if (!defaultPort)
										{
											if (protocolX != scheme)
											{
												continue;
											}
										}

										// A label reads like "ONVIF [https:443]". The VIP type is
										// shown under the replacement text from the Replace call.
										ToolStripMenuItem controlProtocolItem	= new ToolStripMenuItem(string.Format("{0} [{1}{2}]",
																							typeX.Replace("VIP", "RCP+"),
																							protocolX,
																							portX > 0 ? string.Format(":{0}", portX) : ""));

										// The tooltip repeats the proxy type, scheme and port in
										// words.
										if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
										{
											controlProtocolItem.ToolTipText					= string.Format("Device proxy type {0} and control protocol {1}{2}",
																									typeX,
																									protocolX,
																									portX > 0 ? string.Format(" at port {0}", portX) : "");
										}

										// Keyed by label, so an entry with an identical label
										// replaces the earlier one. The SortedDictionary also
										// sorts the entries alphabetically in the menu.
										controlProtocolItems [controlProtocolItem.Text]		= controlProtocolItem;

										// Only the entry matching both the source's scheme and its
										// type is checked, so at most one of these labels starts
										// out checked.
										if (protocolX == scheme)
										{
											if (typeX == type)
											{
												controlProtocolItem.Checked = true;
											}
										}

										// For non-VIP types, only the source's current encoder
										// line is offered. VIP entries list every line of the
										// device.
										foreach (int encoderLine in info.Encoders.Keys)
										{
											// Lines are taken from the keys of info.Encoders, so a
											// line without a key there is never offered.
											if (encoderLine == tile.Source.EncoderLine || typeX == "VIP")
											{
												StringBuilder urlWithParameters	= new StringBuilder();

												// Each URL starts again from the scheme of the
												// option being built, not from the source's scheme.
												urlWithParameters.AppendFormat("{0}://", protocolX);

												// The user info from the source URL is copied into
												// every generated URL, so the new connection keeps
												// the same credentials.
												if (!string.IsNullOrEmpty(uri.UserInfo))
												{
													urlWithParameters.AppendFormat("{0}@", uri.UserInfo);
												}

												urlWithParameters.Append(uri.Host);

												// portX is positive for every default and for a
												// custom port, so the port is always written out
												// explicitly.
												if (portX > 0)
												{
													urlWithParameters.AppendFormat(":{0}", portX);
												}

												// RTSP built from a VIP source uses the device's
												// line query with placeholders for instance and
												// multicast. These are filled or stripped later.
												// RTSP built from an RTSP source keeps the original
												// path.
												if (typeX == "RTSP")
												{
													if (type == "VIP")
													{
														urlWithParameters.AppendFormat("/?line={0}<<<inst>>><<<multicast>>>", encoderLine);
													}
													else
													{
														// Uri.AbsolutePath leaves out the query string, so
														// only the source's path is reused.
														urlWithParameters.Append(uri.AbsolutePath);
													}
												}
												else if (typeX == "ONVIF")
												{
													// Every ONVIF option targets the fixed device
													// service path on the host.
													urlWithParameters.Append("/onvif/device_service");
												}

												urlWithParameters.AppendFormat(" type={0} screen={1} tile={2}", typeX, tile.LineId, tile.CoderId);

												// RTSP connections are always sent as line 1 because
												// the stream path already selects the source.
												if (typeX == "RTSP")
												{
													urlWithParameters.Append(" line=1");
												}
												else
												{
													// VIP and ONVIF options send the encoder line they
													// were built for.
													urlWithParameters.AppendFormat(" line={0}", encoderLine);
												}

												// These parameters are regenerated for every option.
												// They are removed from the carried-over set so they
												// do not appear twice.
												List<string> parameterNames			= new List<string>
												{
													"type", "screen", "tile", "line", "coder", "protocol", "multicast", "onvifProfileToken", "onvifTransportProtocol",
												};

												// The carried-over set is computed once per encoder
												// line from the source's own parameters.
												List<Tuple<string, string>> furtherParameters	= GetCloneWithoutParameters(ps, parameterNames);

												ToolStripMenuItem encoderLineItem	= new ToolStripMenuItem(string.Format("Line {0}", encoderLine));

												if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
												{
													encoderLineItem.ToolTipText		= string.Format("Camera/encoder line {0} of {1}", encoderLine, info.Encoders.Count);
												}

												// A line is checked only below a checked protocol
												// entry and only for the source's current line.
												if (controlProtocolItem.Checked)
												{
													if (encoderLine == tile.Source.EncoderLine)
													{
														encoderLineItem.Checked	= true;
													}
												}

												// A null encoder list for a line means it is offered
												// with its ONVIF profile tokens, if any, instead of
												// encoder numbers.
												if (info.Encoders [encoderLine] == null)
												{
													// The line entry itself gets the three streaming
													// options, and the profile entries below are added
													// after them.
													AddStreamingProtocolOptions(encoderLineItem, false, protocol, multicast, urlWithParameters.ToString(), uri.UserInfo, furtherParameters);

													// Without profile tokens, or without tokens for this
													// line, the line keeps only its streaming options.
													if (info.VideoProfileTokens != null)
													{
														SortedDictionary<int, string> profileTokens;

														if (info.VideoProfileTokens.TryGetValue(encoderLine, out profileTokens))
														{
															foreach (string profileToken in profileTokens.Values)
															{
																// The profile token is appended before the streaming
																// options add their own parameters.
																string urlProfile				= urlWithParameters.ToString() + string.Format(" onvifProfileToken={0}", profileToken);

																ToolStripMenuItem profileItem	= new ToolStripMenuItem(string.Format("Profile {0}", profileToken));

																if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
																{
																	profileItem.ToolTipText		= string.Format("ONVIF profile token with name \"{0}\" of line {1}", profileToken, encoderLine);
																}

																// A profile is checked only under a checked line and
																// when its token equals the source's current token.
																if (encoderLineItem.Checked)
																{
																	if (profileToken == tile.Source.OnvifProfileToken)
																	{
																		profileItem.Checked	= true;
																	}
																}

																// Profile entries pass true, so their options carry
																// onvifTransportProtocol instead of protocol and
																// multicast.
																AddStreamingProtocolOptions(profileItem, true, protocol, multicast, urlProfile, uri.UserInfo, furtherParameters);

																encoderLineItem.DropDownItems.Add(profileItem);
															}
														}
													}
												}
												else
												{
													// ONVIF lines with an encoder list still get only
													// the streaming options, without encoder entries.
													if (typeX == "ONVIF")
													{
														AddStreamingProtocolOptions(encoderLineItem, false, protocol, multicast, urlWithParameters.ToString(), uri.UserInfo, furtherParameters);
													}
													else
													{
														// Encoders are listed only for the current encoder
														// or for VIP. Encoder 0 adds no instance or coder
														// parameter, so the device default applies.
														foreach (int encoder in info.Encoders [encoderLine])
														{
															// For RTSP sources this lists only the current
															// encoder; for VIP entries it lists every encoder of
															// the line.
															if (encoder == tile.Source.Encoder || typeX == "VIP")
															{
																// Each encoder starts again from the line's URL, so
																// encoders never share added text.
																string urlEncoder				= urlWithParameters.ToString();

																if (encoder > 0)
																{
																	if (typeX == "RTSP")
																	{
																		urlEncoder				= urlEncoder.Replace("<<<inst>>>", string.Format("&inst={0}", encoder));
																	}
																	else if (typeX == "VIP")
																	{
																		// A VIP encoder is added as a separate " coder=N"
																		// parameter instead of a query part.
																		urlEncoder				+= string.Format(" coder={0}", encoder);
																	}
																}

																// An encoder entry reads like "Encoder 2".
																ToolStripMenuItem encoderItem	= new ToolStripMenuItem(string.Format("Encoder {0}", encoder));

																if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
																{
																	encoderItem.ToolTipText		= string.Format("Video stream encoder {0} of line {1}", encoder, encoderLine);
																}

																// An encoder is checked only below a checked line
																// and when it is the source's current encoder.
																if (encoderLineItem.Checked)
																{
																	if (encoder == tile.Source.Encoder )
																	{
																		encoderItem.Checked	= true;
																	}
																}

																// Each encoder entry receives its own three
																// streaming options.
																AddStreamingProtocolOptions(encoderItem, false, protocol, multicast, urlEncoder, uri.UserInfo, furtherParameters);

																encoderLineItem.DropDownItems.Add(encoderItem);
															}
														}
													}
												}
												// The line entry is attached even when no encoder
												// matched, and then it has no children.
												controlProtocolItem.DropDownItems.Add(encoderLineItem);
											}
										}
									}
								}
								catch (Exception ex)
								{
									Logger.Log(Logger.LogType.Error, "Error while building context menu for connection modification in main form {0}: {1}", LayoutManagerInstance.LineId, ex.ToString());
									// Entries already stored in the dictionary before the
									// exception are still attached by the loop below, under the
									// now disabled item.
									modifyItem.Enabled							= false;
								}
							}

							foreach (ToolStripMenuItem item in controlProtocolItems.Values)
							{
								modifyItem.DropDownItems.Add(item);
							}
						}
						else
						{
							// A tile without a source gets a disabled Modify Connection entry.
							modifyItem.Enabled			= false;
						}

						monitorItem.DropDownItems.Add(modifyItem);
					}

					// The separator is added only when something precedes it. The trailing
					// separator is added unconditionally, because Disconnect itself was just
					// added.
					if (((contextMenuMode & CONTEXT_MENU_MODE_CONNECT) != 0) || ((contextMenuMode & CONTEXT_MENU_MODE_SEQUENCE) != 0))
					{
			            if (monitorItem.DropDownItems.Count > 0)
			            {
							monitorItem.DropDownItems.Add(new ToolStripSeparator());
			            }

						// The per-tile Disconnect entry appears when either the camera or the
						// salvo bit is set.
						ToolStripMenuItem disconnectItem			= new ToolStripMenuItem("Disconnect");

						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							disconnectItem.ToolTipText				= "Disconnect stream from this monitor";
						}

						if (tile != null && tile.Source != null)
						{
							// The tag must stay a boxed int, because Disconnect_Click unboxes it
							// with a direct cast.
							disconnectItem.Tag						= tile.CoderId;
							disconnectItem.Click					+= new EventHandler(this.Disconnect_Click);
						}
						else
						{
							disconnectItem.Enabled					= false;
						}

						monitorItem.DropDownItems.Add(disconnectItem);

			            if (monitorItem.DropDownItems.Count > 0)
			            {
							monitorItem.DropDownItems.Add(new ToolStripSeparator());
			            }
			        }

					if ((contextMenuMode & CONTEXT_MENU_MODE_GOTO_PRESET) != 0)
					{
						ToolStripMenuItem goToPresetItem	= new ToolStripMenuItem("Go to Preset");

						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							goToPresetItem.ToolTipText		= "Restore a previously stored preset.\nFor PTZ-capable cameras, this restores a preset stored on the camera.\nFor Bosch/MIVOTRA panoramic cameras, this restores a dewarping zoom preset stored per camera in the Monitor Wall application configuration.\nFor fixed cameras, this restores a digital zoom preset stored per camera in the Monitor Wall application configuration.\nIt is not checked whether a certain preset is actually available.";
						}

						if (tile != null && tile.Source != null)
						{
							// Presets 1 to 9 are always offered. Availability on the camera is not
							// checked.
							for (int preset = 1; preset <= 9; ++preset)
							{
								ToolStripMenuItem presetItem	= new ToolStripMenuItem(string.Format("Preset {0}", preset));

								if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
								{
									presetItem.ToolTipText		= string.Format("Try to restore preset {0}", preset);
								}

								// The tag pairs the tile's coder id with the preset number for
								// GoToPreset_Click.
								presetItem.Tag					= new Tuple<int, int>(tile.CoderId, preset);
								presetItem.Click				+= new EventHandler(this.GoToPreset_Click);

								goToPresetItem.DropDownItems.Add(presetItem);
							}
						}
						else
						{
							goToPresetItem.Enabled				= false;
						}

						monitorItem.DropDownItems.Add(goToPresetItem);
					}

					if ((contextMenuMode & CONTEXT_MENU_MODE_STORE_PRESET) != 0)
					{
						ToolStripMenuItem storePresetItem	= new ToolStripMenuItem("Store Preset");
						
						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							storePresetItem.ToolTipText		= "Store a preset.\nFor PTZ-capable cameras, this stores a preset on the camera (if allowed).\nFor Bosch/MIVOTRA panoramic cameras, this stores a dewarping zoom preset for this camera in the Monitor Wall application configuration.\nFor fixed cameras, this stores a digital zoom preset for this camera in the Monitor Wall application configuration.\nIt is not checked whether the operation was successful.";
						}

						if (tile != null && tile.Source != null)
						{
							for (int preset = 1; preset <= 9; ++preset)
							{
								ToolStripMenuItem presetItem	= new ToolStripMenuItem(string.Format("Preset {0}", preset));

								if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
								{
									presetItem.ToolTipText		= string.Format("Try to store preset {0}", preset);
								}

								// The same (coder id, preset) pair is sent by StorePreset_Click
								// with a store request.
								presetItem.Tag					= new Tuple<int, int>(tile.CoderId, preset);
								presetItem.Click				+= new EventHandler(this.StorePreset_Click);

								storePresetItem.DropDownItems.Add(presetItem);
							}
						}
						else
						{
							storePresetItem.Enabled				= false;
						}

						monitorItem.DropDownItems.Add(storePresetItem);
					}


					if ((contextMenuMode & CONTEXT_MENU_MODE_FREEZE) != 0)
					{
						ToolStripMenuItem freezeItem	= new ToolStripMenuItem("Freeze");

						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							freezeItem.ToolTipText		= "Freeze the video feed in this monitor";
						}

						if (tile != null && tile.Source != null)
						{
							// Freeze and Unfreeze tag the clicked coder id; their handlers parse
							// it back through ToString.
							freezeItem.Tag				= coderId;
							freezeItem.Click			+= new EventHandler(this.Freeze_Click);
						}
						else
						{
							freezeItem.Enabled			= false;
						}

						monitorItem.DropDownItems.Add(freezeItem);


						ToolStripMenuItem unfreezeItem	= new ToolStripMenuItem("Unfreeze");

						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							unfreezeItem.ToolTipText	= "Unfreeze the video feed in this monitor";
						}

						if (tile != null && tile.Source != null)
						{
							// Unfreeze is offered and enabled under the same condition as Freeze,
							// regardless of whether the tile is frozen.
							unfreezeItem.Tag			= coderId;
							unfreezeItem.Click			+= new EventHandler(this.Unfreeze_Click);
						}
						else
						{
							unfreezeItem.Enabled		= false;
						}

						monitorItem.DropDownItems.Add(unfreezeItem);
					}


					if ((contextMenuMode & CONTEXT_MENU_MODE_FULLSCREEN) != 0)
					{
						ToolStripMenuItem modeItem			= new ToolStripMenuItem("Set Fullscreen Mode");

						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							modeItem.ToolTipText			= "Set the fullscreen mode for this monitor.\nAll other connected monitors on this screen will continue streaming,\neven when hidden.";
						}

						// The fullscreen entry is checked when the tile is already in fullscreen
						// mode, and then a click leaves that mode instead of entering it.
						ToolStripMenuItem fullscreenItem	= new ToolStripMenuItem("Fullscreen");

						// The tile is dereferenced here without the null check used by the other
						// groups. This assumes a tile exists for every coderId above 0.
						if (tile.IsInFullScreenMode)
						{
							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								fullscreenItem.ToolTipText	= "Leave fullscreen mode and restore actual layout";
							}

							fullscreenItem.Checked			= true;
						}
						else
						{
							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								fullscreenItem.ToolTipText	= "Maximize this monitor on top of actual layout";
							}
						}

						// Fullscreen and picture-in-picture are added only for connected tiles.
						// When neither is added, the submenu is disabled.
						if (tile != null && tile.Source != null)
						{
							fullscreenItem.Tag				= coderId;
							fullscreenItem.Click			+= new EventHandler(this.Fullscreen_Click);

							modeItem.DropDownItems.Add(fullscreenItem);
						}

						// Picture-in-picture follows the same pattern with its own mode flag.
						ToolStripMenuItem pipItem			= new ToolStripMenuItem("Picture-in-Picture");

						if (tile.IsPictureInPictureMode)
						{
							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								pipItem.ToolTipText			= "Leave picture-in-picture mode and restore actual layout";
							}

							pipItem.Checked					= true;
						}
						else
						{
							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								pipItem.ToolTipText			= "Maximize this monitor and show other connected monitors,\ndownscaled but still centered at their position in the layout";
							}
						}

						if (tile != null && tile.Source != null)
						{
							pipItem.Tag						= coderId;
							pipItem.Click					+= new EventHandler(this.PictureInPicture_Click);

							modeItem.DropDownItems.Add(pipItem);
						}

			            if (modeItem.DropDownItems.Count == 0)
			            {
			                modeItem.Enabled				= false;
			            }

						monitorItem.DropDownItems.Add(modeItem);
					}
				}

	            // A click outside any tile leaves the monitor entry empty and therefore disabled,
	            // but it is still shown.
	            if (monitorItem.DropDownItems.Count == 0)
	            {
	                monitorItem.Enabled						= false;
	            }

				// The monitor entry is always the first top-level item.
				contextMenu.Items.Add(monitorItem);


				// The screen entry reads like "Screen 3".
				ToolStripMenuItem screenItem				= new ToolStripMenuItem(string.Format("Screen {0}", LayoutManagerInstance.LineId));

				if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
				{
					screenItem.ToolTipText					= string.Format("Screen/display/physical monitor/line {0}", LayoutManagerInstance.LineId);
				}

				if (((contextMenuMode & CONTEXT_MENU_MODE_CONNECT) != 0) || ((contextMenuMode & CONTEXT_MENU_MODE_SEQUENCE) != 0))
				{
					ToolStripMenuItem disconnectScreenItem	= new ToolStripMenuItem("Disconnect All");

					if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
					{
						disconnectScreenItem.ToolTipText		= "Disconnect all monitors on this screen";
					}

					// The tag is this line's id, so the handler disconnects only this screen.
					disconnectScreenItem.Tag					= LayoutManagerInstance.LineId;
					disconnectScreenItem.Click				+= new EventHandler(this.DisconnectAll_Click);

					screenItem.DropDownItems.Add(disconnectScreenItem);
				}

	            // The separator follows Disconnect All only when it was added.
	            if (screenItem.DropDownItems.Count > 0)
	            {
	                screenItem.DropDownItems.Add(new ToolStripSeparator());
	            }

				if ((contextMenuMode & CONTEXT_MENU_MODE_LAYOUT) != 0)
				{
					ToolStripMenuItem selectLayoutItem			= new ToolStripMenuItem("Select Layout");

					if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
					{
						selectLayoutItem.ToolTipText			= "Select monitor layout for this screen";
					}

					foreach (var layoutInfo in LayoutManagerInstance.LayoutInfos)
					{
						// A 3 by 3 layout with two thumbnail coders reads "3x3 + 2"; without
						// thumbnails it reads "3x3".
						ToolStripMenuItem selectLayoutModeItem	= new ToolStripMenuItem(string.Format("{0}x{1}{2}", layoutInfo.NumColumns, layoutInfo.NumRows, layoutInfo.GetThumbnailCoderCount() <= 0 ? "" : " + " + layoutInfo.GetThumbnailCoderCount()));

						// The active layout is shown checked and has no handler, so it cannot be
						// re-selected.
						if (layoutInfo.LayoutCode == LayoutManagerInstance.ActiveTileLayoutInfo.LayoutCode)
						{
							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								selectLayoutModeItem.ToolTipText = "Active monitor layout for this screen";
							}

							selectLayoutModeItem.Checked	= true;
						}
						else
						{
							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								selectLayoutModeItem.ToolTipText = string.Format("Change layout of this screen to {0}x{1} monitors{2}", layoutInfo.NumColumns, layoutInfo.NumRows, layoutInfo.GetThumbnailCoderCount() > 0 ? string.Format(" and {0} thumbnail monitors", layoutInfo.GetThumbnailCoderCount()) : "");
							}

							// The layout code goes into the tag as it is; SelectLayout_Click
							// parses it through ToString.
							selectLayoutModeItem.Tag		= layoutInfo.LayoutCode;
							selectLayoutModeItem.Click		+= new EventHandler(this.SelectLayout_Click);
						}

						selectLayoutItem.DropDownItems.Add(selectLayoutModeItem);
					}

		            // A layout manager without layout infos gives a disabled Select Layout entry.
		            if (selectLayoutItem.DropDownItems.Count == 0)
		            {
	                    selectLayoutItem.Enabled			= false;
		            }

					screenItem.DropDownItems.Add(selectLayoutItem);
				}


				if ((contextMenuMode & CONTEXT_MENU_MODE_FULLSCREEN) != 0)
				{
					ToolStripMenuItem leaveFullscreenItem	= new ToolStripMenuItem("Leave Fullscreen Mode");

					if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
					{
						leaveFullscreenItem.ToolTipText	= "Leave fullscreen mode on this screen and restore actual monitor layout";
					}

					bool isInFullScreenMode					= false;

					// Leaving is enabled when any tile on this screen is in fullscreen or
					// picture-in-picture mode.
					foreach (LayoutTile tileX in LayoutManagerInstance.Controls)
					{
						if (tileX.IsInFullScreenMode || tileX.IsPictureInPictureMode)
						{
							isInFullScreenMode			= true;
							break;
						}
					}

					if (isInFullScreenMode)
					{
						// Leave Fullscreen Mode gets a handler only while some tile is in a
						// special mode.
						leaveFullscreenItem.Click			+= new EventHandler(this.LeaveFullscreenMode_Click);
					}
					else
					{
						leaveFullscreenItem.Enabled		= false;
					}

					screenItem.DropDownItems.Add(leaveFullscreenItem);
				}


				ToolStripMenuItem configurationItem			= new ToolStripMenuItem("Configuration");

				if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
				{
					configurationItem.ToolTipText			= "Configuration options for this screen";
				}

				// The swap entries go into the per-screen configuration entry, which is added only
				// when it has children.
				if ((contextMenuMode & CONTEXT_MENU_MODE_SWAP) != 0)
				{
					// Swapping needs at least two lines. The current line is never offered as a
					// target.
					if (displaysByLine.Count > 1)
					{
						foreach (int lineId in displaysByLine.Keys)
						{
							if (lineId != LayoutManagerInstance.LineId)
							{
								ToolStripMenuItem swapItem	= new ToolStripMenuItem(string.Format("Swap with Screen {0} [Restart]", lineId));

								if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
								{
									swapItem.ToolTipText	= string.Format("Change screen order by swapping screen {0} with screen {1} permanently", LayoutManagerInstance.LineId, lineId);
								}

								// The tag holds the other line id; both line ids are used as
								// 1-based positions by SwapScreens_Click.
								swapItem.Tag				= lineId;
								swapItem.Click				+= new EventHandler(this.SwapScreens_Click);

								configurationItem.DropDownItems.Add(swapItem);
							}
						}
					}
				}

				if ((contextMenuMode & CONTEXT_MENU_MODE_ORIENTATION) != 0)
				{

			        // Orientation override is offered only on the embedded device.
			        if (MonitorWallCarrier.IsEmbeddedDevice)
					{
						ToolStripMenuItem orientationItem	= new ToolStripMenuItem("Screen Orientation Override");

						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							orientationItem.ToolTipText		= "Override orientation for this screen";
						}

						// The current orientation is read per line from
						// "targetDisplayOrientationN", with 0 as the default.
						DisplayOrientationMode actualMode	= (DisplayOrientationMode)Config.GetInt32(string.Format("targetDisplayOrientation{0}", LayoutManagerInstance.LineId), 0);

						foreach (DisplayOrientationMode orientMode in Enum.GetValues(typeof(DisplayOrientationMode)))
						{
							// Orientation names are split at capitals, so "ByMonitorModel"-style
							// names become several words.
							string orientName				= GetReadableName(orientMode.ToString());

							ToolStripMenuItem orientItem	= null;

							if (orientMode == actualMode)
							{
								orientItem					= new ToolStripMenuItem(orientName);

								if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
								{
									orientItem.ToolTipText	= string.Format("Current screen orientation is {0}", orientName.ToLower());
								}

								orientItem.Checked			= true;
							}
							else
							{
								// Entries other than the current one carry "[Restart]" in their
								// label.
								orientItem					= new ToolStripMenuItem(orientName + " [Restart]");

								if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
								{
									orientItem.ToolTipText	= string.Format("Switch screen orientation to {0}", orientName.ToLower());
								}

								// The orientation is sent as its integer value, one octet in the
								// handler.
								orientItem.Tag				= (int)orientMode;
								orientItem.Click			+= new EventHandler(this.ScreenOrientationOverride_Click);
							}

							configurationItem.DropDownItems.Add(orientItem);
						}
					}
				}

				// The configuration entry is added only when it has children, after a separator if
				// the screen entry already has items.
				if (configurationItem.DropDownItems.Count > 0)
				{
	                if (screenItem.DropDownItems.Count > 0)
	                {
	                    screenItem.DropDownItems.Add(new ToolStripSeparator());
	                }

					screenItem.DropDownItems.Add(configurationItem);
				}


	            // A screen entry with no children is shown disabled.
	            if (screenItem.DropDownItems.Count == 0)
	            {
	                screenItem.Enabled						= false;
	            }

				contextMenu.Items.Add(screenItem);


				// The All Screens entry collects info, teleport, favorites, global disconnect and
				// freeze, and global configuration.
				ToolStripMenuItem allScreensItem			= new ToolStripMenuItem("All Screens");

				if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
				{
					allScreensItem.ToolTipText				= "All screens/displays/physical monitors/lines";
				}


		        // Monitor Info and Load Info are always present, whatever the mask.
		        ToolStripMenuItem infoItem					= new ToolStripMenuItem("Monitor Info");

				if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
				{
					infoItem.ToolTipText					= "Show monitor and screen info briefly as text overlay";
				}

				infoItem.Click								+= new EventHandler(this.ShowMonitorInfo_Click);

				allScreensItem.DropDownItems.Add(infoItem);


				// The camera info entry is gated by the lowest mask bit.
				if ((contextMenuMode & CONTEXT_MENU_CONNECT_PIDS) != 0)
				{
					ToolStripMenuItem cameraInfoItem		= new ToolStripMenuItem("Camera Info");

					if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
					{
						cameraInfoItem.ToolTipText			= "Show camera info briefly as text overlay";
					}

					cameraInfoItem.Click					+= new EventHandler(this.ShowCameraInfo_Click);

					allScreensItem.DropDownItems.Add(cameraInfoItem);
				}

				// Load Info sends selector 3 to the same info overlay request as the other two
				// info entries.
				ToolStripMenuItem loadInfoItem				= new ToolStripMenuItem("Load Info");

				if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
				{
					loadInfoItem.ToolTipText				= "Show available decoder load info briefly as text overlay";
				}

				loadInfoItem.Click							+= new EventHandler(this.ShowLoadInfo_Click);

				allScreensItem.DropDownItems.Add(loadInfoItem);


				// Cursor teleport targets are every other line with a display.
				if (displaysByLine.Count > 1)
				{
					foreach (int lineId in displaysByLine.Keys)
					{
						if (lineId != LayoutManagerInstance.LineId)
						{
							ToolStripMenuItem teleItem			= new ToolStripMenuItem(string.Format("Go to Screen {0}", lineId));

							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								teleItem.ToolTipText			= string.Format("Teleport mouse cursor to the center of screen {0}", lineId);
							}

							// The tag is the target line id, looked up again in GoToScreen_Click.
							teleItem.Tag						= lineId;
							teleItem.Click						+= new EventHandler(this.GoToScreen_Click);

							allScreensItem.DropDownItems.Add(teleItem);
						}
					}
				}


		        // The separator is added whenever earlier entries exist, which is always the case
		        // because of the info entries.
		        if (allScreensItem.DropDownItems.Count > 0)
		        {
		            allScreensItem.DropDownItems.Add(new ToolStripSeparator());
		        }


				if ((contextMenuMode & CONTEXT_MENU_MODE_LOAD_FAVORITES) != 0)
				{
					ToolStripMenuItem loadFavItem			= new ToolStripMenuItem("Load Favorite");

					if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
					{
						loadFavItem.ToolTipText				= "Restore favorites from configuration\n(layouts, connections, eventually digital/dewarping zoom states)";
					}

					// A favorite slot 1 to 9 counts as present when any line has a non-empty
					// "favorite<line><slot>" value. For example, line 2 and slot 5 give the key
					// "favorite25".
					for (int favoriteKey = 1; favoriteKey <= 9; ++favoriteKey)
					{
						bool hasFavorite				= false;

						// The scan stops at the first line with a non-empty value for this slot.
						foreach (int lineId in displaysByLine.Keys)
						{
							string value				= Config.GetString(string.Format("favorite{0}{1}", lineId, favoriteKey), "");

							if (value != "")
							{
								hasFavorite				= true;
								break;
							}
						}

						if (hasFavorite)
						{
							ToolStripMenuItem favItem		= new ToolStripMenuItem(string.Format("Favorite {0}", favoriteKey));

							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								favItem.ToolTipText			= string.Format("Restore favorite {0}", favoriteKey);
							}

							// The favorite slot number is the tag, sent as an int by
							// LoadFavorite_Click.
							favItem.Tag						= favoriteKey;
							favItem.Click					+= new EventHandler(this.LoadFavorite_Click);

							loadFavItem.DropDownItems.Add(favItem);
						}
					}

					// With no stored slot on any line the Load Favorite entry is disabled.
					if (loadFavItem.DropDownItems.Count == 0)
					{
						loadFavItem.Enabled					= false;
					}

					allScreensItem.DropDownItems.Add(loadFavItem);
				}


				if ((contextMenuMode & CONTEXT_MENU_MODE_SAVE_FAVORITES) != 0)
				{
					ToolStripMenuItem saveFavItem			= new ToolStripMenuItem("Save Favorite");

					if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
					{
						saveFavItem.ToolTipText				= "Store favorites in the configuration\n(layouts, connections, eventually digital/dewarping zoom states)";
					}

					// Saving lists all nine slots, labelled Replace or New depending on whether
					// the slot is present. Deletion lists only present slots.
					for (int favoriteKey = 1; favoriteKey <= 9; ++favoriteKey)
					{
						bool hasFavorite				= false;

						foreach (int lineId in displaysByLine.Keys)
						{
							string value				= Config.GetString(string.Format("favorite{0}{1}", lineId, favoriteKey), "");

							if (value != "")
							{
								hasFavorite				= true;
								break;
							}
						}

						// All nine slots are listed here; only the label and tooltip show whether
						// a slot is being replaced or created.
						ToolStripMenuItem favItem	= null;

						if (hasFavorite)
						{
							favItem					= new ToolStripMenuItem(string.Format("Favorite {0} [Replace]", favoriteKey));

							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								favItem.ToolTipText	= string.Format("Overwrite favorite {0}", favoriteKey);
							}
						}
						else
						{
							favItem					= new ToolStripMenuItem(string.Format("Favorite {0} [New]", favoriteKey));

							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								favItem.ToolTipText	= string.Format("Store new favorite {0}", favoriteKey);
							}
						}

						// Saving to a slot uses the same tag shape as loading.
						favItem.Tag					= favoriteKey;
						favItem.Click				+= new EventHandler(this.SaveFavorite_Click);

						saveFavItem.DropDownItems.Add(favItem);
					}

					allScreensItem.DropDownItems.Add(saveFavItem);


					// Delete Favorite is built under the save bit and sends the save request with
					// a flag set.
					ToolStripMenuItem remFavItem		= new ToolStripMenuItem("Delete Favorite");

					if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
					{
						remFavItem.ToolTipText			= "Removes favorites from the configuration";
					}

					for (int favoriteKey = 1; favoriteKey <= 9; ++favoriteKey)
					{
						bool hasFavorite			= false;

						foreach (int lineId in displaysByLine.Keys)
						{
							string value			= Config.GetString(string.Format("favorite{0}{1}", lineId, favoriteKey), "");

							if (value != "")
							{
								hasFavorite			= true;
								break;
							}
						}

						if (hasFavorite)
						{
							ToolStripMenuItem favItem	= new ToolStripMenuItem(string.Format("Favorite {0}", favoriteKey));

							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								favItem.ToolTipText		= string.Format("Remove favorite {0}", favoriteKey);
							}

							favItem.Tag					= favoriteKey;
							favItem.Click				+= new EventHandler(this.DeleteFavorite_Click);

							remFavItem.DropDownItems.Add(favItem);
						}
					}

					if (remFavItem.DropDownItems.Count == 0)
					{
						remFavItem.Enabled				= false;
					}

					allScreensItem.DropDownItems.Add(remFavItem);
				}

				if (((contextMenuMode & CONTEXT_MENU_MODE_CONNECT) != 0) || ((contextMenuMode & CONTEXT_MENU_MODE_SEQUENCE) != 0))
				{
		            if (allScreensItem.DropDownItems.Count > 0)
		            {
		                allScreensItem.DropDownItems.Add(new ToolStripSeparator());
		            }

					ToolStripMenuItem disconnectAllScreensItem	= new ToolStripMenuItem("Disconnect All");

					if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
					{
						disconnectAllScreensItem.ToolTipText		= "Disconnect all monitors on all screens";
					}

					// A tag of 0 sends the request without a line id, so it covers all screens.
					disconnectAllScreensItem.Tag					= 0;
					disconnectAllScreensItem.Click				+= new EventHandler(this.DisconnectAll_Click);

					allScreensItem.DropDownItems.Add(disconnectAllScreensItem);
				}


				if ((contextMenuMode & CONTEXT_MENU_MODE_FREEZE) != 0)
				{
		            if (allScreensItem.DropDownItems.Count > 0)
		            {
		                allScreensItem.DropDownItems.Add(new ToolStripSeparator());
		            }

					ToolStripMenuItem freezeAllItem			= new ToolStripMenuItem("Freeze All");

					if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
					{
						freezeAllItem.ToolTipText			= "Freeze the video feeds in all monitors on all screens";
					}

					// Freeze All needs no tag, because its payload addresses every monitor.
					freezeAllItem.Click						+= new EventHandler(this.FreezeAll_Click);

					allScreensItem.DropDownItems.Add(freezeAllItem);


					ToolStripMenuItem unfreezeAllItem		= new ToolStripMenuItem("Unfreeze All");

					if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
					{
						unfreezeAllItem.ToolTipText			= "Unfreeze the video feeds in all monitors on all screens";
					}

					unfreezeAllItem.Click					+= new EventHandler(this.UnfreezeAll_Click);

					allScreensItem.DropDownItems.Add(unfreezeAllItem);
				}


				// The global configuration entry gathers overlays, PTZ, zoom persistence, aspect
				// ratio, rendering, assignment and GPU options.
				ToolStripMenuItem globalConfigurationItem		= new ToolStripMenuItem("Configuration");

				if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
				{
					globalConfigurationItem.ToolTipText			= "Global configuration options";
				}

				// Overlays is attached to the configuration entry only when at least one overlay
				// submenu was added.
				ToolStripMenuItem overlaysItem			= new ToolStripMenuItem("Overlays");

				if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
				{
					overlaysItem.ToolTipText			= "Monitor overlays";
				}


				if ((contextMenuMode & CONTEXT_MENU_MODE_TEXT_OVERLAY) != 0)
				{
					ToolStripMenuItem textItem			= new ToolStripMenuItem("Text Overlay");

					if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
					{
						textItem.ToolTipText			= "Monitor text overlays";
					}

					foreach (TextOverlayHandler.StampingContentType stampingContent in Enum.GetValues(typeof(TextOverlayHandler.StampingContentType)))
					{
						// The content value 0 gets no submenu.
						if ((int)stampingContent != 0)
						{
							// The current mode per content comes from "stamping/<content in
							// lowercase>/mode".
							TextOverlayHandler.StampingModeType actualMode	= (TextOverlayHandler.StampingModeType)Config.GetInt32(string.Format("stamping/{0}/mode", stampingContent.ToString().ToLower()), 0);
							string contentName								= GetReadableName(stampingContent.ToString());

							// Each content type gets its own submenu with one entry per stamping
							// mode.
							ToolStripMenuItem overlayItem					= new ToolStripMenuItem(contentName);

							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								overlayItem.ToolTipText						= string.Format("Monitor text overlay option {0}", contentName.ToLower());
							}

							// Every mode value is offered for every content type.
							foreach (TextOverlayHandler.StampingModeType modeType in Enum.GetValues(typeof(TextOverlayHandler.StampingModeType)))
							{
								string modeName								= GetReadableName(modeType.ToString());
								ToolStripMenuItem overlayModeItem			= new ToolStripMenuItem(modeName);

								// The current mode is checked and has no handler, so clicking it
								// sends nothing.
								if (modeType == actualMode)
								{
									if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
									{
										overlayModeItem.ToolTipText			= string.Format("Current monitor text overlay position is {0}", modeName.ToLower());
									}

									overlayModeItem.Checked					= true;
								}
								else
								{
									if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
									{
										overlayModeItem.ToolTipText			= string.Format("Change monitor text overlay position to {0}", modeName.ToLower());
									}

									// The tag pairs content and mode so TextOverlay_Click can
									// choose the request by content.
									overlayModeItem.Tag						= new Tuple<TextOverlayHandler.StampingContentType, TextOverlayHandler.StampingModeType>(stampingContent, modeType);
									overlayModeItem.Click					+= new EventHandler(this.TextOverlay_Click);
								}

								overlayItem.DropDownItems.Add(overlayModeItem);
							}

							textItem.DropDownItems.Add(overlayItem);
						}
					}

					overlaysItem.DropDownItems.Add(textItem);
				}


				if ((contextMenuMode & CONTEXT_MENU_MODE_VCAPLUGIN_OVERLAY) != 0)
				{
					ToolStripMenuItem metaItem			= new ToolStripMenuItem("Metadata Overlay");

					if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
					{
						metaItem.ToolTipText			= "Video analytics metadata overlay";
					}

					// The current metadata mask is read once and compared against 0, the library
					// default and individual bits.
					uint actualMetaMode					= Config.GetUInt32("metadataOverlayMode", 0u);

					ToolStripMenuItem offItem			= new ToolStripMenuItem("Off");

					if (actualMetaMode == 0)
					{
						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							offItem.ToolTipText			= "Video analytics metadata overlay is off";
						}

						offItem.Checked					= true;
					}
					else
					{
						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							offItem.ToolTipText			= "Turn off video analytics metadata overlay";
						}

						// The metadata mode is a bit mask. Off sends 0, Default sends the library
						// default mask, and Custom is checked for any other non-zero value.
						offItem.Tag						= 0;
						offItem.Click					+= new EventHandler(this.MetadataOverlay_Click);
					}

					metaItem.DropDownItems.Add(offItem);


					// Default is checked only on an exact match with
					// MitaLiaDisplay.DefaultMetadataOverlayMode.
					ToolStripMenuItem defaultItem		= new ToolStripMenuItem("Default");

					if (actualMetaMode == MitaLiaDisplay.DefaultMetadataOverlayMode)
					{
						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							defaultItem.ToolTipText		= "Video analytics metadata overlay is in default mode";
						}

						defaultItem.Checked				= true;
					}
					else
					{
						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							defaultItem.ToolTipText		= "Switch to video analytics metadata overlay default mode";
						}

						// The tag is the library default mask; MetadataOverlay_Click parses any
						// tag back through ToString.
						defaultItem.Tag					= MitaLiaDisplay.DefaultMetadataOverlayMode;
						defaultItem.Click				+= new EventHandler(this.MetadataOverlay_Click);
					}

					metaItem.DropDownItems.Add(defaultItem);


					ToolStripMenuItem customItem		= new ToolStripMenuItem("Custom");

					// Custom is checked for every non-zero mask other than the default, and it
					// itself has no handler.
					if ((actualMetaMode != 0) && (actualMetaMode != MitaLiaDisplay.DefaultMetadataOverlayMode))
					{
						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							customItem.ToolTipText		= "Video analytics metadata overlay is in custom mode";
						}

						customItem.Checked				= true;
					}
					else
					{
						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							customItem.ToolTipText		= "Video analytics metadata overlay custom options";
						}
					}

					foreach (VcaPluginDisplayMode metaModeType in Enum.GetValues(typeof(VcaPluginDisplayMode)))
					{
						// Only bits inside the library filter are offered, minus the VCD mode.
						// Each click toggles one bit of the current mask. For example, a current
						// mask of 0x5 with option 0x2 sends 0x7.
						if (((uint)metaModeType & MitaLiaDisplay.MetadataOverlayModeFilter) != 0 && metaModeType != VcaPluginDisplayMode.VcaDisplayModeVCD)
						{
							// A member named like "VcaDisplayModeShowXyz" loses both prefixes and
							// is then split at capitals.
							string metaModeName				= GetReadableName(metaModeType.ToString().Replace("VcaDisplayMode", "").Replace("Show", ""));

							ToolStripMenuItem metaModeItem	= new ToolStripMenuItem(metaModeName);

							if (((uint)metaModeType & actualMetaMode) == 0)
							{
								if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
								{
									metaModeItem.ToolTipText	= string.Format("Activate video analytics metadata overlay option \"{0}\"", metaModeName.ToLower());
								}

								metaModeItem.Tag					= actualMetaMode | (uint)metaModeType;
							}
							else
							{
								if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
								{
									metaModeItem.ToolTipText	= string.Format("Deactivate video analytics metadata overlay option \"{0}\"", metaModeName.ToLower());
								}

								// A set bit shows as checked, and its tag clears just that bit.
								metaModeItem.Checked				= true;
								metaModeItem.Tag					= actualMetaMode & ~(uint)metaModeType;
							}

							metaModeItem.Click					+= new EventHandler(this.MetadataOverlay_Click);

							customItem.DropDownItems.Add(metaModeItem);
						}
					}

					// The custom submenu is added even when the filter leaves no options in it.
					metaItem.DropDownItems.Add(customItem);
					overlaysItem.DropDownItems.Add(metaItem);
				}


				if ((contextMenuMode & CONTEXT_MENU_MODE_INSIGHTS_OVERLAY) != 0)
				{
					ToolStripMenuItem insightsItem		= new ToolStripMenuItem("Insights Overlay");

					if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
					{
						insightsItem.ToolTipText		= "Insights overlay for detailed streaming, decoding and rendering info";
					}

					// The insights mode is an int bit mask in which 31 means all five low bits.
					int actualInsMode					= Config.GetInt32("insightsOverlayMode", 0);

					ToolStripMenuItem offItem			= null;

					// The off entry is checked at 0; otherwise its label carries "[Restart]" and
					// its tag is 0.
					if (actualInsMode == 0)
					{
						offItem						= new ToolStripMenuItem("Off");

						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							offItem.ToolTipText		= "Insights overlay is off";
						}

						offItem.Checked				= true;
					}
					else
					{
						offItem						= new ToolStripMenuItem("Off [Restart]");

						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							offItem.ToolTipText		= "Turn off insights overlay";
						}

						offItem.Tag					= 0;
						offItem.Click				+= new EventHandler(this.InsightsOverlay_Click);
					}

					insightsItem.DropDownItems.Add(offItem);


					ToolStripMenuItem allItem		= null;

					// 31 is treated as "all insights bits set", that is the five low bits, 0x1F.
					// Values 0 and 31 are excluded from the per-option list below.
					if (actualInsMode == 31)
					{
						allItem						= new ToolStripMenuItem("All");

						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							allItem.ToolTipText		= "All insights overlay options are on";
						}

						allItem.Checked				= true;
					}
					else
					{
						allItem						= new ToolStripMenuItem("All [Restart]");

						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							allItem.ToolTipText		= "Turn on all insights overlay options";
						}

						// Choosing All sends 31.
						allItem.Tag					= 31;
						allItem.Click				+= new EventHandler(this.InsightsOverlay_Click);
					}

					insightsItem.DropDownItems.Add(allItem);


					ToolStripMenuItem customItem	= new ToolStripMenuItem("Custom");

					if ((actualInsMode != 0) && (actualInsMode != 31))
					{
						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							customItem.ToolTipText		= "Insights overlay is in custom mode";
						}

						customItem.Checked				= true;
					}
					else
					{
						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							customItem.ToolTipText		= "Insights overlay custom options";
						}
					}

					foreach (EvleDex.InsightsOverlayModeEnum modeType in Enum.GetValues(typeof(EvleDex.InsightsOverlayModeEnum)))
					{
						if ((int)modeType != 0 && (int)modeType != 31)
						{
							// The "iomeRender" fragment is removed from the enum name to form a
							// shorter label.
							string optionName			= GetReadableName(modeType.ToString().Replace("iomeRender", ""));

							// Each option's label always carries "[Restart]", whichever way it
							// toggles.
							ToolStripMenuItem optionItem	= new ToolStripMenuItem(optionName + " [Restart]");

							// For current mode 5 and option 2, 5 & 2 is 0, so the option shows as
							// inactive and its tag sets the bit.
							if (((int)modeType & actualInsMode) == 0)
							{
								if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
								{
									optionItem.ToolTipText		= string.Format("Activate insights overlay option \"{0}\"", optionName.ToLower());
								}

								// The clicked item's tag holds the whole new mask, not a delta.
								// For example, a current value of 5 with option 2 sends 7, and the
								// deactivate path clears the bit.
								optionItem.Tag					= actualInsMode | (int)modeType;
							}
							else
							{
								if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
								{
									optionItem.ToolTipText	= string.Format("Deactivate insights overlay option \"{0}\"", optionName.ToLower());
								}

								optionItem.Checked				= true;
								optionItem.Tag					= actualInsMode & ~((int)modeType);
							}

							optionItem.Click					+= new EventHandler(this.InsightsOverlay_Click);

							customItem.DropDownItems.Add(optionItem);
						}
					}

					insightsItem.DropDownItems.Add(customItem);
					overlaysItem.DropDownItems.Add(insightsItem);
				}

	            // The overlays entry is attached only if the text, metadata or insights bit added
	            // a child.
	            if (overlaysItem.DropDownItems.Count > 0)
	            {
					globalConfigurationItem.DropDownItems.Add(overlaysItem);
				}


				if ((contextMenuMode & CONTEXT_MENU_MODE_ZOOM) != 0)
				{
					{
						// The two entries below are mirror images: whichever matches the current
						// state is checked and has no handler.
						ToolStripMenuItem mouseBasedItem		= new ToolStripMenuItem("Mouse-based PTZ");

						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							mouseBasedItem.ToolTipText			= "Mouse-based pan-tilt-zoom control with left mouse button and mouse wheel.\nFor PTZ-capable cameras, PTZ speed commands will be send to the camera's motor controller.\nFor Bosch/MIVOTRA panoramic cameras, the dewarping zoom will be controlled.\nFor static cameras, the digital zoom settings will be controlled.";
						}

						// Mouse-based PTZ is on for any non-zero "inWinPTZMode" value.
						bool isInWindowsPTZMode				= Config.GetInt32("inWinPTZMode", 0) != 0;

						ToolStripMenuItem offItem			= null;

						// Any non-zero "inWinPTZMode" counts as on.
						if (isInWindowsPTZMode)
						{
							offItem							= new ToolStripMenuItem("Off [Restart]");

							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								offItem.ToolTipText			= "Disable mouse-based PTZ control";
							}

							// Switching off sends 0 through MouseBasedPTZ_Click.
							offItem.Tag						= 0;
							offItem.Click					+= new EventHandler(this.MouseBasedPTZ_Click);
						}
						else
						{
							offItem							= new ToolStripMenuItem("Off");

							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								offItem.ToolTipText			= "Mouse-based PTZ control is disabled";
							}

							offItem.Checked					= true;
						}

						mouseBasedItem.DropDownItems.Add(offItem);


						ToolStripMenuItem onItem			= null;

						if (isInWindowsPTZMode)
						{
							onItem							= new ToolStripMenuItem("On");

							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								onItem.ToolTipText			= "Mouse-based PTZ control is enabled";
							}

							onItem.Checked					= true;
						}
						else
						{
							onItem							= new ToolStripMenuItem("On [Restart]");

							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								onItem.ToolTipText			= "Enable mouse-based PTZ control";
							}

							// Switching on sends 1, whatever non-zero value was stored before.
							onItem.Tag						= 1;
							onItem.Click					+= new EventHandler(this.MouseBasedPTZ_Click);
						}

						mouseBasedItem.DropDownItems.Add(onItem);

						globalConfigurationItem.DropDownItems.Add(mouseBasedItem);
					}
				}


				if ((contextMenuMode & CONTEXT_MENU_MODE_DIGITALZOOM_PERSISTENCE) != 0)
				{
					{
						ToolStripMenuItem digitalZoomPersistenceItem				= new ToolStripMenuItem("Digital Zoom Persistence Mode");

						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							digitalZoomPersistenceItem.ToolTipText					= "Options for digital zoom persistence in configuration";
						}

						// An unset value is read as 0 and cast to the enum.
						DigitalZoomPersistenceMode actualMode			= (DigitalZoomPersistenceMode)Config.GetInt32("digitalZoomPersistenceMode", 0);

						foreach (DigitalZoomPersistenceMode persMode in Enum.GetValues(typeof(DigitalZoomPersistenceMode)))
						{
							string modeName								= GetReadableName(persMode.ToString());
							modeName.Replace(" And ", " and ");

							ToolStripMenuItem persModeItem				= new ToolStripMenuItem(modeName);

							if (persMode == actualMode)
							{
								if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
								{
									// The Ignore mode has its own tooltip wording, both when
									// current and when offered.
									if (persMode == DigitalZoomPersistenceMode.Ignore)
									{
										persModeItem.ToolTipText	= "Digital zoom settings are not persisted in configuration";
									}
									else
									{
										persModeItem.ToolTipText	= string.Format("Digital zoom settings are persisted in configuration {0}", modeName.ToLower());
									}
								}

								persModeItem.Checked				= true;
							}
							else
							{
								if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
								{
									if (persMode == DigitalZoomPersistenceMode.Ignore)
									{
										persModeItem.ToolTipText	= "Disable digital zoom settings persistence in configuration";
									}
									else
									{
										persModeItem.ToolTipText	= string.Format("Enable digital zoom settings persistence in configuration {0}", modeName.ToLower());
									}
								}

								// The tag is the integer value of the mode, sent as one octet by
								// DigitalZoomPersistenceMode_Click.
								persModeItem.Tag					= (int)persMode;
								persModeItem.Click					+= new EventHandler(this.DigitalZoomPersistenceMode_Click);
							}

							digitalZoomPersistenceItem.DropDownItems.Add(persModeItem);
						}

						globalConfigurationItem.DropDownItems.Add(digitalZoomPersistenceItem);
					}
				}


				if ((contextMenuMode & CONTEXT_MENU_MODE_ASPECT_RATIO) != 0)
				{
					{
						ToolStripMenuItem aspectRatioItem			= new ToolStripMenuItem("Monitor Aspect Ratio");

						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							aspectRatioItem.ToolTipText				= "Logical monitor aspect ratio";
						}

						// The stored aspect ratio type picks the checked entry; a stored value
						// outside 0 to 3 leaves all four unchecked.
						int actualMode							= Config.GetInt32("cameoAspectRatio", 0);

						// Aspect ratio types 0 to 3 are offered, and the labels come from
						// GetMonitorAspectRatioInfo.
						for (int aspectRatioType = 0; aspectRatioType <= 3; ++aspectRatioType)
						{
							// Labels come from GetMonitorAspectRatioInfo, for example type 1 gives
							// "16:9".
							string modeName						= GetMonitorAspectRatioInfo(aspectRatioType);
							ToolStripMenuItem aspectItem		= null;

							if (aspectRatioType == actualMode)
							{
								aspectItem						= new ToolStripMenuItem(modeName);

								if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
								{
									aspectItem.ToolTipText		= string.Format("Logical monitor aspect ratio is {0}", modeName);
								}

								aspectItem.Checked				= true;
							}
							else
							{
								aspectItem						= new ToolStripMenuItem(modeName + " [Restart]");

								if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
								{
									aspectItem.ToolTipText		= string.Format("Set logical monitor aspect ratio to {0}", modeName);
								}

								// The type number is the tag, sent as one octet by
								// MonitorAspectRatio_Click.
								aspectItem.Tag					= aspectRatioType;
								aspectItem.Click				+= new EventHandler(this.MonitorAspectRatio_Click);
							}

							aspectRatioItem.DropDownItems.Add(aspectItem);
						}

						globalConfigurationItem.DropDownItems.Add(aspectRatioItem);


						ToolStripMenuItem scaleItem			= new ToolStripMenuItem("Video Scaling");

						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							scaleItem.ToolTipText			= "Video scaling to logical monitor size";
						}

						// A "videoZoomMode" of 0 means keep the aspect ratio. Any other value
						// means stretch.
						bool isKeepAspectRatio				= Config.GetInt32("videoZoomMode", 0) == 0;

						ToolStripMenuItem keepAspectRatioItem	= null;

						if (isKeepAspectRatio)
						{
							keepAspectRatioItem					= new ToolStripMenuItem("Keep Video Aspect Ratio");

							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								keepAspectRatioItem.ToolTipText	= "Video aspect ratio remains unchanged when scaling to logical monitor size";
							}

							keepAspectRatioItem.Checked			= true;
						}
						else
						{
							keepAspectRatioItem					= new ToolStripMenuItem("Keep Video Aspect Ratio [Restart]");

							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								keepAspectRatioItem.ToolTipText	= "Keep video aspect ratio when scaling to logical monitor size";
							}

							// Keeping the aspect ratio sends 0 to VideoScaling_Click.
							keepAspectRatioItem.Tag				= 0;
							keepAspectRatioItem.Click			+= new EventHandler(this.VideoScaling_Click);
						}

						scaleItem.DropDownItems.Add(keepAspectRatioItem);


						ToolStripMenuItem stretchToSizeItem		= null;

						if (isKeepAspectRatio)
						{
							stretchToSizeItem					= new ToolStripMenuItem("Stretch to Monitor Size [Restart]");

							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								stretchToSizeItem.ToolTipText	= "Video is scaled and stretched to logical monitor size";
							}

							// Stretching sends 1 to VideoScaling_Click.
							stretchToSizeItem.Tag				= 1;
							stretchToSizeItem.Click				+= new EventHandler(this.VideoScaling_Click);
						}
						else
						{
							stretchToSizeItem					= new ToolStripMenuItem("Stretch to Monitor Size");

							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								stretchToSizeItem.ToolTipText	= "Scale and stretch video to logical monitor size";
							}

							stretchToSizeItem.Checked			= true;
						}

						scaleItem.DropDownItems.Add(stretchToSizeItem);

						globalConfigurationItem.DropDownItems.Add(scaleItem);
					}
				}


				if ((contextMenuMode & CONTEXT_MENU_MODE_RENDERING) != 0)
				{
					{
						ToolStripMenuItem renderingModeItem			= new ToolStripMenuItem("Rendering Mode");

						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							renderingModeItem.ToolTipText				= "Video rendering preferences\nDisclaimer: This setting may have an impact on the number of video streams\nthat can still be processed in parallel in real-time";
						}

						// An unset "renderingMode" is read as 0 and cast to RenderingModeType.
						RenderingModeType actualMode			= (RenderingModeType)Config.GetInt32("renderingMode", 0);

						foreach (RenderingModeType rendMode in Enum.GetValues(typeof(RenderingModeType)))
						{
							string modeName							= GetReadableName(rendMode.ToString());

							ToolStripMenuItem rendModeItem			= null;

							if (rendMode == actualMode)
							{
								rendModeItem						= new ToolStripMenuItem(modeName);

								if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
								{
									// Each known rendering mode has its own tooltip text; any
									// other enum member gets none.
									if (rendMode == RenderingModeType.Default)
									{
										rendModeItem.ToolTipText	= "The video rendering preference is in \"default\" mode,\nthe video display refresh rate may be lower than the video stream frame rate";
									}
									else if (rendMode == RenderingModeType.Essential)
									{
										rendModeItem.ToolTipText	= "The video rendering preference is in \"essential\" mode,\nthe video display refresh rate is limited to 15fps";
									}
									else if (rendMode == RenderingModeType.Fluent)
									{
										rendModeItem.ToolTipText	= "The video rendering preference is in \"fluent\" mode,\nthe video display refresh rate is limited to 30fps";
									}
									else if (rendMode == RenderingModeType.Best)
									{
										rendModeItem.ToolTipText	= "The video rendering preference is in \"best\" mode,\nthe video display refresh rate is not limited";
									}
								}

								rendModeItem.Checked				= true;
							}
							else
							{
								rendModeItem						= new ToolStripMenuItem(modeName + " [Restart]");

								if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
								{
									if (rendMode == RenderingModeType.Default)
									{
										rendModeItem.ToolTipText	= "Set the video rendering preference to \"default\" mode,\nthe video display refresh rate may then be lower than the video stream frame rate";
									}
									else if (rendMode == RenderingModeType.Essential)
									{
										rendModeItem.ToolTipText	= "Set the video rendering preference to \"essential\" mode,\nthe video display refresh rate shall limited to 15fps";
									}
									else if (rendMode == RenderingModeType.Fluent)
									{
										rendModeItem.ToolTipText	= "Set the video rendering preference to \"fluent\" mode,\nthe video display refresh rate shall limited to 30fps";
									}
									else if (rendMode == RenderingModeType.Best)
									{
										rendModeItem.ToolTipText	= "Set the video rendering preference to \"best\" mode,\nthe video display refresh rate shall not limited";
									}
								}

								// The tag is the integer rendering mode sent by
								// RenderingMode_Click.
								rendModeItem.Tag					= (int)rendMode;
								rendModeItem.Click					+= new EventHandler(this.RenderingMode_Click);
							}

							renderingModeItem.DropDownItems.Add(rendModeItem);
						}

						globalConfigurationItem.DropDownItems.Add(renderingModeItem);


						// Automatic resolution shares the rendering bit and is offered only on the
						// embedded device.
						if (MonitorWallCarrier.IsEmbeddedDevice)
						{
							ToolStripMenuItem changingItem		= new ToolStripMenuItem("Automatic Screen Resolution");

							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								changingItem.ToolTipText		= "Automatic screen resolution and refresh rate selection options";
							}

							// Defaults to 1 when unset. The Undefined value is never offered.
							AutomaticVideoResolutionMode actualVResMode	= (AutomaticVideoResolutionMode)Config.GetInt32("automaticDisplayResolutionChange", 1);

							foreach (AutomaticVideoResolutionMode vResMode in Enum.GetValues(typeof(AutomaticVideoResolutionMode)))
							{
								// Undefined is skipped, so it can never be selected from the menu.
								if (vResMode != AutomaticVideoResolutionMode.Undefined)
								{
									string modeName					= GetReadableName(vResMode.ToString());

									ToolStripMenuItem resModeItem	= null;

									if (vResMode == actualVResMode)
									{
										resModeItem					= new ToolStripMenuItem(modeName);

										if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
										{
											resModeItem.ToolTipText	= string.Format("Automatic screen resolution and refresh rate selection mode is \"{0}\"", modeName.ToLower());
										}

										resModeItem.Checked			= true;
									}
									else
									{
										resModeItem					= new ToolStripMenuItem(modeName + " [Restart]");

										if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
										{
											resModeItem.ToolTipText	= string.Format("Set automatic screen resolution and refresh rate selection mode to \"{0}\"", modeName.ToLower());
										}

										// The tag is the mode number, sent as one octet by
										// AutomaticScreenResolutionChange_Click.
										resModeItem.Tag				= (int)vResMode;
										resModeItem.Click			+= new EventHandler(this.AutomaticScreenResolutionChange_Click);
									}

									changingItem.DropDownItems.Add(resModeItem);
								}
							}

							globalConfigurationItem.DropDownItems.Add(changingItem);
						}
					}
				}


				if ((contextMenuMode & CONTEXT_MENU_MODE_SCREEN_ASSIGNMENT) != 0)
				{
					{
						ToolStripMenuItem assignmentModeItem		= new ToolStripMenuItem("Screen Assignment Mode");

						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							assignmentModeItem.ToolTipText			= "Screen-to-display assignment mode";
						}

						// Assignment modes are offered only with at least two displays.
						if (displaysByLine.Count > 1)
						{
							// An unset "lineToScreenAssignmentMode" is read as 0.
							Display.LineToScreenAssignmentMode actualMode	= (Display.LineToScreenAssignmentMode)Config.GetUInt32("lineToScreenAssignmentMode", 0u);

							foreach (Display.LineToScreenAssignmentMode assMode in Enum.GetValues(typeof(Display.LineToScreenAssignmentMode)))
							{
								string modeName				= GetReadableName(assMode.ToString());

								ToolStripMenuItem assModeItem	= null;

								if (assMode == actualMode)
								{
									assModeItem					= new ToolStripMenuItem(modeName);

									if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
									{
										assModeItem.ToolTipText	= string.Format("Screen-to-display assignment occurs {0}", modeName.ToLower());
									}

									assModeItem.Checked			= true;
								}
								else
								{
									bool isPossible				= true;

									// Mode values above 0 assign screens by monitor identity
									// tokens. Such a mode is offered only when every line up to
									// the token count has a non-empty token and all tokens are
									// distinct. For example, two monitors of the same model would
									// make "by model" impossible.
									if ((int)assMode > 0)
							        {
										string order;

										// Any positive mode other than instance id and model falls
										// back to the serial number token order.
										if (assMode == Display.LineToScreenAssignmentMode.ByMonitorInstanceID)
										{
											order		= "MonitorInstanceIdOrder";
										}
										else if (assMode == Display.LineToScreenAssignmentMode.ByMonitorModel)
										{
											order		= "MonitorModelOrder";
										}
										else
										{
											order		= "MonitorSerialNumberOrder";
										}

										// The token order is indexed by line id minus one.
										var identOrder	= Display.GetMonitorTokenOrder(order);
										var used		= new Dictionary<string, bool>();

										foreach (int lineIdX in displaysByLine.Keys)
										{
											// Lines above the length of the token list are skipped
											// and add no token.
											if (lineIdX <= identOrder.Length)
											{
												string token	= identOrder [lineIdX - 1];

												if (token != "")
												{
													// Using the token as a dictionary key collapses
													// duplicates, so equal tokens count once.
													used [token] = true;
												}
											}
										}

										// With three displays and tokens "A", "A", "B" the count
										// is 2, not 3, and the mode is shown disabled.
										isPossible	= used.Count == displaysByLine.Count;
									}

									if (isPossible)
									{
										assModeItem					= new ToolStripMenuItem(modeName + " [Restart]");

										if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
										{
											assModeItem.ToolTipText	= string.Format("Screen-to-display assignment shall occur {0}", modeName.ToLower());
										}

										// The mode value is sent as an int by
										// LineToScreenAssignmentMode_Click.
										assModeItem.Tag				= (int)assMode;
										assModeItem.Click			+= new EventHandler(this.LineToScreenAssignmentMode_Click);
									}
									else
									{
										assModeItem					= new ToolStripMenuItem(modeName);

										if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
										{
											assModeItem.ToolTipText	= string.Format("Screen-to-display assignment {0} is not possible due to disambiguities", modeName.ToLower());
										}

										assModeItem.Enabled			= false;
									}
								}

								assignmentModeItem.DropDownItems.Add(assModeItem);
							}
						}
						else
						{
							// With fewer than two displays the assignment submenu is present but
							// disabled.
							assignmentModeItem.Enabled = false;
						}

						globalConfigurationItem.DropDownItems.Add(assignmentModeItem);
					}
				}


				if ((contextMenuMode & CONTEXT_MENU_MODE_HARDWARE_DECODING) != 0)
				{
					// GPU decoding options are offered only in stand-alone mode and only when at
					// least one codec has hardware instances.
					if (MonitorWallCarrier.IsStandAlone)
					{
						// A maximum of 0, also the default for an unset key, means the codec has
						// no hardware instances.
						int maxH264		= Config.GetInt32("maxInstancesHwDecodingH264", 0);
						int maxH265		= Config.GetInt32("maxInstancesHwDecodingH265", 0);
						int maxH26x		= Config.GetInt32("maxInstancesHwDecodingH26x", 0);

						// An override of -1 means no override is set, 0 means the codec is
						// disabled, and a positive value is an instance limit.
						int overrideH264	= Config.GetInt32("maxInstancesHwDecodingH264Override", -1);
						int overrideH265	= Config.GetInt32("maxInstancesHwDecodingH265Override", -1);
						int overrideH26x	= Config.GetInt32("maxInstancesHwDecodingH26xOverride", -1);

						ToolStripMenuItem hwDecItem		= new ToolStripMenuItem("GPU Decoding");

						if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
						{
							hwDecItem.ToolTipText		= "GPU decoding override options\nDisclaimer: These settings may have an impact on the number of video streams\nthat can still be processed in parallel in real-time";
						}

						// The codec and instance submenus exist only when H.264 or H.265 has
						// instances; otherwise GPU Decoding is disabled.
						if (maxH264 > 0 || maxH265 > 0)
						{
							ToolStripMenuItem hwDecCodecsItem		= new ToolStripMenuItem("Codecs");

							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								hwDecCodecsItem.ToolTipText		= "Video codec support";
							}

							ToolStripMenuItem hwDec264Item			= null;

							if (maxH264 == 0)
							{
								hwDec264Item						= new ToolStripMenuItem("H.264");

								if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
								{
									hwDec264Item.ToolTipText		= "Hardware acceleration for H.264 video streams not available";
								}

								hwDec264Item.Enabled				= false;
							}
							else
							{
								hwDec264Item						= new ToolStripMenuItem("H.264 [Restart]");

								// Both -1 and any positive override count as enabled, so the H.264
								// entry is checked for either.
								if (overrideH264 != 0)
								{
									if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
									{
										hwDec264Item.ToolTipText	= "Disable hardware acceleration for H.264 video streams";
									}

									hwDec264Item.Checked			= true;
									// Each tag is the full (H.264, H.265) override pair to send.
									// Toggling one codec keeps the other codec's current override.
									hwDec264Item.Tag				= new Tuple<int, int>(0, overrideH265);
								}
								else
								{
									if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
									{
										hwDec264Item.ToolTipText	= "Enable hardware acceleration for H.264 video streams";
									}

									// Enabling H.264 sends -1 for it, clearing its override, and
									// keeps the current H.265 override.
									hwDec264Item.Tag				= new Tuple<int, int>(-1, overrideH265);
								}

								hwDec264Item.Click					+= new EventHandler(this.GpuDecoding_Click);
							}

							hwDecCodecsItem.DropDownItems.Add(hwDec264Item);


							ToolStripMenuItem hwDec265Item			= null;

							if (maxH265 == 0)
							{
								hwDec265Item						= new ToolStripMenuItem("H.265");

								if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
								{
									hwDec265Item.ToolTipText		= "Hardware acceleration for H.265 video streams not available";
								}

								hwDec265Item.Enabled				= false;
							}
							else
							{
								hwDec265Item						= new ToolStripMenuItem("H.265 [Restart]");

								if (overrideH265 != 0)
								{
									if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
									{
										hwDec265Item.ToolTipText	= "Disable hardware acceleration for H.265 video streams";
									}

									hwDec265Item.Checked			= true;
									// Disabling H.265 sends 0 for it and keeps the current H.264
									// override.
									hwDec265Item.Tag				= new Tuple<int, int>(overrideH264, 0);
								}
								else
								{
									if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
									{
										hwDec265Item.ToolTipText	= "Enable hardware acceleration for H.265 video streams";
									}

									// Enabling H.265 clears its override to -1 while H.264 keeps
									// its current value.
									hwDec265Item.Tag				= new Tuple<int, int>(overrideH264, -1);
								}

								hwDec265Item.Click					+= new EventHandler(this.GpuDecoding_Click);
							}

							hwDecCodecsItem.DropDownItems.Add(hwDec265Item);

							hwDecItem.DropDownItems.Add(hwDecCodecsItem);


							ToolStripMenuItem hwDecTotalItem		= new ToolStripMenuItem("Max Instances");

							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								hwDecTotalItem.ToolTipText		= "Hardware decoder instance limits";
							}

							// The fixed limits 4 and 9 are offered only when the hardware maximum
							// exceeds them. Each codec's override is clamped to the limit,
							// disabled codecs stay at 0, and codecs without hardware instances get
							// -1. For example, with max H.264 of 6 and limit 4 the pair is (4,
							// ...).
							if (maxH26x > 4)
							{
								ToolStripMenuItem hwDecTotal4Item		= null;

								// The 4 entry is checked only when the total override is exactly
								// 4.
								if (overrideH26x == 4)
								{
									hwDecTotal4Item						= new ToolStripMenuItem("4");

									if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
									{
										hwDecTotal4Item.ToolTipText		= "Maximum number of parallel hardware decoder instances is limited to 4";
									}

									hwDecTotal4Item.Checked				= true;
								}
								else
								{
									hwDecTotal4Item						= new ToolStripMenuItem("4 [Restart]");

									if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
									{
										hwDecTotal4Item.ToolTipText		= "Restrict maximum number of parallel hardware decoder instances to 4";
									}

									// A disabled codec stays 0, an available codec is clamped to
									// the limit, and a codec without instances gets -1.
									int override264	=	overrideH264;

									if (overrideH264 == 0)
									{
										override264 = 0;
									}
									else if (maxH264 > 0)
									{
										// With a maximum of 6 and limit 4 this gives 4; with a
										// maximum of 2 it stays 2.
										override264 = Math.Min(maxH264, 4);
									}
									else
									{
										override264 = -1;
									}
									
									int override265 =	overrideH265;
									
									if (overrideH265 == 0)
									{
										override265 = 0;
									}
									else if (maxH265 > 0)
									{
										override265 = Math.Min(maxH265, 4);
									}
									else
									{
										override265 = -1;
									}
									
									// The handler then sends the larger of the two values as the
									// total, or -1 when either is -1.
									hwDecTotal4Item.Tag					= new Tuple<int, int>(override264, override265);
									hwDecTotal4Item.Click				+= new EventHandler(this.GpuDecoding_Click);
								}

								hwDecTotalItem.DropDownItems.Add(hwDecTotal4Item);
							}

							if (maxH26x > 9)
							{
								ToolStripMenuItem hwDecTotal9Item		= null;

								// The 9 entry follows the same rules with the limit 9.
								if (overrideH26x == 9)
								{
									hwDecTotal9Item						= new ToolStripMenuItem("9");

									if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
									{
										hwDecTotal9Item.ToolTipText		= "Maximum number of parallel hardware decoder instances is limited to 9";
									}

									hwDecTotal9Item.Checked				= true;
								}
								else
								{
									hwDecTotal9Item						= new ToolStripMenuItem("9 [Restart]");

									if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
									{
										hwDecTotal9Item.ToolTipText		= "Restrict maximum number of parallel hardware decoder instances to 9";
									}

									int override264	=	overrideH264;
									
									if (overrideH264 == 0)
									{
										override264 = 0;
									}
									else if (maxH264 > 0)
									{
										override264 = Math.Min(maxH264, 9);
									}
									else
									{
										override264 = -1;
									}
									
									int override265	= overrideH265;
										
									if (overrideH265 == 0)
									{
										override265 = 0;
									}
									else if (maxH265 > 0)
									{
										override265 = Math.Min(maxH265, 9);
									}
									else
									{
										override265 = -1;
									}											
									
									// For maxima 12 and 6 with no overrides this tag is (9, 6), so
									// the total sent is 9.
									hwDecTotal9Item.Tag					= new Tuple<int, int>(override264, override265);
									hwDecTotal9Item.Click				+= new EventHandler(this.GpuDecoding_Click);
								}

								hwDecTotalItem.DropDownItems.Add(hwDecTotal9Item);
							}

							ToolStripMenuItem hwDecTotalMaxItem		= null;

							// The maximum entry is checked when there is no total override or when
							// the override equals the maximum. Selecting it resets every enabled
							// codec to -1.
							if (overrideH26x < 0 || overrideH26x == maxH26x)
							{
								// The maximum entry shows the reported maximum itself as its
								// label.
								hwDecTotalMaxItem					= new ToolStripMenuItem(maxH26x.ToString());

								if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
								{
									hwDecTotalMaxItem.ToolTipText	= string.Format("Maximum number of parallel hardware decoder instances is limited to {0}", maxH26x);
								}

								hwDecTotalMaxItem.Checked			= true;
							}
							else
							{
								hwDecTotalMaxItem					= new ToolStripMenuItem(maxH26x.ToString() + " [Restart]");

								if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
								{
									hwDecTotalMaxItem.ToolTipText	= string.Format("Restrict maximum number of parallel hardware decoder instances to {0}", maxH26x);
								}

								// Selecting the maximum removes every override except a disabled
								// codec's 0.
								int override264	=	overrideH264;
									
								if (overrideH264 == 0)
								{
									override264 = 0;
								}
								else
								{
									override264 = -1;
								}
									
								int override265	=	overrideH265;
									
								if (overrideH265 == 0)
								{
									override265 = 0;
								}
								else
								{
									override265 = -1;
								}
								
								// For overrides (4, 0) this tag is (-1, 0), so the handler sends
								// -1 as the total.
								hwDecTotalMaxItem.Tag					= new Tuple<int, int>(override264, override265);
								hwDecTotalMaxItem.Click					+= new EventHandler(this.GpuDecoding_Click);
							}

							hwDecTotalItem.DropDownItems.Add(hwDecTotalMaxItem);

							hwDecItem.DropDownItems.Add(hwDecTotalItem);
						}
						else
						{
							// Without hardware instances for either codec the GPU Decoding entry
							// is shown disabled.
							hwDecItem.Enabled						= false;
						}

						globalConfigurationItem.DropDownItems.Add(hwDecItem);
					}
				}


				// The global configuration entry is attached only when at least one of its groups
				// produced a child.
				if (globalConfigurationItem.DropDownItems.Count > 0)
				{
			        if (allScreensItem.DropDownItems.Count > 0)
			        {
			            allScreensItem.DropDownItems.Add(new ToolStripSeparator());
			        }

					allScreensItem.DropDownItems.Add(globalConfigurationItem);
				}


	            // All Screens always has the info entries, so this disable branch applies only if
	            // those change.
	            if (allScreensItem.DropDownItems.Count == 0)
	            {
					allScreensItem.Enabled							= false;
	            }

				contextMenu.Items.Add(allScreensItem);


				// The context menu options entry is built whatever the mask is, so it stays
				// reachable with every group turned off.
				ToolStripMenuItem recoverItem						= new ToolStripMenuItem("Context Menu Options");

				if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
				{
					recoverItem.ToolTipText							= "Context menu customization";
				}


				// Turning the menu off stores 0. After that no menu can appear to undo it.
				ToolStripMenuItem menuOffItem							= new ToolStripMenuItem("Off");

				if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
				{
					menuOffItem.ToolTipText							= "Disable context menu\nAttention: Context menu can only be enabled again\nwith the according RCP+ command";
				}

				// The tag is an unsigned 0, which ContextMenuOption_Click stores as the new mask.
				menuOffItem.Tag										= 0U;
				menuOffItem.Click										+= new EventHandler(this.ContextMenuOption_Click);

				recoverItem.DropDownItems.Add(menuOffItem);

				
				// Operations stores 0x0000FFFF, which drops every configuration bit, the tooltip
				// bit and the upper half entirely.
				ToolStripMenuItem operationsItem					= new ToolStripMenuItem("Operations");

				// Operations and All are checked only on an exact mask match. Any other non-zero
				// value counts as Custom.
				if (contextMenuMode == CONTEXT_MENU_MODE_OPERATIONS)
				{
					if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
					{
						operationsItem.ToolTipText						= "All live operation context menu options are enabled";
					}

					operationsItem.Checked							= true;
				}
				else
				{
					if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
					{
						operationsItem.ToolTipText						= "Enable all live operation context menu options\nAttention: This disables all context menu configuration options\nContext menu configuration options can only be enabled again\nwith the according RCP+ command";
					}

					// Selecting Operations writes the whole mask, not a single toggled bit.
					operationsItem.Tag								= CONTEXT_MENU_MODE_OPERATIONS;
					operationsItem.Click							+= new EventHandler(this.ContextMenuOption_Click);
				}

				recoverItem.DropDownItems.Add(operationsItem);


				ToolStripMenuItem menuAllItem							= new ToolStripMenuItem("All");

				// All is checked only when every one of the 32 bits is set.
				if (contextMenuMode == CONTEXT_MENU_MODE_SUPPORT)
				{
					if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
					{
						menuAllItem.ToolTipText						= "All live operation and configuration context menu options are enabled";
					}

					menuAllItem.Checked								= true;
				}
				else
				{
					if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
					{
						menuAllItem.ToolTipText						= "Enable all live operation and configuration context menu options";
					}

					menuAllItem.Tag									= CONTEXT_MENU_MODE_SUPPORT;
					menuAllItem.Click									+= new EventHandler(this.ContextMenuOption_Click);
				}

				recoverItem.DropDownItems.Add(menuAllItem);


				ToolStripMenuItem menuCustomItem						= new ToolStripMenuItem("Custom");

				// Custom is checked for every value other than 0, the operations mask and all
				// bits.
				if ((contextMenuMode != 0) && (contextMenuMode != CONTEXT_MENU_MODE_OPERATIONS) && (contextMenuMode != CONTEXT_MENU_MODE_SUPPORT))
				{
					if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
					{
						menuCustomItem.ToolTipText						= "Context menu options are customized";
					}

					menuCustomItem.Checked								= true;
				}
				else
				{
					if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
					{
						menuCustomItem.ToolTipText						= "Context menu custom options";
					}
				}

				// The operations submenu lists the single flags within the operations mask.
				ToolStripMenuItem customOperationsItem						= new ToolStripMenuItem("Operations");

				if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
				{
					customOperationsItem.ToolTipText							= "Context menu custom options for live operations";
				}

				// The option names come from the ContextMenuOption enum and are split at capitals
				// for the labels.
				foreach (ContextMenuOption item in Enum.GetValues(typeof(ContextMenuOption)))
				{
					// Lists the single-bit options inside the operations mask. Each tag holds the
					// complete new contextMenuMode with that bit toggled.
					if (item != ContextMenuOption.MaskOperations && item != ContextMenuOption.MaskAll && (item & ContextMenuOption.MaskOperations) != 0)
					{
						string modeName								= GetReadableName(item.ToString());

						ToolStripMenuItem modeItem					= new ToolStripMenuItem(modeName);

						// An option whose bit is clear shows unchecked and its tag sets that bit.
						if (((uint)item & contextMenuMode) == 0)
						{
							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								modeItem.ToolTipText				= string.Format("Enable context menu option {0}", modeName.ToLower());
							}

							// For mask 0x0F and option 0x10 the tag is 0x1F.
							modeItem.Tag							= contextMenuMode | (uint)item;
						}
						else
						{
							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								modeItem.ToolTipText				= string.Format("Disable context menu option {0}", modeName.ToLower());
							}

							modeItem.Checked						= true;
							modeItem.Tag							= contextMenuMode & ~(uint)item;
						}

						modeItem.Click								+= new EventHandler(this.ContextMenuOption_Click);

						customOperationsItem.DropDownItems.Add(modeItem);
					}
				}

				if (customOperationsItem.DropDownItems.Count > 0)
				{
					menuCustomItem.DropDownItems.Add(customOperationsItem);
				}



				// The configurations submenu repeats the toggle logic for options within the
				// configuration mask.
				ToolStripMenuItem customConfigurationsItem										= new ToolStripMenuItem("Configurations");

				if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
				{
					customConfigurationsItem.ToolTipText											= "Context menu custom options for configurations\nAttention: Certain changes here can only be reverted again\nwith the according RCP+ command";
				}

				foreach (ContextMenuOption item in Enum.GetValues(typeof(ContextMenuOption)))
				{
					// The two mask members are excluded, so only single options are listed.
					if (item != ContextMenuOption.MaskConfiguration && item != ContextMenuOption.MaskAll && (item & ContextMenuOption.MaskConfiguration) != 0)
					{
						string modeName								= GetReadableName(item.ToString());

						ToolStripMenuItem modeItem					= new ToolStripMenuItem(modeName);

						if (((uint)item & contextMenuMode) == 0)
						{
							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								modeItem.ToolTipText				= string.Format("Enable context menu option {0}", modeName.ToLower());
							}

							// Each tag is the complete new mask, so clicking stores the whole
							// value at once.
							modeItem.Tag							= contextMenuMode | (uint)item;
						}
						else
						{
							if ((contextMenuMode & CONTEXT_MENU_MODE_TOOL_TIPS) != 0)
							{
								modeItem.ToolTipText				= string.Format("Disable context menu option {0}", modeName.ToLower());
							}

							modeItem.Checked						= true;
							modeItem.Tag							= contextMenuMode & ~(uint)item;
						}

						modeItem.Click								+= new EventHandler(this.ContextMenuOption_Click);

						customConfigurationsItem.DropDownItems.Add(modeItem);
					}
				}

				if (customConfigurationsItem.DropDownItems.Count > 0)
				{
					menuCustomItem.DropDownItems.Add(customConfigurationsItem);
				}

				// Custom is added only when at least one of its two submenus has entries.
				if (menuCustomItem.DropDownItems.Count > 0)
				{
					recoverItem.DropDownItems.Add(menuCustomItem);
				}


				// The options entry always has at least Off, Operations and All, so this is always
				// true as written.
				if (recoverItem.DropDownItems.Count > 0)
				{
					// The separator is added only when earlier entries exist.
					if (contextMenu.Items.Count > 0)
					{
						contextMenu.Items.Add(new ToolStripSeparator());
					}

					contextMenu.Items.Add(recoverItem);
				}


	            // Large font for wall-mounted screens. The image margin keeps room for check
	            // marks.
	            contextMenu.Font								= new Font("Arial", 16F, FontStyle.Regular, GraphicsUnit.Point, 0);
	            // The image margin is where check marks are drawn for checked entries.
	            contextMenu.ShowImageMargin						= true;
	            contextMenu.RenderMode							= ToolStripRenderMode.Professional;

	            // Setting the form's ContextMenuStrip is what ShowContextMenu tests afterwards to
	            // decide whether to show the menu.
	            ContextMenuStrip								= contextMenu;
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while building context menu in main form {0}: {1}", LayoutManagerInstance.LineId, ex.ToString());
				// On failure the strip stays null, so ShowContextMenu raises EndContextMenu
				// instead of showing a menu.
				ContextMenuStrip								= null;
			}
        }

		/// <summary>
		/// Types 0 to 3 map to fixed ratios. Any other value is shown as "100:N", for example 5
		/// gives "100:5".
		/// </summary>
		private string GetMonitorAspectRatioInfo(int aspectRatioType)
		{
			// Only types 0 to 3 are offered in the menu; the default branch covers stored values
			// outside that range.
			switch (aspectRatioType)
			{
				case 0:

					return "4:3";

				case 1:

					return "16:9";

				case 2:

					return "9:16";

				case 3:

					return "3:4";

				default:

					return string.Format("100:{0}", aspectRatioType);
			}
		}

		/// <summary>
		/// Clearing the strip makes the next right click rebuild the menu instead of toggling it
		/// closed. EndContextMenu is raised with this line id.
		/// </summary>
		private void ContextMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			// Clearing the strip here makes the next ShowContextMenu build a new menu.
			ContextMenuStrip						= null;

			// Subscribers of EndContextMenu receive the line whose menu closed.
			if (MainForm.EndContextMenu != null)
			{
				MainForm.EndContextMenu(LayoutManagerInstance.LineId);
			}
		}

        private void MainForm_MouseDown(object sender, MouseEventArgs e)
        {
            // The layout manager is checked for null before its line id is read.
            if (LayoutManagerInstance != null)
            {
                // The carrier receives the raw mouse event together with this form's line id.
                MonitorWallCarrier.OnMouseDown(e, LayoutManagerInstance.LineId);
            }
        }

        private void MainForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (LayoutManagerInstance != null)
            {
                MonitorWallCarrier.OnMouseMove(e, LayoutManagerInstance.LineId);
            }
        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys are forwarded without a line id; KeyPreview lets this run before the focused
            // child handles the key.
            MonitorWallCarrier.OnKeyDown(e);
        }

        private void MainForm_Paint(object sender, PaintEventArgs e)
        {
            // The handler forwards to the OnPaint override below.
            OnPaint(e);
        }

        /// <summary>
        /// No drawing happens here. Painting is delegated to the layout manager's dirty-flag
        /// redraw.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
			// The debug entry names the line that asked for a redraw.
			Logger.Log(Logger.LogType.Debug, "Initiating redraw in main form {0} OnPaint", LayoutManagerInstance.LineId);
			// The last argument is false here and true in the constructor.
			LayoutManager.SetDirtyFlag(LayoutManagerInstance.LineId, true, false);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Kept as a plain pass-through, so KeyDown subscribers still receive the event.
            base.OnKeyDown(e);
        }

        /// <summary>
        /// The arrow keys are the emulated keyboard's joystick: they reach the key preview instead
        /// of moving the focus.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Arrow keys with a modifier carry extra bits and compare above Keys.Down, so
            // Shift+Left still reaches the base. The plain arrows return false without calling the
            // base.
            return (keyData < Keys.Left || keyData > Keys.Down) && base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Control requests target the service on the loopback address as user "service". The
        /// configured password is added only when it is not empty.
        /// </summary>
        private static string GetOwnUrl()
        {
            // The service user name is fixed; only the password is read from config.
            StringBuilder url = new StringBuilder();
            url.Append("https://service");

            // The password is stored under "users/service"; an empty value leaves only the user
            // name in the URL.
            string serviceUserPassword = Config.GetString("users/service", "");
            if (serviceUserPassword.Length > 0)
            {
                url.Append(":" + serviceUserPassword);
            }

			// The host is always the loopback address, so every request goes to the local service.
			url.Append("@127.0.0.1");

            return url.ToString(); 
        }

        /// <summary>
        /// Raised with the line id just before a menu is built.
        /// </summary>
        public delegate void BeginContextMenuDelegate(int lineId);
        public static event BeginContextMenuDelegate BeginContextMenu;

        /// <summary>
        /// Raised with the line id when a menu closes or when building it failed.
        /// </summary>
        public delegate void EndContextMenuDelegate(int lineId);
        public static event EndContextMenuDelegate EndContextMenu;

        /// <summary>
        /// Works as a toggle: the first call builds and shows the menu, and a call while the menu
        /// exists closes it. The clicked coder is the first active tile whose bounds contain (x,
        /// y), or 0 if none does. The menu opens at the screen origin plus that offset.
        /// </summary>
        public void ShowContextMenu(int screenLeft, int screenTop, int x, int y)
        {
			// A null strip means no menu is showing, so this call builds one; otherwise the call
			// closes the open menu.
			if (ContextMenuStrip == null)
			{
				// 0 stays when the click hits no active tile, which builds a menu without tile
				// entries.
				int coderId		= 0;

				// Only active tiles are tested, and the first tile whose bounds contain the point
				// wins.
				foreach (LayoutTile tile in LayoutManagerInstance.ActiveControls)
				{
					if (LayoutManagerInstance.GetTileBounds(tile.CoderId).Contains(x, y))
					{
						coderId	= tile.CoderId;
						break;
					}
				}

				// BeginContextMenu is raised before building, so subscribers hear of the menu even
				// if building fails.
				if (MainForm.BeginContextMenu != null)
				{
					MainForm.BeginContextMenu(LayoutManagerInstance.LineId);
				}

	            // The build assigns ContextMenuStrip, or leaves it null after an exception.
	            CreateContextMenu(coderId);

				if (ContextMenuStrip != null)
				{
			        // The position passed to Show is relative to this form.
			        ContextMenuStrip.Show(this, new Point(screenLeft + x, screenTop + y));
				}
				else if (MainForm.EndContextMenu != null)
				{
					// A failed build still raises EndContextMenu, so every Begin is matched by an
					// End.
					MainForm.EndContextMenu(LayoutManagerInstance.LineId);
				}
			}
			else
			{
		        CloseContextMenu();
			}
        }

        public void CloseContextMenu()
        {
			// When the strip is open, Close raises Closed, and ContextMenu_Closed then clears the
			// property and raises EndContextMenu.
			if (ContextMenuStrip != null)
			{
	            ContextMenuStrip.Close();
			}
            // The assignment clears the property in every case, including when no strip existed.
            ContextMenuStrip = null;
        }

        /// <summary>
        /// Active tiles are disconnected before the base disposal. The static watcher is stopped by
        /// whichever form is disposed first.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
			if (LayoutManagerInstance != null)
			{
				// Tiles are disconnected before the base disposal tears down the child controls.
				for (int i = 0; i < LayoutManagerInstance.ActiveControls.Count; ++i)
				{
					// The as-cast skips any active control that is not a LayoutTile.
					LayoutTile tile			= LayoutManagerInstance.ActiveControls [i] as LayoutTile;

					if (tile != null)
					{
						tile.Disconnect(false);
					}
				}
			}

            // The static watcher is stopped by the first form to be disposed; later forms find it
            // null.
            if (MainForm.s_suicideOnBrainDeath != null)
            {
                MainForm.s_suicideOnBrainDeath.Stop();
                MainForm.s_suicideOnBrainDeath = null;
            }

            // The base disposal runs last, after the tiles and the watcher have been handled.
            base.Dispose(disposing);
        }

        [DllImport("user32.dll", EntryPoint = "SendNotifyMessageA", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Ansi)]
        private static extern int SendNotifyMessage(int hwnd, int wMsg, int wParam, int lParam);

		/// <summary>
		/// Payload: coder id and camera key as two ushorts. Line-scoped requests pass the line id
		/// to the client.
		/// </summary>
		private void ConnectCamera_Click(object sender, EventArgs e)
		{
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					// The tag holds (coder id, camera key) as set in CreateContextMenu.
					Tuple<int, int> t	= item.Tag as Tuple<int, int>;

					if (t != null)
					{
						int coderId	= t.Item1;
						int key		= t.Item2;

            			// The client uses session 0 and this form's line id; the request goes to
            			// the local service.
            			RcpClient hdl					= new RcpClient(GetOwnUrl(), 0, (ushort)LayoutManagerInstance.LineId);
						RcpOutputStream payload			= new RcpOutputStream();

						// Both values are cast to ushort, so keys above 65535 would be truncated.
						payload.writeUShort((ushort)coderId);
						payload.writeUShort((ushort)key);

						// The same request form is used for connecting salvos, only with a
						// different command.
						hdl.sendRequest(5000, (OpCode)RcpCmd.SetKbdConnectCamera, payload);
					}
				}
			}
			catch (Exception ex)
			{
				// Only the exception message is logged, not the stack trace.
				Logger.Log(Logger.LogType.Error, "Error while connecting camera in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

		private void ConnectSalvo_Click(object sender, EventArgs e)
		{
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					Tuple<int, int> t	= item.Tag as Tuple<int, int>;

					if (t != null)
					{
						int coderId	= t.Item1;
						int key		= t.Item2;

            			// The salvo request goes to the same client and has the same payload
            			// layout as the camera request.
            			RcpClient hdl					= new RcpClient(GetOwnUrl(), 0, (ushort)LayoutManagerInstance.LineId);
						RcpOutputStream payload			= new RcpOutputStream();

						payload.writeUShort((ushort)coderId);
						payload.writeUShort((ushort)key);

						hdl.sendRequest(5000, (OpCode)RcpCmd.SetKbdConnectSalvo, payload);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while connecting salvo in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

		/// <summary>
		/// Disconnecting takes two steps. This request fetches the active connection list, and the
		/// callback finds the session that belongs to (line, coder) and closes it.
		/// </summary>
		private void Disconnect_Click(object sender, EventArgs e)
		{
			try
			{
				ToolStripMenuItem item		= sender as ToolStripMenuItem;

				if (item != null)
				{
					// The tag is the tile's coder id, boxed as an int.
					int coderId				= (int)item.Tag;

					RcpClient hdl		= new RcpClient(GetOwnUrl(), 0, (ushort)0);

					// The callback receives the (line, coder) pair as its state object to find the
					// right session.
					hdl.sendRequest(5000, (OpCode)RcpCmd.ActiveConnectionList, new RcpCallback(RcppCallbackActiveConnectionList), new Tuple<int, int>(LayoutManagerInstance.LineId, coderId));
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while disconnecting monitor in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

		private void ModifyConnection_Click(object sender, EventArgs e)
		{
			try
			{
				ToolStripMenuItem item			= sender as ToolStripMenuItem;

				if (item != null)
				{
					// The tag is the full URL string built by AddStreamingProtocolOptions.
					string encoderCoderUrl		= item.Tag.ToString();

					// The connect request is bound to this line through the client's line id.
					RcpClient hdl				= new RcpClient(GetOwnUrl(), 0, (ushort)LayoutManagerInstance.LineId);
					RcpOutputStream payload		= new RcpOutputStream();

					// The URL and its space-separated parameters go as one string payload.
					payload.writeString(encoderCoderUrl);

					hdl.sendRequest(5000, (OpCode)RcpCmd.SetConnectUrl, payload);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while connecting with different parameters in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

		/// <summary>
		/// Actions 3 and 255 carry no usable list and are ignored. Each record is 24 bytes: 4
		/// unused, coder, line, 2 unused, session, then 12 unused. On a match the loop breaks
		/// before the trailing 12 bytes are read, which is safe because reading stops there. A
		/// session of 0 means no match, and then nothing is sent.
		/// </summary>
		private static void RcppCallbackActiveConnectionList(object obj, RcpHeader hdr, RcpInputStream payload)
		{
			try
			{
				if (hdr.action == 3 || hdr.action == 255)
				{
		            return;
				}

	            // A state object of any other type leaves the callback without action.
	            Tuple<int, int> t	= obj as Tuple<int, int>;

				if (t != null)
				{
					int lineId		= t.Item1;
					int coderId		= t.Item2;

					// 0 means no match and is tested after the loop.
					uint session		= 0;

		            // The loop runs only while a full 24-byte record is left, so a trailing
		            // partial record is ignored.
		            while (payload.available() >= 24)
		            {
		                payload.readULong();
		                // Coder and line are single octets, so they are compared as values between
		                // 0 and 255.
		                int coderIdX			= payload.readOctet();
		                int lineIdX				= payload.readOctet();
		                payload.readUShort();
		                uint userSession		= payload.readULong();

		                // The first record matching both line and coder wins; later ones are not
		                // read.
		                if (lineIdX == lineId && coderIdX == coderId)
						{
							session				= userSession;
							break;
						}

		                // For a non-matching record the remaining 12 bytes are skipped so the next
		                // record starts aligned.
		                payload.readULong();
		                payload.readULong();
		                payload.readULong();
		            }

					// With no match, or an empty list, nothing is sent.
					if (session != 0)
					{
			            // The close request runs on the found session, not on a new one.
			            RcpClient hdl			= new RcpClient(GetOwnUrl(), session, (ushort)0);

			            hdl.sendRequest(5000, (OpCode)RcpCmd.DisconnectFrom);
					}
				}
			}
			catch (Exception ex)
			{
				// The log entry has no line id because this static callback has no form.
				Logger.Log(Logger.LogType.Error, "Error while disconnecting monitor in main form, part 2: {0}", ex.Message);
			}
		}

		private void GoToPreset_Click(object sender, EventArgs e)
		{
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					Tuple<int, int> t	= item.Tag as Tuple<int, int>;

					if (t != null)
					{
						int coderId		= t.Item1;
						int preset		= t.Item2;

            			// The preset request is bound to this line through the client's line id.
            			RcpClient hdl	= new RcpClient(GetOwnUrl(), 0, (ushort)LayoutManagerInstance.LineId);
						RcpOutputStream payload			= new RcpOutputStream();

						payload.writeUShort((ushort)coderId);
						payload.writeUShort((ushort)preset);

						// The payload is coder id then preset, both as ushorts.
						hdl.sendRequest(5000, (OpCode)RcpCmd.SetKbdGotoPreset2, payload);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while going to preset in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

		private void StorePreset_Click(object sender, EventArgs e)
		{
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					Tuple<int, int> t	= item.Tag as Tuple<int, int>;

					if (t != null)
					{
						int coderId		= t.Item1;
						int preset		= t.Item2;

            			RcpClient hdl	= new RcpClient(GetOwnUrl(), 0, (ushort)LayoutManagerInstance.LineId);
						RcpOutputStream payload			= new RcpOutputStream();

						payload.writeUShort((ushort)coderId);
						payload.writeUShort((ushort)preset);

						// The store request uses the same payload as the go-to request.
						hdl.sendRequest(5000, (OpCode)RcpCmd.SetKbdStorePreset2, payload);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while storing preset in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

        private void VideoScaling_Click(object sender, EventArgs e)
        {
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					// The tag is 0 to keep the aspect ratio or 1 to stretch.
					int mode			= (int)item.Tag;

					RcpClient hdl		= new RcpClient(GetOwnUrl(), 0, (ushort)0);
					RcpOutputStream payload	= new RcpOutputStream();

					payload.writeInt(mode);

					// The mode is sent as a four-byte int.
					hdl.sendRequest(5000, (OpCode)RcpCmd.SetVideoZoomMode, payload);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while setting video scaling in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

        private void MouseBasedPTZ_Click(object sender, EventArgs e)
        {
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					// The tag is 0 or 1, set by the PTZ off and on entries.
					int mode			= (int)item.Tag;

					RcpClient hdl		= new RcpClient(GetOwnUrl(), 0, (ushort)0);
					RcpOutputStream payload	= new RcpOutputStream();

					payload.writeInt(mode);

					// This request carries only the new mode.
					hdl.sendRequest(5000, (OpCode)RcpCmd.SetInWinPTZMode, payload);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while setting mouse-based PTZ mode in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

        private void MonitorAspectRatio_Click(object sender, EventArgs e)
        {
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					// The tag is the aspect ratio type 0 to 3.
					int type			= (int)item.Tag;

					RcpClient hdl		= new RcpClient(GetOwnUrl(), 0, (ushort)0);
					RcpOutputStream payload	= new RcpOutputStream();

					// The type is sent as a single octet.
					payload.writeOctet((byte)type);

					hdl.sendRequest(5000, (OpCode)RcpCmd.SetCameoAspectRatio, payload);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while setting monitor aspect ratio in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

        private void SelectLayout_Click(object sender, EventArgs e)
        {
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					// The layout code arrives as a boxed value, so it is parsed via ToString to
					// accept any integer type.
					int layoutCode		= int.Parse(item.Tag.ToString());

					// The layout request is bound to this line through the client's line id.
					RcpClient hdl		= new RcpClient(GetOwnUrl(), 0, (ushort)LayoutManagerInstance.LineId);
					RcpOutputStream payload	= new RcpOutputStream();

					// The layout code is sent as a ushort.
					payload.writeUShort((ushort)layoutCode);

					hdl.sendRequest(5000, (OpCode)RcpCmd.SetDecoderLayout, payload);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while setting layout in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

        private void LeaveFullscreenMode_Click(object sender, EventArgs e)
        {
		    try
		    {
			    RcpClient hdl			= new RcpClient(GetOwnUrl(), 0, (ushort)0);
				RcpOutputStream payload = new RcpOutputStream();

				// The four-octet mode payload is line, coder, 0 and a mode byte. Here the coder is
				// 0 and the mode is 0, which leaves fullscreen for the whole line.
				payload.writeOctet((byte)LayoutManagerInstance.LineId);
				payload.writeOctet(0);
				payload.writeOctet(0);
				payload.writeOctet(0);

			    // The same request also enters fullscreen and picture-in-picture, with other
			    // bytes.
			    hdl.sendRequest(5000, (OpCode)RcpCmd.SetFullscreenTile, payload);
		    }
		    catch(Exception ex)
		    {
			    Logger.Log(Logger.LogType.Error, "Error while leaving fullscreen mode in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
		    }
		}

        private void Fullscreen_Click(object sender, EventArgs e)
        {
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					// A checked entry means the tile is already in this mode, so the click leaves
					// it instead.
					if (item.Checked)
					{
						// The same sender is passed on, though LeaveFullscreenMode_Click does not
						// read it.
						LeaveFullscreenMode_Click(sender, e);
					}
					else
					{
						// The tag is the coder id as a boxed int, parsed through ToString.
						int coderId			= int.Parse(item.Tag.ToString());

						RcpClient hdl		= new RcpClient(GetOwnUrl(), 0, (ushort)0);
						RcpOutputStream payload	= new RcpOutputStream();

						// Line and coder are one octet each, so values above 255 would wrap.
						payload.writeOctet((byte)LayoutManagerInstance.LineId);
						payload.writeOctet((byte)coderId);
						payload.writeOctet(0);
						// Mode byte 1 requests fullscreen. Picture-in-picture below uses mode byte
						// 2 with the same request.
						payload.writeOctet(1);

						hdl.sendRequest(5000, (OpCode)RcpCmd.SetFullscreenTile, payload);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while setting fullscreen mode in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

        private void PictureInPicture_Click(object sender, EventArgs e)
        {
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					// Like fullscreen, a checked entry leaves the mode for the whole line.
					if (item.Checked)
					{
						LeaveFullscreenMode_Click(sender, e);
					}
					else
					{
						int coderId			= int.Parse(item.Tag.ToString());

						RcpClient hdl		= new RcpClient(GetOwnUrl(), 0, (ushort)0);
						RcpOutputStream payload	= new RcpOutputStream();

						payload.writeOctet((byte)LayoutManagerInstance.LineId);
						payload.writeOctet((byte)coderId);
						payload.writeOctet(0);
						// Mode byte 2 selects picture-in-picture.
						payload.writeOctet(2);

						hdl.sendRequest(5000, (OpCode)RcpCmd.SetFullscreenTile, payload);
				    }
				}
		    }
		    catch(Exception ex)
		    {
			    Logger.Log(Logger.LogType.Error, "Error while setting picture-in-picture mode in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
		    }
		}

		/// <summary>
		/// Writes a ushort length followed by one byte per character. Only the low byte of each
		/// character is kept, so this fits single-byte text only.
		/// </summary>
		private void WriteStringWithLength(RcpOutputStream payload, string str)
		{
			// A string "AB" is written as the length 2 followed by the octets 0x41 and 0x42.
			payload.writeUShort((ushort)str.Length);

			for (int i = 0; i < str.Length; ++i)			
			{
				payload.writeOctet((byte)str [i]);
			}
		}

        private void SwapScreens_Click(object sender, EventArgs e)
        {
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					// This line and the target line are both used as 1-based positions in the
					// order lists.
					int thisLineId		= LayoutManagerInstance.LineId;
					int otherLineId		= int.Parse(item.Tag.ToString());

					// The mode is read again at click time, so a change since the menu was built
					// is taken into account.
					Display.LineToScreenAssignmentMode actualMode	= (Display.LineToScreenAssignmentMode)Config.GetUInt32("lineToScreenAssignmentMode", 0u);

					// In XY mode the swap exchanges geometry indices and sends them as 1-based
					// octets. For example, the order [0,1,2] with lines 1 and 3 swapped is sent as
					// 3,2,1. Line ids are treated as 1-based positions in the order list.
					if (actualMode == Display.LineToScreenAssignmentMode.ByScreenXY)
					{
						// The geometry order list is modified in place before it is sent.
						List<int> geometryOrder		= Display.GetScreenOrder();

						int geo						= geometryOrder [thisLineId - 1];
						geometryOrder [thisLineId - 1]		= geometryOrder [otherLineId - 1];
						geometryOrder [otherLineId - 1]		= geo;

						RcpClient hdl				= new RcpClient(GetOwnUrl(), 0, (ushort)0);
						RcpOutputStream payload		= new RcpOutputStream();

						foreach (int screenIndex in geometryOrder)
						{
							// Each index is written as one octet, one higher than the stored
							// value.
							payload.writeOctet((byte)(screenIndex + 1));
						}

						// The full order is sent, not just the two swapped lines.
						hdl.sendRequest(5000, (OpCode)RcpCmd.SetSwapMonitor, payload);
					}
					else
					{
						// Any mode other than instance id and model falls back to the serial
						// number order, matching the menu builder's rule.
						string order;

						if (actualMode == Display.LineToScreenAssignmentMode.ByMonitorInstanceID)
						{
							order		= "MonitorInstanceIdOrder";
						}
						else if (actualMode == Display.LineToScreenAssignmentMode.ByMonitorModel)
						{
							order		= "MonitorModelOrder";
						}
						else
						{
							order		= "MonitorSerialNumberOrder";
						}

						// Token modes swap the identity tokens of both lines and send the entire
						// list. Each mode uses its own request.
						List<string> monitorOrder	= new List<string>(Display.GetMonitorTokenOrder(order));

						string mon					= monitorOrder [thisLineId - 1];
						monitorOrder [thisLineId - 1]		= monitorOrder [otherLineId - 1];
						monitorOrder [otherLineId - 1]		= mon;

						RcpClient hdl				= new RcpClient(GetOwnUrl(), 0, (ushort)0);
						RcpOutputStream payload		= new RcpOutputStream();

						// Every token is written length-prefixed, one after the other.
						foreach (string token in monitorOrder)
						{
							WriteStringWithLength(payload, token);
						}

						if (actualMode == Display.LineToScreenAssignmentMode.ByMonitorInstanceID)
						{
							hdl.sendRequest(5000, (OpCode)RcpCmd.SetMonitorInstanceIdOrder, payload);
						}
						else if (actualMode == Display.LineToScreenAssignmentMode.ByMonitorModel)
						{
							hdl.sendRequest(5000, (OpCode)RcpCmd.SetMonitorModelOrder, payload);
						}
						else
						{
							hdl.sendRequest(5000, (OpCode)RcpCmd.SetMonitorSerialNumberOrder, payload);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while swapping screens in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

        private void ScreenOrientationOverride_Click(object sender, EventArgs e)
        {
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					// The tag is the orientation's integer value.
					int mode			= int.Parse(item.Tag.ToString());

					RcpClient hdl		= new RcpClient(GetOwnUrl(), 0, (ushort)0);
					RcpOutputStream payload	= new RcpOutputStream();

					// The line id and mode go in as single octets, line first.
					payload.writeOctet((byte)LayoutManagerInstance.LineId);
					payload.writeOctet((byte)mode);

					hdl.sendRequest(5000, (OpCode)RcpCmd.SetTargetDisplayOrientation, payload);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while setting screen orientation in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

        private void GoToScreen_Click(object sender, EventArgs e)
        {
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					// The tag is the target line id.
					int otherLineId		= int.Parse(item.Tag.ToString());

					// The display map is read again at click time.
					SortedDictionary<int, Display> displaysByLine	= Display.GetDisplaysByLine();

					// A line that disappeared since the menu was built throws here, and the
					// exception is only logged.
					Display otherDisp	= displaysByLine [otherLineId];

					// A display without a related screen leaves the cursor where it is.
					if (otherDisp.RelatedScreen != null)
					{
						Rectangle bounds	= otherDisp.RelatedScreen.Bounds;

						// For bounds at left 1920 with width 1920 the cursor goes to x 2880, the
						// horizontal center.
						int x				= bounds.Left + bounds.Width / 2;
						int y				= bounds.Top + bounds.Height / 2;

						// Moving the cursor is the only effect; no request is sent.
						Cursor.Position		= new Point(x, y);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while going to another screen in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

		private void LoadFavorite_Click(object sender, EventArgs e)
		{
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					// The favorite slot is 1 to 9, taken from the tag.
					int favoriteKey		= int.Parse(item.Tag.ToString());

					RcpClient hdl		= new RcpClient(GetOwnUrl(), 0, (ushort)0);
					RcpOutputStream payload	= new RcpOutputStream();

					// The slot is sent as a four-byte int.
					payload.writeInt(favoriteKey);

					hdl.sendRequest(5000, (OpCode)RcpCmd.LoadFavorite, payload);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while loading a favorite in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

		private void SaveFavorite_Click(object sender, EventArgs e)
		{
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					int favoriteKey		= int.Parse(item.Tag.ToString());

					RcpClient hdl		= new RcpClient(GetOwnUrl(), 0, (ushort)0);
					RcpOutputStream payload	= new RcpOutputStream();

					// Save sends the plain slot number, unlike delete, which sets an extra bit.
					payload.writeInt(favoriteKey);

					hdl.sendRequest(5000, (OpCode)RcpCmd.SaveFavorite, payload);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while saving a favorite in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

		private void DeleteFavorite_Click(object sender, EventArgs e)
		{
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					// The slot comes from the tag like in the load and save handlers.
					int favoriteKey		= int.Parse(item.Tag.ToString());

					RcpClient hdl		= new RcpClient(GetOwnUrl(), 0, (ushort)0);
					RcpOutputStream payload	= new RcpOutputStream();

					// Setting bit 16 turns the save request into a delete of the same slot, for
					// example slot 3 is sent as 0x10003.
					payload.writeInt(0x10000 | favoriteKey);

					hdl.sendRequest(5000, (OpCode)RcpCmd.SaveFavorite, payload);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while deleting a favorite in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

        private void AutomaticScreenResolutionChange_Click(object sender, EventArgs e)
        {
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					int mode			= int.Parse(item.Tag.ToString());

					RcpClient hdl		= new RcpClient(GetOwnUrl(), 0, (ushort)0);
					RcpOutputStream payload	= new RcpOutputStream();

					// The mode goes out as a single octet.
					payload.writeOctet((byte)mode);

					hdl.sendRequest(5000, (OpCode)RcpCmd.SetAutomaticDisplayResolutionChangeExt, payload);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while setting automatic screen resolution change mode in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

        private void LineToScreenAssignmentMode_Click(object sender, EventArgs e)
        {
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					int mode			= int.Parse(item.Tag.ToString());

					RcpClient hdl		= new RcpClient(GetOwnUrl(), 0, (ushort)0);
					RcpOutputStream payload	= new RcpOutputStream();

					// The assignment mode goes out as a four-byte int.
					payload.writeInt(mode);

					hdl.sendRequest(5000, (OpCode)RcpCmd.SetLineToScreenAssignmentMode, payload);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while setting line-to-screen assignment mode in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

        private void GpuDecoding_Click(object sender, EventArgs e)
        {
			try
			{
				ToolStripMenuItem item		= sender as ToolStripMenuItem;

				if (item != null)
				{
					// The direct cast throws for a tag of any other type; the exception is then
					// logged.
					Tuple<int, int> t		= (Tuple<int, int>)item.Tag;

					int override264			= t.Item1;
					int override265			= t.Item2;

					// The total limit is sent only when both codec overrides are set. It is the
					// larger of the two. Otherwise -1 clears it.
					int override26x			= -1;

					if (override264 >= 0 && override265 >= 0)
					{
						// For (4, 2) the total is 4; for (4, -1) it stays -1; for (0, 0) it is 0.
						override26x			= Math.Max(override264, override265);
					}

					RcpClient hdl			= new RcpClient(GetOwnUrl(), 0, (ushort)0);
					RcpOutputStream payload	= new RcpOutputStream();

			        // Each value is preceded by its ushort index: 1 for H.264, 2 for H.265, 3 for
			        // the total.
			        payload.writeUShort((ushort)BudgetMaxThresholdType.MaxInstancesHwDecodingH264);
			        payload.writeInt(override264);

			        payload.writeUShort((ushort)BudgetMaxThresholdType.MaxInstancesHwDecodingH265);
			        payload.writeInt(override265);

			        payload.writeUShort((ushort)BudgetMaxThresholdType.MaxInstancesHwDecodingH26x);
			        payload.writeInt(override26x);

					// All three thresholds go out in one request.
					hdl.sendRequest(5000, (OpCode)RcpCmd.SetHwDecodingThresholdsOverride, payload);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while setting GPU decoding in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

        private void ContextMenuOption_Click(object sender, EventArgs e)
        {
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					// This is applied locally to the persisted config, not through the device
					// service. It takes effect at the next menu build.
					uint mode			= uint.Parse(item.Tag.ToString());

					// The value goes to config directly; no request is sent.
					Config.SetUInt32("contextMenuMode", mode, true);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while setting context menu options in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

        private void Freeze_Click(object sender, EventArgs e)
        {
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					int coderId			= int.Parse(item.Tag.ToString());

					RcpClient hdl		= new RcpClient(GetOwnUrl(), 0, (ushort)0);
					RcpOutputStream payload	= new RcpOutputStream();

					// The payload is line, coder, a zero octet and the mode octet.
					payload.writeOctet((byte)LayoutManagerInstance.LineId);
					payload.writeOctet((byte)coderId);
					payload.writeOctet(0);
					// Mode byte 3 freezes and 0 unfreezes. Line 0 with coder 0 in the "All"
					// variants addresses every monitor.
					payload.writeOctet(3);

					// The freeze request carries this line and the clicked coder.
					hdl.sendRequest(5000, (OpCode)RcpCmd.SetFreezeMode, payload);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while freezing in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

        private void Unfreeze_Click(object sender, EventArgs e)
        {
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					int coderId			= int.Parse(item.Tag.ToString());

					RcpClient hdl		= new RcpClient(GetOwnUrl(), 0, (ushort)0);
					RcpOutputStream payload	= new RcpOutputStream();

					payload.writeOctet((byte)LayoutManagerInstance.LineId);
					payload.writeOctet((byte)coderId);
					payload.writeOctet(0);
					// A mode byte of 0 unfreezes the tile.
					payload.writeOctet(0);

					hdl.sendRequest(5000, (OpCode)RcpCmd.SetFreezeMode, payload);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while unfreezing in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

        private void FreezeAll_Click(object sender, EventArgs e)
        {
			try
			{
				RcpClient hdl			= new RcpClient(GetOwnUrl(), 0, (ushort)0);
				RcpOutputStream payload	= new RcpOutputStream();

				payload.writeOctet(0);
				payload.writeOctet(0);
				payload.writeOctet(0);
				payload.writeOctet(3);

				hdl.sendRequest(5000, (OpCode)RcpCmd.SetFreezeMode, payload);
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while freezing all in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

        private void UnfreezeAll_Click(object sender, EventArgs e)
        {
			try
			{
				RcpClient hdl			= new RcpClient(GetOwnUrl(), 0, (ushort)0);
				RcpOutputStream payload	= new RcpOutputStream();

				payload.writeOctet(0);
				payload.writeOctet(0);
				payload.writeOctet(0);
				// The same all-monitor address with mode 0 unfreezes everything.
				payload.writeOctet(0);

				hdl.sendRequest(5000, (OpCode)RcpCmd.SetFreezeMode, payload);
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while unfreezing all in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

        private void DisconnectAll_Click(object sender, EventArgs e)
        {
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					// The tag is this line's id for the screen entry or 0 for the all-screens
					// entry.
					int lineId			= int.Parse(item.Tag.ToString());

					RcpClient hdl		= new RcpClient(GetOwnUrl(), 0, (ushort)lineId);
					// No payload is sent. The scope is set by the line id given to the client,
					// where 0 means all screens.
					hdl.sendRequest(5000, (OpCode)RcpCmd.DisconnectAllMonitors);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while disconnecting all monitors in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

        private void ShowMonitorInfo_Click(object sender, EventArgs e)
        {
			try
			{
				RcpClient hdl			= new RcpClient(GetOwnUrl(), 0, (ushort)0);
				RcpOutputStream payload	= new RcpOutputStream();

				// The same request shows different overlays by selector: 1 monitor info, 2 camera
				// info, 3 load info.
				payload.writeInt(1);

				hdl.sendRequest(5000, (OpCode)RcpCmd.SetInfoOverlayMode, payload);
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while showing monitor info in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

        private void ShowCameraInfo_Click(object sender, EventArgs e)
        {
			try
			{
				RcpClient hdl			= new RcpClient(GetOwnUrl(), 0, (ushort)0);
				RcpOutputStream payload	= new RcpOutputStream();

				// Selector 2 shows the camera info overlay.
				payload.writeInt(2);

				hdl.sendRequest(5000, (OpCode)RcpCmd.SetInfoOverlayMode, payload);
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while showing camera info in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

        private void ShowLoadInfo_Click(object sender, EventArgs e)
        {
			try
			{
				RcpClient hdl			= new RcpClient(GetOwnUrl(), 0, (ushort)0);
				RcpOutputStream payload	= new RcpOutputStream();

				// Selector 3 shows the load info overlay.
				payload.writeInt(3);

				hdl.sendRequest(5000, (OpCode)RcpCmd.SetInfoOverlayMode, payload);
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while showing load info in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

		private void TextOverlay_Click(object sender, EventArgs e)
		{
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					// The direct cast requires the (content, mode) tuple set by the menu builder.
					Tuple<TextOverlayHandler.StampingContentType, TextOverlayHandler.StampingModeType> t	= (Tuple<TextOverlayHandler.StampingContentType, TextOverlayHandler.StampingModeType>)item.Tag;

					TextOverlayHandler.StampingContentType stampingContent	= t.Item1;
					TextOverlayHandler.StampingModeType stampingMode		= t.Item2;

					RcpClient hdl			= new RcpClient(GetOwnUrl(), 0, (ushort)0);
					RcpOutputStream payload	= new RcpOutputStream();

					// The mode is written once and the content type picks the request below.
					payload.writeOctet((byte)stampingMode);

					// Each content type has its own request. A content type without a branch sends
					// nothing.
					if (stampingContent == TextOverlayHandler.StampingContentType.Name)
					{
						hdl.sendRequest(5000, (OpCode)RcpCmd.SetNameStampVal, payload);
					}
					else if (stampingContent == TextOverlayHandler.StampingContentType.Time)
					{
						hdl.sendRequest(5000, (OpCode)RcpCmd.SetTimeStampVal, payload);
					}
					else if (stampingContent == TextOverlayHandler.StampingContentType.Alarm)
					{
						hdl.sendRequest(5000, (OpCode)RcpCmd.SetAlarmDispVal, payload);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while setting text overlay mode in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

		private void MetadataOverlay_Click(object sender, EventArgs e)
		{
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					// Tags hold an int 0, the library default or a computed uint; parsing ToString
					// accepts all three.
					uint mode			= uint.Parse(item.Tag.ToString());

					RcpClient hdl		= new RcpClient(GetOwnUrl(), 0, (ushort)0);
					RcpOutputStream payload	= new RcpOutputStream();

					// The mask goes out as an unsigned four-byte value.
					payload.writeULong(mode);

					hdl.sendRequest(5000, (OpCode)RcpCmd.SetShowMetadata2, payload);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while setting metadata overlay mode in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

		private void InsightsOverlay_Click(object sender, EventArgs e)
		{
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					// The tag is an int mask: 0, 31 or a single bit toggled.
					int mode			= int.Parse(item.Tag.ToString());

					RcpClient hdl		= new RcpClient(GetOwnUrl(), 0, (ushort)0);
					RcpOutputStream payload	= new RcpOutputStream();

					// The insights mode goes out as a four-byte int.
					payload.writeInt(mode);

					hdl.sendRequest(5000, (OpCode)RcpCmd.SetInsightsOverlayMode, payload);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while setting insights overlay mode in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

        private void RenderingMode_Click(object sender, EventArgs e)
        {
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					// The tag is the integer RenderingModeType value.
					int mode			= int.Parse(item.Tag.ToString());

					RcpClient hdl		= new RcpClient(GetOwnUrl(), 0, (ushort)0);
					RcpOutputStream payload	= new RcpOutputStream();

					// The rendering mode goes out as a four-byte int.
					payload.writeInt(mode);

					hdl.sendRequest(5000, (OpCode)RcpCmd.SetRenderingMode, payload);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while setting rendering mode in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}

        private void DigitalZoomPersistenceMode_Click(object sender, EventArgs e)
        {
			try
			{
				ToolStripMenuItem item	= sender as ToolStripMenuItem;

				if (item != null)
				{
					int mode			= int.Parse(item.Tag.ToString());

					RcpClient hdl		= new RcpClient(GetOwnUrl(), 0, (ushort)0);
					RcpOutputStream payload	= new RcpOutputStream();

					// The persistence mode goes out as one octet, unlike rendering, which uses an
					// int.
					payload.writeOctet((byte)mode);

					hdl.sendRequest(5000, (OpCode)RcpCmd.SetDigitalZoomPersistenceMode, payload);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Logger.LogType.Error, "Error while setting digital zoom persistence mode in main form {0}: {1}", LayoutManagerInstance.LineId, ex.Message);
			}
		}
    }
}
