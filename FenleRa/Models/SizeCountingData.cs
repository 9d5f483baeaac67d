namespace FenleRa.Models
{
    /// <summary>
    /// One reading of the size-counting machine: the scanned barcode, the weight in kg, the size
    /// in cm and a photo of the parcel.
    /// </summary>
    public class SizeCountingData
    {
        public string Barcode { get; set; }
        public decimal? Weight { get; set; }
        public decimal? Length { get; set; }
        public decimal? Width { get; set; }
        public decimal? Height { get; set; }
        /// <summary>
        /// The photo, base64.
        /// </summary>
        public string Image { get; set; }
    }
}
