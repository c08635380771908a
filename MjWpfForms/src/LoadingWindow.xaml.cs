/*
 * Loading indicator window. It assigns its animation image and reveals the picture host only once
 * content has rendered. Its `Loaded` and `Closing` handlers do nothing.
 */
using System;
using System.ComponentModel;
using System.Windows;
using MjWpfForms.Properties;

namespace MjWpfForms
{
  /// <summary>
  /// LoadingWindow.xaml の相互作用ロジック
  /// </summary>
  internal partial class LoadingWindow : Window
  {
    public LoadingWindow()
    {
      InitializeComponent();
    }

    private void Window_Closing(object sender, CancelEventArgs e)
    {

    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {

    }

    private void Window_ContentRendered(object sender, EventArgs e)
    {
      // The image is assigned and its host made visible only after the first render. Until then
      // the host stays hidden.
      pictureBoxLoading.Image = Properties.Resources.loading;
      wfhPicture.Visibility = Visibility.Visible;
    }
  }
}
