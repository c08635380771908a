/*
 * Adds a custom context menu to the grid and saves and restores its layout, print settings and row
 * sizing. The settings are stored in one of two places: values in an IConfigManager, keyed by the
 * grid's Name plus suffixes, or an XML file per window and grid. SetMjStyle must run first. It
 * fixes the default row height and font, stores the config manager, takes a snapshot of the
 * default layout, builds the layout file path and restores any saved layout. MjSaveLayout writes
 * the state back to whichever store is in use, and ClearLayout or the reset menu item removes it.
 * SendEmail builds a report from the grid and exports it as HTML, reading and updating the stored
 * scale factors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using DevExpress.Xpf.Grid;
using MjLib;
using DevExpress.Xpf.Bars;

namespace MjWpfControls
{
    public partial class MjDataGrid : DevExpress.Xpf.Grid.GridControl
    {
        /// <summary>
        /// Handles every item of the custom menu by matching its Name. Popups are placed at the
        /// grid's top-left corner and owned by the grid's window. Most settings changes go into
        /// Properties.Settings1 and are saved at once.
        /// </summary>
        private void customItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item.Name == "custItem_ResetLayout")
            {
                // Answering No leaves the stored layout untouched.
                if (MessageBox.Show(Properties.Resources.Str008, Properties.Resources.Str009, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    return;

                // The config store is used when present; otherwise the layout file is deleted. The
                // two branches match the two storage modes of MjSaveLayout.
                if (m_cfgGrid != null)
                    ClearLayout(m_cfgGrid);
                else if (m_LayoutFilePath != string.Empty && File.Exists(m_LayoutFilePath))
                    File.Delete(m_LayoutFilePath);

                MessageBox.Show(Properties.Resources.Str010, Properties.Resources.Str011);
                // Setting m_bGridInited makes MjSaveLayout return early, so the grid's current
                // in-memory layout is not written back over the cleared store.
                m_bGridInited = true;
                return;
            }
            else if (e.Item.Name == "custItem_SetupAllowPrint")
            {
                PrintColumnSelectWindow win = new PrintColumnSelectWindow(this);
                win.Owner = Window.GetWindow(this);
                win.ShowDialog();
                return;
            }
            else if(e.Item.Name == "custItem_ShowOnlySubTotal")
            {
                // Toggles a filter on the isSubTotal column. With an empty filter, or one without
                // "=" such as "[isSubTotal] <> 0", the filter becomes "[isSubTotal] = 0". A second
                // click finds "=" and clears the filter.
                if (!this.FilterString.Contains("="))
                {
                    this.FilterString = "[isSubTotal] = 0";
                }
                else
                {
                    this.FilterString = "";
                }
            }
            else if (e.Item.Name == "custItem_CancelShowOnlySubTotal")
            {
                // Same toggle, but for the "<>" filter. An empty filter, or "[isSubTotal] = 0",
                // becomes "[isSubTotal] <> 0", and a second click clears it.
                if (!this.FilterString.Contains("<>"))
                {
                    this.FilterString = "[isSubTotal] <> 0";
                }
                else
                {
                    this.FilterString = "";
                }
            }
            else if (e.Item.Name == "custItem_RowHeightChange")
            {
                // The popup is given the current row style string so it can show the current
                // height. SetRowHeight applies the new value only when the dialog returns true.
                MJDataGridSizePopup w = new MJDataGridSizePopup(SizeChangeType.HeightSize,GetRowChangedStyle(SizeChangeType.HeightSize));
                // PointToScreen returns device pixels. TransformFromDevice converts them to WPF
                // device-independent units, which is what Window.Left and Top expect, so the popup
                // lines up on scaled displays.
                Point p = base.PointToScreen(new Point(0, 0));
                p = PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice.Transform(p);
                w.Left = p.X;
                w.Top = p.Y;
                w.Owner = Window.GetWindow(this);

                if (w.ShowDialog() == true)
                {
                    SetRowHeight(w.ChangeSize);
                }
            }
            else if (e.Item.Name == "custItem_FontSizeChange")
            {
                // Works the same way as the row height item, but for font size, applied through
                // SetRowFontSize.
                MJDataGridSizePopup w = new MJDataGridSizePopup(SizeChangeType.FontSize, GetRowChangedStyle(SizeChangeType.FontSize));
                Point p = base.PointToScreen(new Point(0, 0));
                p = PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice.Transform(p);
                w.Left = p.X;
                w.Top = p.Y;
                w.Owner = Window.GetWindow(this);

                if (w.ShowDialog() == true)
                {
                    SetRowFontSize(w.ChangeSize);
                }
            }
            else if (e.Item.Name == "custItem_AlternateRowBackground")
            {
                // The color can only be changed while alternating rows are switched on in the
                // settings; otherwise an error message is shown and nothing changes.
                if (Properties.Settings1.Default.AlternateRowBackgroundck == true)
                {
                    MJDataGridAlternateRowBackgroundPopup w = new MJDataGridAlternateRowBackgroundPopup(Properties.Settings1.Default.AlternateRowBackground);
                    Point p = base.PointToScreen(new Point(0, 0));
                    p = PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice.Transform(p);
                    w.Left = p.X;
                    w.Top = p.Y;
                    w.Owner = Window.GetWindow(this);

                    if (w.ShowDialog() == true)
                    {
                        // The settings are saved only when the chosen color differs, which avoids
                        // a needless Save.
                        if (Properties.Settings1.Default.AlternateRowBackground != w.mColor)
                        {
                            Properties.Settings1.Default.AlternateRowBackground = w.mColor;
                            Properties.Settings1.Default.Save();
                        }

                        TableView mGrid = base.View as TableView;
                        // The cast expects the grid's brush to be a SolidColorBrush, which is what
                        // SetMjStyle and this handler assign.
                        if (((SolidColorBrush)mGrid.AlternateRowBackground).Color != w.mColor)
                        {
                            mGrid.AlternateRowBackground = new SolidColorBrush(w.mColor);
                        }
                    }
                }
                else
                {
                    MjLib.MsgBox.ShowError(Properties.Resources.Str113, "");
                    return;
                }
            }
            else if (e.Item.Name == "custItem_AlternateRowBackgroundck")
            {
                MJDataGridAlternateRowBackgroundPopup p2 = new MJDataGridAlternateRowBackgroundPopup(Properties.Settings1.Default.AlternateRowBackground);
                TableView sasa = base.View as TableView;
                // No switches alternating rows off. The grid brush and the stored color are both
                // reset to white, and the flag is cleared.
                if (MessageBox.Show(Properties.Resources.Str112, Properties.Resources.Str050, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    sasa.AlternateRowBackground = new SolidColorBrush(System.Windows.Media.Colors.White);
                    Properties.Settings1.Default.AlternateRowBackgroundck = false;
                    Properties.Settings1.Default.AlternateRowBackground = System.Windows.Media.Colors.White;
                    Properties.Settings1.Default.Save();
                }
                else
                {
                    // Yes turns the flag on and stores the fixed default color whenever the grid's
                    // current color differs from it. The grid's brush itself is not changed here.
                    Properties.Settings1.Default.AlternateRowBackgroundck = true;

                    if (((SolidColorBrush)sasa.AlternateRowBackground).Color != (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFE1F6FD"))
                    {
                        Properties.Settings1.Default.AlternateRowBackground = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFE1F6FD");
                    }
                    Properties.Settings1.Default.Save();
                }
            }
            else if (e.Item.Name == "custItem_PrintOptionWindow")
            {
                MjDataGridPrintOptionWindow w = new MjDataGridPrintOptionWindow(this);
                Point p = base.PointToScreen(new Point(0, 0));
                p = PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice.Transform(p);
                w.Left = p.X;
                w.Top = p.Y;
                w.Owner = Window.GetWindow(this).Owner;
                w.ShowDialog();
            }
            else if (e.Item.Name == "custItem_CellCopy")
            {
                // Toggles the CellCopy setting after a confirmation. The item's caption is swapped
                // so it reflects the new state.
                if (Properties.Settings1.Default.CellCopy == true)
                {
                    if (MessageBox.Show(Properties.Resources.Str117, Properties.Resources.Str051, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        Properties.Settings1.Default.CellCopy = false;
                        Properties.Settings1.Default.Save();
                        e.Item.Content = Properties.Resources.Str115;
                    }
                }
                else
                {
                    if (MessageBox.Show(Properties.Resources.Str114, Properties.Resources.Str051, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        Properties.Settings1.Default.CellCopy = true;
                        Properties.Settings1.Default.Save();
                        e.Item.Content = Properties.Resources.Str116;
                    }
                }
            }
            else if (e.Item.Name == "custItem_IfRefreshDataDoesClearSort")
            {
                // The popup receives m_cfgGrid. After OK, the flag is re-read from that store,
                // under the same key SetMjStyle reads, so the field matches what the popup left
                // there. When the key is missing the value defaults to false.
                MjDataGridRefreshDataClearSortPopup win = new MjDataGridRefreshDataClearSortPopup(m_cfgGrid);
                Point p = base.PointToScreen(new Point(0, 0));
                p = PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice.Transform(p);
                win.Left = p.X;
                win.Top = p.Y;
                win.Owner = Window.GetWindow(this);
                if (win.ShowDialog() == true)
                {
                    m_IsRefreshDataClearSort = bool.Parse(m_cfgGrid.GetValue("그리드_조회_정렬초기화", false.ToString()));
                }
            }
        }

        /// <summary>
        /// Removes every config entry this grid writes under its Name: the layout, the
        /// print-disabled column list, the row and print settings, the print content and both scale
        /// factors. After this, RestoreLayout falls back to the current defaults.
        /// </summary>
        public void ClearLayout(IConfigManager _cfgGrid)
        {
            _cfgGrid.DeleteKey(this.Name);

            _cfgGrid.DeleteKey(this.Name + "_DisPrinting");
            _cfgGrid.DeleteKey(this.Name + "_RowChanged");
            _cfgGrid.DeleteKey(this.Name + "_PrintContent");
            _cfgGrid.DeleteKey(this.Name + "_ScaleFactor");
            _cfgGrid.DeleteKey(this.Name + "_FScaleFactor");
        }

        /// <summary>
        /// Uses whichever store SetMjStyle or ChangeLayout assigned. A null m_cfgGrid selects the
        /// layout file path instead.
        /// </summary>
        public void RestoreLayout()
        {
            RestoreLayout(m_cfgGrid);
        }

        /// <summary>
        /// Restores the saved state in three independent steps: the DevExpress layout, the columns
        /// excluded from printing, and the row and print options. A failure in one step is reported
        /// through GMod.ExceptionCommon without stopping the steps after it.
        /// </summary>
        public void RestoreLayout(IConfigManager _cfgGrid)
        {
            String sAAA;
            if (_cfgGrid != null)
            {
                // 그리드 상태 복원
                try
                {
                    string sLayout = _cfgGrid.GetValue(this.Name, string.Empty);
                    if (sLayout != string.Empty)
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            StreamWriter sw = new StreamWriter(ms);

                            sw.Write(sLayout);
                            sw.Flush();
                            // Rewinds the stream after writing so RestoreLayoutFromStream reads
                            // the layout from the beginning.
                            ms.Position = 0;

                            base.RestoreLayoutFromStream(ms);
                        }
                    }
                }
                catch (Exception ex)
                {
                    GMod.ExceptionCommon(ex, true, "그리드 레이아웃 복원 오류");
                }

                // 출력여부 복원
                sAAA = _cfgGrid.GetValue(this.Name + "_DisPrinting", string.Empty);
                if (sAAA != string.Empty)
                {
                    // The saved list ends with ";", for example "Price;Memo;". Split then yields a
                    // final empty entry, which ends the loop at the break.
                    String[] aaa = sAAA.Split(';');
                    foreach (String temp in aaa)
                    {
                        if (temp == string.Empty)
                            break;
                        try
                        {
                            // Field names of columns that no longer exist are skipped. An
                            // exception stops processing of the remaining names.
                            GridColumn ClickedColumn = base.Columns.GetColumnByFieldName(temp);
                            if (ClickedColumn != null)
                                base.Columns[temp].AllowPrinting = false;
                        }
                        catch (Exception ex)
                        {
                            GMod.ExceptionCommon(ex, true, "그리드 AllowPrinting 복원오류" + temp);
                            break;
                        }
                    }
                }

                // RowChanged 설정 복원
                sAAA = _cfgGrid.GetValue(this.Name + "_RowChanged", string.Empty);

                // Every value starts from the current defaults, so a key missing from the saved
                // string keeps that default. An empty saved string ends the loop at once and
                // resets the rows to m_dDefaultRowHeight and m_dDefaultRowFont.
                double richRowHeight = m_dDefaultRowHeight;
                double richRowFont = m_dDefaultRowFont;
                bool richWorkWrap = true;
                double richPrintTitleFont = this.mjdatagridprintoption.PrintTitleFont;
                double richPrintHeaderFont = this.mjdatagridprintoption.PrintHeaderFont;
                MjVerticalAlignment richPrintVerticalAlignment = this.mjdatagridprintoption.PrintVerticalAlignment;
                double richPrintTextFont = this.mjdatagridprintoption.PrintTextFont;
                double richPrintLineHeight = this.mjdatagridprintoption.PrintLineHeight;
                Boolean richPrintDate = true;

                try
                {
                    String[] aaa = sAAA.Split(';');
                    // ex) Height=20;Font=17;WorkWrap=False;PrintTitleFont=10;PrintHeaderFont=9;
                    foreach (String temp in aaa)
                    {
                        if (temp == string.Empty)
                            break;
                        // An entry without "=" makes aaaa[1] throw. Any parse failure jumps to the
                        // catch before SetRowSize, so none of the parsed values are applied.
                        // Unknown keys are ignored.
                        string[] aaaa = temp.Split('=');
                        if (aaaa[0] == "Height")
                        {
                            richRowHeight = double.Parse(aaaa[1]);
                        }
                        else if (aaaa[0] == "Font")
                        {
                            richRowFont = double.Parse(aaaa[1]);
                        }
                        else if (aaaa[0] == "WorkWrap")
                        {
                            richWorkWrap = bool.Parse(aaaa[1]);
                        }
                        else if (aaaa[0] == "PrintTitleFont")
                        {
                            richPrintTitleFont = Double.Parse(aaaa[1]);
                        }
                        else if (aaaa[0] == "PrintHeaderFont")
                        {
                            richPrintHeaderFont = Double.Parse(aaaa[1]);
                        }
                        else if (aaaa[0] == "PrintVerticalAlignment")
                        {
                            // Only the exact words Top, Middle and Bottom are recognized; any
                            // other value keeps the current alignment.
                            if (aaaa[1] == "Top")
                            {
                                richPrintVerticalAlignment = MjVerticalAlignment.Top;
                            }
                            else if (aaaa[1] == "Middle")
                            {
                                richPrintVerticalAlignment = MjVerticalAlignment.Middle;
                            }
                            else if (aaaa[1] == "Bottom")
                            {
                                richPrintVerticalAlignment = MjVerticalAlignment.Bottom;
                            }
                        }
                        else if (aaaa[0] == "PrintDate")
                        {
                            richPrintDate = Boolean.Parse(aaaa[1]);
                        }
                        else if (aaaa[0] == "PrintTextFontSize")
                        {
                            richPrintTextFont = Double.Parse(aaaa[1]);
                        }
                        else if (aaaa[0] == "PrintLineHeight")
                        {
                            richPrintLineHeight = Double.Parse(aaaa[1]);
                        }
                    }
                    // Values are applied only after the whole string has parsed. For example,
                    // "Height=20;Font=17;WorkWrap=False;" sets the row height to 20, the font to
                    // 17 and turns wrapping off, while the print fonts and alignment keep their
                    // current values and PrintDate is set to true.
                    SetRowSize(richRowHeight, richRowFont);
                    mjdatagridprintoption.WorkWrap = richWorkWrap;
                    mjdatagridprintoption.PrintTitleFont = richPrintTitleFont;
                    mjdatagridprintoption.PrintHeaderFont = richPrintHeaderFont;
                    mjdatagridprintoption.PrintVerticalAlignment = richPrintVerticalAlignment;
                    mjdatagridprintoption.PrintDate = richPrintDate;
                    mjdatagridprintoption.PrintTextFont = richPrintTextFont;
                    mjdatagridprintoption.PrintLineHeight = richPrintLineHeight;
                }
                catch (Exception ex)
                {
                    GMod.ExceptionCommon(ex, true, "그리드 RowChanged 복원오류");
                }
            }
            else
            {
                // File mode without a file path (SetMjStyle was not given a window, or restoring
                // was disabled) shows a message and restores nothing.
                if (m_LayoutFilePath == string.Empty)
                {
                    MessageBox.Show(Properties.Resources.Str012);
                    return;
                }

                // A missing layout file simply means nothing has been saved yet, so the grid keeps
                // its current layout.
                if (!File.Exists(m_LayoutFilePath) == true)
                    return;

                // 그리드 상태 복원
                try
                {
                    base.RestoreLayoutFromXml(m_LayoutFilePath);
                }
                catch (Exception ex)
                {
                    GMod.ExceptionCommon(ex, true, "");
                }
            }
        }

        public void SetMjStyle
        (
            Control _win,
            MjDataGridStyle _eStyle,
            CustomSummaryType _useCustomSummary = CustomSummaryType.None,
            bool _isRestoreLayout = true,
            String _configFileSuffix = null,
            bool _isReLoad = false,
            bool _isMoveColumnTabKey = true
        )
        {
            // Uses no config store, so layouts go to the per-window file.
            SetMjStyle(null, _win, _eStyle, _useCustomSummary, _isRestoreLayout, _configFileSuffix, _isReLoad, _isMoveColumnTabKey);
        }

        public void SetMjStyle
        (
            IConfigManager _cfgGrid,
            Control _win,
            MjDataGridStyle _eStyle,
            CustomSummaryType _useCustomSummary = CustomSummaryType.None,
            bool _isRestoreLayout = true,
            String _configFileSuffix = null,
            bool _isReLoad = false,
            bool _isMoveColumnTabKey = true
        )
        {
            // Delegates with a default builder and then attaches the custom summary handler.
            SetMjStyle(_cfgGrid, _win, _eStyle, new MjDataGridStyleBuilder(), _isRestoreLayout, _configFileSuffix, _isReLoad, _isMoveColumnTabKey);
            if (_useCustomSummary == CustomSummaryType.Normal)
            {
                // Removing the handler before adding it keeps exactly one subscription when
                // SetMjStyle is called again, for example on reload.
                this.CustomSummary -= new DevExpress.Data.CustomSummaryEventHandler(MjDataGrid_CustomSummary);
                this.CustomSummary += new DevExpress.Data.CustomSummaryEventHandler(MjDataGrid_CustomSummary);
            }
        }

        public void SetMjStyle(
            Control _win,
            MjDataGridStyle _eStyle,
            MjDataGridStyleBuilder _builder,
            bool _isRestoreLayout = true,
            String _configFileSuffix = null,
            bool _isReLoad = false,
            bool _isMoveColumnTabKey = true
        )
        {
            SetMjStyle(null, _win, _eStyle, _builder, _isRestoreLayout, _configFileSuffix, _isReLoad, _isMoveColumnTabKey);
        }

        public void SetMjStyle
        (
            IConfigManager _cfgGrid,
            Control _win,
            MjDataGridStyle _eStyle,
            MjDataGridStyleBuilder _builder,
            bool _isRestoreLayout = true,
            String _configFileSuffix = null,
            bool _isReLoad = false,
            bool _isMoveColumnTabKey = true
        )
        {
            // The builder's values are used only above the floors. A DefaultRowHeight of 18
            // becomes 22 while 24 stays 24; a font size of 8 or less becomes 12.
            if (_builder.DefaultRowHeight > 20)
                m_dDefaultRowHeight = _builder.DefaultRowHeight;
            else
                m_dDefaultRowHeight = 22;

            if (_builder.DefaultFontSzie > 8)
                m_dDefaultRowFont = _builder.DefaultFontSzie;
            else
                m_dDefaultRowFont = 12;

            TableView mGrid = this.View as TableView;

            m_cfgGrid = _cfgGrid;
            m_isRestoreLayout = _isRestoreLayout;
            m_eStyle = _eStyle;
            m_mjGridMenuStyle = _builder.mjGridMenuStyle;

            // The snapshot is taken before any saved layout is restored, so RestoreDefaultLayout
            // returns the grid to its designed state.
            if (m_defaultLayoutStream == null)
                m_defaultLayoutStream = new MemoryStream();

            // 기본 레이아웃 스냅샷 저장
            base.SaveLayoutToStream(m_defaultLayoutStream);

            // 그리드 스타일 세팅
            if (_eStyle == MjDataGridStyle.ReportStyle || _eStyle == MjDataGridStyle.SingleSelectStyle)
            {
                mGrid.AutoMoveRowFocus = false;
            }

            if (_eStyle == MjDataGridStyle.EditStyle)
            {
                mGrid.ShownEditor += new DevExpress.Xpf.Grid.EditorEventHandler(view_ShownEditor);
            }

            // 그리드 레이아웃 설정
            if (_win != null && m_isRestoreLayout)
            {
                // Limits which properties are serialized. Columns keep only their width, order and
                // visibility, and grid-level properties are excluded. Layouts that are saved and
                // restored therefore carry only those column settings.
                foreach (GridColumn gc in base.Columns)
                {
                    gc.AddHandler(DevExpress.Xpf.Core.Serialization.DXSerializer.AllowPropertyEvent, new DevExpress.Xpf.Core.Serialization.AllowPropertyEventHandler(column_AllowProperty));
                }
                base.AddHandler(DevExpress.Xpf.Core.Serialization.DXSerializer.AllowPropertyEvent, new DevExpress.Xpf.Core.Serialization.AllowPropertyEventHandler(grid_AllowProperty));

                // 설정파일 위치
                String sLayoutFileDir = AppDomain.CurrentDomain.BaseDirectory + "DBS\\FormIni";
                if (!Directory.Exists(sLayoutFileDir))
                {
                    Directory.CreateDirectory(sLayoutFileDir);
                }

                String sFileName;

                // 파일이름
                if (string.IsNullOrEmpty(_configFileSuffix))
                {
                    // 호환을 위해 DataGrid의 이름을 고정이름으로 사용
                    sFileName = _win.GetType().Name + "_" + this.Name + ".dat";
                }
                else
                {
                    // For example, a window type OrderForm with grid grdMain gives
                    // "OrderForm_grdMain.dat". With the suffix "A" it gives
                    // "OrderForm_A_grdMain.dat". The file lives under the application base
                    // directory in DBS\FormIni.
                    sFileName = _win.GetType().Name + "_" + _configFileSuffix + "_" + this.Name + ".dat";
                }

                m_LayoutFilePath = sLayoutFileDir + "\\" + sFileName;

                // 레이아웃 복원
                RestoreLayout();
            }

            if (_builder.UseAlternatingRows)
            {
                mGrid.AlternateRowBackground = new SolidColorBrush(Properties.Settings1.Default.AlternateRowBackground);
                m_bUseAlternatingRows = true;
            }

            // The column and band menus are customized only on the first setup. Passing _isReLoad
            // avoids building them twice.
            if (!_isReLoad)
            {
                ColumnMenuCustomize();
                BandMenuCustomize();
            }

            // Short-circuits to false without a config store. Otherwise the stored text is parsed
            // with bool.Parse, defaulting to false.
            m_IsRefreshDataClearSort = m_cfgGrid != null && bool.Parse(m_cfgGrid.GetValue("그리드_조회_정렬초기화", false.ToString()));
            m_IsMoveColumnTabKey = _isMoveColumnTabKey;
        }

        /// <summary>
        /// Switches to another config store and immediately applies the layout it holds. Later
        /// saves go to the new store.
        /// </summary>
        public void ChangeLayout(IConfigManager _cfgGrid)
        {
            m_cfgGrid = _cfgGrid;
            RestoreLayout(m_cfgGrid);
        }

        public void RestoreDefaultLayout()
        {
            // Null means SetMjStyle has not run, so there is no snapshot to restore.
            if (m_defaultLayoutStream == null)
            {
                MessageBox.Show("그리드 기본 레이아웃 복원 실패!");
                return;
            }
            // 그리드 상태 복원
            try
            {
                // Rewinds the snapshot stream so it can be read again on every call.
                m_defaultLayoutStream.Position = 0;
                base.RestoreLayoutFromStream(m_defaultLayoutStream);
            }
            catch (Exception ex)
            {
                GMod.ExceptionCommon(ex, true, "");
            }

            // Re-enables printing for visible columns listed in the column chooser. This is the
            // same set GetDisAllowPrintingString examines, so after a save, the stored
            // print-disabled list no longer includes them.
            foreach (GridColumn column in base.Columns)
            {
                if (!column.AllowPrinting && column.Visible && column.ShowInColumnChooser)
                {
                    column.AllowPrinting = true;
                }
            }
        }

        public void MjSaveLayout()
        {
            MjSaveLayout(m_cfgGrid);
        }

        public void MjSaveLayout(IConfigManager _cfgGrid)
        {
            // Returns without saving after a layout reset (m_bGridInited) or when the grid is not
            // loaded.
            if (m_bGridInited || !this.IsLoaded)
                return;

            if (_cfgGrid != null)
            {
                // 그리드 상태 저장
                String sLayout = GetLayoutString();
                // An empty string means serialization failed in GetLayoutString. A layout equal to
                // m_sLoadedLayout is not written again.
                if (sLayout != string.Empty && sLayout != m_sLoadedLayout)
                {
                    _cfgGrid.SetValue(this.Name, sLayout);
                }

                // 출력여부 저장
                _cfgGrid.SetValue(this.Name + "_DisPrinting", GetDisAllowPrintingString());

                // RowChanged 설정 저장

                _cfgGrid.SetValue(this.Name + "_RowChanged", GetRowChangedStyle(SizeChangeType.SaveString)
                    + ";WorkWrap=" + mjdatagridprintoption.WorkWrap.ToString()
                    + ";PrintTitleFont=" + mjdatagridprintoption.PrintTitleFont.ToString()
                    + ";PrintHeaderFont=" + mjdatagridprintoption.PrintHeaderFont.ToString()
                    + ";PrintVerticalAlignment=" + mjdatagridprintoption.PrintVerticalAlignment.ToString()
                    + ";PrintDate=" + mjdatagridprintoption.PrintDate.ToString()
                    + ";PrintTextFontSize=" + mjdatagridprintoption.PrintTextFont.ToString()
                    + ";PrintLineHeight=" + mjdatagridprintoption.PrintLineHeight.ToString()
                );
            }
            else
            {
                // File mode needs the path built in SetMjStyle. Without it a message is shown and
                // nothing is saved.
                if (m_LayoutFilePath == string.Empty)
                {
                    MessageBox.Show(Properties.Resources.Str012);
                    return;
                }
                try
                {
                    // Writes the file that RestoreLayout's file branch reads and the reset menu
                    // item deletes.
                    base.SaveLayoutToXml(m_LayoutFilePath);
                }
                catch (Exception ex)
                {
                    GMod.ExceptionCommon(ex, true, "");
                }

            }
        }

        #region Layout Save && Restore

        /// <summary>
        /// Serializes the current layout through a memory stream into a string. It returns
        /// string.Empty when serialization throws.
        /// </summary>
        String GetLayoutString()
        {
            String sLayout = string.Empty;
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    base.SaveLayoutToStream(ms);

                    ms.Position = 0;

                    using (StreamReader sr = new StreamReader(ms))
                    {
                        sLayout = sr.ReadToEnd();
                    }
                }
            }
            catch (Exception ex)
            {
                GMod.ExceptionCommon(ex, true, "");
            }
            return sLayout;
        }

        /// <summary>
        /// Lists the field names of columns excluded from printing, each followed by ";". Only
        /// visible columns shown in the column chooser count. When IsPrintNoColumn is set, the
        /// RowNumber column counts whenever its printing is disabled, whatever its visibility. For
        /// example, a visible chooser column Memo with printing off gives "Memo;".
        /// </summary>
        String GetDisAllowPrintingString()
        {
            var sAAA = string.Empty;
            foreach (GridColumn column in base.Columns)
            {
                if (IsPrintNoColumn && column.FieldName == "RowNumber")
                {
                    if (!column.AllowPrinting)
                        sAAA += column.FieldName + ";";
                }
                else if (!column.AllowPrinting && column.Visible && column.ShowInColumnChooser)
                {
                    sAAA += column.FieldName + ";";
                }
            }
            return sAAA;
        }

        /// <summary>
        /// Lets DXSerializer store only a column's actual width, visible index and visibility.
        /// </summary>
        void column_AllowProperty(object sender, DevExpress.Xpf.Core.Serialization.AllowPropertyEventArgs e)
        {
            e.Allow = e.DependencyProperty == DevExpress.Xpf.Grid.BaseColumn.ActualWidthProperty ||
                    e.DependencyProperty == DevExpress.Xpf.Grid.BaseColumn.VisibleIndexProperty ||
                    e.DependencyProperty == DevExpress.Xpf.Grid.BaseColumn.VisibleProperty;
        }

        /// <summary>
        /// Blocks every grid-level property, so only the filtered column properties reach the
        /// layout.
        /// </summary>
        private void grid_AllowProperty(object sender, DevExpress.Xpf.Core.Serialization.AllowPropertyEventArgs e)
        {
            e.Allow = false;
        }
        #endregion

        /// <summary>
        /// Requires m_cfgGrid to be set, because scale factors are read from and written to it
        /// without a null check. The report is built with the current print options and exported as
        /// HTML to _filePath.
        /// </summary>
        public void SendEmail(MjDataGridPrintContent cont, string _filePath)
        {
            float CellFontSize = GMod.ConvertToFloat(mjdatagridprintoption.PrintTextFont.ToString());
            float CellHeightSize = GMod.ConvertToFloat(mjdatagridprintoption.PrintLineHeight.ToString());
            float TitleFontSize = GMod.ConvertToFloat(mjdatagridprintoption.PrintTitleFont.ToString());
            float HeaderFontSize = GMod.ConvertToFloat(mjdatagridprintoption.PrintHeaderFont.ToString());
            bool m_bWorkWrap = mjdatagridprintoption.WorkWrap;
            MjVerticalAlignment m_nHorVertical = mjdatagridprintoption.PrintVerticalAlignment;
            cont = GetPrintContent(cont, m_cfgGrid);

            // "0" is the fallback when no scale factor has been stored, and the checks below treat
            // 0 as "none saved".
            cont.fScaleFactor = float.Parse(m_cfgGrid.GetValue(this.Name + "_ScaleFactor", "0"));
            cont.fFristScaleFactor = float.Parse(m_cfgGrid.GetValue(this.Name + "_FScaleFactor", "0"));

            List<GridColumn> groupColumns = new List<GridColumn>();
            // Cell value change events are turned off while MaskP2TypeDivision_100 changes values
            // for the report, and turned back on at the end, even when an exception occurs in
            // between.
            isCellValueChangedNotEvent = true;
            try
            {
            // Changes cell values for the report. The finally block always restores them with
            // false and re-enables the cell value change events.
            MaskP2TypeDivision_100(groupColumns, true);

            cont.CellFontSize = CellFontSize;
            cont.CellHeightSize = CellHeightSize;
            cont.bWorkWrap = m_bWorkWrap;
            cont.TitleFontSize = TitleFontSize;
            cont.Vertical = m_nHorVertical;
            cont.AutoFitToPagesWidth = 0;
            MjDataReportHelper helper = new MjDataReportHelper();
            helper.SetHorizontalMerges(horizontalMergeRows, horizontalStandardMergeColFieldNames, horizontalMergeColFieldNames);
            // Raises the border width to at least 2; for example, 1 becomes 2 and 3 stays 3.
            if (cont.xrBorder.Width < 2f)
                cont.xrBorder.Width = 2f;

            var report = helper.GenerateReport(this, base.ItemsSource, cont, true, false);

            report.CreateDocument(false);

            bool bFristScaleFactor = false;
            // The stored first scale factor records the value the report generated last time. If
            // the report now generates a different value, or none was stored, the new value is
            // saved and the stored user scale is not applied. For example, with a stored first
            // factor of 0.8 and a generated 0.8, a stored scale of 0.7 is applied; a generated
            // 0.75 is saved as the new first factor instead.
            if (cont.fFristScaleFactor != 0)
            {
                // Compares the two values through their string forms rather than as floats.
                if (cont.fFristScaleFactor.ToString() != report.PrintingSystem.Document.ScaleFactor.ToString())
                {
                    bFristScaleFactor = true;
                }
            }
            else
            {
                bFristScaleFactor = true;
            }

            if (bFristScaleFactor == false)
            {
                if (cont.fScaleFactor != 0)
                {
                    report.PrintingSystem.Document.ScaleFactor = cont.fScaleFactor;
                }
            }
            else
            {
                m_cfgGrid.SetValue(this.Name + "_FScaleFactor", report.PrintingSystem.Document.ScaleFactor.ToString());
            }
            
            // Runs after the stored scale has been applied or the first factor recorded, just
            // before the HTML export.
            SetScaleFactor(report, m_cfgGrid);

            report.ExportToHtml(_filePath);
            }
            finally
            {
                MaskP2TypeDivision_100(groupColumns, false);
                isCellValueChangedNotEvent = false;
            }
        }
    }
}
