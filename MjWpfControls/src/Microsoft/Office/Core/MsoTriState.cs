/*
 * Office three-state flag used for AddPicture2's LinkToFile and SaveWithDocument arguments; true
 * is -1 rather than 1, following the COM boolean convention.
 */
namespace Microsoft.Office.Core {
    [System.Runtime.InteropServices.TypeIdentifierAttribute("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoTriState")]
    public enum MsoTriState {
        
        msoTrue = -1,
        
        msoFalse = 0,
        
        msoCTrue = 1,
        
        msoTriStateToggle = -3,
        
        msoTriStateMixed = -2,
    }
}
