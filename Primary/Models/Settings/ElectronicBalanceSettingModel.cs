namespace Primary.Models.Settings
{
    /// <summary>
    /// Serial port of the electronic balance, kept through SerializeUtils.
    /// </summary>
    public class ElectronicBalanceSettingModel
    {
        public string PortName { get; set; }
        public int? BaudRate { get; set; }
    }
}
