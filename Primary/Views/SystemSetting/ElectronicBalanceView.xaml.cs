/*
 * Binds a new ElectronicBalanceViewModel and calls its Release on Unloaded, as when MainWindow
 * replaces this view with another screen.
 */
using System.Windows.Controls;
using Primary.ViewModels.SystemSetting;

namespace Primary.Views.SystemSetting
{
    /// <summary>
    /// 电子秤串口设置与测试
    /// </summary>
    public partial class ElectronicBalanceView : UserControl
    {
        public ElectronicBalanceView()
        {
            InitializeComponent();
            this.DataContext = new ElectronicBalanceViewModel();
            this.Unloaded += (sender, e) => (this.DataContext as ElectronicBalanceViewModel).Release();
        }
    }
}
