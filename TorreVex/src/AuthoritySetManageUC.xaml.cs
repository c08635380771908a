/*
 * Lets an administrator or office administrator view and change which permission items each user
 * group may view, input, edit and delete. When the screen is first shown, it checks the user's
 * role, loads the permission categories and then the user groups (group codes above 2). The
 * permission item grid is filled by AuthoritySetQuery. That query is built from the focused user
 * group, the checked or focused category, the find text, the section combo and the All/Menu radio
 * buttons. Every checkbox edit and every select-all or clear-all is written straight to the
 * authority_set table through UpdateAuthSetTable. That method updates the group's existing row or
 * inserts a new one. The shared tables m_dtUserGroupTable and m_dtSetTable are replaced, and the
 * old ones disposed, on each reload.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;

using MjLib ;
using MjLib.DB ;
using MjWpfForms ;
using MjWpfControls ;
using TorreVex.Properties ;
using DevExpress.Xpf.Grid;
using TorreVex.Modules;

namespace TorreVex {
    /// <summary>
    /// 권한설정 화면
    /// </summary>
    public partial class AuthoritySetManageUC : MdiChildCommon {
        // 데이터 테이블입니다.
        private DataTable m_dtUserGroupTable ;
        /// <summary>
        /// Holds the permission items shown in dataGridSet. CheckAllAuth walks it by list index,
        /// and UpdateAuthSetTable calls AcceptChanges on it after every write.
        /// </summary>
        private DataTable m_dtSetTable ;

        /// <summary>
        /// Category code lists spliced into IN clauses by both select builders. The Menu radio
        /// button uses the first list, and the remaining non-All choice uses the second.
        /// </summary>
        private string authority_category_Menu = "10, 20, 30, 40";
        private string authority_category_Function = "0, 90" ;

        /// <summary>
        /// The form's ID, taken from this config, also keys the grid layout config and the find
        /// setup config created in the constructor.
        /// </summary>
        private IConfigManager m_cfgForm ;
        private IConfigManager m_cfgGrid ;
        private FindSetupWindow m_FindSetupWindow ;

        /// <summary>
        /// True until the first AuthoritySetQuery runs, so that first load is not narrowed to
        /// whichever category row happens to hold focus.
        /// </summary>
        private bool bFirstView = true ;
       
        /// <summary>
        /// The find setup window is created once here, reused for the form's lifetime, and closed
        /// in MdiChildCommon_Closing.
        /// </summary>
        public AuthoritySetManageUC() {
            InitializeComponent();

            m_cfgForm       = GMod.GetUserConfig( this.GetType().Name, 1 ) ;
            m_cfgGrid       = GMod.GetUserGridConfig(m_cfgForm.GetID()) ;

            m_FindSetupWindow = new FindSetupWindow( GVar.Db.DataBaseKind, GMod.GetUserConfig( m_cfgForm.GetID() + "_FindSetup", 1 ) );
        }
        #region EventHandler

        /// <summary>
        /// If the common load steps fail, the form is closed before any grid is styled or queried.
        /// </summary>
        private void MdiChildCommon_Loaded( object sender, RoutedEventArgs e ) {

            //초기화
            if ( !InitControls() ) {
                Close() ;
                return ;
            }

        }

        /// <summary>
        /// The role check runs here rather than in Loaded, so a user without admin rights sees the
        /// window close right after it renders.
        /// </summary>
        private void MdiChildCommon_ContentRendered( object sender, EventArgs e ) {
            //본사 또는 관리자가 아닐경우 창을 닫는다
            if ( !GVar.LoginUser.IsAdminOrOfficeAdmin ) {
                Close() ;
                return ;
            }

            // The handler is detached while the category grid is filled, so binding new rows does
            // not run AuthoritySetQuery before the user groups exist. It is attached again right
            // after.
            dataGridAuthorityCategory.CurrentItemChanged -= new DevExpress.Xpf.Grid.CurrentItemChangedEventHandler( dataGridAuthorityCategory_CurrentItemChanged ) ;
            AuthorityCategoryQuery() ;
            dataGridAuthorityCategory.CurrentItemChanged += new DevExpress.Xpf.Grid.CurrentItemChangedEventHandler( dataGridAuthorityCategory_CurrentItemChanged ) ;

            // Returns false and shows the zero-rows message when no group with a code above 2
            // exists. The permission item grid stays empty until the user acts.
            AuthorityUserGroupQuery() ;
        }

        /// <summary>
        /// Saves the layout of all three grids, then closes the find setup window that the
        /// constructor created.
        /// </summary>
        private void MdiChildCommon_Closing( object sender, DevExpress.Xpf.Docking.Base.ItemCancelEventArgs e ) {
            ClosingCommon( m_cfgForm ) ;
            this.dataGridUserGroup.MjSaveLayout();
            this.dataGridAuthorityCategory.MjSaveLayout();
            this.dataGridSet.MjSaveLayout();
            m_FindSetupWindow.Close() ;
        }

        /// <summary>
        /// Shortcut keys are routed through PerformClick, so they run the same handlers as the
        /// buttons, including the print permission check. With any modifier held, the key is left
        /// unhandled.
        /// </summary>
        private void MdiChildCommon_PreviewKeyDown( object sender, System.Windows.Input.KeyEventArgs e ) {
            switch ( e.Key ) {
                    //쿼리 기능
                case Key.F5:
                    if ( e.KeyboardDevice.Modifiers == ModifierKeys.None ) {
                        ControlsUtil.PerformClick( btnQuery ) ;
                        e.Handled = true ;
                    }
                    break ;
                //인쇄 기능
                case Key.F7:
                    if ( e.KeyboardDevice.Modifiers == ModifierKeys.None ) {
                        ControlsUtil.PerformClick( btnPrint ) ;
                        e.Handled = true ;
                    }
                    break ;
                //엑셀 기능
                case Key.F8:
                    if ( e.KeyboardDevice.Modifiers == ModifierKeys.None ) {
                        ControlsUtil.PerformClick( btnExcel ) ;
                        e.Handled = true ;
                    }
                    break ;
            }
        }

        /// <summary>
        ///  인쇄권한을 확인한 후 인쇄하도록 한다.
        /// </summary>
        private void btnPrint_Click( object sender, RoutedEventArgs e ) {
            //< 인쇄권한 확인>
            if ( !GVar.Auth.GetValue( "(GV)PrintYn", DbObject.AuthorityType.VIEW_OR_USE, false, true ) ) {
                // Printing is refused unless the login has the print permission, checked through
                // GVar.Auth.
                MsgBox.ShowInformation( Resources.Str11068, "" ) ;
                return ;
            }

            MjDataGridPrintContent content = new MjDataGridPrintContent();

            content.Header.Title = this.Title;
            content.Header.LeftText = Resources.Str00404 + " " + GVar.LoginUser.OfficeName ;
            // The header names the focused user group, read from its group_name column.
            content.Header.CenterText = Resources.Str00790 + " " + dataGridUserGroup.GetCellValue(dataGridUserGroup.View.FocusedRowHandle, "group_name").ToString() ;
            content.IsLandscape = true;

            // Only the permission item grid is printed, in landscape.
            dataGridSet.PrintDialog(content);
        }

        /// <summary>
        ///  엑셀버튼을 클릭했을 때 발생합니다.
        /// </summary>
        private void btnExcel_Click( object sender, RoutedEventArgs e ) {
            //엑셀 내보내기
            GMod.ExportToExcel( dataGridSet ) ;
        }

        /// <summary>
        ///  그룹관리버튼을 클릭했을 때 발생합니다.
        /// </summary>
        private void btnUserGroupManage_Click( object sender, RoutedEventArgs e ) {
            // The group management dialog is owned by this form's owner. Groups are reloaded only
            // when it returns true, and the item grid only when that reload found rows.
            AuthorityUserGroupManageWindow child = new AuthorityUserGroupManageWindow();

            child.Owner = this.Owner;

            //대화상자를 띄우고 사용자의 답이 true일 경우 권한사용자 그룹을
            //다시 쿼리한다.
            if ( child.ShowDialog() == true ) {

                if ( AuthorityUserGroupQuery() ) {
                    //권한사용자 그룹이 쿼리되었으면 권한설정을 쿼리한다.
                    AuthoritySetQuery();
                }
            }

        }

        /// <summary>
        ///  권한복사버튼을 클릭했을 때 발생합니다.
        /// </summary>
        private void btnAuthorityCopy_Click( object sender, RoutedEventArgs e ) {
        }

        /// <summary>
        /// F5, a change of user group and a change of section all reach AuthoritySetQuery through
        /// this handler.
        /// </summary>
        private void btnQuery_Click( object sender, RoutedEventArgs e ) {

            AuthoritySetQuery();
        }
        private void btnClose_Click( object sender, RoutedEventArgs e ) {
            Close();
        }

        /// <summary>
        /// Enter in the find box runs the query directly and marks the key handled.
        /// </summary>
        private void txtFind_KeyDown( object sender, System.Windows.Input.KeyEventArgs e ) {
            if ( e.Key == Key.Return ) {
                AuthoritySetQuery();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Opens the shared find setup window as a popup centred on its button.
        /// </summary>
        private void btnFindSetup_Click( object sender, RoutedEventArgs e ) {
            m_FindSetupWindow.ShowDialog( this.btnFindSetup, System.Windows.HorizontalAlignment.Center );
        }

        /// <summary>
        ///  전체 선택버튼을 클릭했을 때 발생합니다.
        ///  (단, 선택권한있음/ 입력권한있음/ 수정권한있음/ 삭제권한있음)
        /// </summary>
        private void btnAllCheck_Click( object sender, RoutedEventArgs e ) {
            // Asks for confirmation with the same prompt as the select branch of btnAllSel_Click,
            // then sets every allowed flag through CheckAllAuth(true).
            if ( MjLib.MsgBox.ShowYesNo( Resources.Str04439 + "\n\n" +
                    Resources.Str04423, GMod.GetApplicationProductName(), false )
                    == MessageBoxResult.Yes ) {
                this.Cursor = Cursors.Wait;
                CheckAllAuth( true );
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        ///  모두 선택/ 모두 선택 해제버튼을 클릭했을 때 발생합니다.
        ///  (단, 조회권한/ 입력권한/ 수정권한/ 삭제권한)
        /// </summary>
        private void btnAllSel_Click( object sender, RoutedEventArgs e ) {
            // The branch is chosen by the sender's Name. Any button other than btnAuthoritySet
            // that uses this handler acts as clear-all.
            if ( ( sender as System.Windows.Controls.Button ).Name == "btnAuthoritySet" ) {
                //모두 선택버튼
                if ( MjLib.MsgBox.ShowYesNo( Resources.Str04439 + "\n\n" +
                        Resources.Str04423, GMod.GetApplicationProductName(), false )
                        == MessageBoxResult.Yes ) {     //네 이면, 선택권한, 조회권한, 입력권한, 수정권한, 삭제권한 모두 체크

                    this.Cursor = Cursors.Wait;
                    CheckAllAuth( true );
                    this.Cursor = Cursors.Arrow;
                }

            } else {
                //모두 해제버튼
                if ( MjLib.MsgBox.ShowYesNo( Resources.Str04440 + "\n\n" +
                         Resources.Str04441, GMod.GetApplicationProductName(), false )
                         == MessageBoxResult.Yes ) {     //네 이면, 선택권한, 조회권한, 입력권한, 수정권한, 삭제권한 모두 해제

                    this.Cursor = Cursors.Wait;
                    CheckAllAuth( false );
                    this.Cursor = Cursors.Arrow;

                }
            }
        }


        /// <summary>
        ///  사용자그룹의 선택이 변경되었을 때 발생합니다.
        /// </summary>
        private void dataGridUserGroup_CurrentItemChanged( object sender, DevExpress.Xpf.Grid.CurrentItemChangedEventArgs e ) {
            //마우스 액션 이벤트일 경우에..
            if ( e.RoutedEvent == null ) return;
            // Reloads the item grid for the newly focused group. Changes that do not come from a
            // routed event are ignored.
            ControlsUtil.PerformClick( btnQuery );

        }
        /// <summary>
        /// 권한설정 그룹 그리드 뷰 선택 이벤트
        /// </summary>
        private void dataGridAuthorityCategory_CurrentItemChanged( object sender, CurrentItemChangedEventArgs e ) {
            // While categories are checked, the checked set drives the filter through the
            // SelectionChanged handler, so moving focus alone does not requery.
            if ( dataGridAuthorityCategory.SelectedItems.Count > 0 ) return;
            //마우스 액션 이벤트일 경우에..
            if ( e.RoutedEvent == null ) return;
            AuthoritySetQuery();

        }

        /// <summary>
        /// Each checkbox change is saved to the database at once, not at a later save step.
        /// </summary>
        private void dataviewSet_CellValueChanging( object sender, DevExpress.Xpf.Grid.CellValueChangedEventArgs e ) {
            //마우스 액션 이벤트일 경우에..
            if ( e.RoutedEvent == null ) return;

            int rowHandle = dataGridSet.View.FocusedRowHandle;

            
            // The grid's focused row is passed as the handle, and UpdateAuthSetTable reads that
            // row's code column as the item key.
            UpdateAuthSetTable( dataGridSet.View.FocusedRowHandle, e.Column.FieldName, Convert.ToBoolean( e.Value ) );

            // If the write and the AcceptChanges call move grid focus, focus is put back on the
            // row that was edited.
            if ( dataGridSet.View.FocusedRowHandle != rowHandle ) {
                dataGridSet.View.FocusedRowHandle = rowHandle;
            }
        }

        #endregion
      
        #region Private methods

        /// <summary>
        /// Returns false only when LoadedCommon fails. The find field and grid styles are set up
        /// only after it succeeds.
        /// </summary>
        private bool InitControls() {
            if ( !LoadedCommon( m_cfgForm ) ) {
                return false;
            }

            // Registers the item name column, aliased a in the item query, as a LIKE search field.
            // GetSQL later turns the find text into a condition on it.
            m_FindSetupWindow.AddA("a.name", Resources.Str00587, FindSetupWindow.OperatorType.LIKE, true);

            m_FindSetupWindow.LoadRecentSetting();

            m_FindSetupWindow.Owner = this.Owner;

            InitSpread();
            return true;
        }

        private void InitSpread() {
            // All three grids share the same grid config and style, so MjSaveLayout in Closing
            // persists each one.
            dataGridUserGroup.SetMjStyle( m_cfgGrid, this, MjWpfControls.MjDataGrid.MjDataGridStyle.DataGrid );
            dataGridAuthorityCategory.SetMjStyle(m_cfgGrid, this, MjWpfControls.MjDataGrid.MjDataGridStyle.DataGrid);
            dataGridSet.SetMjStyle( m_cfgGrid, this, MjWpfControls.MjDataGrid.MjDataGridStyle.DataGrid );
        }

        /// <summary>
        ///  권한사용자그룹을 조회합니다.
        /// </summary>
        /// <returns>성공시 true, 실패시 false</returns>
        private bool AuthorityUserGroupQuery() {
            //SQL문 가져오기
            string sql = GetAuthorityUserGroupSelectSql();

            // Ordering by code leaves the lowest remaining group code in the first row.
            sql += " WHERE a.code > 2 ";    //관리자코드 = 1, 본사관리자코드 2 는 대상에서 제외
            sql += " ORDER BY a.code ";

            // The previous table is disposed before the new result replaces it.
            if ( m_dtUserGroupTable != null ) {
                m_dtUserGroupTable.Dispose();
            }

            m_dtUserGroupTable = GVar.Db.GetDataTable( sql, true, false );

            // On an empty result, ItemsSource is not reassigned and false is returned, which tells
            // btnUserGroupManage_Click to skip the item query.
            if ( m_dtUserGroupTable.Rows.Count < 1 ) {
                FloatMsg.Show( Resources.MSG_ROWS_ZERO, this );
                return false;
            }

            dataGridUserGroup.ItemsSource = m_dtUserGroupTable;

            return true;
        }

        /// <summary>
        ///  권한사용자그룹 쿼리를 위한 Select쿼리문을 가져옵니다.
        /// </summary>
        /// <returns>Select 쿼리문</returns>
        private string GetAuthorityUserGroupSelectSql() {

            // The aliases group_code and group_name are what GetRowKeyTable and the print header
            // read.
            string sql = string.Empty;

            sql += " SELECT " ;
            sql += " a.code AS group_code, a.name AS group_name, a.remarks AS group_remarks " ;
            sql += " FROM authority_user_group AS a";
            return sql;
        }

        /// <summary>
        ///  권한설정을 조회합니다.
        /// </summary>
        /// <returns>성공시 true, 실패시 false</returns>
        private bool AuthoritySetQuery() {
            //SQL문 가져오기
            string sql = GetAuthoritySetSelectSql() ;

            // Each condition is appended with a leading " AND ". Substring(4) later drops " AND",
            // so " AND b.code = 10" becomes " WHERE b.code = 10".
            string whr = string.Empty;

            // Null when no user group row has focus.
            string group_code = GetRowKeyTable( this.dataGridUserGroup.View.FocusedRowHandle, this.dataGridUserGroup );

            //체크된 그룹들이 있으면..
            string strCategoryCode = string.Empty ;
            // Checked categories are joined with a trailing comma. For example, checked codes 10
            // and 30 give "10,30,", and the last character is cut to give "IN (10,30 )".
            foreach ( DataRowView rowView in dataGridAuthorityCategory.SelectedItems ) {
                strCategoryCode += rowView[ "category_code" ].ToString() + ",";
            }

            if ( strCategoryCode != null && strCategoryCode.Length > 0 ) {
                whr += " AND b.code IN (" + strCategoryCode.Substring( 0, strCategoryCode.Length - 1 ) + " ) ";
            }

            // The focused category is used only when nothing is checked and this is not the first
            // query.
            if ( ( dataGridAuthorityCategory.SelectedItems.Count == 0 ) && !bFirstView ) {
                //선택한 그룹코드가 있으면 그것을 기준으로..
                string category_code = GetRowKeyTable( this.dataGridAuthorityCategory.View.FocusedRowHandle, this.dataGridAuthorityCategory );

                if ( category_code != null && category_code.Length > 0 ) {
                    whr += " AND b.code = " + category_code ;
                }
            }

            if ( bFirstView ) bFirstView = false ;

            // The find condition is added only when there is text and at least one search field is
            // chosen in the find setup window.
            if ( ( txtFind.Text != string.Empty ) && ( m_FindSetupWindow.SelCount() > 0 ) ) {
                whr += " AND " + m_FindSetupWindow.GetSQL( txtFind.Text, false, false ) ;
            }
            // Section index 0 adds no filter. Indexes 1 and 2 match either a name pattern or the
            // matching use_pda or use_android flag.
            if ( cmbSection.SelectedIndex == 1) { // pda
                whr += " AND ( a.name LIKE '[PDA%' OR a.use_pda = 1 ) ";
            } else if ( cmbSection.SelectedIndex == 2) { // 천년3s
                whr += " AND ( a.name LIKE '%천년3S%' OR a.use_android = 1 ) ";
            }

            // The options window item is always hidden. The home tax report item is hidden unless
            // that add-on is enabled.
            whr += " AND a.code <> 'OptionsWindow_PC'";

            if ( !GVar.ConfigDB.AddonHomeTax ) {
                whr += " AND a.code <> 'HomeTaxReportUC'" ;
            }

            //쿼리 조건이 한 개라도 들어 왔으면 맨 앞에 AND 문을 WHERE 문으로 바꾼다.
            if ( whr != string.Empty ) {
                // Because the options window exclusion is always appended, whr is never empty at
                // this point, and the query always gets a WHERE clause.
                sql = sql + " WHERE" + whr.Substring( 4 );
            }

            // For group code 2 the result is narrowed to the all-office stock view item. Since AND
            // binds before OR, the sale-copy office item is admitted whatever the earlier
            // conditions are.
            if(group_code == "2") {
                sql += " and a.code = '(GV)AllOfficeStockView' " ;
                sql += " OR a.code = 'SaleCopyDialog_Select_Office'";
            }
            //sql 맨뒤에 "ORDER BY"문을 붙임.
            sql += " ORDER BY ( CASE  WHEN a.name LIKE '%천년3S%' THEN 3 " ;
            sql += "\t\t\t\t  WHEN a.name LIKE '%PDA%' THEN 2 " ;
            sql +="\t\t\t\t  ELSE 1 " ;
            sql +="\t\t\t\t  END ), b.code, a.name ";

            if ( m_dtSetTable != null ) {
                m_dtSetTable.Dispose();
            }

            // This replaces the table that CheckAllAuth and UpdateAuthSetTable work on.
            m_dtSetTable = GVar.Db.GetDataTable( sql, true, false );

            // The zero-rows notice appears only when find text was entered. Otherwise the success
            // notice shows, even for an empty result.
            if ( m_dtSetTable.Rows.Count == 0 && txtFind.Text != string.Empty ) {
                FloatMsg.Show( Resources.MSG_ROWS_ZERO, this );
            } else {
                FloatMsg.Show( Resources.MSG_VIEW_SUCC, false, 1000 );
            }

            dataGridSet.ItemsSource = m_dtSetTable;

            // Focus goes back to the user group grid after every query. The method always returns
            // true.
            dataGridUserGroup.View.Focus();

            return true;
        }

        /// <summary>
        /// Reloads m_dtSetTable with only the focused category as a filter, with category code 0
        /// meaning no filter. It does not rebind dataGridSet or show a message.
        /// </summary>
        private void DataGridSetBasic() {
            string sql = GetAuthoritySetSelectSql() ;

            string whr = string.Empty ;

            //선택한 권한설정 그룹코드가 있으면 그것을 기준으로..
            string category_code = GetRowKeyTable( this.dataGridAuthorityCategory.View.FocusedRowHandle, this.dataGridAuthorityCategory );

            // A category code of "0" is treated like no focused category, so all categories are
            // returned.
            if ( category_code != null && category_code.Length > 0 && category_code != "0"  ) {
                whr += " AND b.code = " + category_code ;
            }

            //쿼리 조건이 한 개라도 들어 왔으면 맨 앞에 AND 문을 WHERE 문으로 바꾼다.
            if ( whr != string.Empty ) {
                sql = sql + " WHERE" + whr.Substring( 4 );
            }

            //sql 맨뒤에 "ORDER BY"문을 붙임.
            sql += " ORDER BY b.code, a.name ";

            if ( m_dtSetTable != null ) {
                m_dtSetTable.Dispose();
            }
            m_dtSetTable = GVar.Db.GetDataTable( sql, true, false );
        }

        /// <summary>
        ///  권한설정 쿼리를 위한 Select쿼리문을 가져옵니다.
        /// </summary>
        /// <returns>Select 쿼리문</returns>
        private string GetAuthoritySetSelectSql() {
            string sql = string.Empty ;

            sql += " SELECT " ;
            sql += " b.name AS category_name, " ;
            sql += " a.code, a.auth_cate_code, " ;
            sql += " a.name AS name_ko, " ;
            // In Korean the item's own name is the display column. In any other language, the
            // display name comes from the translation table joined as a2. name_ko always keeps the
            // base name, which CheckAllAuth matches against.
            if ( Settings.Default.Language == "ko-KR" ) {
                sql += "a.name, " ;
            } else {
                sql += "a2.name, " ;
            }
            sql += " a.view_auth_able, a.input_auth_able, a.edit_auth_able, a.del_auth_able," ;
            // IFNULL turns a missing authority_set row into 0, so items the group has never been
            // given show unchecked.
            sql += " IFNULL(c.view_auth_allow, 0) AS view_auth_allow," ;
            sql += " IFNULL(c.input_auth_allow, 0) AS input_auth_allow," ;
            sql += " IFNULL(c.edit_auth_allow, 0) AS edit_auth_allow, " ;
            sql += " IFNULL(c.del_auth_allow, 0)  AS del_auth_allow " ;

            sql += " FROM" ;
            // The extra opening parenthesis for other languages is closed after the translation
            // join, keeping the nested joins balanced.
            if ( Settings.Default.Language != "ko-KR" ) {
                sql += " (" ;
            }

            sql += " (authority_item AS a" ;
            sql += " INNER JOIN " + GMod.GetTransTable( "authority_category" ) + " AS b ON (b.code = a.auth_cate_code"+GMod.GetTransWhr( "b" ) ;
            // The radio filter goes into the category join's ON clause. All adds nothing, Menu
            // uses the menu list, and otherwise the function list is used.
            if ( !( bool )btnAll.IsChecked ) {
                if ( ( bool )btnMenu.IsChecked ) {
                    // 조회할 권한 카테고리의 항목만 보일 수 있도록 필터링.
                    sql += " AND b.code IN ( " + authority_category_Menu + " ) " ;
                } else {
                    sql += " AND b.code IN ( " + authority_category_Function + " ) " ;
                }
            }
            sql += " ))" ;
            if ( Settings.Default.Language != "ko-KR" ) {
                sql += " INNER JOIN authority_item_translation AS a2 ON (a.code = a2.code AND a2.lang_code = '" + Settings.Default.Language + "'))" ;
            }
            // 그룹코드는 기본 조건으로 조회. 
            sql += " LEFT OUTER JOIN authority_set AS c ON ( c.auth_item_code = a.code" ;

            // 선택한 그룹 코드가 있으면.. 그것을 기준으로 한다.
            string group_code = GetRowKeyTable( this.dataGridUserGroup.View.FocusedRowHandle, this.dataGridUserGroup );
            
            // The group filter sits in the ON clause, not in WHERE, so unmatched items are kept.
            // It is added only when a user group row has focus.
            if ( group_code != null && group_code.Length > 0  ) {
                sql += " AND c.auth_group_code = " + group_code;
            }
            sql += ") " ;

            return sql ;
        }
 
        /// <summary>
        ///  권한설정그룹을 조회합니다.
        /// </summary>
        /// <returns>성공시 true, 실패시 false</returns>
        private bool AuthorityCategoryQuery() {
            //SQL문 가져오기
            string sql = GetAuthorityCategorySelectSql();

            DataTable tempTable = GVar.Db.GetDataTable( sql, true, false );

            dataGridAuthorityCategory.ItemsSource = tempTable;

            return true;
        }      

        /// <summary>
        ///  권한설정그룹 쿼리를 위한 Select쿼리문을 가져옵니다.
        /// </summary>
        /// <returns>Select 쿼리문</returns>
        private string GetAuthorityCategorySelectSql() {
            string sql = string.Empty;
            sql += " SELECT ";
            sql += " code AS category_code, name AS category_name ";
            sql += " FROM ";
            sql += " " + GMod.GetTransTable("authority_category");
            // Every branch leaves a WHERE clause in place before the text from GetTransWhr and the
            // ORDER BY are appended.
            if ( ( bool )btnAll.IsChecked ) {
                sql += " WHERE 1=1 ";
            } else if ( ( bool )btnMenu.IsChecked ) {
                sql += " WHERE code IN ( " + authority_category_Menu + " ) ";
            } else {
                sql += " WHERE code IN ( " + authority_category_Function + " ) ";
            }
            sql += GMod.GetTransWhr( string.Empty );
            sql += " ORDER BY code ";
            
            return sql;
        }

        /// <summary>
        /// 해당 메뉴의 권한 전체 혹은 전체해제를 진행한다.
        /// 설정외 권한 미설정 건 리턴 추가
        /// </summary>
        /// <param name="bAuth"> 전체권한 true, 전체해제 false</param>
        private void CheckAllAuth(bool bAuth) {
            // The row count becomes the progress dialog's maximum, and Increase is called once per
            // row, including skipped rows.
            double maxValue = double.Parse( m_dtSetTable.Rows.Count.ToString() );
                
            string msg = Resources.Str04424;
			if ( bAuth==false )
				msg = Resources.Str04425;

            ProgressDialog progress = new ProgressDialog();
            progress.Show(this.Owner, msg, maxValue);
           
            // Row i of m_dtSetTable is written to the grid row that shows it and to the database
            // through that row's handle. Rows hidden by the grid filter are skipped.
            for ( int i = 0; i < m_dtSetTable.Rows.Count; ++i ) {             
                progress.Increase();

                int rowHandle = dataGridSet.GetRowHandleByListIndex( i );
                if ( rowHandle < 0 ) continue;

                // Matched against name_ko, the untranslated name, so the fragments work in every
                // display language.
                if ( !m_dtSetTable.Rows[ i ][ "name_ko" ].ToString().Contains( "제한" )
                    && !m_dtSetTable.Rows[ i ][ "name_ko" ].ToString().Contains( "타지점 매입가 숨김" )
                    && !m_dtSetTable.Rows[ i ][ "name_ko" ].ToString().Contains( "재고이동 출고창고 고정" )
                    && !m_dtSetTable.Rows[ i ][ "name_ko" ].ToString().Contains( "[천년3S] 본인 자료만 사용" ) ) {
                    // Only flags whose matching able column is true are changed. Each one is set
                    // in the grid cell and also written to the database.
                    if ( Convert.ToBoolean( m_dtSetTable.Rows[ i ][ "view_auth_able" ] ).Equals( true ) ) {
                        // 뷰어는 체크된 반대로 세팅해줌
                        if ( GVar.ConfigDB.AddonToolSmart ) {
                            if ( m_dtSetTable.Rows[ i ][ "code" ].ToString() == "PosLimitFunction"
                                || m_dtSetTable.Rows[ i ][ "code" ].ToString() == "PosSumtotalInvisible"
                                || m_dtSetTable.Rows[ i ][ "code" ].ToString() == "PosCustomerSerchLimit" ) {
                                dataGridSet.SetCellValue( rowHandle, "view_auth_allow", !bAuth );
                                UpdateAuthSetTable( rowHandle, "view_auth_allow", !bAuth );
                            } else {
                                dataGridSet.SetCellValue( rowHandle, "view_auth_allow", bAuth );
                                UpdateAuthSetTable( rowHandle, "view_auth_allow", bAuth );
                            }
                        } else {
                            dataGridSet.SetCellValue( rowHandle, "view_auth_allow", bAuth );
                            UpdateAuthSetTable( rowHandle, "view_auth_allow", bAuth );
                        }
                    }
                    if ( Convert.ToBoolean( m_dtSetTable.Rows[ i ][ "input_auth_able" ] ).Equals( true ) ) {
                        dataGridSet.SetCellValue( rowHandle, "input_auth_allow", bAuth );
                        UpdateAuthSetTable( rowHandle, "input_auth_allow", bAuth );
                    }
                    if ( Convert.ToBoolean( m_dtSetTable.Rows[ i ][ "edit_auth_able" ] ).Equals( true ) ) {
                        dataGridSet.SetCellValue( rowHandle, "edit_auth_allow", bAuth );
                        UpdateAuthSetTable( rowHandle, "edit_auth_allow", bAuth );
                    }
                    if ( Convert.ToBoolean( m_dtSetTable.Rows[ i ][ "del_auth_able" ] ).Equals( true ) ) {
                        dataGridSet.SetCellValue( rowHandle, "del_auth_allow", bAuth );
                        UpdateAuthSetTable( rowHandle, "del_auth_allow", bAuth );
                    }
                } else {
                    // On clear-all, rows whose name contains a fragment are left as they are.
                    if ( bAuth ) {
                        if ( Convert.ToBoolean( m_dtSetTable.Rows[ i ][ "view_auth_able" ] ).Equals( true ) ) {
                            // 뷰어는 체크된 반대로 세팅해줌
                            if ( GVar.ConfigDB.AddonToolSmart ) {
                                if ( m_dtSetTable.Rows[ i ][ "code" ].ToString() == "PosLimitFunction"
                                    || m_dtSetTable.Rows[ i ][ "code" ].ToString() == "PosSumtotalInvisible"
                                    || m_dtSetTable.Rows[ i ][ "code" ].ToString() == "PosCustomerSerchLimit" ) {
                                    dataGridSet.SetCellValue( rowHandle, "view_auth_allow", bAuth );
                                    UpdateAuthSetTable( rowHandle, "view_auth_allow", bAuth );
                                } else {
                                    dataGridSet.SetCellValue( rowHandle, "view_auth_allow", !bAuth );
                                    UpdateAuthSetTable( rowHandle, "view_auth_allow", !bAuth );
                                }
                            } else {
                                dataGridSet.SetCellValue( rowHandle, "view_auth_allow", !bAuth );
                                UpdateAuthSetTable( rowHandle, "view_auth_allow", !bAuth );
                            }
                        }
                        if ( Convert.ToBoolean( m_dtSetTable.Rows[ i ][ "input_auth_able" ] ).Equals( true ) ) {
                            dataGridSet.SetCellValue( rowHandle, "input_auth_allow", !bAuth );
                            UpdateAuthSetTable( rowHandle, "input_auth_allow", !bAuth );
                        }
                        if ( Convert.ToBoolean( m_dtSetTable.Rows[ i ][ "edit_auth_able" ] ).Equals( true ) ) {
                            dataGridSet.SetCellValue( rowHandle, "edit_auth_allow", !bAuth );
                            UpdateAuthSetTable( rowHandle, "edit_auth_allow", !bAuth );
                        }
                        if ( Convert.ToBoolean( m_dtSetTable.Rows[ i ][ "del_auth_able" ] ).Equals( true ) ) {
                            dataGridSet.SetCellValue( rowHandle, "del_auth_allow", !bAuth );
                            UpdateAuthSetTable( rowHandle, "del_auth_allow", !bAuth );
                        }
                    }}
            }
            // The progress dialog is closed and the save notice shown once the whole loop has
            // finished.
            progress.Close();
            FloatMsg.Show( Resources.MSG_SAVE_SUCC, this );
        }

        /// <summary>
        /// _rowIndex 행과 _column 행에 대한 _value를 auth_set테이블에 갱신합니다.
        /// </summary>
        private bool UpdateAuthSetTable( int _rowIndex, string _column, bool _value ) {
            StringBuilder sql = new StringBuilder() ;
            string q2 = string.Empty;
            string user_group_code = GetRowKeyTable( this.dataGridUserGroup.View.FocusedRowHandle, this.dataGridUserGroup );
            string item_code = GetRowKeyTable( _rowIndex, this.dataGridSet );
            // The group code is written unquoted and the item code is quoted as text.
            string whr = string.Format( " auth_group_code = {0} ", user_group_code );
            whr += string.Format( " AND auth_item_code = '{0}' ", item_code );

            if ( GVar.Db.IsExistRow( "authority_set", whr ) ) {
                q2 = "UPDATE authority_set SET ";
                GVar.Db.UpdateAppendN( sql, _column, _value );
                GVar.Db.UpdateAppendN( sql, "data_updated", "NOW()" );
                GVar.Db.UpdateAppendN( sql, "data_updater", GVar.LoginUser.UserCode );
                sql.AppendFormat( " WHERE {0} = {1}", "auth_group_code", user_group_code );
                sql.AppendFormat( " AND auth_item_code = '{0}'", item_code );
                q2 += sql.ToString() ;
            } else {
                // The insert sets only the one changed allow column. The other allow columns get
                // whatever the table supplies, which the item query reads through IFNULL.
                q2 += " INSERT INTO authority_set "; 
                q2 += string.Format( " ( auth_group_code, auth_item_code, {0}, data_created, data_creator, data_updater ) ", _column ) ;
                q2 += " VALUES ( " ;
                // String.Format writes the bool as True or False text in the statement.
                q2 += string.Format( "{0}, '{1}', {2}, NOW(), {3}, {4}) ", user_group_code, item_code, _value, GVar.LoginUser.UserCode, GVar.LoginUser.UserCode ) ;
            }

            if ( GVar.Db.ExecuteNonQuery( q2 ) <= 0 ) {
                return false;
            }

            // Accepting changes clears the grid's pending edits on m_dtSetTable, since the value
            // is already stored.
            m_dtSetTable.AcceptChanges();

            return true;
        }

        /// <summary>
        /// 행 핸들로 해당 그리드의 행을 가져와
        /// 키 컬럼의 값을 리턴한다.
        /// </summary>
        /// <param name="_rowHandle">행 핸들</param>
        /// <param name="dataGrid">대상 그리드</param>
        /// <returns>키 컬럼의 값</returns>
        private string GetRowKeyTable( int _rowHandle, MjDataGrid dataGrid) {
            if ( _rowHandle < 0) {
                return null;
            }
            
            DataRowView variantRow = dataGrid.GetRow(_rowHandle) as DataRowView;

            if (variantRow == null) {
                variantRow = dataGrid.GetRow( 0 ) as DataRowView;
            }
            string key = dataGrid == dataGridSet ? "code" : "group_code" ;
            key = dataGrid == dataGridAuthorityCategory ? "category_code" : key;
            
            return variantRow.Row[key].ToString() ;
        }

        #endregion

        /// <summary>
        /// Checking or unchecking categories reruns the item query, which then filters by all
        /// checked codes.
        /// </summary>
        private void dataGridAuthorityCategory_SelectionChanged( object sender, GridSelectionChangedEventArgs e ) {

            if ( e.RoutedEvent == null ) return;
            AuthoritySetQuery();
        }

        /// <summary>
        /// Both the category list and the item query read the radio buttons, so both are reloaded,
        /// categories first.
        /// </summary>
        private void RadioButton_Click( object sender, RoutedEventArgs e ) {
            if ( e.RoutedEvent == null ) return;
            AuthorityCategoryQuery();
            AuthoritySetQuery();
        }

        /// <summary>
        /// A section change reruns the query through the query button.
        /// </summary>
        private void cmbSection_SelectionChanged( object sender, System.Windows.Controls.SelectionChangedEventArgs e ) {
            if ( e.RoutedEvent == null ) return;
            ControlsUtil.PerformClick( btnQuery );

        }

        /// <summary>
        /// Entering the checkbox selector column toggles the focused category's selection, using
        /// IsSelect to tell the current state. In any other column it acts like
        /// dataGridAuthorityCategory_CurrentItemChanged.
        /// </summary>
        private void dataview_Before_FocusedColumnChanged( object sender, FocusedColumnChangedEventArgs e ) {
            if ( e.NewColumn.FieldName.ToString() == "DX$CheckboxSelectorColumn" ) {
                if ( Convert.ToBoolean( dataGridAuthorityCategory.GetCellValue( dataGridAuthorityCategory.View.FocusedRowHandle, "IsSelect" ) ) ) {
                    dataGridAuthorityCategory.SetCellValue( dataGridAuthorityCategory.View.FocusedRowHandle, "IsSelect", false );
                } else {
                    dataGridAuthorityCategory.SelectItem( dataGridAuthorityCategory.View.FocusedRowHandle );
                }
                return;
            }

            if ( dataGridAuthorityCategory.SelectedItems.Count > 0 ) return;
            //마우스 액션 이벤트일 경우에..
            if ( e.RoutedEvent == null ) return;
            AuthoritySetQuery();

        }

        /// <summary>
        /// An office administrator may open this screen, but only a full admin may edit the
        /// all-office stock view item.
        /// </summary>
        private void dataviewSet_ShowingEditor( object sender, DevExpress.Xpf.Grid.ShowingEditorEventArgs e ) {
            if ( !GVar.LoginUser.IsAdmin ) {
                if ( ( (System.Data.DataRowView)e.Row )[ "code" ].ToString() == "(GV)AllOfficeStockView" ) {
                    FloatMsg.Show( Resources.Str04443, false, 1000 );
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// BeginInvoke defers the message box until the cell button click has finished processing.
        /// </summary>
        private void ButtonEditSettings_DefaultButtonClick( object sender, RoutedEventArgs e ) {
            this.Dispatcher.BeginInvoke( new Action( CellButtonClick ) );
        }

        private void CellButtonClick() {
            MjLib.MsgBox.ShowInformation( "대여 상세 현황", Resources.Str00012 );
        }

        /// <summary>
        /// The name column can be edited only while the office combo box view item row has focus.
        /// </summary>
        private void dataviewSet_FocusedRowChanged( object sender, FocusedRowChangedEventArgs e ) {
            var newRow = (System.Data.DataRowView)e.NewRow;
            if ( newRow == null )
                return;

            if ( newRow[ "code" ].ToString() == "(GV)OfficeComboBoxEnabledView" ) {
                col_name.AllowEditing = DevExpress.Utils.DefaultBoolean.True ;
            } else {
                col_name.AllowEditing = DevExpress.Utils.DefaultBoolean.False ;
            }
        }

    }
}
