namespace TorreVex {
namespace BaseClasses {
	/// <summary>
	/// P/Invoke bindings for KiccPos.dll with ANSI strings. Byte array arguments are output buffers
	/// the native code fills, so the caller must allocate them large enough first.
	/// </summary>
	public static class ModKicc_Dongle{
		//C++:	int KLoad( int pPort, int pBaud, unsigned char *pErrMsg );
		[System.Runtime.InteropServices.DllImport("KiccPos.dll", EntryPoint="KLoad",CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int KLoad( int pPort, int pBaud, byte[] pErrMsg );
		//C++:	void KUnLoad();
		[System.Runtime.InteropServices.DllImport("KiccPos.dll", EntryPoint="KUnLoad",CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern void KUnLoad();
		//C++:	int KGetEvent( int *CMD, int *GCD, int *JCD, int *RCD, unsigned char *RData, unsigned char *RHexData );
		[System.Runtime.InteropServices.DllImport("KiccPos.dll", EntryPoint="KGetEvent",CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int KGetEvent( ref int CMD, ref int GCD, ref int JCD, ref int RCD, byte[] RData, byte[] RHexData );
		//C++:	int KReqCmd( int CMD, int GCD, int JCD, const char *SendData, unsigned char *ErrMsg );
		[System.Runtime.InteropServices.DllImport("KiccPos.dll", EntryPoint="KReqCmd",CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int KReqCmd( int CMD, int GCD, int JCD, string SendData, byte[] ErrMsg );
		//C++:	void KSetOPKey( int OkKey, int CancleKey, int SigneKey );
		[System.Runtime.InteropServices.DllImport("KiccPos.dll", EntryPoint="KSetOPKey",CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern void KSetOPKey( int OkKey, int CancleKey, int SigneKey );
		//C++:	int KOpen() ;
		[System.Runtime.InteropServices.DllImport("KiccPos.dll", EntryPoint="KOpen",CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int KOpen() ;
		//C++:	int KClose() ;
		[System.Runtime.InteropServices.DllImport("KiccPos.dll", EntryPoint="KClose",CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int KClose() ;
		//C++:	int KReqReset() ;
		[System.Runtime.InteropServices.DllImport("KiccPos.dll", EntryPoint="KReqReset",CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int KReqReset() ;
		//C++:	int KWaitCmdN( int *CMD, int *GCD, int *JCD, int *RCD, unsigned char *RData, unsigned char *RHexData,  int WaitTime, int WaitType, const char *DispMsg, unsigned char *ErrMsg );
		[System.Runtime.InteropServices.DllImport("KiccPos.dll", EntryPoint="KWaitCmdN",CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int KWaitCmdN( ref int CMD, ref int GCD, ref int JCD, ref int RCD, byte[] RData, byte[] RHexData,  int WaitTime, int WaitType, string DispMsg, byte[] ErrMsg );

	}
} // namespace BaseClasses
} // namespace TorreVex

namespace TorreVex {
namespace BaseClasses {
	/// <summary>
	/// Bindings for PosToCatReq.dll and NVCAT.dll. The native prototypes use __stdcall, the
	/// platform default for DllImport.
	/// </summary>
	public static class ModNice_Dongle{
//extern int __stdcall ReqToCat(int Port, int Baud, unsigned char * SendBuf, unsigned char * RecvBuf);
		[System.Runtime.InteropServices.DllImport("PosToCatReq.dll",EntryPoint = "ReqToCat", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
extern public static int ReqToCat(int Port, int Baud, byte[] SendBuf, byte[] RecvBuf);

//extern void __stdcall ReqStop();
		[System.Runtime.InteropServices.DllImport("PosToCatReq.dll",EntryPoint = "ReqStop", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
extern public static void ReqStop();

//extern int __stdcall NICEVCAT(unsigned char*SendBuf, unsigned char* RecvBuf);
		[System.Runtime.InteropServices.DllImport("NVCAT.dll",EntryPoint = "NICEVCAT", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
extern public static int NICEVCAT(byte[] SendBuf, byte[] RecvBuf);

//extern int __stdcall REQ_STOP();
		[System.Runtime.InteropServices.DllImport("NVCAT.dll",EntryPoint = "REQ_STOP", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
extern public static int REQ_STOP();

//extern int __stdcall RESTART();
		[System.Runtime.InteropServices.DllImport("NVCAT.dll",EntryPoint = "RESTART", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
extern public static int RESTART();

//extern int __stdcall READER_RESET(char* time);
		[System.Runtime.InteropServices.DllImport("NVCAT.dll",EntryPoint = "READER_RESET", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
extern public static int READER_RESET(string time);

//extern int __stdcall GET_APPR(unsigned char * RecvBuf);
		[System.Runtime.InteropServices.DllImport("NVCAT.dll",EntryPoint = "GET_APPR", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
extern public static int GET_APPR(byte[] RecvBuf);

//extern int __stdcall CHK_CARDBIN(unsigned char* RecvBuf);
		[System.Runtime.InteropServices.DllImport("NVCAT.dll",EntryPoint = "CHK_CARDBIN", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
extern public static int CHK_CARDBIN(byte[] RecvBuf);

//extern int __stdcall CHK_CASHIC();
		[System.Runtime.InteropServices.DllImport("NVCAT.dll",EntryPoint = "CHK_CASHIC", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
extern public static int CHK_CASHIC();

	}
} // namespace BaseClasses
} // namespace TorreVex
