namespace FenleRa.Models
{
    /// <summary>
    /// A destination with the expressions its postcodes and phones match.
    /// </summary>
    public class Destination
    {
        public int? Id { get; set; }
        public string Name { get; set; }
        public string PostcodeExpression { get; set; }
        public string PhoneExpression { get; set; }
        public string Code { get; set; }
        public string Alias { get; set; }
    }
}
