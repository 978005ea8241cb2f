/*
 * Appends text to daily log files in a "log" folder under the application base directory, creating
 * the folder when it is missing. Every exception is swallowed, so a caller never learns that a
 * write failed. The first overload writes the short time, a tab and the content. The second writes
 * the given lines to a file whose name starts with fileName. Both end each entry with a dashed
 * separator line.
 */
using System;
using System.IO;
using System.Text;

namespace WifiC4Config.Common
{
    /// <summary>
    /// 应用程序日志类
    /// </summary>
    public class AppLog
    {
        /// <summary>
        /// 写入日志内容
        /// </summary>
        /// <param name="content"></param>
        public static void Write(string content)
        {
            try
            {
                string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
                string logFile = Path.Combine(baseDirectory, "log"); 
                if (!Directory.Exists(logFile))
                {
                    Directory.CreateDirectory(logFile);
                }
                // The file name comes from today's date in yyyyMMdd form, and append is true, so
                // every call reopens the day's file and adds to its end.
                StreamWriter sr = new StreamWriter(Path.Combine(logFile, DateTime.Now.ToString("yyyyMMdd") + ".log"), true, Encoding.UTF8);
                sr.WriteLine(DateTime.Now.ToShortTimeString()+"\t"+content);
                sr.WriteLine("------------------------------------------------------------------------------");
                sr.Close();
            }
            catch
            {
                
            }
        }
        /// <summary>
        /// fileName goes directly before the date digits, giving names such as commYYYYMMDD.log.
        /// </summary>
        public static void Write(string fileName, string[] lines)
        {
            try
            {
                string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
                string logFile = Path.Combine(baseDirectory, "log");
                if (!Directory.Exists(logFile))
                {
                    Directory.CreateDirectory(logFile);
                }
                StreamWriter sr = new StreamWriter(Path.Combine(logFile, fileName + DateTime.Now.ToString("yyyyMMdd") + ".log"), true, Encoding.UTF8);
                foreach (string line in lines)
                {
                    sr.WriteLine(line);
                }
                sr.WriteLine("------------------------------------------------------------------------------");
                sr.Close();
            }
            catch
            {
                
            }
        }
    }
}
