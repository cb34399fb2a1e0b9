/*
 * Hosts the DeviceInfo ActiveX control as a read-only Windows Forms component. AttachInterfaces
 * casts the created control to IDeviceInfo and stores it in ocx. Each property then checks ocx and
 * reads its value straight from the control, with no caching, setters, methods or events in the
 * wrapper.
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
    ///      Wrapper class for the ActiveX control DeviceInfo
    /// </summary>
    [AxHost.ClsidAttribute(@"{37fd53d0-d63e-4e53-a624-3b0d3f45d1af}")]
    [DesignTimeVisible(true)]
    [DefaultProperty("Name")]
    public class AxDeviceInfo : AxHost
    {
        /// <summary>
        /// Null until AttachInterfaces succeeds; every getter throws InvalidActiveXStateException
        /// while it is null.
        /// </summary>
        private EvleDex.IDeviceInfo ocx = null;

        /// <summary>
        /// The CLSID string matches the ClsidAttribute; AxHost creates the control from it.
        /// </summary>
        public AxDeviceInfo() : 
                base("37fd53d0-d63e-4e53-a624-3b0d3f45d1af")
        {
        }


        #region "Properties"
        /// <summary>
        /// Browsable(true) keeps Name in the property grid, where DefaultProperty selects it, while
        /// Hidden still stops the designer from serializing it. DispId 0 is the COM default-value
        /// id.
        /// </summary>
        [Browsable(true)]
        [DispId(0)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string Name
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Name", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Read from the control on every access; nothing is stored in the wrapper.
                return this.ocx.Name;
            }
        }
        
        [DispId(1)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string IPAddress
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("IPAddress", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Strings are returned as the control gives them; the wrapper does no parsing or
                // validation of the address format.
                return this.ocx.IPAddress;
            }
        }
        
        [DispId(2)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string MacAddress
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MacAddress", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MacAddress;
            }
        }
        
        [DispId(3)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string URL
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("URL", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.URL;
            }
        }
        
        [DispId(4)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string ProgID
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ProgID", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ProgID;
            }
        }
        
        [DispId(5)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual EvleDex.DeviceTypeEnum DeviceType
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DeviceType", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Enum values pass through without mapping, so a numeric value outside the
                // declared members reaches the caller unchanged.
                return this.ocx.DeviceType;
            }
        }
        
        [DispId(6)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual EvleDex.DeviceSubtypeEnum SubType
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("SubType", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SubType;
            }
        }
        
        [DispId(7)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string Description
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Description", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Description;
            }
        }

        [DispId(8)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Audio
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Audio", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Audio;
            }
        }
        #endregion

        /// <summary>
        /// AxHost calls this after creating the control. A failed cast is swallowed, leaving ocx
        /// null, so getters report InvalidActiveXStateException rather than failing with a null
        /// reference.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = (EvleDex.IDeviceInfo)this.GetOcx();
            }
            catch (System.Exception)
            {
            }
        }
    }
}
