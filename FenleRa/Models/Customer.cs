using System;

namespace FenleRa.Models
{
    /// <summary>
    /// A client of the warehouse.
    /// </summary>
    public class Customer
    {
        public int? Id { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string MobilePhone { get; set; }
        public string ManagerName { get; set; }
        /// <summary>
        /// CreateDate is not nullable; an unset date reads as DateTime.MinValue.
        /// </summary>
        public DateTime CreateDate { get; set; }
    }
}
