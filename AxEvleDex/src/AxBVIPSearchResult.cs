/*
 * Wraps an ActiveX search-result object in AxHost and exposes its fields as read-only properties
 * that forward to EvleDex.ISearchResult. The interface is fetched once in AttachInterfaces, and
 * while ocx is null each getter throws InvalidActiveXStateException. No setters exist, so a result
 * can only be read through this wrapper.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxEvleDex
{
    [DesignTimeVisible(true), AxHost.Clsid("{149b8702-3954-4277-b177-fee8084fa8a8}")]
    public class AxBVIPSearchResult : AxHost
    {
        private EvleDex.ISearchResult ocx;

        public AxBVIPSearchResult() : base("149b8702-3954-4277-b177-fee8084fa8a8")
        {
        }

        /// <summary>
        /// StartTime and EndTime are Time64 values fetched from the COM object on every read.
        /// Browsable(false) keeps them out of the property grid.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1)]
        public virtual EvleDex.Time64 StartTime
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(StartTime), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.StartTime;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(2)]
        public virtual EvleDex.Time64 EndTime
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(EndTime), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.EndTime;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(3)]
        public virtual EvleDex.EventTypeEnum EventType
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(EventType), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.EventType;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(4)]
        public virtual int TrackID
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(TrackID), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.TrackID;
            }
        }

        /// <summary>
        /// Named CtlText because AxHost already inherits a Text property from Control. It reads the
        /// COM object's Text, not the control's own caption.
        /// </summary>
        [DispId(5), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string CtlText
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(CtlText), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Text;
            }
        }

        /// <summary>
        /// Like TrackID, this int is returned exactly as the COM object reports it, with no mapping
        /// here.
        /// </summary>
        [DispId(6), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int AlgorithmID
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(AlgorithmID), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.AlgorithmID;
            }
        }

        /// <summary>
        /// A failed cast is swallowed and leaves ocx null, so every property getter throws instead
        /// of returning a value.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (EvleDex.ISearchResult)GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }
}
