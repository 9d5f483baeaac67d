/*
 * Lets the user choose a speech voice and rate, hear a sample and keep the choice. The settings
 * object comes from SerializeUtils.Get<SpeechSettingModel>() and is edited through
 * SpeechSettingModel. Save hands persistence to SerializeUtils.Save<SpeechSettingModel>(), which
 * is given no instance. Listen applies the chosen rate and voice to the shared static synthesizer
 * and speaks TestListenText.
 */
using Core.Proxy;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Primary.Models.Settings;
using Primary.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Speech.Synthesis;

namespace Primary.ViewModels.SystemSetting
{
    public class TextToSpeechViewModel : NotificationObject
    {
        private SpeechSettingModel _speechSettingModel;
        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand ListenCommand { get; private set; }

        // One synthesizer serves every opening of the screen, so undisposed ones do not pile up.
        static SpeechSynthesizer synthesizer = new SpeechSynthesizer();

        public TextToSpeechViewModel()
        {
            SaveCommand = new DelegateCommand(Save);
            ListenCommand = new DelegateCommand(Listen);
            SpeechSettingModel = SerializeUtils.Get<SpeechSettingModel>();
            TestListenText = Language.Get("Lang.SpeechTestContent");
        }

        public string[] VoiceList
        {
            get
            {
                // Only voices for the installed UI culture are considered, and disabled ones are
                // dropped. The list is rebuilt on every get.
                ReadOnlyCollection<InstalledVoice> installedVoice = synthesizer.GetInstalledVoices(System.Globalization.CultureInfo.InstalledUICulture);
                List<string> voices = new List<string>();
                foreach (InstalledVoice voice in installedVoice)
                {
                    if (voice.Enabled)
                    {
                        voices.Add(voice.VoiceInfo.Name);
                    }
                }
                return voices.ToArray();
            }
        }

        public SpeechSettingModel SpeechSettingModel
        {
            get => _speechSettingModel;
            set
            {
                _speechSettingModel = value;
                RaisePropertyChanged("SpeechSettingModel");
            }
        }

        private string _testListenText;
        public string TestListenText
        {
            get => _testListenText;
            set
            {
                _testListenText = value;
                RaisePropertyChanged("TestListenText");
            }
        }

        public void Save()
        {
            try
            {
                SerializeUtils.Save<SpeechSettingModel>();
                Toast.Show(Language.Get("Lang.SaveSuccess"));
            }
            catch (Exception e)
            {
                System.Windows.MessageBox.Show(e.Message);
            }
        }

        public void Listen()
        {
            try
            {
                // SpeechSynthesizer.Rate accepts -10 to 10. A Speed outside that range throws, and
                // the catch below reports it.
                synthesizer.Rate = SpeechSettingModel.Speed;
                synthesizer.Volume = 100;
                // SelectVoice throws when the saved name is empty or no installed, enabled voice
                // has that name. The error is shown in a message box.
                synthesizer.SelectVoice(SpeechSettingModel.Voice);
                // Speak is synchronous, so the calling thread waits until the sample finishes.
                synthesizer.Speak(TestListenText);
            }
            catch(Exception e)
            {
                System.Windows.MessageBox.Show(e.Message);
            }
        }
    }
}
