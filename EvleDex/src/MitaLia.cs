/*
 * Declares the .NET side of a COM type library: sink helpers and event providers that turn .NET
 * event subscriptions into COM connection-point advisories, integer enums shared with the COM
 * side, and ComImport coclasses whose extern members the runtime forwards to the COM object
 * registered under each class Guid. For the raw events, adding a handler looks up the connection
 * point through a weakly held container the first time, advises a new sink and keeps it with its
 * cookie. Removing a handler unadvises the matching sink, and removing the last one releases the
 * connection point so the next add looks it up again. The raw-events provider locks on itself
 * around add, remove and Dispose, so these do not interleave on one instance.
 */
namespace EvleDex {
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Sink object for the replay stream events interface; its only state is the advisory cookie.
  /// </summary>
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class _IBVIPDeviceReplayStreamEvents_SinkHelper :  _IBVIPDeviceReplayStreamEvents
  {
    
    /// <summary>
    /// Holds the cookie that a connection point's Advise returns for this sink, the value Unadvise
    /// needs later; it is 0 until advised.
    /// </summary>
    public int m_dwCookie;
    
    internal _IBVIPDeviceReplayStreamEvents_SinkHelper()
    {
      this.m_dwCookie = 0;
      return;
    }
  }

  /// <summary>
  /// Connection-point bridge for the replay stream events, holding the same three fields as the
  /// raw-events provider.
  /// </summary>
  internal sealed class _IBVIPDeviceReplayStreamEvents_EventProvider : _IBVIPDeviceReplayStreamEvents_Event, System.IDisposable
{
    
    /// <summary>
    /// Weak reference, so this provider does not keep the COM container alive on its own.
    /// </summary>
    private System.WeakReference m_wkConnectionPointContainer;
    
    /// <summary>
    /// Advised sink helpers; created by Init, not by the constructor.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;
    
    /// <summary>
    /// Connection point found by Init; null until Init has run.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Resolves the connection point for the replay stream events interface from the container and
    /// starts an empty sink list.
    /// </summary>
    private void Init()
    {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;
      System.Guid eventsGuid;
      
      connectionPoint = null;
      // The 16 bytes form the interface ID that FindConnectionPoint looks up; the Guid constructor
      // accepts only an array of exactly 16 bytes. If the weakly held container has been
      // collected, Target is null and the call on the next line fails.
      eventsGuid = new System.Guid(new byte[] { 10, 181, 5, 179, 186, 216, 73, 70, 155, 166, 82, 202, 38, 0, 43, 125 });
      ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref eventsGuid, out connectionPoint);
      this.m_ConnectionPoint = connectionPoint;
      this.m_aEventSinkHelpers = new System.Collections.ArrayList();
      return;
    }

    public _IBVIPDeviceReplayStreamEvents_EventProvider(object connectionPointContainer)
    {
      // The cast makes construction fail at once with InvalidCastException if the argument does
      // not implement IConnectionPointContainer; passing false asks for a short weak reference
      // that does not track resurrection.
      this.m_wkConnectionPointContainer = new System.WeakReference((object)((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer), false);
      return;
    }

    public void Dispose()
    {
      // Dispose only calls GC.SuppressFinalize, so the object is not queued for finalization; it
      // touches no connection point.
      System.GC.SuppressFinalize((object)this);
      return;
    }
  }

  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public sealed class _IRawEvents_SinkHelper :  _IRawEvents
  {
    
    /// <summary>
    /// Handler that EventReceived forwards to; set by the provider right after Advise.
    /// </summary>
    public _IRawEvents_EventReceivedEventHandler m_EventReceivedDelegate;
    
    /// <summary>
    /// Cookie from Advise, matched later by Unadvise when this sink is removed or the provider is
    /// disposed.
    /// </summary>
    public int m_dwCookie;

    /// <summary>
    /// Callback the COM source invokes through the connection point; it passes proxy and eventData
    /// unchanged to the stored handler.
    /// </summary>
    public void EventReceived(OnvifDeviceProxy proxy, string eventData)
    {
      // A sink can be advised before its delegate is set, so a callback with no handler returns
      // without doing anything.
      if (this.m_EventReceivedDelegate == null)
      {
        return;
      }
      this.m_EventReceivedDelegate.Invoke(proxy, eventData);
      return;
    }

    /// <summary>
    /// Starts unadvised, with cookie 0 and no handler; the provider fills both after Advise.
    /// </summary>
    internal _IRawEvents_SinkHelper()
    {
      this.m_dwCookie = 0;
      this.m_EventReceivedDelegate = (EvleDex._IRawEvents_EventReceivedEventHandler)null;
      return;
    }
  }

  /// <summary>
  /// Connection-point bridge for the raw events, keeping one sink helper per added handler.
  /// </summary>
  internal sealed class _IRawEvents_EventProvider : _IRawEvents_Event, System.IDisposable
{
    
    /// <summary>
    /// Weak reference to the container, so the provider alone does not keep the COM object alive.
    /// </summary>
    private System.WeakReference m_wkConnectionPointContainer;
    
    /// <summary>
    /// Sink helpers in the order they were added; null before the first add and again after the
    /// last remove or Dispose.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;
    
    /// <summary>
    /// Null doubles as the "not set up" flag: add calls Init when it is null, and remove and
    /// Dispose set it back to null.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Looks up the raw events connection point and starts an empty sink list; add calls it again
    /// after the last remove.
    /// </summary>
    private void Init()
    {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;
      System.Guid eventsGuid;
      
      connectionPoint = null;
      // Interface ID of the raw events source, built from 16 bytes, which is the length the Guid
      // constructor needs.
      eventsGuid = new System.Guid(new byte[] { 179, 160, 17, 135, 245, 142, 138, 76, 190, 74, 28, 80, 86, 195, 12, 254 });
      ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref eventsGuid, out connectionPoint);
      // The list is replaced here too, so after a last remove nulled it, the next add starts from
      // an empty list.
      this.m_ConnectionPoint = connectionPoint;
      this.m_aEventSinkHelpers = new System.Collections.ArrayList();
      return;
    }

    /// <summary>
    /// Each add advises its own sink, so adding the same delegate twice gives two advisories and
    /// two sinks.
    /// </summary>
    public event _IRawEvents_EventReceivedEventHandler EventReceived
    {
      add
      {
        _IRawEvents_SinkHelper iRawEventsSinkHelper;
        int cookie;
        // Serializes add, remove and Dispose on this instance so the list and the connection point
        // change together.
        lock (this)
        {
          // Lazy setup: the container is only queried on the first add, or the first add after
          // everything was removed.
          if (this.m_ConnectionPoint == null)
          {
            this.Init();
          }
          iRawEventsSinkHelper = new _IRawEvents_SinkHelper();
          cookie = 0;
          // Advise registers the sink with the COM source and returns the cookie that is kept for
          // Unadvise.
          this.m_ConnectionPoint.Advise((object)iRawEventsSinkHelper, out cookie);
          iRawEventsSinkHelper.m_dwCookie = cookie;
          // The handler is stored after Advise; a callback arriving in between reaches a null
          // delegate and is dropped by the sink.
          iRawEventsSinkHelper.m_EventReceivedDelegate = value;
          // The list keeps the sink reachable while it is advised and lets remove and Dispose find
          // its cookie.
          this.m_aEventSinkHelpers.Add((object)iRawEventsSinkHelper);
        }
      }
      remove
      {
        int count;
        int index;
        _IRawEvents_SinkHelper iRawEventsSinkHelper;
        // Holds the same lock as add, so a remove cannot see a half-built sink.
        lock (this)
        {
          // A null list means nothing was ever added or everything was already removed, so the
          // remove does nothing.
          if (this.m_aEventSinkHelpers != null)
          {
            // Count is read before any removal, so it tells whether the sink about to be removed
            // was the last one.
            count = this.m_aEventSinkHelpers.Count;
            for (index = 0; index < count; index++)
            {
              iRawEventsSinkHelper = (_IRawEvents_SinkHelper)this.m_aEventSinkHelpers[index];
              // Delegate equality compares target and method, so a new but equal delegate also
              // matches; only the first match is taken.
              if (iRawEventsSinkHelper.m_EventReceivedDelegate != null && ((System.Delegate)iRawEventsSinkHelper.m_EventReceivedDelegate).Equals((object)value))
              {
                // Example: handlers A and B added, then A removed; count is 2, index 0 is removed
                // and unadvised, and the loop stops with B left.
                this.m_aEventSinkHelpers.RemoveAt(index);
                this.m_ConnectionPoint.Unadvise(iRawEventsSinkHelper.m_dwCookie);
                // Count above 1 means other sinks stay advised, so the connection point is kept.
                if (count > 1)
                {
                  break;
                }
                // Last sink gone: the connection point is released and both fields nulled, so a
                // later add runs Init again; removing B in the example above takes this path.
                Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
                break;
              }
            }
          }
        }
      }
    }

    public _IRawEvents_EventProvider(object connectionPointContainer)
    {
      // The argument must implement IConnectionPointContainer or the cast throws; no connection
      // point is looked up until the first add.
      this.m_wkConnectionPointContainer = new System.WeakReference((object)((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer), false);
      return;
    }

    /// <summary>
    /// This unadvises every sink that is still advised, releases the connection point and
    /// suppresses finalization.
    /// </summary>
    public void Dispose()
    {
      // Dispose unadvises each sink by its cookie while holding the lock.
      int index;
      lock (this)
      {
        // Guarding on the connection point makes a second Dispose, or one after the last remove,
        // skip cleanup and only suppress finalization.
        if (this.m_ConnectionPoint != null)
        {
          for (index = 0; index < this.m_aEventSinkHelpers.Count; index++)
          {
            this.m_ConnectionPoint.Unadvise(((_IRawEvents_SinkHelper)this.m_aEventSinkHelpers[index]).m_dwCookie);
          }
          // Release happens after the loop, because each Unadvise needs the connection point.
          Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
          this.m_ConnectionPoint = null;
          this.m_aEventSinkHelpers = null;
        }
      }
      System.GC.SuppressFinalize((object)this);
      return;
    }
  }

  /// <summary>
  /// Kind of address, as integer values 0 to 2 passed to and from the COM side.
  /// </summary>
  public  enum AddressTypeEnum : int
  {
    
    ateIpAddress = 0,
    
    ateMacAddress = 1,
    
    ateUrl = 2,
  }

  /// <summary>
  /// Coclass wrapper: creating it asks COM for the class with this Guid, and the runtime routes
  /// each extern member by its DispId; the StateChanged event is wired to the source interface
  /// named in ComSourceInterfaces.
  /// </summary>
  [ComImport]
  [ComSourceInterfaces("EvleDex._IAlarmInputEvents\0\0")]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("7F4DCD00-9923-4373-9C0C-2756CD9604B3")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  public  class AlarmInputClass :  IAlarmInput, AlarmInput,  _IAlarmInputEvents_Event
  {
    
    // Methods
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool GetState();
    
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetState([In] bool State);

    /// <summary>
    /// Extern event: adding and removing handlers is done by the runtime through the COM source
    /// interface, not by code here.
    /// </summary>
    public virtual extern event _IAlarmInputEvents_StateChangedEventHandler StateChanged;

    [DispId(2)]
    public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(3)]
    public virtual extern bool IsControllable { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  }

  /// <summary>
  /// Collection wrapper: GetEnumerator uses DispId -4, the standard new-enum ID, and the custom
  /// marshaler turns the COM enumerator into an IEnumerator, so foreach works on it.
  /// </summary>
  [Guid("042B4EC0-E663-4234-A445-15FE82793384")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComSourceInterfaces("EvleDex._IAlarmInputsEvents\0\0")]
  public  class AlarmInputsClass :  IAlarmInputs, AlarmInputs, System.Collections.IEnumerable,  _IAlarmInputsEvents_Event
  {
    
    // Methods
    [DispId(-4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
    public virtual extern System.Collections.IEnumerator GetEnumerator();

    /// <summary>
    /// DispId 0 makes this the default member; Index is passed as a VARIANT, so the COM side
    /// decides which index values it accepts.
    /// </summary>
    [DispId(0)]
    public virtual extern IAlarmInput this[[In] object Index] { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(1)]
    public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  }

  /// <summary>
  /// Values start at 1, so default(AlarmStateEnum), which is 0, is not a named member.
  /// </summary>
  public  enum AlarmStateEnum : int
  {
    
    aseNoAlarm = 1,
    
    aseAlarm = 2,
    
    aseUnacknowledgedAlarm = 3,
  }

  /// <summary>
  /// Values 1 and 2 are separate bits, so combining them with | gives 3, which has no name of its
  /// own.
  /// </summary>
  public  enum AudioChannelFlags : int
  {
    
    acfNone = 0,
    
    acfIncludeAudio = 1,
    
    acfBackChannelAudio = 2,
  }

  /// <summary>
  /// Enumerable wrapper whose GetEnumerator goes through the same enumerator marshaler as the other
  /// collections.
  /// </summary>
  [ComSourceInterfaces("EvleDex._IAudioInputsEvents\0\0")]
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [Guid("50CA8CB5-67AF-4A79-900E-7BCE3BBE9945")]
  [ComImport]
  public  class AudioInputsClass :  IAudioInputs, AudioInputs, System.Collections.IEnumerable,  _IAudioInputsEvents_Event
  {
    
    // Methods
    [DispId(-4)]
    [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern System.Collections.IEnumerator GetEnumerator();
  }

  /// <summary>
  /// Output wrapper that takes a stream object as IUnknown and raises ConnectionStateChanged
  /// through its COM source interface.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces("EvleDex._IAudioOutputEvents\0\0")]
  [ComImport]
  [Guid("2D97D0F7-509F-4311-977A-DB8841C22EB1")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  public  class AudioOutputClass :  IAudioOutput, AudioOutput,  _IAudioOutputEvents_Event
  {
    
    // Methods
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetStream([In] [MarshalAs(UnmanagedType.IUnknown)]
    object pStream);

    /// <summary>
    /// Subscription is handled by the runtime via the COM source interface listed on the class.
    /// </summary>
    public virtual extern event _IAudioOutputEvents_ConnectionStateChangedEventHandler ConnectionStateChanged;

    [DispId(2)]
    public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  }

  /// <summary>
  /// Same collection shape as the alarm inputs: enumerator at DispId -4, default indexer at 0,
  /// Count at 1.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("C0576540-AF57-4C5C-8E5C-B80FC2C0EDA5")]
  [ComSourceInterfaces("EvleDex._IAudioOutputsEvents\0\0")]
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  public  class AudioOutputsClass :  IAudioOutputs, AudioOutputs, System.Collections.IEnumerable,  _IAudioOutputsEvents_Event
  {
    
    // Methods
    [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
    [DispId(-4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public virtual extern System.Collections.IEnumerator GetEnumerator();

    [DispId(0)]
    public virtual extern IAudioOutput this[[In] object Index] { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(1)]
    public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  }

  /// <summary>
  /// Receives data streams as IUnknown; AddStream and RemoveStream take the same kind of object.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("3800A1B6-3176-48CC-A563-BA335591C75E")]
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  public  class AudioReceiverClass :  IAudioReceiver, AudioReceiver
  {
    
    // Methods
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void AddStream([In] [MarshalAs(UnmanagedType.IUnknown)]
    object pDataStream);
    
    /// <summary>
    /// Counterpart of AddStream, taking the stream object again as IUnknown.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    public virtual extern void RemoveStream([In] [MarshalAs(UnmanagedType.IUnknown)]
    object pDataStream);
  }

  /// <summary>
  /// Source wrapper whose per-index names are read through get_ methods, since C# has no named
  /// indexed properties.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [Guid("7D886693-0735-4303-8619-1D73678CA8EC")]
  [ComImport]
  public  class AudioSourceClass :  IAudioSource, AudioSource
  {
    
    // Methods
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    public virtual extern void SelectDevice([In] int Index);
    
    /// <summary>
    /// Turns the input at Index on or off according to EnableFlag.
    /// </summary>
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void EnableInput([In] int Index, [In] bool EnableFlag);
    
    /// <summary>
    /// SpecialName marks this as the getter of an indexed InputName property; Index is the input
    /// position.
    /// </summary>
    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [SpecialName()]
    public virtual extern string get_InputName([In] int Index);

    /// <summary>
    /// Stream object returned from the COM side as a late-bound object.
    /// </summary>
    [DispId(1)]
    public virtual extern object Stream { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Number of devices reported by the COM side; pairs with get_DeviceName and SelectDevice.
    /// </summary>
    [DispId(4)]
    public virtual extern int DeviceCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Indexed getter for DeviceName, returned as a BSTR string.
    /// </summary>
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [SpecialName]
    public virtual extern string get_DeviceName([In] int Index);

    /// <summary>
    /// Number of inputs; pairs with get_InputName and EnableInput.
    /// </summary>
    [DispId(6)]
    public virtual extern int InputCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  }

  /// <summary>
  /// Integer results 0 to 4; AuthenticityStateEnum uses the same numbers, so casting between them
  /// keeps the member name, for example 3 is HashSucceeded in both.
  /// </summary>
  public  enum AuthenticityEnum : int
  {
    
    aeUnknown = 0,
    
    aeFailed = 1,
    
    aeSucceeded = 2,
    
    aeHashSucceeded = 3,
    
    aeSignedHashSucceeded = 4,
  }

  /// <summary>
  /// Same values as AuthenticityEnum, from aseUnknown at 0 to aseSignedHashSucceeded at 4.
  /// </summary>
  public  enum AuthenticityStateEnum : int
  {
    
    aseUnknown = 0,
    
    aseFailed = 1,
    
    aseSucceeded = 2,
    
    aseHashSucceeded = 3,
    
    aseSignedHashSucceeded = 4,
  }

  /// <summary>
  /// Single command wrapper; Activate passes the on or off flag to the COM object.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [Guid("D6B0FFDD-282A-42F9-BC58-2F66930C75E5")]
  public  class AuxCommandClass :  IAuxCommand, AuxCommand
  {
    
    // Methods
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    public virtual extern void Activate([In] bool OnOffFlag);
  }

  /// <summary>
  /// Command collection with the standard enumerator, default indexer and Count.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces("EvleDex._IAuxCommandsEvents\0\0")]
  [ComImport]
  [Guid("1E5E7F0B-2FEE-4EFC-8952-F4D9A47524F8")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  public  class AuxCommandsClass :  IAuxCommands, AuxCommands, System.Collections.IEnumerable,  _IAuxCommandsEvents_Event
  {
    
    // Methods
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [DispId(-4)]
    [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
    public virtual extern System.Collections.IEnumerator GetEnumerator();

    /// <summary>
    /// Default indexer returning one command; the index kinds accepted are up to the COM side.
    /// </summary>
    [DispId(0)]
    public virtual extern IAuxCommand this[[In] object Index] { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(1)]
    public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  }

  /// <summary>
  /// Same alarm input members and DispIds as AlarmInputClass, created from a different class Guid.
  /// </summary>
  [Guid("3FD52B43-4597-4AE6-8181-CF3D25886608")]
  [ComSourceInterfaces("EvleDex._IAlarmInputEvents\0\0")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComImport]
  [ClassInterface(ClassInterfaceType.None)]
  public  class BVIPAlarmInputClass :  IAlarmInput, BVIPAlarmInput,  _IAlarmInputEvents_Event
  {
    
    // Methods
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    public virtual extern bool GetState();
    
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetState([In] bool State);

    /// <summary>
    /// Event wired through the alarm input source interface named on the class.
    /// </summary>
    public virtual extern event _IAlarmInputEvents_StateChangedEventHandler StateChanged;

    [DispId(2)]
    public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(3)]
    public virtual extern bool IsControllable { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  }

  /// <summary>
  /// Output wrapper with SetStream and Name at DispIds 1 and 2, and no event source listed.
  /// </summary>
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("64A761FA-FEA3-4476-9DF3-4407AB418B1B")]
  [ComImport]
  public  class BVIPAudioOutputClass :  IAudioOutput, BVIPAudioOutput
  {
    
    // Methods
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetStream([In] [MarshalAs(UnmanagedType.IUnknown)]
    object pStream);

    [DispId(2)]
    public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  }

  /// <summary>
  /// Command wrapper exposing Activate at DispId 3.
  /// </summary>
  [Guid("7741DDE6-0041-4C12-9752-AD58BDEE50D3")]
  [ComImport]
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  public  class BVIPAuxCommandClass :  IAuxCommand, BVIPAuxCommand
  {
    
    // Methods
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Activate([In] bool OnOffFlag);
  }

  /// <summary>
  /// Camera control wrapper: motion and preset calls, controller setup by model name, XML config
  /// and COM port number, and raw data sending.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("5D33BE3D-7A3D-405B-97EC-3E57E09172E9")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComImport]
  public  class BVIPCameraControllerClass :  ICameraController, BVIPCameraController
  {
    
    // Methods
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Iris([In] int Speed);
    
    /// <summary>
    /// Focus takes a single speed value that is passed on unchanged.
    /// </summary>
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Focus([In] int Speed);
    
    /// <summary>
    /// Pan, tilt and zoom speeds are sent in one call together with the mode.
    /// </summary>
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PTZ([In] int PanSpeed, [In] int TiltSpeed, [In] int ZoomSpeed, [In] PTZModeEnum Mode);
    
    /// <summary>
    /// Moves to the preset with this number.
    /// </summary>
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GotoPreset([In] int Preset);
    
    /// <summary>
    /// Stores the current position under this preset number.
    /// </summary>
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetPreset([In] int Preset);
    
    /// <summary>
    /// Both strings are marshaled as BSTRs; the port number is passed as an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    public virtual extern void SetController([In] [MarshalAs(UnmanagedType.BStr)] string ModelName, [In] [MarshalAs(UnmanagedType.BStr)] string XmlConfig, [In] int ComPortNumber);
    
    /// <summary>
    /// The array goes by value with its length alongside, so the COM side is told how many bytes to
    /// use.
    /// </summary>
    [DispId(15)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SendData([In] byte[] Data, [In] int DataLength);
    
    /// <summary>
    /// Same data as SendData but with the array passed by reference.
    /// </summary>
    [DispId(16)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SendData2([In] ref byte[] pData, [In] int DataLength);

    /// <summary>
    /// Commands reachable from this controller, as a typed collection.
    /// </summary>
    [DispId(6)]
    public virtual extern AuxCommands AuxCommands { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(7)]
    public virtual extern INameValuePairs Parameters { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(8)]
    public virtual extern BVIPGCACollection ModelNames { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(10)]
    public virtual extern bool IsControllable { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Upper bound of the absolute pan speed range reported by the COM side.
    /// </summary>
    [DispId(11)]
    public virtual extern int MaxAbsolutePanSpeed { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(12)]
    public virtual extern int MinAbsolutePanSpeed { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(13)]
    public virtual extern int MaxAbsoluteTiltSpeed { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(14)]
    public virtual extern int MinAbsoluteTiltSpeed { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  }

  /// <summary>
  /// Helper wrapper whose only member here is Cleanup at DispId 1.
  /// </summary>
  [Guid("5DAFA33A-F10C-4421-B4B1-C0AF05977636")]
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComImport]
  public  class BVIPDataStreamEventsHelperClass :  IBVIPDataStreamEventsHelper, BVIPDataStreamEventsHelper
  {
    
    // Methods
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Cleanup();
  }

  /// <summary>
  /// Device connection wrapper exposing sub-collections, connection state and alarm state, and four
  /// events wired through the device proxy source interface.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComSourceInterfaces("EvleDex._IDeviceProxyEvents\0\0")]
  [Guid("97A8C4DF-C915-4CD1-B7F6-40E1B3A59CC4")]
  [ComImport]
  public  class BVIPDeviceProxyClass :  IDeviceProxy, BVIPDeviceProxy,  _IDeviceProxyEvents_Event
  {
    
    // Methods
    [DispId(1)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern object GetInterface([In] [MarshalAs(UnmanagedType.BStr)]
    string UUID);
    
    /// <summary>
    /// Disconnects from the device.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    public virtual extern void Disconnect();
    
    /// <summary>
    /// Acknowledges the device's current alarm; AlarmState is where the result can be read.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(15)]
    public virtual extern void AcknowledgeAlarm();

    /// <summary>
    /// The four events are added and removed by the runtime through the COM source interface.
    /// </summary>
    public virtual extern event _IDeviceProxyEvents_ConnectionStateChangedEventHandler ConnectionStateChanged;
    public virtual extern event _IDeviceProxyEvents_DeviceEventReceivedEventHandler DeviceEventReceived;
    public virtual extern event _IDeviceProxyEvents_ConfigurationChangedEventHandler ConfigurationChanged;
    public virtual extern event _IDeviceProxyEvents_AlarmStateChangedEventHandler AlarmStateChanged;

    [DispId(3)]
    public virtual extern IDeviceInfo Info { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(4)]
    public virtual extern ConnectResultEnum ConnectionState { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Write-only property: the timeout can be set but not read back.
    /// </summary>
    [DispId(5)]
    public virtual extern int DefaultTimeout { [MethodImpl(MethodImplOptions.InternalCall)] set; }

    [DispId(6)]
    public virtual extern IMediaDatabase MediaDatabase { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(7)]
    public virtual extern VideoInputs VideoInputs { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(8)]
    public virtual extern AudioInputs AudioInputs { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(9)]
    public virtual extern Relays Relays { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(10)]
    public virtual extern AlarmInputs AlarmInputs { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(11)]
    public virtual extern AudioOutputs AudioOutputs { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(12)]
    public virtual extern VideoOutputs VideoOutputs { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Returned as a late-bound object, so callers must cast it themselves.
    /// </summary>
    [DispId(13)]
    public virtual extern object CommandProcessor { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(14)]
    public virtual extern AlarmStateEnum AlarmState { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  }

  /// <summary>
  /// Wrapper whose Init takes two arguments by reference.
  /// </summary>
  [Guid("C8F74F52-6BEB-414B-A027-CA60F5E92AB1")]
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComImport]
  public  class BVIPDeviceProxyDependantClass :  IBVIPDeviceProxyDependant, BVIPDeviceProxyDependant
  {
    
    // Methods
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Init([In] ref byte deviceProxy, [In] ref byte args);
  }

  /// <summary>
  /// Replay stream wrapper that takes a media session, receives RTP packets and changes volume.
  /// </summary>
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComImport]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("F8E30D82-CF4B-477D-A1ED-CC5014172158")]
  public  class BVIPDeviceReplayDataStreamClass :  IBVIPDeviceReplayDataStream, BVIPDeviceReplayDataStream
  {
    
    // Methods
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    public virtual extern void SetMediaSession([In] [MarshalAs(UnmanagedType.IUnknown)]
    object MediaSession);
    
    /// <summary>
    /// Data is passed by reference, so the COM side receives the address of that byte and reads
    /// Length bytes from there.
    /// </summary>
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void RtpPacketAvailable([In] ref byte Data, [In] int Length);
    
    /// <summary>
    /// Volume is passed as an int without checks on this side.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    public virtual extern void UpdateVolume([In] int Volume);
  }
}
