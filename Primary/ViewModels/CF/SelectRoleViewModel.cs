/*
 * Backs a role-picker dialog. Rows come from DynamicDataProvider().Role, and the user ticks them
 * through an IsSelected column. OK joins the NAME and ID values of the ticked rows into
 * comma-separated RoleName and RoleId, then closes the window with DialogResult true. Cancel
 * closes it with false and leaves both strings as they were, so the caller reads them only after a
 * true result.
 */
using Core.Proxy;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Primary.Data;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

namespace Primary.ViewModels.CF
{
    public class SelectRoleViewModel: NotificationObject
    {
        private DataTable _dataTable;
        private string _roleName;
        private string _roleId;

        public DelegateCommand<Window> OKCommand { get; private set; }
        public DelegateCommand<Window> CancelCommand { get; private set; }

        public DataTable DataTable
        {
            get => _dataTable;
            set
            {
                _dataTable = value;
                RaisePropertyChanged("DataTable");
            }
        }
        public string RoleName
        {
            get => _roleName;
            set
            {
                _roleName = value;
                RaisePropertyChanged("RoleName");
            }
        }
        public string RoleId
        {
            get => _roleId;
            set
            {
                _roleId = value;
                RaisePropertyChanged("RoleId");
            }
        }

        public SelectRoleViewModel()
        {
            OKCommand = new DelegateCommand<Window>(OK);
            CancelCommand = new DelegateCommand<Window>(Cancel);
            DataTable = new DynamicDataProvider().Role;
        }

        public void OK(Window window)
        {
            // bool.Parse works on the cell's string form, so every row's IsSelected must hold
            // "True" or "False". A DBNull cell gives "", and bool.Parse throws FormatException on
            // it.
            List<DataRow> rows = DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).ToList();
            if (rows != null && rows.Count > 0)
            {
                List<string> names = new List<string>();
                List<string> ids = new List<string>();
                foreach (DataRow item in rows)
                {
                    // A ticked row whose NAME equals the localized "None" label is skipped. For
                    // example, ticked rows (1, Admin), (2, None) and (5, Clerk) give RoleName
                    // "Admin,Clerk" and RoleId "1,5". Ticking only "None" yields two empty strings
                    // and still closes with true.
                    if (item["NAME"].ToString() != Language.Get("Lang.None"))
                    {
                        names.Add(item["NAME"].ToString());
                        ids.Add(item["ID"].ToString());
                    }
                }
                RoleName = string.Join(",", names);
                RoleId = string.Join(",", ids);
                // With a null window, OK only sets the two properties and nothing is closed.
                if (window != null)
                {
                    window.DialogResult = true;
                    window.Close();
                }
            }
            else
            {
                // When nothing is ticked, the dialog stays open so the user can choose again.
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheData"));
                return;
            }
        }

        public void Cancel(Window window)
        {
            if (window != null)
            {
                window.DialogResult = false;
                window.Close();
            }
        }
    }
}
