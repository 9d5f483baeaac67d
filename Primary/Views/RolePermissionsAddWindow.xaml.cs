using System.Collections.Generic;
using System.Windows;
using Primary.ViewModels;

namespace Primary.Views
{
    /// <summary>
    /// 新增角色：名称和描述
    /// </summary>
    public partial class RolePermissionsAddWindow : Window
    {
        public RolePermissionsAddWindow()
        {
            InitializeComponent();
            // Both edited keys exist from the start, so a role saved without a description
            // posts null instead of failing on a missing key.
            this.DataContext = new RolePermissionsAddViewModel { Data = new Dictionary<string, object> { { "NAME", null }, { "DESCRIPTION", null } } };
        }
    }
}
