namespace FenleRa.Models
{
    /// <summary>
    /// A tracking status that an order's route can reach.
    /// </summary>
    public class OrderTrack
    {
        /// <summary>
        /// Every property is get-only, so a status is set once through this constructor. Any
        /// argument may be null.
        /// </summary>
        public OrderTrack(int? id, string code, string name, string alias, int? trackingStatus)
        {
            this.Id = id;
            this.Code = code;
            this.Name = name;
            this.Alias = alias;
            this.TrackingStatus = trackingStatus;
        }

        public int? Id { get; }
        public string Code { get; }
        public string Name { get; }
        public string Alias { get; }
        public int? TrackingStatus { get; }
    }
}
