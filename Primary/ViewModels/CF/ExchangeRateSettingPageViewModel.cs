/*
 * Loads the local currency setting and the currency exchange-rate table for a settings screen, and
 * posts edited rates back to the server. Query reads the 'currency.local' config value into
 * Currency and the t_Currency rows into Data. The view edits Data in place. Save turns each row
 * into a name/exchangeRate pair, serializes the list to JSON and posts it to "/currency/update",
 * then calls Query again on success so the grid shows the stored values. Exceptions in either step
 * are shown in a message box and are not rethrown.
 */
using Core.Proxy;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using Primary.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;

namespace Primary.ViewModels.CF
{
    public class ExchangeRateSettingPageViewModel : NotificationObject
    {
        private DataTable _data;
        private DataRowView _row;
        private string _currency;

        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }
        public DataTable Data
        {
            get => _data;
            set
            {
                _data = value;
                RaisePropertyChanged("Data");
            }
        }
        public DataRowView Row
        {
            get => _row;
            set
            {
                _row = value;
                RaisePropertyChanged("Row");
            }
        }
        public string Currency
        {
            get => _currency;
            set
            {
                _currency = value;
                RaisePropertyChanged("Currency");
            }
        }

        public ExchangeRateSettingPageViewModel()
        {
            // The first load runs here, before the commands exist. Query catches its own
            // exceptions, so a failed load shows a message and construction still completes.
            Query();
            QueryCommand = new DelegateCommand(Query);
            SaveCommand = new DelegateCommand(Save);
        }

        public void Query()
        {
            try
            {
                Dictionary<string, dynamic> config = DataRequest.QueryDictionary("select t.value from  t_config t where t.key = 'currency.local'");
                if (config != null)
                {
                    // The result is read under the key "VALUE". Currency is left unchanged when
                    // the config row is absent and the dictionary comes back null.
                    Currency = Converter.Convert<string>(config["VALUE"]);
                }
                DataTable data = DataRequest.Query("select t.name,t.exchange_rate from t_Currency t", DataColumnUtils.IsSelectedDefaultFalse, true);
                // An empty result keeps the previous table, so a reload never clears the grid. On
                // the very first load it leaves Data null, and Save then shows the check-data
                // message.
                if (data.Rows.Count > 0)
                {
                    Data = data;
                }
            }
            catch (Exception e)
            {
                System.Windows.MessageBox.Show(e.Message);
            }
        }

        public void Save()
        {
            try
            {
                // Save needs at least one loaded row. With Data null or empty, it only shows the
                // "please check the data" message and posts nothing.
                if(Data != null && Data.Rows.Count > 0)
                {
                    List<dynamic> rows = new List<dynamic>();
                    foreach (DataRow row in Data.Rows)
                    {
                        Dictionary<string, dynamic> dic = new Dictionary<string, dynamic>();
                        dic.Add("name", row["NAME"].ToString());
                        // Each entry pairs the row's NAME text with EXCHANGE_RATE as a nullable
                        // decimal. For example, NAME "USD" with rate 7.1 serializes as
                        // {"name":"USD","exchangeRate":7.1}.
                        dic.Add("exchangeRate", Converter.Convert<decimal?>(row["EXCHANGE_RATE"]));
                        rows.Add(dic);
                    }

                    try
                    {
                        string dataJson = JsonConvert.SerializeObject(rows);
                        // Only a Status of exactly "success" counts as saved. Any other status
                        // shows the server's Message after the localized label.
                        Result<int?> rs = DataRequest.Post<int?>("/currency/update", dataJson);
                        if (rs.Status == "success")
                        {
                            Toast.Show(Language.Get("Lang.SaveSuccess"));
                            Query();
                        }
                        else
                        {
                            MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + rs.Message);
                        }
                    }
                    catch (Exception e)
                    {
                        System.Windows.MessageBox.Show(e.Message);

                    }
                }
                else
                {
                    System.Windows.MessageBox.Show(Language.Get("Lang.PleaseCheckTheData"));
                }
            }
            catch (Exception e)
            {
                System.Windows.MessageBox.Show(e.Message);
            }
        }
    }
}
