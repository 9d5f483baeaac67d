namespace FenleRa.Models
{
    /// <summary>
    /// A service provider API the server is connected to.
    /// </summary>
    public class ServiceProviderConnectionMessage
    {
        public string Name { get; set; }
    }
}
