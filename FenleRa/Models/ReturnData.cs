namespace FenleRa.Models
{
    /// <summary>
    /// The answer of /order/addByPre: a result code and its value.
    /// </summary>
    public class ReturnData
    {
        public object Code { get; set; }
        public object Value { get; set; }
    }
}
