/*
 * Appends timestamped, space-separated log lines to a named .log file under the application's
 * App_Data folder.
 */
using System;
using System.IO;
using System.Web;

namespace FT
{
    public static class LogWriter
    {
        public static void WriteLog(string strPage, string strMethod, string strMessage, string strLogName)
        {
            string strFolder = Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data");
            // Ensures App_Data exists so the append does not fail; no effect when it already
            // exists.
            Directory.CreateDirectory(strFolder);
            File.AppendAllText(Path.Combine(strFolder, strLogName + ".log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strPage + " " + strMethod + " " + strMessage + Environment.NewLine);
        }
    }
}
