namespace FenleRa.Models
{
    /// <summary>
    /// A user of the program.
    /// </summary>
    public class User
    {
        public string Id { get; set; }
        public string Account { get; set; }
        public string Name { get; set; }
    }
}
