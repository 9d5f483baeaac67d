namespace FenleRa.Models
{
    /// <summary>
    /// An express model (product) a parcel is shipped under.
    /// </summary>
    public class ExpressModel
    {
        public int? Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int? Status { get; set; }
    }
}
