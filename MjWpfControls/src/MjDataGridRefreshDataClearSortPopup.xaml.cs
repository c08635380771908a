/*
 * Dialog that edits a single grid setting: whether refreshing the grid's data also clears its
 * sorting. The config object passed to the constructor is read when the window loads to set the
 * checkbox. The same object is written back when Save is clicked. If no config object was given,
 * the dialog shows a message and closes before reading anything.
 */
using MjLib;
using System.Windows;

namespace MjWpfControls
{
    public partial class MjDataGridRefreshDataClearSortPopup : Window
    {
        #region 1. 속성 ##########################################################################################
        /// <summary>
        /// Held from construction; LoadSetting and btnSave_Click both use it, and both assume
        /// InitControls has confirmed it is not null.
        /// </summary>
        private IConfigManager m_cfgGrid;
        #endregion


        #region 2. 생성자 #######################################################################################
        public MjDataGridRefreshDataClearSortPopup(IConfigManager _cfgGrid)
        {
            InitializeComponent();

            this.m_cfgGrid = _cfgGrid;
        }
        #endregion


        #region 3. 이벤트 #######################################################################################
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Closing here stops LoadSetting from touching a null config.
            if (!this.InitControls())
            {
                this.Close();
                return;
            }

            this.LoadSetting();
        }
        #endregion

        #region 4. 메서드 #######################################################################################
        private bool InitControls()
        {
            if (null == this.m_cfgGrid)
            {
                MessageBox.Show(Properties.Resources.Str020);
                return false;
            }

            return true;
        }
        #endregion

        private void LoadSetting()
        {
            // A missing key yields "False", leaving the box unchecked; bool.Parse throws on any
            // stored text other than true/false.
            this.chkRefreshDataClearSort.IsChecked = bool.Parse(this.m_cfgGrid.GetValue("그리드_조회_정렬초기화", false.ToString()));
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Saved with the same key LoadSetting reads, so a "True" written here checks the box
            // the next time the dialog opens.
            this.m_cfgGrid.SetValue("그리드_조회_정렬초기화", chkRefreshDataClearSort.IsChecked.ToString());            
            // Setting DialogResult closes the window and reports true to the caller of ShowDialog.
            this.DialogResult = true;
        }
    }
}
