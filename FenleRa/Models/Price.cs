using System;

namespace FenleRa.Models
{
    /// <summary>
    /// A price list, or a supplier cost list.
    /// </summary>
    public class Price
    {
        public int? Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// CustomsFee, FuelFee and Discount are nullable, so an unset fee stays null rather than
        /// reading as 0.
        /// </summary>
        public decimal? CustomsFee { get; set; }
        public decimal? FuelFee { get; set; }
        public decimal? Discount { get; set; }
        public string CreateUser { get; set; }
        public DateTime CreateDate { get; set; }
        public string ModifyUser { get; set; }
        public DateTime ModifyDate { get; set; }
        public short Status { get; set; }
        public string Memo { get; set; }
    }
}
