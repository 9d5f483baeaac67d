using System;

namespace FenleRa.Models
{
    /// <summary>
    /// A sorting rule.
    /// </summary>
    public class SortingRule
    {
        public int? Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Rule holds the rule as text; its syntax is not parsed or checked here.
        /// </summary>
        public string Rule { get; set; }
        public string CreateUser { get; set; }
        public DateTime CreateDate { get; set; }
        public string ModifyUser { get; set; }
        public DateTime ModifyDate { get; set; }
    }
}
