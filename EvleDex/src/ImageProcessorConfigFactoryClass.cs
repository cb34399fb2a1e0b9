/*
 * COM class wrapper for the image processor configuration factory. Constructing it creates the COM
 * object registered under this Guid. The extern InternalCall method forwards
 * CreateConfigurationFromType to that object and returns a configuration for the given type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport()]
    [Guid("A1F27231-0A99-4510-96DD-D5FC5397B55A")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ImageProcessorConfigFactoryClass : IImageProcessorConfigFactory, ImageProcessorConfigFactory
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern public virtual IImageProcessorConfig CreateConfigurationFromType([In]ImgProcConfigTypeEnum Value);
    }
}
