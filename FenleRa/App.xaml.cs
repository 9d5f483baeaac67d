using System;
using System.Windows;
using FenleRa.Data;

namespace FenleRa
{
    /// <summary>
    /// Starts the program: shows the main window and loads the shared data lists, reporting their
    /// progress in the window's status line.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // The jobs open their data files (DataFile.dat, the import template) relative to the
            // current directory, and these ship beside the exe.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Views.MainWindow window = new Views.MainWindow();
            DataCache.LogHandler = window.ShowLoading;
            DataCache.Load();
            window.Show();
        }
    }
}
