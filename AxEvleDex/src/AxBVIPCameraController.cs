/*
 * Hosts an ActiveX camera-controller object in Windows Forms through AxHost and forwards every
 * property read and method call to its EvleDex.ICameraController interface. AxHost creates the COM
 * object and then calls AttachInterfaces, which stores that interface in ocx. Until that has
 * happened, or if the cast failed, each member throws InvalidActiveXStateException instead of
 * calling through. The wrapper adds no checks of its own on speeds, presets, model names or data,
 * so ranges and errors are whatever the COM object enforces.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxEvleDex
{
    /// <summary>
    /// The Clsid attribute carries the same class identifier that the constructor hands to AxHost,
    /// which uses it to create the COM object, so the two strings must name the same class.
    /// </summary>
    [DesignTimeVisible(true), AxHost.Clsid("{5d33be3d-7a3d-405b-97ec-3e57e09172e9}")]
    public class AxBVIPCameraController : AxHost
    {
        /// <summary>
        /// Set only in AttachInterfaces; null until AxHost has created the COM object, and it stays
        /// null if the object cannot be cast to ICameraController.
        /// </summary>
        private EvleDex.ICameraController ocx;

        public AxBVIPCameraController() : base("5d33be3d-7a3d-405b-97ec-3e57e09172e9")
        {
        }

        /// <summary>
        /// DispId gives the dispatch ID each member maps to on the COM interface. Hidden keeps
        /// these read-only objects out of designer-generated code, and Browsable(false) keeps them
        /// out of the property grid.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DispId(6)]
        public virtual EvleDex.AuxCommands AuxCommands
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(AuxCommands), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.AuxCommands;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(7)]
        public virtual EvleDex.INameValuePairs Parameters
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(Parameters), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Parameters;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(8)]
        public virtual EvleDex.BVIPGCACollection ModelNames
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(ModelNames), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ModelNames;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(10)]
        public virtual bool IsControllable
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(IsControllable), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.IsControllable;
            }
        }

        /// <summary>
        /// The four speed limits have no setters and are fetched from the COM object on every read,
        /// because this wrapper caches nothing.
        /// </summary>
        [DispId(11), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int MaxAbsolutePanSpeed
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(MaxAbsolutePanSpeed), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.MaxAbsolutePanSpeed;
            }
        }

        [DispId(12), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int MinAbsolutePanSpeed
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(MinAbsolutePanSpeed), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.MinAbsolutePanSpeed;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(13)]
        public virtual int MaxAbsoluteTiltSpeed
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(MaxAbsoluteTiltSpeed), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.MaxAbsoluteTiltSpeed;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(14)]
        public virtual int MinAbsoluteTiltSpeed
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(nameof(MinAbsoluteTiltSpeed), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.MinAbsoluteTiltSpeed;
            }
        }

        public virtual void Iris(int speed)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(nameof(Iris), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Iris(speed);
        }

        public virtual void Focus(int speed)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(nameof(Focus), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Focus(speed);
        }

        /// <summary>
        /// The three speeds and the mode go to the COM object in one call, unchanged; nothing here
        /// clamps them against the Min and Max speed properties.
        /// </summary>
        public virtual void PTZ(int panSpeed, int tiltSpeed, int zoomSpeed, EvleDex.PTZModeEnum mode)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(nameof(PTZ), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.PTZ(panSpeed, tiltSpeed, zoomSpeed, mode);
        }

        public virtual void GotoPreset(int preset)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(nameof(GotoPreset), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.GotoPreset(preset);
        }

        public virtual void SetPreset(int preset)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(nameof(SetPreset), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetPreset(preset);
        }

        /// <summary>
        /// The model name, configuration text and port number are forwarded exactly as given, with
        /// no validation in this wrapper.
        /// </summary>
        public virtual void SetController(string modelName, string xmlConfig, int comPortNumber)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(nameof(SetController), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetController(modelName, xmlConfig, comPortNumber);
        }

        /// <summary>
        /// dataLength travels separately from the array and is not compared with data.Length here;
        /// both reach the COM object as passed.
        /// </summary>
        public virtual void SendData(byte[] data, int dataLength)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(nameof(SendData), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SendData(data, dataLength);
        }

        /// <summary>
        /// Because pData is passed by reference, after the call the caller's variable holds
        /// whatever array the COM side leaves in it, which may not be the one passed in.
        /// </summary>
        public virtual void SendData2(ref byte[] pData, int dataLength)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(nameof(SendData2), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SendData2(ref pData, dataLength);
        }

        /// <summary>
        /// AxHost calls this after creating the COM object. If GetOcx's result does not implement
        /// ICameraController, the cast throws and the exception is swallowed. ocx then stays null,
        /// so the failure appears later as InvalidActiveXStateException from whichever member is
        /// used first.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (EvleDex.ICameraController)GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }
}
