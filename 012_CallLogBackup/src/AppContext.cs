/*
 * Reads settings from the application's appSettings section through static accessors, and the two
 * logging flags fall back to a fixed default when their key is absent.
 */
using System;
using System.Configuration;

namespace CallLogBackup
{
public class AppContext
{
	public AppContext() {}

	public static String GetConnectionStr()
	{
		// Joins the five values with single spaces in this order, and a missing key adds an empty
		// string.
		String sConnectionString = ConfigurationManager.AppSettings["Server"] + " " +
					ConfigurationManager.AppSettings["Port"] + " " +
					ConfigurationManager.AppSettings["User Id"] + " " +
					ConfigurationManager.AppSettings["Password"] + " " +
                    ConfigurationManager.AppSettings["Database"];
		return sConnectionString;
	}

	public static String GetLogPath()
	{
		return ConfigurationManager.AppSettings["LogPath"];
	}

	public static String GetLogName()
	{
		return ConfigurationManager.AppSettings["LogName"];
	}

	public static Boolean GetErrorLogging()
	{
		try
		{
			// A missing key makes ToLower throw, so error logging defaults to on. Any other text
			// than "true", in any case, turns it off.
			return ConfigurationManager.AppSettings["ErrorLogging"].ToLower().Equals("true");
		}
		catch(Exception)
		{
			return true;
		}
	}

	public static Boolean GetSQLLogging()
	{
		try
		{
			return ConfigurationManager.AppSettings["SQLLogging"].ToLower().Equals("true");
		}
		catch(Exception)
		{
			return false;
		}
	}
}
}
