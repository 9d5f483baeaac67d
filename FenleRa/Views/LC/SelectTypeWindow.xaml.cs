/*
 * Gives the window a new SelectTypeViewModel and runs its QueryCommand on Loaded, so the service
 * types are queried each time the window loads.
 */
using System.Windows;
using FenleRa.ViewModels.LC;

namespace FenleRa.Views.LC
{
    /// <summary>
    /// 选择服务商的服务类型（可多选），打开时查询
    /// </summary>
    public partial class SelectTypeWindow : Window
    {
        public SelectTypeWindow()
        {
            InitializeComponent();
            this.DataContext = new SelectTypeViewModel();
        }

        /// <summary>
        /// The cast expects the DataContext set in the constructor; any other DataContext gives a
        /// NullReferenceException here.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            (this.DataContext as SelectTypeViewModel).QueryCommand.Execute();
        }
    }
}
