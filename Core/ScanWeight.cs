namespace Core
{
    /// <summary>
    /// A weighing device that the scan can take weights from.
    /// </summary>
    public class ScanWeight
    {
        public string Name { get; set; }
    }
}
