/*
 * Both public methods build one prefixed line and pass it to WriteLine. WriteLine stamps it with
 * local time to the second and appends it to eBuzz.log in the application base directory, creating
 * the file if it is absent.
 */
using System;
using System.IO;

namespace eBuzzCommon
{
    /// <summary>
    /// Appends one timestamped line per call to eBuzz.log beside the running program.
    /// </summary>
    public static class LogWriter
    {
        private static readonly object logLock = new object();

        public static void WriteErrorLog(string fileName, string className, string methodName, string text)
        {
            WriteLine("ERROR " + fileName + " " + className + "." + methodName + ": " + text);
        }

        public static void WriteInfoLog(string category, string text)
        {
            WriteLine("INFO " + category + ": " + text);
        }

        private static void WriteLine(string text)
        {
            // The shared lock keeps threads of this process from writing to the file at the same
            // moment.
            lock (logLock)
            {
                File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "eBuzz.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine);
            }
        }
    }
}
