/*
 * Binds a new SelectRoleViewModel; after a true dialog result, MainWindow reads its
 * comma-separated RoleId and uses the first id.
 */
using System.Windows;
using Primary.ViewModels.CF;

namespace Primary.Views.CF
{
    /// <summary>
    /// 选择角色
    /// </summary>
    public partial class SelectRoleWindow : Window
    {
        public SelectRoleWindow()
        {
            InitializeComponent();
            this.DataContext = new SelectRoleViewModel();
        }
    }
}
