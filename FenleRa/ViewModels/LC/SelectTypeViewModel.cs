/*
 * Backs a dialog that lists the service types of one service provider and lets the user tick
 * several of them. Query loads the rows for ServiceProviderId with an added IsSelected column. OK
 * turns the ticked rows into comma-joined names and IDs in ServiceType and Result, then closes the
 * window with a true dialog result; Cancel closes it with false.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using FenleRa.Utils;
using Core.Proxy;

namespace FenleRa.ViewModels.LC
{
    public class SelectTypeViewModel : NotificationObject
    {
        public DelegateCommand<Window> OKCommand { get; private set; }

        public DelegateCommand<Window> CancelCommand { get; private set; }

        public DelegateCommand QueryCommand { get; private set; }

        public Window Win { get; set; }

        private DataTable _dataTable;

        private Dictionary<string, object> _data = new Dictionary<string, object>();

        private DataRow _row;

        /// <summary>
        /// 绑定的服务类型
        /// </summary>
        private string _serviceType;

        /// <summary>
        /// Comma-joined IDs of the ticked rows, in the same order as the names in ServiceType, so
        /// the nth name and the nth ID come from the same row.
        /// </summary>
        private string _result;

        public DataTable DataTable { get => _dataTable; set { _dataTable = value; this.RaisePropertyChanged("DataTable"); } }

        public DataRow Row { get => _row; set { _row = value; this.RaisePropertyChanged("Row"); } }

        /// <summary>
        /// 服务类型绑定名称
        /// </summary>
        public string ServiceType { get => _serviceType; set { _serviceType = value; this.RaisePropertyChanged("ServiceType"); } }
        public string Result { get => _result; set { _result = value; this.RaisePropertyChanged("Result"); } }

        public Dictionary<string, object> Data { get => _data; set { _data = value; this.RaisePropertyChanged("Data"); } }

        private int? _serviceTypeId;

        public int? ServiceTypeId { get => _serviceTypeId; set { _serviceTypeId = value; this.RaisePropertyChanged("ServiceTypeId"); } }

        private int? _serviceProviderId;

        public int? ServiceProviderId { get => _serviceProviderId; set { _serviceProviderId = value; this.RaisePropertyChanged("ServiceProviderId"); } }

        public SelectTypeViewModel()
        {
            OKCommand = new DelegateCommand<Window>(OK);
            CancelCommand = new DelegateCommand<Window>(Cancel);
            this.QueryCommand = new DelegateCommand(this.Query);
        }

        public void Query()
        {
            if (ServiceProviderId != null)
            {
                // ServiceProviderId is an int, so it is formatted as a number into the SQL text.
                string sql = $"select * from t_service_type t where t.service_provider_id={this.ServiceProviderId}";
                // A fresh IsSelected column with default false is passed with the SQL, giving OK a
                // flag column to filter on.
                var dt = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                // A null result leaves the previous DataTable in place.
                if (dt != null)
                {
                    this.DataTable = dt;

                }
            }
        }
        /// <summary>
        /// Each row's IsSelected is read through ToString and bool.Parse, which accepts only text
        /// such as "True" or "False"; a DBNull cell renders as an empty string and makes OK throw.
        /// With ticked rows A (ID 3) and B (ID 7), ServiceType becomes "A,B" and Result becomes
        /// "3,7".
        /// </summary>
        public void OK(Window window)
        {
            // DataTable is null until Query loads data; OK then asks for a selection.
            var dataRows = DataTable?.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).ToList();
            if (dataRows != null && dataRows.Count > 0)
            {
                List<string> names = new List<string>();
                List<string> ids = new List<string>();
                foreach (var item in dataRows)
                {
                    names.Add(item["NAME"].ToString());
                    ids.Add(item["ID"].ToString());
                }
                this.ServiceType = String.Join(",", names);
                this.Result = String.Join(",", ids);

                // Setting DialogResult needs a window opened with ShowDialog; the null check lets
                // OK run without a window.
                if (window != null)
                {
                    window.DialogResult = true;
                    window.Close();
                }

            }
            else
            {
                // With no ticked rows the dialog stays open and only a message is shown.
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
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
