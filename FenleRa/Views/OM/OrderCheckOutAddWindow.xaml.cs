using System.Windows;
using System.Windows.Controls;
using FenleRa.ViewModels.OM;

namespace FenleRa.Views.OM
{
    /// <summary>
    /// 新增主单：出库站点、服务商、服务类型和备注
    /// </summary>
    public partial class OrderCheckOutAddWindow : Window
    {
        public OrderCheckOutAddWindow()
        {
            InitializeComponent();
            this.DataContext = new OrderCheckOutAddViewModel();
        }

        private void ServiceType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only a pick by the user; a selection cleared by the picked types' id list is skipped.
            if (e.AddedItems.Count > 0)
            {
                (this.DataContext as OrderCheckOutAddViewModel).SelectedChangeCommand.Execute();
            }
        }
    }
}
