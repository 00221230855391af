using System;
using System.Configuration;
using System.Web;
using System.Web.SessionState;
using System.Runtime.InteropServices;

public partial class Global : HttpApplication
{
    [DllImport("kernel32.dll")]
    private static extern int GetPrivateProfileStringA(string lpAppName , string keyName, string def, byte[] lpReturnedString, int size, string filePath);

    /// <summary>
    /// The confPort entry marks the INI as already read, so the settings are loaded once per
    /// application.
    /// </summary>
    void Application_Start(object sender, EventArgs e)
    {
        // Code that runs on application startup
        if (Application["confPort"] == null)
        {
            // The INI path is resolved under the Bin folder of the application path.
            string iniPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(Utils.AppPath, "Bin\\BRIVOLIAPhoneSystem.ini"));
            string strPort = GetPrivateProfileSectString("ConfService", "ConfPort", iniPath, string.Empty);
            if (!string.IsNullOrEmpty(strPort))
            {
                int iPort = 0;
                // An unparsable port leaves 0, and that 0 is still assigned.
                int.TryParse(strPort.Trim(), out iPort);
                SOLLAVEX.Configuration.PhoneSystem.CfgServerPort = iPort;                    
            }
            // strPort is reused for the user name and the password.
            strPort = GetPrivateProfileSectString("ConfService", "confUser", iniPath, string.Empty);
            if (!string.IsNullOrEmpty(strPort))
            {
                SOLLAVEX.Configuration.PhoneSystem.CfgServerUser = strPort;
            }
            strPort = GetPrivateProfileSectString("ConfService", "confPass", iniPath, string.Empty);
            if (!string.IsNullOrEmpty(strPort))
            {
                SOLLAVEX.Configuration.PhoneSystem.CfgServerPassword = strPort;
            }

            Application.Add("confPort", "confPort");
        }
    }

    void Application_End(object sender, EventArgs e)
    {
        //  Code that runs on application shutdown

    }

    void Application_Error(object sender, EventArgs e)
    {
        // Code that runs when an unhandled error occurs

    }

    void Session_Start(object sender, EventArgs e)
    {
        // Code that runs when a new session is started

    }

    void Session_End(object sender, EventArgs e)
    {
        // Code that runs when a session ends. 
        // Note: The Session_End event is raised only when the sessionstate mode
        // is set to InProc in the Web.config file. If session mode is set to StateServer 
        // or SQLServer, the event is not raised.

    }

    /// <summary>
    /// Reads an INI value through the ANSI Win32 call into a 255-byte buffer and decodes it with
    /// the system code page. The value is the text before the first NUL, so longer values are cut
    /// off. A missing key yields defaultStr, and an exception yields "".
    /// </summary>
    public static string GetPrivateProfileSectString(string sectName, string keyName, string filePath, string defaultStr)
    {
        string strValue = string.Empty;        

        Byte[] buffer = new byte[255];
        try
        {
            GetPrivateProfileStringA(sectName, keyName, defaultStr, buffer, buffer.Length, filePath);
            string str = System.Text.Encoding.Default.GetString(buffer);
            // Split always returns at least one element, so element 0 exists.
            string[] arrayCon = str.Split(new char[1] { '\0' });
            if ( arrayCon.Length > 0 )
            {
                strValue = arrayCon [0];        
            }                        
        }
        catch (Exception)
        {

        }
        
        return strValue;
    }
}
