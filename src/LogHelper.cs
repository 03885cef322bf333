using System;
using System.IO;

namespace Common.Log
{
    public enum ErrLevel
    {
        DEBUG,
    }

    public class MsgInfo
    {
        public string Caption { get; set; }

        public string Content { get; set; }

        public ErrLevel ErrLevel { get; set; }
    }

    public class LogHelper
    {
        private static readonly object WriteLock = new object();

        /// <summary>
        /// Appends one line for the message (time, level, caption, content) to the log file of the
        /// day, in the Log folder under the program's base directory.
        /// </summary>
        public static void WriteLog(MsgInfo msg)
        {
            DateTime now = DateTime.Now;
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            lock (WriteLock)
            {
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, $"{now:yyyy-MM-dd}.log"),
                    $"{now:yyyy-MM-dd HH:mm:ss.fff} [{msg.ErrLevel}] {msg.Caption} {msg.Content}{Environment.NewLine}");
            }
        }
    }
}
