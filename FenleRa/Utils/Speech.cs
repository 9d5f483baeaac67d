using System.Speech.Synthesis;
using Core.Proxy;
using Primary.Models.Settings;

namespace FenleRa.Utils
{
    /// <summary>
    /// Speaks the scan's prompts with the voice and speed set on the text-to-speech settings page.
    /// </summary>
    public class Speech
    {
        /// <summary>
        /// One synthesizer is shared, and SpeakAsync queues prompts, so a new prompt starts after
        /// earlier ones finish.
        /// </summary>
        private static readonly SpeechSynthesizer synthesizer = new SpeechSynthesizer();

        /// <summary>
        /// The spoken prompts, defaulting to the language texts Lang.Speech.*.
        /// </summary>
        public static SpeechPromptSetting Setting { get; } = new SpeechPromptSetting();

        /// <summary>
        /// Speaks the text without waiting for it to end.
        /// </summary>
        public static void SpeakAsync(string text)
        {
            // Read on every call, so changes to the shared settings object apply to the next
            // prompt.
            var setting = SerializeUtils.Get<SpeechSettingModel>();
            // SpeechSynthesizer accepts a rate from -10 to 10 and throws outside it.
            synthesizer.Rate = setting.Speed;
            // An empty voice keeps whatever voice was selected before.
            if (!string.IsNullOrEmpty(setting.Voice))
            {
                // SelectVoice throws when no installed voice has this name.
                synthesizer.SelectVoice(setting.Voice);
            }
            synthesizer.SpeakAsync(text);
        }

        public class SpeechPromptSetting
        {
            public CheckInPrompts CheckIn { get; } = new CheckInPrompts();
            public CheckOutPrompts CheckOut { get; } = new CheckOutPrompts();
            public string Exception { get; set; } = Language.Get("Lang.Speech.Exception");
        }

        public class CheckInPrompts
        {
            public string OrderRequired { get; set; } = Language.Get("Lang.Speech.CheckIn.OrderRequired");
            public string PassRequired { get; set; } = Language.Get("Lang.Speech.CheckIn.PassRequired");
            public string SizeRequired { get; set; } = Language.Get("Lang.Speech.CheckIn.SizeRequired");
            public string SizeRequiredWarn { get; set; } = Language.Get("Lang.Speech.CheckIn.SizeRequiredWarn");
            public string WeightRequired { get; set; } = Language.Get("Lang.Speech.CheckIn.WeightRequired");
        }

        public class CheckOutPrompts
        {
            public string InputSuccess { get; set; } = Language.Get("Lang.Speech.CheckOut.InputSuccess");
            public string OrderProcessed { get; set; } = Language.Get("Lang.Speech.CheckOut.OrderProcessed");
            public string OrderRepeated { get; set; } = Language.Get("Lang.Speech.CheckOut.OrderRepeated");
            public string OrderRequired { get; set; } = Language.Get("Lang.Speech.CheckOut.OrderRequired");
            public string PassRequired { get; set; } = Language.Get("Lang.Speech.CheckOut.PassRequired");
            public string ServiceReject { get; set; } = Language.Get("Lang.Speech.CheckOut.ServiceReject");
        }
    }
}
