// Stand-in for AvalonEdit's TextDocument (ICSharpCode.AvalonEdit), which no package registry
// reachable here serves: only the member this program calls. Views bind a TextBox to Text.
using System.ComponentModel;

namespace ICSharpCode.AvalonEdit.Document
{
    /// <summary>
    /// The text of an editor document; tells its views when the text changes.
    /// </summary>
    public class TextDocument : INotifyPropertyChanged
    {
        private string text = string.Empty;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Text"));
            }
        }
    }
}
