/*
 * Declares a COM-imported ActiveX control, marked by FControl in its type-library flags, that
 * exposes a Hello method and a Welcome event raised through the source interface named in
 * ComSourceInterfaces. The let_ methods set stock properties: DispIds -512, -522 and -523 are the
 * standard OLE ids for Font, MouseIcon and Picture. FBindable and FRequestEdit mark them as
 * bindable properties that request permission before a change.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace EvleDex
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("EvleDex._IPFControlEvents\0\0")]
	[TypeLibType(TypeLibTypeFlags.FControl | TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	[Guid("8FE1D07A-BA07-4DD3-B931-F6901A14E069")]
	public class PFControlClass : IPFControl, PFControl, _IPFControlEvents_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(-512)]
		[TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FRequestEdit)]
		public virtual extern void let_Font([In] [MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IFontDisp")] stdole.IFontDisp ppFont);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(-522)]
		[TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FRequestEdit)]
		public virtual extern void let_MouseIcon([In] [MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IPictureDisp")] stdole.IPictureDisp ppMouseIcon);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FRequestEdit)]
		[DispId(-523)]
		public virtual extern void let_Picture([In] [MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IPictureDisp")] stdole.IPictureDisp ppPicture);

		/// <summary>
		/// Hello has DispId 1, the same id as on PFObjectClass.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void Hello();

		public virtual extern event _IPFControlEvents_WelcomeEventHandler Welcome;
	}
}
