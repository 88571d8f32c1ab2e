// Stand-in for FastReport .NET (report engine and designer; not served by any registry): a plain
// report that keeps the data and parameters registered on it, saves and loads its own XML text
// form, "designs" in a small text editor, and shows or prints a plain rendering of its contents.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using FastReport.Utils;

namespace FastReport
{
    public enum Language
    {
        CSharp,
        Vb
    }

    [Flags]
    public enum PreviewButtons
    {
        Save = 1,
        Email = 2,
        Edit = 4
    }

    public class Report
    {
        private const string DefaultScript = "using System;\r\nusing System.Collections.Generic;\r\nusing System.Data;\r\n\r\nnamespace FastReport\r\n{\r\n    public class ReportScript\r\n    {\r\n    }\r\n}\r\n";
        private readonly Dictionary<string, object> dataSources = new Dictionary<string, object>();
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public Report()
        {
            Clear();
        }

        public string Name { get; private set; }

        public string FileName { get; set; }

        public Language ScriptLanguage { get; set; }

        public string ScriptText { get; set; }

        public string[] ReferencedAssemblies { get; set; }

        // Free text body of the report; "[name]" in it prints the value of the parameter "name".
        public string Template { get; set; }

        public bool IsRunning { get; private set; }

        public string ReportResourceString
        {
            get { return ToXml(); }
        }

        public void SetName(string name)
        {
            Name = name;
        }

        public void RegisterData(IEnumerable data, string name)
        {
            dataSources[name] = data;
        }

        public void RegisterData(DataTable data, string name)
        {
            dataSources[name] = data;
        }

        public object GetDataSource(string name)
        {
            object data;
            return dataSources.TryGetValue(name, out data) ? data : null;
        }

        public void SetParameterValue(string complexName, object value)
        {
            parameters[complexName] = value;
        }

        public object GetParameterValue(string complexName)
        {
            object value;
            return parameters.TryGetValue(complexName, out value) ? value : null;
        }

        /// <summary>
        /// Reads back only the fields that ToXml writes, so the pages, bands and objects of a
        /// library report file are not loaded, and every other field keeps its Clear default.
        /// </summary>
        public void Load(string fileName)
        {
            LoadFromString(File.ReadAllText(fileName, Encoding.UTF8));
            FileName = fileName;
        }

        public void LoadFromString(string s)
        {
            Clear();
            ReadXml(s);
        }

        public void Save(string fileName)
        {
            File.WriteAllText(fileName, ToXml(), Encoding.UTF8);
            FileName = fileName;
        }

        /// <summary>
        /// This stub opens a small text editor instead of the report designer. A non-modal call
        /// always returns false, and a modal one returns whether the dialog closed with OK. The
        /// library's Design instead returns whether the report was modified.
        /// </summary>
        public bool Design(bool modal)
        {
            var form = new DesignForm(this);
            if (!modal)
            {
                form.Show();
                return false;
            }
            using (form)
            {
                return form.ShowDialog() == DialogResult.OK;
            }
        }

        /// <summary>
        /// Shows the plain text of Render without compiling the script or preparing pages, both of
        /// which the library's Show does first.
        /// </summary>
        public void Show()
        {
            bool running = IsRunning;
            IsRunning = true;
            try
            {
                using (var form = new PreviewForm(this))
                {
                    form.ShowDialog();
                }
            }
            finally
            {
                IsRunning = running;
            }
        }

        /// <summary>
        /// Unlike the library, which prepares the report and prints its pages, this stub prints the
        /// lines of Render in a monospace font. With no installed printer it prints nothing, but it
        /// still raises the printed notification.
        /// </summary>
        public void Print()
        {
            bool running = IsRunning;
            IsRunning = true;
            try
            {
                string[] lines = Render().Split('\n');
                if (HasPrinter())
                {
                    using (var document = new PrintDocument())
                    using (var font = new Font(FontFamily.GenericMonospace, 9f))
                    {
                        int next = 0;
                        document.DocumentName = Name;
                        document.PrintPage += (s, e) =>
                        {
                            float y = e.MarginBounds.Top, height = font.GetHeight(e.Graphics);
                            while (next < lines.Length && y + height <= e.MarginBounds.Bottom)
                            {
                                e.Graphics.DrawString(lines[next++].TrimEnd('\r'), font, Brushes.Black, e.MarginBounds.Left, y);
                                y += height;
                            }
                            e.HasMorePages = next < lines.Length;
                        };
                        document.Print();
                    }
                }
            }
            finally
            {
                IsRunning = running;
            }
            Config.ReportSettings.OnReportPrinted(this);
        }

        public string Render()
        {
            var text = new StringBuilder();
            text.AppendLine(Name);
            if (!string.IsNullOrEmpty(Template))
                text.AppendLine(Regex.Replace(Template, @"\[([^\[\]]+)\]", m => parameters.ContainsKey(m.Groups[1].Value) ? Format(parameters[m.Groups[1].Value]) : m.Value));
            text.AppendLine("参数：");
            foreach (var parameter in parameters)
                text.AppendLine("  " + parameter.Key + " = " + Format(parameter.Value));
            foreach (var source in dataSources)
            {
                var rows = new List<string>();
                var table = source.Value as DataTable;
                if (table != null)
                {
                    foreach (DataRow row in table.Rows)
                        rows.Add(string.Join(", ", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName + "=" + Format(row[c]))));
                }
                else if (source.Value != null)
                {
                    foreach (var item in (IEnumerable)source.Value)
                        rows.Add(FormatItem(item));
                }
                text.AppendLine("数据源 " + source.Key + "（" + rows.Count + " 行）：");
                foreach (var row in rows)
                    text.AppendLine("  " + row);
            }
            return text.ToString();
        }

        internal void ReadXml(string s)
        {
            var root = XDocument.Parse(s).Root;
            Name = (string)root.Attribute("Name") ?? "";
            ScriptLanguage = (Language)Enum.Parse(typeof(Language), (string)root.Attribute("ScriptLanguage") ?? "CSharp");
            ScriptText = (string)root.Element("ScriptText") ?? "";
            var assemblies = root.Element("ReferencedAssemblies");
            if (assemblies != null)
                ReferencedAssemblies = assemblies.Elements("Assembly").Select(a => a.Value).ToArray();
            Template = (string)root.Element("Template") ?? "";
        }

        internal string ToXml()
        {
            var root = new XElement("Report",
                new XAttribute("Name", Name ?? ""),
                new XAttribute("ScriptLanguage", ScriptLanguage),
                new XElement("ReferencedAssemblies", (ReferencedAssemblies ?? new string[0]).Select(a => new XElement("Assembly", a))),
                new XElement("ScriptText", ScriptText ?? ""),
                new XElement("Template", Template ?? ""));
            var text = new StringWriter();
            // \r is written as an entity so that "\r\n" in the script survives a save and load.
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true, NewLineHandling = NewLineHandling.Entitize }))
            {
                root.WriteTo(writer);
            }
            return text.ToString();
        }

        private void Clear()
        {
            Name = "";
            ScriptLanguage = Language.CSharp;
            ScriptText = DefaultScript;
            ReferencedAssemblies = new[] { "System.dll", "System.Drawing.dll", "System.Windows.Forms.dll", "System.Data.dll", "System.Xml.dll" };
            Template = "";
            dataSources.Clear();
            parameters.Clear();
        }

        private static string FormatItem(object item)
        {
            if (item == null || item is string || item.GetType().IsPrimitive || item is decimal || item is DateTime)
                return Format(item);
            return string.Join(", ", item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .Select(p => p.Name + "=" + Format(p.GetValue(item, null))));
        }

        private static string Format(object value)
        {
            return value == null || value == DBNull.Value ? "" : Convert.ToString(value);
        }

        private static bool HasPrinter()
        {
            try
            {
                return PrinterSettings.InstalledPrinters.Count > 0;
            }
            catch
            {
                return false;
            }
        }
    }
}
