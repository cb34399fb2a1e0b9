using System;
using System.Windows.Forms;

namespace Britetec.VidosLite.Viewer
{
  /// <summary>
  /// Allows for simulation of keyboard buttons in the context of DCZ through mouse clicks.
  /// </summary>
  public class DczKeyboardEmulator
  {
    private IPMatrixController m_ipMatrixController = null;
    private DczInputSequence m_inputSequence = null;
    /// <summary>
    /// Speeds are step counts, always clamped to -7..7 before use.
    /// </summary>
    private int m_panSpeed = 0; //in half degrees per second
    private int m_tiltSpeed = 0; //in half degrees per second
    private int m_zoomSpeed = 0; //in percents of available zoom travel range per 10 seconds

    /// <summary>
    /// Constructor. 
    /// </summary>
    public DczKeyboardEmulator()
    {
      m_ipMatrixController = new IPMatrixController(0);
      m_inputSequence = new DczInputSequence(this, m_ipMatrixController);
    }

    /// <summary>
    /// Emulate pausing and resuming all displayed video and VCA streams (without audio).
    /// </summary>
    public void ToggleFreeze()
    {
      // Video and VCA are toggled separately. If they ever get out of step, each press keeps them
      // out of step.
      MonitorWallCarrier.Pause.Video = !MonitorWallCarrier.Pause.Video;
      MonitorWallCarrier.Pause.Vca = !MonitorWallCarrier.Pause.Vca;
    }

    /// <summary>
    /// Emulate muting of all audio signals.
    /// </summary>
    public void ToggleMute()
    {
      MonitorWallCarrier.Pause.Audio = !MonitorWallCarrier.Pause.Audio;
    }

    /// <summary>
    /// Emulate pressing of a specific button.
    /// </summary>
    /// <param name="key">Simulated button pressing.</param>
    public void DataReceivedHandler(char key)
    {
      try
      {
        // "K+" plus two digits is a key-press code. It is sent only if digits were added, which is
        // the length check below.
        string cmdString = "K+";
        string joystickString = "";
        switch (key)
        {
          case 'a': cmdString += "13"; break; //camera_1
          case 'b': cmdString += "14"; break; //camera_2
          case 'c': cmdString += "15"; break; //camera_3
          case 'd': cmdString += "16"; break; //camera_4
          case 'e': cmdString += "17"; break; //camera_5
          case '1': cmdString += "34"; break; //switch_1
          case '2': cmdString += "35"; break; //switch_2
          case '3': cmdString += "36"; break; //switch_3
          case 'h': cmdString += "38"; break; //bookmark_1
          case 'i': cmdString += "39"; break; //bookmark_2
          case 'j': cmdString += "41"; break; //FF
          case 'k': cmdString += "42"; break; //F4
          case '4': cmdString += "44"; break; //switch_12
          case '5': cmdString += "45"; break; //switch_22
          case '6': cmdString += "46"; break; //switch_32
          case 'l': cmdString += "48"; break; //Audio
          // These keys send a stop-joystick code before the key code, which resets all speeds to
          // zero.
          case 'm': cmdString += "49"; joystickString = GetJoystickStopKeyCode(); break; //joystick_b
          case 'n': cmdString += "51"; break; //PTZ
          case 'o': cmdString += "52"; break; //PTZ
          case '7': cmdString += "54"; break; //switch_42
          case '8': cmdString += "55"; break; //switch_52
          case '9': cmdString += "56"; break; //switch_62
          case 'p': cmdString += "58"; break; //Freeze
          case 'q': cmdString += "59"; joystickString = GetJoystickStopKeyCode(); break; //joystick_q
          case 'r': cmdString += "61"; break; //joystick_r
          case 's': cmdString += "62"; break; //joystick_s
          case '/': cmdString += "64"; joystickString = GetJoystickStopKeyCode(); break; //joystick_slash
          case '0': cmdString += "65"; break; //joystick_0
          case '*': cmdString += "66"; joystickString = GetJoystickStopKeyCode(); break; //joystick_asterisk
          case 't': cmdString += "68"; break; //Data
          case 'v': cmdString += "83"; break; //back
          case 'w': cmdString += "84"; break; //menu
          case 'x': cmdString += "85"; break; //Record
          case 'y': cmdString += "86"; break; //confirm
          case 'z': cmdString += "87"; break; //clear
          // Each press changes the speed by one step and sends the new absolute joystick state.
          // Steps past ±7 are clamped away.
          case '^': ++m_tiltSpeed; joystickString = GetJoystickKeyCode(); break; //joystick_t_up
          case 'V': --m_tiltSpeed; joystickString = GetJoystickKeyCode(); break; //joystick_t_down
          case '<': --m_panSpeed; joystickString = GetJoystickKeyCode(); break; //joystick_p_left
          case '>': ++m_panSpeed; joystickString = GetJoystickKeyCode(); break; //joystick_p_right
          case '+': ++m_zoomSpeed; joystickString = GetJoystickKeyCode(); break; //joystick_z_in
          case '-': --m_zoomSpeed; joystickString = GetJoystickKeyCode(); break; //joystick_z_out
          case '.': joystickString = GetJoystickStopKeyCode(); break; //joystick stop
          default: return;
        }
        // The joystick code is sent before the key code, so motion stops before the key acts.
        if (joystickString.Length > 0) m_inputSequence.SendEvent(joystickString);
        if (cmdString.Length > 2) m_inputSequence.SendEvent(cmdString);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Handle clicking of the button for stopping a hybrid joystick in its current state.
    /// </summary>
    /// <returns>String of the form "J{0}{1:D2}{2}{3:D2}{4}{5:D2}"</returns>
    private string GetJoystickStopKeyCode()
    {
      m_panSpeed = 0;
      m_tiltSpeed = 0;
      m_zoomSpeed = 0;
      return GetJoystickKeyCode(); 
    }

    /// <summary>
    /// Handle click to a hybrid joystick button.
    /// </summary>
    /// <returns>String of the form "J{0}{1:D2}{2}{3:D2}{4}{5:D2}" for the button received.</returns>
    private string GetJoystickKeyCode()
    {
      // Clamping writes back into the fields, so extra presses at the limit do not build up.
      if (m_panSpeed < -7) m_panSpeed = -7;
      else if (m_panSpeed > 7) m_panSpeed = 7;
      if (m_tiltSpeed < -7) m_tiltSpeed = -7;
      else if (m_tiltSpeed > 7) m_tiltSpeed = 7;
      if (m_zoomSpeed < -7) m_zoomSpeed = -7;
      else if (m_zoomSpeed > 7) m_zoomSpeed = 7;
      // A sign is added only for zero or positive values, because D2 supplies the minus sign
      // itself. Example: pan 3, tilt -2, zoom 0 gives "J+03-02+00".
      return string.Format("J{0}{1:D2}{2}{3:D2}{4}{5:D2}", m_panSpeed >= 0 ? "+" : "", m_panSpeed, m_tiltSpeed >= 0 ? "+" : "", m_tiltSpeed, m_zoomSpeed >= 0 ? "+" : "", m_zoomSpeed);
    }
  }
}
