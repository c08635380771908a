/*
 * Shows a modal options dialog opened from BizMoashotWindow. It keeps the encryption key and
 * configuration manager it is given, adds its own class name to the title on load, and closes when
 * cancel is clicked.
 */
using System.Windows;
using System.Windows.Controls;
using System.ServiceModel;

using MjLib;
using MjWpfControls;

namespace MjWpfForms
{
    /// <summary>
    /// BizMoashotOptionWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class BizMoashotOptionWindow : Window
    {
        IConfigManager m_cfgForm;
        public readonly string CRYPT_KEY;

        public BizMoashotOptionWindow(string _key, IConfigManager _cfg)
        {
            InitializeComponent();
            CRYPT_KEY = _key;
            m_cfgForm = _cfg;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            InitControls();
        }

        private void InitControls()
        {
            // The caption becomes the XAML title followed by " : BizMoashotOptionWindow".
            this.Title += " : " + this.GetType().Name;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
