/*
 * Binds a new WeighingSettingViewModel; MainWindow builds the view again on each click, so every
 * visit starts with a new view model.
 */
using System.Windows.Controls;
using Primary.ViewModels.SystemSetting;

namespace Primary.Views.SystemSetting
{
    /// <summary>
    /// 称重设备
    /// </summary>
    public partial class WeighingSettingView : UserControl
    {
        public WeighingSettingView()
        {
            InitializeComponent();
            this.DataContext = new WeighingSettingViewModel();
        }
    }
}
