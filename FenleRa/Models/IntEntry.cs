namespace FenleRa.Models
{
    /// <summary>
    /// An option with an integer code.
    /// </summary>
    public class IntEntry
    {
        public int? Value { get; set; }
        public string Name { get; set; }
    }
}
