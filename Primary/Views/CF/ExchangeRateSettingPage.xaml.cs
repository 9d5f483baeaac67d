/*
 * Binds a new ExchangeRateSettingPageViewModel; MainWindow builds a new page on each click, so
 * every visit starts with a new view model.
 */
using System.Windows.Controls;
using Primary.ViewModels.CF;

namespace Primary.Views.CF
{
    /// <summary>
    /// 汇率设置
    /// </summary>
    public partial class ExchangeRateSettingPage : UserControl
    {
        public ExchangeRateSettingPage()
        {
            InitializeComponent();
            this.DataContext = new ExchangeRateSettingPageViewModel();
        }
    }
}
