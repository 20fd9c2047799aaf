using System;
using System.IO;

namespace FarEastMod.Debugging
{
    /// <summary>
    /// The logging system
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// The log file (CoHFEW.exe.log)
        /// </summary>
        public const string LogFile = "CoHFEW.exe.log";

        /// <summary>
        /// Clears the log file
        /// </summary>
        public static void Clear()
        {
            // The path is relative, so the file is created in the current working directory.
            File.WriteAllText(LogFile, string.Empty);
        }
        /// <summary>
        /// Represents general information
        /// </summary>
        /// <param name="information">The informaion to display</param>
        public static void Info(object information)
        {
            // Calls ToString on the object, so a null argument throws.
            File.AppendAllText(LogFile, "[Info]\t\t" + information.ToString() + Environment.NewLine);
        }
        /// <summary>
        /// Represents a warning that's non-critical
        /// </summary>
        /// <param name="warning"></param>
        public static void Warning(object warning)
        {
            File.AppendAllText(LogFile, "[Warning]\t" + warning.ToString() + Environment.NewLine);
        }
        /// <summary>
        /// Represents a critical issue that will cause issues within the program
        /// </summary>
        /// <param name="exception">The exception</param>
        public static void Fatal(string exception)
        {
            // Opens and closes the file on every call, so nothing is lost if the process dies
            // between calls.
            File.AppendAllText(LogFile, "[Fatal]\t\t" + exception + Environment.NewLine);
        }
        /// <summary>
        /// Represents a critical issue that will cause issues within the program
        /// </summary>
        /// <param name="exception">The exception</param>
        public static void Fatal(Exception exception)
        {
            File.AppendAllText(LogFile, "[Fatal]\t\t" + exception.ToString() + Environment.NewLine);
        }
    }
}
