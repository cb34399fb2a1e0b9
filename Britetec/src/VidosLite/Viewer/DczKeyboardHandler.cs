using System.Text;

namespace Britetec.VidosLite.Viewer
{
  /// <summary>
  /// DCZ-specific code of communication with the IP keyboard.
  /// </summary>
  public class DczKeyboardHandler : KeyboardHandler
  {
    /// @brief LED states.
    public enum LedState
    {
      On,
      Off,
      Blinking
    }

    protected static char[] m_keyCodeSeparators = new char[] { '[', ']' };

    protected StringBuilder m_ledControlMessage;
    protected DczKeyboardLocker m_keyboardLocker;
    protected DczInputSequence m_inputSequence;
    protected string m_dczKeyboardPortName = "";

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="localKbdIndexZeroBased"></param>
    public DczKeyboardHandler(int localKbdIndexZeroBased)
      : base(localKbdIndexZeroBased)
    {
      // This is a template that SetLedState patches in place. Index 4 holds the state sign, and
      // indices 5-6 hold the two key characters. Its length and layout must stay as they are.
      m_ledControlMessage = new StringBuilder("[Ledbxy]");
      m_keyboardLocker = new DczKeyboardLocker(this);
      m_inputSequence = new DczInputSequence(this, m_ipMatrixController);
    }

    /// <summary>
    /// Destructor.
    /// </summary>
    ~DczKeyboardHandler()
    {
      // A finalizer runs on the finalizer thread, and RemoveSerialPortForKbd takes m_spMutex and
      // writes to the port from there.
      RemoveSerialPortForKbd();
    }

    /// <summary>
    /// Set up the serial port communication with the keyboard.
    /// </summary>
    /// <param name="portName">Communication port for IP keyboard.</param>
    public override void CreateSerialPortForKbd(string portName)
    {
      // Any previous port is closed first, so calling this again reopens the port on the new name
      // instead of leaking the old one. A new handler has none: removing would stop its matrix
      // controller.
      if (m_serialPort != null) RemoveSerialPortForKbd();
      lock (m_spMutex)
      {
        try
        {
          // 19200 baud, 8 data bits, no parity, 1 stop bit, no handshake. The keyboard end must
          // use the same settings.
          m_serialPort = new System.IO.Ports.SerialPort(portName);
          m_serialPort.BaudRate = 19200;
          m_serialPort.Parity = System.IO.Ports.Parity.None;
          m_serialPort.StopBits = System.IO.Ports.StopBits.One;
          m_serialPort.DataBits = 8;
          m_serialPort.Handshake = System.IO.Ports.Handshake.None;
          m_serialPort.RtsEnable = true;
          m_serialPort.DataReceived += DataReceivedHandler;
          m_serialPort.Open();
          Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Info, "[{0}] Serial port {1} opened for kbd {2}.", GetType().Name, m_serialPort.PortName, m_indexZeroBased);
        }
        catch
        {
          // On failure the handler has no port, and the locker is neither activated nor locked, so
          // key input stays disabled.
          m_serialPort = null;
          Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Error, "[{0}] Failed to create serial port {1} for kbd {2}.", GetType().Name, portName, m_indexZeroBased);
          return;
        }
      }
      // Runs outside the lock because locking may light LEDs, and SetLedState takes m_spMutex
      // itself.
      m_keyboardLocker.Activate();
      m_keyboardLocker.Lock();
    }

    /// <summary>
    /// Release and remove the resources associated with the serial port communication with the keyboard.
    /// </summary>
    public override void RemoveSerialPortForKbd()
    {
      m_ipMatrixController.Stop();
      lock (m_spMutex)
      {
        // LEDs are switched off while the port is still open, because after removal the LED writes
        // are skipped.
        LightOff();
        try
        {
          if (m_serialPort != null)
          {
            m_serialPort.DataReceived -= DataReceivedHandler;
            if (m_serialPort.IsOpen) m_serialPort.Close();
            m_serialPort.Dispose();
            m_serialPort = null;
          }
          Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Info, "[{0}] Serial port of kbd {1} removed.", GetType().Name, m_indexZeroBased);
        }
        catch (System.Exception e)
        {
          Britetec.Util.Logger.Log(Britetec.Util.Logger.LogType.Error, "[{0}] Failure during removal of serial port of kbd {1}. {2}", GetType().Name, m_indexZeroBased, e.Message);
          m_serialPort = null;
        }
      }
      m_keyboardLocker.Deactivate();
    }

    /// <summary>
    /// Turn on the LEDs for functionality that was unlocked and can be used on the keyboard.
    /// </summary>
    public void LightActivatedFunctions()
    {
      SetLedState("13", LedState.On); //camera_1
      SetLedState("14", LedState.On); //camera_2
      SetLedState("15", LedState.On); //camera_3
      SetLedState("16", LedState.On); //camera_4
      SetLedState("17", LedState.On); //camera_5
      SetLedState("32", LedState.On); //F1
      SetLedState("38", LedState.On); //bookmark_1
      SetLedState("39", LedState.On); //bookmark_2
      if (MonitorWallCarrier.ReplayIsSupported)
      {
        // Bit 0 of the "permissions" setting lights the FF key, and only when replay is supported.
        if ((Config.GetInt32("permissions", 0) & (int)eDBUserPermission.cEDBUPReplay) > 0)
        SetLedState("41", LedState.On); //FF
      }
      SetLedState("42", LedState.On); //F4
      SetLedState("68", LedState.On); //Data
      SetLedState("48", LedState.On); //Audio
      SetLedState("58", LedState.On); //Freeze
      SetLedState("51", LedState.On); //PTZ
      SetLedState("52", LedState.On); //PTZ
      SetLedState("49", LedState.On); //joystick_b
      SetLedState("59", LedState.On); //joystick_q
      SetLedState("61", LedState.On); //joystick_r
      SetLedState("62", LedState.On); //joystick_s
      SetLedState("69", LedState.On); //Setup
      SetLedState("85", LedState.On); //Record

      m_inputSequence.PlaybackModeOff();
    }

    /// <summary>
    /// Turn on the LEDs as shown when the keyboard is unlocked.
    /// </summary>
    public void LightKeyboardUnlock()
    {
      LightActivatedFunctions();
    }
   
    /// <summary>
    /// Turn on the LEDs as shown when the keyboard is locked.
    /// </summary>
    public void LightKeyboardLock()
    {
      // Clear all LEDs first, so Setup is left as the only lit key while locked.
      SetLedState("Al", LedState.Off);
      SetLedState("69", LedState.On); //Setup
    }

    /// <summary>
    /// Turn off all LEDs.
    /// </summary>
    public void LightOff()
    {
      SetLedState("Al", LedState.Off); //All off
    }

    /// <summary>
    /// Set the state of an LED.
    /// </summary>
    /// <param name="keyIndices">Two hex digits in ASCII that describe the key whose state is to be changed, or "Al" to change all keys.</param>
    /// <param name="ledState">LED state to which the LED button changes: On, Off, or Blinking.</param>
    public void SetLedState(string keyIndices, LedState ledState)
    {
      // m_ledControlMessage is shared and patched in place outside the lock, so calls from several
      // threads can interleave and send mixed messages.
      switch (ledState)
      {
        case LedState.On: m_ledControlMessage[4] = '+'; break;
        case LedState.Blinking: m_ledControlMessage[4] = '/'; break;
        default: m_ledControlMessage[4] = '-'; break;
      }
      // The key index is mapped to its logical index before it is placed in the message. The
      // result must have at least two characters.
      keyIndices = m_inputSequence.LogicalKeyIndex(keyIndices);
      m_ledControlMessage[5] = keyIndices[0];
      m_ledControlMessage[6] = keyIndices[1];
      lock (m_spMutex)
      {
        if (m_serialPort != null)
        {
          try
          {
            m_serialPort.Write(m_ledControlMessage.ToString());
          }
          catch
          {
          }
        }
      }
    }

    /// <summary>
    /// Handle complete KB command given the serial port communication with the keyboard.
    /// </summary>
    /// <param name="sender">Serial port in which there is data to read.</param>
    /// <param name="e">Event arguments.</param>
    private void DataReceivedHandler(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
    {
      try
      {
        System.IO.Ports.SerialPort serialPort = (System.IO.Ports.SerialPort)sender;
        string str = serialPort.ReadExisting();
        // A read can hold several bracketed codes, and a code split across two reads is dropped in
        // pieces. Fragments of two characters or fewer are ignored.
        string [] keyCodes = str.Split(m_keyCodeSeparators, System.StringSplitOptions.RemoveEmptyEntries);
        foreach (var keyCode in keyCodes)
        {
          if (keyCode.Length > 2)
          {
            // The locker sees each code first. Only codes it does not consume reach the input
            // sequence, so a locked keyboard blocks normal input.
            bool processed = m_keyboardLocker.SendEvent(keyCode);
            if (processed == false) m_inputSequence.SendEvent(keyCode);
          }
        }
      }
      catch
      {
      }
    }

    public override void UpdateKeyboardPassword()
    {
      m_keyboardLocker.UpdatePassword();
    }


    public override void UpdateKeyboardTimeout()
    {
      m_keyboardLocker.UpdateTimeout();
    }
  }
}
