/*
 * Binds a new MainNumberSelectViewModel and queries it on Loaded; a grid double-click goes to the
 * view model's OK command, and the search box filters through SearchAction.
 */
using System.Windows;
using System.Windows.Input;
using FenleRa.ViewModels.OM;

namespace FenleRa.Views.OM
{
    /// <summary>
    /// 选择主单：打开时查询，搜索框按主单号过滤
    /// </summary>
    public partial class MainNumberSelectWindow : Window
    {
        public MainNumberSelectWindow()
        {
            InitializeComponent();
            this.DataContext = new MainNumberSelectViewModel();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            (this.DataContext as MainNumberSelectViewModel).QueryCommand.Execute();
        }

        /// <summary>
        /// Passes this window as the OK command's parameter.
        /// </summary>
        private void Grid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            (this.DataContext as MainNumberSelectViewModel).OKCommand.Execute(this);
        }

        private void SearchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // Enter searches with the box's current text, the same as the search button; other
                // keys only type into the box.
                this.Search_Click(sender, e);
            }
        }

        private void Search_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as MainNumberSelectViewModel).SearchAction(this.SearchBox.Text);
        }
    }
}
