namespace FenleRa.Models
{
    /// <summary>
    /// A config entry with the text shown for its key.
    /// </summary>
    public class KeyValueEntry
    {
        public string Key { get; set; }
        public string Value { get; set; }
        public string Name { get; set; }
    }
}
