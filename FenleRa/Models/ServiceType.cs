using System;

namespace FenleRa.Models
{
    /// <summary>
    /// A service type offered by a service provider.
    /// </summary>
    public class ServiceType
    {
        public int? Id { get; set; }
        public string Name { get; set; }
        public string CreateUser { get; set; }
        public DateTime CreateDate { get; set; }
        public string ModifyUser { get; set; }
        public string ModifyDate { get; set; }
        public short Status { get; set; }
        public string Memo { get; set; }
        public string ApiCode { get; set; }
    }
}
