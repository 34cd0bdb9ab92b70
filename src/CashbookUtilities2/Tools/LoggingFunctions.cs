/*
 * Appends time-stamped messages to a daily log file in the user's data folder. It writes
 * abnormal-end text to a separate file named with the date and time to the second. Each write
 * opens the file in append mode and closes it again.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace CashbookUtilities2.Tools;

public static class LoggingFunctions
{
    private static string GetLogFileName(string fileName) => Path.Combine(DataFolderHelperFunctions.CommonDataPath, fileName);
    private static string GetLogFileName() => GetLogFileName($"Log_{DateTime.Today:yyyyMMdd}.txt");

    /// <summary>
    /// Two abnormal-end logs written within the same second append to the same file.
    /// </summary>
    private static string GetFailLogFileName() => GetLogFileName($"Fail_Log_{DateTime.Now:yyyyMMdd_HHmmss}.txt");

    public static void WriteLog(this string message)
    {
        // Empty messages are not logged.
        if (message.Length == 0) return;
        // Each line is a date and time stamp, then " : ", then the message.
        string logMessage = $"{DateTime.Now:yyyy-MM-dd_HH:mm:ss} : {message}";
        WriteApplicationLog(logMessage);
    }

    private static void WriteApplicationLog(string message)
    {
        string logPathFileName = GetLogFileName();
        using StreamWriter streamWriter = new StreamWriter(logPathFileName, true);
        try
        {
            streamWriter.WriteLine(message);
        }
        finally
        {
            streamWriter.Flush();
            streamWriter.Close();
        }
    }

    public static void OpenLogFile()
    {
        GetLogFileName().OpenWithShell();
    }

    public static void WriteAbnormalEndLog(string text)
    {
        string failLogFileName = GetFailLogFileName();
        using StreamWriter streamWriter = new StreamWriter(failLogFileName, true);
        try
        {
            streamWriter.WriteLine(text);
        }
        finally
        {
            streamWriter.Flush();
            streamWriter.Close();
        }
    }
}
