/*
 * Loads holiday settings from GVar.ConfigDB into the window's check boxes and combo box, and
 * writes them back on save. Window_Loaded splits a seven-field, semicolon-separated list, Sunday
 * first, into one check box per weekday and reads three more values. saveSetting rebuilds that
 * list from the check boxes in the same order and stores all four values. cmbCheckHoliday is
 * enabled only while chkHolidayLatefee is checked, both on load and on each click of that box. A
 * bare F2 or the save button saves, shows a message over the owner, and closes.
 */
using TorreVex.Modules;
using TorreVex.Properties;
using MjLib;
using MjWpfForms;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace TorreVex
{
    /// <summary>
    /// HolidaySettingWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class HolidaySettingWindow : Window
    {
        # region ▩ 변수공간
        private const int CODE_MAX_LENGTH = 999999;
        /*
        항 목 값 내    용
        요일별휴일지정 0;0;0;0;0;0;0 
                       Sunday;Monday;Tuesday;Wednesday;Thursday;Friday;Saturday
        반납일계산방식  0            예약만료일시 업데이트가 되지 않을 경우 언체크시간전 업체크시간 반환 
                       1            예약만료일시 업데이트가 되지 않을 경우 언체크시간후 체크시간 반환
        휴일설정사용    false        요일별휴일지정에 기반한 예약만료일시 업데이트방식 
                       True         휴일설정 및 휴일에대한 연체료금 적용기능 사용
        */
        private IConfigManager m_cfgForm;
        #endregion

        public HolidaySettingWindow()
        {
            InitializeComponent();
            m_cfgForm = GMod.GetUserConfig(GetType().Name);
        }

        #region ▧ 이벤트 처리기
        #region ● Window_Loaded
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // If the shared load step fails, the window closes before any setting is read.
            if (!GMod.WindowLoadedCommon(this, m_cfgForm))
            {
                Close();
                return;
            }
            // A field of "0" means a working day and any other value a holiday, so "0;1;0;0;0;0;1"
            // checks Monday and Saturday. The stored value must hold at least seven fields for the
            // indexes below.
            string[] arrHoliday = GVar.ConfigDB.GetValue("요일별휴일지정", "0;0;0;0;0;0;0").Split(';');
            chkSunday.IsChecked = arrHoliday[0] == "0" ? false : true;
            chkMonday.IsChecked = arrHoliday[1] == "0" ? false : true;
            chkTuesday.IsChecked = arrHoliday[2] == "0" ? false : true;
            chkWednesday.IsChecked = arrHoliday[3] == "0" ? false : true;
            chkThursday.IsChecked = arrHoliday[4] == "0" ? false : true;
            chkFriday.IsChecked = arrHoliday[5] == "0" ? false : true;
            chkSaturday.IsChecked = arrHoliday[6] == "0" ? false : true;
            chkUseHolidaySetting.IsChecked = Convert.ToBoolean(GVar.ConfigDB.GetValue("국/공휴일휴일지정", "false"));
            // The stored number is used directly as the combo item index, so it must be an integer
            // string.
            cmbCheckHoliday.SelectedIndex = Convert.ToInt32(GVar.ConfigDB.GetValue("반납일계산방식", "0"));
            chkHolidayLatefee.IsChecked = Convert.ToBoolean(GVar.ConfigDB.GetValue("휴일설정사용", "false"));
            // Applies the same enable rule as chkHolidayLatefee_Click so the loaded state is right
            // before any click.
            if (chkHolidayLatefee.IsChecked == false)
            {
                cmbCheckHoliday.IsEnabled = false;
            }
            else
            {
                cmbCheckHoliday.IsEnabled = true;
            }
            chkMonday.Focus();
        }
        #endregion

        #region ● Window_ContentRendered
        private void Window_ContentRendered(object sender, EventArgs e)
        {
        }
        #endregion

        #region ● Window_Closing
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // 네비게이션바 정보 저장 후 자원해지
            GMod.WindowClosingCommon(this, m_cfgForm);
        }
        #endregion

        #region ● Window_PreviewKeyDown
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only F2 with no modifiers saves, and marking it handled keeps the key from reaching
            // the focused control.
            if (e.Key == Key.F2 && e.KeyboardDevice.Modifiers == ModifierKeys.None)
            {
                btnSave.PerformClick();
                e.Handled = true;
            }
        }
        #endregion
        #endregion

        #region ▧ 버튼 이벤트 처리
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (btnSave.IsFocused == false)
            {
                btnSave.Focus();
            }
            saveSetting();
            FloatMsg.Show(Properties.Resources.MSG_SAVE_SUCC, this.Owner);
            Close();
        }

        private void saveSetting()
        {
            // Convert.ToInt32 on the boxed bool? gives 1 for true and 0 for false or null, so the
            // list keeps the Sunday-first order Window_Loaded reads; with only Sunday checked it
            // is "1;0;0;0;0;0;0".
            string holidaytype = Convert.ToInt32(chkSunday.IsChecked).ToString() + ";" + Convert.ToInt32(chkMonday.IsChecked).ToString() + ";" + Convert.ToInt32(chkTuesday.IsChecked).ToString()
                                + ";" + Convert.ToInt32(chkWednesday.IsChecked).ToString() + ";" + Convert.ToInt32(chkThursday.IsChecked).ToString() + ";" + Convert.ToInt32(chkFriday.IsChecked).ToString()
                                + ";" + Convert.ToInt32(chkSaturday.IsChecked).ToString();
            GVar.ConfigDB.SetValue("요일별휴일지정", holidaytype);
            // The bool? is stored with ToString, so a checked box is saved as "True", which
            // Convert.ToBoolean reads back on load.
            GVar.ConfigDB.SetValue("국/공휴일휴일지정", chkUseHolidaySetting.IsChecked.ToString());
            GVar.ConfigDB.SetValue("반납일계산방식", cmbCheckHoliday.SelectedIndex.ToString());
            GVar.ConfigDB.SetValue("휴일설정사용", chkHolidayLatefee.IsChecked.ToString());
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        #endregion

        private void chkHolidayLatefee_Click(object sender, RoutedEventArgs e)
        {
            // Only an explicit false disables the combo box; a null IsChecked falls to the else
            // branch and enables it.
            if (chkHolidayLatefee.IsChecked == false)
            {
                cmbCheckHoliday.IsEnabled = false;
            }
            else
            {
                cmbCheckHoliday.IsEnabled = true;
            }

        }
    }
}
