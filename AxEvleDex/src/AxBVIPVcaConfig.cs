/*
 * Hosts the ActiveX class behind EvleDex.IVcaConfig in AxHost and forwards properties and methods
 * to it unchanged. AttachInterfaces stores the interface in ocx once AxHost has created the COM
 * object, and while ocx is null every member throws InvalidActiveXStateException. The wrapper
 * imposes no call order: Initialize, Uninitialize, AttachPlugin, UploadConfiguration and
 * DownloadConfiguration all pass straight through, so any required sequence is enforced by the COM
 * object.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxEvleDex
{
    [DesignTimeVisible(true), AxHost.Clsid("{11c63c1d-ec1e-44d3-9637-b867333eb491}")]
    public class AxBVIPVcaConfig : AxHost
    {
        private EvleDex.IVcaConfig ocx;

        public AxBVIPVcaConfig() : base("11c63c1d-ec1e-44d3-9637-b867333eb491")
        {
        }

        /// <summary>
        /// Read-only here; AttachPlugin takes its own viprocId argument, and nothing ties that
        /// argument to this property.
        /// </summary>
        [DispId(1), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual uint ViprocId
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(ViprocId), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ViprocId;
            }
        }

        /// <summary>
        /// DisplayMode, Configuration and CtlState are read-write, and Hidden keeps them out of
        /// designer-generated code. They must therefore be set from code after the COM object
        /// exists.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(2)]
        public virtual EvleDex.VcaDisplayModesEnum DisplayMode
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(DisplayMode), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DisplayMode;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(DisplayMode), AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DisplayMode = value;
            }
        }

        /// <summary>
        /// The VcaConfigData object is passed to and from the COM object as given. Browsable(false)
        /// also hides it from the property grid.
        /// </summary>
        [DispId(6), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual EvleDex.VcaConfigData Configuration
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(Configuration), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Configuration;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(Configuration), AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Configuration = value;
            }
        }

        /// <summary>
        /// Named CtlState, but both the getter and the setter map onto the COM object's State
        /// property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(9)]
        public virtual EvleDex.VcaConfigStateEnum CtlState
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(CtlState), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.State;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(CtlState), AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.State = value;
            }
        }

        /// <summary>
        /// All four arguments, including the language string, are forwarded without validation.
        /// </summary>
        public virtual void AttachPlugin(uint viprocId, uint pluginID, uint mode, string language)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(nameof(AttachPlugin), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AttachPlugin(viprocId, pluginID, mode, language);
        }

        public virtual void UploadConfiguration()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(nameof(UploadConfiguration), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.UploadConfiguration();
        }

        public virtual void DownloadConfiguration()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(nameof(DownloadConfiguration), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.DownloadConfiguration();
        }

        public virtual void SetConfigTags(EvleDex.VcaConfigData pConfigTag)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(nameof(SetConfigTags), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetConfigTags(pConfigTag);
        }

        public virtual void Initialize()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(nameof(Initialize), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Initialize();
        }

        /// <summary>
        /// Returns whatever string the COM object gives for the option name; no list of valid
        /// option names is kept here.
        /// </summary>
        public virtual string GetOption(string option)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(nameof(GetOption), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetOption(option);
        }

        public virtual void SetOption(string option, string value)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(nameof(SetOption), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetOption(option, value);
        }

        public virtual void Uninitialize()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(nameof(Uninitialize), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Uninitialize();
        }

        /// <summary>
        /// A failed cast leaves ocx null without raising an exception. The failure shows up later
        /// as InvalidActiveXStateException from the first member used.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (EvleDex.IVcaConfig)GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }
}
