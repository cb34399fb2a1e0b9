/*
 * Declares a COM-imported non-control object with the same Hello method at DispId 1 and Welcome
 * event as PFControlClass, raised through the source interface named in ComSourceInterfaces.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace EvleDex
{
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("0ED26E20-2AF9-4BA2-BFED-11917D11A829")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("EvleDex._IPFObjectEvents\0\0")]
	[ComImport]
	public class PFObjectClass : IPFObject, PFObject, _IPFObjectEvents_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void Hello();

		public virtual extern event _IPFObjectEvents_WelcomeEventHandler Welcome;
	}
}
