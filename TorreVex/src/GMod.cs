using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using MjLib;
using MjWpfControls;
using MySqlConnector;
using TorreVex.DbObject;

namespace TorreVex
{
    /// <summary>
    /// 프로그램 공통 함수
    /// </summary>
    internal static class GMod
    {
        //--------------------------------------------------------------------------------
        #region 사용자 설정
        //--------------------------------------------------------------------------------
        /// <summary>
        /// 로그인한 사용자의 창/기능별 설정(user_config)
        /// </summary>
        /// <param name="_id">설정 ID(보통 창의 형식 이름)</param>
        /// <param name="_configType">설정 구분(UserConfigType). 1이 아닌 구분은 ID 뒤에 "_구분"을 붙여 따로 저장한다</param>
        public static IConfigManager GetUserConfig(string _id, int _configType = (int)UserConfigType.Totalizer)
        {
            string id = (_configType == (int)UserConfigType.Totalizer) ? _id : _id + "_" + _configType.ToString();
            return new UserConfig(GVar.Db, "user_config", GVar.LoginUser.UserCode, id);
        }

        /// <summary>
        /// 로그인한 사용자의 그리드 레이아웃 설정(user_grid_config)
        /// </summary>
        public static IConfigManager GetUserGridConfig(string _id)
        {
            return new UserConfig(GVar.Db, "user_grid_config", GVar.LoginUser.UserCode, _id);
        }
        #endregion

        //--------------------------------------------------------------------------------
        #region 창 공통 처리
        //--------------------------------------------------------------------------------
        /// <summary>
        /// 창 Loaded에서 공통으로 실행: 저장된 위치와 크기(와 최대화 여부)를 복원한다. _cfg가 null이면 복원하지 않는다.
        /// </summary>
        public static bool WindowLoadedCommon(Window _window, IConfigManager _cfg)
        {
            try
            {
                if (_cfg == null) return true;

                double left = ConvertToDouble(_cfg.GetValue("WinLeft", ""));
                double top = ConvertToDouble(_cfg.GetValue("WinTop", ""));
                double width = ConvertToDouble(_cfg.GetValue("WinWidth", ""));
                double height = ConvertToDouble(_cfg.GetValue("WinHeight", ""));

                // 크기를 바꿀 수 있는 창만 크기를 복원한다.
                bool isResizable = (_window.ResizeMode == ResizeMode.CanResize || _window.ResizeMode == ResizeMode.CanResizeWithGrip)
                                    && _window.SizeToContent == SizeToContent.Manual;
                if (isResizable && width > 0 && height > 0)
                {
                    _window.Width = width;
                    _window.Height = height;
                }
                else
                {
                    width = _window.ActualWidth;
                    height = _window.ActualHeight;
                }

                // 저장된 위치가 지금의 화면 안에 있을 때만 옮긴다(모니터가 빠진 경우).
                if (_cfg.GetValue("WinLeft", "") != "" && _cfg.GetValue("WinTop", "") != ""
                    && left >= SystemParameters.VirtualScreenLeft && top >= SystemParameters.VirtualScreenTop
                    && left + width <= SystemParameters.VirtualScreenLeft + SystemParameters.VirtualScreenWidth
                    && top + height <= SystemParameters.VirtualScreenTop + SystemParameters.VirtualScreenHeight)
                {
                    _window.Left = left;
                    _window.Top = top;
                }

                if (isResizable && _cfg.GetValue("WinState", "") == WindowState.Maximized.ToString())
                    _window.WindowState = WindowState.Maximized;

                return true;
            }
            catch (Exception ex)
            {
                ExceptionCommon(ex);
                return false;
            }
        }

        /// <summary>
        /// 창 Closing에서 공통으로 실행: 위치와 크기(와 최대화 여부)를 저장한다. _cfg가 null이면 저장하지 않는다.
        /// </summary>
        public static void WindowClosingCommon(Window _window, IConfigManager _cfg)
        {
            if (_cfg == null) return;

            // 최대화/최소화 상태에서는 보통 상태의 위치와 크기를 저장한다.
            Rect bounds = (_window.WindowState == WindowState.Normal)
                ? new Rect(_window.Left, _window.Top, _window.ActualWidth, _window.ActualHeight)
                : _window.RestoreBounds;
            if (bounds.IsEmpty) return;

            _cfg.SetValue("WinLeft", bounds.Left.ToString(CultureInfo.InvariantCulture));
            _cfg.SetValue("WinTop", bounds.Top.ToString(CultureInfo.InvariantCulture));
            _cfg.SetValue("WinWidth", bounds.Width.ToString(CultureInfo.InvariantCulture));
            _cfg.SetValue("WinHeight", bounds.Height.ToString(CultureInfo.InvariantCulture));
            _cfg.SetValue("WinState", (_window.WindowState == WindowState.Maximized ? WindowState.Maximized : WindowState.Normal).ToString());
        }

        /// <summary>
        /// 예외 메시지를 보인다. _isShowMessageBox가 false면 보이지 않는다.
        /// </summary>
        public static void ExceptionCommon(Exception _ex, bool _isShowMessageBox = true, string _messageBoxCaption = "")
        {
            if (_isShowMessageBox)
            {
                string target = _ex.TargetSite == null ? string.Empty
                    : string.Format("\n\nTargetSite: {0}.{1}", _ex.TargetSite.DeclaringType, _ex.TargetSite);
                MessageBox.Show(_ex.Message + target + string.Format("\nSource: {0}", _ex.Source),
                                _messageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Caps Lock이 켜져 있으면 암호 입력란 아래에 알림을 띄우고, 꺼지면 닫는다.
        /// </summary>
        public static void CheckCapsLock(PasswordBox _passwordBox)
        {
            ToolTip tip = _passwordBox.ToolTip as ToolTip;
            if (Keyboard.IsKeyToggled(Key.CapsLock))
            {
                if (tip == null)
                {
                    tip = new ToolTip { Content = "<Caps Lock>이 켜져 있습니다.", PlacementTarget = _passwordBox, Placement = PlacementMode.Bottom };
                    _passwordBox.ToolTip = tip;
                }
                tip.IsOpen = true;
            }
            else if (tip != null)
            {
                tip.IsOpen = false;
            }
        }

        /// <summary>
        /// 엑셀 내보내기 권한((GV)ExcelExp)을 확인한 뒤 그리드를 엑셀로 내보낸다.
        /// </summary>
        public static bool ExportToExcel(MjDataGrid _grid, bool _isXlsxType = false, string _sFileName = "", bool _isAllowPrinting = false,
            bool _isAllowSubTotalColor = false, bool _bMargeMustYn = false, bool _isShowBandsHeader = false, bool _isDecNum = false)
        {
            if (!GVar.Auth.CheckAuth("(GV)ExcelExp", AuthorityType.VIEW_OR_USE))
                return false;

            return _grid.ExportToExcel(false, true, _isXlsxType, _sFileName, _isAllowPrinting, _isAllowSubTotalColor, _bMargeMustYn, _isShowBandsHeader, null, _isDecNum);
        }

        /// <summary>
        /// 기본 프린터가 설치되어 있는지(프린터 드라이버로 인쇄할 수 있는지)
        /// </summary>
        public static bool DrivePrintYn()
        {
            if (System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count == 0) return false;

            return new System.Drawing.Printing.PrinterSettings().IsValid;
        }
        #endregion

        //--------------------------------------------------------------------------------
        #region 변환
        //--------------------------------------------------------------------------------
        /// <summary>
        /// 숫자로 변환할 수 없을 때는 0을 반환
        /// </summary>
        public static int ConvertToInt(string _value)
        {
            int returnVal = 0;
            if (_value == null || _value == string.Empty) returnVal = 0;
            else if (!int.TryParse(_value, out returnVal))
            {
                if (_value == "True") returnVal = 1;
                else if (_value == "False") returnVal = 0;
            }

            return returnVal;
        }

        /// <summary>
        /// 숫자로 변환할 수 없을 때는 0을 반환
        /// </summary>
        public static int ConvertToInt(object _value)
        {
            return ConvertToInt(_value == null ? null : _value.ToString());
        }

        /// <summary>
        /// 숫자로 변환할 수 없을 때는 0을 반환
        /// </summary>
        public static double ConvertToDouble(string _value)
        {
            double returnVal = 0d;
            if (_value == null || _value == string.Empty) returnVal = 0;
            else if (!double.TryParse(_value, out returnVal)) returnVal = 0;

            return returnVal;
        }

        /// <summary>
        /// 숫자로 변환할 수 없을 때는 0을 반환
        /// </summary>
        public static double ConvertToDouble(object _value)
        {
            return ConvertToDouble(_value == null ? null : _value.ToString());
        }

        /// <summary>
        /// 날짜로 변환할 수 없을 때(null, DBNull 포함)는 DateTime.MinValue를 반환
        /// </summary>
        public static DateTime ConvertToDateTime(object _value)
        {
            if (_value == null || _value == DBNull.Value) return DateTime.MinValue;
            if (_value is DateTime) return (DateTime)_value;

            DateTime returnVal;
            if (!DateTime.TryParse(_value.ToString(), out returnVal)) returnVal = DateTime.MinValue;

            return returnVal;
        }

        /// <summary>
        /// SQL 문자열 값('...' 안)에 넣을 수 있게 \와 '를 바꾼다.
        /// </summary>
        public static string CnvSQLData(string _value)
        {
            if (string.IsNullOrEmpty(_value)) return _value;

            return _value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// 0 이상의 정수(숫자만)인지
        /// </summary>
        public static bool IsValidateNumber(string _value)
        {
            if (string.IsNullOrEmpty(_value)) return false;

            foreach (char ch in _value)
            {
                if (ch < '0' || ch > '9') return false;
            }

            int num;
            return int.TryParse(_value, out num);
        }

        /// <summary>
        /// 바이트 크기를 _unit 단위로 바꾼다(0: KB, 1: MB, 2: GB).
        /// </summary>
        public static double GetFileSizeTrans(double _byteSize, int _unit)
        {
            return _byteSize / Math.Pow(1024, _unit + 1);
        }
        #endregion

        //--------------------------------------------------------------------------------
        #region 프로그램 정보, 언어
        //--------------------------------------------------------------------------------
        /// <summary>
        /// 프로그램 제품명(어셈블리의 Product)
        /// </summary>
        public static string GetApplicationProductName()
        {
            AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(
                typeof(GMod).Assembly, typeof(AssemblyProductAttribute));
            return product != null ? product.Product : typeof(GMod).Assembly.GetName().Name;
        }

        /// <summary>
        /// 고를 수 있는 언어(문화권 이름): ko-KR과, 프로그램 폴더에 리소스가 있는 문화권
        /// </summary>
        public static List<string> GetLanguageItems()
        {
            List<string> items = new List<string> { "ko-KR" };
            string resourceFile = typeof(GMod).Assembly.GetName().Name + ".resources.dll";

            foreach (string dir in Directory.GetDirectories(AppDomain.CurrentDomain.BaseDirectory))
            {
                string name = Path.GetFileName(dir);
                if (name == "ko-KR" || !File.Exists(Path.Combine(dir, resourceFile))) continue;

                try
                {
                    items.Add(CultureInfo.GetCultureInfo(name).Name);
                }
                catch (CultureNotFoundException)
                {
                }
            }

            return items;
        }

        /// <summary>
        /// 언어별 이미지 폴더: ko-KR은 /Images/, 그 밖은 /Images/문화권/
        /// </summary>
        public static string GetCultureImagePath(string _cultureName)
        {
            if (string.IsNullOrEmpty(_cultureName) || _cultureName == "ko-KR") return "/Images/";

            return "/Images/" + _cultureName + "/";
        }

        /// <summary>
        /// 언어별 표시명 테이블: ko-KR이 아니면 [테이블]_translation
        /// </summary>
        public static string GetTransTable(string _table)
        {
            if (Properties.Settings.Default.Language == "ko-KR") return _table;

            return _table + "_translation";
        }

        /// <summary>
        /// GetTransTable의 번역 테이블에 붙이는 언어 조건(" AND 별칭.lang_code = '언어'"). ko-KR이면 빈 문자열
        /// </summary>
        public static string GetTransWhr(string _alias)
        {
            if (Properties.Settings.Default.Language == "ko-KR") return string.Empty;

            string column = string.IsNullOrEmpty(_alias) ? "lang_code" : _alias + ".lang_code";
            return string.Format(" AND {0} = '{1}'", column, CnvSQLData(Properties.Settings.Default.Language));
        }

        /// <summary>
        /// 이 프로그램 판매사의 사무실에서 쓰는 DB인지: 접속한 DB 서버가 판매사 서버(GVar.RALNETIA_URL)일 때
        /// </summary>
        public static bool IsRalnetiaOffice()
        {
            return string.Equals(Properties.Settings.Default.DbServer, GVar.RALNETIA_URL, StringComparison.OrdinalIgnoreCase);
        }
        #endregion

        //--------------------------------------------------------------------------------
        #region 로그인
        //--------------------------------------------------------------------------------
        /// <summary>
        /// 사용자와 그 지점(회사)을 읽어 GVar.LoginUser를 채운다. 사용자나 지점이 없으면 false
        /// </summary>
        public static bool LoadLoginoffice(int _userCode)
        {
            string sql = "SELECT e.code, e.name, e.ocode, e.auth_group_code, o.comp_name"
                       + " FROM employees e INNER JOIN office o ON e.ocode = o.code"
                       + " WHERE e.code = @code";
            DataTable dt = GVar.Db.GetDataTable(sql, new MySqlParameter("@code", _userCode));
            if (dt == null || dt.Rows.Count == 0)
            {
                MsgBox.ShowExclamation("사용자의 지점(회사) 정보가 없습니다.", GetApplicationProductName());
                return false;
            }

            DataRow row = dt.Rows[0];
            GVar.LoginUser = new LoginUserInfo
            {
                UserCode = ConvertToInt(row["code"]),
                UserName = row["name"].ToString(),
                OfficeCode = ConvertToInt(row["ocode"]),
                OfficeName = row["comp_name"].ToString(),
                AuthGroupCode = ConvertToInt(row["auth_group_code"]),
            };
            return true;
        }

        /// <summary>
        /// 로그인한 사용자의 권한(보안) 설정을 모두 읽어 GVar.Auth에 둔다. 읽지 못하면 false
        /// </summary>
        public static bool CheckSecurityAll(int _userCode)
        {
            AuthorityManager auth = new AuthorityManager(GVar.Db);
            if (!auth.Load(_userCode))
            {
                MsgBox.ShowError("사용자 권한 설정을 읽지 못했습니다.", GetApplicationProductName());
                return false;
            }

            GVar.Auth = auth;
            return true;
        }
        #endregion
    }
}
