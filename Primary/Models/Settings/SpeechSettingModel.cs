namespace Primary.Models.Settings
{
    /// <summary>
    /// The voice and speed (-10 to 10) of the spoken prompts, kept through SerializeUtils.
    /// </summary>
    public class SpeechSettingModel
    {
        public int Speed { get; set; }
        public string Voice { get; set; }
    }
}
