// Stand-in for FastReport.Utils (global settings, locale and the script functions registry).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace FastReport.Utils
{
    public static class Config
    {
        public static ReportSettings ReportSettings { get; } = new ReportSettings();

        public static PreviewSettings PreviewSettings { get; } = new PreviewSettings();
    }

    public class ReportSettings
    {
        public event EventHandler ReportPrinted;

        internal void OnReportPrinted(object sender)
        {
            ReportPrinted?.Invoke(sender, EventArgs.Empty);
        }
    }

    public class PreviewSettings
    {
        public PreviewButtons Buttons { get; set; } = PreviewButtons.Save | PreviewButtons.Email | PreviewButtons.Edit;
    }

    public static class Res
    {
        /// <summary>
        /// This stub ignores fileName, whereas FastReport's Res.LoadLocale reads the locale file it
        /// names.
        /// </summary>
        public static void LoadLocale(string fileName)
        {
            // The stand-in's designer and preview are written in Chinese already: there is no locale to load.
        }
    }

    public static class RegisteredObjects
    {
        // category name -> display text
        public static Dictionary<string, string> FunctionCategories { get; } = new Dictionary<string, string>();

        // function -> category name
        public static Dictionary<MethodInfo, string> Functions { get; } = new Dictionary<MethodInfo, string>();

        public static void AddFunctionCategory(string category, string text)
        {
            FunctionCategories[category] = text;
        }

        public static void AddFunction(MethodInfo function, string category)
        {
            if (!FunctionCategories.ContainsKey(category))
                throw new ArgumentException("函数分类未注册：" + category, "category");
            Functions[function] = category;
        }
    }
}
