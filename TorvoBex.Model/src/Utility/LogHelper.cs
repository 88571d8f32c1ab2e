/*
 * Formats each warning or error as a timestamped line, sends it to Trace, then appends it to a
 * per-day file under the program directory. File-system and permission errors are swallowed, so
 * they do not reach the caller.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace TorvoBex.Utility
{
    /// <summary>
    /// 日志: 写入程序目录下 Logs\yyyyMMdd.log 与 Trace
    /// </summary>
    public static class LogHelper
    {
        /// <summary>
        /// Serializes file appends from different threads in the process so lines from concurrent
        /// calls do not interleave.
        /// </summary>
        private static readonly object lockObj = new object();

        public static void LogWarn(string message)
        {
            Write("WARN", message);
        }

        public static void LogError(string message)
        {
            Write("ERROR", message);
        }

        private static void Write(string level, string message)
        {
            // Line shape: local time to the second, the level in brackets, then the message.
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}", DateTime.Now, level, message);
            Trace.WriteLine(line);
            // Trace has already received the line, so it is kept even when the file write below
            // fails.
            try
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
                lock (lockObj)
                {
                    // Called on every write; it does nothing when the folder already exists.
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"), line + Environment.NewLine);
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
