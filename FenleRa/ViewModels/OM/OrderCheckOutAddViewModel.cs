/*
 * Backs the dialog that creates a main waybill. It gathers a departure site (prefilled from
 * Environmental.OrganizationName), a service provider, a service type and a memo, and posts them
 * as JSON to /mainwaybill/add. Provider and type lists are loaded once at construction into Save*
 * lists that keep the full data. The bound lists are replaced by name-filtered subsets as the user
 * types. SelectedChange looks up the provider that owns the current type id and fills
 * ServiceProviderId. A successful post sets the window's DialogResult to true, which
 * MainNumberSelectViewModel.Add checks before reloading.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FenleRa.Data;
using FenleRa.Models;
using FenleRa.Utils;
using FenleRa.ViewModels.LC;
using FenleRa.Views.LC;
using Core.Proxy;

namespace FenleRa.ViewModels.OM
{
    public class OrderCheckOutAddViewModel : NotificationObject
    {
        public DelegateCommand<Window> SaveCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand SelectedChangeCommand { get; private set; }
        public DelegateCommand SelectTypeCommand { get; private set; }
        public DelegateCommand SelectServiceProviderCommand { get; private set; }
        public DelegateCommand SelectServiceTypeCommand { get; private set; }

        private string _outSite;
        public string OutSite
        {
            get { return _outSite; }
            set
            {
                _outSite = value;
                this.RaisePropertyChanged("OutSite");
            }
        }

        private bool _isDropDownOpenSp = false;
        /// <summary>
        /// Set to true by SelectServiceProvider after it refilters, so the dropdown opens on the
        /// filtered list; nothing in this class sets it back to false.
        /// </summary>
        public bool IsDropDownOpenSp
        {
            get { return _isDropDownOpenSp; }
            set
            {
                _isDropDownOpenSp = value;
                this.RaisePropertyChanged("IsDropDownOpenSp");
            }
        }

        private bool _isDropDownOpenSt = false;
        public bool IsDropDownOpenSt
        {
            get { return _isDropDownOpenSt; }
            set
            {
                _isDropDownOpenSt = value;
                this.RaisePropertyChanged("IsDropDownOpenSt");
            }
        }

        private string _infoSp;
        /// <summary>
        /// Filter text for the provider dropdown; blank or whitespace text restores the full list.
        /// </summary>
        public string InfoSp
        {
            get { return _infoSp; }
            set
            {
                _infoSp = value;
                this.RaisePropertyChanged("InfoSp");
            }
        }

        private string _infoSt;
        /// <summary>
        /// Same role as InfoSp, for the service type dropdown.
        /// </summary>
        public string InfoSt
        {
            get { return _infoSt; }
            set
            {
                _infoSt = value;
                this.RaisePropertyChanged("InfoSt");
            }
        }

        private List<ServiceProvider> _saveServiceProviderData;

        /// <summary>
        /// Full provider list loaded once in the constructor. Every filter starts from it, so
        /// widening the text again brings entries back.
        /// </summary>
        public List<ServiceProvider> SaveServiceProviderData
        {
            get { return _saveServiceProviderData; }
            set
            {
                _saveServiceProviderData = value;
                this.RaisePropertyChanged("SaveServiceProviderData");
            }
        }

        private List<ServiceProvider> _serviceProviderData;

        /// <summary>
        /// The list the provider dropdown shows: either the full list itself or a filtered list
        /// built from it.
        /// </summary>
        public List<ServiceProvider> ServiceProviderData
        {
            get { return _serviceProviderData; }
            set
            {
                _serviceProviderData = value;
                this.RaisePropertyChanged("ServiceProviderData");
            }
        }

        private List<ServiceType> _saveServiceTypeData;
        /// <summary>
        /// Full service type list that SelectServiceType filters from.
        /// </summary>
        public List<ServiceType> SaveServiceTypeData
        {
            get { return _saveServiceTypeData; }
            set
            {
                _saveServiceTypeData = value;
                this.RaisePropertyChanged("SaveServiceTypeData");
            }
        }

        private List<ServiceType> _serviceTypeData;
        public List<ServiceType> ServiceTypeData
        {
            get { return _serviceTypeData; }
            set
            {
                _serviceTypeData = value;
                this.RaisePropertyChanged("ServiceTypeData");
            }
        }

        private int? _serviceProviderId;
        /// <summary>
        /// Set by the user or by SelectedChange. SelectType won't open while it is null, and Add
        /// sends it as serviceProviderId.
        /// </summary>
        public int? ServiceProviderId
        {
            get { return _serviceProviderId; }
            set
            {
                _serviceProviderId = value;
                this.RaisePropertyChanged("ServiceProviderId");
            }
        }

        private string _serviceType;

        /// <summary>
        /// Display name returned by SelectTypeWindow; Add doesn't send it to the server.
        /// </summary>
        public string ServiceType
        {
            get { return _serviceType; }
            set
            {
                _serviceType = value;
                this.RaisePropertyChanged("ServiceType");
            }
        }

        private string _serviceTypeId;

        /// <summary>
        /// Kept as a string and converted to int? wherever it is used (SelectedChange and Add); a
        /// value that converts to null counts as no type.
        /// </summary>
        public string ServiceTypeId
        {
            get { return _serviceTypeId; }
            set
            {
                _serviceTypeId = value;
                this.RaisePropertyChanged("ServiceTypeId");
            }
        }


        private string _memo;
        public string Memo
        {
            get { return _memo; }
            set
            {
                _memo = value;
                this.RaisePropertyChanged("Memo");
            }
        }


        public OrderCheckOutAddViewModel()
        {
            OutSite = Environmental.OrganizationName;
            // Each list comes from a new DynamicDataProvider. The Save* lists are the fixed
            // sources, and the bound lists start out showing everything.
            SaveServiceProviderData = new DynamicDataProvider().ServiceProvider;
            ServiceProviderData = new DynamicDataProvider().ServiceProvider;
            SaveServiceTypeData = new DynamicDataProvider().ServiceType;
            ServiceTypeData = new DynamicDataProvider().ServiceType;
            // SaveCommand runs Add, which posts the new main waybill.
            SaveCommand = new DelegateCommand<Window>(Add);
            CloseCommand = new DelegateCommand<Window>(CloseWindow);
            SelectedChangeCommand = new DelegateCommand(SelectedChange);
            SelectTypeCommand = new DelegateCommand(SelectType);
            SelectServiceProviderCommand = new DelegateCommand(SelectServiceProvider);
            SelectServiceTypeCommand = new DelegateCommand(SelectServiceType);
        }


        /// <summary>
        /// 查询
        /// </summary>
        private void SelectServiceProvider()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(InfoSp))
                {
                    ServiceProviderData = SaveServiceProviderData;
                }
                else
                {
                    // string.Contains is an ordinal, case-sensitive match, so "abc" doesn't find
                    // "ABC". An exception here, such as one from a null Name, is swallowed and
                    // leaves both the list and the dropdown state unchanged.
                    ServiceProviderData = SaveServiceProviderData.Where(p => p.Name.Contains(InfoSp)).ToList();
                }

                IsDropDownOpenSp = true;
            }
            catch
            {

            }
        }


        /// <summary>
        /// 运输类型查询
        /// </summary>
        private void SelectServiceType()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(InfoSt))
                {
                    ServiceTypeData = SaveServiceTypeData;
                }
                else
                {
                    // Same filtering as SelectServiceProvider, applied to service types with
                    // InfoSt.
                    ServiceTypeData = SaveServiceTypeData.Where(p => p.Name.Contains(InfoSt)).ToList();
                }

                IsDropDownOpenSt = true;
            }
            catch
            {

            }
        }

        public void SelectType()
        {
            // A provider must be chosen first because the type picker receives ServiceProviderId
            // before it opens.
            if (ServiceProviderId!=null)
            {
                SelectTypeWindow win = new SelectTypeWindow();
                (win.DataContext as SelectTypeViewModel).ServiceProviderId = ServiceProviderId;
                if (win.ShowDialog() == true)
                {
                    this.ServiceType = (win.DataContext as SelectTypeViewModel).ServiceType;
                    // Result is stored as the type id and ServiceType as its display name; a
                    // cancelled picker leaves both unchanged.
                    this.ServiceTypeId = (win.DataContext as SelectTypeViewModel).Result;
                }
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.ServiceProvider"));
            }
        }

        public void SelectedChange()
        {
            // Runs only when the type id converts to a number. The converted integer goes into the
            // SQL, so ServiceTypeId "12" gives where t.id=12.
            if (Converter.Convert<int?>(ServiceTypeId) != null)
            {
                string query = $"select t.service_provider_id from t_service_type t where t.id={Converter.Convert<int?>(ServiceTypeId)}";
                Dictionary<string, object> dic = DataRequest.QueryDictionary(query);
                // The returned dictionary is keyed by the upper-case column name. A null provider
                // keeps the current ServiceProviderId instead of clearing it.
                if (Converter.Convert<int?>(dic["SERVICE_PROVIDER_ID"]) != null)
                {
                    this.ServiceProviderId = Converter.Convert<int?>(dic["SERVICE_PROVIDER_ID"]);
                }
            }
        }

        public void Add(Window win)
        {
            try
            {
                // The anonymous type's property names become the JSON keys as written, including
                // memmo. With provider 3, type "12" and no memo, the body is
                // {"outSite":...,"serviceProviderId":3,"serviceTypeId":12,"memmo":null}.
                var postData = new
                {
                    outSite = OutSite,
                    serviceProviderId = ServiceProviderId,
                    serviceTypeId = Converter.Convert<int?>(ServiceTypeId),
                    memmo = Memo,
                };
                // The post is rejected only when both ids are null; either one alone is enough to
                // send it.
                if (postData.serviceProviderId == null && postData.serviceTypeId == null)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.ServiceProvider"));
                    return;
                }
                var query = JsonConvert.SerializeObject(postData);

                var result = DataRequest.Post<int?>("/mainwaybill/add", query, 300000, true);
                // On "success", setting DialogResult closes the window and reports true to the
                // opener. Otherwise the dialog stays open and the server's message is appended to
                // the failure text, so the user can change the input and retry.
                if (result.Status == "success")
                {
                    win.DialogResult = true;
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.AddFailed") + result.Message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Closes without setting DialogResult to true, so the opener treats the dialog as
        /// cancelled and doesn't reload.
        /// </summary>
        public void CloseWindow(Window win)
        {
            win.Close();
        }
    }
}
