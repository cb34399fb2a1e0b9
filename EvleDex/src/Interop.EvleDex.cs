#pragma warning disable 108

namespace EvleDex
{
    
    
    /// <summary>
    /// The interface provides methods that are used to move around an OpenPlaybackStream.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("CA48564B-900A-4715-A2B7-FD1DE7FE23F6")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IOpenPlaybackCursor2
    {
        

        /// <summary>
        /// The method performs a seek playback operation. This operation moves the cursor to a different point
        /// on the timeline. The cursor is moved to a point in time that is nearest to the specified playback time. The
        /// method also returns a MediaItems based on the flags specified. The method fails if the time specified is 
        /// outside of the available date ranges as specified by the Available ranges collection exposed through the
        /// MediaSession interface for this OpenPlaybackCursor.
        /// </summary>
        /// <param name="nFlags">Defines the seek criteria to move to a specific location in the playback stream. See the MoveFlagsEnum for details.</param>
        /// <param name="Timestamp">Date and time for which to move the cursor to.</param>
        /// <param name="ppItems">Reference to an OpenMediaItems object with the resulting media items for the specified flags. Pass NULL if not needed.</param>
        /// <param name="peMoveResult">Result status from the movement operation. See the MoveResultEnum for details.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MoveTo([System.Runtime.InteropServices.InAttribute()] int nFlags, [System.Runtime.InteropServices.InAttribute()] System.DateTime Timestamp, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out EvleDex.IOpenMediaItems ppItems, out EvleDex.MoveResultEnum peMoveResult);
        
        /// <summary>
        /// The method moves the PlaybackCursor to the next media item atomically. The method also returns
        /// an OpenMediaItems for the next PlaybackCursor state. The method fails if the cursor is already at the
        /// end of the playback stream.
        /// </summary>
        /// <param name="ppItems">Reference to an OpenMediaItems object with the resulting media items for the specified flags. Pass NULL if not needed.</param>
        /// <param name="peMoveResult">Result status from the movement operation. See the MoveResultEnum for details.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MoveNext([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out EvleDex.IOpenMediaItems ppItems, out EvleDex.MoveResultEnum peMoveResult);
        
        /// <summary>
        /// The method moves the PlaybackCursor to the previous media item atomically. The resulting 
        /// OpenMediaItems reflects the state of the palyback stream at the new location. 
        /// The method fails if the cursor is already at the beginning of the playback stream.
        /// </summary>
        /// <param name="ppItems">Reference to an OpenMediaItems object with the resulting media items for the specified flags. Pass NULL if not needed.</param>
        /// <param name="peMoveResult">Result status from the movement operation. See the MoveResultEnum for details.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MovePrevious([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out EvleDex.IOpenMediaItems ppItems, out EvleDex.MoveResultEnum peMoveResult);
        
        /// <summary>
        /// Returns PlaybackCursor capabilities.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678275)]
        int Capabilities
        {
            // This getter is the fourth slot of an IUnknown-based vtable, after MoveTo, MoveNext
            // and MovePrevious. Its DispId 1610678275 is 0x60010003, which is the typelib base
            // 0x60010000 plus index 3. The runtime calls it by slot position, not by DispId, so
            // reordering, inserting or removing any member above it sends calls to the wrong
            // native function. The value is a plain int with no flag names declared here, so
            // callers must test its bits against the engine's own constants.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    
    /// <summary>
    /// This is an optional interface that can be implemented by a data adapter to provide play cursor monitoring capabilities.
    /// This type of monitoring is required to support sync operations where a number of streams are following the position
    /// indicator on the media timeline.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("12D3AC5C-9FB4-409D-B1F9-25365C30E94B")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IOpenPlaybackCursorMonitorInt
    {
        
        /// <summary>
        /// This method is used by the OpenVDP timeline manager to inform the data adapter of the
        /// timeline manager's playback cursor.
        /// </summary>
        /// <param name="pPlaybackCursor">This object is used by the data adapter to statically monitor the
        /// playback cursor of the timeline manager.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetPlaybackCursor([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pPlaybackCursor);
    }
    
    
    [System.Runtime.InteropServices.GuidAttribute("56CF8E86-22E7-49CA-93CF-7BEDF2DDE3C9")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IOpenReplayStream
    {
        
        /// <summary>
        /// Informs the object to start streaming.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StartStreaming();
        
        /// <summary>
        /// Informs the object to stop streaming.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StopStreaming();
        
        /// <summary>
        /// Descibes the stream type based on stream standards
        /// (Photon, ONVIF, etc...) Please see the SDK appendix for a description 
        /// of known standardized types.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678274)]
        System.Guid LogicalType
        {
            // LogicalType is slot 2 (0x60010002), right after StartStreaming and StopStreaming.
            // The Guid is returned by value as a 16-byte struct, so the caller gets its own copy
            // and nothing has to be released.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Provides URL to live stream
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678275)]
        string StreamURL
        {
            // The native side returns a BSTR. The BStr marshaling turns it into a managed string
            // and frees the native buffer, so callers must not try to free anything themselves.
            // Slot order again matters: this is index 3 (0x60010003) and must stay between
            // LogicalType and SourceID.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Provides the ID of the source device. In early Photon development, the
        /// source ID of a media device was required to be a 32-bit integer. Today, the source ID is a
        /// GUID with a string representation. However, this field is provided for backward compatibility
        /// to expose the numeric source ID of a media device if supported.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678276)]
        string SourceID
        {
            // SourceID is a string, not an int, even though its summary talks about a numeric ID.
            // Parse it only when the numeric form is expected, because the value may also be a
            // GUID in string form. It is a BSTR marshaled to a managed string, and the native
            // buffer is freed by the marshaler.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// This method can be called to move the source's playback cursor to a specified time asynchronously. Data adapter callback
        /// methods will be called, upon notification.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678277)]
        System.DateTime PlaybackTime
        {
            // This property is write-only: there is no getter, so managed code cannot read the
            // playback time back through this interface. Per its summary the move is asynchronous,
            // so the new position is reported later through data adapter callbacks, not when the
            // setter returns. COM interop passes System.DateTime as an OLE DATE (a double). Its
            // precision is about a millisecond around present-day dates, so sub-millisecond ticks
            // should not be relied on.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This method can be called to set the source's playback-rate asynchronously. Data-adapter callback
        /// methods will be called, upon notification.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678278)]
        int PlaybackRate
        {
            // This setter is write-only and asynchronous, like PlaybackTime. The rate is a bare
            // int whose units or scale are not stated here. Keep it in the same form the native
            // engine expects, and do not treat it as a floating-point multiplier. It is slot 6
            // (0x60010006).
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Set the playback mode. 
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678279)]
        EvleDex.PlaybackModeEnum PlaybackMode
        {
            // The mode is set asynchronously and cannot be read back through this interface. The
            // enum crosses the boundary as its underlying integer, so PlaybackModeEnum values must
            // keep matching the native definitions. This is slot 7 (0x60010007). Keeping it after
            // PlaybackRate and before MoveTo preserves the native vtable layout.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Moves to a specified transaction asynchronously
        /// </summary>
        /// <param name="TransactionID">64-bit unique transaction id.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MoveTo([System.Runtime.InteropServices.InAttribute()] ulong TransactionID);
        /// <summary>
        /// Returns an ordered array of StreamItems. 
        /// </summary>
        /// <param name="Items">Positive # returns the next Items. Negative # returns prev Items.</param>
        /// <param name="ppItems">Reference to a StreamItems collection containing the stream items matching the criteria.</param>
        /// <param name="pFlags">Reserved</param>
        /// <param name="pTransactionID">User defined stream transaction ID. See MitaLiaCore Developers Guide for details.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.InAttribute()] int Items, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out EvleDex.IOpenStreamItems ppItems, out int pFlags, out ulong pTransactionID);
        /// <summary>
        /// Gets the IPlaybackController of the live data player. The caller can use it to create Device objects for copy operations for example.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678282)]
        EvleDex.IPlaybackController PlaybackController
        {
            // PlaybackController is slot 10 (0x6001000A). It counts Start, Stop, LogicalType,
            // StreamURL, SourceID, PlaybackTime, PlaybackRate, PlaybackMode, MoveTo and Next
            // before it. The returned interface is wrapped in a runtime callable wrapper, and the
            // COM reference is held until that wrapper is collected or released with
            // Marshal.ReleaseComObject.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Call this method to force the OpenVDP engine to clear the pre-fetch buffer.
        /// Use sparingly as it will cause the OpenVDP engine to refetch all stream data.
        /// </summary>
        /// <param name="pStartTime">Receives the start time</param>
        /// <param name="pEndTime">Receives the end time</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Invalidate(out System.DateTime pStartTime, out System.DateTime pEndTime);
    }
    
    /// <summary>
    /// OpenReplayStream2 provides access to the MediaDatabase and the track ID of a replay stream.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("0B7C8324-64BE-41D7-9378-50AE465A0569")]
    public partial interface IOpenReplayStream2
    {
        
        /// <summary>
        /// Returns reference to the MediaDatabase interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        EvleDex.IMediaDatabase MediaDatabase
        {
            // This getter is the first slot of IOpenReplayStream2 (DispId 0x60010000). It is a
            // separate interface from IOpenReplayStream, so reaching it from a replay stream
            // object requires a cast that performs QueryInterface. The cast throws
            // InvalidCastException if the native object does not implement it.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// ID of the track.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678273)]
        int TrackID
        {
            // TrackID is slot 1 (0x60010001). Its int matches the TrackID values passed to
            // IOpenSearchResult.SetTrackID, IOpenTimelineRowInfo.SetTrackID and
            // IOpenTrack.SetTrackID, all of which are also declared as int.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// OpenReplayStreamController defines the common API of controlling threads used by a data-engine to retrieve data 
    /// from a media source. 
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("1C941B23-816F-4060-A15C-3BCCFCE3F8B7")]
    public partial interface IOpenReplayStreamController
    {
        
        /// <summary>
        /// Informs the object to start streaming.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StartStreaming();
        
        /// <summary>
        /// Informs the object to stop streaming.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StopStreaming();
        
        /// <summary>
        /// This method can be called to move the source's playback cursor to a specified time asynchronously. Data adapter callback
        /// methods will be called, upon notification.
        /// </summary>
        /// <param name="TransactionID">User defined transaction ID. Can be NULL.</param>
        /// <param name="PlaybackTime">Date/Time to set new playback cursor.</param>
        /// <param name="PlaybackRate">Set playback rate.</param>
        /// <param name="PlaybackMode">Playback mode.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MoveTo([System.Runtime.InteropServices.InAttribute()] ulong TransactionID, [System.Runtime.InteropServices.InAttribute()] System.DateTime PlaybackTime, [System.Runtime.InteropServices.InAttribute()] int PlaybackRate, [System.Runtime.InteropServices.InAttribute()] EvleDex.PlaybackModeEnum PlaybackMode);
        
        /// <summary>
        /// Retrieve the next items from the specified playback time. 
        /// </summary>
        /// <param name="PlaybackTime">Date/Time to set new playback cursor.</param>
        /// <param name="PlaybackRate">Set playback rate.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.InAttribute()] System.DateTime PlaybackTime, [System.Runtime.InteropServices.InAttribute()] int PlaybackRate);
        
    }
    
    
    /// <summary>
    /// OpenRequest interface
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("7C4F62B8-EADA-4AC4-961A-0FCC7066E2EB")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IOpenRequest
    {
        
        /// <summary>
        /// Start the request thread.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Start();
        
        /// <summary>
        /// Cancel the requested thread.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Cancel();

        [System.Runtime.InteropServices.DispId(0x60010002)]
        OpenRequestStatus Status { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(0x60010003)]
        int Error { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(0x60010004)]
        object Result { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
    
    
    /// <summary>
    /// Encapsulates a search result item.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("8E8DA5BF-E875-4514-B5EF-6CB8E3D45BA2")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IOpenSearchResult
    {
        
        /// <summary>
        /// Sets the start time of our result event. This method is normally called by the framework when the request
        /// is set up initially.
        /// </summary>
        /// <param name="pStartTime">Time64 object.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetStartTime([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] EvleDex.Time64 pStartTime);
        
        /// <summary>
        /// Sets the end time of our result event. This method is normally called by the framework when the request
        /// is set up initially.
        /// </summary>
        /// <param name="pEndTime">Time64 object.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetEndTime([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] EvleDex.Time64 pEndTime);
        
        /// <summary>
        /// Sets the event type of our result event. This method is normally called by the framework when the request
        /// is set up initially.
        /// </summary>
        /// <param name="EventType">Event type. See EventTypeEnum for details</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetEventType([System.Runtime.InteropServices.InAttribute()] EvleDex.EventTypeEnum EventType);
        
        /// <summary>
        /// Sets the track ID of our result event. This method is normally called by the framework when the request
        /// is set up initially.
        /// </summary>
        /// <param name="TrackID">Track ID.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetTrackID([System.Runtime.InteropServices.InAttribute()] int TrackID);
        
        /// <summary>
        /// Sets the text of our result event. This method is normally called by the framework when the request
        /// is set up initially.
        /// </summary>
        /// <param name="Text">Event text</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetText([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Text);
        
        /// <summary>
        /// Sets the algorithm ID of our result event. This method is normally called by the framework when the request
        /// is set up initially.
        /// </summary>
        /// <param name="AlgorithmID">Algorithm ID.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetAlgorithmID([System.Runtime.InteropServices.InAttribute()] int AlgorithmID);
    }
    
    /// <summary>
    /// The OpenStreamItemReceiver interface must be implemented by custom clients of
    /// an OpenReplayStream (IOpenReplayStream). Through this interface, clients can receive
    /// streaming data before it is decoded and converted to MediaItems.
    /// 
    /// MediaItem representations of some of these stream items are accessible for instance
    /// through OpenPlaybackCursor by calling MoveNext() on the cursor object.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("21F21ED4-8CC7-4A9D-BAC4-123611F36184")]
    public partial interface IOpenStreamItemReceiver
    {
        
        /// <summary>
        /// Returns the number of missing items detected during stream playback. The number returned by this call is reset 
        /// whenever Clear() is called and incremented every time a timestamped item is received with a timestamp
        /// out or rage. This can happen if the athoor is has not yet acquired a correct timebase.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        int MissingItems
        {
            // Per its summary, the count starts again from zero after Clear and grows by one for
            // every item whose timestamp falls out of range. A rising value between two reads
            // therefore counts rejected items since the last Clear, not items lost in transit. The
            // value is the first vtable slot, so Push and Clear must stay declared after it.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// This method is called by a data-adapter whenever a data stream payload item is received.
        /// 
        /// A transaction id is returned by the NextEx() method when new data is requested. A
        /// transaction id of 0 signifies an unsolicited item. When specified in requests, pass
        /// 1 as the first transaction ID. All added items in response to a particular
        /// request will have the same transaction ID.
        /// </summary>
        /// <param name="TransactionID">User defined transaction ID.</param>
        /// <param name="Flags">StreamItemFlagsEnum.</param>
        /// <param name="pItem">Reference to a MediaItem object.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Push([System.Runtime.InteropServices.InAttribute()] ulong TransactionID, [System.Runtime.InteropServices.InAttribute()] uint Flags, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] EvleDex.IStreamItem pItem);
        
        /// <summary>
        /// Clears all pending items out of the PlaybackCursor - forcing the engine to rebuild the
        /// item queue.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();
    }
    
    
    /// <summary>
    /// This OpenStreamItems interface encapsulates a collection of IStreamItem.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("00C93556-86BE-402A-BB51-815680EB7EF9")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IOpenStreamItems
    {
        
        /// <summary>
        /// Retrieve the referenced object using an index 
        /// </summary>
        /// <param name="Index">Index of the stream item to retrieve.</param>
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        EvleDex.IStreamItem this[[System.Runtime.InteropServices.InAttribute()] int Index]
        {
            // The indexer getter is slot 0 (0x60010000) of IOpenStreamItems, and Count is slot 1.
            // C# exposes it as this[int], but in the vtable it is an ordinary getter taking one
            // int. Valid index bounds are not declared here, so loop against Count rather than
            // expecting an exception. Each returned item is a new runtime callable wrapper.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Return the number of StreamItems A zero is returned if the current item pointer is invalid.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678273)]
        int Count
        {
            // Per its summary, Count returns zero when the collection's current item pointer is
            // invalid. A zero therefore does not by itself prove that no items exist, and a loop
            // driven by Count simply does nothing in that case. AddItem is declared after this
            // getter and must stay in slot 2.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Add a stream item to this MediaItems collection.
        /// </summary>
        /// <param name="pItem">StreamItem to add.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] EvleDex.IStreamItem pItem);
    }
    
    
    /// <summary>
    /// IOpenStreamManager implementations manage one or more OpenPlaybackCursor.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("A98C6443-68D3-49D1-9A03-C4D91A16A622")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IOpenStreamManager
    {
        
        
        /// <summary>
        /// Use this method to attach a playback controller to this
        /// stream manager.
        /// </summary>
        /// <param name="pPlaybackController">The playback controller to attach.</param>
        /// <param name="pMediaSession">This is the media session on which to operate.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AttachPlaybackController([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] EvleDex.IPlaybackController pPlaybackController, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] EvleDex.IMediaSession pMediaSession);
        
        /// <summary>
        /// Sets a live OpenReplayStream object for the specified stream branch (IN/OUT).
        /// </summary>
        /// <param name="Branch">Feed the IN or OUT branch. See the BranchTypeEnum for details.</param>
        /// <param name="pDataStream">OpenReplayStream object to connect in.</param>
        /// <param name="BufferSize">Stream data buffer size. Between 4096 to 16384.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetLiveStream([System.Runtime.InteropServices.InAttribute()] EvleDex.BranchTypeEnum Branch, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pDataStream, [System.Runtime.InteropServices.InAttribute()] ushort BufferSize);
        
        /// <summary>
        /// Sets a playback cursor object for the specified stream branch (IN/OUT). A playback cursor
        /// object can be obtained by calling CreatePlaybackCursor on a playback API.
        /// </summary>
        /// <param name="Branch">Feed the IN or OUT branch. See the BranchTypeEnum for details.</param>
        /// <param name="pCursor">Valid PlaybackCursor object.</param>
        /// <param name="BufferSize">Stream data buffer size. Between 4096 to 16384.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetPlaybackCursor([System.Runtime.InteropServices.InAttribute()] EvleDex.BranchTypeEnum Branch, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] EvleDex.IOpenPlaybackCursor pCursor, [System.Runtime.InteropServices.InAttribute()] ushort BufferSize);
        
        /// <summary>
        /// AddFilter will attempt to load the specified filter and insert it in front
        /// of all objects in the specified branch IN/OUT.
        /// </summary>
        /// <param name="Branch">Feed the IN or OUT branch. See the BranchTypeEnum for details.</param>
        /// <param name="FilterCLSID">CLSID of the filter to load.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object AddFilter([System.Runtime.InteropServices.InAttribute()] EvleDex.BranchTypeEnum Branch, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FilterCLSID);
        
        /// <summary>
        /// RemoveFilters removes all filters in the specified input or output branch.
        /// </summary>
        /// <param name="Branch">Feed the IN or OUT branch.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveFilters([System.Runtime.InteropServices.InAttribute()] EvleDex.BranchTypeEnum Branch);
        
        /// <summary>
        /// Start the data manager. 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Activate();
        
        /// <summary>
        /// Shutdown the data manager.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Deactivate();
        
        /// <summary>
        /// GetOutputFilter.
        /// </summary>
        /// <param name="Branch">Feed the IN or OUT branch.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object GetOutputFilter([System.Runtime.InteropServices.InAttribute()] EvleDex.BranchTypeEnum Branch);
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("02972754-929B-4026-806C-5019511C8B8E")]
    public partial interface IOpenStreamManagerInt2
    {
        
        
        /// <summary>
        /// Get the playback cursor. If there is no playback cursor attached an
        /// error will be returned.
        /// </summary>
        /// <param name="ppPlaybackCursor">Returns the playback cursor.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetPlaybackCursor([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object ppPlaybackCursor);
        
        /// <summary>
        /// Returns the playback controller. If there is no playback controller
        /// an error will be returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetPlaybackController([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object ppPlaybackController);
    }
    
    
    /// <summary>
    /// Defines method used to share a live or playback data stream.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("D7A2B3B1-B802-4BD9-B762-ED2CD8A11C49")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IOpenStreamSharing
    {
        
        /// <summary>
        /// Get the GUID assigned to the stream sharing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        System.Guid ID
        {
            // ID is the only member of IOpenStreamSharing, so it occupies slot 0 (0x60010000). The
            // Guid is copied out by value, so comparing two sharing objects by ID compares their
            // values, not their references.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    
    /// <summary>
    /// Defines an OpenTimeline interface.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("960C5D86-D47B-4D30-A85A-208B79C88957")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IOpenTimeline
    {
        
        /// <summary>
        /// Sets the query type
        /// </summary>
        /// <param name="SearchType">ST_TYPE_CONTIGUOUS or ST_TYPE_SINGLE</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetSearchType([System.Runtime.InteropServices.InAttribute()] EvleDex.SearchTypeEnum SearchType);
        
        /// <summary>
        /// Sets the number of milliseconds to represent a single block on the Timeline
        /// </summary>
        /// <param name="Granularity">Number of milliseconds to represent a single block on the Timeline.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetGranularity([System.Runtime.InteropServices.InAttribute()] int Granularity);
        
        /// <summary>
        /// Sets the number of rows in the Timeline; one row per source in Contiguous or channel in Single mode
        /// </summary>
        /// <param name="Rows">Number of rows in the Timeline.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetRowCount([System.Runtime.InteropServices.InAttribute()] int Rows);
        
        /// <summary>
        /// Sets the number of columns in the Timeline; one column per represented unit of time
        /// </summary>
        /// <param name="Columns">Number of columns in the Timeline.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetColCount([System.Runtime.InteropServices.InAttribute()] int Columns);
        
        /// <summary>
        /// Sets the Source or Channel information of a Timeline row
        /// </summary>
        /// <param name="Row">Row number</param>
        /// <param name="pInfo">Pointer to OpenTimelineRowInfo object.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetTimelineInfo([System.Runtime.InteropServices.InAttribute()] int Row, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] EvleDex.IOpenTimelineRowInfo pInfo);
        
        /// <summary>
        /// Attaches a raw data buffer containing all the timeline grid values
        /// </summary>
        /// <param name="RawDataPtr">Raw data pointer.</param>
        /// <param name="BufferSize">Raw data size.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetRawData([System.Runtime.InteropServices.InAttribute()] int RawDataPtr, [System.Runtime.InteropServices.InAttribute()] int BufferSize);
        
        /// <summary>
        /// Sets the value returned by the Timeline data method call for a particular row and columne
        /// </summary>
        /// <param name="Row">Row number</param>
        /// <param name="Col">Column number</param>
        /// <param name="Value">Value</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetCell([System.Runtime.InteropServices.InAttribute()] int Row, [System.Runtime.InteropServices.InAttribute()] int Col, [System.Runtime.InteropServices.InAttribute()] int Value);
        
        /// <summary>
        /// Sets the start time for the Contiguous timeline.
        /// </summary>
        /// <param name="pStartTime">Valid time64 object.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetStartTime([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] EvleDex.Time64 pStartTime);
        
        /// <summary>
        /// Sets the end time for the Contiguous timeline.
        /// </summary>
        /// <param name="pEndTime">Valid time64 object.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetEndTime([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] EvleDex.Time64 pEndTime);
    }
    
    /// <summary>
    /// Defines an OpenTimeline interface of Type 2.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("D4B619D3-3EF3-4728-BF6B-92FBB243D9BB")]
    public partial interface IOpenTimeline2 : EvleDex.IOpenTimeline
    {
        
        /// <summary>
        /// Sets the query type
        /// </summary>
        /// <param name="SearchType">ST_TYPE_CONTIGUOUS or ST_TYPE_SINGLE</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetSearchType([System.Runtime.InteropServices.InAttribute()] EvleDex.SearchTypeEnum SearchType);
        
        /// <summary>
        /// Sets the number of milliseconds to represent a single block on the Timeline
        /// </summary>
        /// <param name="Granularity">Number of milliseconds to represent a single block on the Timeline.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetGranularity([System.Runtime.InteropServices.InAttribute()] int Granularity);
        
        /// <summary>
        /// Sets the number of rows in the Timeline; one row per source in Contiguous or channel in Single mode
        /// </summary>
        /// <param name="Rows">Number of rows in the Timeline.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetRowCount([System.Runtime.InteropServices.InAttribute()] int Rows);
        
        /// <summary>
        /// Sets the number of columns in the Timeline; one column per represented unit of time
        /// </summary>
        /// <param name="Columns">Number of columns in the Timeline.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetColCount([System.Runtime.InteropServices.InAttribute()] int Columns);
        
        /// <summary>
        /// Sets the Source or Channel information of a Timeline row
        /// </summary>
        /// <param name="Row">Row number</param>
        /// <param name="pInfo">Pointer to OpenTimelineRowInfo object.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetTimelineInfo([System.Runtime.InteropServices.InAttribute()] int Row, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] EvleDex.IOpenTimelineRowInfo pInfo);
        
        /// <summary>
        /// Attaches a raw data buffer containing all the timeline grid values
        /// </summary>
        /// <param name="RawDataPtr">Raw data pointer.</param>
        /// <param name="BufferSize">Raw data size.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetRawData([System.Runtime.InteropServices.InAttribute()] int RawDataPtr, [System.Runtime.InteropServices.InAttribute()] int BufferSize);
        
        /// <summary>
        /// Sets the value returned by the Timeline data method call for a particular row and columne
        /// </summary>
        /// <param name="Row">Row number</param>
        /// <param name="Col">Column number</param>
        /// <param name="Value">Value</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetCell([System.Runtime.InteropServices.InAttribute()] int Row, [System.Runtime.InteropServices.InAttribute()] int Col, [System.Runtime.InteropServices.InAttribute()] int Value);
        
        /// <summary>
        /// Sets the start time for the Contiguous timeline.
        /// </summary>
        /// <param name="pStartTime">Valid time64 object.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetStartTime([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] EvleDex.Time64 pStartTime);
        
        /// <summary>
        /// Sets the end time for the Contiguous timeline.
        /// </summary>
        /// <param name="pEndTime">Valid time64 object.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetEndTime([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] EvleDex.Time64 pEndTime);
        
        /// <summary>
        /// Attaches a raw data buffer containing all the timeline grid values
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetRawData2 ([System.Runtime.InteropServices.In] byte[] pValue);
    }
    
    
    /// <summary>
    /// Encapsulates an Open Timeline row information
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("950BA427-E5FB-4CA0-B8DB-CA4E1A041BBC")]
    public partial interface IOpenTimelineRowInfo
    {
        
        /// <summary>
        /// Sets the Track ID of the OpenDataElement
        /// </summary>
        /// <param name="TrackID">TrackID See OpenDataElmenet::GetTrackID for details.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetTrackID([System.Runtime.InteropServices.InAttribute()] int TrackID);
        
        /// <summary>
        /// Sets the type of data in the OpenDataElement
        /// </summary>
        /// <param name="EventType">EventType See OpenDataElmenet::GetEventType for details.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetEventType([System.Runtime.InteropServices.InAttribute()] EvleDex.EventTypeEnum EventType);
    }
    
    
    /// <summary>
    /// Defines an OpenTrack interface
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("FE01B994-3F43-402C-BE4C-16ABF789B551")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IOpenTrack
    {
        
        /// <summary>
        /// Sets the media type and flags
        /// </summary>
        /// <param name="Index">0 - associated with Media Type value, 1 - associated with Flags</param>
        /// <param name="Type">Type of track.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetMediaType([System.Runtime.InteropServices.InAttribute()] int Index, [System.Runtime.InteropServices.InAttribute()] int Type);
        
        /// <summary>
        /// Sets the track name
        /// </summary>
        /// <param name="Name">Track name.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);
        
        /// <summary>
        /// Sets the data source id for a track
        /// </summary>
        /// <param name="SourceID">Data source id.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetSourceID([System.Runtime.InteropServices.InAttribute()] int SourceID);
        
        /// <summary>
        /// Sets the data source URL for a track.
        /// </summary>
        /// <param name="URL">URL to data source.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetSourceURL([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string URL);
        
        /// <summary>
        /// Sets the track ID
        /// </summary>
        /// <param name="TrackID">TrackID of this track.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetTrackID([System.Runtime.InteropServices.InAttribute()] int TrackID);
        
        /// <summary>
        /// Sets the media database reference
        /// </summary>
        /// <param name="pMediaDatabase">Valid IMediaDatabase reference.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetMediaDatabase([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] EvleDex.IMediaDatabase pMediaDatabase);
        
        /// <summary>
        /// Sets the StartTime of the longest OpenDataElement on the Track
        /// </summary>
        /// <param name="pStartTime">Valid time64 object.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetStartTime([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] EvleDex.Time64 pStartTime);
        
        /// <summary>
        /// Sets the EndTime of the longest OpenDataElement on the Track
        /// </summary>
        /// <param name="pEndTime">Valid time64 object.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetEndTime([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] EvleDex.Time64 pEndTime);
    }
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("62164625-6FC9-4788-B8B3-1AB04DDE4D86")]
    public partial interface IOpenVDPCore
    {
        
        /// <summary>
        /// Starts the OpenVDP core, OpenIO and the VDP.
        /// </summary>
        /// <param name="pOpenCore">OpenCore object for this instance of the OpenVDP engine.</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Startup([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] EvleDex.OpenCore pOpenCore);
        
        /// <summary>
        /// Shuts down the OpenVDP core, OpenIO and the VDP. This method may fail until all outstanding threads are terminated.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Shutdown();
        
        /// <summary>
        /// Gets the status of the VDP
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678274)]
        string Status
        {
            // Status is slot 2 (0x60010002), after Startup and Shutdown. It is a BSTR turned into
            // a managed string, with its content format defined by the native engine. Because
            // Shutdown may fail while threads are still running, reading Status after a failed
            // Shutdown is how the caller can see the engine's state. No exception text is produced
            // here, only the string.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
    }
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("1E5863FC-6D2F-497B-9336-78C6FEF06895")]
    public partial interface IOpenVcaConfiguration
    {
        [System.Runtime.InteropServices.DispId(0x60010000)]
        uint ViprocId { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(0x60010001)]
        VcaDisplayModesEnum DisplayMode { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Attaches a raw data buffer containing a new VCA configuration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UploadConfiguration ([System.Runtime.InteropServices.In] ref byte pBuffer, [System.Runtime.InteropServices.In] int Length);
        
        /// <summary>
        /// Attaches a raw data buffer containing the analytics configuration records.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DownloadConfiguration ();
    }
}
