/*
 * WPF user control whose content comes from its paired XAML markup.
 */
using System.Windows.Controls;

namespace TorreVex
{
    public partial class SplashScreenView1 : UserControl
    {
        public SplashScreenView1()
        {
            // Builds the XAML-defined content; without this the control renders empty.
            this.InitializeComponent();
        }
    }
}
