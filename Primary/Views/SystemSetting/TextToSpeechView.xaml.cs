/*
 * Binds a new TextToSpeechViewModel; MainWindow builds a new view on each click, so every visit
 * starts with a new view model.
 */
using System.Windows.Controls;
using Primary.ViewModels.SystemSetting;

namespace Primary.Views.SystemSetting
{
    /// <summary>
    /// 语音播报设置
    /// </summary>
    public partial class TextToSpeechView : UserControl
    {
        public TextToSpeechView()
        {
            InitializeComponent();
            this.DataContext = new TextToSpeechViewModel();
        }
    }
}
