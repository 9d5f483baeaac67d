/*
 * Loads a role row into a dictionary and posts a new role built from its name and description.
 * Query fills Data from t_role when Id is set, and the view binds to Data. Add reads the NAME and
 * DESCRIPTION keys from Data, requires a non-blank name and posts to /role/add. A missing key
 * makes the indexer throw, and that exception is caught and shown like any other. Success closes
 * the dialog with DialogResult true.
 */
using Core.Proxy;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using Primary.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Primary.ViewModels
{
    public class RolePermissionsAddViewModel : NotificationObject
    {


        public DelegateCommand QueryCommand { get; private set; }

        public DelegateCommand<Window> SaveCommand { get; private set; }

        public DelegateCommand<Window> CloseCommand { get; private set; }


        /// <summary>
        /// Role id. Query does nothing while it is null.
        /// </summary>
        private int? _id;

        public int? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }
        /// <summary>
        /// Starts empty, so NAME and DESCRIPTION exist only after Query or the view puts them in.
        /// </summary>
        private Dictionary<string, object> _data = new Dictionary<string, object>();

        /// <summary>
        /// 角色数据
        /// </summary>
        public Dictionary<string, object> Data
        {
            get
            {
                return this._data;
            }
            set
            {
                this._data = value;
                RaisePropertyChanged("Data");
            }
        }
        public RolePermissionsAddViewModel()
        {
            QueryCommand = new DelegateCommand(this.Query);
            SaveCommand = new DelegateCommand<Window>(this.Add);
            CloseCommand = new DelegateCommand<Window>(this.Close);

        }

        public void Query()
        {
            // With no id there is nothing to load, and Data is left as it is.
            if (Id == null)
                return;
            try
            {
                var sql = $@"
                                select
	                                t.id,
	                                t.name,
	                                t.description,
	                                t.permission,
	                                t.status
                                from
	                                t_role t where t.id=?";
                // Replaces the whole dictionary, which raises the Data notification so bindings
                // pick up the loaded row.
                Data = DataRequest.QueryDictionary(sql, Id);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // Shows the error, then rethrows so the caller also sees the failure.
                throw;
            }
        }


        //新增保存

        public void Add(Window win)
        {

            try
            {

                // Only name and description are sent. The id, permission and status fields are not
                // part of the add request.
                var obj = new
                {
                    name = Data["NAME"].Convert<string>(),
                    description = Data["DESCRIPTION"].Convert<string>(),

                };

                // Only the name is required.
                if (string.IsNullOrWhiteSpace(obj.name))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.RoleName"));
                    // A blank or whitespace-only name returns here without posting, and the window
                    // stays open.
                    return;
                }
                string jsonstr = JsonConvert.SerializeObject(obj);
                var result = DataRequest.Post<int?>("/role/add", jsonstr);
                // Only the exact status "success" closes the dialog. Any other status shows a
                // failure message.
                if (result.Status == "success")
                {
                    Toast.Show(Language.Get("Lang.AddSuccess"));
                    win.DialogResult = true;
                    return;
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.AddFailed"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }



        public void Close(Window win)
        {
            // Closes without setting DialogResult, so a ShowDialog caller gets false.
            win.Close();
        }


    }
}
