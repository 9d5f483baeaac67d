/*
 * Gives the window a new OutSettingViewModel and runs its LoadCommand on Loaded, so the settings
 * are read each time the window loads.
 */
using System.Windows;
using FenleRa.ViewModels.OM;

namespace FenleRa.Views.OM
{
    /// <summary>
    /// 出库扫描设置：播报选项和袋号规则，打开时加载
    /// </summary>
    public partial class OutSettingWindow : Window
    {
        public OutSettingWindow()
        {
            InitializeComponent();
            this.DataContext = new OutSettingViewModel();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            (this.DataContext as OutSettingViewModel).LoadCommand.Execute();
        }
    }
}
