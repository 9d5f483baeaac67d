/*
 * Edits the order-input settings stored through SerializeUtils as an OrderInputPreSettingModel:
 * seven read and print flags plus a table of bag-number rules. Load copies the flags in and fills
 * the grid Data with the stored rules whose BagType matches bagType, which is "Site" when VisiIn
 * is "Collapsed" and "Out" otherwise. AddLine and DeleteLine edit grid rows. Add replaces this bag
 * type's stored rules with ones rebuilt from the grid, each with a generated regular expression
 * and description, then writes the flags back and saves. Load must run before Add, because only
 * Load sets bagType, which Add uses to pick the rows to replace.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using FenleRa.Models.Settings;
using FenleRa.Utils;
using Core.Proxy;

namespace FenleRa.ViewModels.OM
{
    public class OutSettingViewModel : NotificationObject
    {
        /// <summary>
        /// Holds a WPF Visibility name; Load treats "Collapsed" as the Site view and any other
        /// value as Out.
        /// </summary>
        private string _visiIn = "Visible";
        private bool _isReadWeight;
        private bool _isReadExpressModel;
        private bool _isReadServiceType;
        private bool _isReadDes;
        private bool _isAutoPrint;
        private bool _isReadOutVoice;
        private bool _isElectronicBalanceWeight;
        private DataRowView _row;
        private DataTable _data;
        private string _description;
        private string _name;
        private string _alphabetLength;
        private string _digitLength;
        public bool _isSelected;
        private string _bagNumber;
        private string _bagRule;




        /// <summary>
        /// Empty at first; Load sets it to "Out" or "Site".
        /// </summary>
        string bagType = "";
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


        /// <summary>
        /// Setting a row copies its Description cell into Description through Converter, so a
        /// DBNull cell gives null; a null row leaves Description unchanged.
        /// </summary>
        public DataRowView Row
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
                    this.Description = Converter.Convert<string>(_row["Description"]);
                }

                this.RaisePropertyChanged("Row");
                this.RaisePropertyChanged("Editable");
            }
        }
        /// <summary>
        /// 表格数据
        /// </summary>
        public DataTable Data { get => _data; set { _data = value; this.RaisePropertyChanged("Data"); } }
        /// <summary>
        /// 备注
        /// </summary>
        public String Description { get => _description; set { _description = value; this.RaisePropertyChanged("Description"); } }
        public String Name { get => _name; set { _name = value; this.RaisePropertyChanged("Name"); } }
        public String AlphabetLength { get => _alphabetLength; set { _alphabetLength = value; this.RaisePropertyChanged("AlphabetLength"); } }

        public String DigitLength { get => _digitLength; set { _digitLength = value; this.RaisePropertyChanged("DigitLength"); } }

        public bool IsSelected { get => _isSelected; set { _isSelected = value; this.RaisePropertyChanged("IsSelected"); } }
        public string VisiIn { get => _visiIn; set { _visiIn = value; this.RaisePropertyChanged("VisiIn"); } }
        public string BagNumber { get => _bagNumber; set { _bagNumber = value; this.RaisePropertyChanged("BagNumber"); } }
        public string BagRule { get => _bagRule; set { _bagRule = value; this.RaisePropertyChanged("BagRule"); } }
        public bool IsChecked { get => _isChecked; set { _isChecked = value; this.RaisePropertyChanged("IsChecked"); } }

        public OutSettingViewModel()
        {

            this.LoadCommand = new DelegateCommand(this.Load);
            this.SaveCommand = new DelegateCommand<Window>(this.Add);
            this.CloseCommand = new DelegateCommand<Window>(this.CloseWindow);
            this.AddLineCommand = new DelegateCommand(this.AddLine);
            this.DeleteLineCommand = new DelegateCommand(this.DeleteLine);
            this.Data = new DataTable();
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void DeleteLine()
        {
            // Rows are gathered first and removed afterwards, because removing from Data.Rows
            // while foreach walks it would throw. Convert.ToBoolean fails on a DBNull IsSelected,
            // so each row needs a Boolean there; AddLine sets false, and rows saved by Add carry
            // false.
            List<DataRow> drs = new List<DataRow>();
            foreach (DataRow dr in this.Data.Rows)
            {
                if (Convert.ToBoolean(dr["IsSelected"]))
                {
                    drs.Add(dr);
                }
            }
            foreach (DataRow dr in drs)
            {
                this.Data.Rows.Remove(dr);
            }
        }

        public void AddLine()
        {
            DataRow dr = this.Data.NewRow();
            dr["IsSelected"] = false;
            this.Data.Rows.Add(dr);
            // DefaultView.ToTable copies the rows into a new table, so the Data setter hands
            // bindings a new object along with its change notice.
            this.Data = this.Data.DefaultView.ToTable();
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        public void Load()
        {
            try
            {
                // This column order must match the stored rules, because stored rows are copied in
                // by ItemArray position; Add creates the stored table with Data.Clone, so both
                // share this order.
                this.Data = new DataTable();
                this.Data.Columns.Add("IsSelected", typeof(bool));
                this.Data.Columns.Add("Name", typeof(string));
                this.Data.Columns.Add("AlphabetLength", typeof(string));
                this.Data.Columns.Add("DigitLength", typeof(string));
                this.Data.Columns.Add("BagType", typeof(string));
                this.Data.Columns.Add("BagRule", typeof(string));
                this.Data.Columns.Add("Description", typeof(string));

                var set = SerializeUtils.Get<OrderInputPreSettingModel>();
                this.IsReadWeight = set.IsReadWeight;
                this.IsReadExpressModel = set.IsReadExpressModel;
                this.IsReadServiceType = set.IsReadServiceType;
                this.IsReadDes = set.IsReadDes;
                this.IsAutoPrint = set.IsAutoPrint;
                this.IsReadOutVoice = set.IsReadOutVoice;
                this.IsElectronicBalanceWeight = set.IsElectronicBalanceWeight;
                if (VisiIn != "Collapsed")
                {
                    bagType = "Out";
                }
                else
                {
                    bagType = "Site";
                }
                // When stored bag-number data exists, BagNumber keeps its current value.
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
                        // Rows of the other bag type stay out of the grid; with bagType "Out",
                        // only stored rows whose BagType is "Out" are shown.
                        var rows = set.BagRuleData.AsEnumerable().Where(i => i["BagType"].ToString() == bagType).ToList();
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
                        // Unreadable stored rules are dropped only from the loaded settings
                        // object; Load saves nothing, so storage changes only if Add later saves.
                        set.BagRuleData = null;
                    }


                }


            }
            catch (Exception exp)
            {

                MessageBox.Show(exp.Message);
            }
        }


        public void Add(Window win)
        {
            try
            {
                var set = SerializeUtils.Get<OrderInputPreSettingModel>();
                // A missing rule table starts empty so that the removal and copying below have a
                // table to work on.
                if (set.BagRuleData == null)
                {
                    set.BagRuleData = new DataTable();

                }
                if (set.BagRuleData.Rows.Count > 0)
                {
                    // The filter quotes bagType inside the expression, so bagType must not contain a
                    // single quote.
                    var drs = set.BagRuleData.Select($"BagType='{bagType}'", "");
                    foreach (var dr in drs)
                    {
                        set.BagRuleData.Rows.Remove(dr);
                    }

                }


                // Each grid row yields one new stored rule. IsSelected is reset to false, and the
                // grid's Description cell is not copied but rebuilt from the lengths.
                for (int i = 0; i < this.Data.Rows.Count; i++)
                {
                    DataRow dr = this.Data.NewRow();
                    dr["IsSelected"] = false;
                    dr["Name"] = this.Data.Rows[i]["Name"].ToString();
                    dr["AlphabetLength"] = this.Data.Rows[i]["AlphabetLength"].ToString();
                    dr["DigitLength"] = this.Data.Rows[i]["DigitLength"].ToString();
                    dr["BagType"] = bagType;
                    string letterText = "";
                    string digitText = "";
                    if (dr["AlphabetLength"].ToString().Length > 0)
                    {
                        // The new row's BagRule starts as DBNull, and += concatenates through
                        // ToString, which is empty for DBNull, so the first piece stands alone.
                        // For example, AlphabetLength "2" and DigitLength "6,8" give
                        // "[A-Z]{2}\d{6,8}", which becomes "^[A-Z]{2}\d{6,8}$" once anchored: two
                        // capital letters followed by six to eight digits.
                        dr["BagRule"] += ("[A-Z]{" + dr["AlphabetLength"].ToString() + "}");

                        string letters = null;
                        if (dr["AlphabetLength"].ToString().IndexOf(",") >= 0)
                        {
                            // A comma range such as "6,8" appears in the description with the
                            // comma replaced by the localized Lang.Title.To text.
                            letters = dr["AlphabetLength"].ToString().Replace(",", Language.Get("Lang.Title.To"));
                        }
                        else
                        {
                            letters = dr["AlphabetLength"].ToString();
                        }
                        dr["Description"] += string.Format(Language.Get("Lang.Alert.Letterlength"), dr["AlphabetLength"].ToString(), letters) + "\r\n";
                        letterText += string.Format(Language.Get("Lang.Alert.Letter"), letters);
                    }
                    if (dr["DigitLength"].ToString().Length > 0)
                    {
                        dr["BagRule"] += ("\\d{" + dr["DigitLength"].ToString() + "}");
                        string digits = null;
                        if (dr["DigitLength"].ToString().IndexOf(",") >= 0)
                        {
                            digits = dr["DigitLength"].ToString().Replace(",", Language.Get("Lang.Title.To"));
                        }
                        else
                        {
                            digits = dr["DigitLength"].ToString();
                        }
                        dr["Description"] += string.Format(Language.Get("Lang.Alert.DigitalLength"), dr["DigitLength"].ToString(), digits) + "\r\n";
                        digitText += string.Format(Language.Get("Lang.Alert.Digital"), digits);
                    }

                    // Anchors the pattern to the whole bag number; with both lengths empty the
                    // rule is "^$", which matches only an empty string.
                    dr["BagRule"] = "^" + dr["BagRule"].ToString() + "$";
                    // The description ends with a sentence built from Name and the letter and
                    // digit texts; an empty length leaves its text empty.
                    dr["Description"] += string.Format(Language.Get("Lang.Alert.Space"), dr["Name"].ToString(), letterText, digitText);
                    // A rule table with no rows is replaced by a schema copy of Data, so the
                    // ItemArray added next lines up column by column. This also happens when all
                    // remaining rows were this bag type's and were just removed. A table still
                    // holding the other bag type's rows keeps its own columns.
                    if (set.BagRuleData.Rows.Count == 0)
                    {
                        set.BagRuleData = this.Data.Clone();
                    }
                    set.BagRuleData.Rows.Add(dr.ItemArray);
                }

                set.IsReadWeight = IsReadWeight;
                set.IsReadExpressModel = IsReadExpressModel;
                set.IsReadServiceType = IsReadServiceType;
                set.IsReadDes = IsReadDes;
                set.IsAutoPrint = IsAutoPrint;
                set.IsReadOutVoice = IsReadOutVoice;
                set.IsElectronicBalanceWeight = IsElectronicBalanceWeight;
                // Flags are copied back only after the rules are rebuilt, and Save runs only if
                // every step above succeeded; an exception shows its message and leaves the window
                // open.
                SerializeUtils.Save<OrderInputPreSettingModel>();
                Toast.Show(Language.Get("Lang.SaveSuccess"));
                // Setting DialogResult to true closes a window shown with ShowDialog and makes
                // that call return true.
                win.DialogResult = true;
            }
            catch (Exception e)
            {

                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// 关闭界面
        /// </summary>
        /// <param name="win"></param>
        public void CloseWindow(Window win)
        {
            // Closing without a DialogResult makes ShowDialog return false, and nothing is saved.
            win.Close();
        }

    }
}
