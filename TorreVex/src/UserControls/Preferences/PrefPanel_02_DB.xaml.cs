/*
 * Edits how many decimal places quantities, prices, amounts and weights use, with each combo box's
 * index equal to the digit count. IsChanged and Save compare the combo boxes with the cached
 * counts on the Options object. Save writes each changed count by key and updates the cached
 * property only when the write reports success. The static m_iQtyPoint exposes the live quantity
 * choice to other code while the panel is open.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using TorreVex.DbObject;

namespace TorreVex.UserControls.Preferences
{
	/// <summary>
	/// Interaction logic for PrefPanel_02_DB.xaml
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public partial class PrefPanel_02_DB : UserControl, BaseClasses.IPreferences
	{
		/// <summary>
		/// Read and written by key name, and also exposes cached counts as Opt* properties.
		/// </summary>
		private Options m_configDB;
		/// <summary>
		/// Static, so it is shared by all instances; it is set on load and again on each user
		/// change of the quantity box.
		/// </summary>
		public static int m_iQtyPoint;

		// 생성자
		public PrefPanel_02_DB(Options _configDB)
		{
			InitializeComponent();

			m_configDB = _configDB;
		}


		// 유효성검사
		public bool IsValid()
		{
			// -1 means no selection; the boxes are checked in order and only the first empty one
			// is reported.
			if (this.cmbQty.SelectedIndex == -1)
			{
                System.Windows.MessageBox.Show(global::TorreVex.Properties.Resources.Str06336);
				return false;
			}
			else if (this.cmbPrice.SelectedIndex == -1)
			{
                System.Windows.MessageBox.Show(global::TorreVex.Properties.Resources.Str06347);
				return false;
			}
			else if (this.cmbAmt.SelectedIndex == -1)
			{
                System.Windows.MessageBox.Show(global::TorreVex.Properties.Resources.Str06349);
				return false;
			}
			else if (this.cmbWgt.SelectedIndex == -1)
			{
                System.Windows.MessageBox.Show(global::TorreVex.Properties.Resources.Str13024);
				return false;
			}

			return true;
		}


		// 변경 여부 체크
		public bool IsChanged()
		{
			// The index is compared directly with the stored count, so the item order must match
			// the digit counts.
			if (this.cmbQty.SelectedIndex != m_configDB.OptQtyDecNum) return true;
			if (this.cmbPrice.SelectedIndex != m_configDB.OptPriceDecNum) return true;
			if (this.cmbAmt.SelectedIndex != m_configDB.OptAmtDecNum) return true;
			if (this.cmbWgt.SelectedIndex != m_configDB.OptWgtDecNum) return true;

			return false;
		}


		// 규칙 적용
		public void Save()
		{
			if (this.cmbQty.SelectedIndex != m_configDB.OptQtyDecNum)
			{
				// If the write fails, the cached count stays old and IsChanged keeps reporting a
				// change; afterwards the "ON" quantity count is capped, e.g. quantity 2 with ON at
				// 3 sets ON to 2, and a missing ON value reads as 0.
				if (m_configDB.SetValue("수량소수점수", cmbQty.SelectedIndex.ToString()))
					m_configDB.OptQtyDecNum = this.cmbQty.SelectedIndex;

				// 계산서에서 표시하는 수량소수점을 넘지 않도록
				if (this.cmbQty.SelectedIndex < Convert.ToInt32(m_configDB.GetValue("ON수량소수점수", "0")))
					m_configDB.SetValue("ON수량소수점수", cmbQty.SelectedIndex.ToString());
			}
			if (this.cmbPrice.SelectedIndex != m_configDB.OptPriceDecNum)
			{
				if (m_configDB.SetValue("단가소수점수", cmbPrice.SelectedIndex.ToString())) m_configDB.OptPriceDecNum = this.cmbPrice.SelectedIndex;
			}
			if (this.cmbAmt.SelectedIndex != m_configDB.OptAmtDecNum)
			{
				if (m_configDB.SetValue("금액소수점수", cmbAmt.SelectedIndex.ToString())) m_configDB.OptAmtDecNum = this.cmbAmt.SelectedIndex;
			}
			if (this.cmbWgt.SelectedIndex != m_configDB.OptWgtDecNum)
			{
				if (m_configDB.SetValue("무게소수점수", cmbWgt.SelectedIndex.ToString())) m_configDB.OptWgtDecNum = this.cmbWgt.SelectedIndex;
			}
		}


		// 환경변수 불러오기
		public void LoadSettings()
		{
			// The handler sees no removed items on a first selection, so m_iQtyPoint is set
			// explicitly below.
			this.cmbQty.SelectedIndex = m_configDB.OptQtyDecNum;
			PrefPanelHelper.DisplayDefaultIndicator(cmbQty, 0);

			this.cmbPrice.SelectedIndex = m_configDB.OptPriceDecNum;
			PrefPanelHelper.DisplayDefaultIndicator(cmbPrice, 0);

			this.cmbAmt.SelectedIndex = m_configDB.OptAmtDecNum;
			PrefPanelHelper.DisplayDefaultIndicator(cmbAmt, 0);

			this.cmbWgt.SelectedIndex = m_configDB.OptWgtDecNum;
			PrefPanelHelper.DisplayDefaultIndicator(cmbWgt, 2);

			// Resets the shared value to the stored count, dropping any unsaved choice from
			// before.
			m_iQtyPoint = m_configDB.OptQtyDecNum;
		}

		// 소수 포인트 저장을 위한 임시 변수 생성
		private void cmbQty_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Ignores selections that replace nothing, so only real user changes update the shared
			// value.
			if (e.RemovedItems.Count == 0) return;
			m_iQtyPoint = this.cmbQty.SelectedIndex;
		}
	}
}
