using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace FenleRa.Utils
{
    /// <summary>
    /// A small window with a message that closes itself after about two seconds.
    /// </summary>
    public class Toast
    {
        public static void Show(string message)
        {
            // Invoke runs the body on the UI thread, so Show works from any thread; the caller
            // waits until the window is shown, not until it closes.
            Application.Current.Dispatcher.Invoke(() =>
            {
                var window = new Window
                {
                    Content = new TextBlock { Text = message, Margin = new Thickness(20), FontSize = 16 },
                    SizeToContent = SizeToContent.WidthAndHeight,
                    WindowStyle = WindowStyle.None,
                    ResizeMode = ResizeMode.NoResize,
                    ShowInTaskbar = false,
                    Topmost = true,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen
                };
                // DispatcherTimer ticks on the UI thread, where closing the window is allowed.
                var timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(2) };
                timer.Tick += (sender, e) =>
                {
                    // Stopped first so the tick cannot fire again on a closed window.
                    timer.Stop();
                    window.Close();
                };
                window.Show();
                timer.Start();
            });
        }
    }
}
