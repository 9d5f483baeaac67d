namespace Primary.Utils
{
    // Primary's names for the program's one implementation of each utility in FenleRa.Utils.

    public class Toast : FenleRa.Utils.Toast { }

    public class Converter : FenleRa.Utils.Converter { }

    public class DataColumnUtils : FenleRa.Utils.DataColumnUtils { }

    public class SerializeUtils : FenleRa.Utils.SerializeUtils { }

    /// <summary>
    /// Converter.Convert as an extension of loosely typed values.
    /// </summary>
    public static class ObjectExtension
    {
        public static T Convert<T>(this object value)
        {
            return FenleRa.Utils.Converter.Convert<T>(value);
        }
    }
}
