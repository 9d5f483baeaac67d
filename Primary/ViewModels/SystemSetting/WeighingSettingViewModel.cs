/*
 * Lets the user pick which Core.ScanWeight entry from Global.ScanWeightData is used, stored by
 * name in ScanWeightSettingModel through SerializeUtils. Name shows the saved choice, or the first
 * list entry when nothing has been saved yet. Save writes the selected item's name, persists it
 * and shows a restart notice.
 */
using Core.Proxy;
using Core.Utils;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Primary.Utils;
using System.Collections.Generic;

namespace Primary.ViewModels.SystemSetting
{
    public class WeighingSettingViewModel : NotificationObject
    {
        private Core.ScanWeight _selectItem;
        public DelegateCommand SaveCommand { get; private set; }
        
        public Core.ScanWeight SelectItem
        {
            get { return _selectItem; }
            set { _selectItem = value;
                RaisePropertyChanged("SelectItem");
            }
        }
        public string Name {get; set;}
        public List<Core.ScanWeight> ScanWeightData
        {
            get;
            set;
        }

        public WeighingSettingViewModel()
        {
            ScanWeightSettingModel setting = SerializeUtils.Get<ScanWeightSettingModel>();
            if (!string.IsNullOrEmpty(setting.Name))
            {
                Name = setting.Name;
            }
            else
            {
                // This fallback requires Global.ScanWeightData to hold at least one entry. An
                // empty list throws here during construction.
                Name = Core.Proxy.Global.ScanWeightData[0].Name.ToString();
            }
            ScanWeightData = Core.Proxy.Global.ScanWeightData;
            SaveCommand = new DelegateCommand(Save);
        }

        private void Save()
        {
            if (SelectItem != null)
            {
                // The name is written onto the object returned by Get before Save is called. This
                // view model's own Name is not updated.
                SerializeUtils.Get<ScanWeightSettingModel>().Name = SelectItem.Name;
                SerializeUtils.Save<ScanWeightSettingModel>();
            }
            // The restart notice is shown even when no item was selected and nothing was saved.
            Toast.Show(Language.Get("Lang.Restart"));
        }
    }
}
