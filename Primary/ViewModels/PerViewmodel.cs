/*
 * Builds a three-level permission tree for a role-editing dialog: tabs (Perm), groups inside each
 * tab (children) and checkable entries (PermissionList). The Query command fills Data with one of
 * two fixed trees, picked by the configured server URL. If Id is set, Query then reads the role's
 * stored comma-separated PERMISSION value and ticks every entry whose Alias matches a token.
 * Update uses GetPermission to walk the same tree and join the ticked aliases back into that comma
 * format, then posts them with Id. Id must be set before Query runs for stored selections to
 * appear, because the ticking pass happens only inside Query.
 */
using Core.Proxy;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using Primary.Utils;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Windows;

namespace Primary.ViewModels
{
    /// <summary>
    /// View model behind the permission-editing window. Data is the only state shared by Query,
    /// which fills and ticks it, and GetPermission, which reads the ticks back out.
    /// </summary>
    public class PerViewmodel : NotificationObject
    {
        /// <summary>
        /// Runs Query, which adds tabs to the existing Data collection instead of assigning a new
        /// one.
        /// </summary>
        public DelegateCommand QueryCommand { get; private set; }

        /// <summary>
        /// Receives the owning Window so a successful save can close it by setting DialogResult to
        /// true.
        /// </summary>
        public DelegateCommand<Window> UpdateCommand { get; private set; }

        /// <summary>
        /// Receives the owning Window so it can be closed with DialogResult false, without posting
        /// anything.
        /// </summary>
        public DelegateCommand<Window> CancelCommand { get; private set; }

        /// <summary>
        /// Backing field for Data. Assigning it directly skips the Data notification that the
        /// property setter raises.
        /// </summary>
        public ObservableCollection<Perm> _data;

        /// <summary>
        /// 客户端数据
        /// </summary>
        public ObservableCollection<Perm> Data
        {
            get
            {
                return this._data;
            }
            set
            {
                this._data = value;
                // Notifies the view only when the whole collection is replaced. Tabs added later
                // through Data.Add are reported by ObservableCollection's own change events.
                RaisePropertyChanged("Data");
            }
        }

        /// <summary>
        /// Role id. While it is null, Query builds the tree with every entry unticked, and Update
        /// posts a null id.
        /// </summary>
        private long? _id;

        public long? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }
        /// <summary>
        /// Data starts as an empty collection so the view can bind to it before Query fills it.
        /// </summary>
        public PerViewmodel()
        {
            this.Data = new ObservableCollection<Perm>();
            QueryCommand = new DelegateCommand(this.Query);
            UpdateCommand = new DelegateCommand<Window>(this.Update);
            CancelCommand = new DelegateCommand<Window>(this.Cancel);
        }
        /// <summary>
        /// 查询数据
        /// </summary>
        private void Query()
        {
            //客户端
            if (Language.Get("server.url") == "http://203.0.113.10:8011")
            {
                // The configured server URL equals one fixed address, so build the larger tree: a
                // management tab, a read-only tab and a restricted tab.
                CustomerPermission();
            }
            else
            {
                // Any other server URL gets the smaller tree, which has a single management tab.
                AllPermission();
            }
        }
        /// <summary>
        /// Builds one tab with five groups. In each group, a localized name array and an alias
        /// array are paired by index, so both arrays must keep the same length and order. If the
        /// name array is longer, aliasa[i] throws IndexOutOfRangeException. If the alias array is
        /// longer, its extra aliases are never added.
        /// </summary>
        private void AllPermission()
        {
            Perm perm = new Perm();
            perm.ChildrenData = new ObservableCollection<children>();
            perm.TabName = Language.Get("Lang.Permission.Manager");

            children child = new children();
            child.Name = Language.Get("Lang.Permission.Operating");
            child.PermissionListData = new ObservableCollection<PermissionList>();
            // Display names come from Language.Get and can change with the language. The alias at
            // the same index is the stable key that is stored in the role and compared when
            // ticking.
            var a = new string[] { Language.Get("Lang.Permission.Syncretism").ToString(), Language.Get("Lang.Permission.Subcontract").ToString() };
            var aliasa = new string[] { "W_Syncretism", "W_Subcontract" };
            for (int i = 0; i < a.Length; i++)
            {
                PermissionList permissionList = new PermissionList();
                permissionList.Name = a[i].ToString();
                // Only Alias is compared against stored permissions. Name is for display only, so
                // translations can change without affecting saved roles.
                permissionList.Alias = aliasa[i].ToString();
                child.PermissionListData.Add(permissionList);
            }
            perm.ChildrenData.Add(child);

            children child2 = new children();
            child2.Name = Language.Get("Lang.Permission.ClientService");
            child2.PermissionListData = new ObservableCollection<PermissionList>();
            var b = new string[] { Language.Get("Lang.Permission.PickingList").ToString(), Language.Get("Lang.Permission.OutOrder").ToString(), Language.Get("Lang.Permission.W_SkuUnlock").ToString(), Language.Get("Lang.Permission.SignInOrder").ToString() };
            var aliasb = new string[] { "W_PickingList", "W_OutOrder", "W_SkuUnlock", "W_SignInOrder" };
            for (int i = 0; i < b.Length; i++)
            {
                PermissionList permissionList = new PermissionList();
                permissionList.Name = b[i].ToString();
                permissionList.Alias = aliasb[i].ToString();
                child2.PermissionListData.Add(permissionList);
            }
            perm.ChildrenData.Add(child2);

            children child3 = new children();
            child3.Name = Language.Get("Lang.Permission.ClientManager");
            child3.PermissionListData = new ObservableCollection<PermissionList>();
            var c = new string[] { Language.Get("Lang.Permission.W_ClientManage").ToString() };
            var aliasc = new string[] { "W_ClientManage" };
            for (int i = 0; i < c.Length; i++)
            {
                PermissionList permissionList = new PermissionList();
                permissionList.Name = c[i].ToString();
                permissionList.Alias = aliasc[i].ToString();
                child3.PermissionListData.Add(permissionList);
            }
            perm.ChildrenData.Add(child3);

            children child9 = new children();
            child9.Name = Language.Get("Lang.Permission.SystemManager");
            child9.PermissionListData = new ObservableCollection<PermissionList>();
            var i9 = new string[] { Language.Get("Lang.Permission.W_Organization").ToString(), Language.Get("Lang.Permission.W_User").ToString(), Language.Get("Lang.Permission.W_Role").ToString(), Language.Get("Lang.Permission.W_SystemTool").ToString(), Language.Get("Lang.Permission.W_SystemSetting").ToString() };
            var aliasi9 = new string[] { "W_Organization", "W_User", "W_Role", "W_SystemTool", "W_SystemSetting" };
            for (int i = 0; i < i9.Length; i++)
            {
                PermissionList permissionList = new PermissionList();
                permissionList.Name = i9[i].ToString();
                permissionList.Alias = aliasi9[i].ToString();
                child9.PermissionListData.Add(permissionList);
            }
            perm.ChildrenData.Add(child9);

            children child10 = new children();
            child10.Name = Language.Get("Lang.Permission.ReportManager");
            child10.PermissionListData = new ObservableCollection<PermissionList>();
            var c10 = new string[] { Language.Get("Lang.Permission.W_ReportContent").ToString(), Language.Get("Lang.Permission.W_ReportSettings").ToString(), Language.Get("Lang.Permission.W_ReportDictionarySetting").ToString() };
            var aliasc10 = new string[] { "W_ReportContent", "W_ReportSettings", "W_ReportDictionarySetting" };
            for (int i = 0; i < c10.Length; i++)
            {
                PermissionList permissionList = new PermissionList();
                permissionList.Name = c10[i].ToString();
                permissionList.Alias = aliasc10[i].ToString();
                child10.PermissionListData.Add(permissionList);
            }
            perm.ChildrenData.Add(child10);

            // The tab is added to Data before ticking, because the ticking loop below reaches
            // entries only through Data.
            Data.Add(perm);
            // With no Id, no role is read and every entry stays unticked.
            if (Id != null)
            {
                // Reads the role row by id through a parameterized query. The returned dictionary
                // is then read by the key PERMISSION.
                var per = DataRequest.QueryDictionary(@"
                                SELECT
                                 T .ID,
                                 T .PERMISSION
                                FROM
                                 T_ROLE T WHERE T.ID=?", Id);
                // The stored value is split on commas only, without trimming. For example,
                // "W_User,W_Role" gives two tokens that both match, but "W_User, W_Role" gives "
                // W_Role" with a leading space, which matches nothing.
                var str = per["PERMISSION"].ToString().Split(',');
                // Compares every entry in every tab and group against every token. A match only
                // sets IsSelected to true and never clears it. A stored alias that does not appear
                // in this tree ticks nothing.
                for (int i = 0; i < Data.Count; i++)
                {
                    for (int j = 0; j < Data[i].ChildrenData.Count; j++)
                    {

                        for (int k = 0; k < Data[i].ChildrenData[j].PermissionListData.Count; k++)
                        {
                            for (int x = 0; x < str.Length; x++)
                            {
                                // String == is an ordinal, case-sensitive comparison, so "w_user"
                                // would not tick the W_User entry.
                                if (Data[i].ChildrenData[j].PermissionListData[k].Alias == str[x].ToString())
                                {
                                    Data[i].ChildrenData[j].PermissionListData[k].IsSelected = true;
                                }
                            }
                        }
                    }
                }
                ObjToJSON(Data);
            }
        }
        /// <summary>
        /// Builds three tabs: a management tab of eight groups with W_ aliases, a read-only tab of
        /// six groups with R_ aliases, and a restricted tab of one group with Q_ aliases. It then
        /// ticks stored selections the same way AllPermission does. The prefixes keep aliases
        /// distinct across tabs, so one stored token ticks one entry here.
        /// </summary>
        private void CustomerPermission()
        {

            // 列表显示{
            Perm perm = new Perm();
            perm.ChildrenData = new ObservableCollection<children>();
            perm.TabName = Language.Get("Lang.Permission.Manager");

            {
                children child = new children();
                child.Name = Language.Get("Lang.Permission.Operating");
                child.PermissionListData = new ObservableCollection<PermissionList>();
                // W_CheckPrice here and W_CheckPrices in the finance group are different aliases,
                // so storing one never ticks the other.
                var a = new string[] { Language.Get("Lang.Permission.W_PreInbound").ToString(), Language.Get("Lang.Permission.W_Inbound").ToString(), Language.Get("Lang.Permission.W_Outbound").ToString(), Language.Get("Lang.Permission.W_ScanConfig").ToString(), Language.Get("Lang.CheckPrice") };
                var aliasa = new string[] { "W_PreInbound", "W_Inbound", "W_Outbound", "W_ScanConfig", "W_CheckPrice" };
                // Same index pairing as in AllPermission: a[i] is shown and aliasa[i] is stored,
                // so the two arrays must stay aligned.
                for (int i = 0; i < a.Length; i++)
                {
                    PermissionList permissionList = new PermissionList();
                    permissionList.Name = a[i].ToString();
                    permissionList.Alias = aliasa[i].ToString();
                    child.PermissionListData.Add(permissionList);
                }

                perm.ChildrenData.Add(child);

                children child2 = new children();
                child2.Name = Language.Get("Lang.Permission.Configuration");
                child2.PermissionListData = new ObservableCollection<PermissionList>();
                var b = new string[] { Language.Get("Lang.Permission.W_ExpressModel").ToString(), Language.Get("Lang.Permission.W_Des").ToString(), Language.Get("Lang.Permission.W_Price").ToString(), Language.Get("Lang.Permission.W_ServiceProvider").ToString(), Language.Get("Lang.Permission.W_ServiceType").ToString(), Language.Get("Lang.Permission.W_WaybillNum").ToString() };
                var aliasb = new string[] { "W_ExpressModel", "W_Des", "W_Price", "W_ServiceProvider", "W_ServiceType", "W_WaybillNum" };
                for (int i = 0; i < b.Length; i++)
                {
                    PermissionList permissionList = new PermissionList();
                    permissionList.Name = b[i].ToString();
                    permissionList.Alias = aliasb[i].ToString();
                    child2.PermissionListData.Add(permissionList);
                }
                perm.ChildrenData.Add(child2);

                children child3 = new children();
                child3.Name = Language.Get("Lang.Permission.ClientService");
                child3.PermissionListData = new ObservableCollection<PermissionList>();
                var c = new string[] { Language.Get("Lang.Permission.W_Order").ToString(), Language.Get("Lang.Permission.W_OrderPre").ToString(), Language.Get("Lang.Permission.W_OrderTracking").ToString(), Language.Get("Lang.Permission.W_TrackingConfig").ToString(), Language.Get("Lang.Permission.W_TrackingMap").ToString(), Language.Get("Lang.Permission.W_OrderIntercept") };
                var aliasc = new string[] { "W_Order", "W_OrderPre", "W_OrderTracking", "W_TrackingConfig", "W_TrackingMap", "W_OrderIntercept" };
                for (int i = 0; i < c.Length; i++)
                {
                    PermissionList permissionList = new PermissionList();
                    permissionList.Name = c[i].ToString();
                    permissionList.Alias = aliasc[i].ToString();
                    child3.PermissionListData.Add(permissionList);
                }
                perm.ChildrenData.Add(child3);

                children child4 = new children();
                child4.Name = Language.Get("Lang.Permission.ClientManager");
                child4.PermissionListData = new ObservableCollection<PermissionList>();
                var d = new string[] { Language.Get("Lang.Permission.W_ClientAuditing").ToString(), Language.Get("Lang.Permission.W_ClientManage").ToString(), Language.Get("Lang.Permission.W_ClientBalance").ToString(), Language.Get("Lang.Permission.W_ClientDiscount").ToString() };
                var aliasd = new string[] { "W_ClientAuditing", "W_ClientManage", "W_ClientBalance", "W_ClientDiscount" };
                for (int i = 0; i < d.Length; i++)
                {
                    PermissionList permissionList = new PermissionList();
                    permissionList.Name = d[i].ToString();
                    permissionList.Alias = aliasd[i].ToString();
                    child4.PermissionListData.Add(permissionList);
                }
                perm.ChildrenData.Add(child4);

                children child5 = new children();
                child5.Name = Language.Get("Lang.Permission.FinanceManager");
                child5.PermissionListData = new ObservableCollection<PermissionList>();
                var e = new string[] { Language.Get("Lang.Permission.W_CheckPrices").ToString(), Language.Get("Lang.Permission.W_ClientBill").ToString(), Language.Get("Lang.Permission.W_BillManage").ToString(), Language.Get("Lang.Permission.W_Compensation").ToString(), Language.Get("Lang.Permission.W_ServiceProviderBill").ToString() };
                var aliase = new string[] { "W_CheckPrices", "W_ClientBill", "W_BillManage", "W_Compensation", "W_ServiceProviderBill" };
                for (int i = 0; i < e.Length; i++)
                {
                    PermissionList permissionList = new PermissionList();
                    permissionList.Name = e[i].ToString();
                    permissionList.Alias = aliase[i].ToString();
                    child5.PermissionListData.Add(permissionList);
                }
                perm.ChildrenData.Add(child5);

                children child6 = new children();
                child6.Name = Language.Get("Lang.Permission.SystemManager");
                child6.PermissionListData = new ObservableCollection<PermissionList>();
                // The system-management group lists eight entries. Its aliases must stay in the
                // same order as the eight names above them.
                var f = new string[] { Language.Get("Lang.Permission.W_Organization").ToString(), Language.Get("Lang.Permission.W_User").ToString(), Language.Get("Lang.Permission.W_Role").ToString(), Language.Get("Lang.Permission.W_TrackingStatusConfig").ToString(), Language.Get("Lang.Permission.W_ExchangeRate").ToString(), Language.Get("Lang.Permission.W_Deduction").ToString(), Language.Get("Lang.Permission.W_LabelConfig").ToString(), Language.Get("Lang.Permission.W_SystemTool").ToString() };
                var aliasf = new string[] { "W_Organization", "W_User", "W_Role", "W_TrackingStatusConfig", "W_ExchangeRate", "W_Deduction", "W_LabelConfig", "W_SystemTool" };
                for (int i = 0; i < f.Length; i++)
                {
                    PermissionList permissionList = new PermissionList();
                    permissionList.Name = f[i].ToString();
                    permissionList.Alias = aliasf[i].ToString();
                    child6.PermissionListData.Add(permissionList);
                }
                perm.ChildrenData.Add(child6);


                children child7 = new children();
                child7.Name = Language.Get("Lang.Permission.ReportManager");
                child7.PermissionListData = new ObservableCollection<PermissionList>();
                var g = new string[] { Language.Get("Lang.Permission.W_ReportContent").ToString(), Language.Get("Lang.Permission.W_ReportSettings").ToString(), Language.Get("Lang.Permission.W_ReportDictionarySetting").ToString() };
                var aliasg = new string[] { "W_ReportContent", "W_ReportSettings", "W_ReportDictionarySetting" };
                for (int i = 0; i < g.Length; i++)
                {
                    PermissionList permissionList = new PermissionList();
                    permissionList.Name = g[i].ToString();
                    permissionList.Alias = aliasg[i].ToString();
                    child7.PermissionListData.Add(permissionList);
                }
                perm.ChildrenData.Add(child7);

                //特殊权限

                children child10 = new children();
                // Entries in this group do not follow the per-area pattern of the other groups.
                // They are still plain W_ aliases stored and matched like the rest.
                child10.Name = Language.Get("Lang.Permission.SpecialPermission");
                child10.PermissionListData = new ObservableCollection<PermissionList>();
                var c10 = new string[] { Language.Get("Lang.Permission.W_OrderDelete"), Language.Get("Lang.Permission.W_OrderCheckOutDetail").ToString(), Language.Get("Lang.Permission.W_ClientDataSpecial").ToString(), Language.Get("Lang.Permission.W_Billing"), Language.Get("Lang.Permission.W_BillDeferredAndCollected"), Language.Get("Lang.Permission.W_OperationRecordDelete") };
                var aliasc10 = new string[] { "W_OrderDelete", "W_OrderCheckOutDetail", "W_ClientDataSpecial", "W_Billing", "W_BillDeferredAndCollected", "W_OperationRecordDelete" };
                for (int i = 0; i < c10.Length; i++)
                {
                    PermissionList permissionList = new PermissionList();
                    permissionList.Name = c10[i].ToString();
                    permissionList.Alias = aliasc10[i].ToString();
                    child10.PermissionListData.Add(permissionList);
                }
                perm.ChildrenData.Add(child10);
                // The management tab is added to Data only after all eight groups are attached.
                Data.Add(perm);
            }

            // 只读权限{
            Perm readOnly = new Perm();
            readOnly.ChildrenData = new ObservableCollection<children>();
            // The read-only tab uses R_ aliases, so ticking an entry here never affects the
            // same-named W_ entry in the management tab.
            readOnly.TabName = Language.Get("Lang.Permission.ReadOnly");

            {
                children child = new children();
                child.Name = Language.Get("Lang.Permission.Operating");
                child.PermissionListData = new ObservableCollection<PermissionList>();
                // A one-entry array still goes through the same loop, so every group is built in
                // the same way.
                var a = new string[] { Language.Get("Lang.Permission.R_MainWaybill") };
                var aliasa = new string[] { "R_MainWaybill" };
                for (int i = 0; i < a.Length; i++)
                {
                    PermissionList permissionList = new PermissionList();
                    permissionList.Name = a[i].ToString();
                    permissionList.Alias = aliasa[i].ToString();
                    child.PermissionListData.Add(permissionList);
                }

                readOnly.ChildrenData.Add(child);

                children child2 = new children();
                child2.Name = Language.Get("Lang.Permission.Configuration");
                child2.PermissionListData = new ObservableCollection<PermissionList>();
                var b = new string[] { Language.Get("Lang.Permission.R_ExpressModel"), Language.Get("Lang.Permission.R_Des"), Language.Get("Lang.Permission.R_Price"), Language.Get("Lang.Permission.R_ServiceProvider"), Language.Get("Lang.Permission.R_ServiceType"), Language.Get("Lang.Permission.R_WaybillNum") };
                var aliasb = new string[] { "R_ExpressModel", "R_Des", "R_Price", "R_ServiceProvider", "R_ServiceType", "R_WaybillNum" };
                for (int i = 0; i < b.Length; i++)
                {
                    PermissionList permissionList = new PermissionList();
                    permissionList.Name = b[i].ToString();
                    permissionList.Alias = aliasb[i].ToString();
                    child2.PermissionListData.Add(permissionList);
                }
                readOnly.ChildrenData.Add(child2);

                children child3 = new children();
                child3.Name = Language.Get("Lang.Permission.ClientService");
                child3.PermissionListData = new ObservableCollection<PermissionList>();
                var c = new string[] { Language.Get("Lang.Permission.R_Order"), Language.Get("Lang.Permission.R_OrderPre"), Language.Get("Lang.Permission.R_OrderTracking"), Language.Get("Lang.Permission.R_TrackingConfig"), Language.Get("Lang.Permission.R_TrackingMap"), Language.Get("Lang.Permission.R_OrderIntercept") };
                var aliasc = new string[] { "R_Order", "R_OrderPre", "R_OrderTracking", "R_TrackingConfig", "R_TrackingMap", "R_OrderIntercept" };
                for (int i = 0; i < c.Length; i++)
                {
                    PermissionList permissionList = new PermissionList();
                    permissionList.Name = c[i].ToString();
                    permissionList.Alias = aliasc[i].ToString();
                    child3.PermissionListData.Add(permissionList);
                }

                readOnly.ChildrenData.Add(child3);

                children child4 = new children();
                child4.Name = Language.Get("Lang.Permission.ClientManager");
                child4.PermissionListData = new ObservableCollection<PermissionList>();
                var d = new string[] { Language.Get("Lang.Permission.R_ClientAuditing"), Language.Get("Lang.Permission.R_Client") };
                var aliasd = new string[] { "R_ClientAuditing", "R_Client" };
                for (int i = 0; i < d.Length; i++)
                {
                    PermissionList permissionList = new PermissionList();
                    permissionList.Name = d[i].ToString();
                    permissionList.Alias = aliasd[i].ToString();
                    child4.PermissionListData.Add(permissionList);
                }

                readOnly.ChildrenData.Add(child4);

                children child5 = new children();
                child5.Name = Language.Get("Lang.Permission.FinanceManager");
                child5.PermissionListData = new ObservableCollection<PermissionList>();
                var e = new string[] { Language.Get("Lang.Permission.R_ClientBill"), Language.Get("Lang.Permission.R_Compensation"), Language.Get("Lang.Permission.R_ServiceProviderBill") };
                var aliase = new string[] { "R_ClientBill", "R_Compensation", "R_ServiceProviderBill" };
                for (int i = 0; i < e.Length; i++)
                {
                    PermissionList permissionList = new PermissionList();
                    permissionList.Name = e[i].ToString();
                    permissionList.Alias = aliase[i].ToString();
                    child5.PermissionListData.Add(permissionList);
                }
                readOnly.ChildrenData.Add(child5);

                children child6 = new children();
                child6.Name = Language.Get("Lang.Permission.SystemManager");
                child6.PermissionListData = new ObservableCollection<PermissionList>();
                var f = new string[] { Language.Get("Lang.Permission.R_AutoTrackingConfig"), Language.Get("Lang.Permission.R_TrackingStatusConfig"), Language.Get("Lang.Permission.R_ExchangeRate"), Language.Get("Lang.Permission.R_Deduction").ToString(), Language.Get("Lang.Permission.R_LabelConfig"), Language.Get("Lang.Permission.R_User") };
                var aliasf = new string[] { "R_AutoTrackingConfig", "R_TrackingStatusConfig", "R_ExchangeRate", "R_Deduction", "R_LabelConfig", "R_User" };
                for (int i = 0; i < f.Length; i++)
                {
                    PermissionList permissionList = new PermissionList();
                    permissionList.Name = f[i].ToString();
                    permissionList.Alias = aliasf[i].ToString();
                    child6.PermissionListData.Add(permissionList);
                }

                readOnly.ChildrenData.Add(child6);
                // The read-only tab is added after the management tab, and GetPermission walks
                // tabs in this same order.
                Data.Add(readOnly);
            }

            //受限权限{
            Perm restricted = new Perm();
            restricted.ChildrenData = new ObservableCollection<children>();
            // Restricted tab with Q_ aliases.
            restricted.TabName = Language.Get("Lang.Permission.Restrictive");

            {
                // The Name of this single group is never set, so it stays null.
                children child = new children();

                child.PermissionListData = new ObservableCollection<PermissionList>();
                var a = new string[] { Language.Get("Lang.Permission.Q_Order"), Language.Get("Lang.Permission.Q_Client"), Language.Get("Lang.Permission.Q_Bill"), Language.Get("Lang.Permission.Q_User") };
                var aliasa = new string[] { "Q_Order", "Q_Client", "Q_Bill", "Q_User" };
                for (int i = 0; i < a.Length; i++)
                {
                    PermissionList permissionList = new PermissionList();
                    permissionList.Name = a[i].ToString();
                    permissionList.Alias = aliasa[i].ToString();
                    child.PermissionListData.Add(permissionList);
                }

                restricted.ChildrenData.Add(child);
                // The restricted tab is added last, so Data ends with exactly three new tabs.
                Data.Add(restricted);
            }

            // Same ticking pass as in AllPermission, now covering all three tabs. An R_ or Q_
            // token in the stored list ticks its entry in the read-only or restricted tab.
            if (Id != null)
            {
                var per = DataRequest.QueryDictionary(@"
                                SELECT
                                 T .ID,
                                 T .PERMISSION
                                FROM
                                 T_ROLE T WHERE T.ID=?", Id);
                // For example, a stored value "W_Order,R_Client,Q_Bill" gives three tokens, one
                // for each tab.
                var str = per["PERMISSION"].ToString().Split(',');
                for (int i = 0; i < Data.Count; i++)
                {
                    for (int j = 0; j < Data[i].ChildrenData.Count; j++)
                    {

                        for (int k = 0; k < Data[i].ChildrenData[j].PermissionListData.Count; k++)
                        {
                            for (int x = 0; x < str.Length; x++)
                            {
                                if (Data[i].ChildrenData[j].PermissionListData[k].Alias == str[x].ToString())
                                {
                                    Data[i].ChildrenData[j].PermissionListData[k].IsSelected = true;
                                }
                            }
                        }
                    }
                }
                ObjToJSON(Data);
            }
        }

        //将实体类转成json字符串

        protected string ObjToJSON(Object obj)
        {
            // The serializer is built from the runtime type of obj, which is
            // ObservableCollection<Perm> when called from Query.
            DataContractJsonSerializer json = new DataContractJsonSerializer(obj.GetType());
            using (MemoryStream stream = new MemoryStream())
            {
                json.WriteObject(stream, obj);
                // Rewinds the stream after writing. Without this, ReadToEnd would start at the end
                // and return an empty string.
                stream.Position = 0;
                StreamReader sr = new StreamReader(stream);
                // Returns the JSON text read back from the in-memory stream.
                return sr.ReadToEnd();
            }
        }

        /// <summary>
        /// Posts the role id and the selected aliases to /role/update. On "success" it shows a
        /// toast and closes the dialog with DialogResult true. Any other status shows a failure
        /// message and leaves the window open. Any exception is shown as a message box and also
        /// leaves the window open.
        /// </summary>
        public void Update(Window win)
        {
            try
            {
                // The selected aliases, joined in the same comma format that Query splits.
                string str = GetPermission();

                // Json.NET writes this anonymous object as {"id":..., "permission":"..."}. A null
                // Id is sent as null, and no selection is sent as an empty string.
                string jsonstr = JsonConvert.SerializeObject(new
                {
                    id = Id,
                    permission = str,
                });
                var result = DataRequest.Post<int?>("/role/update", jsonstr);
                // Only the exact status string "success" counts as saved. Any other value takes
                // the failure branch.
                if (result.Status == "success")
                {
                    Toast.Show(Language.Get("Lang.UpdateSuccess"));
                    // On a window shown with ShowDialog, setting DialogResult closes it and
                    // returns true to the caller.
                    win.DialogResult = true;
                    return;
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.UpdateFailed"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Walks tabs, groups and entries in display order and appends ",Alias" for each ticked
        /// entry. For example, ticking W_User and then R_Client builds ",W_User,R_Client", and
        /// dropping the first character gives "W_User,R_Client". If one alias were ticked in two
        /// places, it would appear twice.
        /// </summary>
        private string GetPermission()
        {
            var per = "";
            for (int i = 0; i < Data.Count; i++)
            {

                for (int j = 0; j < Data[i].ChildrenData.Count; j++)
                {

                    for (int k = 0; k < Data[i].ChildrenData[j].PermissionListData.Count; k++)
                    {
                        if (Data[i].ChildrenData[j].PermissionListData[k].IsSelected)
                        {
                            per += "," + Data[i].ChildrenData[j].PermissionListData[k].Alias;
                        }

                    }
                }
            }
            // With nothing ticked the empty string is returned as is, since Substring(1) on an
            // empty string would throw ArgumentOutOfRangeException.
            return per.Length == 0 ? per : per.Substring(1);
        }

        private void Cancel(Window win)
        {
            // Setting DialogResult to false closes the dialog and tells the caller nothing was
            // saved.
            win.DialogResult = false;
        }
    }

    /// <summary>
    /// One tab of the tree. TabName is its heading and ChildrenData holds its groups. Each setter
    /// raises a change notification for bound views.
    /// </summary>
    public class Perm : NotificationObject
    {
        private string _tabName;

        /// <summary>
        /// Public backing field. Writing it directly bypasses the ChildrenData notification.
        /// </summary>
        public ObservableCollection<children> _childrenData;

        public string TabName
        {
            get
            {
                return this._tabName;
            }
            set
            {
                this._tabName = value;
                RaisePropertyChanged("TabName");
            }
        }
        public ObservableCollection<children> ChildrenData
        {
            get
            {
                return this._childrenData;
            }
            set
            {
                this._childrenData = value;
                RaisePropertyChanged("ChildrenData");
            }
        }

    }

    /// <summary>
    /// One group inside a tab. Name is its heading and PermissionListData holds its checkable
    /// entries.
    /// </summary>
    public class children : NotificationObject
    {
        private string _name;
        /// <summary>
        /// Public backing field. Writing it directly bypasses the PermissionListData notification.
        /// </summary>
        public ObservableCollection<PermissionList> _PermissionListData;

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
                RaisePropertyChanged("Name");
            }
        }
        public ObservableCollection<PermissionList> PermissionListData
        {
            get
            {
                return this._PermissionListData;
            }
            set
            {
                this._PermissionListData = value;
                RaisePropertyChanged("PermissionListData");
            }
        }
    }

    /// <summary>
    /// A single checkable permission. Name is displayed, Alias is the key stored in the role, and
    /// IsSelected is set by the ticking pass in Query and read by GetPermission.
    /// </summary>
    public class PermissionList : NotificationObject
    {
        private string _name;
        private string _alias;
        private bool _isSelected;
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
                RaisePropertyChanged("Name");
            }
        }
        public string Alias
        {
            get
            {
                return this._alias;
            }
            set
            {
                this._alias = value;
                RaisePropertyChanged("Alias");
            }
        }
        public bool IsSelected
        {
            get
            {
                return this._isSelected;
            }
            set
            {
                this._isSelected = value;
                // Raises the notification on every set, including when the value does not change.
                RaisePropertyChanged("IsSelected");
            }
        }
    }
}
