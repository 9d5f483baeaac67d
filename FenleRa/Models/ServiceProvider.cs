namespace FenleRa.Models
{
    /// <summary>
    /// A service provider that carries main waybills.
    /// </summary>
    public class ServiceProvider
    {
        public int? Id { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string Contact { get; set; }
        public string Phone { get; set; }
        public string Account { get; set; }
        public short? Status { get; set; }
        public string Memo { get; set; }
    }
}
