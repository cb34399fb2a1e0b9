/*
 * Wraps a COM name/value pair object as a Windows Forms control with two string properties, both
 * forwarded to the object held in ocx. AttachInterfaces fills ocx, and if that fails ocx stays
 * null, so both properties then throw InvalidActiveXStateException. A sink is still registered on
 * the event interface, but it has no callbacks to forward.
 */
using AxHost = System.Windows.Forms.AxHost;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace AxEvleDex
{
	[AxHost.ClsidAttribute("{c1bf727d-c957-41c4-988b-943f898c5f85}")]
	[DesignTimeVisible(true)]
	public class AxNameValuePair : AxHost
	{
		private EvleDex.INameValuePair ocx = null;

		private AxNameValuePairEventMulticaster eventMulticaster = null;
		private ConnectionPointCookie cookie                      = null;

		public AxNameValuePair() : base("c1bf727d-c957-41c4-988b-943f898c5f85")
		{
		}

		/// <summary>
		/// Exposed as CtlName but maps to the COM Name property, because Control already defines
		/// Name and a property of that name here would hide it.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1) ]
		public virtual String CtlName
		{
			get
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("CtlName", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.Name;
			}
			set
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("CtlName", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Name = value;
			}
		}

		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(2) ]
		public virtual String Value
		{
			get
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("Value", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.Value;
			}
			set
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("Value", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Value = value;
			}
		}

		protected override void CreateSink()
		{
			// Create the sink and connect to it.
			try
			{
				eventMulticaster = new AxNameValuePairEventMulticaster(this);
				// Registration happens even though the sink has no methods; any failure is
				// discarded.
				cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(EvleDex._INameValuePairEvents));
			}
			catch( System.Exception ) { }
		}

		protected override void DetachSink()
		{
			// Disconnect from the sink.
			try
			{
				cookie.Disconnect();
			}
			catch( System.Exception ) { }
		}

		protected override void AttachInterfaces()
		{
			// Get the interfaces you need.
			try
			{
				ocx = (EvleDex.INameValuePair) GetOcx();
			}
			catch( System.Exception ) { }
		}

	}
	/// <summary>
	/// Implements _INameValuePairEvents with no methods, so the interface declares none and nothing
	/// is ever raised.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxNameValuePairEventMulticaster : EvleDex._INameValuePairEvents
	{
		AxNameValuePair parent;

		public AxNameValuePairEventMulticaster(AxNameValuePair parent)
		{
			this.parent = parent;
		}

	}
}
