using System.Data;

namespace FenleRa.Models.Settings
{
    /// <summary>
    /// Settings of the out-bound scan, kept through SerializeUtils: the bag numbers and bag rules
    /// per site, and which values are read aloud or taken from the devices.
    /// </summary>
    public class OrderInputPreSettingModel
    {
        public DataTable BagNumData { get; set; }
        public DataTable BagRuleData { get; set; }
        public bool IsAutoPrint { get; set; }
        public bool IsElectronicBalanceWeight { get; set; }
        public bool IsReadDes { get; set; }
        public bool IsReadExpressModel { get; set; }
        public bool IsReadOutVoice { get; set; }
        public bool IsReadServiceType { get; set; }
        public bool IsReadWeight { get; set; }
    }
}
