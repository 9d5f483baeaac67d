/*
 * Creates its PerViewmodel in the constructor, so MainWindow can reach it through DataContext
 * before showing the dialog.
 */
using System.Windows;
using Primary.ViewModels;

namespace Primary.Views
{
    /// <summary>
    /// 角色权限：每个标签页一组分组，每组一排勾选框；调用方设置 Id 后执行 QueryCommand
    /// </summary>
    public partial class PerWindow : Window
    {
        public PerWindow()
        {
            InitializeComponent();
            this.DataContext = new PerViewmodel();
        }
    }
}
