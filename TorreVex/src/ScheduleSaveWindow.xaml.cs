/*
 * Edits one scheduler appointment in a modal WPF dialog, adding or updating it in the schedules
 * table, deleting it, or copying it to other dates. The caller sets m_apt, m_SelectedDate and the
 * view type before showing the window; Window_Loaded fills the form, and SetInformation loads an
 * existing appointment's custom fields. Each loaded value is also kept in the control's Tag so
 * that IsChanged can compare against it when closing. On save, SyncAppointment copies the form
 * back into m_apt, DbInsert or DbUpdate hands it to SchedulesTable, and setting DialogResult
 * closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.XtraScheduler;
using MjLib;
using MjWpfControls;
using MjWpfForms;
using TorreVex.Common.Util;
using TorreVex.DbObject;
using TorreVex.Modules;
using TorreVex.Properties;
using System.Data;


namespace TorreVex
{
	/// <summary>
	/// ScheduleSaveWindow.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class ScheduleSaveWindow : Window
	{
		#region 멤버 변수
		private SchedulesTable m_dbObject;
		private IConfigManager m_cfgForm;
		private SaveMode m_saveMode;
		/// <summary>
		/// Holds the five cycle radio buttons in the order none, week, month, year, period,
		/// matching the cycle values 0 to 4 that SyncAppointment writes.
		/// </summary>
		private RadioButton[] m_RadioCycleArr = null;
		/// <summary>
		/// Set by the caller; in Day view a new appointment takes its time from m_SelectedDate
		/// instead of the current clock.
		/// </summary>
		public DevExpress.XtraScheduler.SchedulerViewType m_SchedulerViewType;
		/// <summary>
		/// Row key of the schedule being edited, read from the appointment's "nidx" field in
		/// SetInformation; it stays 0 for a new appointment, so the copy button does nothing and
		/// the start_date lookups find no row.
		/// </summary>
		private int nidx;
        #endregion

        #region 멤버 속성
        /// <summary>
        /// Appointment supplied by the caller; SyncAppointment overwrites its fields before every
        /// insert or update, and delete reads its "nidx" field.
        /// </summary>
        public DevExpress.XtraScheduler.Appointment m_apt { get; set; }
		/// <summary>
		/// Date the dialog opened for; shown in the title and used as the appointment's start, and
		/// replaced by the appointment's own start when SetInformation runs.
		/// </summary>
		public DateTime m_SelectedDate { get; set; }
		#endregion

		#region 생성자
		public ScheduleSaveWindow(SaveMode _savemode)
		{
			InitializeComponent();

			m_saveMode = _savemode;
			m_RadioCycleArr = new RadioButton[] { radioNone, radioEachWeek, radioEachMonth, radioEachYear, radioPeriod };
			m_dbObject = new SchedulesTable(GVar.Db);

			// Per-window user settings, used by the common load and close helpers and to remember
			// the charge combo selection between openings.
			m_cfgForm = GMod.GetUserConfig(GetType().Name, 1);

			// Copying needs an existing row, so the copy button and the copy date panel appear
			// only in EDIT mode.
			if (_savemode != SaveMode.EDIT)
			{
                btnCopy.Visibility = Visibility.Hidden;
                DockPanelCopyTerm.Visibility = Visibility.Hidden;
			}
		}
		#endregion

		#region 폼 이벤트

		#region Window_Loaded
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// If the shared load routine rejects the window, it closes before any field is filled.
			if (GMod.WindowLoadedCommon(this, m_cfgForm) == false)
			{
				Close();
				return;
			}

			FillComboBoxUtil.Fill(cmbType, SchedulesTable.GetFillComboBoxDataType(), FillComboBoxUtil.TopItemType.MANUAL);

			switch (m_saveMode)
			{
				case SaveMode.ADDNEW:
					// The hour, minute and time checkbox also store their starting values in Tag,
					// which IsChanged compares against later.
					Title = Title + Properties.Resources.Str04012 + " " + m_SelectedDate.ToString("yyyy-MM-dd");
					txtHour.Tag = txtHour.Text = DateTime.Now.Hour.ToString();
					txtMinute.Tag = txtMinute.Text = DateTime.Now.Minute.ToString();
					chkTime.Tag = chkTime.IsChecked = true;

					// 일간뷰 일때는 시간을 space가 클릭된 시간으로 셋팅한다.
					if (m_SchedulerViewType == DevExpress.XtraScheduler.SchedulerViewType.Day)
					{
						txtHour.Tag = txtHour.Text = m_SelectedDate.ToString("HH");
						txtMinute.Tag = txtMinute.Text = m_SelectedDate.ToString("mm");
					}
					else
					{
						txtHour.Tag = txtHour.Text = DateTime.Now.ToString("HH");
						txtMinute.Tag = txtMinute.Text = DateTime.Now.ToString("mm");
					}

					break;

				case SaveMode.EDIT:
					Title = Title + Properties.Resources.Str04013 + " " + m_SelectedDate.ToString("yyyy-MM-dd");
					// Edit mode starts at 00:00; SetInformation below replaces this when the
					// appointment has a start_time.
					txtHour.Text = "00";
					txtMinute.Text = "00";
					btnDel.IsEnabled = true;
					break;
			}

			radioNone.IsChecked = true;

            var r = new List<KeyValuePair<int, string>>();
            r.Add(new KeyValuePair<int, string>(0, Properties.Resources.Str04728));

            // The charge combo gets a single entry with key 0, and index 0 is the default when no
            // setting is stored.
            cmbCharge.ItemsSource = r;

            // Restores the index saved by Window_Closing under the same config key and stores it
            // in Tag as the baseline for IsChanged.
            cmbCharge.Tag = cmbCharge.SelectedIndex = int.Parse(m_cfgForm.GetValue("스케줄_유저구분", "0"));

			// Existing data is loaded only when the appointment carries a "cycle" custom field.
			if (m_apt != null && m_apt.CustomFields["cycle"] != null)
			{
				// 기존에 입력되어 있던 데이타 보여주기
				SetInformation(m_apt);
			}
		}
		#endregion

		#region Window_Closing
		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// A successful save or delete sets DialogResult to true, so the unsaved-changes prompt
			// appears only when the dialog is closed another way and IsChanged finds edits.
			if (DialogResult != true && IsChanged() == true)
			{
				if (MsgBox.ShowYesNo(this, Properties.Resources.MSG_NOT_SAVED_CLOSE, Properties.Resources.Str04011, false) == MessageBoxResult.No)
				{
					// Answering No cancels the close, leaves the form open, and skips saving the
					// settings.
					e.Cancel = true;
					return;
				}
			}

            m_cfgForm.SetValue("스케줄_유저구분", cmbCharge.SelectedIndex.ToString());
			GMod.WindowClosingCommon(this, m_cfgForm);
		}
		#endregion

		#region IsChanged
		/// <summary>
		/// Compares each control against the value stored in its Tag at load time; the subject and
		/// body use the text boxes' own IsModified flag instead. It runs only in EDIT mode, so a
		/// new appointment never triggers the close prompt.
		/// </summary>
		private bool IsChanged()
		{
			if (m_saveMode != SaveMode.EDIT) return false;

			if (txtSubject.IsModified) return true;
			if (cmbType.Tag.ToString() != cmbType.Text) return true;
			if ((int)cmbCharge.Tag != cmbCharge.SelectedIndex) return true;
			if (chkTime.IsChecked != bool.Parse(chkTime.Tag.ToString())) return true;
			if (txtHour.Tag.ToString() != txtHour.Text) return true;
			if (txtMinute.Tag.ToString() != txtMinute.Text) return true;
			if (radioNone.IsChecked != bool.Parse(radioNone.Tag.ToString())) return true;
			if (radioEachWeek.IsChecked != bool.Parse(radioEachWeek.Tag.ToString())) return true;
			if (radioEachMonth.IsChecked != bool.Parse(radioEachMonth.Tag.ToString())) return true;
			if (radioEachYear.IsChecked != bool.Parse(radioEachYear.Tag.ToString())) return true;
			if (radioPeriod.IsChecked != bool.Parse(radioPeriod.Tag.ToString())) return true;
			if (txtBody.IsModified) return true;
			if (chkHidden.IsChecked != bool.Parse(chkHidden.Tag.ToString())) return true;
			if (txtPeriod.Tag.ToString() != txtPeriod.Text) return true;

			return false;
		}
		#endregion

		#region Window_PreviewKeyDown
		/// <summary>
		/// F2 saves and F4 deletes through the buttons' click handlers, so the checks in those
		/// handlers still run; a key pressed with a modifier is not handled here.
		/// </summary>
		private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			switch (e.Key)
			{
				case Key.F2:
					{
						if (e.KeyboardDevice.Modifiers != ModifierKeys.None) break;
						ControlsUtil.PerformClick(btnSave);
						e.Handled = true;
					}
					break;

				case Key.F4:
					{
						if (e.KeyboardDevice.Modifiers != ModifierKeys.None) break;
						ControlsUtil.PerformClick(btnDel);
						e.Handled = true;
					}
					break;
			}
		}
		#endregion

        #region Window_ContentRendered
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // Permission is checked against the schedule management screen's type name, and the
            // dialog closes at once if input rights are missing.
            Type Ctype = Type.GetType("TorreVex.ScheduleManageUC");
            if (GVar.Auth.CheckAuth(Ctype.Name, AuthorityType.INPUT, false, true, true) == false)
            {
                Close();
                return;
            }
        }
        #endregion

        #endregion

        #region 버튼 클릭 이벤트

        #region 닫기 버튼 클릭
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {

        }
        #endregion

        #region 저장 버튼 클릭
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Focus is moved onto the save button before the fields are read, which also happens
            // when the click comes from the F2 shortcut.
            if (btnSave.IsFocused == false)
            {
                btnSave.Focus();
            }

			// The subject and body must both be non-empty; otherwise a warning is shown and
			// nothing is written.
			if (txtSubject.Text == string.Empty)
			{
                MsgBox.ShowExclamation(Properties.Resources.Str04754, Properties.Resources.Str04755);
				return;
			}

			if (txtBody.Text == string.Empty)
			{
                MsgBox.ShowExclamation(Properties.Resources.Str04757, Properties.Resources.Str04755);
				return;
			}

            // Empty or non-numeric text is rejected. Zero is accepted and negative periods are
            // rejected.
            int period;
            if (int.TryParse(txtPeriod.Text.ToString(), out period) == false || period < 0)
            {
                MsgBox.ShowExclamation("(-) 개월주기값은 입력이 불가합니다.", Properties.Resources.Str04755);
                return;
            }

            bool bSuccess = false;

			// Only ADDNEW and EDIT write to the database; any other mode leaves bSuccess false and
			// reports a save failure.
			switch (m_saveMode)
			{
				case SaveMode.ADDNEW: bSuccess = DbInsert(); break;
				case SaveMode.EDIT: bSuccess = DbUpdate(); break;
			}
            
			if (bSuccess == true)
			{
                FloatMsg.Show(Properties.Resources.MSG_SAVE_SUCC);
			}
			else
			{
				MessageBox.Show(Properties.Resources.MSG_SAVE_FAIL);
				return;
			}

			// Setting DialogResult on a modal window closes it and tells the caller the data
			// changed.
			DialogResult = true;
		}
		#endregion

		#region DbInsert()
		private bool DbInsert()
		{
			SyncAppointment();

            // ocode stays 0 unless the charge combo is at index 1, in which case the logged-in
            // user's code is passed.
            int ocode = 0;
            int cycleYn = 1;
            
            // 담당자 선택 유지
            if (cmbCharge.SelectedIndex == 1)
            {
                ocode = GVar.LoginUser.UserCode;
            }

            if (chkTime.IsChecked == true)
            {
                m_apt.End = m_apt.Start.AddHours(int.Parse(txtHour.Text));
                m_apt.End = m_apt.Start.AddMinutes(int.Parse(txtMinute.Text));

                // With the time checkbox set, the hour and minute text is added to the start that
                // SyncAppointment took from m_SelectedDate; for example, hour 14 and minute 30
                // move a midnight start to 14:30. int.Parse throws if either box holds anything
                // other than a whole number.
                m_apt.Start = m_apt.Start.AddHours(int.Parse(txtHour.Text));
                m_apt.Start = m_apt.Start.AddMinutes(int.Parse(txtMinute.Text));
            }

			if (m_dbObject.DBInsert(m_apt, cycleYn, ocode) == false)
			{
				return false;
			}

			return true;
		}
		#endregion

		/// <summary>
		/// Copies every form field into m_apt and its custom fields. Both DbInsert and DbUpdate
		/// call it first, so the appointment always reflects the current form when it is written.
		/// </summary>
		private void SyncAppointment()
		{
			m_apt.AllDay = true;
			m_apt.Start = m_SelectedDate;
			m_apt.Subject = txtSubject.Text;
			m_apt.Description = txtBody.Text;
            
            // start_time is stored as "hour:minute" text, or as an empty string when no time is
            // set.
            if (chkTime.IsChecked == true)
            {
                m_apt.CustomFields["start_time"] = txtHour.Text + ":" + txtMinute.Text;
            }
            else
            {
                m_apt.CustomFields["start_time"] = string.Empty;
            }

            m_apt.CustomFields["schedule_type"] = cmbType.Text;
            
            m_apt.CustomFields["period"] = txtPeriod.Text;

            // Cycle codes are 0 none, 1 week, 2 month, 3 year and 4 period. If no radio button is
            // checked, the previous value stays in place.
            if (radioNone.IsChecked == true) m_apt.CustomFields["cycle"] = 0;
            else if (radioEachWeek.IsChecked == true) m_apt.CustomFields["cycle"] = 1;
            else if (radioEachMonth.IsChecked == true) m_apt.CustomFields["cycle"] = 2;
            else if (radioEachYear.IsChecked == true) m_apt.CustomFields["cycle"] = 3;
            else if (radioPeriod.IsChecked == true) m_apt.CustomFields["cycle"] = 4;
        
            // Refreshes the period panel so its visibility matches the radio that was just read.
            SetRadioEvent();

            // 유저구분에서 자신 선택 시 셋팅
            if (cmbCharge.SelectedIndex == 1)
            {
                m_apt.CustomFields["charge_code"] = GVar.LoginUser.UserCode;     
            }
         
            // 되풀이 주기값이 1이상이면 기존 start_date 값을 변경 시킨다.
			if (GMod.ConvertToInt(((m_apt.CustomFields["cycle"])).ToString()) > 0)
			{
                DataRow dr = GVar.Db.GetDataRow("SELECT start_date FROM schedules WHERE nidx = " + nidx.ToString());
                if (dr != null && dr.Table.Rows.Count > 0)
                    m_apt.CustomFields["start_date"] = dr["start_date"].ToString();
			}

			// The Value of IsChecked is read directly, so the checkbox is assumed to be two-state.
			m_apt.CustomFields["hidden"] = chkHidden.IsChecked.Value;			
		}

		#region DbUpdate
		private bool DbUpdate()
		{
			SyncAppointment();

            int ocode = 0;
            // The update passes 0 where the insert passes 1; the same charge rule as in DbInsert
            // sets ocode, but no time shift is applied here.
            int cycleYn = 0;
            
            if (cmbCharge.SelectedIndex == 1)
            {
                ocode = GVar.LoginUser.UserCode;
            }

            if (m_dbObject.DBUpdate(m_apt, cycleYn, ocode) == false)
			{
				return false;
			}

			return true;
		}
		#endregion

		#region SetInformation
		/// <summary>
		/// Fills the form from an appointment and marks each loaded value in Tag as the baseline
		/// for IsChanged. It also sets nidx, which the copy and the start_date lookups depend on. A
		/// null appointment leaves the form unchanged.
		/// </summary>
		public bool SetInformation(Appointment _apt)
		{
			bool bSuccess = false;
			if (_apt == null)
				return bSuccess;

			// ** Form
			txtSubject.Text = _apt.Subject;
			txtBody.Text = _apt.Description;
            cmbType.Tag = cmbType.Text = _apt.CustomFields["schedule_type"].ToString();
            txtPeriod.Tag = txtPeriod.Text = _apt.CustomFields["period"].ToString();

            int iCycle = int.Parse(_apt.CustomFields["cycle"].ToString());
            // Only the radio button matching the stored cycle gets its Tag set; a cycle that
            // matches none of the five values leaves every radio button as it was.
            if (iCycle == (int)EnumData.CYCLETYPE.NONE)
            {
                radioNone.Tag = radioNone.IsChecked = true;
            }
            else if (iCycle == (int)EnumData.CYCLETYPE.WEEK)
            {
                radioEachWeek.Tag = radioEachWeek.IsChecked = true;
            }
            else if (iCycle == (int)EnumData.CYCLETYPE.MONTH)
            {
                radioEachMonth.Tag = radioEachMonth.IsChecked = true;
            }
            else if (iCycle == (int)EnumData.CYCLETYPE.YEAR)
            {
                radioEachYear.Tag = radioEachYear.IsChecked = true;
            }
            else if (iCycle == (int)EnumData.CYCLETYPE.PERIOD)
            {
                radioPeriod.Tag = radioPeriod.IsChecked = true;
            }

            SetRadioEvent();

            // The charge combo is set from the record only when ocode is "0": a non-zero
            // charge_code selects index 1, otherwise index 0.
            if (_apt.CustomFields["ocode"].ToString() == "0")
            {
                if (_apt.CustomFields["charge_code"].ToString() != "0")
                {
                    cmbCharge.Tag = cmbCharge.SelectedIndex = 1;
                }
                else
                {
                    cmbCharge.Tag = cmbCharge.SelectedIndex = 0;
                }
            }
     
			nidx = GMod.ConvertToInt(_apt.CustomFields["nidx"].ToString());
			// An empty start_time leaves the 00:00 set in Window_Loaded. Otherwise the time is
			// parsed and shown as two-digit hour and minute.
			if (_apt.CustomFields["start_time"].ToString() != string.Empty)
			{
				DateTime dtime = DateTime.Parse(_apt.CustomFields["start_time"].ToString());
                txtHour.Tag = txtHour.Text = dtime.ToString("HH");
                txtMinute.Tag = txtMinute.Text = dtime.ToString("mm");

				// The time checkbox is ticked only when the stored row for nidx still has a
				// non-empty start_time.
				if (nidx > 0)
				{
					DataRow dr = GVar.Db.GetDataRow("SELECT start_time FROM schedules WHERE nidx = " + nidx.ToString());
					if (dr != null && dr.Table.Rows.Count > 0 && dr["start_time"].ToString() != string.Empty)
						chkTime.Tag = chkTime.IsChecked = true;
				}
			}
            
			// The appointment's own start replaces the caller's date, and SyncAppointment later
			// writes it back as Start.
			m_SelectedDate = _apt.Start;            
		    chkHidden.Tag = chkHidden.IsChecked = Convert.ToBoolean(_apt.CustomFields["hidden"]);         
			return bSuccess;
		}
		#endregion
        
        #region 삭제버튼 클릭
        private void btnDel_Click(object sender, RoutedEventArgs e)
        {
            Type Ctype = Type.GetType("TorreVex.ScheduleManageUC");
            // Deleting needs DEL rights on the schedule management screen; without them the dialog
            // closes without deleting.
            if (GVar.Auth.CheckAuth(Ctype.Name, AuthorityType.DEL, false, true, true) == false)
            {
                Close();
                return;
            }

            if (MsgBox.ShowYesNo(this, Properties.Resources.MSG_DEL_YN, Properties.Resources.Str01316, true) == MessageBoxResult.No) return;

            // The row is deleted by the appointment's "nidx" field. If this fails, the dialog
            // stays open so the user can retry or cancel.
            if (m_dbObject.DeleteRow(m_apt.CustomFields["nidx"].ToString()) == false)
            {
                FloatMsg.Show(Properties.Resources.MSG_DEL_FAIL);
                return;
            }

            FloatMsg.Show(Properties.Resources.MSG_DEL_SUCC);

            DialogResult = true;
        }
        #endregion

        #region 스케줄 복사 버튼 클릭
        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // Copying needs a loaded row key, so nothing happens for an appointment without one.
            if (nidx > 0)
            {
            string Msg = string.Format("{0}", Properties.Resources.MSG_COPY_YN);
            if (MsgBox.ShowYesNo(this, Msg, Properties.Resources.Str00014, false) == MessageBoxResult.No)
            {
                return;
            }
            // With multi-copy checked, the dialog asks for a start and end date and inserts one
            // copy for each day in that range, ends included.
            if (chkMultiCopy.IsChecked == true)
            {
                List<DateTime> dt = InputBox.ShowDate2(Owner, Properties.Resources.Str04753, DateTime.Now, Properties.Resources.Str04752);
                if (dt == null)
                {
                    return;
                }

                string sql = string.Empty;

                sql = " SELECT ocode, start_time, subject, `note`, cycle, charge_code, `type`, period ";
				sql = sql + " FROM schedules WHERE nidx = " + nidx.ToString();

                // Re-reads the stored row so that the copies take their values from the database
                // rather than from unsaved form edits.
                DataTable dr = GVar.Db.GetDataTable(sql, true, false);

                if (dr.Rows.Count > 0)
                {
                    DataRow row = dr.Rows[0];

                    sql = string.Empty;
                    sql = " INSERT INTO schedules ( ocode, start_date, start_time, subject, `note`,  cycle, charge_code, type, period, data_created, data_creator, data_updated, data_updater )";
                    sql +=" VALUES ";

                    string val = "";
					DateTime st = dt[0];
					DateTime ed = dt[1];

					TimeSpan diff = ed - st;

					if (diff.Days >= 0)
					{
						// diff.Days counts whole days between the two dates, so a three-day range
						// gives 2 and the loop builds three value tuples. Commas are added only
						// between tuples, so the statement ends on the last one.
						for (int i = 0; i <= diff.Days; i++)
						{
							// Text values are passed through EscapeSql and wrapped in quotes,
							// while numeric columns are inserted as they are. The subject has the
							// resource text Str04744 removed, and the creator and updater are the
							// logged-in user.
							val = val + "(" + row["ocode"]?.ToString() + ", '" + st.AddDays(i).ToString("yyyy-MM-dd") + "', '" + EscapeSql(row["start_time"]?.ToString()) + "', '" + EscapeSql(row["subject"].ToString().Replace(Properties.Resources.Str04744, ""));
							val = val + "', '" + EscapeSql(row["note"]?.ToString()) + "', " + row["cycle"]?.ToString() + ", " + row["charge_code"]?.ToString() + ", '" + EscapeSql(row["type"]?.ToString()) + "'," + row["period"]?.ToString() + ", NOW(), " + GVar.LoginUser.UserCode.ToString() + ", NOW(), " + GVar.LoginUser.UserCode.ToString() + " ) ";

							if (i < diff.Days)
							{
								val += ", ";
							}
						}

						sql += val;
                    
						if (GVar.Db.ExecuteNonQuery(sql) > 0)
						{
                            FloatMsg.Show(Properties.Resources.MSG_SAVE_SUCC);
							DialogResult = true;
						}
                    }
					else
					{
                        FloatMsg.Show(Properties.Resources.MSG_SAVE_FAIL);
                        return;
					}
                    
                }
            }
            else
            {
                // Single copy: one date is asked for and one row is inserted with the same columns
                // as the multi-copy path.
                DateTime? dt = InputBox.ShowDate(Owner, Properties.Resources.Str04753, DateTime.Now, Properties.Resources.Str04752);
                if (dt == null)
                {
                    return;
                }
                
                string sql = string.Empty;

                sql = " SELECT ocode, start_time, subject, `note`, cycle, charge_code, `type`,  period";
				sql = sql + " FROM schedules WHERE nidx = " + nidx.ToString();

                DataTable dr = GVar.Db.GetDataTable(sql, true, false);

                if (dr.Rows.Count > 0)
                {
                    DataRow row = dr.Rows[0];

                    sql = string.Empty;
                    sql = " INSERT INTO schedules ( ocode, start_date, start_time, subject, `note`,  cycle, charge_code, type, period, data_created, data_creator, data_updated, data_updater )";
                    sql +=" VALUES (";

					sql = sql + row["ocode"]?.ToString() + ", '" + dt.Value.ToString("yyyy-MM-dd") + "', '" + EscapeSql(row["start_time"]?.ToString()) + "', '" + EscapeSql(row["subject"].ToString().Replace(Properties.Resources.Str04744, ""));
					sql = sql + "', '" + EscapeSql(row["note"]?.ToString()) + "', " + row["cycle"]?.ToString() + ", " + row["charge_code"]?.ToString() + ", '" + EscapeSql(row["type"]?.ToString()) + "'," + row["period"]?.ToString() + ", NOW(), " + GVar.LoginUser.UserCode.ToString() + ", NOW(), " + GVar.LoginUser.UserCode.ToString() + " ) ";
                    
                    // The dialog closes only if at least one row was inserted; otherwise it stays
                    // open with no message.
                    if ( GVar.Db.ExecuteNonQuery(sql) > 0)
                    {
                        FloatMsg.Show(Properties.Resources.MSG_SAVE_SUCC);
                        DialogResult = true;
                    }
                }
            }
            }
            
        }
        #endregion

        #region EscapeSql
        /// <summary>
        /// Doubles backslashes and single quotes so the value can sit inside a single-quoted SQL
        /// literal; for example it's becomes it''s and a\b becomes a\\b. A null value is returned
        /// as null and adds nothing when concatenated.
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (value == null) return null;
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }
        #endregion

        #region 반복 라디오 버튼 클릭
        private void radioEvent_Click(object sender, RoutedEventArgs e)
        {
            SetRadioEvent();
        }
        #endregion

        #region SetRadioEvent()
        /// <summary>
        /// The period entry panel is shown only for the period cycle. It is hidden rather than
        /// collapsed, so the layout keeps its space. This runs on radio clicks, on load and on
        /// sync.
        /// </summary>
        private void SetRadioEvent()
        {
            if (radioPeriod.IsChecked == true)
            {
                dcp_period.Visibility = Visibility.Visible;
            }
            else
            {
                dcp_period.Visibility = Visibility.Hidden;
            }
        }
        #endregion

        #endregion     
    }
}
