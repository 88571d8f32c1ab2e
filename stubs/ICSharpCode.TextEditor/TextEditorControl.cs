// Stand-in for ICSharpCode.TextEditor (TextEditorControl): a RichTextBox that colours the keywords
// of the syntax mode named in SetHighlighting, re-colouring whenever the text changes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor
{
    /// <summary>
    /// Unlike the library's control, which is not a RichTextBox, this one inherits RichTextBox, and
    /// its highlighting colours whole-word keywords only.
    /// </summary>
    public class TextEditorControl : RichTextBox
    {
        private Dictionary<string, Color> keywords;
        private Regex keywordPattern;
        private bool colouring;

        public TextEditorControl()
        {
            Font = new Font(FontFamily.GenericMonospace, 9f);
            AcceptsTab = true;
            WordWrap = false;
        }

        public void SetHighlighting(string name)
        {
            keywords = HighlightingManager.Manager.FindKeywords(name);
            keywordPattern = keywords == null || keywords.Count == 0 ? null
                : new Regex(@"(?<!\w)(?:" + string.Join("|", keywords.Keys.OrderByDescending(k => k.Length).Select(Regex.Escape)) + @")(?!\w)", RegexOptions.IgnoreCase);
            Colourize();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Colourize();
        }

        // Mono's RichTextBox drops colours set before its window exists.
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Colourize();
        }

        private void Colourize()
        {
            if (colouring)
                return;
            colouring = true;
            int start = SelectionStart, length = SelectionLength;
            SelectAll();
            SelectionColor = ForeColor;
            if (keywordPattern != null)
            {
                foreach (Match match in keywordPattern.Matches(Text))
                {
                    Select(match.Index, match.Length);
                    SelectionColor = keywords[match.Value];
                }
            }
            Select(start, length);
            colouring = false;
        }
    }
}
