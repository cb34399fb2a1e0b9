/*
 * Declares a COM-imported VCA configuration object: UploadConfiguration sends a byte buffer given
 * as a ref to its first byte plus a length. DownloadConfiguration returns nothing, so its results
 * can come back only through the VcaConfigState and VcaConfigDownloadedInfo events.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace EvleDex
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("C0C8F424-7528-4946-A392-1A45F3BA6E5C")]
	[ComSourceInterfaces("EvleDex._IOpenVcaConfigurationEvents\0\0")]
	[ComImport]
	public class OpenVcaConfigurationClass : IOpenVcaConfiguration, OpenVcaConfiguration, _IOpenVcaConfigurationEvents_Event
	{
		/// <summary>
		/// Pass the first element of a byte array holding Length bytes; the native side reads
		/// through that pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UploadConfiguration([In] ref byte pBuffer, [In] int Length);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DownloadConfiguration();

		public virtual extern event _IOpenVcaConfigurationEvents_VcaConfigStateEventHandler VcaConfigState;
		public virtual extern event _IOpenVcaConfigurationEvents_VcaConfigDownloadedInfoEventHandler VcaConfigDownloadedInfo;

		[DispId(0x60010000)]
		public virtual extern uint ViprocId { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// DisplayMode is write-only, while ViprocId can only be read.
		/// </summary>
		[DispId(0x60010001)]
		public virtual extern VcaDisplayModesEnum DisplayMode { [MethodImpl(MethodImplOptions.InternalCall)] set; }
	}
}
