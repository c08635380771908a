/*
 * Provides a dialog for setting up a general barcode printer: the printer, a label sheet preset,
 * margins and eight note slots. Window_Loaded fills the combo boxes first and then restores saved
 * values from GVar.ConfigPC and the application settings; btnSave_Click writes them back under the
 * same keys. Selecting a sheet in cmbPagerList fills the six label geometry boxes, through its
 * selection handler, with either fixed preset values or stored custom values. The eight note
 * combos share one item list, and cmbNotesSelectionChanged enables or disables them in pairs (1–2,
 * 3–4, 5–6, 7–8) so that a value in one pair locks out certain other pairs.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using MjLib;
using MjWpfControls;

#endregion

namespace TorreVex
{
    /// <summary>
    ///     BarCodeGeneralPrintSetupWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class BarCodeGeneralPrintSetupWindow
    {
        /// <summary>
        /// Per-window configuration fetched under this class's type name; it is passed to both
        /// GMod.WindowLoadedCommon and GMod.WindowClosingCommon.
        /// </summary>
        private IConfigManager m_cfgForm;
        private IConfigManager m_cfgForm_uc;
        /// <summary>
        /// While true, cmbNotesSelectionChanged returns at once. It is set in Window_Loaded before
        /// InitCmbNotes, and InitCmbNotes clears it as its last step.
        /// </summary>
        private bool m_FristNotesSetting;

        public BarCodeGeneralPrintSetupWindow()
        {
            InitializeComponent();
            this.m_cfgForm = GMod.GetUserConfig(GetType().Name, 1);
            this.m_cfgForm_uc = GMod.GetUserConfig("BarCodePrintManageUC", 1);
            // Appends a resource string in parentheses to the title set from XAML.
            Title = Title + "(" + Properties.Resources.Str12002 + ")";
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // If the shared load routine reports failure, the window closes before any combo is
            // filled or any setting is read.
            if (!GMod.WindowLoadedCommon(this, this.m_cfgForm))
            {
                Close();
                return;
            }
            // The order matters: the combos get their item lists before saved indexes are applied
            // to them.
            this.m_FristNotesSetting = true;
            InitSpread();
            string strInfo = string.Empty;
            // The info label shows two resource strings, each followed by a newline.
            strInfo = Properties.Resources.Str10002 + "\n" + Properties.Resources.Str05072 + "\n";
            this.lblInfo.Content = strInfo;
            InitCmbNotes();
            InitCmbPaperList();
            InitCmbPrinter();
            // The stored paper index defaults to 1, and int.Parse throws if the stored text is not
            // an integer. Because this sets SelectedIndex, cmbPagerList_SelectionChanged runs and
            // fills the label geometry boxes for that sheet.
            this.cmbPagerList.SelectedIndex = int.Parse(GVar.ConfigPC.GetValue("일반바코드프린터_Custom용지", "1"));

            // Margins are restored as raw text with a default of "0" and are not parsed here.
            this.txtTopMargin.Text = GVar.ConfigPC.GetValue("일반바코드프린터_Custom_여백위", "0");
            this.txtLeftMargin.Text = GVar.ConfigPC.GetValue("일반바코드프린터_Custom_여백좌", "0");
            string strNotes = GVar.ConfigPC.GetValue("일반바코드프린터_기타출력", "");
            // The stored value has the form "i;i;i;i;i;i;i;i", as built in btnSave_Click. At least
            // eight parts are needed. Since InitCmbNotes has already cleared m_FristNotesSetting,
            // each assignment below goes through cmbNotesSelectionChanged. For example,
            // "1;0;0;0;0;0;0;0" selects the first real entry in cmbNote1, which disables cmbNote5
            // to cmbNote8.
            if (strNotes != "")
            {
                string[] array = strNotes.Split(';');
                this.cmbNote1.SelectedIndex = int.Parse(array[0]);
                this.cmbNote2.SelectedIndex = int.Parse(array[1]);
                this.cmbNote3.SelectedIndex = int.Parse(array[2]);
                this.cmbNote4.SelectedIndex = int.Parse(array[3]);
                this.cmbNote5.SelectedIndex = int.Parse(array[4]);
                this.cmbNote6.SelectedIndex = int.Parse(array[5]);
                this.cmbNote7.SelectedIndex = int.Parse(array[6]);
                this.cmbNote8.SelectedIndex = int.Parse(array[7]);
            }
        }

        /// <summary>
        /// Lists every installed printer by name, then picks one to select: the saved barcode
        /// printer if one is set, otherwise the default print queue.
        /// </summary>
        private void InitCmbPrinter()
        {
            string sDefaultPrinter = string.Empty;
            foreach (string sPrinter in PrinterSettings.InstalledPrinters)
            {
                this.cmbPrinter.Items.Add(sPrinter);
            }

            // The default queue is looked up only when GMod.DrivePrintYn() returns true; otherwise
            // sDefaultPrinter stays empty.
            if (GMod.DrivePrintYn())
            {
                LocalPrintServer server = new LocalPrintServer();
                PrintQueue pq = server.DefaultPrintQueue;
                if (pq != null)
                {
                    sDefaultPrinter = pq.FullName;
                }
            }
            // A saved printer name takes priority over the default queue. Either name becomes a
            // selection only if it matches an entry in the installed list.
            if (Properties.Settings.Default.Printer_Barcode != "")
                this.cmbPrinter.SelectedItem = Properties.Settings.Default.Printer_Barcode;
            else
                this.cmbPrinter.SelectedItem = sDefaultPrinter;
        }

        /// <summary>
        /// Each key equals its position in the list, so a combo's SelectedIndex is the number saved
        /// to config. Entry 0 is the empty "no note" choice that cmbNotesSelectionChanged tests
        /// for.
        /// </summary>
        private void InitCmbNotes()
        {
            List<KeyValuePair<int, string>> NotesList = new List<KeyValuePair<int, string>>();
            NotesList.Add(new KeyValuePair<int, string>(0, ""));
            NotesList.Add(new KeyValuePair<int, string>(1, Properties.Resources.Str00086));
            NotesList.Add(new KeyValuePair<int, string>(2, Properties.Resources.Str00082));
            NotesList.Add(new KeyValuePair<int, string>(3, Properties.Resources.Str00442));
            NotesList.Add(new KeyValuePair<int, string>(4, "출판사"));
            NotesList.Add(new KeyValuePair<int, string>(5, "저자"));
            NotesList.Add(new KeyValuePair<int, string>(6, "추가항목1"));

            // All eight combos are bound to the same list instance.
            cmbNote1.ItemsSource = NotesList;
            cmbNote2.ItemsSource = NotesList;
            cmbNote3.ItemsSource = NotesList;
            cmbNote4.ItemsSource = NotesList;
            cmbNote5.ItemsSource = NotesList;
            cmbNote6.ItemsSource = NotesList;
            cmbNote7.ItemsSource = NotesList;
            cmbNote8.ItemsSource = NotesList;

            // Resetting to 0 here would normally run cmbNotesSelectionChanged, but
            // m_FristNotesSetting is still true at this point, so the handler returns without
            // changing which combos are enabled.
            cmbNote1.SelectedIndex = 0;
            cmbNote2.SelectedIndex = 0;
            cmbNote3.SelectedIndex = 0;
            cmbNote4.SelectedIndex = 0;
            cmbNote5.SelectedIndex = 0;
            cmbNote6.SelectedIndex = 0;
            cmbNote7.SelectedIndex = 0;
            cmbNote8.SelectedIndex = 0;
            // Clearing the flag here means that the later note restore in Window_Loaded applies
            // the enable and disable rules.
            this.m_FristNotesSetting = false;
        }

        /// <summary>
        /// The position of each entry is the index that cmbPagerList_SelectionChanged switches on
        /// and that btnSave_Click stores.
        /// </summary>
        private void InitCmbPaperList()
        {
            List<KeyValuePair<int, string>> pagerList = new List<KeyValuePair<int, string>>();
            pagerList.Add(new KeyValuePair<int, string>(0, Properties.Resources.Str05080));
            pagerList.Add(new KeyValuePair<int, string>(1, Properties.Resources.Str05081));
            pagerList.Add(new KeyValuePair<int, string>(2, Properties.Resources.Str13035));
            // Entry 3 matches case 3 in cmbPagerList_SelectionChanged, which uses 5 for
            // txtLabelDansu and 65 for txtLabelNum.
            pagerList.Add(new KeyValuePair<int, string>(3, "레이테크(Latech) LPT-3065 (5 * 13) 65칸"));

            cmbPagerList.ItemsSource = pagerList;
        }

        private void InitSpread()
        {
        }
        
        /// <summary>
        /// Passes the same m_cfgForm object that GMod.WindowLoadedCommon received when the window
        /// loaded.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            GMod.WindowClosingCommon(this, this.m_cfgForm);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Saves the printer name to the application settings, and the paper index, margins and
        /// note selections to GVar.ConfigPC. It then closes the dialog with a true result.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            string strNotes = string.Empty;

            // If no printer is selected, Convert.ToString(null) yields an empty string, so on the
            // next load InitCmbPrinter falls back to the default queue.
            Properties.Settings.Default.Printer_Barcode = Convert.ToString(this.cmbPrinter.SelectedItem);

            GVar.ConfigPC.SetValue("일반바코드프린터_Custom용지", this.cmbPagerList.SelectedIndex.ToString());
            // The six label geometry boxes are stored under the custom keys only when sheet index
            // 3 is selected. Those keys are what case 4 of cmbPagerList_SelectionChanged reads
            // back.
            if (this.cmbPagerList.SelectedIndex == 3)
            {
                GVar.ConfigPC.SetValue("일반바코드프린터_Custom_폭", this.txtLabelW.Text);
                GVar.ConfigPC.SetValue("일반바코드프린터_Custom_길이", this.txtLabelH.Text);
                GVar.ConfigPC.SetValue("일반바코드프린터_Custom_가로간격", this.txtLabelWSpacing.Text);
                GVar.ConfigPC.SetValue("일반바코드프린터_Custom_세로간격", this.txtLabelHSpacing.Text);
                GVar.ConfigPC.SetValue("일반바코드프린터_Custom_단수", this.txtLabelDansu.Text);
                GVar.ConfigPC.SetValue("일반바코드프린터_Custom_칸수", this.txtLabelNum.Text);
            }
            GVar.ConfigPC.SetValue("일반바코드프린터_Custom_여백위", this.txtTopMargin.Text);
            GVar.ConfigPC.SetValue("일반바코드프린터_Custom_여백좌", this.txtLeftMargin.Text);

            
            // Builds the semicolon-separated form that Window_Loaded splits. For example, a value
            // in cmbNote2 only gives "0;2;0;0;0;0;0;0". A combo with no selection would contribute
            // "-1".
            strNotes = this.cmbNote1.SelectedIndex.ToString() + ";" +
                       this.cmbNote2.SelectedIndex.ToString() + ";" +
                       this.cmbNote3.SelectedIndex.ToString() + ";" +
                       this.cmbNote4.SelectedIndex.ToString() + ";" +
                       this.cmbNote5.SelectedIndex.ToString() + ";" +
                       this.cmbNote6.SelectedIndex.ToString() + ";" +
                       this.cmbNote7.SelectedIndex.ToString() + ";" +
                       this.cmbNote8.SelectedIndex.ToString();

            GVar.ConfigPC.SetValue("일반바코드프린터_기타출력", strNotes);

            // Persists the application settings, including Printer_Barcode. The ConfigPC values
            // above are written through their own SetValue calls.
            Properties.Settings.Default.Save();
            DialogResult = true;
        }
        
        private void cmbNumber_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count == 0)
                return;
        }

        /// <summary>
        /// Cases 0 to 3 lock the six label geometry boxes and fill them with fixed values. Case 4
        /// unlocks them and loads the stored custom values, using "0" for any key that is missing.
        /// Any other index leaves the boxes unchanged.
        /// </summary>
        private void cmbPagerList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            switch (this.cmbPagerList.SelectedIndex)
            {
                case 0:
                    this.txtLabelW.IsEnabled = false;
                    this.txtLabelH.IsEnabled = false;
                    this.txtLabelDansu.IsEnabled = false;
                    this.txtLabelNum.IsEnabled = false;
                    this.txtLabelWSpacing.IsEnabled = false;
                    this.txtLabelHSpacing.IsEnabled = false;

                    // For sheet 0, the values are width 40, height 23, txtLabelDansu 4,
                    // txtLabelNum 40, horizontal spacing 10 and vertical spacing 4.6.
                    this.txtLabelW.Text = "40";
                    this.txtLabelH.Text = "23";
                    this.txtLabelDansu.Text = "4";
                    this.txtLabelNum.Text = "40";
                    this.txtLabelWSpacing.Text = "10";
                    this.txtLabelHSpacing.Text = "4.6";
                    break;
                case 1:
                    this.txtLabelW.IsEnabled = false;
                    this.txtLabelH.IsEnabled = false;
                    this.txtLabelDansu.IsEnabled = false;
                    this.txtLabelNum.IsEnabled = false;
                    this.txtLabelWSpacing.IsEnabled = false;
                    this.txtLabelHSpacing.IsEnabled = false;

                    this.txtLabelW.Text = "35";
                    this.txtLabelH.Text = "16";
                    this.txtLabelDansu.Text = "5";
                    this.txtLabelNum.Text = "70";
                    this.txtLabelWSpacing.Text = "5.5";
                    this.txtLabelHSpacing.Text = "3.1";
                    break;
                case 2:
                    this.txtLabelW.IsEnabled = false;
                    this.txtLabelH.IsEnabled = false;
                    this.txtLabelDansu.IsEnabled = false;
                    this.txtLabelNum.IsEnabled = false;
                    this.txtLabelWSpacing.IsEnabled = false;
                    this.txtLabelHSpacing.IsEnabled = false;

                    this.txtLabelW.Text = "40";
                    this.txtLabelH.Text = "22";
                    this.txtLabelDansu.Text = "4";
                    this.txtLabelNum.Text = "40";
                    this.txtLabelWSpacing.Text = "10";
                    this.txtLabelHSpacing.Text = "2";
                    break;
                case 3:     //LPT-3065
                    this.txtLabelW.IsEnabled = false;
                    this.txtLabelH.IsEnabled = false;
                    this.txtLabelDansu.IsEnabled = false;
                    this.txtLabelNum.IsEnabled = false;
                    this.txtLabelWSpacing.IsEnabled = false;
                    this.txtLabelHSpacing.IsEnabled = false;

                    this.txtLabelW.Text = "35";
                    this.txtLabelH.Text = "16";
                    this.txtLabelDansu.Text = "5";
                    this.txtLabelNum.Text = "65";
                    this.txtLabelWSpacing.Text = "5.5";
                    this.txtLabelHSpacing.Text = "5.1";
                    break;
                // Only this case lets the user edit the geometry. The values come from the same
                // keys that btnSave_Click writes.
                case 4:     //Custom
                    this.txtLabelW.IsEnabled = true;
                    this.txtLabelH.IsEnabled = true;
                    this.txtLabelDansu.IsEnabled = true;
                    this.txtLabelNum.IsEnabled = true;
                    this.txtLabelWSpacing.IsEnabled = true;
                    this.txtLabelHSpacing.IsEnabled = true;

                    this.txtLabelW.Text = GVar.ConfigPC.GetValue("일반바코드프린터_Custom_폭", "0");
                    this.txtLabelH.Text = GVar.ConfigPC.GetValue("일반바코드프린터_Custom_길이", "0"); 
                    this.txtLabelWSpacing.Text = GVar.ConfigPC.GetValue("일반바코드프린터_Custom_가로간격", "0");
                    this.txtLabelHSpacing.Text = GVar.ConfigPC.GetValue("일반바코드프린터_Custom_세로간격", "0");
                    this.txtLabelDansu.Text = GVar.ConfigPC.GetValue("일반바코드프린터_Custom_단수", "0");
                    this.txtLabelNum.Text = GVar.ConfigPC.GetValue("일반바코드프린터_Custom_칸수", "0");
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Each of the eight handlers passes its combo and its slot number, 1 to 8, to
        /// cmbNotesSelectionChanged.
        /// </summary>
        private void cmbNote1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            cmbNotesSelectionChanged(cmbNote1, 1);
        }

        private void cmbNote2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            cmbNotesSelectionChanged(cmbNote2, 2);
        }

        private void cmbNote3_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            cmbNotesSelectionChanged(cmbNote3, 3);
        }

        private void cmbNote4_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            cmbNotesSelectionChanged(cmbNote4, 4);
        }

        private void cmbNote5_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            cmbNotesSelectionChanged(cmbNote5, 5);
        }

        private void cmbNote6_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            cmbNotesSelectionChanged(cmbNote6, 6);
        }

        private void cmbNote7_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            cmbNotesSelectionChanged(cmbNote7, 7);
        }

        private void cmbNote8_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            cmbNotesSelectionChanged(cmbNote8, 8);
        }

        /// <summary>
        /// The slots form pairs 1–2, 3–4, 5–6 and 7–8. A value in pair 1–2 disables slots 5 to 8,
        /// pair 3–4 disables 7–8, pair 5–6 disables 1–2, and pair 7–8 disables 1 to 4. Clearing a
        /// slot undoes this only when both slots of its pair are empty and no other pair still
        /// requires the lock.
        /// </summary>
        private void cmbNotesSelectionChanged(MjComboBox _cmb, int _index)
        {

            if (this.m_FristNotesSetting == true)
                return;

            // iIndex becomes the other slot in the same pair.
            int iIndex = 0;
            
            if (_cmb.SelectedIndex == 0)
            {
                // An even slot's partner is the slot before it, and an odd slot's partner is the
                // slot after it. For example, slot 4 gives 3 and slot 5 gives 6.
                if (_index % 2 == 0)
                    iIndex = _index - 1;
                else
                    iIndex = _index + 1;

                // If the partner slot still has a value, the pair is still in use, so every lock
                // it applied stays in place.
                switch (iIndex)
                {
                    case 1:
                        if (this.cmbNote1.SelectedIndex != 0)
                            return;
                        break;
                    case 2:
                        if (this.cmbNote2.SelectedIndex != 0)
                            return;
                        break;
                    case 3:
                        if (this.cmbNote3.SelectedIndex != 0)
                            return;
                        break;
                    case 4:
                        if (this.cmbNote4.SelectedIndex != 0)
                            return;
                        break;
                    case 5:
                        if (this.cmbNote5.SelectedIndex != 0)
                            return;
                        break;
                    case 6:
                        if (this.cmbNote6.SelectedIndex != 0)
                            return;
                        break;
                    case 7:
                        if (this.cmbNote7.SelectedIndex != 0)
                            return;
                        break;
                    case 8:
                        if (this.cmbNote8.SelectedIndex != 0)
                            return;
                        break;
                    default: break;

                }
                // When re-enabling, a slot is unlocked only if no other filled pair still locks
                // it. For example, if cmbNote3 holds a value and both slot 1 and slot 2 are
                // cleared, slots 5 and 6 come back, but slots 7 and 8 stay disabled.
                switch (_index)
                {
                    case 1:
                    case 2:
                        this.cmbNote5.IsEnabled = true;
                        this.cmbNote6.IsEnabled = true;
                        if (this.cmbNote3.SelectedIndex == 0 && this.cmbNote4.SelectedIndex == 0)
                        {
                            this.cmbNote7.IsEnabled = true;
                            this.cmbNote8.IsEnabled = true;
                        }
                        break;
                    // Slots 7 and 8 are also locked by pair 1–2, so they are re-enabled only if
                    // both cmbNote1 and cmbNote2 are empty.
                    case 3:
                    case 4:
                        if (this.cmbNote1.SelectedIndex == 0 && this.cmbNote2.SelectedIndex == 0)
                        {
                            this.cmbNote7.IsEnabled = true;
                            this.cmbNote8.IsEnabled = true;
                        }
                        break;
                    case 5:
                    case 6:
                        if (this.cmbNote7.SelectedIndex == 0 && this.cmbNote8.SelectedIndex == 0)
                        {
                            this.cmbNote1.IsEnabled = true;
                            this.cmbNote2.IsEnabled = true;
                        }
                        break;
                    // Slots 3 and 4 are locked only by pair 7–8 and come back unconditionally.
                    // Slots 1 and 2 also depend on pair 5–6.
                    case 7:
                    case 8:
                        this.cmbNote3.IsEnabled = true;
                        this.cmbNote4.IsEnabled = true;
                        if (this.cmbNote5.SelectedIndex == 0 && this.cmbNote6.SelectedIndex == 0)
                        {
                            this.cmbNote1.IsEnabled = true;
                            this.cmbNote2.IsEnabled = true;
                        }
                        break;

                }
            }
            else
            {
                // A slot just gained a value, so the pairs that conflict with its pair are
                // disabled. Selections already made in those slots are kept; they are only greyed
                // out.
                switch (_index)
                {
                    case 1:
                    case 2:
                        this.cmbNote5.IsEnabled = false;
                        this.cmbNote6.IsEnabled = false;
                        this.cmbNote7.IsEnabled = false;
                        this.cmbNote8.IsEnabled = false;
                        break;
                    case 3:
                    case 4:
                        this.cmbNote7.IsEnabled = false;
                        this.cmbNote8.IsEnabled = false;
                        break;
                    case 5:
                    case 6:
                        this.cmbNote1.IsEnabled = false;
                        this.cmbNote2.IsEnabled = false;
                        break;
                    case 7:
                    case 8:
                        this.cmbNote1.IsEnabled = false;
                        this.cmbNote2.IsEnabled = false;
                        this.cmbNote3.IsEnabled = false;
                        this.cmbNote4.IsEnabled = false;
                        break;

                }
            }
        }
    }
}
