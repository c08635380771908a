/*
 * Lets the user register or remove add-on features by number and stores each one's state in the
 * config database. The constructor collects the add-ons, and InitControls sorts them by whether
 * the config value under each KeyName equals its RegNum. Unregistered, non-custom add-ons go to
 * the new list, and registered ones go to the old list. Registering checks txtSecurityNum against
 * a number derived from txtPcNum and checks the entered number against RegNum. It then runs the
 * item's DbUpdate and writes RegNum under KeyName, while removing writes an empty string there.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MjLib;

namespace TorreVex
{
	public partial class AddonRegisterWindow : Window
	{
		/// <summary>
		/// Wrong device, register and remove numbers all add to this one counter, and the fifth
		/// failure closes the window.
		/// </summary>
		private int m_tryCount = 0;
		private List<AddonItem> m_addonItemsAll = new List<AddonItem>();
		private List<AddonItem> m_addonItemsNew = new List<AddonItem>();
		private List<AddonItem> m_addonItemsOld = new List<AddonItem>();

		public AddonRegisterWindow()
		{
			InitializeComponent();
			m_addonItemsAll.AddRange(GetAddonItems());
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// 공통 로딩
			if (!GMod.WindowLoadedCommon(this, null))
			{
				// If the common loading step reports failure, the window closes before
				// InitControls runs.
				this.Close();
				return;
			}

			// 컨트롤 초기화
			InitControls();
		}

		private bool InitControls()
		{
 			foreach (AddonItem li in m_addonItemsAll)
			{
				// An add-on counts as registered only when its stored value equals RegNum exactly,
				// so an empty or different value counts as unregistered. Unregistered custom
				// add-ons appear in neither list.
				if (GVar.ConfigDB.GetValue(li.KeyName, string.Empty) == li.RegNum)
				{
					// 락일 때(NO STAR)
					if (!li.IsRemoveable)
						li.Text += " (등록해제 불가)";
					m_addonItemsOld.Add(li);
				}
				else
				{
					// 첫 등록일 때
					if (!li.IsCustom)
						m_addonItemsNew.Add(li);
				}
			}
			lstAddonNew.ItemsSource = m_addonItemsNew;
			if (lstAddonNew.Items.Count > 0)
				lstAddonNew.SelectedIndex = 0;
			else
			{
				// When there is nothing to register, the register number box and save button are
				// disabled. The remove side below does the same.
				txtRegisterNum.IsEnabled = false;
				btnSave.IsEnabled = false;
			}
			lstAddonOld.ItemsSource = m_addonItemsOld;
			if (lstAddonOld.Items.Count > 0)
				lstAddonOld.SelectedIndex = 0;
			else
			{
				txtRemoveNum.IsEnabled = false;
				btnRemove.IsEnabled = false;
			}

			return true;
		}

		private void Window_ContentRendered(object sender, EventArgs e)
		{
			// 디스크 드라이브 시리얼 넘버
			string sDriveSN = MjLib.MyPC.GetDriveSerialNumber("");
			// A missing serial, or one shorter than six characters, is replaced by a random number
			// from 100000 to 999998, so the device number then differs each time the window opens.
			if (string.IsNullOrWhiteSpace(sDriveSN) || sDriveSN.Length < 6)
				sDriveSN = (new Random().Next(100000, 999999)).ToString();
			else
				sDriveSN = GetNumeric6Encoding(sDriveSN);

			txtPcNum.Text = sDriveSN;
		}

		/// <summary>
		/// The expected device number is the six-digit encoding of the MD5 hash text of the shown
		/// PC number, so it changes whenever txtPcNum does.
		/// </summary>
		private string GetMD5toNum(string sData)
		{
			string sResult = MjLib.Crypto.GetMD5Hash(sData);
			return GetNumeric6Encoding(sResult);
		}

		/// <summary>
		/// Writes each character's ASCII code in decimal, adds the digit string in six-digit chunks
		/// and keeps the last six digits of the sum. For example, "ABC123" gives "656667495051",
		/// then 656667 + 495051 = 1151718, and the result is "151718".
		/// </summary>
		private string GetNumeric6Encoding(string sData)
		{
			int len = sData.Length;
			string sResult = string.Empty;

			for (int i = 0; i < len; ++i)
			{
				byte[] bytes = System.Text.Encoding.ASCII.GetBytes(sData.Substring(i, 1));
				sResult += bytes[0];
			}

			int val = 0;
			for (int j = 0; j < sResult.Length; j = j + 6)
			{
				if (j + 6 > sResult.Length)
					val += int.Parse(sResult.Substring(j));
				else
					val += int.Parse(sResult.Substring(j, 6));
			}

			string tmp = val.ToString();
			return tmp.Substring(tmp.Length - 6);
		}

		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// 창 닫기 전
			GMod.WindowClosingCommon(this, null);
		}

		private void txtSecurityNum_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return)
			{
				txtSecurityNum.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
				e.Handled = true;
			}
		}

		private void txtRegisterNum_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return)
			{
				TorreVex.Modules.ControlsUtil.PerformClick(btnSave);
				e.Handled = true;
			}
		}

		private void txtRemoveNum_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return)
			{
				TorreVex.Modules.ControlsUtil.PerformClick(btnRemove);
				e.Handled = true;
			}
		}

		private void txtFindNew_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return)
			{
				TorreVex.Modules.ControlsUtil.PerformClick(btnFindNew);
				// Focus returns to the search box so the next search can be typed right after
				// Enter.
				txtFindNew.Focus();
				e.Handled = true;
			}
		}

		private void btnFindNew_Click(object sender, RoutedEventArgs e)
		{
			if (txtFindNew.Text == string.Empty)
			{
				foreach (AddonItem li in m_addonItemsNew)
					li.IsHidden = false;
			}
			else
			{
				// The match is case-sensitive. AddonItem raises no change notification, so the
				// Refresh below is what makes the list re-read IsHidden.
				foreach (AddonItem li in m_addonItemsNew)
					li.IsHidden = !li.Text.Contains(txtFindNew.Text);
			}
			lstAddonNew.Items.Refresh();
		}

		private void chkLimit_Click(object sender, RoutedEventArgs e)
		{
		}

		private void btnRemove_Click(object sender, RoutedEventArgs e)
		{
			#region 0. Item Selected valid
			if (lstAddonOld.SelectedItem == null)
			{
				MessageBox.Show("먼저 리스트에서 기능을 선택해 주세요.");
				return;
			}
			AddonItem li = (AddonItem)lstAddonOld.SelectedItem;
			if (!li.IsRemoveable)
			{
				MessageBox.Show("등록해제가 불가능한 기능입니다.");
				return;
			}
			if (GVar.ConfigDB.GetValue(li.KeyName, string.Empty) != li.RegNum)
			{
				MessageBox.Show("이미 등록해제 된 기능입니다.");
				return;
			}
			#endregion

			#region 1. 해제번호 입력 valid
			if (txtRemoveNum.Password == string.Empty)
			{
				MessageBox.Show("해제번호를 입력해주세요.");
				txtRemoveNum.Focus();
				return;
			}
			// The remove number is RegNum itself, and each wrong entry adds to the shared five-try
			// limit.
			if (txtRemoveNum.Password != li.RegNum)
			{
				MessageBox.Show("해제번호가 맞지 않습니다.");
				m_tryCount++;
				if (m_tryCount >= 5)
				{
					this.Close();
					return;
				}
				txtRemoveNum.Focus();
				return;
			}
			#endregion

			// Writing an empty string makes InitControls treat the add-on as unregistered next
			// time. Nothing done by DbUpdate is undone.
			GVar.ConfigDB.SetValue(li.KeyName, string.Empty);
			MessageBox.Show("추가기능 해제가 완료되었습니다.\n프로그램을 다시 시작해 주세요.");
			this.DialogResult = true;
		}

		private void btnSave_Click(object sender, RoutedEventArgs e)
		{
			#region 0. Item Selected valid
			if (lstAddonNew.SelectedItem == null)
			{
				MessageBox.Show("먼저 리스트에서 기능을 선택해 주세요.");
				return;
			}
			AddonItem li = (AddonItem)lstAddonNew.SelectedItem;
			if (GVar.ConfigDB.GetValue(li.KeyName, string.Empty) == li.RegNum)
			{
				MessageBox.Show("이미 등록 된 기능입니다.");
				return;
			}
			#endregion

			#region 1. 보안번호 입력 valid
			if (txtSecurityNum.Password == string.Empty)
			{
				MessageBox.Show("장치인증번호를 입력해주세요.");
				txtSecurityNum.Focus();
				return;
			}

			if (txtRegisterNum.Password == string.Empty)
			{
				MessageBox.Show("등록번호를 입력해주세요.");
				txtRegisterNum.Focus();
				return;
			}

			// The device number is checked before the register number, so a wrong device number is
			// reported first even when both are wrong.
			string sMd5mNum = GetMD5toNum(txtPcNum.Text);
			if (sMd5mNum == string.Empty)
			{
				MessageBox.Show("장치인증번호 암호화 오류가 발생했습니다.");
				return;
			}
			if (txtSecurityNum.Password != sMd5mNum)
			{
				MessageBox.Show("장치인증번호가 맞지 않습니다.");
				m_tryCount++;
				if (m_tryCount >= 5)
				{
					this.Close();
					return;
				}
				txtSecurityNum.Focus();
				return;
			}

			if (txtRegisterNum.Password != li.RegNum)
			{
				MessageBox.Show("등록번호가 맞지 않습니다.");
				m_tryCount++;
				if (m_tryCount >= 5)
				{
					Close();
					return;
				}
				txtRegisterNum.Focus();
				return;
			}
			#endregion

			// The DB change runs before the key is saved, and its result is ignored. A null
			// DbUpdate is skipped.
			li.DbUpdate?.Invoke();
			GVar.ConfigDB.SetValue(li.KeyName, li.RegNum);
			MessageBox.Show("추가기능 등록이 완료되었습니다.\n프로그램을 다시 시작해 주세요.");
			// Setting DialogResult closes a window shown with ShowDialog and tells the caller that
			// a change was made.
			this.DialogResult = true;
		}

		private bool DbUpdate_01()
		{
			return true;
		}

		private bool DbUpdate_AddonPeoplefish()
		{
			return true;
		}

		/// <summary>
		/// Prepares text for a single-quoted SQL literal by doubling backslashes and quotes, so
		/// it's\x becomes it''s\\x. Null and empty values come back unchanged.
		/// </summary>
		private static string EscapeSqlText(string value)
		{
			if (string.IsNullOrEmpty(value))
				return value;
			return value.Replace("\\", "\\\\").Replace("'", "''");
		}

		/// <summary>
		/// Returns 1 after updating an existing row, with counts above 1 capped at 1 and 0 passed
		/// through. It returns -1 when the insert fails and 2 after an insert. view_auth_able is
		/// always 1, and group grants are added only on insert.
		/// </summary>
		private int UpdateAuthorityItem(string _authItemCode, string _authName, int _category, bool _inputEnabled = false, bool _editEnabled = false, bool _deleteEnabled = false, bool _usePda = false, bool _useAndroid = false, string _remarks = "", string _expressionExistUsers = "")
		{
			string sQuery;
			string sSafeItemCode = EscapeSqlText(_authItemCode);

			// The code used in the existence check and the WHERE clause goes through EscapeSqlText
			// here, and the other values go through the Db append helpers.
			if (GVar.Db.IsExistRow("authority_item", string.Format("code='{0}'", sSafeItemCode)))
			{
				// update
				System.Text.StringBuilder sbUpdate = new System.Text.StringBuilder();
				sQuery = "UPDATE authority_item SET ";
				GVar.Db.UpdateAppendA(sbUpdate, "name", _authName);
				GVar.Db.UpdateAppendN(sbUpdate, "auth_cate_code", _category);
				GVar.Db.UpdateAppendN(sbUpdate, "view_auth_able", 1);
				GVar.Db.UpdateAppendN(sbUpdate, "input_auth_able", _inputEnabled ? 1 : 0);
				GVar.Db.UpdateAppendN(sbUpdate, "edit_auth_able", _editEnabled ? 1 : 0);
				GVar.Db.UpdateAppendN(sbUpdate, "del_auth_able", _deleteEnabled ? 1 : 0);
				GVar.Db.UpdateAppendN(sbUpdate, "use_pda", _usePda ? 1 : 0);
				GVar.Db.UpdateAppendN(sbUpdate, "use_android", _useAndroid ? 1 : 0);
				GVar.Db.UpdateAppendA(sbUpdate, "remarks", _remarks);
				sbUpdate.AppendFormat(" WHERE code = '{0}'", sSafeItemCode);

				sQuery += sbUpdate.ToString();

				int iUpdate = GVar.Db.ExecuteNonQuery(sQuery);
				if (iUpdate <= 1)
					return iUpdate;
				else
					return 1;
			}
			else
			{
				// insert
				System.Text.StringBuilder sbInsert = new System.Text.StringBuilder();
				sQuery = "INSERT INTO authority_item (code, name, auth_cate_code, view_auth_able, input_auth_able, edit_auth_able, del_auth_able, use_pda, use_android, remarks, data_created) VALUES (";
				GVar.Db.InsertAppendA(sbInsert, _authItemCode);
				GVar.Db.InsertAppendA(sbInsert, _authName);
				GVar.Db.InsertAppendN(sbInsert, _category);
				GVar.Db.InsertAppendN(sbInsert, 1);
				GVar.Db.InsertAppendN(sbInsert, _inputEnabled ? 1 : 0);
				GVar.Db.InsertAppendN(sbInsert, _editEnabled ? 1 : 0);
				GVar.Db.InsertAppendN(sbInsert, _deleteEnabled ? 1 : 0);
				GVar.Db.InsertAppendN(sbInsert, _usePda ? 1 : 0);
				GVar.Db.InsertAppendN(sbInsert, _useAndroid ? 1 : 0);
				GVar.Db.InsertAppendA(sbInsert, _remarks);
				GVar.Db.InsertAppendN(sbInsert, "NOW()");
				sbInsert.Append(")");

				sQuery += sbInsert.ToString();

				if (GVar.Db.ExecuteNonQuery(sQuery) <= 0)
					return -1;

				// ALL_USERS grants the new item to every group already in authority_set, with view
				// allowed and the other rights taken from the flags. Any other non-empty text
				// becomes the WHERE condition that picks the groups, and an empty one adds no
				// grants.
				if (_expressionExistUsers == "ALL_USERS")
				{
					sbInsert.Clear();
					sbInsert.Append("INSERT INTO `authority_set` (auth_group_code, auth_item_code, view_auth_allow, input_auth_allow, edit_auth_allow, del_auth_allow, data_created)");
					sbInsert.AppendFormat("SELECT DISTINCT auth_group_code, '{0}'", sSafeItemCode);
					sbInsert.Append(", 1");
					sbInsert.AppendFormat(", {0}", _inputEnabled ? 1 : 0);
					sbInsert.AppendFormat(", {0}", _editEnabled ? 1 : 0);
					sbInsert.AppendFormat(", {0}", _deleteEnabled ? 1 : 0);
					sbInsert.Append(", NOW()");
					sbInsert.Append(" FROM authority_set");
					GVar.Db.ExecuteNonQuery(sbInsert.ToString());
				}
				else if (_expressionExistUsers != string.Empty)
				{
					sbInsert.Clear();
					sbInsert.Append("INSERT INTO `authority_set` (auth_group_code, auth_item_code, view_auth_allow, input_auth_allow, edit_auth_allow, del_auth_allow, data_created)");
					sbInsert.AppendFormat("SELECT auth_group_code, '{0}'", sSafeItemCode);
					sbInsert.Append(", 1");
					sbInsert.AppendFormat(", {0}", _inputEnabled ? 1 : 0);
					sbInsert.AppendFormat(", {0}", _editEnabled ? 1 : 0);
					sbInsert.AppendFormat(", {0}", _deleteEnabled ? 1 : 0);
					sbInsert.Append(", NOW()");
					sbInsert.Append(" FROM authority_set");
					sbInsert.AppendFormat(" WHERE {0}", _expressionExistUsers);
					GVar.Db.ExecuteNonQuery(sbInsert.ToString());
				}

				// The grant inserts' results are not checked, so 2 is returned even when they add
				// no rows.
				return 2;
			}
		}
	}
}
