/*
 * Shows the current sale to the customer and rotates advertisement images beside it. Callers push
 * the detail table, customer name and total or balance texts through TableSync, CustNameSync and
 * TextSync. A three-second DispatcherTimer cycles through image files in an Images subfolder under
 * the startup path and rescans that folder after each full pass. If the folder holds no images, it
 * alternates two packaged images instead. m_ImageType is shared by both paths, and m_bFindingFile
 * pauses rotation during a rescan. Content is scaled to the window size, and a window hook can
 * block moving and title-bar double-clicks when the fixed-window setting is on.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Windows.Interop;
using System.ComponentModel;
using System.Windows.Media;

using System.Data;

using MjLib;
using MjWpfControls;

namespace TorreVex
{
    /// <summary>
    /// PosViewWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class PosViewWindow : Window
    {
        /// <summary>
        /// Design-time size read right after InitializeComponent; ChangeSize divides by these, so
        /// they must stay nonzero.
        /// </summary>
        private double orginalWidth; 
        private double originalHeight;

        /// <summary>
        /// One transform is reused; ChangeSize only mutates its factors.
        /// </summary>
        private ScaleTransform m_scale = new ScaleTransform();

        private IConfigManager m_cfgForm;
        private IConfigManager m_cfgGrid;

        private DataTable m_dtTableDet;

        /// <summary>
        /// Holds either an enAdvertType toggle value in the fallback path or an index into
        /// adverList in the folder path.
        /// </summary>
        private int m_ImageType;
        private DispatcherTimer m_tmr;
        private Uri m_imgUrl;

        /// <summary>
        /// While true, tmr_Tick and SetAdver return without changing the image.
        /// </summary>
        private bool m_bFindingFile = false;

        /// <summary>
        /// Full file paths; the Contains check in GetImgFileList keeps entries unique.
        /// </summary>
        List<string> adverList = new List<string>();

        string m_Path = System.Windows.Forms.Application.StartupPath + "/Images/포스광고이미지";

        public PosViewWindow()
        {
            InitializeComponent();

            m_cfgForm = GMod.GetUserConfig(GetType().Name, 1);
            // The grid config is keyed by the form config's ID, so the form config must be loaded
            // first.
            m_cfgGrid = GMod.GetUserGridConfig(m_cfgForm.GetID());

            orginalWidth = Width;
            originalHeight = Height;

            m_dtTableDet = null;
            m_ImageType = (int)enAdvertType.Basic;

            // The first ad is shown right away; the timer is only created later in Window_Loaded.
            GetImgFileList();
            if (adverList.Count > 0)
            {
                SetAdver();
            }
        }

        //디렉토리 내 이미지 파일 리스트 조회
        private void GetImgFileList()
        {
            // The timer is stopped during the scan and restarted afterwards. At construction m_tmr
            // is still null, so nothing is restarted.
            m_bFindingFile = true;

            if(m_tmr!=null)
                m_tmr.Stop();

            if (Directory.Exists(m_Path) == false)
            {
                Directory.CreateDirectory(m_Path);
            }

            string[] files = Directory.GetFiles(m_Path);
            string fileName = "";

            adverList.Clear();
            foreach (string file in files)
            {
                fileName = Path.GetFileName(file);
                // The lowercased name only has to contain one of the four extensions, so
                // "Sale.PNG" passes as "sale.png".
                if (fileName.ToLower().Contains(".jpg") || fileName.ToLower().Contains(".bmp") || fileName.ToLower().Contains(".gif") || fileName.ToLower().Contains(".png"))
                {
                    if (adverList.Contains(file) == false)
                        adverList.Add(file);
                }
            }

            m_bFindingFile = false;

            if (m_tmr != null)
                m_tmr.Start();
        }

        #region Common
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // If the shared load step fails, the window closes and no further setup runs.
            if (!GMod.WindowLoadedCommon(this, m_cfgForm))
            {
                Close(); return;
            }

            if (m_cfgForm.GetValue("WindowState", "") == "Maximized")
                WindowState = System.Windows.WindowState.Maximized;

            // The SizeChanged handler is not attached yet, so a maximized window is scaled here
            // directly.
            if (WindowState == System.Windows.WindowState.Maximized)
                ChangeSize(ActualWidth, ActualHeight);

            this.SizeChanged += new SizeChangedEventHandler(Window_SizeChanged);

            InitSpread();
            InitFormConfig();
            
            //Timer Start
            SetTimer();

            SetFormStyle();

            this.Focus();

        }
        #endregion

        #region InitSpread
        private void InitSpread()
        {// 데이터 그리드 관련 코딩
            // 그리드 스타일 정의
            MjDataGridStyleBuilder styleDefault = new MjDataGridStyleBuilder();
            styleDefault.DefaultRowHeight = 30;
            styleDefault.DefaultFontSzie = 18;

            dataGrid.SetMjStyle(m_cfgGrid, this, MjDataGrid.MjDataGridStyle.DeleteColumnDeny, styleDefault, true);

            // 주요 컬럼 싱크 형식
            dataGrid.SetColumnTypeNumber("qty", GVar.ConfigDB.OptQtyDecNum);
            dataGrid.SetColumnTypeNumber("price", GVar.ConfigDB.OptPriceDecNum);
            dataGrid.SetColumnTypeNumber("sup_amt", GVar.ConfigDB.OptAmtDecNum);
            dataGrid.SetColumnTypeNumber("vat", GVar.ConfigDB.OptAmtDecNum);
            dataGrid.SetColumnTypeNumber("dc", GVar.ConfigDB.OptAmtDecNum);
            dataGrid.SetColumnTypeNumber("tot_amt", GVar.ConfigDB.OptAmtDecNum);

            // The total and balance boxes use the same decimal count as the amount columns.
            txtTot.DecimalPlaces = GVar.ConfigDB.OptAmtDecNum;
            txtBalance.DecimalPlaces = GVar.ConfigDB.OptAmtDecNum;
            txtBalnLast.DecimalPlaces = GVar.ConfigDB.OptAmtDecNum;

        }
        #endregion
        
        #region Event
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Stops ticks from changing the image while the window closes.
            if (m_tmr != null)
                m_tmr.Stop();

            if (WindowState == System.Windows.WindowState.Maximized)
                m_cfgForm.SetValue("WindowState", "Maximized");
            else
                m_cfgForm.SetValue("WindowState", "");
                        
            GMod.WindowClosingCommon(this, m_cfgForm);//위치저장
            dataGrid.MjSaveLayout();
        }        

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ChangeSize(e.NewSize.Width, e.NewSize.Height);
        }

        private void ChangeSize(double width, double height)
        {
            // Axes scale independently: a design size of 800x600 resized to 1200x750 gives ScaleX
            // 1.5 and ScaleY 1.25.
            m_scale.ScaleX = width / orginalWidth;
            m_scale.ScaleY = height / originalHeight;

            (Content as FrameworkElement).LayoutTransform = m_scale;
        }

        private void SetTimer()
        {
            m_tmr = new DispatcherTimer();
            m_tmr.Interval = TimeSpan.FromSeconds(3);
            m_tmr.Tick += tmr_Tick;
            m_tmr.Start();
        }

        private void tmr_Tick(object sender, EventArgs e)
        {
            if (m_bFindingFile == true)
                return;

            // m_imgUrl is only set in the fallback branch below.
            m_imgUrl = null;

            // No folder images: a Basic value shows POS_View01 and switches to Normal; any other
            // value shows POS_View02 and switches back. The folder is then rescanned so new files
            // are used on the next tick.
            if (adverList.Count == 0)
            {
                if (m_ImageType == (int)enAdvertType.Basic)
                {
                    m_imgUrl = new Uri("/Images/POS_View01.png", UriKind.Relative);
                    m_ImageType = (int)(enAdvertType.Normal);
                }
                else
                {
                    m_imgUrl = new Uri("/Images/POS_View02.png", UriKind.Relative);
                    m_ImageType = (int)(enAdvertType.Basic);
                }

                img_Advert.Source = new BitmapImage(m_imgUrl);
                GetImgFileList();
                return;
            }

            SetAdver();
        }

        private void SetAdver()
        {
            if (m_bFindingFile == true)
                return;

            // Resets an index that is out of range after the list shrinks or after a fallback
            // toggle value. For example, with 2 files and index 3 it restarts at 0.
            if (m_ImageType >= adverList.Count)
                m_ImageType = 0;

            // A missing file is skipped, but the index still advances below.
            if (File.Exists(adverList[m_ImageType]))
            {
                try
                {
                BitmapImage bitimg = new BitmapImage();
                bitimg.BeginInit();
                bitimg.UriSource = new Uri(adverList[m_ImageType], UriKind.Absolute);
                // OnLoad decodes the whole image during EndInit, so the bitmap no longer depends
                // on the file afterwards.
                bitimg.CacheOption = BitmapCacheOption.OnLoad;
                bitimg.EndInit();
                
                img_Advert.Source = bitimg;
                }
                catch (Exception)
                {
                    // A file that cannot be decoded is skipped like a missing one.
                }
            }

            // After the last image the index wraps to 0 and the folder is rescanned. With 3 files,
            // the shown order is 0, 1, 2, then a rescan.
            if (adverList.Count - 1 == m_ImageType)
            {
                m_ImageType = 0;
                GetImgFileList();
            }
            else
            {
                m_ImageType++;
            }
        }

        public void InitFormConfig()
        {
            // Setting value "0" shows the discount column and lists it in the column chooser. Any
            // other value hides it from both.
            if (GVar.ConfigDB.GetValue("일괄DC적용방식", "0").ToString() == "0")
            {
                dataGrid.Columns.GetColumnByFieldName("dc").Visible = true;
                dataGrid.Columns.GetColumnByFieldName("dc").ShowInColumnChooser = true;
            }
            else
            {
                dataGrid.Columns.GetColumnByFieldName("dc").Visible = false;
                dataGrid.Columns.GetColumnByFieldName("dc").ShowInColumnChooser = false;
            }

            
            // The balance panel is shown only when the setup window's hide option is false and
            // POS_PosDisplay_Misu is true. Otherwise the panel collapses and the total uses the
            // larger 40pt font and 75 height.
            if (GMod.GetUserConfig("PosSetUpWindow", 1).GetValue("POS_미수금숨김", false.ToString()).ToString() == false.ToString())
            { 
                if (Properties.Settings.Default.POS_PosDisplay_Misu == false)
                {
                    dcp_Baln.Visibility = Visibility.Collapsed;

                    lab_Tot.FontSize = 40;
                    txtTot.FontSize = 40;
                    txtTot.Height = 75;
                }
                else
                {
                    dcp_Baln.Visibility = Visibility.Visible;
                    
                    lab_Tot.FontSize = 25;
                    txtTot.FontSize = 25;
                    txtTot.Height = 40;
                }
            }
            else
            {
                dcp_Baln.Visibility = Visibility.Collapsed;

                lab_Tot.FontSize = 40;
                txtTot.FontSize = 40;
                txtTot.Height = 75;
            }
        }

        public void TableSync(DataTable _dtTable)
        {
            m_dtTableDet = null;
            // The caller's table is bound directly, so later changes to it show in the grid.
            m_dtTableDet = _dtTable;

            // 프라이머리 키 생성
            GVar.Db.CreateTablePrimaryKey(m_dtTableDet, new string[] { "seq" });
            dataGrid.ItemsSource = m_dtTableDet;
        }

        public void CustNameSync(string _sCust)
        {
            lab_CustName.Content = _sCust;
        }

        public void TextSync(int _iType, string _sText)
        {
            // Type values that match none of the three enPosViewTotType cases are ignored.
            if (_iType == (int)enPosViewTotType.Tot)             //총합계
                txtTot.Text = _sText;

            else if (_iType == (int)enPosViewTotType.Balance)    //단골미수금
                txtBalance.Text = _sText;

            else if (_iType == (int)enPosViewTotType.BalnLast)   //미수전잔
                txtBalnLast.Text = _sText;
        }
        #endregion
        //***********************************************************************
        // 폼 사이즈 고정
        //***********************************************************************
        #region 폼 사이즈 고정
        private const int WM_SYSCOMMAND = 0x112;
        private const int SC_MOVE = 0xF010;
        private const int WM_NCLBUTTONDBLCLK = 0xA3;

        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            WindowInteropHelper wih = new WindowInteropHelper(this);
            // The window handle exists by SourceInitialized, so the hook can be attached here.
            HwndSource hwndSource = HwndSource.FromHwnd(wih.Handle);
            hwndSource.AddHook(new HwndSourceHook(WndProc));
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case WM_NCLBUTTONDBLCLK:
                    // A title-bar double-click would otherwise maximize or restore the window.
                    if (Properties.Settings.Default.POS_WindowFix == true)
                        handled = true; //더블클릭 최대화 차단
                    break;
                case WM_SYSCOMMAND:
                    // The low four bits of wParam are masked off before comparing with SC_MOVE.
                    int command = wParam.ToInt32() & 0xfff0;
                    if (command == SC_MOVE)
                    {
                        if (Properties.Settings.Default.POS_WindowFix == true)
                            handled = true; //이동 차단
                    }
                    break;

            }
            // Zero is always returned; whether Windows also processes the message depends only on
            // handled.
            return IntPtr.Zero;
        }

        public void SetFormStyle()
        {
            // A fixed window gets the tool-window style; otherwise it uses the normal single
            // border.
            if (Properties.Settings.Default.POS_WindowFix == true)
            {
                this.WindowStyle = System.Windows.WindowStyle.ToolWindow;
            }
            else
            {
                this.WindowStyle = System.Windows.WindowStyle.SingleBorderWindow;
            }
        }
        #endregion
    }
}
