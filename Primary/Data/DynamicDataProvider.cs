namespace Primary.Data
{
    // Primary's name for the program's data lists of FenleRa.Data.DynamicDataProvider.

    public class DynamicDataProvider : FenleRa.Data.DynamicDataProvider { }
}
