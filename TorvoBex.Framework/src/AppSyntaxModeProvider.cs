/*
 * Supplies syntax highlighting definitions, stored as embedded resources of this assembly, to the
 * editor's highlighting manager. The constructor reads an index resource once to build the list of
 * modes. When a mode is needed, its definition is read from the resource whose name joins the
 * namespace prefix with that mode's file name.
 */
using System.Collections.Generic;
using System.Reflection;
using ICSharpCode.TextEditor.Document;
using System.IO;
using System.Xml;

namespace TorvoBex.Framework
{
    public class AppSyntaxModeProvider : ISyntaxModeFileProvider
    {
        List<SyntaxMode> syntaxModes;
        public ICollection<SyntaxMode> SyntaxModes
        {
            get
            {
                return syntaxModes;
            }
        }

        public AppSyntaxModeProvider()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            Stream syntaxModeStream = assembly.GetManifestResourceStream("TorvoBex.Framework.Resources.SyntaxModes.xml");
            // Without the index resource the list stays empty, so this provider offers no modes.
            if (syntaxModeStream != null)
            {
                this.syntaxModes = SyntaxMode.GetSyntaxModes(syntaxModeStream);
            }
            else
            {
                this.syntaxModes = new List<SyntaxMode>();
            }
        }

        public XmlTextReader GetSyntaxModeFile(SyntaxMode syntaxMode)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            Stream syntaxModeStream = assembly.GetManifestResourceStream("TorvoBex.Framework.Resources." + syntaxMode.FileName);
            return new XmlTextReader(syntaxModeStream);
        }

        public void UpdateSyntaxModeList()
        {
            // resources don't change during runtime
        }
    }
}
