/*
 * A text editor control that adds the embedded-resource highlighting provider to the shared
 * highlighting manager and lets callers choose a highlighting scheme by name through a property.
 */
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;

namespace TorvoBex.Framework
{
    public class SyntaxTextEditor : TextEditorControl
    {
        /// <summary>
        /// Static, so once the first instance has added the provider to the process-wide manager,
        /// later instances skip adding it again.
        /// </summary>
        private static bool _highlightingProviderLoaded;
        private string _Highlighting = "";

        public SyntaxTextEditor()
        {
            // static call to load custom highlighting
            if (!_highlightingProviderLoaded)
            {
                HighlightingManager.Manager.AddSyntaxModeFileProvider(new AppSyntaxModeProvider());
                _highlightingProviderLoaded = true;
            }
        }

        public string Highlighting
        {
            get
            {
                return _Highlighting;
            }
            set
            {
                _Highlighting = value;
                SetHighlighting(value);
            }
        }
    }
}
