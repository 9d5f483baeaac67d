namespace Core.Proxy
{
    /// <summary>
    /// The server's answer: Status is "success" or "error", Message tells why, Data carries the value.
    /// </summary>
    public class Result<T>
    {
        public string Status { get; set; }
        public string Message { get; set; }
        public T Data { get; set; }
    }
}
