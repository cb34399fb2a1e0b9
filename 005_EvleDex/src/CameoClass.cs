namespace EvleDex {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// FControl marks this coclass as an ActiveX control, so it is usually hosted in a window.
    /// </summary>
    [TypeLibType((TypeLibTypeFlags.FControl | TypeLibTypeFlags.FCanCreate))]
    [Guid("DB74C0E8-23CB-4DF9-AEFC-8F2FFF087A16")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("EvleDex._ICameoEvents\0\0")]
    public class CameoClass : ICameo, Cameo, _ICameoEvents_Event {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetVideoStream([MarshalAs(UnmanagedType.IUnknown), In()] object pDataStream);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CaptureSingleFrame([MarshalAs(UnmanagedType.BStr), In()] string FilePath);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearDisplay();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DigitalZoom([In()] short X, [In()] short Y, [In()] short W, [In()] short H);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetMouseCursor([In()] MouseCursorEnum CursorType);
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetMetaDataIcon([In()] MetaDataIconEnum IconType, [MarshalAs(UnmanagedType.Interface), In()] [ComAliasName("stdole.IPictureDisp")] stdole.IPictureDisp pPicture);
        
        /// <summary>
        /// DispIds 51 and 59 are out of sequence with the rest; they must stay as declared.
        /// </summary>
        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddIntermediateFilter([MarshalAs(UnmanagedType.IUnknown), In()] object pFilter);
        
        /// <summary>
        /// Positions are given in percent of the display rather than pixels.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetMetaDataIconPosition([In()] MetaDataIconEnum IconType, [In()] int XInPercent, [In()] int YInPercent);
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetMetaDataIcon2([In()] MetaDataIconEnum IconType, [MarshalAs(UnmanagedType.Interface), In()] [ComAliasName("stdole.IPictureDisp")] stdole.IPictureDisp pPicture, [In()] int XInPercent, [In()] int YInPercent);
        
        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FreezeFrame([In()] bool Video, [In()] bool Vca);
    }
}
