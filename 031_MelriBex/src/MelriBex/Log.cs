using System;
using System.Diagnostics;

using LoggerNet;

namespace MelriBex
{
  /// <summary>
  /// Wraps LoggerNet so logging never throws; when LoggerNet fails the message goes to the Windows
  /// event log instead, and a failure there is dropped too.
  /// </summary>
  public static class Log
  {
    public static string AppName = "brivolia DB Updater";
    /// <summary>
    /// Logs a critical message
    /// </summary>
    /// <param name="mess"></param>
    public static void Critical(string mess)
    {
      try
      {
        // This runs before InitLoggerNet has been called when the DB server fails to start, so the
        // fallback path must stay usable.
        LoggerNet.Log.Critical(mess);
      }
      catch
      {
        try
        {
          // Every fallback entry is written as a Warning whatever the severity of the call, under
          // the AppName source.
          EventLog.WriteEntry(AppName, mess, EventLogEntryType.Warning);
        }
        catch { }
      }
    }

    /// <summary>
    /// Logs a debug message
    /// </summary>
    /// <param name="mess"></param>
    public static void Debug(string mess)
    {
      try
      {
        LoggerNet.Log.Debug(mess);
      }
      catch
      {
        try
        {
          EventLog.WriteEntry(AppName, mess, EventLogEntryType.Warning);
        }
        catch { }
      }
    }

    /// <summary>
    /// Logs an error message
    /// </summary>
    /// <param name="mess"></param>
    public static void Error(string mess)
    {
      try
      {
        LoggerNet.Log.Error(mess);
      }
      catch
      {
        try
        {
          EventLog.WriteEntry(AppName, mess, EventLogEntryType.Warning);
        }
        catch { }
      }
    }

    /// <summary>
    /// Logs an exception
    /// </summary>
    /// <param name="ex"></param>
    public static void Exception(Exception ex)
    {
      try
      {
        LoggerNet.Log.Exception(ex);
      }
      catch
      {
        try
        {
          // Only the exception message reaches the event log; the stack trace is lost on this
          // path.
          EventLog.WriteEntry(AppName, ex.Message, EventLogEntryType.Warning);
        }
        catch { }
      }
    }

    /// <summary>
    /// Logs an informational message
    /// </summary>
    /// <param name="mess"></param>
    /// <param name="varArgs"></param>
    public static void Info(string mess, params Object[] varArgs)
    {
      try
      {
        LoggerNet.Log.Info(mess, varArgs);
      }
      catch
      {
        try
        {
          // The fallback writes the raw format string; varArgs are not substituted.
          EventLog.WriteEntry(AppName, mess, EventLogEntryType.Warning);
        }
        catch { }
      }
    }

    /// <summary>
    /// Logs a trace message
    /// </summary>
    /// <param name="mess"></param>
    public static void Trace(string mess)
    {
      try
      {
        LoggerNet.Log.Trace(mess);
      }
      catch
      {
        try
        {
          EventLog.WriteEntry(AppName, mess, EventLogEntryType.Warning);
        }
        catch { }
      }
    }
  }
}
