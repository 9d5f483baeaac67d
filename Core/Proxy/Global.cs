using System.Collections.Generic;

namespace Core.Proxy
{
    /// <summary>
    /// Values shared by the whole program.
    /// </summary>
    public class Global
    {
        /// <summary>
        /// The weighing devices the program drives: the serial electronic balance and the
        /// size-counting machine.
        /// </summary>
        public static List<ScanWeight> ScanWeightData { get; } = new List<ScanWeight>
        {
            new ScanWeight { Name = "电子秤" },
            new ScanWeight { Name = "量方机" }
        };
    }
}
