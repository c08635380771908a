/*
 * Compression argument for Shapes.AddPicture2: -1 defers to the document default, while 0 and 1
 * turn compression off or on.
 */
namespace Microsoft.Office.Core {
    [System.Runtime.InteropServices.TypeIdentifierAttribute("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoPictureCompress")]
    public enum MsoPictureCompress {
        
        msoPictureCompressDocDefault = -1,
        
        msoPictureCompressFalse = 0,
        
        msoPictureCompressTrue = 1,
    }
}
