/*
 * Draws text stamps over video tiles: camera name, time, alarm text and monitor info. Each stamp
 * is a pair of borderless forms per tile and per screen line. Event handlers record names,
 * timestamps, alarm texts, playback state and tile layouts under m_mutex, in dictionaries keyed by
 * line and coder, and raise dirty flags. A 100 ms UI timer (Timer_Tick) turns those flags into
 * overlay texts, attributes and rectangles. It then calls TextOverlay.Update on every overlay and
 * queues forced overlays for a shared bring-to-front timer, which raises them in short time
 * slices. The handler must be created with Create, then prepared with Init, then run with Start;
 * each TextOverlay moves out of the way of overlays it ranks below, in the enum order of
 * StampingContentType.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using Britetec.Util;

namespace Britetec.VidosLite.Viewer
{
  /// <summary>
  /// Singleton reached through Instance. The private constructor leaves Create as the only way to
  /// make one, and Init must run before Start because Timer_Tick indexes dictionaries that Init
  /// builds.
  /// </summary>
  public class TextOverlayHandler
  {
    /// <summary>
    /// Chooses what the monitor-info stamps show during a popup. Off clears the fixed texts and
    /// leaves live playback and freeze status, Monitor shows monitor and screen labels, Camera
    /// shows source addresses with aliases, and Load shows one load line per screen. Timer_Tick
    /// sets any mode other than Off back to Off ten seconds after building the texts.
    /// </summary>
    public enum MonitorInfoModeType
    {
      Off,
      Monitor,
      Camera,
      Load
    }

    /// <summary>
    /// Order is significant: when Timer_Tick creates tile overlays, those with a lower value are
    /// more important on the same tile. So MonitorInfo outranks Name, Name outranks Time, and Time
    /// outranks Alarm, while the per-line alarm overlay dodges every tile overlay.
    /// </summary>
    public enum StampingContentType
    {
      MonitorInfo,
      Name,
      Time,
      Alarm
    }

    /// <summary>
    /// Read from config as an integer cast to this enum. Off hides the stamp, Bottom and Top pin it
    /// to the tile edge, and Custom uses the stored top offset.
    /// </summary>
    public enum StampingModeType
    {
      Off,
      Bottom,
      Top,
      Custom
    }

    /// <summary>
    /// The getter reads without the lock. The setter compares and stores under m_mutex and raises
    /// m_monitorInfoModeHasChanged only on a real change, so Timer_Tick rebuilds the monitor texts
    /// once per change.
    /// </summary>
    public TextOverlayHandler.MonitorInfoModeType MonitorInfoMode
    {
      get
      {
        return m_monitorInfoMode;
      }
      set
      {
        lock (m_mutex)
        {
          if (m_monitorInfoMode != value)
          {
            m_monitorInfoMode = value;
            m_monitorInfoModeHasChanged = true;
          }
        }
      }
    }

    /// <summary>
    /// Geometry and colours of one stamp. The left and top positions are fractions of the tile, and
    /// the height is a fraction of the screen height. The ARGB colours carry alphas that decide how
    /// TextOverlay.Update splits the drawing between its two forms.
    /// </summary>
    public class StampingAttributes
    {
      public TextOverlayHandler.StampingModeType StampingMode = TextOverlayHandler.StampingModeType.Off;

      public double LeftRelToCameo = 0;

      /// <summary>
      /// Both colours default to all channels zero, so fully transparent; every constructor below
      /// overwrites them.
      /// </summary>
      public Color ForegroundColor = Color.FromArgb(0, 0, 0, 0);

      public Color BackgroundColor = Color.FromArgb(0, 0, 0, 0);

      /// <summary>
      /// Read only in Custom mode by GetTopRelToCameo; Bottom and Top modes derive the top from the
      /// stamp height instead.
      /// </summary>
      private double m_topRelToCameo = 0;

      /// <summary>
      /// Base stamp height as a fraction of the screen height, before the scaling ratio and aspect
      /// correction of GetHeightRelToScreen are applied.
      /// </summary>
      private double m_heightRelToScreen = 0;

      /// <summary>
      /// Copies every field, including the two private ones, so an overlay holding the copy is not
      /// affected by later edits to the caller's object. It throws if the argument is null.
      /// </summary>
      public StampingAttributes(TextOverlayHandler.StampingAttributes stampingAttributes)
      {
        StampingMode = stampingAttributes.StampingMode;
        m_topRelToCameo = stampingAttributes.m_topRelToCameo;
        m_heightRelToScreen = stampingAttributes.m_heightRelToScreen;
        LeftRelToCameo = stampingAttributes.LeftRelToCameo;
        ForegroundColor = stampingAttributes.ForegroundColor;
        BackgroundColor = stampingAttributes.BackgroundColor;
      }

      /// <summary>
      /// Always yields Custom mode. A height under 0.01 is raised to 0.01, so a zero or negative
      /// configured size still gives a stamp one hundredth of the screen high.
      /// </summary>
      public StampingAttributes(double leftRelToCameo, double topRelToCameo, double heightRelToScreen, Color foregroundColor, Color backgroundColor)
      {
        StampingMode = TextOverlayHandler.StampingModeType.Custom;

        LeftRelToCameo = leftRelToCameo;
        m_topRelToCameo = topRelToCameo;
        m_heightRelToScreen = heightRelToScreen;
        if (m_heightRelToScreen < 0.01)
          m_heightRelToScreen = 0.01;
        ForegroundColor = foregroundColor;
        BackgroundColor = backgroundColor;
      }

      /// <summary>
      /// Defaults for one content type: height 0.04 of the screen, text colour white at alpha 127
      /// on black at alpha 127, and top 0. Time starts at 0.99 of the tile width, and the
      /// right-edge clamp in Update then pulls it back so its box ends at the tile's right side.
      /// </summary>
      public StampingAttributes(StampingContentType stampingContent, StampingModeType stampingMode)
      {
        StampingMode = stampingMode;
        if (stampingContent == TextOverlayHandler.StampingContentType.Time)
          LeftRelToCameo = 0.99; // time stamping default on the right side, allow even very small overshot due to rounding
        m_heightRelToScreen = 0.04;
        ForegroundColor = Color.FromArgb(127, 255, 255, 255);
        BackgroundColor = Color.FromArgb(127, 0, 0, 0);
      }

      /// <summary>
      /// Scales the base height by scalingRatio and, on a portrait screen (aspect strictly between
      /// 0 and 1), by the aspect ratio, then caps the result at the tile height. Example: base
      /// 0.04, ratio 1 and aspect 0.5625 give 0.0225, which a tile covering half the screen leaves
      /// unchanged.
      /// </summary>
      public double GetHeightRelToScreen( double cameoHeightRelToScreen, double scalingRatio, double screenAspectRatio)
      {
        double heightRelToScreen = m_heightRelToScreen * scalingRatio;
        if (screenAspectRatio > 0 && screenAspectRatio < 1)
          heightRelToScreen *= screenAspectRatio;
        return Math.Min(heightRelToScreen, cameoHeightRelToScreen);
      }

      /// <summary>
      /// Converts the screen fraction into a fraction of the tile by dividing by
      /// cameoHeightRelToScreen, so that value must be positive; GetTopRelToCameo checks this
      /// before calling.
      /// </summary>
      private double GetHeightRelToCameo( double cameoHeightRelToScreen, double scalingRatio, double screenAspectRatio)
      {
        return GetHeightRelToScreen(cameoHeightRelToScreen, scalingRatio, screenAspectRatio) / cameoHeightRelToScreen;
      }

      /// <summary>
      /// Returns the stamp's top as a fraction of the tile height. Bottom example: screen 1080 px,
      /// tile 540 px (0.5), height 0.04 give 0.08 of the tile, so the top is 0.92. A non-positive
      /// tile fraction yields 0.
      /// </summary>
      public double GetTopRelToCameo( double cameoHeightRelToScreen, double scalingRatio, double screenAspectRatio)
      {
        if (cameoHeightRelToScreen <= 0.0)
          return 0.0;
        else if (StampingMode == TextOverlayHandler.StampingModeType.Bottom)
        {
          return 1.0 - GetHeightRelToCameo(cameoHeightRelToScreen, scalingRatio, screenAspectRatio);
        }
        else if (StampingMode == TextOverlayHandler.StampingModeType.Top)
          return 0.0;
        else
        {
          // Custom keeps the configured top unless the box would spill below the tile, and then
          // aligns its bottom with the tile's bottom; top 0.95 with a height of 0.08 of the tile
          // returns 0.92.
          double heightRelToCameo = GetHeightRelToCameo(cameoHeightRelToScreen, scalingRatio, screenAspectRatio);
          if (m_topRelToCameo + heightRelToCameo <= 1.0)
            return m_topRelToCameo;
          else
            return 1.0 - heightRelToCameo;
        }
      }

      /// <summary>
      /// Exact field-by-field comparison, including exact double equality. Callers use it to skip
      /// reassignment, so re-reading an unchanged config raises no dirty flags. A null argument
      /// throws because it is dereferenced.
      /// </summary>
      public bool IsEqualTo(TextOverlayHandler.StampingAttributes stampingAttributes)
      {
        if (StampingMode != stampingAttributes.StampingMode)
          return false;
        else if (m_topRelToCameo != stampingAttributes.m_topRelToCameo)
          return false;
        else if (m_heightRelToScreen != stampingAttributes.m_heightRelToScreen)
          return false;
        else if (LeftRelToCameo != stampingAttributes.LeftRelToCameo)
          return false;
        else if (!ForegroundColor.Equals(stampingAttributes.ForegroundColor))
          return false;
        else if (!BackgroundColor.Equals(stampingAttributes.BackgroundColor))
          return false;
        else
          return true;
      }
    }

    /// <summary>
    /// One stamp on screen, drawn by two TextOverlayForm windows: the foreground form draws the
    /// text and the background form draws the box. Property setters only record dirty flags, and
    /// Update applies them. The two importance lists link overlays so that a change to one re-lays
    /// out the overlays that dodge it.
    /// </summary>
    public class TextOverlay
    {
      public delegate void KeyDownEventDelegate(object sender, KeyEventArgs e);

      /// <summary>
      /// Static, so one subscriber receives key presses from the stamp forms of every overlay.
      /// </summary>
      public static event KeyDownEventDelegate KeyDownEvent;

      /// <summary>
      /// Overlays that must avoid this one. The Text, ClientRectangle, TileRectangle and
      /// ScalingRatio setters mark the active ones changed, so their next Update repeats the
      /// overlap clamp against this overlay's new rectangle.
      /// </summary>
      public List<TextOverlayHandler.TextOverlay> LessImportantTextOverlays = new List<TextOverlayHandler.TextOverlay>();

      /// <summary>
      /// Overlays this one must not cover. Update reads their current form rectangles and moves or
      /// narrows this stamp to clear them.
      /// </summary>
      public List<TextOverlayHandler.TextOverlay> MoreImportantTextOverlays = new List<TextOverlayHandler.TextOverlay>();

      private TextOverlayHandler.StampingContentType m_stampingContent = TextOverlayHandler.StampingContentType.Name;

      private TextOverlayHandler.StampingAttributes m_stampingAttributes = new TextOverlayHandler.StampingAttributes(TextOverlayHandler.StampingContentType.Name, TextOverlayHandler.StampingModeType.Off);

      /// <summary>
      /// Starts true, so the first Update applies colours even when the constructor's attribute
      /// assignment changed nothing.
      /// </summary>
      private bool m_stampingAttributesHaveChanged = true;

      private string m_text = "";

      private bool m_textHasChanged = true;

      /// <summary>
      /// Screen bounds in desktop coordinates. TileRectangle is relative to that screen, so Update
      /// adds both origins to place the forms.
      /// </summary>
      private Rectangle m_clientRectangle = Rectangle.Empty;

      private Rectangle m_tileRectangle = Rectangle.Empty;

      private bool m_rectanglesHaveChanged = true;

      private TextOverlayForm m_foregroundForm = null;

      private TextOverlayForm m_backgroundForm = null;

      private string m_fontName = "Arial";

      private bool m_isActive = false;

      /// <summary>
      /// Whether each form takes part in drawing. Update sets these from the colour alphas, and
      /// Show and BringToFront consult them.
      /// </summary>
      private bool m_useForegroundForm = true;

      private bool m_useBackgroundForm = true;

      /// <summary>
      /// -1 makes the first sizing pass in Update rebuild the fonts; after that they are rebuilt
      /// only when the pixel height changes.
      /// </summary>
      private int m_currentTextHeight = -1;

      private double m_scalingRatio = 1.0;

      /// <summary>
      /// Updated only on the overlay whose BringToFrontTimer_Tick handler is attached to the shared
      /// timer, which is the first overlay constructed.
      /// </summary>
      private DateTime m_lastBringToFrontTickTime = DateTime.MinValue;

      /// <summary>
      /// False until the first BringToFront. Until then Show does not reveal hidden forms, and
      /// BringToFront first sends both forms to the back.
      /// </summary>
      private bool m_isInFront = false;

      /// <summary>
      /// One timer for all overlays. The first constructor creates and starts it with its own tick
      /// handler.
      /// </summary>
      private static Timer s_bringToFrontTimer = null;

      /// <summary>
      /// Marks overlays already waiting in s_pendingTextOverlays, so repeated InitiateBringToFront
      /// calls queue each overlay at most once until the tick dequeues it.
      /// </summary>
      private static Dictionary<TextOverlayHandler.TextOverlay, bool> s_bringToFrontFlags = new Dictionary<TextOverlayHandler.TextOverlay, bool>();

      private static List<TextOverlayHandler.TextOverlay> s_pendingTextOverlays = new List<TextOverlayHandler.TextOverlay>();

      /// <summary>
      /// Set and cleared by the handler's context-menu events; while it is true, the bring-to-front
      /// tick returns at once and leaves the queue untouched.
      /// </summary>
      public static volatile bool ContextMenuActive = false;

      /// <summary>
      /// Stores a private copy and marks both colours and geometry dirty only when the new value
      /// differs, so the per-tick reassignment from Timer_Tick costs nothing when unchanged.
      /// </summary>
      public TextOverlayHandler.StampingAttributes Attributes
      {
        get
        {
          return m_stampingAttributes;
        }
        set
        {
          if (!m_stampingAttributes.IsEqualTo(value))
          {
            m_stampingAttributes = new TextOverlayHandler.StampingAttributes(value);
            m_stampingAttributesHaveChanged = true;
            m_rectanglesHaveChanged = true;
          }
        }
      }

      /// <summary>
      /// A new text marks this overlay and every active less important overlay changed, because
      /// this stamp's measured width decides the space those overlays must avoid.
      /// </summary>
      public string Text
      {
        get
        {
          return m_text;
        }
        set
        {
          if (value != m_text)
          {
            m_text = value;
            m_textHasChanged = true;
            foreach (TextOverlayHandler.TextOverlay textOverlay in LessImportantTextOverlays)
            {
              if (textOverlay.IsActive)
                textOverlay.MarkAsChanged();
            }
          }
        }
      }

      /// <summary>
      /// Same propagation as Text: the screen and tile rectangles decide where this stamp lands and
      /// therefore where dependent stamps may go.
      /// </summary>
      public Rectangle ClientRectangle
      {
        get
        {
          return m_clientRectangle;
        }
        set
        {
          if (value != m_clientRectangle)
          {
            m_clientRectangle = value;
            m_rectanglesHaveChanged = true;
            foreach (TextOverlayHandler.TextOverlay textOverlay in LessImportantTextOverlays)
            {
              if (textOverlay.IsActive)
                textOverlay.MarkAsChanged();
            }
          }
        }
      }

      /// <summary>
      /// The tile rectangle is relative to ClientRectangle; a zero height keeps Update from laying
      /// out the stamp until a real tile arrives.
      /// </summary>
      public Rectangle TileRectangle
      {
        get
        {
          return m_tileRectangle;
        }
        set
        {
          if (value != m_tileRectangle)
          {
            m_tileRectangle = value;
            m_rectanglesHaveChanged = true;
            foreach (TextOverlayHandler.TextOverlay textOverlay in LessImportantTextOverlays)
            {
              if (textOverlay.IsActive)
                textOverlay.MarkAsChanged();
            }
          }
        }
      }

      /// <summary>
      /// Unlike the other setters, this one marks dirty on every assignment, even when the value is
      /// equal; Timer_Tick assigns it only while rebuilding a changed layout.
      /// </summary>
      public double ScalingRatio
      {
        get
        {
          return m_scalingRatio;
        }

        set
        {
          m_scalingRatio = value;
          m_rectanglesHaveChanged = true;
          foreach (TextOverlayHandler.TextOverlay textOverlay in LessImportantTextOverlays)
          {
            if (textOverlay.IsActive)
              textOverlay.MarkAsChanged();
          }
        }
      }

      /// <summary>
      /// Creates both forms hidden and assigns the attributes through the property, so they are
      /// compared with the default and copied. The first overlay ever built also creates the shared
      /// 100 ms bring-to-front timer.
      /// </summary>
      public TextOverlay(TextOverlayHandler.StampingContentType stampingContent, TextOverlayHandler.StampingAttributes stampingAttributes)
      {
        m_stampingContent = stampingContent;
        Attributes = stampingAttributes;
        m_foregroundForm = new TextOverlayForm();
        m_backgroundForm = new TextOverlayForm();
        Hide();

        if (m_stampingContent == TextOverlayHandler.StampingContentType.Time)
        {
          // monospace font needed to avoid flickering watched due to changing size of "1" digit
          m_fontName = "Courier New";
          // The old font is disposed before it is replaced. The 12 px size is provisional, because
          // the first sizing pass in Update rebuilds the font at the computed height and keeps its
          // bold style.
          m_foregroundForm.LabelText.Font.Dispose();
          m_foregroundForm.LabelText.Font = new Font(m_fontName, 12f, FontStyle.Bold, GraphicsUnit.Pixel, 0);
          m_backgroundForm.LabelText.Font.Dispose();
          m_backgroundForm.LabelText.Font = new Font(m_fontName, 12f, FontStyle.Bold, GraphicsUnit.Pixel, 0);
        }

        // Both forms forward their key presses to the static KeyDownEvent.
        m_foregroundForm.KeyDown += KeyDownEventHandler;
        m_backgroundForm.KeyDown += KeyDownEventHandler;

        if (s_bringToFrontTimer == null)
        {
          s_bringToFrontTimer = new Timer();
          s_bringToFrontTimer.Interval = 100;
          s_bringToFrontTimer.Tick += BringToFrontTimer_Tick;
          s_bringToFrontTimer.Start();
        }
      }

      private void KeyDownEventHandler(object sender, KeyEventArgs e)
      {
        // A key press is dropped when no subscriber is attached.
        KeyDownEvent?.Invoke(sender, e);
      }

      /// <summary>
      /// Sets only the rectangle flag and notifies nobody further, so a change spreads exactly one
      /// level down the importance links per setter call.
      /// </summary>
      public void MarkAsChanged()
      {
        m_rectanglesHaveChanged = true;
      }

      /// <summary>
      /// Hides both forms but leaves the dirty flags, PositionIsSet and m_isInFront as they are, so
      /// a later Update can show the stamp again at its stored position.
      /// </summary>
      public void Hide()
      {
        m_foregroundForm.Visible = false;
        m_backgroundForm.Visible = false;
      }

      /// <summary>
      /// True only when the last Update call reported the tile as displayed, the mode is not Off
      /// and the text is non-empty. The overlap clamp and the setters check it, so hidden or empty
      /// stamps never push other stamps aside.
      /// </summary>
      public bool IsActive
      {
        get
        {
          if (!m_isActive)
            return false;
          else if (Attributes.StampingMode == TextOverlayHandler.StampingModeType.Off)
            return false;
          else if (Text == "")
            return false;
          else
            return true;
        }
      }

      /// <summary>
      /// Reveals each form in use only after it has been positioned and raised at least once; a
      /// form that is already visible, or not ready, is just invalidated. Forms that are not in use
      /// are hidden.
      /// </summary>
      private void Show()
      {
        if (m_useBackgroundForm)
        {
          if (!m_backgroundForm.Visible && m_isInFront && m_backgroundForm.PositionIsSet)
          {
            // Sets the transparency key and the label colours to the form's back colour, so the
            // whole window is keyed out at the moment it becomes visible; the three saved values
            // are then restored.
            Color transparencyKey = m_backgroundForm.TransparencyKey;
            Color bcolor = m_backgroundForm.LabelText.BackColor;
            Color fcolor = m_backgroundForm.LabelText.ForeColor;
            m_backgroundForm.TransparencyKey = m_backgroundForm.BackColor; // to prevent flickering during BringToFront
            m_backgroundForm.LabelText.BackColor = m_backgroundForm.BackColor;
            m_backgroundForm.LabelText.ForeColor = m_backgroundForm.BackColor;
            m_backgroundForm.Visible = true;
            m_backgroundForm.TransparencyKey = transparencyKey;
            m_backgroundForm.LabelText.BackColor = bcolor;
            m_backgroundForm.LabelText.ForeColor = fcolor;
          }
          else
            m_backgroundForm.Invalidate(); // because in some situation Paint-event of background did not work
        }
        else
        {
          if (m_backgroundForm.Visible)
            m_backgroundForm.Visible = false;
        }

        if (m_useForegroundForm)
        {
          if (!m_foregroundForm.Visible && m_isInFront && m_foregroundForm.PositionIsSet)
          {
            // Same keyed-out reveal as for the background form; since it runs second, the text
            // form becomes visible after its box.
            Color transparencyKey = m_foregroundForm.TransparencyKey;
            Color bcolor = m_foregroundForm.LabelText.BackColor;
            Color fcolor = m_foregroundForm.LabelText.ForeColor;
            m_foregroundForm.TransparencyKey = m_foregroundForm.BackColor; // to prevent flickering during BringToFront
            m_foregroundForm.LabelText.BackColor = m_foregroundForm.BackColor;
            m_foregroundForm.LabelText.ForeColor = m_foregroundForm.BackColor;
            m_foregroundForm.Visible = true;
            m_foregroundForm.TransparencyKey = transparencyKey;
            m_foregroundForm.LabelText.BackColor = bcolor;
            m_foregroundForm.LabelText.ForeColor = fcolor;
          }
          else
            m_foregroundForm.Invalidate(); // because in some situation Paint-event of foreground did not work
        }
        else
        {
          if (m_foregroundForm.Visible)
            m_foregroundForm.Visible = false;
        }
      }

      /// <summary>
      /// Called once per handler tick with the tile's display state. It applies colour changes,
      /// recomputes size, position and overlap when the text or rectangles changed, then shows or
      /// hides the forms. Layout is suspended on both forms throughout.
      /// </summary>
      public void Update(bool isActive)
      {
        m_isActive = isActive;
        m_foregroundForm.SuspendLayout();
        m_backgroundForm.SuspendLayout();
        if (m_stampingAttributesHaveChanged)
        {
          // The alpha is stripped from both colours and applied as whole-form Opacity instead,
          // because each form gets a single opacity value.
          Color fcolor = Color.FromArgb(m_stampingAttributes.ForegroundColor.R, m_stampingAttributes.ForegroundColor.G, m_stampingAttributes.ForegroundColor.B);
          Color bcolor = Color.FromArgb(m_stampingAttributes.BackgroundColor.R, m_stampingAttributes.BackgroundColor.G, m_stampingAttributes.BackgroundColor.B);

          // Equal alphas: one form draws box and text together at that opacity, and the background
          // form is retired. Both alphas at 127 give a foreground Opacity of about 0.498 and a
          // hidden background form.
          if (m_stampingAttributes.ForegroundColor.A == m_stampingAttributes.BackgroundColor.A)
          {
            m_foregroundForm.UseSimpleTextRendering = false;
            m_foregroundForm.Opacity = (double)m_stampingAttributes.ForegroundColor.A / 255.0;
            m_foregroundForm.BackColor = bcolor;
            m_foregroundForm.LabelText.BackColor = bcolor;
            m_foregroundForm.LabelText.ForeColor = fcolor;
            m_useForegroundForm = true;
            if (m_useBackgroundForm)
            {
              m_useBackgroundForm = false;
              m_backgroundForm.Visible = false;
            }
          }
          else
          {

            // Different alphas: the foreground form keys out the box colour and keeps only the
            // text at the text alpha. The background form keys out the text colour and keeps only
            // the box at the box alpha. An alpha of zero switches that form off.
            if (m_stampingAttributes.ForegroundColor.A > 0)
            {
              m_foregroundForm.UseSimpleTextRendering = true;
              m_foregroundForm.Opacity = (double)m_stampingAttributes.ForegroundColor.A / 255.0;
              m_foregroundForm.TransparencyKey = bcolor;
              m_foregroundForm.BackColor = bcolor;
              m_foregroundForm.LabelText.BackColor = bcolor;
              m_foregroundForm.LabelText.ForeColor = fcolor;
              m_useForegroundForm = true;
            }
            else if (m_useForegroundForm)
            {
              m_useForegroundForm = false;
              m_foregroundForm.Visible = false;
            }

            if (m_stampingAttributes.BackgroundColor.A > 0)
            {
              m_backgroundForm.UseSimpleTextRendering = true;
              m_backgroundForm.Opacity = (double)m_stampingAttributes.BackgroundColor.A / 255.0;
              m_backgroundForm.TransparencyKey = fcolor;
              m_backgroundForm.BackColor = bcolor;
              m_backgroundForm.LabelText.BackColor = bcolor;
              m_backgroundForm.LabelText.ForeColor = fcolor;
              m_useBackgroundForm = true;
            }
            else if (m_useBackgroundForm)
            {
              m_useBackgroundForm = false;
              m_backgroundForm.Visible = false;
            }
          }
          m_stampingAttributesHaveChanged = false;
        }

        // Layout runs only after a change. When the text is empty or either rectangle has zero
        // height, the flags stay set, so layout is retried on every later Update until it can
        // succeed.
        if (m_rectanglesHaveChanged || m_textHasChanged)
        {
          m_foregroundForm.LabelText.Text = Text;
          m_backgroundForm.LabelText.Text = Text;
          if (Text != "" && m_tileRectangle.Height > 0 && m_clientRectangle.Height > 0)
          {
            // Stays 1.0 when the screen width is unknown, so GetHeightRelToScreen then applies no
            // portrait correction.
            double screenAspectRatio = 1.0;
            if (m_clientRectangle.Width > 0 && m_clientRectangle.Height > 0)
              screenAspectRatio = (double)m_clientRectangle.Width / (double)m_clientRectangle.Height;

            // The margin is taken from both top and bottom, so the text gets 70% of the box
            // height.
            double backgroundMarginRatio = 0.15; // leaves a little space around text in the background

            // Example: screen height 1080, tile height 540, default height 0.04, ratio 1,
            // landscape. The box is 43.2 px and rounds to 43, heightText is 43 × 0.7 = 30.1,
            // giving 30, and the margin is (43 − 30) / 2 = 6.
            double cameoHeightRelToScreen = (double)m_tileRectangle.Height / (double)m_clientRectangle.Height;
            int heightTile = (int)(m_stampingAttributes.GetHeightRelToScreen(cameoHeightRelToScreen, ScalingRatio, screenAspectRatio) * m_clientRectangle.Height + 0.5);
            // With the 10 px floor, the text is 7 px and the margin 1 px.
            if (heightTile < 10) // to prevent icluding too tigth of the background
              heightTile = 10;
            int heightText = (int)((double)heightTile * (1.0 - 2.0 * backgroundMarginRatio) + 0.5);
            int backgroundMargin = (heightTile - heightText) / 2;
            // Fonts are rebuilt only when the pixel height changes, keeping each form's bold
            // state; the Courier New set for Time therefore stays bold.
            if (m_currentTextHeight != heightText)
            {
              m_currentTextHeight = heightText;
              bool foreformBold = m_foregroundForm.LabelText.Font.Bold;
              m_foregroundForm.LabelText.Font.Dispose();
              m_foregroundForm.LabelText.Font = new Font(m_fontName, (float)heightText, foreformBold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel, 0);
              bool backformBold = m_backgroundForm.LabelText.Font.Bold;
              m_backgroundForm.LabelText.Font.Dispose();
              m_backgroundForm.LabelText.Font = new Font(m_fontName, (float)heightText, backformBold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel, 0);
            }

            // 10 × 10 px is the fallback size used when CreateGraphics or MeasureString throws;
            // the exception is swallowed.
            SizeF textSize = new SizeF(10f, 10f);
            try
            {
              using (Graphics graphics = m_foregroundForm.CreateGraphics())
              {
                textSize = graphics.MeasureString(Text, m_foregroundForm.LabelText.Font);
                graphics.Dispose();
              }
            }
            catch
            { //ignore 
            }


            // Adds 2 px of slack to the measured width and caps it at the tile width. The box then
            // adds the margin on both sides and is capped again, so a text wider than the tile
            // loses its side margins first.
            int widthText = (int)textSize.Width + 2;
            if (widthText > m_tileRectangle.Width) // keep the text within the tile
              widthText = m_tileRectangle.Width;

            int widthTile = widthText + 2 * backgroundMargin;
            if (widthTile > m_tileRectangle.Width)
              widthTile = m_tileRectangle.Width;

            // Time keeps the computed text height. Other content may measure taller after
            // wrapping, so the label grows up to the box height.
            int heightRealText = heightText;

            if (!(m_stampingContent == StampingContentType.Time))
            {
              // using the height in case of multi-lining
              heightRealText = Math.Max(heightText, (int)(textSize.Height + 0.5f));
              if (heightRealText > heightTile) // problems with long texts and multilining
                heightRealText = heightTile;
            }

            // Centres the label in the box; when the box is capped at the tile width, the
            // horizontal offset can be zero or half of a margin.
            m_foregroundForm.LabelText.Left = (widthTile - widthText) / 2;
            m_foregroundForm.LabelText.Top = (heightTile - heightRealText) / 2;
            m_backgroundForm.LabelText.Left = (widthTile - widthText) / 2;
            m_backgroundForm.LabelText.Top = (heightTile - heightRealText) / 2;
            m_foregroundForm.LabelText.Width = widthText;
            m_foregroundForm.LabelText.Height = heightRealText;
            m_backgroundForm.LabelText.Width = widthText;
            m_backgroundForm.LabelText.Height = heightRealText;

            // Converts the relative left into screen pixels, then clamps the box into the tile: it
            // moves left when it passes the right edge, then back to the left edge if still
            // outside. Example: tile at x 0 with width 960, left 0.99 and a 100 px box give 950,
            // whose right edge of 1050 overflows, so the left becomes 860.
            int cameoLeft = m_clientRectangle.Left + m_tileRectangle.Left;
            int stampLeft = cameoLeft + (int)(m_stampingAttributes.LeftRelToCameo * (double)m_tileRectangle.Width);
            int cameoRight = stampLeft + widthTile;
            int clientRight = cameoLeft + m_tileRectangle.Width;
            if (cameoRight > clientRight)
              stampLeft = clientRight - widthTile;
            if (stampLeft < cameoLeft)
              stampLeft = cameoLeft;

            // The vertical position uses the same clamp as the horizontal one. The top comes from
            // GetTopRelToCameo scaled by the tile height, and a box taller than the tile ends up
            // starting at the tile top.
            int cameoTop = m_clientRectangle.Top + m_tileRectangle.Top;
            int stampTop = cameoTop + (int)(m_stampingAttributes.GetTopRelToCameo(cameoHeightRelToScreen, ScalingRatio, screenAspectRatio) * (double)m_tileRectangle.Height);
            int cameoBottom = stampTop + heightTile;
            int clientBottom = cameoTop + m_tileRectangle.Height;
            if (cameoBottom > clientBottom)
              stampTop = clientBottom - heightTile;
            if (stampTop < cameoTop)
              stampTop = cameoTop;

            // Moves this stamp out of the way of active, more important stamps whose vertical span
            // overlaps it. After each move the scan starts again from the first overlay, because
            // an earlier one may now overlap; at most Count + 1 passes run.
            bool clampPosition = true;
            int iterationCount = 0;
            while (clampPosition)
            {
              clampPosition = false;
              foreach (TextOverlayHandler.TextOverlay textOverlay in MoreImportantTextOverlays)
              {
                if (textOverlay.IsActive)
                {
                  Rectangle rectangle = textOverlay.GetRectangle();
                  if (HasOverlap(stampTop, heightTile, rectangle.Top, rectangle.Height))
                  {
                    // The other box starts at or left of this one and reaches into it, so this one
                    // moves to the other's right edge. Example: this box at 100 with width 200 and
                    // the other at 50 with width 100 move this box to 150, with its right edge at
                    // 350.
                    if (rectangle.Left <= stampLeft)
                    {
                      if (stampLeft < rectangle.Left + rectangle.Width)
                      {
                        stampLeft = rectangle.Left + rectangle.Width;
                        cameoRight = stampLeft + widthTile;
                        clampPosition = true;
                        if (cameoRight > clientRight)
                        {
                          cameoRight = clientRight;
                          widthTile = cameoRight - stampLeft;
                          // A push past the tile's right edge would make the width negative, so
                          // the box collapses to zero width at that edge.
                          if (widthTile < 0)
                          {
                            stampLeft = clientRight;
                            widthTile = 0;
                          }
                        }
                      }
                    }
                    else
                    {
                      // The other box starts to the right and this box reaches into it, so this
                      // box keeps its left edge and is cut at the other's left edge; the width can
                      // reach zero but is not clamped here.
                      if (cameoRight > rectangle.Left)
                      {
                        cameoRight = rectangle.Left;
                        widthTile = cameoRight - stampLeft;
                        clampPosition = true;
                      }
                    }
                  }
                }
                // Breaking ends the foreach at the first overlap, and the while loop then starts a
                // new pass from the top of the list.
                if (clampPosition) // to stop compute if first intersection already found
                {
                  break;
                }
              }
              iterationCount++;
              if (iterationCount > this.MoreImportantTextOverlays.Count)
              {
                break;
              }
            }
            // Both forms always get the same size and position, which lets GetRectangle read the
            // foreground form alone.
            m_foregroundForm.Width = widthTile;
            m_foregroundForm.Height = heightTile;
            m_backgroundForm.Width = widthTile;
            m_backgroundForm.Height = heightTile;
            m_foregroundForm.Left = stampLeft;
            m_backgroundForm.Left = stampLeft;
            m_foregroundForm.Top = stampTop;
            m_backgroundForm.Top = stampTop;

            // Forms that use simple text rendering are invalidated explicitly after moving, so
            // they repaint at the new size.
            if (m_useForegroundForm)
            {
              if (this.m_foregroundForm.UseSimpleTextRendering)
              {
                this.m_foregroundForm.Invalidate();
              }
            }
            if (m_useBackgroundForm)
            {
              if (this.m_backgroundForm.UseSimpleTextRendering)
              {
                this.m_backgroundForm.Invalidate();
              }
            }

            // PositionIsSet lets Show reveal the forms; it is only set after a successful layout,
            // so a stamp is never shown at its initial position.
            m_foregroundForm.PositionIsSet = true;
            m_backgroundForm.PositionIsSet = true;
            m_rectanglesHaveChanged = false;
            m_textHasChanged = false;
          }
        }

        // Uses the full IsActive check: a stamp reported as displayed but with empty text or mode
        // Off is hidden.
        if (IsActive)
          Show();
        else
          Hide();
        m_foregroundForm.ResumeLayout();
        m_backgroundForm.ResumeLayout();
      }

      /// <summary>
      /// Overlap test on one axis for the half-open ranges [i0, i0+size0) and [i1, i1+size1);
      /// touching edges do not overlap, so 0..10 and 10..20 give false.
      /// </summary>
      private bool HasOverlap(int i0, int size0, int i1, int size1)
      {
        if (i0 + size0 <= i1)
          return false;
        else if (i0 >= i1 + size1)
          return false;
        else
          return true;
      }

      /// <summary>
      /// Reads the foreground form even when only the background form is drawn; Update sizes both
      /// forms the same, so either gives the same box.
      /// </summary>
      public Rectangle GetRectangle()
      {
        return new Rectangle(m_foregroundForm.Left, m_foregroundForm.Top, m_foregroundForm.Width, m_foregroundForm.Height);
      }

      /// <summary>
      /// Queues this overlay once, until the timer dequeues it; an overlay with empty text is not
      /// queued at all.
      /// </summary>
      public void InitiateBringToFront()
      {
        bool initiated;
        if (!s_bringToFrontFlags.TryGetValue(this, out initiated))
          initiated = false;
        if (!initiated)
        {
          if (Text != "")
          {
            s_bringToFrontFlags[this] = true;
            if (!s_pendingTextOverlays.Contains(this))
              s_pendingTextOverlays.Add(this);
          }
        }
      }

      /// <summary>
      /// Runs the shared queue at most every 120 ms, on a timer firing every 100 ms, and spends
      /// about 20 ms per run, so raising many forms is spread over several ticks. It logs at debug
      /// level when more than 16 overlays remain.
      /// </summary>
      private void BringToFrontTimer_Tick(Object sender, EventArgs e)
      {
        if (ContextMenuActive)
          return;
        DateTime now = DateTime.Now;
        if ((now - m_lastBringToFrontTickTime).TotalMilliseconds > 120)
        {
          DateTime tickStart = now;
          TimeSpan duration = TimeSpan.FromSeconds(0);
          while (s_pendingTextOverlays.Count > 0)
          {
            // Each overlay is dequeued and unflagged before it is raised, so later
            // InitiateBringToFront calls can queue it again. The time budget is checked only after
            // at least one overlay has been handled.
            TextOverlayHandler.TextOverlay textOverlay = s_pendingTextOverlays[0];
            s_pendingTextOverlays.RemoveAt(0);
            s_bringToFrontFlags[textOverlay] = false;
            textOverlay.BringToFront();
            duration = DateTime.Now - tickStart;
            if (duration.TotalMilliseconds > 20)
            {
              break;
            }
          }
          if (s_pendingTextOverlays.Count > 16)
            Logger.Log(Logger.LogType.Debug, "Bring to front: {0} left, duration {1}ms", s_pendingTextOverlays.Count, (int)duration.TotalMilliseconds);
          m_lastBringToFrontTickTime = DateTime.Now;
        }
      }

      /// <summary>
      /// Inactive overlays are left where they are. The background form is raised before the
      /// foreground, so the text ends above its box, and m_isInFront then lets Show reveal the
      /// forms.
      /// </summary>
      public void BringToFront()
      {
        if (!IsActive)
          return;
        if (!m_isInFront)
        {
          // To avoid having to call BringToFront for every change: send to back when becoming active in order to place this stamp form below all existing stamp forms
          m_backgroundForm.SendToBack();
          m_foregroundForm.SendToBack();
        }
        if (m_useBackgroundForm)
          m_backgroundForm.BringToFront();
        if (m_useForegroundForm)
          m_foregroundForm.BringToFront();
        m_isInFront = true;
      }
    }

    /// <summary>
    /// Null until Create runs; the setter can replace or clear the singleton.
    /// </summary>
    public static TextOverlayHandler Instance
    {
      get
      {
        return TextOverlayHandler.s_instance;
      }
      set
      {
        TextOverlayHandler.s_instance = value;
      }
    }

    /// <summary>
    /// Native function taking a camera index; Camera mode writes its return value after "Cam" in
    /// the tile text.
    /// </summary>
    [DllImport("unmanaged.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern ushort GetCameraAlias(ushort mwCameraIndex);

    /// <summary>
    /// WinForms timer driving Timer_Tick every 100 ms after Start; its ticks run on the UI thread
    /// that owns the stamp forms.
    /// </summary>
    private Timer m_timer = new Timer();

    /// <summary>
    /// Start opens the log file only when this is true.
    /// </summary>
    private bool m_writeLog = false;

    private StreamWriter m_logWriter = null;

    /// <summary>
    /// Guards the per-line dictionaries and flags shared between the event handlers, the public
    /// Notify methods, the MonitorInfoMode setter and Timer_Tick.
    /// </summary>
    private object m_mutex = new object();

    /// <summary>
    /// Lines that have a related screen. Every handler ignores other line ids, and the per-line
    /// dictionaries have entries only for these lines.
    /// </summary>
    private List<int> m_lineIds = new List<int>();

    private Dictionary<int, Rectangle> m_screenBounds = new Dictionary<int, Rectangle>();

    /// <summary>
    /// Per line and coder, whether the coder has a tile in the current layout. Entries are set
    /// false rather than removed, so the keys list every coder whose overlays exist, and loops over
    /// them can index m_textOverlays directly.
    /// </summary>
    private Dictionary<int, Dictionary<int, bool>> m_coderActiveFlags = new Dictionary<int, Dictionary<int, bool>>();

    private Dictionary<int, bool> m_globalAlarmActive = new Dictionary<int, bool>();

    /// <summary>
    /// Tile rectangles relative to the screen, replaced as a whole by
    /// LayoutManager_EndTileLayoutChange.
    /// </summary>
    private Dictionary<int, Dictionary<int, Rectangle>> m_tileLayouts = new Dictionary<int, Dictionary<int, Rectangle>>();

    private Dictionary<int, Dictionary<int, string>> m_cameraNames = new Dictionary<int, Dictionary<int, string>>();

    /// <summary>
    /// Time of each coder in UTC. DateTime.MinValue blanks the time stamp, and m_localTimeOffsetsS
    /// holds the seconds added before display.
    /// </summary>
    private Dictionary<int, Dictionary<int, DateTime>> m_timeStampsUtc = new Dictionary<int, Dictionary<int, DateTime>>();

    private Dictionary<int, Dictionary<int, int>> m_localTimeOffsetsS = new Dictionary<int, Dictionary<int, int>>();

    private Dictionary<int, Dictionary<int, string>> m_alarmTexts = new Dictionary<int, Dictionary<int, string>>();

    /// <summary>
    /// Fixed monitor-info texts per coder, with the per-line screen text at key 0. An empty tile
    /// entry lets Timer_Tick show live status there instead: FREEZE, salvo seconds or playback
    /// speed.
    /// </summary>
    private Dictionary<int, Dictionary<int, string>> m_monitorTexts = new Dictionary<int, Dictionary<int, string>>();

    private Dictionary<int, Dictionary<int, bool>> m_isPlaybackFlags = new Dictionary<int, Dictionary<int, bool>>();

    private Dictionary<int, Dictionary<int, int>> m_playbackSpeeds = new Dictionary<int, Dictionary<int, int>>();

    private Dictionary<int, Dictionary<int, bool>> m_isFrozenFlags = new Dictionary<int, Dictionary<int, bool>>();

    private Dictionary<int, Dictionary<int, int>> m_waitingTimesS = new Dictionary<int, Dictionary<int, int>>();

    /// <summary>
    /// The toggle flips every half second; it blinks the live status texts and the per-line alarm
    /// text.
    /// </summary>
    private DateTime m_lastToggleTime = DateTime.MinValue;

    private bool m_toggleState = false;

    /// <summary>
    /// Indexed by content, line and coder. Coder key 0 holds the per-line overlay covering the
    /// screen, which Timer_Tick creates only for Alarm and MonitorInfo.
    /// </summary>
    private Dictionary<StampingContentType, Dictionary<int, Dictionary<int, TextOverlay>>> m_textOverlays = new Dictionary<StampingContentType, Dictionary<int, Dictionary<int, TextOverlay>>>();

    /// <summary>
    /// Even a tick without changes becomes a forced one once two seconds have passed since the last
    /// forced tick, so stamps are re-raised regularly.
    /// </summary>
    private DateTime m_previousBringToFrontSystemTime = DateTime.Now;

    /// <summary>
    /// Set when the monitor-info texts are built; Timer_Tick switches the mode back to Off ten
    /// seconds later.
    /// </summary>
    private DateTime m_monitorInfoPopupSystemTime = DateTime.Now;

    private bool m_contextMenuHasClosed = false;

    private bool m_configHasChanged = true;

    private bool m_alarmTextHasChanged = true;

    /// <summary>
    /// Per content, line and coder dirty flags, set by the event handlers and cleared by Timer_Tick
    /// once the text is applied. Entries are created on first write, so a coder without an entry is
    /// skipped.
    /// </summary>
    private Dictionary<StampingContentType, Dictionary<int, Dictionary<int, bool>>> m_textHasChanged = new Dictionary<StampingContentType, Dictionary<int, Dictionary<int, bool>>>();

    /// <summary>
    /// While any line has a context menu open, Timer_Tick returns at once.
    /// </summary>
    private Dictionary<int, bool> m_contextMenuActive = new Dictionary<int, bool>();

    /// <summary>
    /// While any line is mid-layout-change, Timer_Tick returns at once; this pauses all lines, not
    /// just the changing one.
    /// </summary>
    private Dictionary<int, bool> m_layoutChangeInProgress = new Dictionary<int, bool>();

    private Dictionary<int, bool> m_layoutHasChanged = new Dictionary<int, bool>();

    /// <summary>
    /// Attributes for tile overlays and for the per-line overlay, each with per-line dirty flags.
    /// Config-driven contents store the same value in both, while MonitorInfo uses different values
    /// per mode.
    /// </summary>
    private Dictionary<StampingContentType, Dictionary<int, bool>> m_coderStampingAttributesHaveChanged = new Dictionary<StampingContentType, Dictionary<int, bool>>();

    private Dictionary<StampingContentType, Dictionary<int, bool>> m_lineStampingAttributesHaveChanged = new Dictionary<StampingContentType, Dictionary<int, bool>>();

    TextOverlayHandler.MonitorInfoModeType m_monitorInfoMode = TextOverlayHandler.MonitorInfoModeType.Off;

    private bool m_monitorInfoModeHasChanged = false;

    /// <summary>
    /// Config paths for mode and Custom attributes per content. MonitorInfo has no entry, so
    /// Timer_Tick fixes its mode and never parses attributes for it.
    /// </summary>
    private static Dictionary<TextOverlayHandler.StampingContentType, string> s_stampingModeConfigKeys;

    private static Dictionary<TextOverlayHandler.StampingContentType, string> s_stampingAttributesConfigKeys;

    private Dictionary<StampingContentType, StampingModeType> m_stampingModes = new Dictionary<StampingContentType, StampingModeType>();

    private Dictionary<StampingContentType, StampingAttributes> m_coderStampingAttributes = new Dictionary<StampingContentType, StampingAttributes>();

    private Dictionary<StampingContentType, StampingAttributes> m_lineStampingAttributes = new Dictionary<StampingContentType, StampingAttributes>();

    private static TextOverlayHandler s_instance;

    /// <summary>
    /// Time of the last completed tick; the early returns for a context menu or a layout change
    /// leave it unchanged.
    /// </summary>
    DateTime m_lastTickTime = DateTime.MinValue;

    /// <summary>
    /// Creates the singleton only once; later calls keep the existing instance.
    /// </summary>
    public static void Create()
    {
      if (TextOverlayHandler.s_instance == null)
        TextOverlayHandler.s_instance = new TextOverlayHandler();
    }

    private TextOverlayHandler()
    {
    }

    /// <summary>
    /// Sets the timer, builds the static key tables, prepares every per-content and per-line
    /// dictionary, and subscribes the handlers to the display, layout, menu and salvo events. A
    /// line whose display has no related screen gets no entries, so its events are ignored.
    /// </summary>
    public void Init(SortedDictionary<int, Display> displaysByLine)
    {
      m_timer.Interval = 100;
      m_timer.Tick += Timer_Tick;

      if (s_stampingModeConfigKeys == null)
      {
        s_stampingModeConfigKeys = new Dictionary<StampingContentType, string>();
        s_stampingModeConfigKeys[TextOverlayHandler.StampingContentType.Name] = "stamping/name/mode";
        s_stampingModeConfigKeys[TextOverlayHandler.StampingContentType.Time] = "stamping/time/mode";
        s_stampingModeConfigKeys[TextOverlayHandler.StampingContentType.Alarm] = "stamping/alarm/mode";
      }

      if (s_stampingAttributesConfigKeys == null)
      {
        s_stampingAttributesConfigKeys = new Dictionary<StampingContentType, string>();
        s_stampingAttributesConfigKeys[TextOverlayHandler.StampingContentType.Name] = "stamping/name/attr/overlay";
        s_stampingAttributesConfigKeys[TextOverlayHandler.StampingContentType.Time] = "stamping/time/attr/overlay";
        s_stampingAttributesConfigKeys[TextOverlayHandler.StampingContentType.Alarm] = "stamping/alarm/attr/overlay";
      }

      // Enum.GetValues covers all four contents, so dictionaries indexed by content always have a
      // key for every content.
      foreach (TextOverlayHandler.StampingContentType stampingContent in Enum.GetValues(typeof(TextOverlayHandler.StampingContentType)))
      {
        m_textOverlays[stampingContent] = new Dictionary<int, Dictionary<int, TextOverlay>>();
        m_stampingModes[stampingContent] = StampingModeType.Off;
        m_coderStampingAttributes[stampingContent] = new TextOverlayHandler.StampingAttributes(stampingContent, StampingModeType.Off);
        m_lineStampingAttributes[stampingContent] = new TextOverlayHandler.StampingAttributes(stampingContent, StampingModeType.Off);
        m_textHasChanged[stampingContent] = new Dictionary<int, Dictionary<int, bool>>();
        m_coderStampingAttributesHaveChanged[stampingContent] = new Dictionary<int, bool>();
        m_lineStampingAttributesHaveChanged[stampingContent] = new Dictionary<int, bool>();
      }


      foreach (int lineId in displaysByLine.Keys)
      {
        Screen screen = displaysByLine[lineId].RelatedScreen;
        if (screen != null)
        {
          m_lineIds.Add(lineId);
          m_screenBounds[lineId] = screen.Bounds;
          m_coderActiveFlags[lineId] = new Dictionary<int, bool>();
          m_tileLayouts[lineId] = new Dictionary<int, Rectangle>();
          m_cameraNames[lineId] = new Dictionary<int, string>();
          m_timeStampsUtc[lineId] = new Dictionary<int, DateTime>();
          m_localTimeOffsetsS[lineId] = new Dictionary<int, int>();
          m_alarmTexts[lineId] = new Dictionary<int, string>();
          m_monitorTexts[lineId] = new Dictionary<int, string>();
          m_isPlaybackFlags[lineId] = new Dictionary<int, bool>();
          m_playbackSpeeds[lineId] = new Dictionary<int, int>();
          m_isFrozenFlags[lineId] = new Dictionary<int, bool>();
          m_waitingTimesS[lineId] = new Dictionary<int, int>();
          m_contextMenuActive[lineId] = false;
          m_layoutChangeInProgress[lineId] = false;
          // The layout and attribute flags start true, so the first tick builds the overlays and
          // pushes the attributes.
          m_layoutHasChanged[lineId] = true;
          foreach (TextOverlayHandler.StampingContentType stampingContent in Enum.GetValues(typeof(TextOverlayHandler.StampingContentType)))
          {
            m_textOverlays[stampingContent][lineId] = new Dictionary<int, TextOverlay>();
            m_textHasChanged[stampingContent][lineId] = new Dictionary<int, bool>();
            m_coderStampingAttributesHaveChanged[stampingContent][lineId] = true;
            m_lineStampingAttributesHaveChanged[stampingContent][lineId] = true;
          }
        }
      }

      MainForm.BeginContextMenu += MainForm_BeginContextMenu;
      MainForm.EndContextMenu += MainForm_EndContextMenu;
      LayoutManager.BeginTileLayoutChange += LayoutManager_BeginTileLayoutChange;
      LayoutManager.EndTileLayoutChange += LayoutManager_EndTileLayoutChange;
      MitaLiaDisplay.CameraNameChanged += MitaLiaDisplay_CameraNameChanged;
      MitaLiaDisplay.VideoTimestampChanged += MitaLiaDisplay_VideoTimestampChanged;
      MitaLiaDisplay.VideoInputAlarmEvent += MitaLiaDisplay_VideoInputAlarmEvent;
      MitaLiaDisplay.PlaybackStateChanged += MitaLiaDisplay_PlaybackStateChanged;
      MitaLiaDisplay.PlaybackSpeedChanged += MitaLiaDisplay_PlaybackSpeedChanged;
      MitaLiaDisplay.FrozenStateChanged += MitaLiaDisplay_FrozenStateChanged;
      Salvo.SalvoPauseStateChanged += Salvo_SalvoPauseStateChanged;
      Monitor.EmptyDisplayReplacementEvent += Monitor_EmptyDisplayReplacementEvent;
    }

    /// <summary>
    /// Only sets a flag; the next tick re-reads modes and attributes from config.
    /// </summary>
    public void NotifyConfigHasChanged()
    {
      lock (m_mutex)
      {
        m_configHasChanged = true;
      }
    }

    /// <summary>
    /// Only sets a flag; the next tick reloads every alarm text from config.
    /// </summary>
    public void NotifyAlarmTextHasChanged()
    {
      lock (m_mutex)
      {
        m_alarmTextHasChanged = true;
      }
    }

    /// <summary>
    /// Hides every stamp on the line and sets both the per-line flag and the static flag.
    /// Timer_Tick and the bring-to-front tick then do nothing until the menu ends, so the stamps
    /// stay hidden. The static flag is shared by all lines.
    /// </summary>
    private void MainForm_BeginContextMenu(int lineId)
    {
      lock (m_mutex)
      {
        if (!m_lineIds.Contains(lineId))
          return;

        m_contextMenuActive[lineId] = true;
        TextOverlayHandler.TextOverlay.ContextMenuActive = true;

        foreach (TextOverlayHandler.StampingContentType stampingContent in Enum.GetValues(typeof(TextOverlayHandler.StampingContentType)))
        {
          foreach (int coderId in m_coderActiveFlags[lineId].Keys)
            m_textOverlays[stampingContent][lineId][coderId].Hide();
          // Only Alarm and MonitorInfo have a per-line overlay at key 0.
          if (m_textOverlays[stampingContent][lineId].ContainsKey(0))
            m_textOverlays[stampingContent][lineId][0].Hide();
        }
      }
    }

    /// <summary>
    /// m_contextMenuHasClosed forces the next tick to update every overlay and queue it for
    /// raising, which shows the stamps hidden when the menu opened. The static flag is cleared even
    /// if another line's menu is still open.
    /// </summary>
    private void MainForm_EndContextMenu(int lineId)
    {
      lock (m_mutex)
      {
        if (!m_lineIds.Contains(lineId))
          return;

        m_contextMenuActive[lineId] = false;
        TextOverlayHandler.TextOverlay.ContextMenuActive = false;
        m_contextMenuHasClosed = true;
      }
    }

    /// <summary>
    /// Hides all stamps of the line; Timer_Tick stays paused until EndTileLayoutChange clears the
    /// flag.
    /// </summary>
    private void LayoutManager_BeginTileLayoutChange(int lineId)
    {
      lock (m_mutex)
      {
        if (!m_lineIds.Contains(lineId))
          return;

        m_layoutChangeInProgress[lineId] = true;

        foreach (TextOverlayHandler.StampingContentType stampingContent in Enum.GetValues(typeof(TextOverlayHandler.StampingContentType)))
        {
          foreach (int coderId in m_coderActiveFlags[lineId].Keys)
            m_textOverlays[stampingContent][lineId][coderId].Hide();
          if (m_textOverlays[stampingContent][lineId].ContainsKey(0))
            m_textOverlays[stampingContent][lineId][0].Hide();
        }
      }
    }

    /// <summary>
    /// Replaces the stored layout with copies of the given rectangles and requests a rebuild.
    /// Coders missing from the new layout keep their overlays but are marked inactive during that
    /// rebuild.
    /// </summary>
    private void LayoutManager_EndTileLayoutChange(int lineId, Dictionary<int, Rectangle> tileLayout)
    {
      lock (m_mutex)
      {
        if (!m_lineIds.Contains(lineId))
          return;

        m_tileLayouts[lineId].Clear();
        foreach (int coderId in tileLayout.Keys)
        {
          Rectangle rectangle = tileLayout[coderId];
          m_tileLayouts[lineId][coderId] = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
        }

        m_layoutHasChanged[lineId] = true;
        m_layoutChangeInProgress[lineId] = false;
      }
    }

    private void MitaLiaDisplay_CameraNameChanged(int lineId, int coderId, string cameraName)
    {
      lock (m_mutex)
      {
        if (!m_lineIds.Contains(lineId))
          return;

        // The stored name is read only when the Name dirty flag is handled in Timer_Tick.
        m_cameraNames[lineId][coderId] = cameraName;
        m_textHasChanged[TextOverlayHandler.StampingContentType.Name][lineId][coderId] = true;
      }
    }

    private void MitaLiaDisplay_VideoTimestampChanged(int lineId, int coderId, DateTime timeStampUtc, int localTimeOffsetS)
    {
      lock (m_mutex)
      {
        if (!m_lineIds.Contains(lineId))
          return;

        // The stored time is formatted into HH:mm:ss only when Timer_Tick handles the Time dirty
        // flag.
        m_timeStampsUtc[lineId][coderId] = timeStampUtc;
        m_localTimeOffsetsS[lineId][coderId] = localTimeOffsetS;
        m_textHasChanged[TextOverlayHandler.StampingContentType.Time][lineId][coderId] = true;
      }
    }

    private void MitaLiaDisplay_VideoInputAlarmEvent(int lineId, int coderId, bool state)
    {
      lock (m_mutex)
      {
        if (!m_lineIds.Contains(lineId))
          return;

        int key = (lineId << 8) + coderId;
        string globalAlarmText = Config.GetString("stamping/alarm/text[@id='0']", "");
        string alarmText = Config.GetString(String.Format("stamping/alarm/text[@id='{0}']", key), "");

        // With a global text at id 0, an active alarm shows that text and an inactive one shows
        // the coder's own text. Without a global text, the coder's own text shows whatever the
        // state.
        string textToBeDisplayed = alarmText;
        if (globalAlarmText != "")
        {
          if (state)
            textToBeDisplayed = globalAlarmText;
        }

        // Only a real change raises the dirty flag, so repeated alarm events with the same text
        // cause no redraw.
        if (!m_alarmTexts[lineId].ContainsKey(coderId) || textToBeDisplayed != m_alarmTexts[lineId][coderId])
        {
          m_alarmTexts[lineId][coderId] = textToBeDisplayed;
          m_textHasChanged[TextOverlayHandler.StampingContentType.Alarm][lineId][coderId] = true;
        }
      }
    }

    private void MitaLiaDisplay_PlaybackStateChanged(int lineId, int coderId, bool isPlayback)
    {
      lock (m_mutex)
      {
        if (!m_lineIds.Contains(lineId))
          return;

        // Playback, speed and freeze changes all dirty the MonitorInfo text, which shows live
        // status only while the coder's fixed monitor text is empty.
        m_isPlaybackFlags[lineId][coderId] = isPlayback;
        m_textHasChanged[TextOverlayHandler.StampingContentType.MonitorInfo][lineId][coderId] = true;
      }
    }

    private void MitaLiaDisplay_PlaybackSpeedChanged(int lineId, int coderId, int playbackSpeed)
    {
      lock (m_mutex)
      {
        if (!m_lineIds.Contains(lineId))
          return;

        m_playbackSpeeds[lineId][coderId] = playbackSpeed;
        m_textHasChanged[TextOverlayHandler.StampingContentType.MonitorInfo][lineId][coderId] = true;
      }
    }

    private void MitaLiaDisplay_FrozenStateChanged(int lineId, int coderId, bool isFrozen)
    {
      lock (m_mutex)
      {
        if (!m_lineIds.Contains(lineId))
          return;

        m_isFrozenFlags[lineId][coderId] = isFrozen;
        m_textHasChanged[TextOverlayHandler.StampingContentType.MonitorInfo][lineId][coderId] = true;
      }
    }

    private void Salvo_SalvoPauseStateChanged(int lineId, int coderId, int waitingTimeS)
    {
      lock (m_mutex)
      {
        if (!m_lineIds.Contains(lineId))
          return;

        // No dirty flag is raised. While MonitorInfoMode is Off, Timer_Tick marks every
        // MonitorInfo text dirty each tick, so the countdown is picked up there.
        m_waitingTimesS[lineId][coderId] = waitingTimeS;
      }
    }

    /// <summary>
    /// A tile replaced by an empty display loses its name, and its time is set to
    /// DateTime.MinValue, which the Time branch of Timer_Tick shows as an empty text.
    /// </summary>
    private void Monitor_EmptyDisplayReplacementEvent(int lineId, int coderId)
    {
      lock (m_mutex)
      {
        if (!m_lineIds.Contains(lineId))
          return;

        m_cameraNames[lineId][coderId] = "";
        m_textHasChanged[TextOverlayHandler.StampingContentType.Name][lineId][coderId] = true;

        m_timeStampsUtc[lineId][coderId] = DateTime.MinValue;
        m_localTimeOffsetsS[lineId][coderId] = 0;
        m_textHasChanged[TextOverlayHandler.StampingContentType.Time][lineId][coderId] = true;
      }
    }

    /// <summary>
    /// Raises every rebuild flag, so the first tick re-reads config, alarm texts and layouts, then
    /// starts the timer.
    /// </summary>
    public void Start()
    {
      lock (m_mutex)
      {
        m_configHasChanged = true;
        m_alarmTextHasChanged = true;
        foreach (int lineId in m_lineIds)
        {
          m_layoutChangeInProgress[lineId] = false;
          m_layoutHasChanged[lineId] = true;
        }
      }

      m_timer.Start();

      if (m_writeLog)
      {
        try
        {
          // Closes any writer left from an earlier Start; a failure to open leaves logging off.
          if (m_logWriter != null)
            m_logWriter.Close();
          m_logWriter = new StreamWriter(Config.LogDir + "\\TextOverlayHandler.txt");
        }
        catch
        {
          m_logWriter = null;
        }
      }
    }

    /// <summary>
    /// Stops the timer and closes the log writer, ignoring errors on close. The overlays and their
    /// forms are left as they are.
    /// </summary>
    public void Stop()
    {
      m_timer.Stop();
      try
      {
        if (m_logWriter != null)
          m_logWriter.Close();
        m_logWriter = null;
      }
      catch
      { // ignore
      }
    }

    /// <summary>
    /// Main per-tick step. It reads config and monitor-info mode, rebuilds overlays for changed
    /// layouts, reloads alarm texts and pushes attributes. It then blinks, turns dirty data into
    /// overlay texts, updates every overlay and queues it for raising on forced ticks, and finally
    /// times out monitor info.
    /// </summary>
    private void Timer_Tick(Object sender, EventArgs e)
    {
      DateTime now = DateTime.Now;
      // The guard above 99 ms drops ticks that arrive closer together than the 100 ms interval.
      if ((now - m_lastTickTime).TotalMilliseconds > 99) // min 100ms
      {
        DateTime tickStart = now;

        lock (m_mutex)
        {
          bool forceUpdate = false;
          foreach (int lineId in m_lineIds)
          {
            // The return leaves the lock and the whole tick, skipping the duration log and the
            // update of m_lastTickTime.
            if (m_contextMenuActive[lineId])
              return;
          }

          foreach (int lineId in m_lineIds)
          {
            if (m_layoutChangeInProgress[lineId])
              return;
          }

          // A closed context menu forces this tick to update and raise every overlay.
          if (m_contextMenuHasClosed)
          {
            forceUpdate = true;
            m_contextMenuHasClosed = false;
          }

          // Each mode integer is cast directly to StampingModeType. Custom reads the attributes,
          // which fails only for a content without a config key, and falls back to the Off
          // defaults.
          if (m_configHasChanged)
          {
            foreach (StampingContentType stampingContent in Enum.GetValues(typeof(StampingContentType)))
            {
              if (stampingContent == StampingContentType.MonitorInfo)
                m_stampingModes[StampingContentType.MonitorInfo] = StampingModeType.Custom; // always custom
              else
                m_stampingModes[stampingContent] = (StampingModeType)Config.GetInt32(s_stampingModeConfigKeys[stampingContent], (int)StampingModeType.Off);
            }

            foreach (StampingContentType stampingContent in Enum.GetValues(typeof(StampingContentType)))
            {
              if (stampingContent != StampingContentType.MonitorInfo)
              {
                StampingAttributes stampingAttributes;
                if (m_stampingModes[stampingContent] == StampingModeType.Custom)
                {
                  if (!TryParseAttributes(stampingContent, out stampingAttributes))
                    stampingAttributes = new StampingAttributes(stampingContent, StampingModeType.Off);
                }
                else
                  stampingAttributes = new StampingAttributes(stampingContent, m_stampingModes[stampingContent]);

                // The tile and line copies are compared separately, so each group of overlays gets
                // dirty flags only when its own stored attributes differ.
                if (!m_coderStampingAttributes[stampingContent].IsEqualTo(stampingAttributes))
                {
                  m_coderStampingAttributes[stampingContent] = stampingAttributes;
                  foreach (int lineId in m_lineIds)
                    m_coderStampingAttributesHaveChanged[stampingContent][lineId] = true;
                }

                if (!m_lineStampingAttributes[stampingContent].IsEqualTo(stampingAttributes))
                {
                  m_lineStampingAttributes[stampingContent] = stampingAttributes;
                  foreach (int lineId in m_lineIds)
                    m_lineStampingAttributesHaveChanged[stampingContent][lineId] = true;
                }
              }
            }

            forceUpdate = true;
            m_configHasChanged = false;
          }

          // Runs on a mode change and on every tick while the mode is Off. Off therefore clears
          // the fixed monitor texts and marks them dirty each tick, which keeps the live FREEZE,
          // salvo and playback status refreshing below.
          if (m_monitorInfoModeHasChanged || (m_monitorInfoMode == MonitorInfoModeType.Off))
          {
            TextOverlayHandler.StampingAttributes coderAttributes = null;
            TextOverlayHandler.StampingAttributes lineAttributes = null;

            if (m_monitorInfoMode == MonitorInfoModeType.Off)
            { // end of timed activation, open for reactivation
              // In Off, the tile monitor-info stamps use opaque red text, 0.12 of the screen high,
              // at the tile's top-left.
              coderAttributes = new StampingAttributes(0.0, 0.0, 0.12, Color.FromArgb(255, 255, 0, 0), Color.FromArgb(63, 0, 0, 0));
              foreach (int lineId in m_lineIds)
              {
                foreach (int coderId in m_coderActiveFlags[lineId].Keys)
                {
                  m_monitorTexts[lineId][coderId] = "";
                  m_textHasChanged[TextOverlayHandler.StampingContentType.MonitorInfo][lineId][coderId] = true;
                }
                m_monitorTexts[lineId][0] = "";
                m_textHasChanged[TextOverlayHandler.StampingContentType.MonitorInfo][lineId][0] = true;
              }
            }
            else if (m_monitorInfoMode == MonitorInfoModeType.Monitor)
            {
              // monitorlabel
              coderAttributes = new StampingAttributes(0.0, 0.40, 0.04, Color.FromArgb(255, 255, 255, 0), Color.FromArgb(63, 0, 0, 0));
              // lable on all
              lineAttributes = new StampingAttributes(0.0, 0.40, 0.25, Color.FromArgb(255, 255, 255, 0), Color.FromArgb(63, 0, 0, 0));

              // create stamps for monitor
              uint ipAddress = Config.GetUInt32("ipAddress", 0);

              string ipAddressText = string.Format("{0}.{1}.{2}.{3}", ipAddress & 255, (ipAddress >> 8) & 255, (ipAddress >> 16) & 255, (ipAddress >> 24) & 255);
              if (ipAddressText == "0.0.0.0")
                ipAddressText = "127.0.0.1";

              // Searches up to four configured decoder addresses for this device's address. An
              // unset first slot selects index 0 and an unset later slot is skipped, while no
              // match leaves -1, which then appears in the config key names below.
              int hmonIndex = -1;
              for (int hmonCandidate = 0; hmonCandidate < 4; hmonCandidate++)
              {
                uint candidateIpAddress = Config.GetUInt32(String.Format("decoderIp{0}", hmonCandidate), 0);
                if (candidateIpAddress == 0)
                {
                  if (hmonCandidate == 0) // all other remain -1
                  {
                    hmonIndex = 0;// backward compatibility for projects with one hmon
                    break;
                  }
                  else
                  {
                    continue;// ignore the uninitialised hmon as candidate
                  }
                }

                if (candidateIpAddress == ipAddress)
                {
                  hmonIndex = hmonCandidate;
                  break;
                }
              }

              foreach (int lineId in m_lineIds)
              {
                // The keys are copied first because the loop writes to the same dictionary.
                List<int> codersKeys = new List<int>(m_monitorTexts[lineId].Keys);
                foreach (int coderId in codersKeys)
                {
                  m_monitorTexts[lineId][coderId] = String.Format("Monitor {0}.{1}", lineId, coderId);
                  m_textHasChanged[TextOverlayHandler.StampingContentType.MonitorInfo][lineId][coderId] = true;
                }


                // add the screen stamps
                m_monitorTexts[lineId][0] = string.Format("Screen {0}", lineId);
                m_textHasChanged[TextOverlayHandler.StampingContentType.MonitorInfo][lineId][0] = true;


                int monitorStartIndex = Config.GetInt32(String.Format("monitorStartIndex{0}_{1}", hmonIndex, lineId), -1);
                int monitorMaxCount = Config.GetInt32(String.Format("monitorMaxCount{0}_{1}", hmonIndex, lineId), -1);

                for (int cameoIndex = 1; cameoIndex <= monitorMaxCount; cameoIndex++)
                {
                  m_monitorTexts[lineId][cameoIndex] = String.Format("Mon{0} = {1}.{2} / {3}", monitorStartIndex + cameoIndex - 1, lineId, cameoIndex, ipAddressText);
                  m_textHasChanged[TextOverlayHandler.StampingContentType.MonitorInfo][lineId][cameoIndex] = true;
                }
              }
              m_monitorInfoPopupSystemTime = DateTime.Now;
            }
            // just cameo
            else if (m_monitorInfoMode == MonitorInfoModeType.Camera)
            {
              // monitorlabel
              coderAttributes = new StampingAttributes(0.0, 0.40, 0.04, Color.FromArgb(255, 255, 0, 0), Color.FromArgb(63, 0, 0, 0));

              // create stamps for camera
              Dictionary<int, Dictionary<int, int>> aliasIndexList = new Dictionary<int, Dictionary<int, int>>();
              Dictionary<int, Dictionary<int, Tuple<string, int>>> ipAddressAndPresetList = new Dictionary<int, Dictionary<int, Tuple<String, int>>>();
              Dictionary<int, Dictionary<int, int>> linenumberList = new Dictionary<int, Dictionary<int, int>>();
              Dictionary<int, Dictionary<int, int>> codernumberList = new Dictionary<int, Dictionary<int, int>>();

              foreach (int lineId in m_lineIds)
              {
                aliasIndexList[lineId] = new Dictionary<int, int>();
                ipAddressAndPresetList[lineId] = new Dictionary<int, Tuple<String, int>>();
                linenumberList[lineId] = new Dictionary<int, int>();
                codernumberList[lineId] = new Dictionary<int, int>();
              }

              // camera port is needed for network with PM or VT at the same time
              foreach (int lineId in m_lineIds)
              {
                // Reads each monitor connection entry. The tile id is the element name with its
                // first ten characters dropped, parsed as a number, plus one.
                List<Tuple<string, string>> listOfConnections = Config.GetChildElements($"monitors/monitor{lineId}/connection");
                foreach (var connection in listOfConnections)
                {
                  int virtualCoderId = Convert.ToInt32(connection.Item1.Substring(10)) + 1;
                  CfgTileInfo tileInfo = new CfgTileInfo(lineId, virtualCoderId);
                  tileInfo.LoadFromConfig();
                  string ipAddressDirty = tileInfo.Url;

                  int indexA = ipAddressDirty.IndexOf("://");
                  if (indexA >= 0)
                    ipAddressDirty = ipAddressDirty.Substring(indexA + 3); // removes scheme

                  int indexD = ipAddressDirty.IndexOf("@");
                  if (indexD >= 0)
                    ipAddressDirty = ipAddressDirty.Substring(indexD + 1); // removes username and password

                  int indexB = ipAddressDirty.IndexOf(":");
                  if (indexB >= 0)
                    ipAddressDirty = ipAddressDirty.Substring(0, indexB); // removes port

                  int indexC = ipAddressDirty.IndexOf("/");
                  if (indexC >= 0)
                    ipAddressDirty = ipAddressDirty.Substring(0, indexC); // removes path

                  int indexE = ipAddressDirty.IndexOf(" ");
                  if (indexE >= 0)
                    ipAddressDirty = ipAddressDirty.Substring(0, indexE);

                  if (tileInfo.Port > 0)
                  {
                    string portAppend = ":" + tileInfo.Port.ToString();
                    ipAddressDirty += portAppend;
                  }


                  ipAddressAndPresetList[lineId][virtualCoderId] = new Tuple<String, Int32>(ipAddressDirty, tileInfo.Preset); // address with optional port, preset

                  linenumberList[lineId][virtualCoderId] = tileInfo.EncoderLineId;
                  codernumberList[lineId][virtualCoderId] = tileInfo.EncoderId;
                }
              }

              // Space-separated salvo indices, each looked up as "salvoCamera" plus the index; an
              // empty entry is skipped.
              string[] entriesToKeepTrackOf = (Config.GetString("salvoCameraIndices", "")).Split(' ');
              foreach (string salvoNumbIndex in entriesToKeepTrackOf)
              {
                string salvoString = Config.GetString("salvoCamera" + salvoNumbIndex, ""); // fullstring from rcss file
                if (salvoString != "") // if fullstring not empy
                {
                  foreach (int lineId in m_lineIds)
                  {
                    foreach (int virtualCoderId in ipAddressAndPresetList[lineId].Keys)
                    {
                      // The salvo string is reduced to its host in the same way as the tile URL,
                      // except that its port is kept, because ':' is not stripped here.
                      string fullstring = salvoString;

                      int indexA = fullstring.IndexOf("://");
                      if (indexA >= 0)
                        fullstring = fullstring.Substring(indexA + 3);

                      int indexD = fullstring.IndexOf("@");
                      if (indexD >= 0)
                        fullstring = fullstring.Substring(indexD + 1);

                      // find the end of the url
                      int indexE = fullstring.IndexOf(" ");
                      if (indexE >= 0)
                        fullstring = fullstring.Substring(0, indexE);
                      
                      int indexC = fullstring.IndexOf("/");
                      if (indexC >= 0)
                        fullstring = fullstring.Substring(0, indexC);

                      // check if strings which are "known" are included in the salvo alias which is "expected"
                      if (ipAddressAndPresetList[lineId][virtualCoderId].Item1 != "" && salvoString.IndexOf(ipAddressAndPresetList[lineId][virtualCoderId].Item1) >= 0)
                      {

                        if (ipAddressAndPresetList[lineId][virtualCoderId].Item1.IndexOf(fullstring) >= 0) // if the ip adress is the same as the expected
                        {
                          bool lineMatch = true;
                          bool coderMatch = true;
                          bool presetMatch = true;
                          //check if line,coder and preset matches
                          string[] tmpList = salvoString.Split(' ');

                          // The line=, coder= and preset= tokens must equal the tile's encoder
                          // line, encoder id and preset, and an absent token counts as a match. A
                          // non-positive encoder line matches only line=1, and a non-positive
                          // encoder id matches coder=0 or coder=1.
                          foreach (string s in tmpList)
                          {
                            if (s.IndexOf("line=") == 0)
                            {
                              lineMatch = false;
                              if (linenumberList[lineId][virtualCoderId] > 0)
                              {
                                if (s == $"line={linenumberList[lineId][virtualCoderId]}")
                                  lineMatch = true;
                              }
                              else if (s == "line=1")
                                lineMatch = true;

                            }
                            else if (s.IndexOf("coder=") == 0)
                            {
                              coderMatch = false;
                              if (codernumberList[lineId][virtualCoderId] > 0)
                              {
                                if (s == $"coder={codernumberList[lineId][virtualCoderId]}")
                                  coderMatch = true;
                              }
                              else if (s == "coder=0" || s == "coder=1")
                              { coderMatch = true; }
                            }
                            else if (s.IndexOf("preset=") == 0)
                            {
                              presetMatch = false;
                              if (s == $"preset={ipAddressAndPresetList[lineId][virtualCoderId].Item2}")
                                presetMatch = true;
                            }

                          }

                          // The salvo index is parsed as hexadecimal, so "A" gives 10. A later
                          // matching salvo overwrites an earlier one for the same tile.
                          if (lineMatch && coderMatch && presetMatch) // if all match add alias
                            aliasIndexList[lineId][virtualCoderId] = Convert.ToInt32(salvoNumbIndex, 16);

                        }
                      }
                    }
                  }
                }
              }

              // set the monitor info text
              foreach (int lineId in m_lineIds)
              {
                // Camera mode clears the screen-level text and shows labels only on the tiles.
                m_monitorTexts[lineId][0] = "";
                m_textHasChanged[TextOverlayHandler.StampingContentType.MonitorInfo][lineId][0] = true;

                // set all the texts on the tiles
                foreach (int virtualCoderId in ipAddressAndPresetList[lineId].Keys)
                {
                  if (ipAddressAndPresetList[lineId][virtualCoderId].Item1 != "")
                  {
                    string additionalStringWhenMap = linenumberList[lineId][virtualCoderId].ToString();
                    if (codernumberList[lineId][virtualCoderId] > 0)
                      additionalStringWhenMap += "." + (codernumberList[lineId][virtualCoderId]).ToString();

                    additionalStringWhenMap += " / " + ipAddressAndPresetList[lineId][virtualCoderId].Item1;

                    if (aliasIndexList[lineId].ContainsKey(virtualCoderId)) 
                      m_monitorTexts[lineId][virtualCoderId] = $"Cam{GetCameraAlias((ushort)aliasIndexList[lineId][virtualCoderId])} = {additionalStringWhenMap}";
                    else
                      m_monitorTexts[lineId][virtualCoderId] = additionalStringWhenMap;

                    m_textHasChanged[TextOverlayHandler.StampingContentType.MonitorInfo][lineId][virtualCoderId] = true;
                  }
                }
              }
              m_monitorInfoPopupSystemTime = DateTime.Now;
            }
            // just text
            else if (m_monitorInfoMode == MonitorInfoModeType.Load)
            {
              // monitorlabel
              lineAttributes = new StampingAttributes(0.0, 0.40, 0.06, Color.FromArgb(255, 127, 127, 255), Color.FromArgb(63, 0, 0, 0));

              // -1 and -273 mark unknown values: an unknown CPU load prints "CPU ?%", and the
              // temperature is printed only above zero.
              int cpuLoadInPercent = -1;
              bool processorOverload = false;
              if (MonitorWallCarrier.LoadInfo != null)
              {
                if (MonitorWallCarrier.LoadInfo.StatisticsInfo != null)
                {
                  cpuLoadInPercent = MonitorWallCarrier.LoadInfo.StatisticsInfo.CpuLoadInPercent;
                  processorOverload = MonitorWallCarrier.LoadInfo.ProcessorOverload;
                }
              }

              int memoryLoadInPercent = -1;
              bool memoryOverload = false;
              if (MonitorWallCarrier.MemoryInfo != null)
              {
                memoryLoadInPercent = MonitorWallCarrier.MemoryInfo.MemoryLoadInPercent;
                memoryOverload = MonitorWallCarrier.MemoryInfo.MemoryOverload;
              }
              int videoMemoryLoad = Config.GetInt32("videoMemoryLoad", 0);
              int videoMemoryBudget = Config.GetInt32("videoMemoryBudget", 0);
              int videoMemoryLoadInPercent = -1;
              // Integer percentage, so 300 of a 1200 budget gives 25. A zero budget leaves it
              // unknown, and it is then omitted.
              if (videoMemoryBudget > 0)
                videoMemoryLoadInPercent = (videoMemoryLoad * 100) / videoMemoryBudget;

              int temperature = -273;
              bool thermalOverload = false;
              if (MonitorWallCarrier.TemperatureInfo != null)
              {
                temperature = MonitorWallCarrier.TemperatureInfo.Temperature;
                thermalOverload = MonitorWallCarrier.TemperatureInfo.ThermalOverload;
              }

              StringBuilder sb = new StringBuilder();
              if (cpuLoadInPercent < 0)
                sb.Append($"CPU ?%");
              else
                sb.Append($"CPU {cpuLoadInPercent}%");
              if (temperature > 0)
                sb.Append($" ({temperature}C)");

              // An overload note replaces everything after the CPU part. Example without
              // overloads: "CPU 42% (65C) - Memory 30% - Video Memory 25%".
              if (thermalOverload)
                sb.Append($" [Recovering from Thermal Overload]");
              else if (processorOverload)
                sb.Append($" [Recovering from Processing/Decoding Overload]");
              else
              {
                if (memoryLoadInPercent >= 0)
                  sb.Append($" - Memory {memoryLoadInPercent}%");
                if (memoryOverload)
                  sb.Append($" [Memory Overload]");
                else
                {
                  if (videoMemoryLoadInPercent >= 0)
                    sb.Append($" - Video Memory {videoMemoryLoadInPercent}%");
                }
              }

              // Load mode clears every tile text and puts the load line only on each screen's
              // overlay.
              foreach (int lineId in m_lineIds)
              {
                List<int> codersKeys = new List<int>(m_monitorTexts[lineId].Keys);
                foreach (int coderId in codersKeys)
                {
                  m_monitorTexts[lineId][coderId] = "";
                  m_textHasChanged[TextOverlayHandler.StampingContentType.MonitorInfo][lineId][coderId] = true;
                }


                // add the screen stamps (dark grey background, blue text) 
                m_monitorTexts[lineId][0] = sb.ToString();
                m_textHasChanged[TextOverlayHandler.StampingContentType.MonitorInfo][lineId][0] = true;
              }

              m_monitorInfoPopupSystemTime = DateTime.Now;
            }

            // Only the attributes this mode set are applied: Off and Camera change only the tile
            // overlays, Load only the per-line overlay, Monitor both. The others keep their
            // previous values.
            if (coderAttributes != null)
            {
              if (!m_coderStampingAttributes[TextOverlayHandler.StampingContentType.MonitorInfo].IsEqualTo(coderAttributes))
              {
                m_coderStampingAttributes[TextOverlayHandler.StampingContentType.MonitorInfo] = coderAttributes;
                foreach (int lineId in m_lineIds)
                  m_coderStampingAttributesHaveChanged[TextOverlayHandler.StampingContentType.MonitorInfo][lineId] = true;
              }
            }

            if (lineAttributes != null)
            {
              if (!m_lineStampingAttributes[TextOverlayHandler.StampingContentType.MonitorInfo].IsEqualTo(lineAttributes))
              {
                m_lineStampingAttributes[TextOverlayHandler.StampingContentType.MonitorInfo] = lineAttributes;
                foreach (int lineId in m_lineIds)
                  m_lineStampingAttributesHaveChanged[TextOverlayHandler.StampingContentType.MonitorInfo][lineId] = true;
              }
            }

            // Forces only on a real mode change, not on the repeated Off passes, which would
            // otherwise force every tick.
            if (m_monitorInfoModeHasChanged)
              forceUpdate = true;
            m_monitorInfoModeHasChanged = false;
          }



          // Rebuilds a changed line: it makes sure the per-line alarm and monitor-info overlays
          // exist, sizes them to the screen, then creates, links and sizes the tile overlays.
          foreach (int lineId in m_lineIds)
          {
            if (m_layoutHasChanged[lineId])
            {
              TextOverlayHandler.TextOverlay textOverlay;
              int cameoDistance;
              Rectangle lineRectangle;

              if (!m_textOverlays[TextOverlayHandler.StampingContentType.Alarm][lineId].ContainsKey(0))
                m_textOverlays[TextOverlayHandler.StampingContentType.Alarm][lineId][0] = new TextOverlay(TextOverlayHandler.StampingContentType.Alarm, m_lineStampingAttributes[TextOverlayHandler.StampingContentType.Alarm]);
              textOverlay = m_textOverlays[TextOverlayHandler.StampingContentType.Alarm][lineId][0];
              textOverlay.ClientRectangle = m_screenBounds[lineId];
              cameoDistance = Config.GetInt32("CameoDistance", 4);
              lineRectangle = m_screenBounds[lineId];
              // Insets the screen by CameoDistance on each side: 1920 × 1080 with 4 gives X 4, Y 4
              // and 1912 × 1072. A side too small keeps its size with origin 0; X and Y are
              // relative because ClientRectangle carries the screen origin.
              if (lineRectangle.Width > 2 * cameoDistance)
              {
                lineRectangle.X = cameoDistance;
                lineRectangle.Width -= 2 * cameoDistance;
              }
              else
                lineRectangle.X = 0;
              if (lineRectangle.Height > 2 * cameoDistance)
              {
                lineRectangle.Y = cameoDistance;
                lineRectangle.Height -= 2 * cameoDistance;
              }
              else
                lineRectangle.Y = 0;
              textOverlay.TileRectangle = lineRectangle;
              textOverlay.ScalingRatio = 1.0;

              if (!m_textOverlays[TextOverlayHandler.StampingContentType.MonitorInfo][lineId].ContainsKey(0))
                m_textOverlays[TextOverlayHandler.StampingContentType.MonitorInfo][lineId][0] = new TextOverlay(TextOverlayHandler.StampingContentType.MonitorInfo, m_lineStampingAttributes[TextOverlayHandler.StampingContentType.MonitorInfo]);
              textOverlay = m_textOverlays[TextOverlayHandler.StampingContentType.MonitorInfo][lineId][0];
              textOverlay.ClientRectangle = m_screenBounds[lineId];
              cameoDistance = Config.GetInt32("CameoDistance", 4);
              lineRectangle = m_screenBounds[lineId];
              if (lineRectangle.Width > 2 * cameoDistance)
              {
                lineRectangle.X = cameoDistance;
                lineRectangle.Width -= 2 * cameoDistance;
              }
              else
                lineRectangle.X = 0;
              if (lineRectangle.Height > 2 * cameoDistance)
              {
                lineRectangle.Y = cameoDistance;
                lineRectangle.Height -= 2 * cameoDistance;
              }
              else
                lineRectangle.Y = 0;
              textOverlay.TileRectangle = lineRectangle;
              textOverlay.ScalingRatio = 1.0;

              foreach (TextOverlayHandler.StampingContentType stampingContent in Enum.GetValues(typeof(TextOverlayHandler.StampingContentType)))
              {
                // Every coder is first marked inactive, then only coders present in the new layout
                // are reactivated; the flags are rewritten once per content with the same result.
                List<int> coderIdList = new List<int>(m_coderActiveFlags[lineId].Keys);
                foreach (int coderId in coderIdList)
                  m_coderActiveFlags[lineId][coderId] = false;
                // Tallest tile on the line, which serves as the reference for text scaling.
                int maxHeight = int.MinValue;
                foreach (int coderId in m_tileLayouts[lineId].Keys)
                {
                  m_coderActiveFlags[lineId][coderId] = true;
                  if (!m_textOverlays[stampingContent][lineId].ContainsKey(coderId))
                  {
                    // Contents run in enum order, so the lower, more important overlays of this
                    // coder already exist when they are linked. The links run both ways, and each
                    // new tile overlay is also added to the per-line alarm overlay's
                    // more-important list.
                    m_textOverlays[stampingContent][lineId][coderId] = new TextOverlay(stampingContent, m_coderStampingAttributes[stampingContent]);
                    // The overlay for the alarm is the better/more important overlay!
                    m_textOverlays[TextOverlayHandler.StampingContentType.Alarm][lineId][0].MoreImportantTextOverlays.Add(m_textOverlays[stampingContent][lineId][coderId]);
                    for (int stampingContent1 = 0; stampingContent1 < (int)stampingContent; stampingContent1++)
                      m_textOverlays[stampingContent][lineId][coderId].MoreImportantTextOverlays.Add(m_textOverlays[(StampingContentType)stampingContent1][lineId][coderId]);
                    m_textOverlays[stampingContent][lineId][coderId].LessImportantTextOverlays.Add(m_textOverlays[TextOverlayHandler.StampingContentType.Alarm][lineId][0]);
                    for (int stampingContent1 = 0; stampingContent1 < (int)stampingContent; stampingContent1++)
                      m_textOverlays[(StampingContentType)stampingContent1][lineId][coderId].LessImportantTextOverlays.Add(m_textOverlays[stampingContent][lineId][coderId]);
                  }
                  m_textOverlays[stampingContent][lineId][coderId].ClientRectangle = m_screenBounds[lineId];
                  m_textOverlays[stampingContent][lineId][coderId].TileRectangle = m_tileLayouts[lineId][coderId];
                  if (maxHeight < (m_tileLayouts[lineId][coderId].Height))
                    maxHeight = m_tileLayouts[lineId][coderId].Height;
                }
                foreach (int coderId in m_tileLayouts[lineId].Keys)
                {
                  // A tile more than 2 px shorter than the tallest gets its text scaled by the
                  // square root of its height ratio: 270 against 540 gives √0.5 ≈ 0.71. Small
                  // tiles get smaller text, but larger relative to their size.
                  if (m_tileLayouts[lineId][coderId].Height < maxHeight - 2) // -2 due to minor rounding artefacts
                    m_textOverlays[stampingContent][lineId][coderId].ScalingRatio = Math.Sqrt((double)m_tileLayouts[lineId][coderId].Height / (double)maxHeight);
                  else
                    m_textOverlays[stampingContent][lineId][coderId].ScalingRatio = 1.0;
                }
              }

              forceUpdate = true;
              m_layoutHasChanged[lineId] = false;
            }
          }

          if (m_alarmTextHasChanged)
          {
            foreach (int lineId in m_lineIds)
            {
              foreach (int coderId in m_coderActiveFlags[lineId].Keys)
              {
                // Reloads each tile's own alarm text from config, ignoring the alarm state and any
                // global text that the alarm event handler applies.
                int key = (lineId << 8) + coderId;
                string alarmText = Config.GetString(String.Format("stamping/alarm/text[@id='{0}']", key), "");
                if (!m_alarmTexts[lineId].ContainsKey(coderId) || alarmText != m_alarmTexts[lineId][coderId])
                {
                  m_alarmTexts[lineId][coderId] = alarmText;
                  m_textHasChanged[TextOverlayHandler.StampingContentType.Alarm][lineId][coderId] = true;
                }
              }
              int keyLine = lineId << 8;
              string alarmLineText = Config.GetString(String.Format("stamping/alarm/text[@id='{0}']", keyLine), "");
              if (!m_alarmTexts[lineId].ContainsKey(0) || alarmLineText != m_alarmTexts[lineId][0])
                m_alarmTexts[lineId][0] = alarmLineText;
            }

            forceUpdate = true;
            m_alarmTextHasChanged = false;
          }

          foreach (StampingContentType stampingContent in Enum.GetValues(typeof(StampingContentType)))
          {
            foreach (int lineId in m_lineIds)
            {
              // Assignments go through the Attributes setter, which ignores equal values, and each
              // flag is cleared once applied.
              if (m_coderStampingAttributesHaveChanged[stampingContent][lineId])
              {
                foreach (int coderId in m_coderActiveFlags[lineId].Keys)
                  m_textOverlays[stampingContent][lineId][coderId].Attributes = m_coderStampingAttributes[stampingContent];
                forceUpdate = true;
                m_coderStampingAttributesHaveChanged[stampingContent][lineId] = false;
              }

              if (m_lineStampingAttributesHaveChanged[stampingContent][lineId])
              {
                if (m_textOverlays[stampingContent][lineId].ContainsKey(0))
                  m_textOverlays[stampingContent][lineId][0].Attributes = m_lineStampingAttributes[stampingContent];
                forceUpdate = true;
                m_lineStampingAttributesHaveChanged[stampingContent][lineId] = false;
              }
            }
          }

          // Flips at most twice per second and drives the blinking of live status and line alarm
          // texts.
          TimeSpan sinceLastToggle = now - m_lastToggleTime;
          if (sinceLastToggle > TimeSpan.FromSeconds(0.5))
          {
            m_lastToggleTime = now;
            m_toggleState = !m_toggleState;
          }

          foreach (StampingContentType stampingContent in Enum.GetValues(typeof(StampingContentType)))
          {
            foreach (int lineId in m_lineIds)
            {
              // Only dirty entries of coders that have a tile are refreshed; the dirty flags of
              // inactive coders stay set until those coders get a tile again.
              foreach (int coderId in m_coderActiveFlags[lineId].Keys)
              {
                if (m_coderActiveFlags[lineId][coderId])
                {
                  if (m_textHasChanged[stampingContent][lineId].ContainsKey(coderId))
                  {
                    if (m_textHasChanged[stampingContent][lineId][coderId])
                    {
                      if (stampingContent == TextOverlayHandler.StampingContentType.Name)
                      {
                        string cameraName = "";
                        if (m_cameraNames[lineId].ContainsKey(coderId))
                          cameraName = m_cameraNames[lineId][coderId];
                        // A changed name forces raising. The Time branch below does not force,
                        // since its text changes every second.
                        if (m_textOverlays[stampingContent][lineId][coderId].Text != cameraName)
                          forceUpdate = true;
                        m_textOverlays[stampingContent][lineId][coderId].Text = cameraName;
                      }
                      else if (stampingContent == TextOverlayHandler.StampingContentType.Time)
                      {
                        if (m_timeStampsUtc[lineId].ContainsKey(coderId))
                        {
                          if (m_timeStampsUtc[lineId][coderId] == DateTime.MinValue)
                            m_textOverlays[stampingContent][lineId][coderId].Text = "";
                          else
                          {
                            // Local time is UTC plus the offset in seconds: 12:00:05 UTC with 3600
                            // gives 13:00:05.
                            DateTime timeStampLocal = m_timeStampsUtc[lineId][coderId] + TimeSpan.FromSeconds(m_localTimeOffsetsS[lineId][coderId]);
                            m_textOverlays[stampingContent][lineId][coderId].Text = timeStampLocal.ToString("HH:mm:ss");
                          }
                        }
                        else
                          m_textOverlays[stampingContent][lineId][coderId].Text = "";
                      }
                      else if (stampingContent == TextOverlayHandler.StampingContentType.Alarm)
                      {
                        string alarmText = "";
                        if (m_alarmTexts[lineId].ContainsKey(coderId))
                          alarmText = m_alarmTexts[lineId][coderId];
                        if (m_textOverlays[stampingContent][lineId][coderId].Text != alarmText)
                          forceUpdate = true;
                        m_textOverlays[stampingContent][lineId][coderId].Text = alarmText;
                      }
                      else if (stampingContent == TextOverlayHandler.StampingContentType.MonitorInfo)
                      {
                        string monitorInfo = "";
                        if (m_monitorTexts[lineId].ContainsKey(coderId))
                        {
                          // An empty fixed text means live status: during the on phase of the
                          // toggle the status is built, during the off phase the stamp is blank,
                          // so it blinks. The dirty flag is renewed each tick while the mode is
                          // Off.
                          if (m_monitorTexts[lineId][coderId] == "")
                          {
                            if (m_toggleState)
                            {
                              bool isFrozen;
                              int waitingTimeS;
                              bool isPlayback;
                              int playbackSpeed;
                              // The salvo waiting time is consulted only when no frozen flag was
                              // ever recorded for the coder. Zero and Int32.MaxValue hide the
                              // countdown, and playback then overrides both with "R" and its
                              // speed.
                              if (m_isFrozenFlags[lineId].TryGetValue(coderId, out isFrozen))
                              {
                                if (isFrozen)
                                  monitorInfo = "FREEZE";
                              }
                              else if (m_waitingTimesS[lineId].TryGetValue(coderId, out waitingTimeS))
                              {
                                if ((waitingTimeS > 0) && (waitingTimeS != Int32.MaxValue))
                                  monitorInfo = waitingTimeS.ToString();
                              }
                              if (m_isPlaybackFlags[lineId].TryGetValue(coderId, out isPlayback))
                              {
                                if (isPlayback)
                                {
                                  monitorInfo = "R";
                                  if (m_playbackSpeeds[lineId].TryGetValue(coderId, out playbackSpeed))
                                  {
                                    if (playbackSpeed == 0)
                                      monitorInfo += " II";
                                    else
                                    {
                                      if (playbackSpeed < 0)
                                        monitorInfo += " -";
                                      else
                                        monitorInfo += " ";
                                      // The speed is in hundredths: 200 gives "2x", 150 gives
                                      // "1.5x", -125 gives "-1.25x" and 0 gives "R II".
                                      int playbackSpeedAbs = Math.Abs(playbackSpeed);
                                      if (playbackSpeedAbs % 100 == 0)
                                        monitorInfo += $"{playbackSpeedAbs / 100}x";
                                      else if (playbackSpeedAbs % 10 == 0)
                                        monitorInfo += $"{playbackSpeedAbs / 100}.{(playbackSpeedAbs % 100) / 10:D1}x";
                                      else
                                        monitorInfo += $"{playbackSpeedAbs / 100}.{(playbackSpeedAbs % 100)   :D2}x";
                                    }
                                  }
                                }
                              }
                            }
                          }
                          else
                            monitorInfo = m_monitorTexts[lineId][coderId];
                        }
                        if (m_textOverlays[stampingContent][lineId][coderId].Text != monitorInfo)
                          forceUpdate = true;
                        m_textOverlays[stampingContent][lineId][coderId].Text = monitorInfo;
                      }
                      else
                        m_textOverlays[stampingContent][lineId][coderId].Text = "";

                      m_textHasChanged[stampingContent][lineId][coderId] = false;
                    }
                  }
                }
              }
              // Only MonitorInfo has a screen-level text handled here; the line alarm text is
              // rewritten by the loop that follows.
              if (m_textHasChanged[stampingContent][lineId].ContainsKey(0))
              {
                if (m_textHasChanged[stampingContent][lineId][0])
                {
                  if (stampingContent == TextOverlayHandler.StampingContentType.MonitorInfo)
                  {
                    string monitorInfo = "";
                    if (m_monitorTexts[lineId].ContainsKey(0))
                      monitorInfo = m_monitorTexts[lineId][0];
                    if (m_textOverlays[stampingContent][lineId][0].Text != monitorInfo)
                      forceUpdate = true;
                    m_textOverlays[stampingContent][lineId][0].Text = monitorInfo;
                  }
                  m_textHasChanged[stampingContent][lineId][0] = false;
                }
              }
            }
          }

          // The line alarm overlay blinks: it shows its text only during the on phase of the
          // toggle. Indexing key 0 relies on the first layout rebuild having created it for every
          // line.
          foreach (int lineId in m_lineIds)
          {
            string alarmText = "";
            if (m_alarmTexts[lineId].ContainsKey(0) && m_textOverlays[TextOverlayHandler.StampingContentType.Alarm][lineId].ContainsKey(0))
            {
              if (m_toggleState)
                alarmText = m_alarmTexts[lineId][0];
            }
            if (m_textOverlays[TextOverlayHandler.StampingContentType.Alarm][lineId][0].Text != alarmText)
              forceUpdate = true;
            m_textOverlays[TextOverlayHandler.StampingContentType.Alarm][lineId][0].Text = alarmText;
          }

          // Also forces once two seconds have passed since the last forced tick.
          TimeSpan elapsedBringToFront = now - m_previousBringToFrontSystemTime;
          forceUpdate |= (elapsedBringToFront > TimeSpan.FromSeconds(2));
          if (forceUpdate)
            m_previousBringToFrontSystemTime = now;

          // Tile overlays are updated with their active flag; the per-line overlays always count
          // as displayed, so only text and mode decide whether they show.
          foreach (int lineId in m_lineIds)
          {
            foreach (StampingContentType stampingContent in Enum.GetValues(typeof(StampingContentType)))
            {

              foreach (int coderId in m_coderActiveFlags[lineId].Keys)
              {
                TextOverlay textOverlay = m_textOverlays[stampingContent][lineId][coderId];
                bool isDisplayed = m_coderActiveFlags[lineId][coderId];
                textOverlay.Update(isDisplayed);
                if (forceUpdate && isDisplayed)
                  textOverlay.InitiateBringToFront();
              }
              if (m_textOverlays[stampingContent][lineId].ContainsKey(0))
              {
                TextOverlay textOverlay = m_textOverlays[stampingContent][lineId][0];
                textOverlay.Update(true);
                if (forceUpdate)
                  textOverlay.InitiateBringToFront();
              }
            }
          }

          // Ten seconds after the texts were built, the mode returns to Off through the property,
          // and the next tick then clears the monitor texts.
          if (MonitorInfoMode != MonitorInfoModeType.Off)
          {
            TimeSpan elapsedMonitorInfoPopup = now - m_monitorInfoPopupSystemTime;
            bool deactivateMonitorInfo = (elapsedMonitorInfoPopup > TimeSpan.FromSeconds(10));
            if (deactivateMonitorInfo)
              MonitorInfoMode = MonitorInfoModeType.Off;
          }

        }

        // Ticks longer than 200 ms are logged at debug level.
        TimeSpan tickDuration = DateTime.Now - tickStart;
        if (tickDuration.TotalMilliseconds > 200)
          Logger.Log(Logger.LogType.Debug, "Text overlay handler duration {0}ms", (int)tickDuration.TotalMilliseconds);

        m_lastTickTime = DateTime.Now;
      }
    }

    /// <summary>
    /// Fails only for a content without a config key, which is MonitorInfo. x and y are scaled from
    /// 0–255 to 0–1 and size is a percentage: x 128 gives about 0.502, size 4 gives 0.04. Colours
    /// are read as hexadecimal ARGB, with fixed defaults when absent.
    /// </summary>
    private bool TryParseAttributes(TextOverlayHandler.StampingContentType stampingContent, out TextOverlayHandler.StampingAttributes stampingAttributes)
    {
      stampingAttributes = null;
      String configKey;
      if (!s_stampingAttributesConfigKeys.TryGetValue(stampingContent, out configKey))
        return false;
      double left = (double)Config.GetInt32(configKey + "/x", 0) / 255.0;
      double top = (double)Config.GetInt32(configKey + "/y", 0) / 255.0;
      double height = (double)Config.GetInt32(configKey + "/size", 4) / 100.0;
      uint foregroundArgb = Config.GetUInt32FromHex(configKey + "/color", 0x7FFFFFFF);
      Color foregroundColor = Color.FromArgb((int)(foregroundArgb >> 24) & 255, (int)(foregroundArgb >> 16) & 255, (int)(foregroundArgb >> 8) & 255, (int)foregroundArgb & 255);
      uint backgroundArgb = Config.GetUInt32FromHex(configKey + "/bgcolor", 0x7F000000);
      Color backgroundColor = Color.FromArgb((int)(backgroundArgb >> 24) & 255, (int)(backgroundArgb >> 16) & 255, (int)(backgroundArgb >> 8) & 255, (int)backgroundArgb & 255);
      stampingAttributes = new TextOverlayHandler.StampingAttributes(left, top, height, foregroundColor, backgroundColor);
      return true;
    }

  }

}
