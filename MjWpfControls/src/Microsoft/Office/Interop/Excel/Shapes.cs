/*
 * Declares Excel's Shapes collection as an embedded IDispatch interface. It inherits IEnumerable
 * for foreach, names _Default as its default member, and adds a picture from a file through
 * AddPicture2.
 */
namespace Microsoft.Office.Interop.Excel {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Microsoft.Office.Core;
    using System.Reflection;
    using System.Collections;
    
    
    [TypeIdentifierAttribute()]
    [ComImportAttribute()]
    [GuidAttribute("0002443A-0000-0000-C000-000000000046")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [DefaultMemberAttribute("_Default")]
    public interface Shapes : IEnumerable {
        
        /// <summary>
        /// Dispatch ID 0 is the COM default member, and Index travels as a VARIANT, so the caller
        /// chooses its type.
        /// </summary>
        [DispId(0)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        Shape _Default([In()] [MarshalAsAttribute(UnmanagedType.Struct)] object Index);
        
        /// <summary>
        /// Filename is marshalled as a BSTR, and the new Shape comes back as an interface pointer.
        /// </summary>
        [DispId(3159)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Shape AddPicture2([In()] [MarshalAsAttribute(UnmanagedType.BStr)] string Filename, [In()] MsoTriState LinkToFile, [In()] MsoTriState SaveWithDocument, [In()] float Left, [In()] float Top, [In()] float Width, [In()] float Height, [In()] MsoPictureCompress Compress);
    }
}
