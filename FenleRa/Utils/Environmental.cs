namespace FenleRa.Utils
{
    /// <summary>
    /// The signed-in account, its password and its organization, read from DataFile.dat.
    /// </summary>
    public class Environmental
    {
        public static string Account { get; set; }
        public static string Password { get; set; }
        public static string OrganizationName { get; set; }
    }
}
