/*
 * Hosts the DiagnosticLog ActiveX control so .NET code can set its logging level and mask, choose
 * the log file and write messages. AttachInterfaces stores the control as IDiagnosticLog in ocx.
 * Every property and method checks ocx and forwards the call; there is no event sink.
 */
namespace AxEvleDex
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using System.ComponentModel.Design.Serialization;
    using System.Security.Permissions;


    /// <summary>
    ///      Wrapper class for the ActiveX control DiagnosticLog
    /// </summary>
    [AxHost.ClsidAttribute(@"{bc0747f6-8834-4614-aefd-50a19975e090}")]
    [DesignTimeVisible(true)]
    public class AxDiagnosticLog : AxHost
    {
        /// <summary>
        /// Null until AttachInterfaces succeeds; members throw InvalidActiveXStateException while
        /// it is null.
        /// </summary>
        private EvleDex.IDiagnosticLog ocx = null;

        public AxDiagnosticLog() : 
                base("bc0747f6-8834-4614-aefd-50a19975e090")
        {
        }

        #region "Properties"
        /// <summary>
        /// A plain int passed both ways; the wrapper sets no range on it.
        /// </summary>
        [DispId(3)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int LoggingLevel
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("LoggingLevel", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.LoggingLevel;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("LoggingLevel", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.LoggingLevel = value;
            }
        }
        
        /// <summary>
        /// Forwarded as a whole int; the wrapper neither splits nor checks its bits.
        /// </summary>
        [DispId(4)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int LoggingMask
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("LoggingMask", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.LoggingMask;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("LoggingMask", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.LoggingMask = value;
            }
        }
#endregion

#region "Methods"
        /// <summary>
        /// filename and size go to the control in one call, with no checks on the path or the size
        /// here.
        /// </summary>
        public virtual void SetLogFilenameAndSize(string filename, int size)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetLogFilenameAndSize", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetLogFilenameAndSize(filename, size);
        }
        
        /// <summary>
        /// All five arguments reach the control in the same order, and the wrapper does not compare
        /// logLevel with LoggingLevel.
        /// </summary>
        public virtual void LogMessage(string className, string functionName, string type, int logLevel, string message)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("LogMessage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.LogMessage(className, functionName, type, logLevel, message);
        }
#endregion

        /// <summary>
        /// A failed cast is swallowed, leaving ocx null, so later calls throw
        /// InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = (EvleDex.IDiagnosticLog)this.GetOcx();
            }
            catch (System.Exception)
            {
            }
        }
    }
}
