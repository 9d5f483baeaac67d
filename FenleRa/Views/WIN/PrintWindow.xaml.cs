/*
 * Gives the dialog a new PrintViewModel, whose OK command sets DialogResult to true on the window
 * it is passed.
 */
using System.Windows;
using FenleRa.ViewModels.WIN;

namespace FenleRa.Views.WIN
{
    /// <summary>
    /// 打印面单：选择纸张尺寸、订单来源和面单模板
    /// </summary>
    public partial class PrintWindow : Window
    {
        public PrintWindow()
        {
            InitializeComponent();
            this.DataContext = new PrintViewModel();
        }
    }
}
