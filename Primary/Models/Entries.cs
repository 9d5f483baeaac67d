namespace Primary.Models
{
    // Primary's names for the option entries of FenleRa.Models.

    public class IntEntry : FenleRa.Models.IntEntry { }

    public class StringEntry : FenleRa.Models.StringEntry { }
}
