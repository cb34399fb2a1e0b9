#pragma warning disable 1591

namespace EvleDex
{

    /// <summary>
    /// COM class wrapper: a new-expression makes the runtime create the COM object registered under
    /// the CLSID in GuidAttribute, and if nothing is registered under it, creation throws a
    /// COMException instead of returning an object. FCanCreate marks the class as creatable.
    /// ClassInterfaceType.None means no extra class interface is produced, so callers reach the
    /// members through the interfaces listed after the colon. The ComSourceInterfaces string names
    /// the events source interface, and its list format ends with a double null character.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("E3B40817-62A7-4086-B9EA-8235490631A8")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("EvleDex._IRelayEvents\0\0")]
    
    public class BVIPRelayClass : EvleDex.IRelay, EvleDex.BVIPRelay, _IRelayEvents_Event
    {
        
        /// <summary>
        /// Each call is a fresh round trip to the COM object, since nothing is cached on the
        /// managed side. The bool return crosses as a COM boolean and arrives as plain true or
        /// false. This is the read half of the pair it forms with SetState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern bool GetState();

        /// <summary>
        /// The new state is passed in-only, and nothing is copied back to the caller. Whether
        /// StateChanged fires for a change made through this call is decided by the COM object, not
        /// by this code.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void SetState([global::System.Runtime.InteropServices.InAttribute()] bool State);

        /// <summary>
        /// Adding or removing a handler has no managed body. The runtime connects the delegate to
        /// the COM object's events from _IRelayEvents, so handlers run only when the COM object
        /// raises the event.
        /// </summary>
        public virtual extern event _IRelayEvents_StateChangedEventHandler StateChanged;

        /// <summary>
        /// Read-only, because only a getter exists, so assigning Name is a compile error. Each read
        /// asks the COM object again and returns a new managed string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern string Name { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read-only, and a separate COM member from the value GetState returns (dispatch IDs 4 and
        /// 1). This code ties the two together in no way.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern bool Enabled { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// Creatable COM class for a replay data stream, set up like BVIPRelayClass but with its own
    /// CLSID and the _IDataStreamEvents source. Its members match BVIPReplayDataStreamDelegateClass
    /// one for one, dispatch IDs included. Only the CLSID and the coclass interface differ, so
    /// choosing between the two decides which COM class gets created, not which members are
    /// available through IDataStream.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("187A2EB9-DF28-4804-995C-0B21B8079BF3")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("EvleDex._IDataStreamEvents\0\0")]
    
    public class BVIPReplayDataStreamClass : EvleDex.IDataStream, EvleDex.BVIPReplayDataStream, _IDataStreamEvents_Event
    {
        
        /// <summary>
        /// The single argument is marshaled as a raw IUnknown pointer. Any COM object can be
        /// passed, and a managed object is first wrapped so that COM can call it. A null argument
        /// goes across as a null pointer, and what the COM object does with that is up to it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern void Stop([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pFilter);

        /// <summary>
        /// This event and the next two come from the _IDataStreamEvents source. Each delegate type
        /// fixes the signature a handler must have, and each subscription is forwarded to the COM
        /// object rather than stored here.
        /// </summary>
        public virtual extern event _IDataStreamEvents_DisconnectedEventHandler Disconnected;
        /// <summary>
        /// Reports changes on the COM side. Reading the Volume property instead always asks the COM
        /// object for the current value, whether or not this event has fired.
        /// </summary>
        public virtual extern event _IDataStreamEvents_VolumeChangedEventHandler VolumeChanged;
        /// <summary>
        /// Raised by the COM object. Because no connection state is kept in managed code, a handler
        /// is the only place this code can react to the change.
        /// </summary>
        public virtual extern event _IDataStreamEvents_ConnectionStateChangedEventHandler ConnectionStateChanged;

        /// <summary>
        /// Read-write, and each get or set is its own COM property call. A value the COM object
        /// rejects surfaces as an exception from the setter, and the previous value then stays in
        /// effect on the COM side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern bool Multicast { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A plain int with no range check on the managed side, so any value, negative ones
        /// included, reaches the COM object, which alone decides whether it is valid.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int Encoder { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Typed as CodingEnum, but a C# cast such as (CodingEnum)99 compiles for any underlying
        /// value. The COM object is therefore the only place an undefined value can be rejected.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern CodingEnum Coding { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// An object property uses the default interop marshaling for object, which is a VARIANT,
        /// unlike Stop's argument, which is forced to a bare IUnknown pointer. Reading it back may
        /// yield a runtime COM wrapper rather than the same managed instance that was assigned.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern object Filter { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Signed int with no managed range check. Pairs with the VolumeChanged event, which
        /// reports changes made on either side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern int Volume { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A second object-typed property, independent of Filter in managed code: setting one does
        /// not touch the other, and both are marshaled the same way.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern object MetaDataFilter { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Boolean switch held by the COM object. It is read and written with separate COM calls,
        /// so reading it right after a set reflects whatever the COM object kept.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern bool EnableLipSync { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Typed with StreamingProtocolEnum. As with Coding, a cast can pass any underlying value,
        /// and only the COM object validates it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern StreamingProtocolEnum Protocol { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Plain int mode value, passed and returned unchanged. No set of allowed values is defined
        /// on the managed side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern int KeyFrameMode { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-only, with dispatch ID 15, the highest in this class. There is no setter, so the
        /// media type can only be observed here, not chosen.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern MediaTypeEnum MediaType { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// The same member list, dispatch IDs and _IDataStreamEvents source as
    /// BVIPReplayDataStreamClass, but a different CLSID and the coclass interface
    /// BVIPReplayDataStreamDelegate. If the two classes are to stay interchangeable through
    /// IDataStream, a member added to or changed in one needs the same change in the other.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("BD8F6089-3A76-4072-A572-53AC0F74C743")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("EvleDex._IDataStreamEvents\0\0")]
    
    public class BVIPReplayDataStreamDelegateClass : EvleDex.IDataStream, EvleDex.BVIPReplayDataStreamDelegate, _IDataStreamEvents_Event
    {
        
        /// <summary>
        /// Same signature and dispatch ID as the Stop of the other data stream class. The call
        /// reaches whichever COM object this instance created under its own CLSID.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern void Stop([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pFilter);

        /// <summary>
        /// These three subscriptions go to this class's own COM object. A handler attached to a
        /// BVIPReplayDataStreamClass instance does not see events raised here.
        /// </summary>
        public virtual extern event _IDataStreamEvents_DisconnectedEventHandler Disconnected;
        public virtual extern event _IDataStreamEvents_VolumeChangedEventHandler VolumeChanged;
        public virtual extern event _IDataStreamEvents_ConnectionStateChangedEventHandler ConnectionStateChanged;

        /// <summary>
        /// Like every property in this class, a get or set is a direct COM property call, and no
        /// value is held on the managed side between calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern bool Multicast { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Any int is passed through unchecked. Range rules, if any, live in the COM object behind
        /// this CLSID.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int Encoder { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern CodingEnum Coding { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Marshaled as a VARIANT by default, as in the sibling class. An instance of this class
        /// and one of the other class each keep their own Filter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern object Filter { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern int Volume { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern object MetaDataFilter { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern bool EnableLipSync { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern StreamingProtocolEnum Protocol { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Plain int, unchecked here. The same value may be treated differently by the two COM
        /// classes, since each CLSID has its own implementation.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern int KeyFrameMode { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-only, like the sibling's MediaType. Assigning it does not compile.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern MediaTypeEnum MediaType { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// Creatable COM class for a search session, with _ISearchSessionEvents as its source. None of
    /// its methods returns search data: data comes back only through its six events, and the
    /// IsComplete property reports status. Start takes nothing but a timeout, so the search it runs
    /// can use only filters already held by the object. What changing a filter during a running
    /// search does is decided by the COM side.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("E6F6B17D-883C-4B39-8462-BF3250AFE68B")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("EvleDex._ISearchSessionEvents\0\0")]
    
    public class BVIPSearchSessionClass : EvleDex.ISearchSession, EvleDex.BVIPSearchSession, _ISearchSessionEvents_Event
    {
        
        /// <summary>
        /// Takes a single EventTypeEnum value per call, so filtering on several event types takes
        /// several calls. The value is passed in only, and a cast can supply any underlying number.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void AddEventFilter([global::System.Runtime.InteropServices.InAttribute()] EvleDex.EventTypeEnum EventType);

        /// <summary>
        /// Takes one int track ID per call. Like the event filter, several IDs need several calls,
        /// and the value is not range-checked here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void AddIdentifierFilter([global::System.Runtime.InteropServices.InAttribute()] int TrackID);

        /// <summary>
        /// A parameterless COM call. It is a separate call from ClearIdentifierFilter, so each kind
        /// of filter has its own reset.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern void ClearEventFilter();

        /// <summary>
        /// Resets the identifier filter with its own COM call. A caller that wants both filters
        /// reset must also call ClearEventFilter.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern void ClearIdentifierFilter();

        /// <summary>
        /// Timeout is optional, so writing Start() compiles to Start(0), because C# writes the
        /// default value into the calling code. Changing this default only takes effect once the
        /// callers are recompiled. The int is not checked, so negative values reach the COM object
        /// as they are.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern void Start([global::System.Runtime.InteropServices.InAttribute()] int Timeout = ((int)(0)));

        /// <summary>
        /// Parameterless. A Stop with no arguments keeps its own dispatch ID, 12, separate from the
        /// data stream classes' Stop(object), which is a member of a different interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern void Stop();

        /// <summary>
        /// This event and the five below come from _ISearchSessionEvents, and each one has its own
        /// delegate type. A caller that needs every kind of result must subscribe to each event it
        /// cares about, ideally before Start so that early results are not missed.
        /// </summary>
        public virtual extern event _ISearchSessionEvents_ProgressEventHandler Progress;
        /// <summary>
        /// Raised by the COM object when it has a result. The handler signature is fixed by the
        /// delegate type, not by this class.
        /// </summary>
        public virtual extern event _ISearchSessionEvents_ResultAvailableEventHandler ResultAvailable;
        /// <summary>
        /// Separate from ResultAvailable, so timeline data and plain results arrive through
        /// different handlers. The TimelineGranularity property sets how the COM side shapes this
        /// data.
        /// </summary>
        public virtual extern event _ISearchSessionEvents_TimelineAvailableEventHandler TimelineAvailable;
        public virtual extern event _ISearchSessionEvents_TrackAvailableEventHandler TrackAvailable;
        /// <summary>
        /// Pairs with the VcaConfigDataFilter property. Results for that kind of search arrive here
        /// rather than through ResultAvailable.
        /// </summary>
        public virtual extern event _ISearchSessionEvents_VcaConfigResultAvailableEventHandler VcaConfigResultAvailable;
        public virtual extern event _ISearchSessionEvents_DataSizeResultAvailableEventHandler DataSizeResultAvailable;

        /// <summary>
        /// Read-only: there is no setter, so the search type cannot be chosen through this class,
        /// only read from the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern SearchTypeEnum SearchType { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// A string property, which COM interop marshals as a BSTR by default. Each get returns a
        /// new managed string copied from the COM value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern string StringFilter { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Plain int with no managed check. Zero or negative values go to the COM object as they
        /// are.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int TimelineGranularity { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// This bound and EndTimeFilter are separate properties set by separate calls, so nothing
        /// here stops a start later than the end. Any ordering rule is enforced, if at all, by the
        /// COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern Time64 StartTimeFilter { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern Time64 EndTimeFilter { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Boolean switch stored in the COM object. Like the other filters, it is only read by the
        /// COM side when a search runs.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern bool FirstAndLastOnly { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-only, and each read queries the COM object again, so a loop that checks it makes
        /// one COM call per check.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern bool IsComplete { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The VcaConfigData value is marshaled by the runtime in both directions. The result of a
        /// search using it comes through the VcaConfigResultAvailable event.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern VcaConfigData VcaConfigDataFilter { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// Creatable COM class with a single method. Unlike every other class here, it names no event
    /// source interface and declares no events.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("232C2C87-9635-4883-87AA-DD921257E747")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    
    public class BVIPSearchSessionEventsHelperClass : EvleDex.IBVIPSearchSessionEventsHelper, EvleDex.BVIPSearchSessionEventsHelper
    {
        
        /// <summary>
        /// Takes no arguments and returns nothing, so a failure can only show up as an exception
        /// from the COM call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void Cleanup();
    }
    
    /// <summary>
    /// The same members, dispatch IDs and _ISearchSessionEvents source as BVIPSearchSessionClass,
    /// but a different CLSID and the BVIPSearchSessionMonitor coclass interface. Both implement
    /// ISearchSession, so code written against that interface can use either, and a change to one
    /// member list should be mirrored in the other.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("70B835A3-D972-4084-960A-9AA072ACFB29")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("EvleDex._ISearchSessionEvents\0\0")]
    
    public class BVIPSearchSessionMonitorClass : EvleDex.ISearchSession, EvleDex.BVIPSearchSessionMonitor, _ISearchSessionEvents_Event
    {
        
        /// <summary>
        /// Same signature as the filter call on BVIPSearchSessionClass, but it goes to the
        /// monitor's own COM object, so the filters of the two instances are independent.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void AddEventFilter([global::System.Runtime.InteropServices.InAttribute()] EvleDex.EventTypeEnum EventType);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void AddIdentifierFilter([global::System.Runtime.InteropServices.InAttribute()] int TrackID);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern void ClearEventFilter();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern void ClearIdentifierFilter();

        /// <summary>
        /// The default of 0 is written into the calling code, exactly as on the sibling class, so
        /// Start() on either class sends 0.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern void Start([global::System.Runtime.InteropServices.InAttribute()] int Timeout = ((int)(0)));

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern void Stop();

        /// <summary>
        /// Subscriptions on this class attach to the monitor's COM object only. The six events have
        /// the same delegate types as on the sibling class, so one handler method can serve both.
        /// </summary>
        public virtual extern event _ISearchSessionEvents_ProgressEventHandler Progress;
        public virtual extern event _ISearchSessionEvents_ResultAvailableEventHandler ResultAvailable;
        public virtual extern event _ISearchSessionEvents_TimelineAvailableEventHandler TimelineAvailable;
        public virtual extern event _ISearchSessionEvents_TrackAvailableEventHandler TrackAvailable;
        public virtual extern event _ISearchSessionEvents_VcaConfigResultAvailableEventHandler VcaConfigResultAvailable;
        public virtual extern event _ISearchSessionEvents_DataSizeResultAvailableEventHandler DataSizeResultAvailable;

        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern SearchTypeEnum SearchType { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern string StringFilter { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int TimelineGranularity { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern Time64 StartTimeFilter { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern Time64 EndTimeFilter { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern bool FirstAndLastOnly { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-only. Each read is a COM call to this monitor's object and says nothing about any
        /// BVIPSearchSessionClass instance.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern bool IsComplete { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern VcaConfigData VcaConfigDataFilter { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
    
    /// <summary>
    /// Creatable COM class with two methods and one event, which comes from the
    /// _IBVIPStatisticProviderEvents source.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("2B79F7E2-2514-498E-A2DF-57C73798F17F")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("EvleDex._IBVIPStatisticProviderEvents\0\0")]
    
    public class BVIPStatisticProviderClass : EvleDex.IBVIPStatisticProvider, EvleDex.BVIPStatisticProvider, _IBVIPStatisticProviderEvents_Event
    {
        
        /// <summary>
        /// Takes a statistic number and returns a bool plus a name through an out parameter
        /// marshaled as a BSTR. The COM side allocates that BSTR, and the marshaler copies it into
        /// a managed string and frees the native copy. If the call throws, C# leaves the caller's
        /// variable unassigned.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern bool GetStatisticInfo([global::System.Runtime.InteropServices.InAttribute()] uint statistic, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string statisticName);
        
        /// <summary>
        /// A single bool passed in only. Whether StatisticAvailable fires before this is called
        /// with true is up to the COM object, not to this code.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void EnableStatistics([global::System.Runtime.InteropServices.InAttribute()] bool Enable);

        /// <summary>
        /// The only event of this class. Its handler signature is fixed by the delegate type from
        /// the _IBVIPStatisticProviderEvents source.
        /// </summary>
        public virtual extern event _IBVIPStatisticProviderEvents_StatisticAvailableEventHandler StatisticAvailable;
    }

    /// <summary>
    /// Creatable COM class that also carries FControl, which marks it as a control in the type
    /// library; it is the only class here with that flag. It groups calls to render a stream into
    /// one, two or four cameo objects, to record, play and seek, to work with VCA configuration, to
    /// drive pan, tilt, zoom and presets, and to set the view and dewarping mode. It also offers
    /// per-cameo _i variants of the view calls and sixteen events from _IBVIPStreamEvents.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("F0215F4F-E441-4676-8122-9D36C1B4E66B")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | global::System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("EvleDex._IBVIPStreamEvents\0\0")]
    
    public class BVIPStreamClass : EvleDex.IBVIPStream, EvleDex.BVIPStream, EvleDex._IBVIPStreamEvents_Event
    {
        
        /// <summary>
        /// Returns a 32-bit unsigned value straight from the COM object. The managed side does not
        /// split or interpret it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern uint GetVersion();
        
        /// <summary>
        /// Parameterless. Any resulting change in state is reported through
        /// StreamConnectionStateChanged, and GetConnectionState reads it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void Disconnect();
        
        /// <summary>
        /// The cameo goes across as a raw IUnknown pointer and URL as a BSTR. StreamId,
        /// connectFlags, receiveChannels and Flags are 32-bit unsigned values passed unchanged. All
        /// six are in-only, so nothing comes back from the call itself, and progress arrives
        /// through the events.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void Render([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object cameo, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string URL, [global::System.Runtime.InteropServices.InAttribute()] uint StreamId, [global::System.Runtime.InteropServices.InAttribute()] uint connectFlags, [global::System.Runtime.InteropServices.InAttribute()] uint receiveChannels, [global::System.Runtime.InteropServices.InAttribute()] uint Flags);

        /// <summary>
        /// A 32-bit value read on demand. The SessionIdChanged event is the push counterpart, for
        /// callers that want to react without polling.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern uint GetSessionId();
        
        /// <summary>
        /// A signed int passed in unchanged. The set of valid modes is known only to the COM
        /// object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void SetOverlayMode([global::System.Runtime.InteropServices.InAttribute()] int OverlayMode);
        
        /// <summary>
        /// Unsigned, so a negative number can only arrive through a cast: (uint)-1 is sent as
        /// 4294967295. Nothing here limits the value to 100.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void SetVolume([global::System.Runtime.InteropServices.InAttribute()] uint volumeInPercent);
        
        /// <summary>
        /// Returns the raw uint state. The same change is announced through
        /// StreamConnectionStateChanged, so a caller can poll this method or listen to the event.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern uint GetConnectionState();
        
        /// <summary>
        /// The file name goes as a BSTR, and the format, size limit and file count as unsigned
        /// values with no unit conversion. Per its name, the limit counts kilobytes, so a 10 MiB
        /// cap would be passed as 10 * 1024 = 10240. NewMediaFileCreated and
        /// StreamRecordingProgressChanged report progress afterwards.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void StartRecording([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Filename, [global::System.Runtime.InteropServices.InAttribute()] uint mediaFileFormat, [global::System.Runtime.InteropServices.InAttribute()] uint FileSizeLimitKB, [global::System.Runtime.InteropServices.InAttribute()] uint MaximumNumberOfFiles);
        
        /// <summary>
        /// Parameterless. The end of recording is announced through StreamRecordingStopped, which
        /// can also fire without this call if the COM object stops on its own.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern void StopRecording();
        
        /// <summary>
        /// Slice start, slice end, seek seconds and seek milliseconds are unsigned, while the time
        /// offset and the playback rate are signed. So the seek position is split into two values,
        /// for example 12 and 500 for 12.5 seconds, and the offset and rate may be negative.
        /// SliceEndReached and PlaybackTimeChanged report what happens next.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern void SeekAndPlay([global::System.Runtime.InteropServices.InAttribute()] uint localSliceStartTimeS, [global::System.Runtime.InteropServices.InAttribute()] uint localSliceEndTimeS, [global::System.Runtime.InteropServices.InAttribute()] uint localSeekTimeS, [global::System.Runtime.InteropServices.InAttribute()] uint localSeekTimeMs, [global::System.Runtime.InteropServices.InAttribute()] int localTimeOffsetS, [global::System.Runtime.InteropServices.InAttribute()] int PlaybackRate);
        
        /// <summary>
        /// Takes only a signed rate, so it changes playback without the seek and slice arguments
        /// that SeekAndPlay requires.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern void Play([global::System.Runtime.InteropServices.InAttribute()] int PlaybackRate);
        
        /// <summary>
        /// The file name is passed as a BSTR, and the bool result is the only success signal this
        /// call gives besides an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern bool CaptureSingleFrame([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Filename);
        
        /// <summary>
        /// Parameterless. Its progress is reported through VcaConfigStateChanged and can be read
        /// with GetVcaConfigState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern void DownloadVcaConfig();
        
        /// <summary>
        /// Parameterless, like the download. It shares the same state reporting: GetVcaConfigState
        /// and the VcaConfigStateChanged event.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern void UploadVcaConfig();
        
        /// <summary>
        /// Four unsigned values and a BSTR language string are passed in only. ViprocId can be read
        /// back with GetViprocId.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern void ConfigureVca([global::System.Runtime.InteropServices.InAttribute()] uint DisplayMode, [global::System.Runtime.InteropServices.InAttribute()] uint ViprocId, [global::System.Runtime.InteropServices.InAttribute()] uint PluginID, [global::System.Runtime.InteropServices.InAttribute()] uint Mode, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Language);
        
        /// <summary>
        /// Returns the uint that ConfigureVca takes as its ViprocId argument, so it can be read and
        /// passed back unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern uint GetViprocId();
        
        /// <summary>
        /// A polling read of the same state that VcaConfigStateChanged pushes to subscribers.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern uint GetVcaConfigState();
        
        /// <summary>
        /// Both the option name and the returned value cross as BSTRs. The marshaler copies the
        /// returned BSTR into a managed string and frees the native one.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetOption([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Option);
        
        /// <summary>
        /// Key and value are both BSTR strings. Any option name the COM object does not accept is
        /// rejected there, not here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern void SetOption([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Option, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Value);
        
        /// <summary>
        /// Applies to the stream as a whole. SetFullScreenMode_i is the form that takes a cameo
        /// index.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern void SetFullScreenMode([global::System.Runtime.InteropServices.InAttribute()] bool fullScreen);
        
        /// <summary>
        /// Two BSTR strings and a signed port number, passed in unchanged. GetIsControllable can be
        /// read afterwards to check the result.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern void SetController([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ModelName, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string XmlConfig, [global::System.Runtime.InteropServices.InAttribute()] int ComPortNumber);
        
        /// <summary>
        /// Returns a bool read fresh from the COM object each time.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern bool GetIsControllable();
        
        /// <summary>
        /// All five speeds are signed ints sent together in one call. There is no form here for a
        /// single axis, so moving one means passing values for the others as well.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern void PTZIF([global::System.Runtime.InteropServices.InAttribute()] int PanSpeed, [global::System.Runtime.InteropServices.InAttribute()] int TiltSpeed, [global::System.Runtime.InteropServices.InAttribute()] int ZoomSpeed, [global::System.Runtime.InteropServices.InAttribute()] int irisSpeed, [global::System.Runtime.InteropServices.InAttribute()] int focusSpeed);
        
        /// <summary>
        /// A signed preset number passed in unchanged. It pairs with SetPreset, which uses the same
        /// int type.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern void GotoPreset([global::System.Runtime.InteropServices.InAttribute()] int Preset);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern void SetPreset([global::System.Runtime.InteropServices.InAttribute()] int Preset);
        
        /// <summary>
        /// Two signed ints passed as they are. Their meaning is defined only by the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual extern void SendCommand([global::System.Runtime.InteropServices.InAttribute()] int Command, [global::System.Runtime.InteropServices.InAttribute()] int FunctionCode);
        
        /// <summary>
        /// Both values are out parameters with no InAttribute, so the COM object writes them and
        /// the marshaler copies them back. VideoFrameSEITimeChanged pushes the same kind of value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual extern void GetVideoFrameSEITime(out uint localTimeS, out uint localTimeMs);
        
        /// <summary>
        /// The message is a 32-bit unsigned value, while wParam and lParam are declared as 64-bit
        /// unsigned values in every process, so callers pass their values widened to ulong.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual extern void PostWindowMessage([global::System.Runtime.InteropServices.InAttribute()] uint Message, [global::System.Runtime.InteropServices.InAttribute()] ulong wParam, [global::System.Runtime.InteropServices.InAttribute()] ulong lParam);
        
        /// <summary>
        /// A raw uint view type. ViewTypeChanged announces changes to it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern uint GetViewType();
        
        /// <summary>
        /// This getter, the Y getter and the S getter each read one of the three values that SetXYS
        /// sets together. Reading all three takes three separate COM calls, so the values are not
        /// captured as a single snapshot.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        public virtual extern double GetXYS_X();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern double GetXYS_Y();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(32)]
        public virtual extern double GetXYS_S();
        
        /// <summary>
        /// Sets the x centre, y centre and scale in one call as doubles. The matching getters read
        /// them back one at a time.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(33)]
        public virtual extern void SetXYS([global::System.Runtime.InteropServices.InAttribute()] double xCenter, [global::System.Runtime.InteropServices.InAttribute()] double yCenter, [global::System.Runtime.InteropServices.InAttribute()] double Scale);
        
        /// <summary>
        /// One of three separate getters for the values SetPTS sets together. As with the XYS
        /// group, reading all three takes three COM calls.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(34)]
        public virtual extern double GetPTS_P();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(35)]
        public virtual extern double GetPTS_T();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(36)]
        public virtual extern double GetPTS_S();
        
        /// <summary>
        /// Pan, tilt and scale are passed in one call as doubles. It is a separate group from
        /// SetXYS, with its own getters.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(37)]
        public virtual extern void SetPTS([global::System.Runtime.InteropServices.InAttribute()] double Pan, [global::System.Runtime.InteropServices.InAttribute()] double Tilt, [global::System.Runtime.InteropServices.InAttribute()] double Scale);
        
        /// <summary>
        /// Returns the uint mode that SetDewarpingMode accepts, so a value read here can be
        /// restored later.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(38)]
        public virtual extern uint GetDewarpingMode();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(39)]
        public virtual extern void SetDewarpingMode([global::System.Runtime.InteropServices.InAttribute()] uint Mode);
        
        /// <summary>
        /// Four doubles passed in one call. SetView_i is the per-cameo form, with the index added
        /// as the first argument.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(40)]
        public virtual extern void SetView([global::System.Runtime.InteropServices.InAttribute()] double X, [global::System.Runtime.InteropServices.InAttribute()] double Y, [global::System.Runtime.InteropServices.InAttribute()] double width, [global::System.Runtime.InteropServices.InAttribute()] double height);
        
        /// <summary>
        /// The same as Render but with two cameo objects, both marshaled as IUnknown. The remaining
        /// five arguments mean the same as in Render.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(41)]
        public virtual extern void Render2([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object cameo1, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object cameo2, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string URL, [global::System.Runtime.InteropServices.InAttribute()] uint StreamId, [global::System.Runtime.InteropServices.InAttribute()] uint connectFlags, [global::System.Runtime.InteropServices.InAttribute()] uint receiveChannels, [global::System.Runtime.InteropServices.InAttribute()] uint Flags);
        
        /// <summary>
        /// Four cameo objects followed by the same URL, stream ID and flag arguments as Render. The
        /// _i methods then address one of these cameos by index.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(42)]
        public virtual extern void Render4([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object cameo1, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object cameo2, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object cameo3, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object cameo4, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string URL, [global::System.Runtime.InteropServices.InAttribute()] uint StreamId, [global::System.Runtime.InteropServices.InAttribute()] uint connectFlags, [global::System.Runtime.InteropServices.InAttribute()] uint receiveChannels, [global::System.Runtime.InteropServices.InAttribute()] uint Flags);
        
        /// <summary>
        /// The parameter name says the index counts from one. It is passed unchanged as a 32-bit
        /// unsigned value, and the COM object checks its range.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(43)]
        public virtual extern void SetFullScreenMode_i([global::System.Runtime.InteropServices.InAttribute()] uint oneBasedCameoIndex, [global::System.Runtime.InteropServices.InAttribute()] bool fullScreen);

        /// <summary>
        /// Per-cameo form of GetXYS_X. The index is sent as is, so 0 or a value beyond the number
        /// of cameos rendered is judged only by the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(44)]
        public virtual extern double GetXYS_X_i([global::System.Runtime.InteropServices.InAttribute()] uint oneBasedCameoIndex);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(45)]
        public virtual extern double GetXYS_Y_i([global::System.Runtime.InteropServices.InAttribute()] uint oneBasedCameoIndex);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(46)]
        public virtual extern double GetXYS_S_i([global::System.Runtime.InteropServices.InAttribute()] uint oneBasedCameoIndex);

        /// <summary>
        /// Per-cameo form of SetXYS. It sets the three values of one cameo in a single call while
        /// the index selects which cameo.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(47)]
        public virtual extern void SetXYS_i([global::System.Runtime.InteropServices.InAttribute()] uint oneBasedCameoIndex, [global::System.Runtime.InteropServices.InAttribute()] double xCenter, [global::System.Runtime.InteropServices.InAttribute()] double yCenter, [global::System.Runtime.InteropServices.InAttribute()] double Scale);

        /// <summary>
        /// Per-cameo form of GetPTS_P. Reading pan, tilt and scale for one cameo takes three calls
        /// with the same index.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(48)]
        public virtual extern double GetPTS_P_i([global::System.Runtime.InteropServices.InAttribute()] uint oneBasedCameoIndex);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(49)]
        public virtual extern double GetPTS_T_i([global::System.Runtime.InteropServices.InAttribute()] uint oneBasedCameoIndex);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(50)]
        public virtual extern double GetPTS_S_i([global::System.Runtime.InteropServices.InAttribute()] uint oneBasedCameoIndex);

        /// <summary>
        /// Per-cameo form of SetPTS, with the index placed before the three doubles.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(51)]
        public virtual extern void SetPTS_i([global::System.Runtime.InteropServices.InAttribute()] uint oneBasedCameoIndex, [global::System.Runtime.InteropServices.InAttribute()] double Pan, [global::System.Runtime.InteropServices.InAttribute()] double Tilt, [global::System.Runtime.InteropServices.InAttribute()] double Scale);

        /// <summary>
        /// Per-cameo form of SetView, with the cameo index followed by x, y, width and height.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(52)]
        public virtual extern void SetView_i([global::System.Runtime.InteropServices.InAttribute()] uint oneBasedCameoIndex, [global::System.Runtime.InteropServices.InAttribute()] double X, [global::System.Runtime.InteropServices.InAttribute()] double Y, [global::System.Runtime.InteropServices.InAttribute()] double width, [global::System.Runtime.InteropServices.InAttribute()] double height);
        
        /// <summary>
        /// A raw uint mode. Mouse activity on the video is reported through the MouseAction event.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(53)]
        public virtual extern void SetClickMode([global::System.Runtime.InteropServices.InAttribute()] uint ClickMode);
        
        /// <summary>
        /// Takes both an index and a cameo object marshaled as IUnknown, plus the colour as a plain
        /// uint that is passed on without conversion.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(54)]
        public virtual extern void SetBackColor([global::System.Runtime.InteropServices.InAttribute()] uint oneBasedCameoIndex, [global::System.Runtime.InteropServices.InAttribute()] uint color, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object cameo);
        
        /// <summary>
        /// Unsigned mode passed in unchanged. GetLatencyControlMode reads back what the COM object
        /// kept.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(55)]
        public virtual extern void SetLatencyControlMode([global::System.Runtime.InteropServices.InAttribute()] uint Mode);
        
        /// <summary>
        /// Returns the current uint mode, which may differ from the last value set if the COM
        /// object refused it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(56)]
        public virtual extern uint GetLatencyControlMode();
        
        /// <summary>
        /// Two independent bools, one for video and one for VCA, sent in one call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(57)]
        public virtual extern void FreezeFrame([global::System.Runtime.InteropServices.InAttribute()] bool Video, [global::System.Runtime.InteropServices.InAttribute()] bool Vca);
        
        /// <summary>
        /// Both arguments are marshaled as raw IUnknown pointers, one for the cameo and one for the
        /// background picture.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(58)]
        public virtual extern void InitBackground([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object cameo, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object BackgroundPicture);

        /// <summary>
        /// The first of sixteen events from _IBVIPStreamEvents. Each subscription is forwarded to
        /// the COM object, and handlers run when that object raises the event.
        /// </summary>
        public virtual extern event _IBVIPStreamEvents_StreamConnectionStateChangedEventHandler StreamConnectionStateChanged;
        /// <summary>
        /// The push counterpart of GetSessionId. Handlers receive the arguments fixed by the
        /// delegate type.
        /// </summary>
        public virtual extern event _IBVIPStreamEvents_SessionIdChangedEventHandler SessionIdChanged;
        /// <summary>
        /// Fires as playback moves, for example after Play or SeekAndPlay. How often it fires is up
        /// to the COM object.
        /// </summary>
        public virtual extern event _IBVIPStreamEvents_PlaybackTimeChangedEventHandler PlaybackTimeChanged;
        /// <summary>
        /// Announces the end of a recording started with StartRecording, whether it ended through
        /// StopRecording or through the COM object itself.
        /// </summary>
        public virtual extern event _IBVIPStreamEvents_StreamRecordingStoppedEventHandler StreamRecordingStopped;
        /// <summary>
        /// Reports recording progress. Together with NewMediaFileCreated, it lets callers follow
        /// the size limit and file count passed to StartRecording.
        /// </summary>
        public virtual extern event _IBVIPStreamEvents_StreamRecordingProgressChangedEventHandler StreamRecordingProgressChanged;
        /// <summary>
        /// Raised when the COM object opens a new recording file, which can happen more than once
        /// during one recording when the limits in StartRecording apply.
        /// </summary>
        public virtual extern event _IBVIPStreamEvents_NewMediaFileCreatedEventHandler NewMediaFileCreated;
        /// <summary>
        /// Tied to the slice bounds passed to SeekAndPlay.
        /// </summary>
        public virtual extern event _IBVIPStreamEvents_SliceEndReachedEventHandler SliceEndReached;
        /// <summary>
        /// This event and SearchProgressChanged belong to the stream itself. They are separate from
        /// the search session classes' events and must be subscribed on this object.
        /// </summary>
        public virtual extern event _IBVIPStreamEvents_SearchResultAvailableEventHandler SearchResultAvailable;
        public virtual extern event _IBVIPStreamEvents_SearchProgressChangedEventHandler SearchProgressChanged;
        /// <summary>
        /// The push counterpart of GetVcaConfigState, fired around DownloadVcaConfig and
        /// UploadVcaConfig.
        /// </summary>
        public virtual extern event _IBVIPStreamEvents_VcaConfigStateChangedEventHandler VcaConfigStateChanged;
        /// <summary>
        /// The push counterpart of GetVideoFrameSEITime, for callers that want the value without
        /// polling.
        /// </summary>
        public virtual extern event _IBVIPStreamEvents_VideoFrameSEITimeChangedEventHandler VideoFrameSEITimeChanged;
        /// <summary>
        /// Announces changes in the value that GetViewType returns.
        /// </summary>
        public virtual extern event _IBVIPStreamEvents_ViewTypeChangedEventHandler ViewTypeChanged;
        /// <summary>
        /// Fires once a render call has produced a first frame on the COM side, which makes it a
        /// point at which view calls can be expected to act on real video.
        /// </summary>
        public virtual extern event _IBVIPStreamEvents_FirstFrameReceivedEventHandler FirstFrameReceived;
        /// <summary>
        /// Reports mouse activity on the video. The SetClickMode setting is passed to the COM
        /// object, which decides what is reported.
        /// </summary>
        public virtual extern event _IBVIPStreamEvents_MouseActionEventHandler MouseAction;
        public virtual extern event _IBVIPStreamEvents_VideoStatusChangedEventHandler VideoStatusChanged;
        /// <summary>
        /// The last event of the class. Like the others, it has no managed body and depends
        /// entirely on the COM object raising it.
        /// </summary>
        public virtual extern event _IBVIPStreamEvents_FileNameChangedEventHandler FileNameChanged;
    }
}
#pragma warning restore 1591
