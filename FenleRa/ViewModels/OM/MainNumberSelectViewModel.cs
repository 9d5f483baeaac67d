/*
 * Backs a modal picker of main waybills. Query or Search loads rows of t_main_waybill into Data,
 * with each waybill's item count and piece total, filtered by MainNumberState and, in Search, by
 * part of the waybill number. Picking a row through OK or SelectionChanged copies its ID and
 * MWB_NUM into Id and Num and sets the window's DialogResult to true, so the opener reads those
 * two properties after ShowDialog returns. Add opens OrderCheckOutAddWindow and reloads when it
 * reports success. Delete posts the ticked rows' IDs to the server and reloads on success. Query,
 * Search and Delete show errors in message boxes instead of throwing.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using FenleRa.Utils;
using FenleRa.Views.OM;
using Core.Proxy;

namespace FenleRa.ViewModels.OM
{
    public class MainNumberSelectViewModel : NotificationObject
    {
        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand<Window> OKCommand { get; private set; }
        public DelegateCommand<Window> SelectionChangedCommand { get; private set; }
        /// <summary>
        /// Wraps Search so the view can run a filtered reload with the text the user typed; the
        /// constructor assigns it, and the public setter lets it be replaced.
        /// </summary>
        public Action<string> SearchAction { get; set; }

        private int? _mainNumberState;
        /// <summary>
        /// Status filter for the list. Query uses status 1 when this is 1 and status 2 for any
        /// other value, including null. Search adds a status condition only for 1 or 2.
        /// </summary>
        public int? MainNumberState
        {
            get { return _mainNumberState; }
            set
            {
                _mainNumberState = value;
                RaisePropertyChanged("MainNumberState");
            }
        }

        private DataTable _data;
        /// <summary>
        /// Grid source that Query and Search fill; Delete reads its IsSelected and ID columns.
        /// </summary>
        public DataTable Data
        {
            get { return _data; }
            set
            {
                _data = value;
                this.RaisePropertyChanged("Data");
            }
        }

        private DataRowView _row;
        /// <summary>
        /// Currently selected grid row; OK and SelectionChanged do nothing while it is null.
        /// </summary>
        public DataRowView Row
        {
            get { return _row; }
            set
            {
                _row = value;
                this.RaisePropertyChanged("Row");
            }
        }

        private int? _selectedIndex;
        public int? SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                _selectedIndex = value;
                this.RaisePropertyChanged("SelectedIndex");
            }
        }

        private int? _id;
        /// <summary>
        /// Result of the pick: set from Row's ID column just before the dialog closes, and null
        /// until then; Num is set the same way from MWB_NUM.
        /// </summary>
        public int? Id
        {
            get { return _id; }
            set
            {
                _id = value;
                this.RaisePropertyChanged("Id");
            }
        }

        private string _num;
        public string Num
        {
            get { return _num; }
            set
            {
                _num = value;
                this.RaisePropertyChanged("Num");
            }
        }

        /// <summary>
        /// Plain auto-properties: unlike the others they raise no change notification, so values
        /// assigned after binding don't reach the view.
        /// </summary>
        public int? VolumetricMethod { get; set; }
        public decimal? VolumetricRate { get; set; }


        public MainNumberSelectViewModel()
        {
            AddCommand = new DelegateCommand(Add);
            DeleteCommand = new DelegateCommand(Delete);
            QueryCommand = new DelegateCommand(Query);
            OKCommand = new DelegateCommand<Window>(OK);
            SelectionChangedCommand = new DelegateCommand<Window>(SelectionChanged);
            SearchAction = new Action<string>(Search);
        }

        /// <summary>
        /// 查询
        /// </summary>
        public void Query()
        {
            // Every state other than 1 falls through to status 2, so a null MainNumberState still
            // lists status-2 waybills.
            string queryWhere = "";
            if (MainNumberState == 1)
            {
                queryWhere += "t.status=1";
            }
            else
            {
                queryWhere += "t.status=2";
            }

            try
            {
                // The derived table counts item waybill numbers (totalvotes) and sums pieces
                // (totalnumber) per mwb_id. The left join keeps main waybills that have no items,
                // and for those both totals come back null. The newest create_date comes first.
                string sql = $@"
                          select t.id,
                               t.mwb_num,
                               t.out_date,
                               t.out_site,
                               t.service_type_id,
                               t1.name as service_type_name,
                               st.name as service_provide_name,
                               t.create_user,
                               t.create_date,
                               t.modify_user,
                               t.modify_date,
                               m.totalvotes,
                               m.totalnumber,
                               t.status,
                               t.memo
                          from t_main_waybill t
                               left join t_service_type t1 on t.service_type_id = t1.id
                               left join t_service_provider st on t.service_provider_id=st.id
                               left join(select count(t.waybill_num) totalvotes, sum(t.piece) totalnumber, t.mwb_id
                                from t_main_waybill_item t
                                group by t.mwb_id
                            ) m on t.id=m.mwb_id
                            where {queryWhere} order by t.create_date desc
                        ";
                // The SQL selects no IsSelected column, yet Delete reads one from Data, so that
                // column comes from the table this call returns; assigning through the setter
                // raises the notification the bound grid needs.
                this.Data = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse, true);
            }
            catch (Exception ex)
            {
                // On failure Data is never reassigned, so the previous rows stay on screen.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 添加新主单
        /// </summary>
        public void Add()
        {
            // ShowDialog blocks until the add window closes. Only a DialogResult of true, which
            // OrderCheckOutAddViewModel sets after a successful post, triggers a reload.
            OrderCheckOutAddWindow win = new OrderCheckOutAddWindow();
            win.ShowDialog();
            if (win.DialogResult == true)
            {
                this.Query();
            }
        }

        /// <summary>
        /// Sends every ticked row to /mainwaybill/delete in one request after the user confirms;
        /// when nothing is ticked it only shows a prompt.
        /// </summary>
        public void Delete()
        {
            try
            {
                // IsSelected is parsed from its string form, so a cell that isn't a boolean text
                // throws and lands in the outer catch. IDs stay strings here and are parsed to
                // long below.
                List<string> ids = this.Data.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).Select(i => i["ID"].ToString()).ToList();

                if (ids.Count > 0)
                {
                    MessageBoxResult messageBoxResult = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.MainWaybill"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);

                    if (messageBoxResult == MessageBoxResult.OK)
                    {
                        List<object> list = new List<object>();
                        foreach (var id in ids)
                        {
                            // Each ID becomes its own {"id": n} object, so ticking IDs 5 and 7
                            // serializes to [{"id":5},{"id":7}].
                            Dictionary<string, long> dic = new Dictionary<string, long>
                            {
                                { "id", long.Parse(id) }
                            };
                            list.Add(dic);
                        }

                        try
                        {
                            string query = JsonConvert.SerializeObject(list);
                            Result<int?> resultReceipt = DataRequest.Post<int?>("/mainwaybill/delete", query, 300000, true);
                            // Only a Status of exactly "success" counts. Any other status shows
                            // the server's Message after the localized failure text and leaves the
                            // grid as it is.
                            if (resultReceipt.Status == "success")
                            {
                                Toast.Show(Language.Get("Lang.DeleteSuccess"));
                                // Reloading rebuilds Data, so the deleted waybills drop out of the
                                // grid.
                                this.Query();
                            }
                            else
                            {
                                MessageBox.Show($"{Language.Get("Lang.DeleteFailed")} {resultReceipt.Message}");
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                            return;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs the same steps as OK, so a selection event from the view commits the choice and
        /// closes the dialog.
        /// </summary>
        public void SelectionChanged(Window win)
        {
            if (Row == null) return;
            this.Id = Converter.Convert<int?>(Row["ID"]);
            this.Num = Converter.Convert<string>(Row["MWB_NUM"]);
            // Setting DialogResult on a window shown with ShowDialog closes it and makes
            // ShowDialog return true to the opener.
            win.DialogResult = true;
        }


        /// <summary>
        /// 查询 方法
        /// </summary>
        /// <param name="str"></param>
        public void Search(string str)
        {
            // Unlike Query, only states 1 and 2 add a status condition. The search text is joined
            // with " and " only when a condition is already present.
            string queryWhere = "";
            if (MainNumberState == 1)
            {
                queryWhere += "t.status=1";
            }
            if (MainNumberState == 2)
            {
                queryWhere += "t.status=2";
            }
            if (!string.IsNullOrEmpty(str))
            {
                // The text is trimmed and its single quotes are doubled before it goes into the
                // LIKE pattern. For example, " A'1 " becomes t.mwb_num like '%A''1%', which
                // matches any waybill number containing A'1.
                queryWhere += (queryWhere == "" ? "" : " and ") + $"t.mwb_num like '%{str.Trim().Replace("'", "''")}%'";
            }
            try
            {
                // Same select and ordering as Query; only the where clause differs.
                string sql = $@"
                          select t.id,
                               t.mwb_num,
                               t.out_date,
                               t.out_site,
                               t.service_type_id,
                               t1.name as service_type_name,
                               st.name as service_provide_name,
                               t.create_user,
                               t.create_date,
                               t.modify_user,
                               t.modify_date,
                               m.totalvotes,
                               m.totalnumber,
                               t.status,
                               t.memo
                          from t_main_waybill t
                               left join t_service_type t1 on t.service_type_id = t1.id
                               left join t_service_provider st on t.service_provider_id=st.id
                               left join(select count(t.waybill_num) totalvotes, sum(t.piece) totalnumber, t.mwb_id
                                from t_main_waybill_item t
                                group by t.mwb_id
                            ) m on t.id=m.mwb_id
                            where {queryWhere} order by t.create_date desc
                        ";
                this.Data = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Commits the highlighted row: copies ID and MWB_NUM into Id and Num before closing, so
        /// the opener can read them once ShowDialog returns true.
        /// </summary>
        public void OK(Window win)
        {
            if (Row == null) return;
            this.Id = Converter.Convert<int?>(Row["ID"]);
            this.Num = Converter.Convert<string>(Row["MWB_NUM"]);
            win.DialogResult = true;
        }

        public void Save()
        {

        }


        public void SelectionChange()
        {
        }
    }
}
