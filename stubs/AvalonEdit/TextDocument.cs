// Stand-in for AvalonEdit's TextDocument (ICSharpCode.AvalonEdit), which no package registry
// reachable here serves: only the member this program calls. Views bind a TextBox to Text.
namespace ICSharpCode.AvalonEdit.Document
{
    /// <summary>
    /// The text of an editor document.
    /// </summary>
    public class TextDocument
    {
        public string Text { get; set; } = string.Empty;
    }
}
