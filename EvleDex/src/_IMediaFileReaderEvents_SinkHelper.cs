/*
 * Carries only the cookie the reader provider's teardown passes to Unadvise; it declares no event
 * methods.
 */
namespace EvleDex
{
	using System.Runtime.InteropServices;

	[ClassInterface( ClassInterfaceType.None ), TypeLibType( TypeLibTypeFlags.FHidden )]
	public sealed class _IMediaFileReaderEvents_SinkHelper : _IMediaFileReaderEvents
	{
		public int m_dwCookie;

		internal _IMediaFileReaderEvents_SinkHelper() : base()
		{
			this.m_dwCookie = 0;
		}
	}
}
