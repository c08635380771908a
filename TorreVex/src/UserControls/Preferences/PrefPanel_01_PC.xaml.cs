/*
 * Shows general program preferences: six check boxes kept in the application Settings, and a chain
 * of eight combo boxes that pick start screens, stored as one semicolon-joined string in the
 * config manager. LoadSettings fills the controls and copies each check box's loaded value into
 * its Tag. IsChanged and Save compare the current state against those Tags, so LoadSettings must
 * run before either, or the (bool) casts fail on empty Tags. The start-screen list is instead
 * compared with the config value read fresh each time, and IsValid rejects duplicate start
 * screens.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace TorreVex.UserControls.Preferences
{
	/// <summary>
	/// Interaction logic for PrefPanel_01_PC.xaml
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public partial class PrefPanel_01_PC : UserControl, BaseClasses.IPreferences
	{
		/// <summary>
		/// Holds the start-screen list under its key, and "RentManageUC" is the default returned
		/// when the key is absent.
		/// </summary>
		private MjLib.IConfigManager	m_configFile;
		/// <summary>
		/// The array order is the screen order; validation, the joined value and the enable-next
		/// handler all rely on it.
		/// </summary>
		private ComboBox[]			cmbAppStartWins;

		// 생성자
		public PrefPanel_01_PC(MjLib.IConfigManager _configFile)
		{
			InitializeComponent();

			m_configFile = _configFile;
			// Built after InitializeComponent because the named combo boxes exist only from then
			// on.
			cmbAppStartWins = new ComboBox[] { cmbAppStartWin1, cmbAppStartWin2, cmbAppStartWin3, cmbAppStartWin4, cmbAppStartWin5, cmbAppStartWin6, cmbAppStartWin7, cmbAppStartWin8 };

			// 관리자도구에서 접근 가능.
			if (GVar.Db.DbUser == "adminuser1" || GVar.Db.DbUser == "adminuser2" || GVar.Db.DbUser == "adminuser3" || GVar.Db.DbUser == "adminuser4" || GVar.Db.DbUser == "devuser1")
			{
				// 프로그램 다중 실행 지원
				chkMultiInstances.Visibility = Visibility.Visible;
			}
			else
			{
				// 프로그램 다중 실행 지원 미지원
				chkMultiInstances.Visibility = Visibility.Collapsed;
			}
		}


		// 유효성검사
		public bool IsValid()
		{
			// Each pair is checked once, since j starts after n, and index 0 is the blank item, so
			// unselected boxes never count as duplicates; e.g. boxes 2 and 5 both at index 3 stop
			// here.
			for (int n = 0; n < cmbAppStartWins.Length; n++)
			{
				if (cmbAppStartWins[n].SelectedIndex > 0)
				{
					for (int j = (n + 1); j < cmbAppStartWins.Length; j++)
					{
						if (cmbAppStartWins[n].SelectedIndex == cmbAppStartWins[j].SelectedIndex)
						{
							// The message is filled with the display text of the first box in the
							// duplicated pair.
							MjLib.MsgBox.ShowInformation(string.Format(global::TorreVex.Properties.Resources.Str06337, cmbAppStartWins[n].Text), "");
							return false;
						}
					}
				}
			}

			return true;
		}

		// 변경 여부 체크
		public bool IsChanged()
		{
			// Tag holds the value captured by LoadSettings, and IsChecked is a nullable bool, so
			// the comparison is lifted.
			if ((bool)this.chkAppIntroSkip.Tag != this.chkAppIntroSkip.IsChecked)
			{
				return true;
			}
			if ((bool)this.chkAutoLogin1.Tag != this.chkAutoLogin1.IsChecked)
			{
				return true;
			}
			if ((bool)this.chkQuickMenuSkip.Tag != this.chkQuickMenuSkip.IsChecked)
			{
				return true;
			}
			// The lists are compared as joined strings, so only reordering the same screens also
			// counts as a change.
			if (this.GetCmbAppStartWinsValue() != m_configFile.GetValue("프로그램시작화면", "RentManageUC"))
			{
				return true;
			}
			if ((bool)this.chkAppQuitSkip.Tag != this.chkAppQuitSkip.IsChecked)
			{
				return true;
			}
			if ((bool)this.chkMultiInstances.Tag != this.chkMultiInstances.IsChecked)
			{
				return true;
			}
			if ((bool)this.chkAutoLogin2.Tag != this.chkAutoLogin2.IsChecked)
			{
				return true;
			}

			return false;
		}

		// 규칙 적용
		public void Save()
		{
			//환경변수 저장
			if ((bool)chkAppIntroSkip.Tag != chkAppIntroSkip.IsChecked) TorreVex.Properties.Settings.Default.AppIntroSkip = chkAppIntroSkip.IsChecked.Value;
			// Each setting is written only when it differs from its loaded Tag value.
			if ((bool)chkAutoLogin1.Tag != chkAutoLogin1.IsChecked) TorreVex.Properties.Settings.Default.Login1Auto = chkAutoLogin1.IsChecked.Value;
			if ((bool)chkQuickMenuSkip.Tag != chkQuickMenuSkip.IsChecked) TorreVex.Properties.Settings.Default.QuickMenuSkip = chkQuickMenuSkip.IsChecked.Value;
			string strAppStartWins = this.GetCmbAppStartWinsValue();
			// Start screens go to the config manager rather than Settings; with nothing selected
			// an empty string is stored.
			if (strAppStartWins != m_configFile.GetValue("프로그램시작화면", "RentManageUC")) m_configFile.SetValue("프로그램시작화면", strAppStartWins);
			if ((bool)chkAppQuitSkip.Tag != chkAppQuitSkip.IsChecked) TorreVex.Properties.Settings.Default.AppQuitSkip = chkAppQuitSkip.IsChecked.Value;
			if ((bool)chkMultiInstances.Tag != chkMultiInstances.IsChecked) TorreVex.Properties.Settings.Default.IsAllowMultipleInstances = chkMultiInstances.IsChecked.Value;
			if ((bool)chkAutoLogin2.Tag != chkAutoLogin2.IsChecked) TorreVex.Properties.Settings.Default.Login2Auto = chkAutoLogin2.IsChecked.Value;

			// Persists the user settings every time Save runs, even when no value was assigned.
			TorreVex.Properties.Settings.Default.Save();
		}


		// 환경변수 불러오기
		public void LoadSettings()
		{
			// 프로그램 첫 시작시 인트로 생략 여부
			chkAppIntroSkip.IsChecked = TorreVex.Properties.Settings.Default.AppIntroSkip;
			// Snapshot used later by IsChanged and Save to detect edits.
			chkAppIntroSkip.Tag = chkAppIntroSkip.IsChecked;
			PrefPanelHelper.DisplayDefaultIndicator(chkAppIntroSkip, false);

			// 로그인 시 자동 로그인 여부
			chkAutoLogin1.IsChecked = TorreVex.Properties.Settings.Default.Login1Auto;
			chkAutoLogin1.Tag = chkAutoLogin1.IsChecked;
			PrefPanelHelper.DisplayDefaultIndicator(chkAutoLogin1, false);

			// 프로그램 시작시 퀵메뉴 생략 여부
			chkQuickMenuSkip.IsChecked = TorreVex.Properties.Settings.Default.QuickMenuSkip;
			chkQuickMenuSkip.Tag = chkQuickMenuSkip.IsChecked;
			PrefPanelHelper.DisplayDefaultIndicator(chkQuickMenuSkip, false);

			// 프로그램 종료 시 "프로그램을 종료하시겠습니까?" 생략 여부
			chkAppQuitSkip.IsChecked = TorreVex.Properties.Settings.Default.AppQuitSkip;
			chkAppQuitSkip.Tag = chkAppQuitSkip.IsChecked;
			PrefPanelHelper.DisplayDefaultIndicator(chkAppQuitSkip, false);

			// 프로그램 다중 실행 지원
			chkMultiInstances.IsChecked = TorreVex.Properties.Settings.Default.IsAllowMultipleInstances;
			chkMultiInstances.Tag = chkMultiInstances.IsChecked;
			PrefPanelHelper.DisplayDefaultIndicator(chkMultiInstances, false);

			// 로그인2 시 자동 로그인 여부
			chkAutoLogin2.IsChecked = TorreVex.Properties.Settings.Default.Login2Auto;
			chkAutoLogin2.Tag = chkAutoLogin2.IsChecked;
			PrefPanelHelper.DisplayDefaultIndicator(chkAutoLogin2, false);

			// 프로그램 시작화면
			SetAppStartWin();
			// E.g. "RentManageUC;ReservationReportUC" selects those screens in boxes 1 and 2 and
			// leaves the rest as they are.
			string[] astrValues = m_configFile.GetValue("프로그램시작화면", "RentManageUC").Split(';');
			for (int n = 0; n < cmbAppStartWins.Length; n++)
			{
				// Stops when fewer names are stored than there are boxes; names beyond the eighth
				// are never read.
				if (astrValues.Length - 1 < n) break;
				cmbAppStartWins[n].SelectedValue = astrValues[n];
			}
		}

		// 프로그램 시작화면 항목 설정
		private void SetAppStartWin()
		{
			for (int n = 0; n < cmbAppStartWins.Length; n++)
			{
				// Each box gets its own new items because a ComboBoxItem element can sit in only
				// one parent.
				List<ComboBoxItem> items = new List<ComboBoxItem>();
				// The first item, at index 0, stands for no selection; every SelectedIndex > 0
				// test treats it that way.
				items.Add(new ComboBoxItem() { Tag = "", Content = global::TorreVex.Properties.Resources.Str00039 });
				items.Add(new ComboBoxItem() { Tag = "RentManageUC", Content = "대여/반납관리" });
				items.Add(new ComboBoxItem() { Tag = "NoReturnProductReportUC", Content = "미반납 상품 현황" });
				items.Add(new ComboBoxItem() { Tag = "ReservationReportUC", Content = "예약 현황" });
				items.Add(new ComboBoxItem() { Tag = "ExtendsReportUC", Content = "연장 현황" });
				items.Add(new ComboBoxItem() { Tag = "RentDetailReportUC", Content = "대여 상세 현황" });
				items.Add(new ComboBoxItem() { Tag = "RentTotalReportUC", Content = "대여 집계 현황" });
				items.Add(new ComboBoxItem() { Tag = "ReceiveReportUC", Content = "미수금 현황" });
				items.Add(new ComboBoxItem() { Tag = "RecvPayManageUC", Content = "입금 현황" });

				cmbAppStartWins[n].ItemsSource = items;
			}
		}

		// 인트로 화면 링크 처리
		private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
		{
			// Opens the link's URI through the shell's default handler, and Handled stops further
			// navigation handling.
			System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
			e.Handled = true;
		}

		// 프로그램 시작화면 설정 콤보박스에서 선택된 값을 반환
		private string GetCmbAppStartWinsValue()
		{
			// Blank boxes leave no gap: boxes 1 and 3 set with box 2 blank give "A;C", which
			// reloads into boxes 1 and 2.
			string strRet = string.Empty;
			for (int n = 0; n < cmbAppStartWins.Length; n++)
			{
				if (cmbAppStartWins[n].SelectedIndex > 0)
				{
					if (strRet != string.Empty) strRet += ";";
					strRet += cmbAppStartWins[n].SelectedValue.ToString();
				}
			}
			return strRet;
		}

		//==============================================================================
		// 프로그램 시작화면 설정 시 항목이 선택되면 다음항목을 Enable 처리
		//==============================================================================
		private void cmbAppStartWin1_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// One handler serves every box, so the sender's position decides which box follows.
			int nIndex = Array.IndexOf(cmbAppStartWins, sender);
			// The last box has no successor, and a sender outside the array is ignored.
			if (nIndex < 0 || nIndex >= (cmbAppStartWins.Length - 1)) return;

			// Only enables the next box; setting a box back to blank leaves the next one enabled.
			if (cmbAppStartWins[nIndex].SelectedIndex > 0)
			{
				cmbAppStartWins[nIndex + 1].IsEnabled = true;
			}
		}
	}
}
