/*
 * Sets no DataContext itself; MainWindow supplies the deduction, trace route or transfer-number
 * rule view model.
 */
using System.Windows.Controls;

namespace Primary.Views.SystemSetting
{
    /// <summary>
    /// 规则文本设置：出库校验、轨迹设置和转单号规则共用，调用方设置对应的 DataContext
    /// </summary>
    public partial class RuleTextSettingView : UserControl
    {
        public RuleTextSettingView()
        {
            InitializeComponent();
        }
    }
}
