using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using FenleRa.Utils;
using Core.Proxy;

namespace FenleRa.ViewModels.OM
{
    /// <summary>
    /// View model for the mailbag rule settings; the grid rows and the scan options are stored
    /// together in OrderInputPreSettingModel, with rows tagged by BagType so two screens can share
    /// one table.
    /// </summary>
    public class OutSettingViewModel : NotificationObject
    {
        private string _visiIn = "Visible";
        private bool _isReadWeight;
        private bool _isReadExpressModel;
        private bool _isReadServiceType;
        private bool _isReadDes;
        private bool _isAutoPrint;
        private bool _isReadOutVoice;
        private bool _isElectronicBalanceWeight;
        private System.Data.DataRowView _row;
        private System.Data.DataTable _data;
        private System.String _description;
        private System.String _name;
        private System.String _alphabetlength;
        private System.String _digitLength;
        public bool _isselected;
        private string _bagNumber;
        private string _bagRule;




        /// <summary>
        /// Set in Load from VisiIn: "Out" unless VisiIn is "Collapsed", then "Site". Add filters
        /// and tags rows with it, so Load must run before Add or the rows are saved under an empty
        /// BagType.
        /// </summary>
        string site = "";
        private bool _isChecked;

        public DelegateCommand DeleteLineCommand { get; private set; }
        public DelegateCommand AddLineCommand { get; private set; }
        public DelegateCommand<Window> SaveCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand LoadCommand { get; private set; }

        public bool IsReadWeight { get { return _isReadWeight; } set { _isReadWeight = value; this.RaisePropertyChanged("IsReadWeight"); } }

        public bool IsReadExpressModel { get { return _isReadExpressModel; } set { _isReadExpressModel = value; this.RaisePropertyChanged("IsReadExpressModel"); } }

        public bool IsReadServiceType { get { return _isReadServiceType; } set { _isReadServiceType = value; this.RaisePropertyChanged("IsReadServiceType"); } }
        public bool IsReadDes { get { return _isReadDes; } set { _isReadDes = value; this.RaisePropertyChanged("IsReadDes"); } }
        public bool IsAutoPrint { get { return _isAutoPrint; } set { _isAutoPrint = value; this.RaisePropertyChanged("IsAutoPrint"); } }
        public bool IsReadOutVoice { get { return _isReadOutVoice; } set { _isReadOutVoice = value; this.RaisePropertyChanged("IsReadOutVoice"); } }
        public bool IsElectronicBalanceWeight { get { return _isElectronicBalanceWeight; } set { _isElectronicBalanceWeight = value; this.RaisePropertyChanged("IsElectronicBalanceWeight"); } }


        public System.Data.DataRowView Row
        {
            get
            {
                return _row;
            }
            set
            {

                _row = value;
                if (_row != null)
                {
                    // Only Description is copied from the selected row; other fields keep their
                    // previous values.
                    this.Description = Utils.Converter.Convert<string>(_row["Description"]);
                }

                this.RaisePropertyChanged("Row");
                // Editable is raised here although this class declares no such property.
                this.RaisePropertyChanged("Editable");
            }
        }
        /// <summary>
        /// 表格数据
        /// </summary>
        public System.Data.DataTable Data { get => _data; set { _data = value; this.RaisePropertyChanged("Data"); } }
        /// <summary>
        /// 备注
        /// </summary>
        public String Description { get => _description; set { _description = value; this.RaisePropertyChanged("Description"); } }
        public String Name { get => _name; set { _name = value; this.RaisePropertyChanged("Name"); } }
        public String AlphabetLength { get => _alphabetlength; set { _alphabetlength = value; this.RaisePropertyChanged("AlphabetLength"); } }

        public String DigitLength { get => _digitLength; set { _digitLength = value; this.RaisePropertyChanged("DigitLength"); } }

        public bool IsSelected { get => _isselected; set { _isselected = value; this.RaisePropertyChanged("IsSelected"); } }
        public string VisiIn { get => _visiIn; set { _visiIn = value; this.RaisePropertyChanged("VisiIn"); } }
        public string BagNumber { get => _bagNumber; set { _bagNumber = value; this.RaisePropertyChanged("BagNumber"); } }
        public string BagRule { get => _bagRule; set { _bagRule = value; this.RaisePropertyChanged("BagRule"); } }
        public bool IsChecked { get => _isChecked; set { _isChecked = value; this.RaisePropertyChanged("IsChecked"); } }

        public OutSettingViewModel()
        {

            this.LoadCommand = new DelegateCommand(this.Load);
            this.SaveCommand = new DelegateCommand<Window>(this.Add);
            this.CloseCommand = new DelegateCommand<Window>(this.CloseWindown);
            this.AddLineCommand = new DelegateCommand(this.AddLine);
            this.DeleteLineCommand = new DelegateCommand(this.DeleteLine);
            this.Data = new DataTable();
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void DeleteLine()
        {
            List<DataRow> drs = new List<DataRow>();
            // Selected rows are collected first and removed afterwards because removing from Rows
            // while enumerating it throws.
            foreach (DataRow dr in this.Data.Rows)
            {
                // Convert.ToBoolean throws on DBNull, so every row must have IsSelected set, as
                // AddLine does.
                if (Convert.ToBoolean(dr["IsSelected"]))
                {
                    drs.Add(dr);
                }
            }
            foreach (System.Data.DataRow dr in drs)
            {
                this.Data.Rows.Remove(dr);
            }
        }

        public void AddLine()
        {
            System.Data.DataRow dr = this.Data.NewRow();
            dr["IsSelected"] = false;
            this.Data.Rows.Add(dr);
            // Replacing Data with a copy raises the Data notification so the grid rebinds and
            // shows the new row.
            this.Data = this.Data.DefaultView.ToTable();
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        public void Load()
        {
            try
            {
                // The column order here must match ItemArray order of the stored rows, since Load
                // copies rows by position.
                this.Data = new System.Data.DataTable();
                this.Data.Columns.Add("IsSelected", typeof(System.Boolean));
                this.Data.Columns.Add("Name", typeof(string));
                this.Data.Columns.Add("AlphabetLength", typeof(string));
                this.Data.Columns.Add("DigitLength", typeof(string));
                this.Data.Columns.Add("BagType", typeof(string));
                this.Data.Columns.Add("BagRule", typeof(string));
                this.Data.Columns.Add("Description", typeof(string));

                var set = Utils.SerializeUtils.Get<Models.Settings.OrderInputPreSettingModel>();
                this.IsReadWeight = set.IsReadWeight;
                this.IsReadExpressModel = set.IsReadExpressModel;
                this.IsReadServiceType = set.IsReadServiceType;
                this.IsReadDes = set.IsReadDes;
                this.IsAutoPrint = set.IsAutoPrint;
                this.IsReadOutVoice = set.IsReadOutVoice;
                this.IsElectronicBalanceWeight = set.IsElectronicBalanceWeight;
                // VisiIn must be set before Load runs, because it decides which BagType the screen
                // reads and writes.
                if (VisiIn != "Collapsed")
                {
                    site = "Out";
                }
                else
                {
                    site = "Site";
                }
                if (set.BagNumData == null)
                {
                    BagNumber = "";
                }
                if (set.BagRuleData == null)
                {
                    BagRule = "";
                }
                else
                {

                    try
                    {
                        // Only rows of this screen's BagType are shown; other screens' rows stay
                        // in the stored table.
                        var rows = set.BagRuleData.AsEnumerable().Where(i => i["BagType"].ToString() == site).ToList();
                        if (rows.Count > 0)
                        {
                            foreach (var row in rows)
                            {
                                this.Data.Rows.Add(row.ItemArray);
                            }
                        }
                    }
                    catch
                    {
                        // A stored table that cannot be read, e.g. lacking a BagType column, is
                        // dropped in memory only; it is replaced on the next save.
                        set.BagRuleData = null;
                    }


                }


            }
            catch (Exception exp)
            {

                System.Windows.MessageBox.Show(exp.Message);
            }
        }


        /// <summary>
        /// Saves the grid: removes this screen's old rows, rebuilds each row's pattern and
        /// description, then writes the scan options.
        /// </summary>
        public void Add(Window win)
        {
            try
            {
                var set = Utils.SerializeUtils.Get<Models.Settings.OrderInputPreSettingModel>();
                if (set.BagRuleData == null)
                {
                    set.BagRuleData = new DataTable();

                }
                if (set.BagRuleData.Rows.Count > 0)
                {
                    // The filter quotes site inside the expression, so site must not contain a
                    // single quote.
                    var drs = set.BagRuleData.Select($"BagType='{site}'", "");
                    foreach (var dr in drs)
                    {
                        set.BagRuleData.Rows.Remove(dr);
                    }

                }


                var dt = new DataTable();
                for (int i = 0; i < this.Data.Rows.Count; i++)
                {
                    // NewRow only creates a detached row with this.Data's schema; it is not added
                    // to this.Data.
                    System.Data.DataRow dr = this.Data.NewRow();
                    dr["IsSelected"] = false;
                    dr["Name"] = this.Data.Rows[i]["Name"].ToString();
                    dr["AlphabetLength"] = this.Data.Rows[i]["AlphabetLength"].ToString();
                    dr["DigitLength"] = this.Data.Rows[i]["DigitLength"].ToString();
                    dr["BagType"] = site;
                    string sa = "";
                    string sb = "";
                    if (dr["AlphabetLength"].ToString().Length > 0)
                    {
                        // The length text goes straight into the quantifier, e.g. "2" gives
                        // [A-Z]{2} and "2,3" gives [A-Z]{2,3}; text other than digits and one
                        // comma yields an invalid or literal pattern.
                        dr["BagRule"] += ("[A-Z]{" + dr["AlphabetLength"].ToString() + "}");

                        string alp = null;
                        if (dr["AlphabetLength"].ToString().IndexOf(",") >= 0)
                        {
                            // The comma is replaced by the localized range word only for the
                            // readable description, e.g. "2,3" becomes 2, the word, then 3.
                            alp = dr["AlphabetLength"].ToString().Replace(",", Language.Get("Lang.Title.To"));
                        }
                        else
                        {
                            alp = dr["AlphabetLength"].ToString();
                        }
                        dr["Description"] += string.Format(Language.Get("Lang.Alert.Letterlength"), dr["AlphabetLength"].ToString(), alp.ToString()) + "\r\n";
                        sa += string.Format(Language.Get("Lang.Alert.Letter"), alp);
                    }
                    if (dr["DigitLength"].ToString().Length > 0)
                    {
                        dr["BagRule"] += ("\\d{" + dr["DigitLength"].ToString() + "}");
                        string d = null;
                        if (dr["DigitLength"].ToString().IndexOf(",") >= 0)
                        {
                            d = dr["DigitLength"].ToString().Replace(",", Language.Get("Lang.Title.To"));
                        }
                        else
                        {
                            d = dr["DigitLength"].ToString();
                        }
                        dr["Description"] += string.Format(Language.Get("Lang.Alert.DigitalLength"), dr["DigitLength"].ToString(), d.ToString()) + "\r\n";
                        sb += string.Format(Language.Get("Lang.Alert.Digital"), d);
                    }

                    // Anchored so the whole bag number must match, e.g. letters 2 and digits 8
                    // give ^[A-Z]{2}\d{8}$. With both lengths empty this is ^$, which matches only
                    // an empty number.
                    dr["BagRule"] = "^" + dr["BagRule"].ToString() + "$";
                    dr["Description"] += string.Format(Language.Get("Lang.Alert.Space"), dr["Name"].ToString(), sa, sb);
                    // If the stored table is empty, including when it lacks columns, it is
                    // replaced with the grid's schema so ItemArray fits by position.
                    if (set.BagRuleData.Rows.Count == 0)
                    {
                        set.BagRuleData = this.Data.Clone();
                    }
                    set.BagRuleData.Rows.Add(dr.ItemArray);
                }
                if (dt.Rows.Count > 0)
                {
                    if (set.BagRuleData.Rows.Count == 0)
                    {
                        set.BagRuleData = dt;
                    }
                }

                set.IsReadWeight = IsReadWeight;
                set.IsReadExpressModel = IsReadExpressModel;
                set.IsReadServiceType = IsReadServiceType;
                set.IsReadDes = IsReadDes;
                set.IsAutoPrint = IsAutoPrint;
                set.IsReadOutVoice = IsReadOutVoice;
                set.IsElectronicBalanceWeight = IsElectronicBalanceWeight;
                // Save persists the shared settings object fetched by Get, so changes to set must
                // be made on that same instance.
                Utils.SerializeUtils.Save<Models.Settings.OrderInputPreSettingModel>();
                FenleRa.Utils.Toast.Show(Language.Get("Lang.SaveSuccess"));
                // Setting DialogResult closes the window, and throws if the window was not opened
                // with ShowDialog.
                win.DialogResult = true;
            }
            catch (System.Exception e)
            {

                System.Windows.MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// 关闭界面
        /// </summary>
        /// <param name="win"></param>
        public void CloseWindown(Window win)
        {
            win.Close();
        }

    }
}
