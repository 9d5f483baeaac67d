namespace FenleRa.Models
{
    /// <summary>
    /// An option with a text code.
    /// </summary>
    public class StringEntry
    {
        public StringEntry()
        {
        }

        public StringEntry(string value, string name)
        {
            this.Value = value;
            this.Name = name;
        }

        public string Value { get; set; }
        public string Name { get; set; }
    }
}
