/*
 * Collects a reservation's date, customer, product status and remarks, and saves them through a
 * single DataTable row at index 0. On load, the window reads the reservation table: in edit mode
 * it passes Code as the key, and in add mode it passes "-1" and appends a fresh row. Save, or a
 * plain F2 key press, copies the control values into row 0, validates that row, and writes it
 * according to the save mode. After a successful save, CallerHandler receives Code and the mode.
 * The window then either closes or resets row 0 and the controls for another entry.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Data;
using MjLib;
using TorreVex.Modules;
using TorreVex.DbObject;
using MjWpfForms;

namespace TorreVex
{
    /// <summary>
    /// ReservationSaveWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ReservationSaveWindow : Window
    {
        // DB Object
        public DevExpress.XtraScheduler.Appointment m_apt { get; set; }
        /// <summary>
        /// All three tables are built on GVar.Db. The reservation table owns m_dtTable, the
        /// schedules table gets an entry on insert, and the product table resolves product details.
        /// </summary>
        private ReservationTable  m_dbObject;
        private SchedulesTable m_dbSchedules;
        private ProductTable m_dbProd;

        // Local data
        private DataTable m_dtTable;
        /// <summary>
        /// Holds the product row last fetched by fbProductStatus_AfterFind, and is read only there.
        /// </summary>
        private DataRow m_dtRowProd;
        private IConfigManager m_cfgForm;
        private IConfigManager m_cfgGrid;
        /// <summary>
        /// Chooses between the ADDNEW and EDIT paths in Window_Loaded and btnSave_Click.
        /// </summary>
        private SaveMode m_saveMode;
        /// <summary>
        /// Key of the reservation loaded in edit mode and the value passed to CallerHandler after a
        /// save; ContinueAddNew resets it to "-1".
        /// </summary>
        public string Code { get; set; }
        public string PdCode { get; set; }
        public string PsCode { get; set; }
        public string CopyCode { get; set; }
        public int Cate_code;
        public bool isHideProduct;
        public string window_name { get; set; }

        /// <summary>
        /// Outside code can only set this; continuing with a new entry also needs the checkbox
        /// ticked and ADDNEW mode.
        /// </summary>
        public bool IsShowContinue
        {
            private get;
            set;
        }

        /// <summary>
        /// Invoked after each successful save with Code and the save mode, if the caller has set
        /// it.
        /// </summary>
        public SaveWindowDelegate CallerHandler
        {
            private get;
            set;
        }

        public string FirstFocusFieldName
        {
            private get;
            set;
        }

        DataTable dtConfigBefore;
        DataTable dtConfigAfter;

        /// <summary>
        /// 생성자
        /// </summary>
        public ReservationSaveWindow(SaveMode _saveMode)
        {
            InitializeComponent();

            m_saveMode = _saveMode;
            m_dbObject = new ReservationTable(GVar.Db);
            m_dbSchedules = new SchedulesTable(GVar.Db);
            m_dbProd = new ProductTable(GVar.Db);

            // The grid config is keyed by the form config's ID, so the form config has to be
            // fetched first.
            m_cfgForm = GMod.GetUserConfig(this.GetType().Name, 1);
            m_cfgGrid = GMod.GetUserGridConfig(m_cfgForm.GetID());
            Cate_code = -1;
        }

        /// <summary>
        /// 폼 로딩
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // 폼 초기화
            if (!GMod.WindowLoadedCommon(this, m_cfgForm))
            {
                // When the common load step fails, the window closes before any data is loaded.
                Close();
                return;
            }

            // DataTable 준비
            m_dbObject.LoadDataTable(out m_dtTable, m_saveMode == SaveMode.EDIT ? this.Code : "-1");
            if (m_saveMode == SaveMode.ADDNEW)
            {
                this.Title += TorreVex.Properties.Resources.Str04012;

                // DataRow 중, AddNew인 항목의 초기값 설정
                m_dbObject.GetNewRow(m_dtTable);
                // AcceptChanges marks the new row's default values as unchanged, so only values
                // assigned later show up as changes.
                m_dtTable.Rows[0].AcceptChanges();
            }

            InitSpread();

            // 입력화면이 바로 뜰 시, 입력폼에 포커스를 잡아줌
            fbCustomer.Focus();
        }

        /// <summary>
        /// 입력화면 컨트롤 초기화
        /// </summary>
        private void InitSpread()
        {

        }

        /// <summary>
        /// 폼 닫음
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            GMod.WindowClosingCommon(this, m_cfgForm);
        }

        /// <summary>
        /// 폼 키보드 단축키 처리
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only F2 with no modifier key saves; PerformClick runs the same handler as clicking
            // Save, and Handled stops further handling of the key.
            if (e.Key == Key.F2 && Keyboard.Modifiers == ModifierKeys.None)
            {
                ControlsUtil.PerformClick(this.btnSave);
                e.Handled = true;
                return;
            }
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 닫기 버튼 클릭
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 입력된 정보를 m_dtTable의 0번 Row에 대입
        /// </summary>
        private bool AssignData()
        {
            // Every assignment targets row 0, so the table must hold the row being saved at that
            // index.
            DataRow dr = m_dtTable.Rows[0];

            TableBase.ChangedAssign(dr, "resvdate", this.dtpReservationDate.GetSelectedDateDbNull());
            TableBase.ChangedAssign(dr, "ocode", GVar.LoginUser.OfficeCode);
            // An empty finder code leaves the column as it is, keeping its default or loaded
            // value.
            if(fbCustomer.Code != "")
            {
                TableBase.ChangedAssign(dr, "ccode", fbCustomer.Code);
            }

            if (fbProductStatus.Code != "")
            {
                TableBase.ChangedAssign(dr, "pcode", fbProductStatus.Code);
                // pdcode is looked up from the finder's SubCode through the product table,
                // separately from pcode.
                TableBase.ChangedAssign(dr, "pdcode", m_dbProd.findPdcode(fbProductStatus.SubCode));
            }

            TableBase.ChangedAssign(dr, "remarks", txtRemarks.Text);

            return true;
        }

        /// <summary>
        /// 저장버튼 클릭
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Moves focus away from whatever input was being edited before the values are read.
            if (!btnSave.IsFocused)
                btnSave.Focus();

            // 입력된 정보를 m_dtTable의 0번 Row에 대입
            if (!AssignData()) 
                return;

            // 입력 가능한지 Validation
            if (!IsValid(false)) 
                return;

            // This stays false for any mode other than ADDNEW and EDIT, which leads to the failure
            // message.
            bool successDbInsert = false;

            Cursor = Cursors.Wait;
            switch (m_saveMode)
            {
                case SaveMode.ADDNEW:
                    successDbInsert = DbInsert();
                    break;
                case SaveMode.EDIT:
                    successDbInsert = DbUpdate();
                    break;
            }

            if (!successDbInsert)
            {
                // The cursor is restored before the message box so it is not left in the wait
                // state.
                Cursor = Cursors.Arrow;
                MessageBox.Show(TorreVex.Properties.Resources.MSG_SAVE_FAIL);
                return;
            }
            Cursor = Cursors.Arrow;

            // 자동으로 사라지는 Alert창 띄우기
            MjWpfForms.FloatMsg.Show(TorreVex.Properties.Resources.MSG_SAVE_SUCC, this.Owner, false, 1000);

            // 메인그리드 갱신
            if (CallerHandler != null)
                CallerHandler(this.Code, m_saveMode);

            // 등록후에 계속 등록여부
            if (this.chkContinueSave.IsChecked == true && m_saveMode == SaveMode.ADDNEW && IsShowContinue)
                ContinueAddNew();
            else
                Close();
        }

        /// <summary>
        /// 계속해서 새 행 입력
        /// </summary>
        private void ContinueAddNew()
        {
            // "-1" is the same key Window_Loaded uses when no saved record exists.
            this.Code = "-1";

            // 저장 성공시 저장된 Row는 날려서, 새입력을 받는 것을 준비
            m_dtTable.Rows.Clear();
            m_dbObject.GetNewRow(m_dtTable);

            // 입력컨트롤 초기화
            this.dtpReservationDate.ToDay();
            this.fbCustomer.Text = "";
            this.fbProductStatus.Text = "";
            this.txtRemarks.Text = "";

            // DataRow 중, AddNew인 항목의 초기값 설정
            m_dtTable.Rows[0].AcceptChanges();
            this.fbCustomer.Focus();
        }

        private bool IsValid(bool bSkipMsg=false)
        {
            // IsValidInput checks row 0 for the current mode; on failure, LastInvalidErrMessage
            // and LastInvalidErrField describe the problem.
            if (!m_dbObject.IsValidInput(m_saveMode, m_dtTable.Rows[0]))
            {
                // An empty message or bSkipMsg suppresses the box, but focus still moves to the
                // offending field.
                if (m_dbObject.LastInvalidErrMessage != String.Empty && !bSkipMsg)
                {
                    MessageBox.Show(m_dbObject.LastInvalidErrMessage);
                }

                // The failing field name is mapped to a control in this window, which gets focus
                // only if it is found and can take focus.
                Control ctlFocus = ControlsUtil.GetControlByFieldName(m_dbObject.LastInvalidErrField, this);
                if (ctlFocus != null && ctlFocus.Focusable)
                {
                    ctlFocus.Focus();
                }

                return false;
            }
  
            return true;
        }

        /// <summary>
        /// 추가저장(신규입력)
        /// </summary>
        /// <returns>성공여부</returns>
        private bool DbInsert()
        {
            // 로그인 정보를 Audit란에 기록하기 위해 치환
            m_dtTable.Rows[0]["data_creator"] = GVar.LoginUser.UserCode;
            // On insert, both audit columns get the logged-in user's code.
            m_dtTable.Rows[0]["data_updater"] = GVar.LoginUser.UserCode;

            // The schedule entry is written before the reservation row, and both must succeed for
            // a true result.
            if(!m_dbSchedules.DBInsert(m_dtTable.Rows[0],fbCustomer.Text,fbProductStatus.Text))
                return false;

            if (!m_dbObject.InsertRow(m_dtTable.Rows[0], true))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 저장(편집모드)
        /// </summary>
        /// <returns>성공여부</returns>
        private bool DbUpdate()
        {
            return false;
        }

        /// <summary>
        /// 계속 저장 체크박스 클릭하였을 때 호출
        /// </summary>
        private void chkContinueSave_Click(object sender, RoutedEventArgs e)
        {
            // Stores the checkbox state in the form config as the text of the nullable bool.
            m_cfgForm.SetValue("chkContinueSave", chkContinueSave.IsChecked.ToString());
        }

        private void fbCustomer_AfterFind(object sender, bool succ)
        {
        }

        private void fbProductStatus_AfterFind(object sender, bool succ)
        {
            // A failed find leaves the finder's display unchanged.
            if (!succ)
                return;
            // The finder's Code must be numeric text, because Convert.ToInt32 throws otherwise.
            m_dtRowProd = m_dbProd.RefreshProductInfo(Convert.ToInt32(fbProductStatus.Code), false);
            // Redisplays the finder with the code, name and pscode from the fetched product row.
            this.fbProductStatus.SetTextCode(m_dtRowProd["code"], m_dtRowProd["name"],m_dtRowProd["pscode"]);
        }
    }
}
