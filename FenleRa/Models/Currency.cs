namespace FenleRa.Models
{
    /// <summary>
    /// A currency and its exchange rate.
    /// </summary>
    public class Currency
    {
        public string Name { get; set; }
        public decimal? ExchangeRate { get; set; }
    }
}
