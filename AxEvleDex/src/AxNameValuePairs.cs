/*
 * Wraps a COM collection of name/value pairs as a Windows Forms control that also implements
 * IEnumerable. The indexer, Count, enumeration and AddItem all forward to the collection held in
 * ocx, which AttachInterfaces fills. Every one of them throws InvalidActiveXStateException until
 * ocx is set. As with the single pair, a sink is registered but has no callbacks.
 */
using AxHost = System.Windows.Forms.AxHost;
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace AxEvleDex
{
	[AxHost.ClsidAttribute("{fc29183a-f6fd-4d71-ad12-e9b974a3add7}")]
	[DesignTimeVisible(true), DefaultProperty("Item")]
	public class AxNameValuePairs : AxHost, IEnumerable
	{
		private EvleDex.INameValuePairs ocx = null;

		private AxNameValuePairsEventMulticaster eventMulticaster = null;
		private ConnectionPointCookie cookie                      = null;

		public AxNameValuePairs() : base("fc29183a-f6fd-4d71-ad12-e9b974a3add7")
		{
		}

		/// <summary>
		/// DispId 0 marks the default member, and DefaultProperty names it Item. The index object
		/// is passed through unchanged, so whether it is a position or a name is decided by the COM
		/// collection.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0) ]
		public virtual EvleDex.INameValuePair this[object index]
		{
			get
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("Item", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx[index];
			}
		}

		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1) ]
		public virtual int Count
		{
			get
			{
				if( ocx == null )
					throw new AxHost.InvalidActiveXStateException("Count", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.Count;
			}
		}

		/// <summary>
		/// Hands back the COM collection's enumerator, so a foreach over the wrapper walks the
		/// pairs; before the control is attached, it throws instead.
		/// </summary>
		public virtual IEnumerator GetEnumerator()
		{
			if( ocx == null )
				throw new AxHost.InvalidActiveXStateException("GetEnumerator", AxHost.ActiveXInvokeKind.MethodInvoke);
			return ocx.GetEnumerator();
		}

		/// <summary>
		/// Adds the given pair object to the COM collection without any duplicate or null check on
		/// this side.
		/// </summary>
		public virtual void AddItem(EvleDex.INameValuePair pNameValuePair)
		{
			if( ocx == null )
				throw new AxHost.InvalidActiveXStateException("AddItem", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.AddItem(pNameValuePair);
		}

		protected override void CreateSink()
		{
			// Create the sink and connect to it.
			try
			{
				eventMulticaster = new AxNameValuePairsEventMulticaster(this);
				cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(EvleDex._INameValuePairsEvents));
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
				ocx = (EvleDex.INameValuePairs) GetOcx();
			}
			catch( System.Exception ) { }
		}

	}
	/// <summary>
	/// Implements _INameValuePairsEvents with no methods, so this sink never raises anything on its
	/// parent.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxNameValuePairsEventMulticaster : EvleDex._INameValuePairsEvents
	{
		AxNameValuePairs parent;

		public AxNameValuePairsEventMulticaster(AxNameValuePairs parent)
		{
			this.parent = parent;
		}

	}
}
