using System;
using System.IO.Ports;
using System.Text;
using MjLib;
using TorreVex.Properties;

namespace TorreVex.BaseClasses
{
    /// <summary>
    /// 시리얼 영수증 프린터(ESC/POS 명령). 포트와 속도는 설정(Receipt_ComPort, Receipt_Rate: PrintSettingWindow가 저장)에서 읽는다.
    /// 한 장: PrintInit → PrintDrawText / PrintBarCode → PrintEnd(용지를 올리고 자른다). 한글은 완성형(코드 페이지 949)으로 보낸다.
    /// 돈통은 프린터에 달려 있어 같은 포트로 연다(OpenCashDrawer).
    /// </summary>
    public static class ModSerialPrint
    {
        private const byte ESC = 0x1B, GS = 0x1D, LF = 0x0A;

        private static SerialPort m_port;
        private static readonly Encoding m_enc = Encoding.GetEncoding(949);

        /// <summary>
        /// 영수증 프린터 포트를 연다(열려 있던 포트는 닫고). 열지 못하면 _bShowMsg일 때 알리고 false
        /// </summary>
        public static bool OpenPortSerial(bool _bShowMsg = false)
        {
            ClosePortSerial();
            try
            {
                m_port = new SerialPort(Settings.Default.Receipt_ComPort, int.Parse(Settings.Default.Receipt_Rate), Parity.None, 8, StopBits.One);
                m_port.Open();
                return true;
            }
            catch (Exception ex)
            {
                m_port = null;
                if (_bShowMsg)
                    MsgBox.ShowError(string.Format("영수증 프린터 포트({0})를 열 수 없습니다.\n{1}", Settings.Default.Receipt_ComPort, ex.Message));
                return false;
            }
        }

        /// <summary>
        /// 영수증을 찍으려고 포트를 연다(알리지 않는다)
        /// </summary>
        public static bool OpenPortRecipt()
        {
            return OpenPortSerial(false);
        }

        /// <summary>
        /// 돈통을 열려고 포트를 연다(알리지 않는다: 부르는 쪽이 알린다)
        /// </summary>
        public static bool OpenPortCashSerial()
        {
            return OpenPortSerial(false);
        }

        public static void ClosePortSerial()
        {
            if (m_port != null)
                m_port.Close();
            m_port = null;
        }

        /// <summary>
        /// 프린터 초기화(ESC @): 글자 모양과 정렬이 기본으로 돌아간다
        /// </summary>
        public static void PrintInit()
        {
            Write(ESC, (byte)'@');
        }

        /// <summary>
        /// 글 한 줄. _bBold 굵게(ESC E), _bBig 세로 두 배(GS !: 가로 글자 수는 그대로), _bNewLine이면 줄을 바꾼다
        /// </summary>
        public static void PrintDrawText(string _text, bool _bBold, bool _bBig = false, bool _bNewLine = true)
        {
            Write(ESC, (byte)'E', (byte)(_bBold ? 1 : 0), GS, (byte)'!', (byte)(_bBig ? 0x01 : 0x00));
            Write(m_enc.GetBytes(_text ?? string.Empty));
            Write(ESC, (byte)'E', 0, GS, (byte)'!', 0);
            if (_bNewLine)
                Write(LF);
        }

        /// <summary>
        /// 바코드 한 줄(가운데)
        /// </summary>
        /// <param name="_iType">바코드 종류(GS k m, 65~73). -1이면 CODE128</param>
        /// <param name="_iWidth">막대 폭(GS w, 2~6)</param>
        /// <param name="_iHeight">높이, 점 수(GS h)</param>
        /// <param name="_iHriPos">글자 위치(GS H: 0 없음, 1 위, 2 아래, 3 위아래)</param>
        public static void PrintBarCode(string _data, int _iType, int _iWidth, int _iHeight, int _iHriPos)
        {
            int type = _iType == -1 ? 73 : _iType;
            // CODE128은 코드 세트를 앞에 붙인다({B: 영숫자)
            byte[] data = m_enc.GetBytes(type == 73 ? "{B" + _data : _data);

            Write(ESC, (byte)'a', 1, GS, (byte)'w', (byte)_iWidth, GS, (byte)'h', (byte)_iHeight, GS, (byte)'H', (byte)_iHriPos);
            Write(GS, (byte)'k', (byte)type, (byte)data.Length);
            Write(data);
            Write(LF, ESC, (byte)'a', 0);
        }

        /// <summary>
        /// 한 장을 마친다: 용지를 올려 자른다(GS V 66: 올리고 부분 절단)
        /// </summary>
        public static void PrintEnd()
        {
            Write(GS, (byte)'V', 66, 0);
        }

        /// <summary>
        /// 돈통을 연다(ESC p: 핀 2, 50ms 켬 / 500ms 끔)
        /// </summary>
        public static void OpenCashDrawer()
        {
            Write(ESC, (byte)'p', 0, 25, 250);
        }

        private static void Write(params byte[] _bytes)
        {
            m_port.Write(_bytes, 0, _bytes.Length);
        }
    }
}
