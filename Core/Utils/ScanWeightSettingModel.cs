namespace Core.Utils
{
    /// <summary>
    /// The chosen weighing device, kept by name through SerializeUtils.
    /// </summary>
    public class ScanWeightSettingModel
    {
        public string Name { get; set; }
    }
}
