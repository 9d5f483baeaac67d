/*
 * Drives a scanning screen that adds parcels to a selected main waybill, optionally grouped into
 * bags, and creates orders from pre-orders when a scanned number has no order yet. A number
 * arrives through Query, which ScanWayBillNumberCommand runs, or through ReceiveData, which
 * SizeCountingHelper calls for each device reading and which goes straight to NOInput. Query
 * consumes bag numbers as the current bag, sends numbers that already have an order to CheckOut,
 * and sends all others to NOInput. NOInput builds the order through SaveOrder, which may continue
 * into CheckOut. CheckOut, Import and Save post items against the main waybill Id chosen in
 * SelectMainNumber. The Data grid and the package and total counters mirror what the server
 * accepted, and each outcome is shown through Message and IsSuccess and usually spoken through
 * Speech.
 */
using Export;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Speech.Synthesis;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using FenleRa.Models;
using FenleRa.Models.Settings;
using FenleRa.Utils;
using FenleRa.ViewModels.WIN;
using FenleRa.Views.OM;
using FenleRa.Views.WIN;
using Path = System.IO.Path;
using Core.Proxy;


namespace FenleRa.ViewModels.OM
{
    /// <summary>
    /// Holds the state of one scanning session: the selected main waybill (Id, MwbNum), the current
    /// bag (PackageNum, SavePackageNum), the per-scan inputs filled by a scan or a device reading,
    /// and the Data grid of accepted items. Every settable property raises change notification
    /// under its own name, so the view can bind to each one directly.
    /// </summary>
    public class ScanViewModel : NotificationObject
    {

        #region Properties

        /// <summary>
        /// Each command is created once in the constructor and points at the method of the same
        /// purpose. None is given a CanExecute predicate, so each handler checks its own
        /// preconditions, such as a selected main waybill or row, and returns early when they fail.
        /// </summary>
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand ConfirmSaveCommand { get; private set; }
        public DelegateCommand CompleteCommand { get; private set; }
        public DelegateCommand ClearCommand { get; private set; }
        public DelegateCommand SelectMainNumberCommand { get; private set; }
        public DelegateCommand ScanWayBillNumberCommand { get; private set; }
        public DelegateCommand ExportCommand { get; private set; }
        public DelegateCommand ImportCommand { get; private set; }
        public DelegateCommand DownloadTemplateCommand { get; private set; }
        public DelegateCommand SettingCommand { get; private set; }


        /// <summary>
        /// Last barcode delivered by the device; only ReceiveData writes it, together with NO and
        /// WaybillNum.
        /// </summary>
        private string _receiveWaybillNumber;
        public string ReceiveWaybillNumber
        {
            get
            {
                return _receiveWaybillNumber;
            }
            set
            {
                this._receiveWaybillNumber = value;
                this.RaisePropertyChanged("ReceiveWaybillNumber");
            }
        }

        /// <summary>
        /// 内件号
        /// </summary>
        private string _no;
        /// <summary>
        /// Set from the device barcode in ReceiveData. A non-empty value there is what starts
        /// NOInput.
        /// </summary>
        public string NO
        {
            get
            {
                return this._no;
            }
            set
            {
                this._no = value;
                this.RaisePropertyChanged("NO");
            }
        }

        /// <summary>
        /// Base64 image from the last device reading. Snapshot serialises whatever this holds when
        /// it is called and uploads it for the saved order.
        /// </summary>
        private string _pictureBase64;
        public string PictureBase64
        {
            get
            {
                return this._pictureBase64;
            }
            set
            {
                this._pictureBase64 = value;
                this.RaisePropertyChanged("PictureBase64");
            }
        }



        /// <summary>
        /// 服务类型
        /// </summary>
        private string _serviceType;
        /// <summary>
        /// Filled from SERVICE_TYPE_NAME in NOInput only when that column is non-empty, and
        /// ClearData does not reset it. An empty column therefore leaves the previous scan's text
        /// in place, and that older text can still be read aloud.
        /// </summary>
        public string ServiceType
        {
            get
            {
                return this._serviceType;
            }
            set
            {
                this._serviceType = value;
                this.RaisePropertyChanged("ServiceType");
            }
        }

        /// <summary>
        /// 品名
        /// </summary>
        private string _des;
        /// <summary>
        /// Set the same way as ServiceType. SaveOrder passes it to SelectDesByNo, where only its
        /// emptiness decides whether a lookup runs.
        /// </summary>
        public string Des
        {
            get
            {
                return this._des;
            }
            set
            {
                this._des = value;
                this.RaisePropertyChanged("Des");
            }
        }

        /// <summary>
        /// 快件名称
        /// </summary>
        private string _expressName;
        /// <summary>
        /// Read aloud after the lookup when IsReadExpressModel is set. It follows the same
        /// keep-previous rule as ServiceType.
        /// </summary>
        public string ExpressName
        {
            get
            {
                return this._expressName;
            }
            set
            {
                this._expressName = value;
                this.RaisePropertyChanged("ExpressName");
            }
        }

        /// <summary>
        /// 快件产品代码
        /// </summary>
        private string _expressModelCode;
        /// <summary>
        /// The pre-order's product code. NOInput refuses any non-empty code other than the one
        /// fixed value it compares against, and SaveOrder sends the code with the order.
        /// </summary>
        public string ExpressModelCode
        {
            get
            {
                return this._expressModelCode;
            }
            set
            {
                this._expressModelCode = value;
                this.RaisePropertyChanged("ExpressModelCode");
            }
        }

        /// <summary>
        /// 长宽高类型文字
        /// </summary>
        private string _volumetricTypeStr;
        /// <summary>
        /// Label for VolumetricType. NOInput sets the text for 0 when the type is null and the text
        /// for 1 when it is 1. Any other value leaves the label unchanged.
        /// </summary>
        public string VolumetricTypeStr
        {
            get { return _volumetricTypeStr; }
            set
            {
                _volumetricTypeStr = value;
                this.RaisePropertyChanged("VolumetricTypeStr");
            }
        }

        /// <summary>
        /// 长宽高类型 （1为必填）
        /// </summary>
        public int VolumetricType { get; set; }

        private int? _volumetricValidated;
        public int? VolumetricValidated
        {
            // VOLUMETRIC_VALIDATED of the pre-order's express model, copied in NOInput.
            get { return _volumetricValidated; }
            set
            {
                _volumetricValidated = value;
                this.RaisePropertyChanged("VolumetricValidated");
            }
        }
        /// <summary>
        /// 输入方式 1.单号 2.转单号
        /// </summary>
        private int _inputType = 3;
        /// <summary>
        /// 输入方式 1.单号 2.转单号
        /// </summary>
        public int InputType
        {
            get { return _inputType; }
            // Bit flags read by NOInput: bit 1 adds a match on waybill_num and bit 2 a match on
            // transfer_num, so the default 3 matches either column. The setter also raises
            // FilterClient, so bindings to that name refresh as well.
            set
            {
                _inputType = value;
                this.RaisePropertyChanged("InputType");
                this.RaisePropertyChanged("FilterClient");
            }
        }

        private Dictionary<string, object> _result;
        /// <summary>
        /// The last pre-order row found by NOInput, keyed by upper-case column names. It is null
        /// when no pre-order matched.
        /// </summary>
        public Dictionary<string, object> Result
        {
            get { return _result; }
            set
            {
                _result = value;
                this.RaisePropertyChanged("Result");
            }
        }

        /// <summary>
        /// Calls SerializeUtils.Get on every access, so each check in Query, NOInput, SaveOrder and
        /// Import sees the settings as they are at that moment. This class keeps no copy of its
        /// own.
        /// </summary>
        private OrderInputPreSettingModel SettingValue
        {
            get
            {
                return SerializeUtils.Get<OrderInputPreSettingModel>();
            }
        }

        private bool _isLoading = false;
        /// <summary>
        /// True while Import's background worker runs. RunWorkerCompleted sets it back to false.
        /// </summary>
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                this.RaisePropertyChanged("IsLoading");
            }
        }


        private bool _playVoice;
        public bool PlayVoice
        {
            get { return _playVoice; }
            set
            {
                _playVoice = value;
                this.RaisePropertyChanged("PlayVoice");
            }
        }



        private DataTable _data;
        /// <summary>
        /// Grid of the items accepted for the current main waybill. The constructor adds its
        /// columns, and every writer uses those names. Several methods replace it with
        /// Data.DefaultView.ToTable(), which returns a new table, so the setter's notification
        /// makes the view rebind.
        /// </summary>
        public DataTable Data
        {
            get { return _data; }
            set
            {
                this._data = value;
                this.RaisePropertyChanged("Data");
            }
        }

        /// <summary>
        /// The initial caption is looked up in the language resources when the view model is
        /// created.
        /// </summary>
        private string _scanNumberText = Language.Get("Lang.WaybillNumber");
        public string ScanNumberText
        {
            get
            {
                return this._scanNumberText;
            }
            set
            {
                this._scanNumberText = value;
                this.RaisePropertyChanged("ScanNumberText");
            }
        }

        private DataRowView _row;
        /// <summary>
        /// Selected grid row. Delete requires it to be non-null, and Print uses its WaybillNum
        /// instead of the current scan.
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
                this.RaisePropertyChanged("Row");
            }
        }

        private bool _isChecked = true;
        /// <summary>
        /// Bag mode. When true, Query first tries to read a scan as a bag number and Import
        /// requires a PackageNum. When false, Import requires a main waybill instead.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                // Reading the property also sets Visi. Visi therefore changes only when something
                // reads IsChecked, such as a binding reacting to the setter's notification.
                if (!_isChecked)
                {
                    Visi = "Collapsed";
                }
                else
                {
                    Visi = "Visible";
                }
                return _isChecked;
            }
            set
            {
                _isChecked = value;
                this.RaisePropertyChanged("IsChecked");
            }
        }

        private string _visi;
        /// <summary>
        /// Visibility text, either "Visible" or "Collapsed", derived from IsChecked in that
        /// property's getter.
        /// </summary>
        public string Visi
        {
            get
            {
                return _visi;
            }
            set
            {
                _visi = value;
                this.RaisePropertyChanged("Visi");
            }
        }

        private bool _isEnabled = true;
        /// <summary>
        /// Enables size entry. ClearData turns it off, and SaveOrder turns it on again when the
        /// server answers that dimensions are required (code -1).
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                _isEnabled = value;
                this.RaisePropertyChanged("IsEnabled");
            }
        }

        private int? _selectedIndex;
        public int? SelectedIndex
        {
            get
            {
                return _selectedIndex;
            }
            set
            {
                _selectedIndex = value;
                this.RaisePropertyChanged("SelectedIndex");
            }
        }

        private int? _id;
        /// <summary>
        /// Database id of the main waybill picked in SelectMainNumber. It is sent as waybillId with
        /// each item, checked by Complete, and reset to null by Clear.
        /// </summary>
        public int? Id
        {
            get { return _id; }
            set
            {
                this._id = value;
                this.RaisePropertyChanged("Id");
            }
        }

        private string _waybillNum;
        /// <summary>
        /// The number being processed. It starts as the scanned or typed value, is replaced by the
        /// canonical WAYBILL_NUM once NOInput finds the pre-order, and may be rewritten by
        /// WaybillNumberRule in CheckOut. Most outcomes clear it, so the next scan starts empty.
        /// </summary>
        public string WaybillNum
        {
            get { return _waybillNum; }
            set
            {
                this._waybillNum = value;
                this.RaisePropertyChanged("WaybillNum");
            }
        }


        private decimal? _weight;
        public decimal? Weight
        {
            get { return _weight; }
            set
            {
                this._weight = value;
                this.RaisePropertyChanged("Weight");
            }
        }


        private string _memo;
        /// <summary>
        /// Sent as memo with the order in SaveOrder and reset by ClearData.
        /// </summary>
        public string Memo
        {
            get { return _memo; }
            set
            {
                this._memo = value;
                this.RaisePropertyChanged("Memo");
            }
        }

        private string _message;
        /// <summary>
        /// Status text shown to the user. ReceiveData also compares it with the size-required
        /// prompt to decide whether to ignore device readings.
        /// </summary>
        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
                this.RaisePropertyChanged("Message");
            }
        }

        /// <summary>
        /// 结果
        /// </summary>
        private bool? _isSuccess;
        /// <summary>
        /// Outcome of the last action: true for acceptance, false for any refusal. It is null only
        /// before the first outcome.
        /// </summary>
        public bool? IsSuccess
        {
            get
            {
                return _isSuccess;
            }
            set
            {
                _isSuccess = value;
                this.RaisePropertyChanged("IsSuccess");
            }
        }

        private string _mwbNum;
        /// <summary>
        /// Main waybill number. Query, Save and Export refuse to run while it is empty, and so does
        /// Import outside bag mode. Clear resets it to an empty string.
        /// </summary>
        public string MwbNum
        {
            get
            {
                return _mwbNum;
            }
            set
            {
                this._mwbNum = value;
                this.RaisePropertyChanged("MwbNum");
            }
        }

        private string _savePackageNum;
        /// <summary>
        /// The bag accepted by the most recent bag scan. Query treats an empty value as a prompt to
        /// scan a bag first, and moving to a different bag resets WeightLimit.
        /// </summary>
        public string SavePackageNum
        {
            get { return _savePackageNum; }
            set
            {
                this._savePackageNum = value;
                this.RaisePropertyChanged("SavePackageNum");
            }
        }

        private string _packageNum;
        /// <summary>
        /// The bag stamped on every new item and used to filter the per-bag counters. A bag scan in
        /// Query sets it, and Clear empties it.
        /// </summary>
        public string PackageNum
        {
            get { return _packageNum; }
            set
            {
                this._packageNum = value;
                this.RaisePropertyChanged("PackageNum");
            }
        }
        /// <summary>
        /// 称重控件获取的重量
        /// </summary>
        private decimal _weightLimit;
        /// <summary>
        /// The upper bound CheckOut compares against the bag's weight plus the new item. A value of
        /// 0 disables the check. It returns to 0 when a different bag is scanned and on Clear.
        /// </summary>
        public decimal WeightLimit
        {
            get { return _weightLimit; }
            set
            {
                this._weightLimit = value;
                this.RaisePropertyChanged("WeightLimit");
            }
        }

        private decimal _packageWeight;
        /// <summary>
        /// Sum of Weight over the Data rows in the current bag, recomputed after each change.
        /// CheckOut adds the next item's weight to it before comparing with WeightLimit.
        /// </summary>
        public decimal PackageWeight
        {
            get { return _packageWeight; }
            set
            {
                this._packageWeight = value;
                this.RaisePropertyChanged("PackageWeight");
            }
        }

        private int _packagePieces;
        /// <summary>
        /// Number of Data rows in the current bag.
        /// </summary>
        public int PackagePieces
        {
            get
            {
                return _packagePieces;
            }
            set
            {
                this._packagePieces = value;
                this.RaisePropertyChanged("PackagePieces");
            }
        }

        private int _packageWaybillNum;
        /// <summary>
        /// Number of distinct (WaybillNum, PackageNum, Weight) triples in the current bag. Repeated
        /// rows of one waybill with equal weight count once.
        /// </summary>
        public int PackageWaybillNum
        {
            get
            {
                return _packageWaybillNum;
            }
            set
            {
                this._packageWaybillNum = value;
                this.RaisePropertyChanged("PackageWaybillNum");
            }
        }

        private decimal _totalWeight;
        /// <summary>
        /// Sum of Weight over all rows of Data.
        /// </summary>
        public decimal TotalWeight
        {
            get { return _totalWeight; }
            set
            {
                this._totalWeight = value;
                this.RaisePropertyChanged("TotalWeight");
            }
        }

        private int _totalPieces;
        /// <summary>
        /// Number of rows in Data.
        /// </summary>
        public int TotalPieces
        {
            get
            {
                return _totalPieces;
            }
            set
            {
                this._totalPieces = value;
                this.RaisePropertyChanged("TotalPieces");
            }
        }

        private int _totalWaybillNum;
        /// <summary>
        /// Number of distinct triples over all of Data, counted the same way as PackageWaybillNum.
        /// </summary>
        public int TotalWaybillNum
        {
            get
            {
                return _totalWaybillNum;
            }
            set
            {
                this._totalWaybillNum = value;
                this.RaisePropertyChanged("TotalWaybillNum");
            }
        }

        private bool _isPackageFocus;
        /// <summary>
        /// Focus request for the view. IsPackageFocus, IsWaybillnumberFocus and IsSizeFocus are
        /// only ever set to true in this class, never reset.
        /// </summary>
        public bool IsPackageFocus
        {
            get
            {
                return _isPackageFocus;
            }
            set
            {
                _isPackageFocus = value;
                this.RaisePropertyChanged("IsPackageFocus");
            }
        }

        private bool _isWaybillnumberFocus;
        public bool IsWaybillnumberFocus
        {
            get
            {
                return _isWaybillnumberFocus;
            }
            set
            {
                _isWaybillnumberFocus = value;
                this.RaisePropertyChanged("IsWaybillnumberFocus");
            }
        }

        private bool _isSizeFocus;
        public bool IsSizeFocus
        {
            get
            {
                return _isSizeFocus;
            }
            set
            {
                _isSizeFocus = value;
                this.RaisePropertyChanged("IsSizeFocus");
            }
        }

        /// <summary>
        /// Length, Width and Height come from the device or from size entry and are sent with the
        /// order in SaveOrder. Null means the dimension was not measured.
        /// </summary>
        private int? _length;
        /// <summary>
        /// 长
        /// </summary>
        public int? Length
        {
            get { return _length; }
            set
            {
                this._length = value;
                this.RaisePropertyChanged("Length");
            }
        }

        private int? _width;
        /// <summary>
        /// 宽
        /// </summary>
        public int? Width
        {
            get { return _width; }
            set
            {
                this._width = value;
                this.RaisePropertyChanged("Width");
            }
        }

        private int? _height;
        /// <summary>
        /// 高
        /// </summary>
        public int? Height
        {
            get { return _height; }
            set
            {
                this._height = value;
                this.RaisePropertyChanged("Height");
            }
        }

        private decimal? _scaleWeight;
        /// <summary>
        /// Weight from the device, or parsed from ScaleWeightText. NOInput refuses the scan when it
        /// is null or not above zero.
        /// </summary>
        public decimal? ScaleWeight
        {
            get { return _scaleWeight; }
            set
            {
                this._scaleWeight = value;
                this.RaisePropertyChanged("ScaleWeight");
            }
        }

        private string _scaleWeightText;
        /// <summary>
        /// 重量
        /// </summary>
        public string ScaleWeightText
        {
            get
            {
                return this._scaleWeightText;
            }
            // Parses the text into ScaleWeight using the current culture's number format. Empty
            // text, or text that is not a number such as "abc", sets ScaleWeight to null. "1.25"
            // gives 1.25 under a culture whose decimal separator is a dot.
            set
            {
                this._scaleWeightText = value;
                this.RaisePropertyChanged("ScaleWeightText");

                decimal d = 0;
                if (decimal.TryParse(_scaleWeightText, out d))
                {
                    this.ScaleWeight = d;
                }
                else
                {
                    this.ScaleWeight = null;
                }
            }
        }

        /// <summary>
        /// 计泡方式
        /// </summary>
        public int? VolumetricMethod { get; set; }
        /// <summary>
        /// 计泡系数
        /// </summary>
        public decimal? VolumetricRate { get; set; }
        #endregion
        private NLog.Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Starts the device helper, loads the stored account, builds the Data columns and creates
        /// the commands. ReceiveData is attached as the device callback only after Data and the
        /// commands exist. Deserialize throws when DataFile.dat is absent, and construction then
        /// fails.
        /// </summary>
        public ScanViewModel()
        {
            SizeCountingHelper.Start();
            Deserialize();      //默认账号信息
            this.Data = new DataTable();
            // These column names are the ones every other method reads and writes. MultiplePieces
            // is 1 for a single-piece waybill and 2 for a multi-piece one still open. It becomes 3
            // for all rows of a waybill once the server answers 5 for it.
            this.Data.Columns.Add("IsSelected", typeof(bool));
            this.Data.Columns.Add("MultiplePieces", typeof(int));
            this.Data.Columns.Add("Idx", typeof(int));
            this.Data.Columns.Add("ID", typeof(int));
            this.Data.Columns.Add("OperatingTime", typeof(System.DateTime));
            this.Data.Columns.Add("WaybillNum", typeof(string));
            this.Data.Columns.Add("TransferNum", typeof(string));
            this.Data.Columns.Add("PackageNum", typeof(string));
            this.Data.Columns.Add("Pieces", typeof(int));
            this.Data.Columns.Add("Weight", typeof(decimal));
            SelectMainNumberCommand = new DelegateCommand(SelectMainNumber);
            ScanWayBillNumberCommand = new DelegateCommand(Query);
            DeleteCommand = new DelegateCommand(Delete);
            CompleteCommand = new DelegateCommand(Complete);
            SaveCommand = new DelegateCommand(Save);
            ConfirmSaveCommand = new DelegateCommand(Confirm);
            ExportCommand = new DelegateCommand(this.Export);
            ImportCommand = new DelegateCommand(Import);
            DownloadTemplateCommand = new DelegateCommand(DownloadTemplate);
            ClearCommand = new DelegateCommand(Clear);
            SettingCommand = new DelegateCommand(Setting);

            SizeCountingHelper.DataReceived = ReceiveData;
        }

        //默认账号信息
        private static void Deserialize()
        {
            // Reads a Hashtable written with BinaryFormatter from DataFile.dat in the working
            // directory. FileMode.Open throws if the file does not exist.
            Hashtable hashTable = null;

            using (FileStream fs = new FileStream("DataFile.dat", FileMode.Open))
            {
                try
                {

                    BinaryFormatter formatter = new BinaryFormatter();
                    hashTable = (Hashtable)formatter.Deserialize(fs);
                }
                finally
                {
                    fs.Close();
                }
            }
            // Every key other than account and password goes to OrganizationName, so with several
            // such keys the last one enumerated wins. A key that is not a string makes the cast
            // throw.
            foreach (DictionaryEntry de in hashTable)
            {
                if ((string)de.Key == "account")
                {
                    Environmental.Account = de.Value.ToString();
                }
                else if ((string)de.Key == "password")
                {
                    Environmental.Password = de.Value.ToString();
                }
                else
                {
                    Environmental.OrganizationName = de.Value.ToString();
                }
            }
        }

        /// <summary>
        /// 总单号是否为空或提取单号格式
        /// </summary> 
        /// <returns></returns>
        public string VerifyTheDataWaybillNum(string waybillNum)
        {
            string message = "";


            // A non-null WAYBILL_NUM means the number is already an item of some main waybill.
            // Save stops the whole batch at the first row where this happens.
            string sql = "select t.waybill_num from t_main_waybill_item t where t.waybill_num=?";

            Dictionary<string, object> mwbResult = DataRequest.QueryDictionary(sql, new object[] { waybillNum }, true);
            if (mwbResult["WAYBILL_NUM"] != null)
            {
                message = waybillNum + Language.Get("Lang.OrderCheckOut");
            }

            return message;
        }

        /// <summary>
        /// Entry point for a scanned or typed number. It first requires a main waybill and a
        /// number. In bag mode it then tries to read the number as a bag. Otherwise it sends a
        /// number that already has an order to CheckOut and any other number to NOInput, which
        /// builds the order from a pre-order first.
        /// </summary>
        public void Query()
        {
            if (string.IsNullOrEmpty(this.MwbNum))
            {
                this.WaybillNum = "";
                this.IsSuccess = false;
                this.Message = Language.Get("Lang.ChooseMwbNum");
                Speech.SpeakAsync(Message);
                return;
            }
            if (string.IsNullOrEmpty(this.WaybillNum))
            {
                this.IsSuccess = false;
                this.Message = Language.Get("Lang.PleaseScanningBarcode");
                Speech.SpeakAsync(Message);
                return;
            }
            // Bag handling. A match is taken as the new bag and returns. A miss falls through to
            // order handling, unless no bag has been accepted yet.
            if (IsChecked)
            {
                #region 袋号
                try
                {
                    // With neither an explicit bag list nor bag rules configured, bag mode cannot
                    // recognise any bag, so the scan is refused.
                    if (SettingValue.BagNumData == null && SettingValue.BagRuleData == null)
                    {
                        Speech.SpeakAsync(Language.Get("Lang.BagDoesNotExist"));
                        this.WaybillNum = "";
                        return;
                    }
                    if (SettingValue.BagRuleData != null)
                    foreach (DataRow row in SettingValue.BagRuleData.Rows)
                    {
                        // Each rule row holds a regular expression. Only rows typed Out are tried,
                        // and an empty rule is skipped instead of being applied.
                        string regexStr = Converter.Convert<string>(row["BagRule"]);
                        //如果规则为空时不验证
                        if (string.IsNullOrWhiteSpace(regexStr))
                        {
                            continue;
                        }
                        if (Converter.Convert<string>(row["BagType"]) == "Out")
                        {
                            // The pattern is matched against the trimmed number, while PackageNum
                            // and SavePackageNum below take WaybillNum as it stands.
                            Regex regexObj = new Regex(regexStr);
                            if (regexObj.IsMatch(WaybillNum.Trim()))
                            {
                                // A new bag is refused while any row is still marked 2, meaning a
                                // multi-piece waybill whose rows a code-5 answer has not yet
                                // switched to 3.
                                List<string> pieces = Data.AsEnumerable().Where(i => int.Parse(i["MultiplePieces"].ToString()) == 2).Select(i => i["WaybillNum"].ToString()).ToList();
                                if (pieces.Count > 0)
                                {
                                    Message = Language.Get("Lang.PleaseCheck");
                                    IsSuccess = false;
                                    Speech.SpeakAsync(Message);
                                    this.WaybillNum = "";
                                    return;
                                }
                                PackageNum = WaybillNum;
                                // Changing to a different bag clears WeightLimit, so a limit
                                // applies only to the bag it was set for. Rescanning the same bag,
                                // or scanning the first bag when SavePackageNum is empty, keeps
                                // the limit.
                                if (!string.IsNullOrWhiteSpace(SavePackageNum) && SavePackageNum != PackageNum)
                                {
                                    WeightLimit = 0;
                                }
                                SavePackageNum = WaybillNum;
                                Message = Language.Get("Lang.ScanSuccess");
                                IsSuccess = true;
                                Speech.SpeakAsync(Message);
                                this.WaybillNum = "";
                                return;
                            }
                        }
                    }
                    if (SettingValue.BagNumData != null)
                    {
                        // Explicit bag numbers are compared for exact equality with the trimmed
                        // scan and must also be typed Out.
                        var selected = SettingValue.BagNumData.AsEnumerable().Where(i => i["BagNum"].ToString() == WaybillNum.Trim() && i["BagType"].ToString() == "Out").ToList();
                        if (selected.Count > 0)
                        {
                            List<string> pieces = Data.AsEnumerable().Where(i => int.Parse(i["MultiplePieces"].ToString()) == 2).Select(i => i["WaybillNum"].ToString()).ToList();
                            if (pieces.Count > 0)
                            {
                                Message = Language.Get("Lang.PleaseCheck");
                                IsSuccess = false;
                                Speech.SpeakAsync(Message);
                                this.WaybillNum = "";
                                return;
                            }
                            PackageNum = WaybillNum;
                            if (!string.IsNullOrWhiteSpace(SavePackageNum) && SavePackageNum != PackageNum)
                            {
                                WeightLimit = 0;
                            }

                            SavePackageNum = WaybillNum;
                            Message = Language.Get("Lang.ScanSuccess");
                            IsSuccess = true;
                            Speech.SpeakAsync(Speech.Setting.CheckOut.InputSuccess);
                            this.WaybillNum = "";
                            return;
                        }
                    }
                    // The number matched no bag, and no bag has been accepted yet. In bag mode
                    // every item needs a bag, so the user is asked to scan one.
                    if (string.IsNullOrWhiteSpace(SavePackageNum))
                    {
                        Message = Language.Get("Lang.ScanPackage");
                        IsSuccess = true;
                        Speech.SpeakAsync(Message);
                        this.WaybillNum = "";
                        return;
                    }
                }
                catch
                {
                    // Any failure while reading the settings tables, such as an invalid pattern or
                    // a missing column, is reported here and ends the scan.
                    MessageBox.Show(Language.Get("Lang.PleaseCheckSetting"));
                    return;
                }

                #endregion
            }

            //查询订单信息
            string message = VerifyTheOrderData(WaybillNum.Trim());
            // A non-empty message means t_order already holds the number, so the parcel only needs
            // adding to the main waybill. The message text itself is not used here.
            if (message != "")
            {
                CheckOut();
            }
            else
                NOInput();
        }

        /// <summary>
        /// Creates the order for a number that so far exists only as a pre-order. It checks the
        /// weight and any interception, loads the pre-order with its express model settings, and
        /// enforces a single piece and the fixed express model code. It then reads details aloud if
        /// configured and hands over to SaveOrder. Any exception is shown in a message box.
        /// </summary>
        public void NOInput()
        {
            try
            {
                //判断称重是否为0
                if (ScaleWeight == null || ScaleWeight <= 0)
                {
                    // A weight that is null or not above zero ends the scan, and ClearData resets
                    // all per-scan inputs so the next reading starts fresh.
                    this.IsSuccess = false;
                    this.Message = Speech.Setting.CheckIn.WeightRequired;
                    Speech.SpeakAsync(Speech.Setting.CheckIn.WeightRequired);
                    ClearData();
                    return;
                }
                //判断是否拦截
                string message = Intercept(WaybillNum.Trim());
                // An interception only sets the message and speech. Processing continues to the
                // lookup, and the order may still be saved.
                if (message != "")
                {
                    this.IsSuccess = false;
                    this.Message = message;
                    Speech.SpeakAsync(Speech.Setting.CheckOut.PassRequired);
                }

                //扫描结果内容
                string sql = $@"
                    select t.id,
                           t.client_id,
                           t.express_model_code,
                           t3.volumetric_method,
                           t3.volumetric_ratio,
                           t3.volumetric_type,
                           t4.discount          as price_discount,
                           t4.customs_fee,
                           t4.fuel_fee,
                           t3.name              as express_model_name,
                           t3.volumetric_rule,
                           t3.volumetric_validated,
                           t1.name              as client_name,
                           t1.manager_name,
                           t.cargo_type,
                           t.service_type_id,
                           t2.name              as service_type_name,
                           t.weight,
                           t.des,
                           t.pieces,
                           t.waybill_num,
                           t.transfer_num,
                           t.refer_num,
                           t.source,
                           t.memo
                      from t_order_pre t
                      left join (select * from t_client c where upper( c.feature)!=upper( 'test') or c.feature is null) t1
                        on t.client_id = t1.id
                      left join t_service_type t2
                        on t.service_type_id = t2.id
                      left join t_express_model t3
                        on t.express_model_code = t3.code
                      left join t_price t4 
                        on t3.price_list_id = t4.id
                     where 1 = 1
                        ";

                // Builds the WHERE tail from InputType's bits. For InputType 3 and number AB1 the
                // text is "or t.waybill_num = 'AB1' or t.transfer_num = 'AB1' ", and Substring(2)
                // drops the leading "or". With neither bit set the string is empty, Substring
                // throws, and the catch below shows the error.
                string numberFilter = "";
                if ((InputType & 1) == 1)
                {
                    numberFilter += $@"or t.waybill_num = '{QuoteSqlText(WaybillNum)}' ";
                }
                if ((InputType & 2) == 2)
                {
                    numberFilter += $@"or t.transfer_num = '{QuoteSqlText(WaybillNum)}' ";
                }
                sql += $@" and ({numberFilter.Substring(2)}) ";


                // Null here means no pre-order matched. The client join keeps only clients whose
                // feature is not test in any letter case, or is null, so other clients leave their
                // client columns empty.
                Result = DataRequest.QueryDictionary(sql);
                if (Result == null)
                {
                    this.IsSuccess = false;
                    this.Message = Speech.Setting.CheckIn.OrderRequired;
                    Speech.SpeakAsync(Speech.Setting.CheckIn.OrderRequired);
                    ClearData();
                    return;
                }
                // Multi-piece pre-orders are refused here. Message keeps its brackets, and only
                // the copy passed to speech has them removed.
                if (Converter.Convert<int?>(Result["PIECES"]) > 1)
                {
                    IsSuccess = false;
                    Message = Language.Get("Lang.Validate.MultiplePieceTips");
                    Speech.SpeakAsync(Message.Replace("【", "").Replace("】", "").Replace("[", "").Replace("]", ""));

                    ClearData();
                    return;
                }
                // From here the pre-order's canonical number replaces what was scanned. For
                // example, a scanned transfer number becomes the waybill number that SaveOrder
                // later posts.
                WaybillNum = Converter.Convert<string>(Result["WAYBILL_NUM"]);
                VolumetricValidated = Converter.Convert<int?>(Result["VOLUMETRIC_VALIDATED"]);
                // A missing volumetric method or ratio defaults to 0.
                if (Converter.Convert<int?>(Result["VOLUMETRIC_METHOD"]) == null)
                {
                    VolumetricMethod = 0;
                }
                else
                {
                    VolumetricMethod = Converter.Convert<int>(Result["VOLUMETRIC_METHOD"]);
                }
                if (Converter.Convert<decimal?>(Result["VOLUMETRIC_RATIO"]) == null)
                {
                    VolumetricRate = 0;
                }
                else
                {
                    VolumetricRate = Converter.Convert<decimal>(Result["VOLUMETRIC_RATIO"]);
                }
                // A null type gives 0 here, but the later check on the same column still refuses
                // the scan. The 0 therefore only affects what is shown before that check.
                if (Converter.Convert<decimal?>(Result["VOLUMETRIC_TYPE"]) == null)
                {
                    VolumetricType = 0;
                    VolumetricTypeStr = Language.Get("Lang.Enum.VolumetricType.0");
                }
                else
                {
                    VolumetricType = Converter.Convert<int>(Result["VOLUMETRIC_TYPE"]);
                    if (VolumetricType == 1)
                    {
                        VolumetricTypeStr = Language.Get("Lang.Enum.VolumetricType.1");
                    }
                }

                //快件表字段为空 
                if (!string.IsNullOrEmpty(Converter.Convert<string>(Result["EXPRESS_MODEL_CODE"])))
                {
                    // Only a non-empty code is compared. A pre-order without an express model
                    // passes this test but is stopped by the VOLUMETRIC_TYPE check below, because
                    // the express model join then yields no columns.
                    ExpressModelCode = Converter.Convert<string>(Result["EXPRESS_MODEL_CODE"]);
                    if (ExpressModelCode != "ZZ-MIREDOR")
                    {
                        Speech.SpeakAsync(Language.Get("Lang.NotZhengzhouMIREDOR"));
                        WaybillNum = "";
                        ScaleWeight = null;
                        this.Message = Language.Get("Lang.NotZhengzhouMIREDOR");
                        IsSuccess = false;
                        return;
                    }
                }
                if (!string.IsNullOrEmpty(Converter.Convert<string>(Result["EXPRESS_MODEL_NAME"])))
                {
                    ExpressName = Converter.Convert<string>(Result["EXPRESS_MODEL_NAME"]);
                }

                if (!string.IsNullOrEmpty(Converter.Convert<string>(Result["SERVICE_TYPE_NAME"])))
                {
                    ServiceType = Converter.Convert<string>(Result["SERVICE_TYPE_NAME"]);
                }

                if (!string.IsNullOrEmpty(Converter.Convert<string>(Result["DES"])))
                {
                    Des = Converter.Convert<string>(Result["DES"]);
                }


                // Optional read-outs, each enabled by its own setting and skipped when its value
                // is empty.
                if (SettingValue.IsReadExpressModel)
                {
                    if (!string.IsNullOrEmpty(ExpressName))
                    {
                        Speech.SpeakAsync(ExpressName);
                    }
                }
                if (SettingValue.IsReadServiceType)
                {
                    if (!string.IsNullOrEmpty(ServiceType))
                    {
                        Speech.SpeakAsync(ServiceType);
                    }
                }
                if (SettingValue.IsReadDes)
                {
                    if (!string.IsNullOrEmpty(Des))
                    {
                        Speech.SpeakAsync(Des);
                    }
                }
                if (SettingValue.IsReadWeight)
                {
                    if (ScaleWeight != null || ScaleWeight == 0)
                    {
                        Speech.SpeakAsync(ScaleWeight.ToString());
                    }
                }

                // Final check before saving: a product without a volumetric type is reported as an
                // express-code problem and the inputs are cleared.
                if (Converter.Convert<int?>(Result["VOLUMETRIC_TYPE"]) == null)
                {
                    IsSuccess = false;
                    this.Message = Language.Get("Lang.CheckExpressCode");
                    Speech.SpeakAsync(Message);
                    ClearData();
                    return;
                }
                // SaveOrder posts the order and, on code 100, continues into CheckOut.
                SaveOrder();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Adds a number that already has an order to the selected main waybill under the current
        /// bag. It normalises the number, loads the order, checks the bag weight limit and the
        /// express model, and posts /mainwaybill/addItem. It then acts on the numeric answer; on
        /// acceptance it appends to Data and recomputes the counters.
        /// </summary>
        public void CheckOut()
        {
            try
            {
                // WaybillNumberRule.ReturnNo may map the scan to another form. An empty result
                // keeps the scan unchanged.
                string waybillnum = WaybillNumberRule.ReturnNo(WaybillNum);
                if (!string.IsNullOrEmpty(waybillnum))
                {
                    WaybillNum = waybillnum;
                }

                string orderSql = @"
                                            select t.scale_weight, t.waybill_num,t.transfer_num,t.pieces,t.des
                                                from t_order t
                                                where t.waybill_num = ? or t.transfer_num = ?";
                Dictionary<string, object> order = DataRequest.QueryDictionary(orderSql, new object[] { WaybillNum.Trim(), WaybillNum.Trim() }, true);
                // A null PIECES means no order matched on either the waybill or the transfer
                // number.
                if (order["PIECES"] == null)
                {
                    this.IsSuccess = false;
                    this.Message = Language.Get("Lang.Alert.NoShip", "Lang.Number");
                    Speech.SpeakAsync(Speech.Setting.CheckOut.OrderRequired);
                    this.WaybillNum = "";
                    IsWaybillnumberFocus = true;
                    return;
                }
                // Example: with 9.5 already in the bag and an order of 0.8, the sum is 10.3. A
                // WeightLimit of 10 refuses the item, and a WeightLimit of 0 skips the test.
                decimal weight = Math.Round(PackageWeight + Converter.Convert<decimal>(order["SCALE_WEIGHT"]), 3);
                if (WeightLimit > 0 && WeightLimit < weight)
                {
                    this.WaybillNum = "";
                    IsSuccess = false;
                    this.Message = Language.Get("Lang.Overweight");
                    Speech.SpeakAsync(Message);
                    return;
                }


                // The code of the last returned row decides. A table with no rows leaves the code
                // empty, so the item is refused, while a null table skips the check entirely.
                string sql = $@"select p.express_model_code from t_order_pre p left join t_order o on p.order_id=o.id  where p.waybill_num='{QuoteSqlText(WaybillNum.Trim())}' or o.transfer_num='{QuoteSqlText(WaybillNum.Trim())}'";
                DataTable dt = DataRequest.Query(sql, true);
                if (dt != null)
                {
                    string exCode = "";
                    foreach (DataRow row in dt.Rows)
                    {
                        exCode = row["express_model_code"].ToString();
                    }
                    if (exCode != "ZZ-MIREDOR")
                    {
                        Speech.SpeakAsync(Language.Get("Lang.NotZhengzhouMIREDOR"));
                        WaybillNum = "";
                        ScaleWeight = null;
                        this.Message = Language.Get("Lang.NotZhengzhouMIREDOR");
                        IsSuccess = false;
                        return;
                    }
                }

                // waybillNum is the order's own WAYBILL_NUM, so an item scanned by transfer number
                // is posted under its waybill number.
                var obj = new
                {
                    waybillId = Id,
                    packageNum = PackageNum,
                    waybillNum = Converter.Convert<string>(order["WAYBILL_NUM"])

                };
                string postData = JsonConvert.SerializeObject(obj);
                // The answer's Data is a status code, and the branches below map each known code
                // to a new row or a message. A code not listed falls through to the counter update
                // with no message.
                Result<int?> result = DataRequest.Post<int?>("/mainwaybill/addItem", postData, 300000, true);
                if (result.Status == "success")
                {
                    //-----------------------------------------------------------BEGIN-----------------------------------------------------
                    if (result.Data == 100)
                    {
                        // Code 100 accepts the item. The new row gets the next Idx, the status
                        // code itself in ID, and MultiplePieces 1 or 2 from the order's piece
                        // count.
                        DataRow newRow = Data.NewRow();
                        newRow["IsSelected"] = false;
                        newRow["Idx"] = Data.Rows.Count + 1;
                        newRow["ID"] = result.Data;
                        newRow["OperatingTime"] = DateTime.Now;
                        newRow["WaybillNum"] = Converter.Convert<string>(order["WAYBILL_NUM"]);
                        newRow["TransferNum"] = Converter.Convert<string>(order["TRANSFER_NUM"]);
                        newRow["PackageNum"] = PackageNum;
                        newRow["Pieces"] = Converter.Convert<int>(order["PIECES"]);
                        if (Converter.Convert<int>(order["PIECES"]) == 1)
                        {
                            newRow["MultiplePieces"] = 1;
                            Message = Speech.Setting.CheckOut.InputSuccess;
                        }
                        else
                        {
                            // For a multi-piece order, Message changes only when IsReadOutVoice is
                            // set. Otherwise the previous Message stays and is spoken after DES.
                            if (SettingValue.IsReadOutVoice)
                            {
                                Message = Language.Get("Lang.MoreThanOneTicket");
                            }

                            newRow["MultiplePieces"] = 2;
                        }
                        newRow["Weight"] = Converter.Convert<decimal>(order["SCALE_WEIGHT"]);
                        Data.Rows.Add(newRow);
                        // Copying through DefaultView produces a new table instance, so the Data
                        // setter notifies the view.
                        Data = Data.DefaultView.ToTable();

                        IsSuccess = true;

                        Speech.SpeakAsync(order["DES"].ToString() + Message);
                        WaybillNum = "";
                        IsWaybillnumberFocus = true;
                    }
                    else
                    if (result.Data == 1)
                    {
                        // Code 1 records an abnormal order through AddQuestion, which sets its own
                        // message and speech.
                        AddQuestion();
                        WaybillNum = "";
                        IsWaybillnumberFocus = true;
                        return;
                    }
                    else
                    if (result.Data == 2)
                    {
                        IsSuccess = false;
                        Message = Speech.Setting.CheckOut.PassRequired;
                        Speech.SpeakAsync(Message);
                        WaybillNum = "";
                        IsWaybillnumberFocus = true;
                        return;
                    }
                    else
                    if (result.Data == 3)
                    {
                        IsSuccess = false;
                        Message = Speech.Setting.CheckOut.OrderRepeated;
                        Speech.SpeakAsync(Message);
                        WaybillNum = "";
                        IsWaybillnumberFocus = true;
                        return;
                    }
                    else
                    if (result.Data == 4)
                    {
                        IsSuccess = false;
                        Message = Speech.Setting.CheckOut.OrderProcessed;
                        Speech.SpeakAsync(Message);
                        WaybillNum = "";
                        IsWaybillnumberFocus = true;
                        return;
                    }
                    else
                    if (result.Data == 5)
                    {
                        // Code 5 adds the row as for 100 and then marks every row of that waybill
                        // 3. This lifts the block on scanning a new bag that rows marked 2 impose
                        // in Query.
                        DataRow newRow = Data.NewRow();
                        newRow["IsSelected"] = false;
                        newRow["Idx"] = Data.Rows.Count + 1;
                        newRow["ID"] = result.Data;
                        newRow["OperatingTime"] = DateTime.Now;
                        newRow["WaybillNum"] = Converter.Convert<string>(order["WAYBILL_NUM"]);
                        newRow["TransferNum"] = Converter.Convert<string>(order["TRANSFER_NUM"]);
                        newRow["PackageNum"] = PackageNum;
                        newRow["Pieces"] = Converter.Convert<int>(order["PIECES"]);
                        if (Converter.Convert<int>(order["PIECES"]) == 1)
                        {
                            newRow["MultiplePieces"] = 1;
                        }
                        else
                        {
                            newRow["MultiplePieces"] = 2;
                        }
                        newRow["Weight"] = Converter.Convert<decimal>(order["SCALE_WEIGHT"]);
                        Data.Rows.Add(newRow);
                        Data = Data.DefaultView.ToTable();
                        foreach (DataRow row in Data.Rows)
                        {
                            if (Converter.Convert<string>(row["WaybillNum"]) == Converter.Convert<string>(order["WAYBILL_NUM"]))
                            {
                                row["MultiplePieces"] = 3;
                            }
                        }

                        IsSuccess = true;
                        Message = Speech.Setting.CheckOut.InputSuccess;
                        Speech.SpeakAsync(Message);
                        WaybillNum = "";
                        IsWaybillnumberFocus = true;
                    }
                    else
                    if (result.Data == 6)
                    {
                        IsSuccess = false;
                        Message = Speech.Setting.CheckOut.ServiceReject;
                        Speech.SpeakAsync(Message);
                        WaybillNum = "";
                        IsWaybillnumberFocus = true;
                        return;
                    }
                    else
                    if (result.Data == 7)
                    {
                        IsSuccess = false;
                        Message = Language.Get("Lang.CannotBeAdded");
                        Speech.SpeakAsync(Message);
                        WaybillNum = "";
                        IsWaybillnumberFocus = true;
                        return;
                    }
                    //-----------------------------------------------------------END-----------------------------------------------------
                }
                else
                {
                    // A failed request shows the server's message but speaks only the generic
                    // failure text.
                    IsSuccess = false;
                    Message = Language.Get("Lang.SaveFailed") + " " + result.Message;
                    Speech.SpeakAsync(Language.Get("Lang.SaveFailed"));
                    WaybillNum = "";
                    IsWaybillnumberFocus = true;
                    return;
                }

                // Recomputes all counters from Data. Example: with rows W1/B1/2, W1/B1/2 and
                // W2/B1/3 and PackageNum B1, PackagePieces is 3, PackageWeight is 7, and
                // PackageWaybillNum and TotalWaybillNum are 2, because the two W1 rows form one
                // distinct triple.
                DataTable waybills = new DataView(Data).ToTable(true, new string[] { "WaybillNum", "PackageNum", "Weight" });
                PackagePieces = Data.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Count();
                PackageWeight = Data.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Select(i => Converter.Convert<decimal>(i["Weight"])).Sum();
                PackageWaybillNum = waybills.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Count();
                TotalPieces = Data.AsEnumerable().Count();
                TotalWeight = Data.AsEnumerable().Select(i => Converter.Convert<decimal>(i["Weight"])).Sum();
                TotalWaybillNum = waybills.AsEnumerable().Count();


            }
            catch (Exception ex)
            {
                // Any exception, including a missing column or an unconvertible value, is shown
                // with the scan-failed prefix.
                MessageBox.Show(Language.Get("Lang.ScanFailed") + ex.Message);
            }
        }

        /// <summary>
        /// Records the current WaybillNum as an abnormal order with the NoMoney reason. Every
        /// outcome leaves IsSuccess false, because the item was not added in any case.
        /// </summary>
        public void AddQuestion()
        {
            try
            {
                var query = new
                {
                    no = WaybillNum,
                    reason = Language.Get("Lang.NoMoney")
                };
                string postData = JsonConvert.SerializeObject(query);
                var result = DataRequest.Post<string>("/orderAbnormal/add", postData, 300000, true);
                if (result.Status == "success")
                {
                    IsSuccess = false;
                    this.Message = Language.Get("Lang.NoMoney");
                    Speech.SpeakAsync(Message);
                }
                else
                {
                    IsSuccess = false;
                    this.Message = Language.Get("Lang.AddProblemFail") + ":" + result.Message;
                    Speech.SpeakAsync(this.Message);
                }
            }
            catch (Exception e)
            {
                IsSuccess = false;
                this.Message = Language.Get("Lang.AddProblemFail") + ":" + e.Message;
                Speech.SpeakAsync(Message);
            }
        }

        /// <summary>
        /// Posts the current scan as an order built from its pre-order, then acts on the returned
        /// Code. Code 1 saves and shows the order, 100 saves and continues into CheckOut, -1 asks
        /// for dimensions, and 2 and 3 report problems. Except for code -1, a null answer, a
        /// missing number or an exception, it ends by clearing the inputs and refocusing the number
        /// field.
        /// </summary>
        public void SaveOrder()
        {
            // des comes from SelectDesByNo, which yields null when Des is empty and otherwise the
            // DES stored on the pre-order for the current WaybillNum.
            var query = new
            {
                waybillNum = WaybillNum,
                des = SelectDesByNo(Des),
                length = Length,
                width = Width,
                height = Height,
                scaleWeight = ScaleWeight,
                memo = Memo,
                ExpressModelCode = ExpressModelCode
            };
            // Without a number nothing is posted. The message is shown but not spoken.
            if (string.IsNullOrWhiteSpace(query.waybillNum))
            {
                this.IsSuccess = false;
                this.Message = Language.Get("Lang.Tips.DataRequired");
                return;
            }
            try
            {
                string postData = JsonConvert.SerializeObject(query);
                Result<ReturnData> result = DataRequest.Post<ReturnData>("/order/addByPre", postData, 300000, true);
                // A null answer returns silently and leaves the inputs as they are.
                if (result == null)
                {
                    return;
                }
                if (result.Status == "success")
                {
                    // The codes are tested by separate ifs. Since they are distinct values, at
                    // most one branch runs for a given answer.
                    if (Converter.Convert<int>(result.Data.Code) == 1)
                    {
                        //传递参数
                        IsSuccess = true;
                        Message = Speech.Setting.CheckIn.SizeRequiredWarn;
                        Speech.SpeakAsync(Speech.Setting.CheckIn.SizeRequiredWarn);
                        // Snapshot uploads the device image in the background, using the new order
                        // id from Value.
                        Snapshot(Converter.Convert<int?>(result.Data.Value));

                        string queryById = @"
                    select 
                           t1.id,
                           t1.client_id,
                           t1.des,
                           t2.name               as client_name,
                           t1.service_type_id,
                           t3.name               as service_type_name,
                           t1.express_model_code,
                           t4.name               as express_model_name,
                           t1.waybill_num,
                           t1.transfer_num,
                           t1.volumetric_weight,
                           t1.scale_weight,
                           t1.weight,
                           t1.total_amount,
                           t1.oper_memo
                      from t_order t1
                      left join (select * from t_client c where upper( c.feature)!=upper( 'test') or c.feature is null) t2
                        on t1.client_id = t2.id
                      left join t_service_type t3
                        on t1.service_type_id = t3.id
                      left join t_express_model t4
                        on t1.express_model_code = t4.code
                     where t1.id = ?
                ";
                        // Re-reads the saved order by id so the grid row shows the stored values.
                        Dictionary<string, object> orderData = DataRequest.QueryDictionary(queryById, new object[] { Converter.Convert<int>(result.Data.Value) }, true);
                        DataRow row = this.Data.NewRow();
                        row["ID"] = orderData["ID"];
                        row["WaybillNum"] = orderData["WAYBILL_NUM"];
                        row["TransferNum"] = orderData["TRANSFER_NUM"];
                        row["PackageNum"] = PackageNum;
                        row["MultiplePieces"] = 1;
                        row["Weight"] = orderData["SCALE_WEIGHT"];
                        row["IsSelected"] = false;
                        // The row is inserted at the top through Dispatcher.BeginInvoke, so it
                        // appears after this method has moved on. The counters are not recomputed
                        // on this path.
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            this.Data.Rows.InsertAt(row, 0);
                        }));
                        // Auto-print goes through Print, which uses the selected grid row, when
                        // there is one, instead of WaybillNum.
                        if (SettingValue.IsAutoPrint)
                        {
                            Print();
                        }


                    }
                    if (Converter.Convert<int>(result.Data.Code) == 100)
                    {
                        Snapshot(Converter.Convert<int?>(result.Data.Value));
                        CheckOut();
                    }
                    // Code -1 keeps the inputs and enables size entry. While Message equals this
                    // prompt, ReceiveData ignores device readings, and ConfirmSaveCommand
                    // resubmits through Confirm.
                    if (Converter.Convert<int>(result.Data.Code) == -1)
                    {
                        IsSuccess = false;
                        Message = Speech.Setting.CheckIn.SizeRequired;
                        Speech.SpeakAsync(Speech.Setting.CheckIn.SizeRequired);
                        IsSizeFocus = true;
                        IsEnabled = true;
                        return;
                    }

                    if (Converter.Convert<int>(result.Data.Code) == 2)
                    {
                        IsSuccess = false;
                        Message = Speech.Setting.CheckIn.PassRequired;
                        Speech.SpeakAsync(Speech.Setting.CheckIn.PassRequired);
                    }
                    if (Converter.Convert<int>(result.Data.Code) == 3)
                    {
                        Message = Language.Get("Lang.Speech.CheckIn.AbnormalCost");
                        MessageBox.Show(Message);
                    }
                }
                else
                {
                    IsSuccess = false;
                    this.Message = result.Message;
                    Speech.SpeakAsync(Language.Get("Lang.DoFailed"));
                }
                // Runs after every code except -1, including 1 and 100, and after a failed
                // request.
                ClearData();
                IsWaybillnumberFocus = true;

            }
            catch (Exception e)
            {
                Speech.SpeakAsync(Speech.Setting.Exception);
                MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// Uploads PictureBase64 for an order on a background thread and tries at most twice. A
        /// success status stops, a failure status retries at once, and an exception waits 500 ms
        /// first. Results are only logged, so the caller neither waits nor learns the outcome.
        /// </summary>
        public void Snapshot(int? orderId)
        {
            var obj = new
            {
                id = Converter.Convert<int>(orderId),
                base64 = PictureBase64
            };
            string json = JsonConvert.SerializeObject(obj);
            var thread = new Thread(() =>
            {
                for (int i = 0; i < 2; i++)
                {
                    try
                    {
                        _logger.Debug($"上传照片..");
                        Result<int?> result = DataRequest.Post<int?>("/order/addImage", json, 60000, false);
                        if (result.Status == "success")
                        {
                            _logger.Debug($"上传照片成功");
                            break;
                        }
                        else
                        {
                            _logger.Debug($"上传照片失败");
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Debug($"上传照片异常：" + ex.Message);
                        Thread.Sleep(500);
                    }
                }
            });
            // A background thread does not keep the process alive when the application exits.
            thread.IsBackground = true;
            thread.Start();
        }
        /// <summary>
        /// Asks for print options in PrintWindow and requests a PDF label for the selected row's
        /// number, or WaybillNum when no row is selected. It writes the label under
        /// DownloadTemplate in the working directory and opens it with the system's default
        /// handler. Errors end in a message box.
        /// </summary>
        void Print()
        {
            try
            {
                string waybillNum = string.Empty;
                if (Row != null)
                {
                    waybillNum = Row["WaybillNum"].ToString();
                }
                else
                    waybillNum = WaybillNum;
                if (string.IsNullOrWhiteSpace(waybillNum))
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                    return;
                }
                Dictionary<string, object> postDictionary = new Dictionary<string, object>();
                PrintWindow win = new PrintWindow();
                (win.DataContext as PrintViewModel).PaperSizeVisi = "Visible";
                (win.DataContext as PrintViewModel).OrderVisi = "Visible";
                (win.DataContext as PrintViewModel).PrintTemplateVisi = "Visible";
                (win.DataContext as PrintViewModel).Type = "ORDER";
                // Options are read back from the dialog's view model only when it returns true.
                // Cancelling does nothing.
                bool? dialogResult = win.ShowDialog();
                if (dialogResult == true)
                {
                    string paperSize = (win.DataContext as PrintViewModel).PaperSize;
                    string source = (win.DataContext as PrintViewModel).OrderSource;
                    string labelName = (win.DataContext as PrintViewModel).LabelName;
                    postDictionary.Add("waybillNum", waybillNum);
                    postDictionary.Add("size", paperSize);
                    postDictionary.Add("type", "PDF");
                    postDictionary.Add("source", source);
                    postDictionary.Add("labelName", labelName);
                    string jsonData = JsonConvert.SerializeObject(postDictionary);

                    Result<string> result = DataRequest.Post<string>("/label", jsonData, 300000, true);
                    if (result.Status == "success" && !string.IsNullOrEmpty(result.Data))
                    {
                        //保存到本地
                        string path = Environment.CurrentDirectory;
                        string folder = path + "\\DownloadTemplate";
                        // The file name combines the WaybillNum property with a yyyyMMddHHmmss
                        // timestamp, so prints made in different seconds get different names.
                        string file = folder + "\\面单-" + WaybillNum + DateTime.Now.ToString("yyyyMMddHHmmss") + ".pdf";

                        // Spaces are turned back into '+' before decoding, because '+' belongs to
                        // the Base64 alphabet and a space does not.
                        result.Data = result.Data.Replace(' ', '+');
                        byte[] bytes = Convert.FromBase64String(result.Data);     //上面内容是为了文件转码

                        try
                        {
                            if (!Directory.Exists(folder))
                            {
                                Directory.CreateDirectory(folder);
                            }

                            // The file is created and closed, then reopened with FileMode.Create,
                            // which truncates it before the bytes are written.
                            FileStream fs = File.Create(file);   //创建文件
                            fs.Close();

                            using (FileStream fileStream = new FileStream(file, FileMode.Create, FileAccess.Write))  //将文件写到里面
                            {
                                //将字节数组写入文件流
                                fileStream.Write(bytes, 0, bytes.Length);
                                //更新并清除缓存
                                fileStream.Flush();
                                fileStream.Close();
                            }

                            // Opens the PDF with whatever program the system associates with the
                            // extension.
                            System.Diagnostics.Process.Start(file);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.PrintFail") + result.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        //点击确定保存一次
        public void Confirm()
        {
            // Resubmits the current inputs. ConfirmSaveCommand runs this after the user has
            // entered dimensions following a code -1 answer.
            SaveOrder();
        }

        //根据总单号查Des
        public string SelectDesByNo(string no)
        {
            // The argument only chooses between null and a lookup. The query itself filters on the
            // current WaybillNum. With several rows the last DES wins, and with no rows the result
            // is null.
            string des = null ;
            //如果没传客户单号就返回NULL
            if (string.IsNullOrEmpty(no))
            {
                return null;
            }
            else
            {
               string sql = $@"select t.des from  t_order_pre t where t.WAYBILL_NUM ='{QuoteSqlText(WaybillNum.Trim())}'";
                DataTable datas = DataRequest.Query(sql);
                foreach (DataRow row in datas.Rows)
                {
                    des = row["DES"].ToString();
                }
                //将Des返回去
                return des;
            }
        }

        /// <summary>
        /// 总单号是否已存在订单
        /// </summary>
        /// <returns></returns>
        public string VerifyTheOrderData(string waybillNum)
        {
            string message = "";
            // Matches on either waybill or transfer number. The returned message includes the
            // order's creation time formatted as yyyy-MM-dd HH:mm.
            string sql = "select t.waybill_num,t.create_date from t_order t where t.waybill_num=? or t.transfer_num=?";
            Dictionary<string, object> orderResult = DataRequest.QueryDictionary(sql, new object[] { waybillNum, waybillNum }, true);
            if (orderResult["WAYBILL_NUM"] != null)
            {
                message = waybillNum + Language.Get("Lang.Ordered") + " " + Language.Get("Lang.OperationTime") + ":" + Converter.Convert<DateTime>(orderResult["CREATE_DATE"]).ToString("yyyy-MM-dd HH:mm");
            }
            return message;
        }

        /// <summary>
        /// 查询是否分拣拦截
        /// </summary>
        /// <param name="waybillNum"></param>
        /// <returns></returns>
        public string Intercept(string waybillNum)
        {
            string message = "";

            // Finds active interceptions (status not 0) for the number. The interception joins a
            // pre-order on waybill or transfer number, then that pre-order's order through
            // Oracle's (+) outer-join marker, so pre-orders without an order still count. The
            // pre-order's client must not have the test feature.
            string sql = @" select t.id,
                                                 t.source,
                                                 t.reason,
                                                 t.description,
                                                 t.create_user,
                                                 t.create_date,
                                                 t.modify_user,
                                                 t.modify_date,
                                                 o.transfer_num,
                                                 t.status,
                                                 t.waybill_num,
                                                 o.client_id,
                                                 o.express_model_code,
                                                 c.name
                                            from t_order_intercept t,
                                                 t_order_pre p,
                                                 t_order o,
                                                 (select *
                                                    from t_client c
                                                   where upper(c.feature) != upper('test')
                                                      or c.feature is null) c
                                           where (t.waybill_num = p.waybill_num or t.waybill_num = p.transfer_num)
                                             and nvl(p.order_id, 0) = o.id(+)
                                             and p.client_id = c.id
                                             and t.status != 0
		                                          and t.waybill_num = ?";
            Dictionary<string, object> result = DataRequest.QueryDictionary(sql, new object[] { waybillNum }, true);
            if (result["WAYBILL_NUM"] != null)
            {

                // The message includes the interception's creation time, so the user sees when the
                // interception was made.
                message = waybillNum + Language.Get("Lang.AlredyIntercept") + " " + Language.Get("Lang.OperationTime") + ":" + Converter.Convert<DateTime>(result["CREATE_DATE"]).ToString("yyyy-MM-dd HH:mm");
            }
            return message;
        }
        /// <summary>
        /// Resets the per-scan inputs. Setting ScaleWeightText to empty also nulls ScaleWeight
        /// through its setter, and IsEnabled false disables size entry until code -1 enables it
        /// again. ExpressName, ServiceType, Des and PackageNum are kept.
        /// </summary>
        public void ClearData()
        {
            WaybillNum = null;
            Length = null;
            Width = null;
            Height = null;
            ScaleWeight = null;
            ScaleWeightText = "";
            Memo = null;
            IsEnabled = false;
        }
        /// <summary>
        /// Deletes the checked rows after confirmation. Row must be set, but the rows with
        /// IsSelected true, not Row, are the ones deleted.
        /// </summary>
        public void Delete()
        {

            if (Row == null)
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                return;
            }
            // Rows are chosen by their IsSelected flag, and each one's WaybillNum is posted under
            // the key id.
            List<string> ids = Data.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString()) == true).Select(i => i["WaybillNum"].ToString()).ToList();
            if (ids == null)
            {
                return;
            }
            MessageBoxResult result = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.Order"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
            if (result == MessageBoxResult.OK)
            {
                List<object> list = new List<object>();
                foreach (string id in ids)
                {
                    Dictionary<string, string> keys = new Dictionary<string, string>();
                    keys.Add("id", id);
                    list.Add(keys);
                }
                string postData = JsonConvert.SerializeObject(list);
                Result<int?> resultTip = DataRequest.Post<int?>("/mainwaybill/deleteItem", postData, 300000, true);
                if (resultTip.Status == "success")
                {
                    // i-- compensates for the shift after Remove, so the row that moves into index
                    // i is not skipped.
                    for (int i = 0; i < Data.Rows.Count; i++)
                    {
                        var row = Data.Rows[i];
                        if (row["IsSelected"].ToString() == "True")
                        {
                            Data.Rows.Remove(row);
                            i--;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(resultTip.Message);
                }
            }
            // Counters are recomputed whether or not any row was removed.
            DataTable waybills = new DataView(Data).ToTable(true, new string[] { "WaybillNum", "PackageNum", "Weight" });
            PackagePieces = Data.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Count();
            PackageWeight = Data.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Select(i => Converter.Convert<decimal>(i["Weight"])).Sum();
            PackageWaybillNum = waybills.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Count();
            TotalPieces = Data.AsEnumerable().Count();
            TotalWeight = Data.AsEnumerable().Select(i => Converter.Convert<decimal>(i["Weight"])).Sum();
            TotalWaybillNum = waybills.AsEnumerable().Count();
        }

        /// <summary>
        /// Opens the picker in state 1. Id is taken from the dialog before verification, so a
        /// refused, completed main waybill still leaves its Id set while MwbNum keeps its previous
        /// value.
        /// </summary>
        public void SelectMainNumber()
        {
            MainNumberSelectWindow win = new MainNumberSelectWindow();
            (win.DataContext as MainNumberSelectViewModel).MainNumberState = 1;
            win.ShowDialog();
            bool? dialogResult = win.DialogResult;
            if (dialogResult == true)
            {
                MainNumberSelectViewModel viewModel = win.DataContext as MainNumberSelectViewModel;
                this.Id = viewModel.Id;
                string message = VerifyTheData(viewModel.Num);
                if (message != "")
                {
                    MessageBox.Show(message);
                    return;
                }
                this.MwbNum = viewModel.Num;

            }
        }

        /// <summary>
        /// 总单号是否已存在订单
        /// </summary>
        /// <returns></returns>
        public string VerifyTheData(string mwbNum)
        {
            string message = "";

            // STATUS "2" counts as completed and produces the CompletedOrder message. Any other
            // status gives an empty message.
            string sql = "select t.status from t_main_waybill t where t.mwb_num=?";
            Dictionary<string, object> result = DataRequest.QueryDictionary(sql, new object[] { mwbNum }, true);
            if (!string.IsNullOrEmpty(result["STATUS"].ToString()) && result["STATUS"].ToString() == "2")
            {
                message = mwbNum + Language.Get("Lang.CompletedOrder");
            }
            return message;
        }

        /// <summary>
        /// Completes the selected main waybill after confirmation. Answers 2 and 3 are refusals,
        /// and any other success value clears the session through Clear.
        /// </summary>
        public void Complete()
        {
            var formData = new
            {
                id = this.Id
            };
            if (formData.id == null)
            {
                MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.MainWayBill"));
                return;
            }
            try
            {
                MessageBoxResult res = MessageBox.Show(Language.Get("Lang.Alert.CannotUpdate", "Lang.CompletedOrder"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                if (res == MessageBoxResult.OK)
                {
                    string data = JsonConvert.SerializeObject(formData);
                    string url = "/mainwaybill/finish";
                    Result<int?> result = DataRequest.Post<int?>(url, data, 300000, true);
                    // The log entry is written after the call returns.
                    _logger.Debug("完成总单接口：" + url + "参数:" + data);
                    if (result.Status == "success")
                    {
                        if (result.Data == 2)
                        {
                            MessageBox.Show(Language.Get("Lang.PleaseCheck"));
                            return;
                        }
                        if (result.Data == 3)
                        {
                            MessageBox.Show(Language.Get("Lang.Alert.CannotUpdate", "Lang.CompletedOrder"));
                            return;
                        }
                        Toast.Show(Language.Get("Lang.UpdateSuccess"));
                        Clear();
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.RunFailed") + " " + result.Message);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(Language.Get("Lang.DoFailed") + e.Message);
            }
        }

        /// <summary>
        /// Resets the whole session: the grid, main waybill, bag, weight limit and counters.
        /// IsChecked goes back to bag mode.
        /// </summary>
        public void Clear()
        {
            this.Data.Clear();
            this.Message = "";
            this.PackageNum = "";
            this.Id = null;
            this.MwbNum = "";
            this.IsChecked = true;
            WeightLimit = 0;
            this.SavePackageNum = "";
            PackagePieces = 0;
            PackageWaybillNum = 0;
            PackageWeight = 0;
            TotalPieces = 0;
            TotalWaybillNum = 0;
            TotalWeight = 0;
        }

        #region 电子秤称重逻辑

        /// <summary>
        /// Handles a reading from the size-counting device. It fills barcode, weight, dimensions
        /// and image, optionally speaks the weight, and starts NOInput directly, skipping Query's
        /// main waybill and bag checks. A null reading is reported as a connection problem.
        /// </summary>
        private void ReceiveData(SizeCountingData data)
        {
            _logger.Debug("入库扫描接收:" + JsonConvert.SerializeObject(data));
            if (data != null)
            {
                // While the user is asked for dimensions after code -1, new readings are dropped
                // so they cannot overwrite the inputs being completed.
                if (this.Message == Speech.Setting.CheckIn.SizeRequired)
                {
                    return;
                }
                this.NO = data.Barcode;
                this.ReceiveWaybillNumber = data.Barcode;
                this.WaybillNum = data.Barcode;

                this.ScaleWeight = data.Weight;
                this.Length = Converter.Convert<int?>(data.Length);
                this.Width = Converter.Convert<int?>(data.Width);
                this.Height = Converter.Convert<int?>(data.Height);
                this.PictureBase64 = data.Image;
                if (SettingValue.IsElectronicBalanceWeight)
                {
                    Speech.SpeakAsync(Language.Get("Weight") + ScaleWeight + Language.Get("KG"));
                }
                if (!string.IsNullOrEmpty(NO))
                {
                    NOInput();
                }
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.CheckSocket"));
            }
        }

        /// <summary>
        /// Shows the settings dialog. SettingValue is read anew on each access, so new settings
        /// apply on the next check. The notification only refreshes bindings to the name
        /// IsElectronicBalanceWeight.
        /// </summary>
        public void Setting()
        {
            OutSettingWindow win = new OutSettingWindow();
            bool? result = win.ShowDialog();
            if (result == true)
            {
                this.RaisePropertyChanged("IsElectronicBalanceWeight");
            }
        }
        #endregion


        /// <summary>
        /// Posts every Data row in one /mainwaybill/addBatchItem call under the selected main
        /// waybill, after checking that no number is already an item. An empty grid does nothing.
        /// </summary>
        public void Save()
        {
            if (string.IsNullOrEmpty(MwbNum))
            {
                MessageBox.Show(Language.Get("Lang.ChooseMwbNum"));
                return;
            }
            if (!string.IsNullOrEmpty(MwbNum))
            {
                if (this.Data.Rows.Count == 0)
                {
                    return;
                }
                List<object> list = new List<object>();
                foreach (DataRow row in this.Data.Rows)
                {
                    // Runs one query per row. The first number already in t_main_waybill_item
                    // aborts the batch before anything is posted.
                    string message = VerifyTheDataWaybillNum(row["WaybillNum"].ToString());
                    if (message != "")
                    {
                        IsSuccess = false;
                        Message = message;
                        Speech.SpeakAsync(Message);
                        this.WaybillNum = "";
                        return;
                    }
                    var obj = new
                    {
                        waybillId = this.Id,
                        packageNum = row["PackageNum"].ToString(),
                        waybillNum = row["WaybillNum"].ToString()
                    };


                    list.Add(obj);
                }
                string postData = JsonConvert.SerializeObject(list);
                Result<int?> result = DataRequest.Post<int?>("/mainwaybill/addBatchItem", postData, 300000, true);
                if (result.Status == "success")
                {
                    Toast.Show(Language.Get("Lang.SaveSuccess"));
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + result.Message);
                }

            }
        }

        /// <summary>
        /// Exports the selected main waybill with its items and service type name to Excel. Each
        /// column pairs a localized heading with an upper-case column name from the query.
        /// </summary>
        public void Export()
        {
            if (string.IsNullOrEmpty(MwbNum))
            {
                MessageBox.Show(Language.Get("Lang.ChooseMwbNum"));
                return;
            }
            string sql = $@"
                                        select m.mwb_num,
                                               m.out_date,
                                               m.out_site,
                                               t.name,
                                               i.package_num,
                                               i.waybill_num,
                                               i.transfer_num
                                          from t_main_waybill m
                                          left join t_main_waybill_item i
                                            on m.id = i.mwb_id
                                          left join t_service_type t
                                            on m.service_type_id = t.id
                                         where m.mwb_num = '{QuoteSqlText(MwbNum)}'";
            DataTable dt = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse, true);

            if (dt == null)
            {
                MessageBox.Show(Language.Get("Lang.Tips.DataRequired"));
                return;
            }
            List<Export.ExcelGridTextColumn> columns = new List<ExcelGridTextColumn>();
            columns.Add(new Export.ExcelGridTextColumn(Language.Get("Lang.MainWaybill"), "MWB_NUM"));
            columns.Add(new Export.ExcelGridTextColumn(Language.Get("Lang.CheckOutDate"), "OUT_DATE"));
            columns.Add(new Export.ExcelGridTextColumn(Language.Get("Lang.CheckOutSide"), "OUT_SITE"));
            columns.Add(new Export.ExcelGridTextColumn(Language.Get("Lang.BagNumber"), "PACKAGE_NUM"));
            columns.Add(new Export.ExcelGridTextColumn(Language.Get("Lang.Number"), "WAYBILL_NUM"));
            ExportUtils.ToExcel(dt, columns, Language.Get("Lang.CheckOutMainWayBill"));
        }

        /// <summary>
        /// Bulk-adds numbers from an Excel file. In bag mode it requires a bag, otherwise a main
        /// waybill. The file is read and the items posted on a BackgroundWorker, and problems are
        /// collected into one text shown when it finishes.
        /// </summary>
        public void Import()
        {
            string importMessage = "";
            if (IsChecked)
            {
                if (string.IsNullOrEmpty(PackageNum))
                {
                    MessageBox.Show(Language.Get("Lang.ScanPackage"));
                    this.IsPackageFocus = true;
                    return;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(MwbNum))
                {
                    MessageBox.Show(Language.Get("Lang.ChooseMwbNum"));
                    this.IsPackageFocus = true;
                    return;
                }
            }
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.Filter = "Excel文件|*.xls;*.xlsx";
            if (openFileDialog.ShowDialog() == true)
            {
                // Maps the localized number heading in the sheet to the waybillNum column the loop
                // reads.
                var mapping = new Dictionary<string, string>()
                {
                    {Language.Get("Lang.Number"),"waybillNum"}
                };

                BackgroundWorker backgroundWorker = new BackgroundWorker();
                backgroundWorker.DoWork += (sender, e) =>
                {
                    try
                    {
                        // Set from the worker thread; RunWorkerCompleted clears it.
                        IsLoading = true;
                        DataTable dataTable = ExcelHelper.ExcelToTable(openFileDialog.FileName, mapping, "");
                        for (int i = 0; i < dataTable.Rows.Count; i++)
                        {
                            // A blank cell leaves no empty, and the lookup then runs with an empty
                            // number.
                            string no = string.Empty;
                            if (!string.IsNullOrWhiteSpace(dataTable.Rows[i]["waybillNum"].ToString()))
                            {
                                no = dataTable.Rows[i]["waybillNum"].ToString().Trim();
                            }
                            string sql = @"
                                             select t.scale_weight,
                                                   t.transfer_num,
                                                   t.waybill_num,
                                                   t.pieces
                                              from t_order t
                                             where t.waybill_num = ? or t.transfer_num = ?";
                            Dictionary<string, object> order = DataRequest.QueryDictionary(sql, new object[] { no, no }, true);
                            if (order["PIECES"] != null)
                            {
                                //导入数据

                                var obj = new
                                {
                                    waybillId = Id,
                                    packageNum = PackageNum,
                                    waybillNum = dataTable.Rows[i]["waybillNum"] == null ? "" : dataTable.Rows[i]["waybillNum"].ToString()
                                };
                                // The post uses the cell's raw text, while the lookup above used
                                // the trimmed no.
                                string postData = JsonConvert.SerializeObject(obj);
                                Result<int?> result = DataRequest.Post<int?>("/mainwaybill/addItem", postData, 300000, true);
                                if (result.Status == "success")
                                {
                                    //-----------------------------------------------------------BEGIN-----------------------------------------------------
                                    if (result.Data == 100)
                                    {
                                        DataRow newRow = Data.NewRow();
                                        newRow["IsSelected"] = false;
                                        newRow["Idx"] = Data.Rows.Count + 1;
                                        newRow["ID"] = result.Data;
                                        newRow["OperatingTime"] = DateTime.Now;
                                        newRow["WaybillNum"] = Converter.Convert<string>(order["WAYBILL_NUM"]);
                                        newRow["TransferNum"] = Converter.Convert<string>(order["TRANSFER_NUM"]);
                                        newRow["PackageNum"] = PackageNum;
                                        newRow["Pieces"] = Converter.Convert<int>(order["PIECES"]);
                                        if (Converter.Convert<int>(order["PIECES"]) == 1)
                                        {
                                            newRow["MultiplePieces"] = 1;
                                        }
                                        else
                                        {
                                            newRow["MultiplePieces"] = 2;
                                        }
                                        newRow["Weight"] = Converter.Convert<decimal>(order["SCALE_WEIGHT"]);
                                        // Rows are added through Dispatcher.Invoke because Data is
                                        // bound to the view. The worker blocks until each add
                                        // completes.
                                        Application.Current.Dispatcher.Invoke(new Action(() => Data.Rows.Add(newRow)));
                                    }
                                    if (result.Data == 1)
                                    {
                                        importMessage += no + Language.Get("Lang.Speech.CheckOut.MoneyRequired") + "\r\n";
                                        continue;

                                    }
                                    if (result.Data == 2)
                                    {
                                        importMessage += no + Language.Get("Lang.Speech.CheckOut.PassRequired") + "\r\n";
                                        continue;
                                    }
                                    // Codes 3 and 4 are both reported as already bagged.
                                    if (result.Data == 4 || result.Data == 3)
                                    {
                                        importMessage += no + Language.Get("Lang.Bagged") + "\r\n";
                                        continue;
                                    }
                                    if (result.Data == 5)
                                    {
                                        DataRow newRow = Data.NewRow();
                                        newRow["IsSelected"] = false;
                                        newRow["Idx"] = Data.Rows.Count + 1;
                                        newRow["ID"] = result.Data;
                                        newRow["OperatingTime"] = DateTime.Now;
                                        newRow["WaybillNum"] = Converter.Convert<string>(order["WAYBILL_NUM"]);
                                        newRow["TransferNum"] = Converter.Convert<string>(order["TRANSFER_NUM"]);
                                        newRow["PackageNum"] = PackageNum;
                                        newRow["Pieces"] = Converter.Convert<int>(order["PIECES"]);
                                        if (Converter.Convert<int>(order["PIECES"]) == 1)
                                        {
                                            newRow["MultiplePieces"] = 1;
                                        }
                                        else
                                        {
                                            newRow["MultiplePieces"] = 2;
                                        }
                                        newRow["Weight"] = Converter.Convert<decimal>(order["SCALE_WEIGHT"]);
                                        Application.Current.Dispatcher.Invoke(new Action(() =>
                                        {
                                            Data.Rows.Add(newRow);
                                            foreach (DataRow row in Data.Rows)
                                            {
                                                if (Converter.Convert<string>(row["WaybillNum"]) == Converter.Convert<string>(order["WAYBILL_NUM"]))
                                                {
                                                    row["MultiplePieces"] = 3;
                                                }
                                            }
                                        }));

                                        // Unlike the other entries, the code 5 entry is appended
                                        // without a line break.
                                        Message = Speech.Setting.CheckOut.InputSuccess;
                                        importMessage += no + Message;
                                        continue;
                                    }
                                    if (result.Data == 6)
                                    {
                                        // Codes 6 and 7 append whatever Message holds. This loop
                                        // sets Message only when IsReadOutVoice is on.
                                        if (SettingValue.IsReadOutVoice)
                                        {
                                            IsSuccess = false;
                                            Message = Speech.Setting.CheckOut.ServiceReject;
                                        }
                                        importMessage += no + Message;
                                        continue;
                                    }
                                    if (result.Data == 7)
                                    {
                                        if (SettingValue.IsReadOutVoice)
                                        {
                                            IsSuccess = false;
                                            Message = Language.Get("Lang.CannotBeAdded");
                                            Speech.SpeakAsync(Message);
                                        }
                                        importMessage += no + Message;
                                        continue;
                                    }
                                    //-----------------------------------------------------------END-----------------------------------------------------
                                }
                                else
                                {
                                    importMessage += no + result.Message + "\r\n";
                                    continue;
                                }
                            }
                            else
                            {
                                importMessage += no + Language.Get("Lang.Alert.NotExist", "Lang.Order") + "\r\n";
                                continue;
                            }
                        }
                        // If an exception stops the loop, e.Result stays null and the messages
                        // collected so far are not shown.
                        e.Result = importMessage;
                    }
                    catch (Exception ex)
                    {
                        // This message box is shown from the worker thread.
                        MessageBox.Show(ex.Message);
                    }

                };
                backgroundWorker.RunWorkerCompleted += (sender, e) =>
                {
                    IsLoading = false;
                    if (!string.IsNullOrEmpty(e.Result as string))
                    {
                        MessageBox.Show(e.Result as string);
                    }
                    // After the worker finishes, the table is copied to a new instance and the
                    // counters are recomputed as in CheckOut.
                    Data = Data.DefaultView.ToTable();
                    DataTable waybills = new DataView(Data).ToTable(true, new string[] { "WaybillNum", "PackageNum", "Weight" });
                    PackagePieces = Data.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Count();
                    PackageWeight = Data.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Select(i => Converter.Convert<decimal>(i["Weight"])).Sum();
                    PackageWaybillNum = waybills.AsEnumerable().Where(i => i["PackageNum"].ToString() == PackageNum).Count();
                    TotalPieces = Data.AsEnumerable().Count();
                    TotalWeight = Data.AsEnumerable().Select(i => Converter.Convert<decimal>(i["Weight"])).Sum();
                    TotalWaybillNum = waybills.AsEnumerable().Count();


                };
                backgroundWorker.RunWorkerAsync();
            }
        }

        private static string QuoteSqlText(string value)
        {
            // Doubles single quotes so a value fits inside a SQL string literal. For example, A'B
            // becomes A''B, and null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 下载模板
        /// </summary>
        public void DownloadTemplate()
        {
            // Passes the localized template name, and a path of the same name in the current
            // directory, to ExportUtils.DownloadTemplate.
            string fileName = Language.Get("Lang.BatchImportNumberTemplate");
            string downTemplatePath = Directory.GetCurrentDirectory() + $"\\{Language.Get("Lang.BatchImportNumberTemplate")}";
            ExportUtils.DownloadTemplate(fileName, downTemplatePath);
        }
    }
}
