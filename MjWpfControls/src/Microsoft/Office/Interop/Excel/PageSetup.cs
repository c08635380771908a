/*
 * Declares Excel's PageSetup as an embedded IDispatch interface that exposes only PrintGridlines,
 * read and written through dispatch ID 1004.
 */
namespace Microsoft.Office.Interop.Excel {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [TypeIdentifierAttribute()]
    [ComImportAttribute()]
    [GuidAttribute("000208B4-0000-0000-C000-000000000046")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    public interface PageSetup {
        
        /// <summary>
        /// This property is typed bool rather than object, so callers need no cast when reading it.
        /// </summary>
        [DispId(1004)]
        bool PrintGridlines {
            [DispId(1004)]
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [DispId(1004)]
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
    }
}
