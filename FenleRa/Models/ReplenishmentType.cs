namespace FenleRa.Models
{
    /// <summary>
    /// A kind of replenishment charge.
    /// </summary>
    public class ReplenishmentType
    {
        public string Type { get; set; }
    }
}
