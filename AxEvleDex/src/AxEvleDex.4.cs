/*
 * Wraps a set of COM classes as Windows Forms AxHost controls so that managed code and the forms
 * designer can host them, with one wrapper class per class id. Each wrapper passes its class id to
 * AxHost, which creates the COM object and then calls AttachInterfaces. That method casts the
 * object to its EvleDex interface and keeps it in the private ocx field. Every public property and
 * method of the wrappers first checks that field and throws InvalidActiveXStateException while it
 * is null. AxVcaConfig also relays events: CreateSink connects an AxVcaConfigEventMulticaster to
 * the object's _IVcaConfigEvents connection point, and each StateChanged call from COM is wrapped
 * in a _IVcaConfigEvents_StateChangedEvent and raised as the wrapper's own StateChanged event.
 */
namespace AxEvleDex
{
    
    /// <summary>
    /// ClsidAttribute carries the class id of the hosted COM class, and DesignTimeVisible(true)
    /// lets the designer offer the control. This wrapper has only read-only members: one enum value
    /// and three sub-objects, each fetched from the COM object on every access.
    /// </summary>
    [global::System.Windows.Forms.AxHost.ClsidAttribute("{982807e9-ebd4-4254-a81b-1e25673f27c5}")]
    [global::System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public class AxView : global::System.Windows.Forms.AxHost
    {
        /// <summary>
        /// Typed reference to the hosted COM object. Only AttachInterfaces sets it. It stays null
        /// until then, and also when the cast there fails; that null state is what every member
        /// checks.
        /// </summary>
        private global::EvleDex.IView ocx;
        /// <summary>
        /// Gives AxHost the same class id as the ClsidAttribute, written without braces; AxHost
        /// uses it to create the COM instance.
        /// </summary>
        public AxView() : 
                base("982807e9-ebd4-4254-a81b-1e25673f27c5")
        {
        }
        /// <summary>
        /// Hidden serialization keeps the designer from writing this value into generated code.
        /// DispIdAttribute(1) gives the dispatch id used for this member.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual global::EvleDex.ViewEnum ViewType
        {
            get
            {
                // Until AttachInterfaces has stored the COM object, this throws instead of
                // dereferencing null; the exception carries the property name and whether a get or
                // set was attempted.
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("ViewType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Read straight from the COM object each time; the wrapper caches nothing.
                return ocx.ViewType;
            }
        }
        /// <summary>
        /// BrowsableAttribute(false) hides this from the property grid. The getter hands back the
        /// COM sub-object without wrapping it in another AxHost.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual global::EvleDex.IDewarpingView Dewarping
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("Dewarping", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Dewarping;
            }
        }
        /// <summary>
        /// Same guard-then-forward pattern as Dewarping, with dispatch id 3.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual global::EvleDex.IZoomView Zoom
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("Zoom", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Zoom;
            }
        }
        /// <summary>
        /// Read-only: there is no setter, so assigning this property does not compile.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual global::EvleDex.ICameraController3 CameraController3
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("CameraController3", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.CameraController3;
            }
        }
        /// <summary>
        /// AxHost calls this once the COM object exists. If the object does not support IView, the
        /// cast throws InvalidCastException and the empty catch absorbs it. In that case ocx stays
        /// null, and every member of this wrapper then throws InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // GetOcx returns the underlying COM object; the cast queries it for the IView
                // interface.
                this.ocx = ((global::EvleDex.IView)(this.GetOcx()));
            }
            catch (global::System.Exception ex)
            {
            }
        }
    }
    /// <summary>
    /// Exposes a settable receiver, a read-only Config sub-object and a LatencyStatistics method;
    /// the dispatch ids shown start at 2.
    /// </summary>
    [global::System.Windows.Forms.AxHost.ClsidAttribute("{304bec13-13e4-4400-a863-ffdccff80910}")]
    [global::System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public class AxBasicLatencyStatisticsEstimator : global::System.Windows.Forms.AxHost
    {
        /// <summary>
        /// Null until AttachInterfaces succeeds; the guard in each member below checks it.
        /// </summary>
        private global::EvleDex.IBasicLatencyStatisticsEstimator ocx;
        public AxBasicLatencyStatisticsEstimator() : 
                base("304bec13-13e4-4400-a863-ffdccff80910")
        {
        }
        /// <summary>
        /// The only member in this wrapper with both a getter and a setter; both are guarded.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual global::EvleDex.ILatencyStatisticsReceiver LatencyStatisticsReceiver
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("LatencyStatisticsReceiver", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.LatencyStatisticsReceiver;
            }
            // The assigned value, including null, is handed to the COM object unchanged; the
            // wrapper does no validation of its own.
            set
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("LatencyStatisticsReceiver", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.LatencyStatisticsReceiver = value;
            }
        }
        /// <summary>
        /// Returns the COM object's configuration object; with no setter, the configuration can
        /// only be changed through the returned object itself.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual global::EvleDex.BasicLatencyStatisticsConfig Config
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("Config", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Config;
            }
        }
        /// <summary>
        /// A method rather than a property, so a failed guard reports MethodInvoke. Each call asks
        /// the COM object again rather than returning an earlier result.
        /// </summary>
        public virtual global::EvleDex.ILatencyStatistics LatencyStatistics()
        {
            if ((this.ocx == null))
            {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("LatencyStatistics", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.LatencyStatistics();
        }
        /// <summary>
        /// Same attach pattern as AxView: a failed cast to IBasicLatencyStatisticsEstimator is
        /// absorbed and leaves ocx null.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((global::EvleDex.IBasicLatencyStatisticsEstimator)(this.GetOcx()));
            }
            catch (global::System.Exception ex)
            {
            }
        }
    }
    /// <summary>
    /// Both properties here are read-write ints, forwarded to IBasicLatencyStatisticsConfig.
    /// </summary>
    [global::System.Windows.Forms.AxHost.ClsidAttribute("{1cdc79fa-93f1-4cea-ac9b-c153d6144ba2}")]
    [global::System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public class AxBasicLatencyStatisticsConfig : global::System.Windows.Forms.AxHost
    {
        private global::EvleDex.IBasicLatencyStatisticsConfig ocx;
        public AxBasicLatencyStatisticsConfig() : 
                base("1cdc79fa-93f1-4cea-ac9b-c153d6144ba2")
        {
        }
        /// <summary>
        /// There is no BrowsableAttribute(false), so this appears in the property grid, but Hidden
        /// serialization still keeps the value out of designer code. The wrapper applies no range
        /// check, so negative or very large ints reach the COM object as given.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual int OutlierThreshold
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("OutlierThreshold", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.OutlierThreshold;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("OutlierThreshold", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Written straight through; any rejection comes from the COM object as an
                // exception on this line.
                ocx.OutlierThreshold = value;
            }
        }
        /// <summary>
        /// Plain int passed through unchanged in both directions; the wrapper gives it no meaning
        /// of its own.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual int MediaTypeFilter
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("MediaTypeFilter", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.MediaTypeFilter;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("MediaTypeFilter", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.MediaTypeFilter = value;
            }
        }
        /// <summary>
        /// A cast failure leaves ocx null, and both properties then throw on get and on set.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((global::EvleDex.IBasicLatencyStatisticsConfig)(this.GetOcx()));
            }
            catch (global::System.Exception ex)
            {
            }
        }
    }
    /// <summary>
    /// Exposes only two read-only sub-objects: TimeModel and the BasicLatencyConfig.
    /// </summary>
    [global::System.Windows.Forms.AxHost.ClsidAttribute("{a3c0b7c3-4914-4b48-a68c-d6fdbd2eee84}")]
    [global::System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public class AxBasicLatencyController : global::System.Windows.Forms.AxHost
    {
        private global::EvleDex.IBasicLatencyController ocx;
        public AxBasicLatencyController() : 
                base("a3c0b7c3-4914-4b48-a68c-d6fdbd2eee84")
        {
        }
        /// <summary>
        /// Hidden from the property grid, and returned as the COM interface object itself.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual global::EvleDex.ITimeModel TimeModel
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("TimeModel", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.TimeModel;
            }
        }
        /// <summary>
        /// Returns a BasicLatencyConfig; AxBasicLatencyConfig below wraps the same kind of settings
        /// as a hostable control.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual global::EvleDex.BasicLatencyConfig Config
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("Config", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Config;
            }
        }
        /// <summary>
        /// Same attach pattern: a failed cast to IBasicLatencyController is absorbed and leaves ocx
        /// null.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((global::EvleDex.IBasicLatencyController)(this.GetOcx()));
            }
            catch (global::System.Exception ex)
            {
            }
        }
    }
    /// <summary>
    /// Five read-write settings: three ints whose names end in InMs and two doubles. The wrapper
    /// does not compare MinimumSpeed with MaximumSpeed and does not reject negative values; any
    /// such checking is left to the COM object.
    /// </summary>
    [global::System.Windows.Forms.AxHost.ClsidAttribute("{57b431bb-971e-42ab-a4d7-3d362bc2113a}")]
    [global::System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public class AxBasicLatencyConfig : global::System.Windows.Forms.AxHost
    {
        private global::EvleDex.IBasicLatencyConfig ocx;
        public AxBasicLatencyConfig() : 
                base("57b431bb-971e-42ab-a4d7-3d362bc2113a")
        {
        }
        /// <summary>
        /// The int is passed as is, so 250 written here is read back as whatever the COM object
        /// then reports.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual int DebounceThresholdInMs
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("DebounceThresholdInMs", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DebounceThresholdInMs;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("DebounceThresholdInMs", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DebounceThresholdInMs = value;
            }
        }
        /// <summary>
        /// Double value forwarded without rounding or a range check.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual double MinimumSpeed
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("MinimumSpeed", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.MinimumSpeed;
            }
            // No check against MaximumSpeed here, so setting a minimum above the current maximum
            // is not stopped by this wrapper.
            set
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("MinimumSpeed", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.MinimumSpeed = value;
            }
        }
        /// <summary>
        /// Forwarded in the same way as MinimumSpeed; the order in which the two are set is not
        /// enforced here.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual double MaximumSpeed
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("MaximumSpeed", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.MaximumSpeed;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("MaximumSpeed", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.MaximumSpeed = value;
            }
        }
        /// <summary>
        /// Int setting forwarded unchanged in both directions.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual int CorrectionWindowInMs
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("CorrectionWindowInMs", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.CorrectionWindowInMs;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("CorrectionWindowInMs", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.CorrectionWindowInMs = value;
            }
        }
        /// <summary>
        /// Like the other InMs settings, passed through as a raw int.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual int DeviationThresholdInMs
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("DeviationThresholdInMs", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DeviationThresholdInMs;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("DeviationThresholdInMs", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DeviationThresholdInMs = value;
            }
        }
        /// <summary>
        /// A failed cast to IBasicLatencyConfig is absorbed; all five settings then throw on get
        /// and on set.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((global::EvleDex.IBasicLatencyConfig)(this.GetOcx()));
            }
            catch (global::System.Exception ex)
            {
            }
        }
    }
    /// <summary>
    /// DefaultEventAttribute("StateChanged") makes the designer create a StateChanged handler when
    /// the control is double-clicked. This is the only wrapper here that subscribes to COM events.
    /// </summary>
    [global::System.Windows.Forms.AxHost.ClsidAttribute("{6bdca76b-7fb2-4243-807e-8181580d6ef3}")]
    [global::System.ComponentModel.DesignTimeVisibleAttribute(true)]
    [global::System.ComponentModel.DefaultEventAttribute("StateChanged")]
    public class AxVcaConfig : global::System.Windows.Forms.AxHost
    {
        private global::EvleDex.IVcaConfig ocx;
        /// <summary>
        /// Event sink created in CreateSink; COM calls its StateChanged method, which relays to
        /// this control.
        /// </summary>
        private AxVcaConfigEventMulticaster eventMulticaster;
        /// <summary>
        /// Connection handle from CreateSink that DetachSink disconnects through; it stays null if
        /// CreateSink did not get as far as creating it.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        public AxVcaConfig() : 
                base("6bdca76b-7fb2-4243-807e-8181580d6ef3")
        {
        }
        /// <summary>
        /// Read-only uint reported by the COM object.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual uint ViprocId
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("ViprocId", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ViprocId;
            }
        }
        /// <summary>
        /// Read-write enum; values written here are not checked against the enum's defined members
        /// before they are forwarded.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual global::EvleDex.VcaDisplayModesEnum DisplayMode
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("DisplayMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DisplayMode;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("DisplayMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DisplayMode = value;
            }
        }
        /// <summary>
        /// Dispatch id 6. Get and set pass the VcaConfigData object through as is; SetConfigTags
        /// also takes a VcaConfigData.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual global::EvleDex.VcaConfigData Configuration
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("Configuration", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Configuration;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("Configuration", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Configuration = value;
            }
        }
        /// <summary>
        /// Exposes the COM object's State property under the name CtlState, with dispatch id 9.
        /// Reads and writes go to ocx.State, and the guard messages use the name CtlState.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual global::EvleDex.VcaConfigStateEnum CtlState
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlState", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.State;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlState", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.State = value;
            }
        }
        /// <summary>
        /// Raised through RaiseOnStateChanged when the COM object calls the connected sink.
        /// Handlers get this control as sender and the COM source in e.eventSource. If CreateSink
        /// did not connect, no handler is ever called.
        /// </summary>
        public event _IVcaConfigEvents_StateChangedEventHandler StateChanged;
        /// <summary>
        /// The four arguments are forwarded unchanged, and the string may be null; their meaning
        /// and checking belong to the COM object.
        /// </summary>
        public virtual void AttachPlugin(uint viprocId, uint pluginID, uint mode, string language)
        {
            if ((this.ocx == null))
            {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("AttachPlugin", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AttachPlugin(viprocId, pluginID, mode, language);
        }
        /// <summary>
        /// Takes no arguments and returns nothing; any failure surfaces as an exception from the
        /// COM call.
        /// </summary>
        public virtual void UploadConfiguration()
        {
            if ((this.ocx == null))
            {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("UploadConfiguration", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.UploadConfiguration();
        }
        /// <summary>
        /// Forwarded as is; Configuration can be read afterwards to see what the COM object now
        /// holds.
        /// </summary>
        public virtual void DownloadConfiguration()
        {
            if ((this.ocx == null))
            {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("DownloadConfiguration", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.DownloadConfiguration();
        }
        /// <summary>
        /// Passes the caller's VcaConfigData object to the COM object; a null argument is forwarded
        /// rather than rejected.
        /// </summary>
        public virtual void SetConfigTags(global::EvleDex.VcaConfigData pConfigTag)
        {
            if ((this.ocx == null))
            {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("SetConfigTags", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetConfigTags(pConfigTag);
        }
        /// <summary>
        /// The wrapper enforces no call order among Initialize, the upload and download methods and
        /// Uninitialize. It only requires that the COM object is attached.
        /// </summary>
        public virtual void Initialize()
        {
            if ((this.ocx == null))
            {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("Initialize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Initialize();
        }
        /// <summary>
        /// Returns the COM object's string for the given option name; the result for an unknown
        /// name is whatever the COM object returns or throws.
        /// </summary>
        public virtual string GetOption(string option)
        {
            if ((this.ocx == null))
            {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("GetOption", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetOption(option);
        }
        /// <summary>
        /// Both strings are forwarded unchanged; a later GetOption with the same name reads back
        /// through the COM object.
        /// </summary>
        public virtual void SetOption(string option, string value)
        {
            if ((this.ocx == null))
            {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("SetOption", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetOption(option, value);
        }
        /// <summary>
        /// Does not disconnect the event sink or clear ocx. After this call the wrapper still
        /// forwards calls, and StateChanged can still be raised.
        /// </summary>
        public virtual void Uninitialize()
        {
            if ((this.ocx == null))
            {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("Uninitialize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Uninitialize();
        }
        /// <summary>
        /// Depends on ocx already being set by AttachInterfaces, because the connection is made on
        /// that object. If connecting fails, for example because ocx is null or the object has no
        /// such connection point, the catch absorbs the exception. The cookie then stays unset and
        /// StateChanged never fires.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                // Created before the cookie so that the connection has a sink to deliver calls to;
                // the sink keeps a reference back to this control.
                this.eventMulticaster = new AxVcaConfigEventMulticaster(this);
                // ConnectionPointCookie finds the _IVcaConfigEvents connection point on the COM
                // object and connects the multicaster to it. The cookie is kept for DetachSink.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(global::EvleDex._IVcaConfigEvents));
            }
            catch (global::System.Exception ex)
            {
            }
        }
        /// <summary>
        /// Called by AxHost when it drops event connections. If no cookie was created, calling
        /// Disconnect on null throws and the catch absorbs it, so teardown goes on either way.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (global::System.Exception ex)
            {
            }
        }
        /// <summary>
        /// A failed cast to IVcaConfig leaves ocx null. CreateSink then cannot connect, and every
        /// member throws InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((global::EvleDex.IVcaConfig)(this.GetOcx()));
            }
            catch (global::System.Exception ex)
            {
            }
        }
        /// <summary>
        /// Internal, so only code in this assembly, here the multicaster, can raise the event. The
        /// null check skips the call when no handler is subscribed, because invoking a null
        /// delegate would throw.
        /// </summary>
        internal void RaiseOnStateChanged(object sender, _IVcaConfigEvents_StateChangedEvent e)
        {
            if ((this.StateChanged != null))
            {
                this.StateChanged(sender, e);
            }
        }
    }
    
    /// <summary>
    ///Support class for the StateChanged event of the AxVcaConfig control
    ///</summary>
    public class _IVcaConfigEvents_StateChangedEvent
    {
        
        /// <summary>
        /// The COM object that raised the event. It differs from the handler's sender argument,
        /// which is the AxVcaConfig wrapper.
        /// </summary>
        public global::EvleDex.IVcaConfig eventSource;
        
        /// <summary>
        /// New state reported by the COM call, of the same enum type as AxVcaConfig.CtlState.
        /// </summary>
        public global::EvleDex.VcaConfigStateEnum state;
        /// <summary>
        /// Stores both values unchanged. A null eventSource is accepted, and the fields stay
        /// writable after construction.
        /// </summary>
        public _IVcaConfigEvents_StateChangedEvent(global::EvleDex.IVcaConfig eventSource, global::EvleDex.VcaConfigStateEnum state)
        {
            this.eventSource = eventSource;
            this.state = state;
        }
    }

    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated for COM, so the connection
    /// point reaches this object only through _IVcaConfigEvents.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxVcaConfigEventMulticaster : global::EvleDex._IVcaConfigEvents
    {
        
        /// <summary>
        /// The wrapper whose event this sink raises; it is set once, in the constructor.
        /// </summary>
        private AxVcaConfig parent;
        public AxVcaConfigEventMulticaster(AxVcaConfig parent)
        {
            this.parent = parent;
        }
        /// <summary>
        /// Entry point the COM object calls through the connection point. It packs the two
        /// arguments into one event object and raises the wrapper's event, passing the wrapper as
        /// sender and not eventSource.
        /// </summary>
        public virtual void StateChanged(global::EvleDex.IVcaConfig eventSource, global::EvleDex.VcaConfigStateEnum state)
        {
            _IVcaConfigEvents_StateChangedEvent e = new _IVcaConfigEvents_StateChangedEvent(eventSource, state);
            parent.RaiseOnStateChanged(parent, e);
        }
    }
    /// <summary>
    /// Wraps a configuration data object: its size, its id, access to its tags, and Clone, which
    /// returns a VcaConfigData.
    /// </summary>
    [global::System.Windows.Forms.AxHost.ClsidAttribute("{c6400a76-a9cc-4488-b24b-9ea30252cbba}")]
    [global::System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public class AxVcaConfigData : global::System.Windows.Forms.AxHost
    {
        private global::EvleDex.IVcaConfigData ocx;
        public AxVcaConfigData() : 
                base("c6400a76-a9cc-4488-b24b-9ea30252cbba")
        {
        }
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual byte[] Buffer
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("Buffer", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return new byte[0];
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("Buffer", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
            }
        }
        /// <summary>
        /// Read-only int straight from the COM object; there is no setter.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual int BufferSize
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("BufferSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.BufferSize;
            }
        }
        /// <summary>
        /// Read-only uint; the name is used as it stands, and the value comes from the COM object
        /// on each read.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual uint ID
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("ID", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ID;
            }
        }
        /// <summary>
        /// Returns the byte array the COM object gives for its first tag; a tag comes back as an
        /// array of bytes.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual byte[] FirstTag
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("FirstTag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.FirstTag;
            }
        }
        /// <summary>
        /// Takes a tag array, such as one from FirstTag or an earlier NextTag call, and returns
        /// what the COM object gives for it. How the end of the tags is signalled is up to the COM
        /// object.
        /// </summary>
        public virtual byte[] NextTag(byte[] current)
        {
            if ((this.ocx == null))
            {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("NextTag", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.NextTag(current);
        }
        /// <summary>
        /// Returns the COM object's Clone result as a VcaConfigData; how deep the copy goes is
        /// decided by the COM object.
        /// </summary>
        public virtual global::EvleDex.VcaConfigData Clone()
        {
            if ((this.ocx == null))
            {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("Clone", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.Clone();
        }
        /// <summary>
        /// A failed cast to IVcaConfigData leaves ocx null, and each member then throws.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((global::EvleDex.IVcaConfigData)(this.GetOcx()));
            }
            catch (global::System.Exception ex)
            {
            }
        }
    }
    /// <summary>
    /// Implements IEnumerable, so a foreach over the control calls GetEnumerator below.
    /// DefaultPropertyAttribute("Item") names the indexer, which is also named Item in its guard
    /// message.
    /// </summary>
    [global::System.Windows.Forms.AxHost.ClsidAttribute("{6c7bca68-d591-4cfe-971d-6a62d7657c24}")]
    [global::System.ComponentModel.DesignTimeVisibleAttribute(true)]
    [global::System.ComponentModel.DefaultPropertyAttribute("Item")]
    public class AxCertificates : global::System.Windows.Forms.AxHost, global::System.Collections.IEnumerable
    {
        private global::EvleDex.ICertificates ocx;
        public AxCertificates() : 
                base("6c7bca68-d591-4cfe-971d-6a62d7657c24")
        {
        }
        /// <summary>
        /// Dispatch id 0 is the COM default-member id. The object index is passed on without
        /// conversion, so the accepted index types and bounds are decided by the COM object.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(0)]
        public virtual global::EvleDex.Certificate this[object index]
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("Item", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx[index];
            }
        }
        /// <summary>
        /// Count as reported by the COM object on each read; it is not cached alongside the
        /// indexer.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual int Count
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("Count", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Count;
            }
        }
        /// <summary>
        /// Used by foreach. Before the object is attached this throws InvalidActiveXStateException,
        /// so looping over the control also throws at that point.
        /// </summary>
        public virtual global::System.Collections.IEnumerator GetEnumerator()
        {
            if ((this.ocx == null))
            {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("GetEnumerator", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetEnumerator();
        }
        /// <summary>
        /// A failed cast to ICertificates leaves ocx null, and the indexer, Count and enumeration
        /// then all throw.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((global::EvleDex.ICertificates)(this.GetOcx()));
            }
            catch (global::System.Exception ex)
            {
            }
        }
    }
    /// <summary>
    /// Wraps one certificate with three read-only members: the byte buffer, its size and its
    /// encoding enum.
    /// </summary>
    [global::System.Windows.Forms.AxHost.ClsidAttribute("{dd9da5d0-96be-48b8-887e-4bc96d836b44}")]
    [global::System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public class AxCertificate : global::System.Windows.Forms.AxHost
    {
        private global::EvleDex.ICertificate ocx;
        public AxCertificate() : 
                base("dd9da5d0-96be-48b8-887e-4bc96d836b44")
        {
        }
        /// <summary>
        /// Returns the byte array the COM object gives. BufferSize is a separate call, and the
        /// wrapper does not compare it with this array's length.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual byte[] Buffer
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("Buffer", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Buffer;
            }
        }
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual int BufferSize
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("BufferSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.BufferSize;
            }
        }
        /// <summary>
        /// Enum value read from the COM object; it has no setter.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual global::EvleDex.CertificateEncodingEnum Encoding
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("Encoding", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Encoding;
            }
        }
        /// <summary>
        /// A failed cast to ICertificate leaves ocx null, and all three properties then throw.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((global::EvleDex.ICertificate)(this.GetOcx()));
            }
            catch (global::System.Exception ex)
            {
            }
        }
    }
    /// <summary>
    /// ComVisible(false) keeps this handler type out of COM; it is used only by
    /// AxVcaConfig.StateChanged, with the wrapper as sender and the event object as e.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IVcaConfigEvents_StateChangedEventHandler(object sender, _IVcaConfigEvents_StateChangedEvent e);
}
