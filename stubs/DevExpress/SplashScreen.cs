// Stand-in for DevExpress (splash screen: a view shown in a plain borderless window on a thread of its own).
using System;
using System.Threading;
using System.Windows;

namespace DevExpress.Xpf.Core
{
    /// <summary>
    /// Shows one splash screen at a time. The window lives on a thread of its own, so it keeps drawing while the
    /// program's thread works and is never taken for the program's main window.
    /// </summary>
    public static class DXSplashScreen
    {
        private static Window window;

        public static bool IsActive => window != null;

        /// <summary>Shows a new T: a window as it is, any other view inside a borderless window in the middle of the screen.</summary>
        public static void Show<T>()
        {
            using (ManualResetEventSlim shown = new ManualResetEventSlim())
            {
                Thread thread = new Thread(() =>
                {
                    try
                    {
                        object view = Activator.CreateInstance(typeof(T));
                        Window splash = view as Window ?? new Window
                        {
                            Content = view,
                            WindowStyle = WindowStyle.None,
                            ResizeMode = ResizeMode.NoResize,
                            SizeToContent = SizeToContent.WidthAndHeight,
                            WindowStartupLocation = WindowStartupLocation.CenterScreen,
                            ShowInTaskbar = false,
                        };
                        splash.Closed += (sender, e) => splash.Dispatcher.InvokeShutdown();
                        splash.Show();
                        window = splash;
                    }
                    finally
                    {
                        shown.Set();
                    }
                    System.Windows.Threading.Dispatcher.Run();
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                shown.Wait();
            }
        }

        /// <summary>Closes the splash screen shown by Show; nothing happens when none is shown.</summary>
        public static void Close()
        {
            Window splash = window;
            if (splash == null)
            {
                return;
            }
            window = null;
            splash.Dispatcher.Invoke(splash.Close);
        }
    }
}
