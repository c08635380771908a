using System.Windows;
using System.Windows.Controls;
using MjLib;

namespace TorreVex.UserControls
{
    /// <summary>
    /// 검색 결과를 몇 건까지 가져올지 정하는 상자. Setting으로 받은 설정에서 값을 읽고, 바뀌면 바로 그 설정에 저장한다.
    /// </summary>
    public partial class SearchLimitBox : UserControl
    {
        private const string KEY_USE = "검색건수제한";
        private const string KEY_COUNT = "검색건수제한_건수";

        private IConfigManager m_cfg;

        public SearchLimitBox()
        {
            InitializeComponent();
        }

        public bool? IsChecked
        {
            get { return chkLimit.IsChecked; }
        }

        public int GetIntValue()
        {
            return (int)txtLimit.Value;
        }

        public void Setting(IConfigManager _cfg)
        {
            m_cfg = _cfg;
            chkLimit.IsChecked = m_cfg.GetValue(KEY_USE, "False") == "True";
            txtLimit.Text = m_cfg.GetValue(KEY_COUNT, "1000");
        }

        /// <summary>
        /// 저장 버튼이 있는 창에서: 건수 상자가 아직 포커스를 잃지 않았어도 체크와 건수를 함께 저장한다.
        /// </summary>
        public void Save()
        {
            m_cfg.SetValue(KEY_USE, chkLimit.IsChecked.ToString());
            m_cfg.SetValue(KEY_COUNT, GetIntValue().ToString());
        }

        private void chkLimit_Click(object sender, RoutedEventArgs e)
        {
            m_cfg.SetValue(KEY_USE, chkLimit.IsChecked.ToString());
        }

        private void txtLimit_LostFocus(object sender, RoutedEventArgs e)
        {
            m_cfg.SetValue(KEY_COUNT, GetIntValue().ToString());
        }
    }
}
