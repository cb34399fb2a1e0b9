/*
 * Hosts a COM control, chosen by the class id in the attribute and the base constructor, as a
 * Windows Forms ActiveX control with one read-write property. AxHost calls AttachInterfaces once
 * the control exists, and that caches the control's interface in ocx. The AuthenticationThreshold
 * getter and setter both go through that cached reference.
 */
namespace AxEvleDex
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [AxHost.ClsidAttribute("{6a64fec4-09a8-402e-8d63-57777416a88f}"), DesignTimeVisible(true)]
    public class AxOpenAuthenticationConfig : AxHost
    {
        private EvleDex.IOpenAuthenticationConfig ocx;

        public AxOpenAuthenticationConfig() : base("6a64fec4-09a8-402e-8d63-57777416a88f")
        {
        }

        protected override void AttachInterfaces()
        {
            try
            {
                // If the control lacks this interface, the cast throws, the exception is discarded
                // and ocx stays null, so both property accessors then throw
                // InvalidActiveXStateException.
                this.ocx = (EvleDex.IOpenAuthenticationConfig) this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x60010000)]
        public virtual EvleDex.AuthenticityStateEnum AuthenticationThreshold
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AuthenticationThreshold", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AuthenticationThreshold;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AuthenticationThreshold", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AuthenticationThreshold = value;
            }
        }
    }
}
