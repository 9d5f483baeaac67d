/*
 * Builds the ScanViewModel and subscribes to its property changes before binding it, so each focus
 * flag the view model sets to true moves keyboard focus to the matching box.
 */
using System.ComponentModel;
using System.Windows.Controls;
using FenleRa.ViewModels.OM;

namespace FenleRa.Views.OM
{
    /// <summary>
    /// 出库扫描
    /// </summary>
    public partial class ScanView : UserControl
    {
        public ScanView()
        {
            InitializeComponent();
            ScanViewModel viewModel = new ScanViewModel();
            // Scanners type into the focused box, so the view model's focus request is followed.
            viewModel.PropertyChanged += (object sender, PropertyChangedEventArgs e) =>
            {
                if (e.PropertyName == "IsWaybillnumberFocus" && viewModel.IsWaybillnumberFocus)
                {
                    this.WaybillBox.Focus();
                }
                if (e.PropertyName == "IsPackageFocus" && viewModel.IsPackageFocus)
                {
                    this.PackageBox.Focus();
                }
                // A flag set to false moves no focus; IsSizeFocus focuses LengthBox only.
                if (e.PropertyName == "IsSizeFocus" && viewModel.IsSizeFocus)
                {
                    this.LengthBox.Focus();
                }
            };
            this.DataContext = viewModel;
            // Loaded fires again when MainWindow shows its kept instance, so focus returns to the
            // waybill box on every visit.
            this.Loaded += (sender, e) => this.WaybillBox.Focus();
        }
    }
}
