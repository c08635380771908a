/*
 * Exposes payment-terminal functions from two native DLLs as static P/Invoke methods, and adds a
 * sequential struct that mirrors a network-resource record. The JTPosSeqDmDll functions take a
 * Unicode request string with its length, write into a caller-supplied StringBuilder, and accept a
 * minimum timeout. In JTPayPosSEQD, FN_TPAYPOS_SERIAL_SET and FN_TPAYPOS_WINSOCK_SET take
 * connection settings. The two AUTH functions send an input buffer with its length and a job and
 * detail kind, and they return an int.
 */
using System;

namespace TorreVex {
namespace BaseClasses {
    public static class ModtPay_Dongle {
        [System.Runtime.InteropServices.DllImport("JTPosSeqDmDll.dll", EntryPoint = "FN_JTDMABLITY", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public extern static long FN_JTDMABLITY(string _pReqBuf, long _lReqBufLen, System.Text.StringBuilder _pResBuf, long _lMinTimeOut);

        [System.Runtime.InteropServices.DllImport("JTPosSeqDmDll.dll", EntryPoint = "FN_JTDMAUTHREQ", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public extern static long FN_JTDMAUTHREQ(string _pReqBuf, long _lReqBufLen, System.Text.StringBuilder _pResBuf, long _lMinTimeOut);


        [System.Runtime.InteropServices.DllImport("JTPayPosSEQD.dll", EntryPoint = "FN_TPAYPOS_SERIAL_SET")]
        public static extern int FN_TPAYPOS_SERIAL_SET(int serialPortNo, int serialBaud, int dialogShowFlag);

        /// <summary>
        /// The caller allocates the output array; the native side fills it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JTPayPosSEQD.dll", EntryPoint = "FN_TPAYPOS_AUTH_SERIAL")]
        public static extern int FN_TPAYPOS_AUTH_SERIAL(int jobKind, int detailKind, byte[] input, int inputLen, byte[] output);


        [System.Runtime.InteropServices.DllImport("JTPayPosSEQD.dll", EntryPoint = "FN_TPAYPOS_WINSOCK_SET")]
        public static extern int FN_TPAYPOS_WINSOCK_SET([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]string IP, int port);

        [System.Runtime.InteropServices.DllImport("JTPayPosSEQD.dll", EntryPoint = "FN_TPAYPOS_AUTH_SOCKET")]
        public static extern int FN_TPAYPOS_AUTH_SOCKET(int jobKind, int detailKind, byte[] input, int inputLen, byte[] output);


    }
}
}


#region 하단 함수 구현 및 기타 function
namespace TorreVex.BaseClasses {
    /// <summary>
    /// CharSet Auto marshals the four string fields as Unicode pointers on Windows, in declared
    /// order.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public struct NetworkResource {
        // Scope of enumeration
        public UInt32 Scope;
        // NetResourceType enumerated type
        public UInt32 Type;
        // Netresource Display type
        public UInt32 DisplayType;
        // NetResourceUsage enumerated type
        public UInt32 Usage;
        // Local name
        public string LocalName;
        // Remote name
        public string RemoteName;
        // Additional Comment 
        public string Comment;
        // Name of provider
        public string Provider;
    }
}
#endregion
