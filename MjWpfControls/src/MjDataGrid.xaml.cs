/*
 * Extends the DevExpress grid with custom keyboard, mouse, row-numbering and context-menu
 * behaviour. OnLoaded subscribes the grid and view event handlers once per instance and takes a
 * snapshot of the layout string. OnPreviewKeyDown intercepts keys before the grid sees them: Tab
 * moves to the next cell, arrow keys are held at the edge columns in edit style, and Ctrl+C copies
 * a single cell. The mouse preview overrides keep a pressed flag that view_ShownEditor reads to
 * select the editor text. The column menu gains extra items only when m_isRestoreLayout is set,
 * and which items appear depends on m_mjGridMenuStyle and on whether the data has an "isSubTotal"
 * column.
 */
using System;
using System.Windows;
using System.IO;
using System.Windows.Threading;
using System.Windows.Input;
using System.Data;
using MjLib;
using System.Collections.ObjectModel;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Serialization;
using System.Linq;
using System.ComponentModel;

namespace MjWpfControls
{
	public partial class MjDataGrid : GridControl
	{
		public MjLib.IConfigManager m_cfgGrid = null;
		/// <summary>
		/// When true, ColumnMenuCustomize and MjDataGrid_ShowGridMenu add the custom layout, print
		/// and subtotal items; when false, the column menu only loses the removed default items.
		/// </summary>
		private bool m_isRestoreLayout = false;
        private MemoryStream m_defaultLayoutStream;
        public bool m_bGridInited = false;
        /// <summary>
        /// Only MjDataGridStyle.EditStyle turns on the edge-column arrow-key blocking in
        /// OnPreviewKeyDown.
        /// </summary>
        private MjDataGridStyle m_eStyle;
        private MjGridMenuStyle m_mjGridMenuStyle; //그리드 메뉴 초기화 설정(초기화설정, 사용자설정 고정, 설정 닉프린트, 화면총계 소계 설정)

        /// <summary>
        /// Set at the end of OnLoaded so that a later Loaded event does not subscribe the same
        /// handlers a second time.
        /// </summary>
        private bool m_isOnLoaded = false;
        /// <summary>
        /// Layout string captured in OnLoaded after the store mode is set to All, so it includes
        /// every serializable property.
        /// </summary>
        private string m_sLoadedLayout = null;

        /// <summary>
        /// True between preview mouse down and up; view_ShownEditor reads it to tell an editor
        /// opened by a click from one opened by the keyboard.
        /// </summary>
        private bool m_bMouseDown = false;

        /// <summary>
        /// True only while the last key passed through the grid was Enter; any other key, or a
        /// change of the current column, clears it.
        /// </summary>
        public bool IsEnterKeyPressed { get; set; }
        public bool PrintYN { get; set; }
        public bool IsPrintNoColumn { get; set; }

        /// <summary>
        /// Defaults of 22 for row height and 12 for font size, used until other values are applied.
        /// </summary>
        private double m_dDefaultRowHeight = 22;
        private double m_dDefaultRowFont = 12;

        private bool m_bUseAlternatingRows = false;

        private string[] m_PriceAverage;
        private double m_dTotalAmount;
        private double m_dTotalQty;
        public bool isCellValueChangedNotEvent;
        public bool isRowSelectedSummary;
        /// <summary>
        /// Static, so a single counter is shared by every MjDataGrid instance in the process rather
        /// than one per grid.
        /// </summary>
        public static int SumCount;
        private bool m_bPercent;
        private bool m_isAllowSubTotalColor;
        private bool m_isDecNum;
        private string[] m_totalSummaryCustomTypeCalcAvgColumns;
        private string[] noneCalcFieldNames;
        private int[] horizontalMergeRows;
        private string[] horizontalStandardMergeColFieldNames;
        private string[] horizontalMergeColFieldNames;
        private string[] m_excelLastMergeRowDatas;
        private bool m_IsRefreshDataClearSort;
        private double sumVal;
        private int iSumCount;

        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            base.OnLoaded(sender, e);

            // Loaded can fire again when the control is re-attached to the visual tree; returning
            // here keeps handlers from stacking up. In the designer, nothing is wired at all.
            if (m_isOnLoaded || DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            CustomUnboundColumnData += MjDataGrid_CustomUnboundColumnData;
            CurrentColumnChanged += new CurrentColumnChangedEventHandler(MjDataGrid_CurrentColumnChanged);
            View.ShowGridMenu += new GridMenuEventHandler(MjDataGrid_ShowGridMenu);
            View.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            EndSorting += MjDataGrid_EndSorting;

            // Runs only over the columns that exist at load time; columns added later keep their
            // spin-on-wheel setting.
            DisableMouseWheelDatachanging();

            //============================================================
            // 레이아웃 저장 시 대상 처리
            // 로드 되지 않은 상태에서 레이아웃을 저장하면, 해당 정보가 유실되는 문제
            // 명시적으로 저장 모드를 Set 해야함
            DXSerializer.SetStoreLayoutMode(this, StoreLayoutMode.All);
            // Must follow SetStoreLayoutMode; without it, only part of the layout would be written
            // into the saved string.
            m_sLoadedLayout = this.GetLayoutString();
            //============================================================

            m_isOnLoaded = true;
        }

        protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            // Only an unmodified Tab is taken over; Shift+Tab and Ctrl+Tab go on to the grid's
            // default handling.
            if (m_IsMoveColumnTabKey && e.Key == Key.Tab && e.KeyboardDevice.Modifiers == ModifierKeys.None)
            {
                e.Handled = true;
                View.MoveNextCell();
                return;
            }

            if (m_eStyle == MjDataGridStyle.EditStyle)
            {
                // Assumes View is a TableView; both branches below dereference tableView without a
                // null check.
                var tableView = View as TableView;  // tableView에 따라서, method 확장

                if (e.Key == Key.Right && e.KeyboardDevice.Modifiers == ModifierKeys.None)          // right key를 눌렀?
                {
                    // On the last visible column, Right is swallowed unless a TextEdit is active,
                    // has a selection shorter than its text and has its caret before the end. With
                    // empty text, 0 >= 0 is true, so Right is always blocked there.
                    if (CurrentColumn == tableView.VisibleColumns[tableView.VisibleColumns.Count - 1])
                    {
                        // GetType() is compared exactly, so editors that derive from TextEdit are
                        // treated like non-text editors and the key is blocked.
                        if (tableView.ActiveEditor == null || tableView.ActiveEditor.GetType() != typeof(TextEdit))
                        {
                            e.Handled = true;
                            return;
                        }

                        TextEdit edit = (TextEdit)tableView.ActiveEditor;

                        if (edit.SelectionLength >= edit.Text.Length || edit.CaretIndex >= edit.Text.Length)
                        {
                            e.Handled = true;
                            return;
                        }
                    }
                }
                else if (e.Key == Key.Left && e.KeyboardDevice.Modifiers == ModifierKeys.None)      // left key를 눌렀?
                {
                    // On the first visible column, Left is swallowed unless a TextEdit is active
                    // and has a selection or the caret is past the start. With no selection, a
                    // plain Left is blocked there only when the caret is at the start.
                    if (CurrentColumn == tableView.VisibleColumns[0])
                    {
                        if (tableView.ActiveEditor == null || tableView.ActiveEditor.GetType() != typeof(TextEdit))
                        {
                            e.Handled = true;
                            return;
                        }

                        TextEdit edit = (TextEdit)tableView.ActiveEditor;

                        if (edit.SelectionLength == 0 && edit.CaretIndex <= 0)
                        {
                            e.Handled = true;
                            return;
                        }                        
                    }
                }
            }


            // Keyboard.Modifiers must equal Control exactly, so Ctrl+Shift+C is not caught here.
            // The CellCopy setting is the same one the custItem_CellCopy menu item shows.
            if (Properties.Settings1.Default.CellCopy && Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.C) //CTRL + C 키에 대한 처리(PreviewKeyDown이 OnKeyDowun보다 선행하기 때문에 PreviewKeyDwon 에서 처리 해줘야함)
            {
                var tableView = View as TableView;
                // Only the focused cell is copied, as its ToString() text, even when several cells
                // or rows are selected.
                object cellValue = tableView.Grid.GetCellValue(tableView.FocusedRowHandle, tableView.FocusedColumn);
                // A null or empty cell marks the key handled and returns, so the clipboard is left
                // unchanged and base handling and the Enter flag update are skipped.
                if (cellValue != null && !String.IsNullOrEmpty(cellValue.ToString()))
                {
                    try
                    {
                        // Clipboard access can throw when another process holds the clipboard; the
                        // catch below passes the key to base handling but still marks it handled.
                        Clipboard.SetDataObject(cellValue.ToString());
                    }
                    catch (Exception)
                    {
                        // Clipboard.SetDataObject 내부 Exception 발생 시 기본 처리로 넘김
                        base.OnPreviewKeyDown(e);
                        e.Handled = true;
                        return;
                    }
                }
                else
                {
                    e.Handled = true;
                    return;
                }
                // After a successful copy, Handled stops the grid's own copy from also running,
                // but execution still falls through to base.OnPreviewKeyDown and clears
                // IsEnterKeyPressed.
                e.Handled = true;
            }

            base.OnPreviewKeyDown(e);

            // The early returns above leave IsEnterKeyPressed as it was, so Tab, a blocked arrow
            // key or a skipped Ctrl+C do not reset it.
            if (e.Key == Key.Enter)
            {
                this.IsEnterKeyPressed = true;
            }
            else
            {
                this.IsEnterKeyPressed = false;
            }
        }

        private void DisableMouseWheelDatachanging()
        {
            // GridControl 내부 HorizontalScroll Data Changing 시 Array 안의 String 값들이 증가되는 현상 Spin on Mouse Wheel 속성을 껐음 
            foreach (GridColumn gridColumn in this.Columns)
            {
                // The `as` cast also matches settings types that derive from TextEditSettings;
                // columns with other editor settings are left unchanged.
                var textEditSetting = gridColumn.ActualEditSettings as DevExpress.Xpf.Editors.Settings.TextEditSettings;
                if (textEditSetting != null)
                {
                    textEditSetting.AllowSpinOnMouseWheel = false;
                }
            }
        }

        private void MjDataGrid_EndSorting(object sender, RoutedEventArgs e)
        {
            // With no visible rows (an empty or fully filtered grid), MoveFirstRow is skipped.
            if (m_MoveFirstScroll && VisibleRowCount > 0)
            {
                View.MoveFirstRow();
            }
        }

        /// <summary>
        /// Sets whether finishing a sort scrolls back to the first row; when called with no
        /// argument it turns that on.
        /// </summary>
        public void SetEndSrotingMoveFirstScroll(bool _bMoveFirst = true)
        {
            m_MoveFirstScroll = _bMoveFirst;
        }

        protected override void OnPreviewMouseDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            m_bMouseDown = true;
            base.OnPreviewMouseDown(e);
        }
        protected override void OnPreviewMouseUp(System.Windows.Input.MouseButtonEventArgs e)
        {
            m_bMouseDown = false;
            base.OnPreviewMouseUp(e);
        }

        private void view_ShownEditor(object sender, EditorEventArgs e)
        {
            if (m_bMouseDown)
            {
                // Queued on the dispatcher so it runs after the current mouse input has been
                // processed, so the click's own caret placement does not undo the selection.
                Dispatcher.BeginInvoke(new Action(() => e.Editor.SelectAll()));
            }
        }

        private void MjDataGrid_CustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
        {
            if (e.Column.FieldName == "RowNumber")
            {               
                // Numbers follow the on-screen order, not the source order: source row 5 shown
                // first after a sort gets handle -> visible index 0 -> value 1. Sorting or
                // filtering renumbers the rows.
                e.Value = (base.GetRowVisibleIndexByHandle(base.GetRowHandleByListIndex(e.ListSourceRowIndex)) + 1);
            }                        
        }

        private void MjDataGrid_CurrentColumnChanged(object sender, CurrentColumnChangedEventArgs e)
        {
            this.IsEnterKeyPressed = false;
        }

        private void ColumnMenuCustomize()
        {
            // Dev.Express 규정 상 Menu Customize 시 Column Menu 중 Best Fit, Best Fit Columns, Search Panel, Group Column, Group Box 는 사용 금지
            // 메뉴 제거하는 Action을 먼저 실행해야 하고, 아니면 메뉴가 밀림.

            BarManagerActionCollection customizations = View.ColumnMenuCustomizations;
            // These removals are added on every call; calling ColumnMenuCustomize more than once
            // adds duplicate actions to the same collection.
            customizations.Add(new RemoveBarItemAndLinkAction { ItemName = "ItemGroupColumn" });
            customizations.Add(new RemoveBarItemAndLinkAction { ItemName = "ItemGroupBox" });
            customizations.Add(new RemoveBarItemAndLinkAction { ItemName = "BestFit" });
            customizations.Add(new RemoveBarItemAndLinkAction { ItemName = "BestFitColumns" });
            customizations.Add(new RemoveBarItemAndLinkAction { ItemName = "SearchPanel" });

            // 레이아웃 저장인 경우
            if (m_isRestoreLayout)
            {
                BarButtonItem customItem;
                // OnlyInitMenu also removes the column chooser and keeps only the reset-layout and
                // sort-clear items added after this block.
                if (m_mjGridMenuStyle == MjGridMenuStyle.OnlyInitMenu)
                {                   
                    customizations.Add(new RemoveBarItemAndLinkAction { ItemName = "ItemColumnChooser" });
                }
                else
                {                     
                    customizations.Add(new BarItemLinkSeparator());

                    customItem = new BarButtonItem
                    {
                        Name = "custItem_RowHeightChange",
                        Content = Properties.Resources.Str001,
                        Glyph = new System.Windows.Media.Imaging.BitmapImage(
                                                new Uri(string.Format(@"pack://application:,,,/MjWpfControls;component/Images/{0}_16.png", "설정"))),
                    };
                    // Every custom item shares customItem_ItemClick; apart from Content and Glyph,
                    // only the Name differs from item to item.
                    customItem.ItemClick += customItem_ItemClick;
                    customizations.Add(customItem);

                    customItem = new BarButtonItem
                    {
                        Name = "custItem_FontSizeChange",
                        Content = Properties.Resources.Str002,
                        Glyph = new System.Windows.Media.Imaging.BitmapImage(
                                                new Uri(string.Format(@"pack://application:,,,/MjWpfControls;component/Images/{0}_16.png", "설정"))),
                    };
                    customItem.ItemClick += customItem_ItemClick;
                    customizations.Add(customItem);

                    customItem = new BarButtonItem
                    {
                        Name = "custItem_AlternateRowBackgroundck",
                        Content = Properties.Resources.Str050,
                        Glyph = new System.Windows.Media.Imaging.BitmapImage(
                                                new Uri(string.Format(@"pack://application:,,,/MjWpfControls;component/Images/{0}_16.png", "설정"))),
                    };
                    customItem.ItemClick += customItem_ItemClick;
                    customizations.Add(customItem);

                    // The extra alternate-row item is added only when m_bUseAlternatingRows is
                    // already true when the customizations are built.
                    if (m_bUseAlternatingRows)
                    {
                        customItem = new BarButtonItem
                        {
                            Name = "custItem_AlternateRowBackground",
                            Content = Properties.Resources.Str003,
                            Glyph = new System.Windows.Media.Imaging.BitmapImage(
                                                    new Uri(string.Format(@"pack://application:,,,/MjWpfControls;component/Images/{0}_16.png", "설정"))),
                        };
                        customItem.ItemClick += customItem_ItemClick;
                        customizations.Add(customItem);
                    }

                    customItem = new BarButtonItem
                    {
                        Name = "custItem_CellCopy",
                        Content = Properties.Settings1.Default.CellCopy == true ? Properties.Resources.Str116 : Properties.Resources.Str115,
                        Glyph = new System.Windows.Media.Imaging.BitmapImage(
                                                new Uri(string.Format(@"pack://application:,,,/MjWpfControls;component/Images/{0}_16.png", "설정"))),
                    };
                    customItem.ItemClick += customItem_ItemClick;
                    customizations.Add(customItem);

                    // The print option is left out only for NonPrintSettings; any other
                    // non-OnlyInitMenu style gets it.
                    if (m_mjGridMenuStyle != MjGridMenuStyle.NonPrintSettings)
                    {
                        customizations.Add(new BarItemLinkSeparator());

                        customItem = new BarButtonItem
                        {
                            Name = "custItem_PrintOptionWindow",
                            Content = Properties.Resources.Str004,
                            Glyph = new System.Windows.Media.Imaging.BitmapImage(
                                                        new Uri(string.Format(@"pack://application:,,,/MjWpfControls;component/Images/{0}_16.png", "인쇄"))),
                        };
                        customItem.ItemClick += customItem_ItemClick;
                        customizations.Add(customItem);
                    }
                }
                                
                customizations.Add(new BarItemLinkSeparator());

                customItem = new BarButtonItem
                {
                    Name = "custItem_ResetLayout",
                    Content = Properties.Resources.Str005,
                    Glyph = new System.Windows.Media.Imaging.BitmapImage(
                                            new Uri(string.Format(@"pack://application:,,,/MjWpfControls;component/Images/{0}_16.png", "설정"))),
                };
                customItem.ItemClick += customItem_ItemClick;
                customizations.Add(customItem);

                customItem = new BarButtonItem
                {
                    Name = "custItem_IfRefreshDataDoesClearSort",
                    Content = Properties.Resources.Str118,
                    Glyph = new System.Windows.Media.Imaging.BitmapImage(
                                            new Uri(string.Format(@"pack://application:,,,/MjWpfControls;component/Images/{0}_16.png", "설정"))),
                };
                customItem.ItemClick += customItem_ItemClick;
                customizations.Add(customItem);
            }                        
        }

        private void MjDataGrid_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            // Unlike ColumnMenuCustomizations, e.Customizations apply only to the menu being shown
            // now, so the subtotal items are rebuilt on each opening.
            if (e.MenuType != GridMenuType.Column)
            {
                return;
            }

            // Sources other than DataTable, and empty tables, get no subtotal items.
            var dt = ItemsSource as DataTable;
            if (dt == null || dt.Rows.Count == 0)
            {
                return;
            }

            // Both conditions are needed: restore-layout mode and a column named exactly
            // "isSubTotal" in the bound table.
            if (m_isRestoreLayout && dt.Columns.Contains("isSubTotal"))
            {
                e.Customizations.Add(new BarItemLinkSeparator());

                BarButtonItem customItem = new BarButtonItem
                {
                    Name = "custItem_ShowOnlySubTotal",
                    Content = Properties.Resources.Str006,
                    Glyph = new System.Windows.Media.Imaging.BitmapImage(
                                            new Uri(string.Format(@"pack://application:,,,/MjWpfControls;component/Images/{0}_16.png", "소계"))),
                };
                customItem.ItemClick += customItem_ItemClick;
                e.Customizations.Add(customItem);

                customItem = new BarButtonItem
                {
                    Name = "custItem_CancelShowOnlySubTotal",
                    Content = Properties.Resources.Str007,
                    Glyph = new System.Windows.Media.Imaging.BitmapImage(
                                            new Uri(string.Format(@"pack://application:,,,/MjWpfControls;component/Images/{0}_16.png", "소계만보기"))),
                };
                customItem.ItemClick += customItem_ItemClick;
                e.Customizations.Add(customItem);
            }
        }

        private void BandMenuCustomize()
        {
            // The direct cast requires a TableView; any other view type throws
            // InvalidCastException here.
            System.Collections.ObjectModel.Collection<IBarManagerControllerAction> customizations = ((TableView)View).BandMenuCustomizations;
            customizations.Add(new RemoveBarItemAndLinkAction { ItemName = "ItemGroupBox" });
            customizations.Add(new RemoveBarItemAndLinkAction { ItemName = "SearchPanel" });
            // Compared with the column menu, the band menu additionally loses the filter editor
            // and the column chooser in every mode, not only in OnlyInitMenu.
            customizations.Add(new RemoveBarItemAndLinkAction { ItemName = "FilterEditor" });
            customizations.Add(new RemoveBarItemAndLinkAction { ItemName = "ItemColumnChooser" });
        }
    }
}
