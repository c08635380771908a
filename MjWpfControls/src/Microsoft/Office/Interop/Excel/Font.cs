/*
 * Declares Excel's Font as an embedded IDispatch interface, so reading or writing Bold or Name
 * becomes a late-bound call to dispatch ID 96 or 110. Both values cross as VARIANTs typed object,
 * so callers must convert what they read.
 */
namespace Microsoft.Office.Interop.Excel {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [TypeIdentifierAttribute()]
    [ComImportAttribute()]
    [GuidAttribute("0002084D-0000-0000-C000-000000000046")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Font {
        
        /// <summary>
        /// The property and both of its accessors carry the same DispId, because Excel matches the
        /// getter and setter by that number, not by name.
        /// </summary>
        [DispId(96)]
        object Bold {
            [DispId(96)]
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Struct)]
            get;
            [DispId(96)]
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAsAttribute(UnmanagedType.Struct)]
            set;
        }
        
        [DispId(110)]
        object Name {
            [DispId(110)]
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Struct)]
            get;
            [DispId(110)]
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAsAttribute(UnmanagedType.Struct)]
            set;
        }
    }
}
