// Stand-in for ICSharpCode.TextEditor.Document: the syntax-mode index (SyntaxModes.xml), the mode
// file providers and the highlighting manager that reads a mode's keywords (plain .xshd form).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ICSharpCode.TextEditor.Document
{
    public class SyntaxMode
    {
        public SyntaxMode(string fileName, string name, string[] extensions)
        {
            FileName = fileName;
            Name = name;
            Extensions = extensions;
        }

        public string FileName { get; set; }

        public string Name { get; set; }

        public string[] Extensions { get; set; }

        public static List<SyntaxMode> GetSyntaxModes(Stream xmlSyntaxModeStream)
        {
            return XDocument.Load(xmlSyntaxModeStream).Root.Elements("Mode")
                .Select(m => new SyntaxMode((string)m.Attribute("file"), (string)m.Attribute("name"),
                    ((string)m.Attribute("extensions") ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)))
                .ToList();
        }
    }

    public interface ISyntaxModeFileProvider
    {
        ICollection<SyntaxMode> SyntaxModes { get; }

        XmlTextReader GetSyntaxModeFile(SyntaxMode syntaxMode);

        void UpdateSyntaxModeList();
    }

    public class HighlightingManager
    {
        private readonly List<ISyntaxModeFileProvider> providers = new List<ISyntaxModeFileProvider>();

        public static HighlightingManager Manager { get; } = new HighlightingManager();

        public void AddSyntaxModeFileProvider(ISyntaxModeFileProvider syntaxModeFileProvider)
        {
            providers.Add(syntaxModeFileProvider);
        }

        internal Dictionary<string, Color> FindKeywords(string name)
        {
            foreach (var provider in providers)
            {
                var mode = provider.SyntaxModes.FirstOrDefault(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase));
                if (mode == null)
                    continue;
                var keywords = new Dictionary<string, Color>(StringComparer.OrdinalIgnoreCase);
                using (var reader = provider.GetSyntaxModeFile(mode))
                {
                    // Only KeyWords groups and their colour are read. The library also applies
                    // their bold and italic attributes, and spans such as comments and strings,
                    // which this stub leaves uncoloured.
                    foreach (var group in XDocument.Load(reader).Descendants("KeyWords"))
                    {
                        var color = ColorTranslator.FromHtml((string)group.Attribute("color") ?? "Black");
                        foreach (var key in group.Elements("Key"))
                            keywords[(string)key.Attribute("word")] = color;
                    }
                }
                return keywords;
            }
            return null;
        }
    }
}
