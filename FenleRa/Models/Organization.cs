using System;

namespace FenleRa.Models
{
    /// <summary>
    /// An organization; sites are those of type 3.
    /// </summary>
    public class Organization
    {
        /// <summary>
        /// Id may be null. CreateDate and ModifyDate are not nullable and read as DateTime.MinValue
        /// when unset.
        /// </summary>
        public int? Id { get; set; }
        public string Name { get; set; }
        public string Alias { get; set; }
        public short Type { get; set; }
        public string Address { get; set; }
        public string Contact { get; set; }
        public string Phone { get; set; }
        public string CreateUser { get; set; }
        public DateTime CreateDate { get; set; }
        public string ModifyUser { get; set; }
        public DateTime ModifyDate { get; set; }
        public short Status { get; set; }
        public string Memo { get; set; }
    }
}
