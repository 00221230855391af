using System;
using System.Collections.Generic;
using System.Text;
using System.Security;
using System.IO;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;
using System.Xml;

using Microsoft.Win32;
using System.Runtime.InteropServices;
using Npgsql;


namespace MelriBex
{
  static class Program
  {
    #region Private Members
    static string _appPath = string.Empty;
    static string _appDataPath = string.Empty;
    static string _tenantName = string.Empty;
    /// <summary>
    /// Upper bound for the database service to reach Running: six minutes.
    /// </summary>
    static TimeSpan sWaitTimeout = new TimeSpan(0, 6, 0);
    #endregion //Private Members

    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static int Main(string[] args)
    {
      // The tenant name is taken only when "/TenantName" is the first argument and a value follows
      // it; otherwise the single-tenant registry key is used.
      if (args.Length > 1 && args[0].Equals("/TenantName"))
      {
        //tenant name
        _tenantName = args[1];
        // This must run before AppPath is read, because AppPath opens the registry key this sets.
        SetRegPath(true);
      }
      else
      {
        SetRegPath(false);
      }

      //start BRIVOLIA database server
      bool bDBSrvStarted = StartDBSrv();

      //init the LoggerNet
      InitLoggerNet();

      //start the dbupdate
      if (bDBSrvStarted)
      {
        // Returns 1 on success and -1 on failure, passed straight through as the process exit
        // code.
        return ExecuteDBScripts();
      }
      else
      {
        Log.Error("DB server could not be started. Abandon DB update");
        return -1;
      }
    }

    /// <summary>
    /// Executes the scripts and updates the database accordingly
    /// </summary>
    static int ExecuteDBScripts()
    {
      try
      {
        // AppDataPath depends on _tenantName, so the script location differs per tenant.
        string sSQLFile = Path.Combine(AppDataPath, "Data\\DBUpdate\\sqlScript.xml");
        if (!File.Exists(sSQLFile))
        {
          Log.Info($"The sql file could not found: {sSQLFile}");
          return -1;
        }

        Log.Info($"Start DB script");
        XmlDocument xmlDocument = new XmlDocument();
        // With no resolver, external entities and DTDs referenced by the script file are not
        // fetched.
        xmlDocument.XmlResolver = null;
        Log.Info($"Opening script file");
        //load the updates script
        xmlDocument.Load(sSQLFile);

        Log.Info($"Script file opened successfully");



        //update web.config file
        Log.Info($"Check and update web.config");
        // web.config is patched before the database work, so it is updated even if the database
        // connection later fails; its own errors are logged and swallowed.
        UpdateWebConfig(xmlDocument);


        //open a connection to the database
        using (NpgsqlConnection dBConn = new NpgsqlConnection(GetConnStr()))
        {
          // Throws after five failed attempts; the outer catch turns that into -1.
          OpenDB(dBConn);
          Log.Info($"Connection opened");

          Log.Info($"Start DB Updating");

          //first thing to do is to delete and create again the types because there can be incompatibilities with the functions
          UpdateTypes(xmlDocument, dBConn);

          // Functions run after types because a type drop with CASCADE can remove functions that
          // depend on it, and those are recreated here.
          UpdateFunctions(xmlDocument, dBConn);

          // Runs last, after the types and functions it may depend on exist.
          ExecuteOtherScripts(xmlDocument, dBConn);

          Log.Info($"Finished DB updating");
        }
      }
      catch (Exception ex)
      {
        Log.Error("An error appeared while trying to update the database");
        Log.Exception(ex);

        //indicates that the DB has not been updated and the service must investigate as per the log message
        return -1;
      }

      //DB successfully updated. The service can continue
      return 1;
    }

    /// <summary>
    /// Opens the connection with retries
    /// </summary>
    /// <param name="dBConn"></param>
    static void OpenDB(NpgsqlConnection dBConn)
    {
      // Holds the last failure; null means the connection opened.
      Exception m_connectionException = null;
      int m_nbrRetry = 0;
      do
      {
        try
        {
          //try to connect to database
          dBConn.Open();
          m_connectionException = null;
        }
        catch (Exception ex)
        {
          m_connectionException = ex;

          //try to close the connection
          try { dBConn.Close(); }
          catch { }

          //sleep for a while
          Thread.Sleep(10 * 1000); //10 seconds

          m_nbrRetry++;
        }

      } while (m_connectionException != null && m_nbrRetry != 5);


      //rethrow the exception
      if (m_connectionException != null)
      {
        throw m_connectionException;
      }
    }

    /// <summary>
    /// Executes the scripts for update
    /// </summary>
    static void UpdateFunctions(XmlDocument xmlDoc, NpgsqlConnection dBConn)
    {
      //execute the updates
      XmlNodeList updateScriptNodes = xmlDoc.SelectNodes("sql_script/sql_fcts/function");
      // Each function is handled on its own; a failure is logged and the loop goes on, so the
      // method never reports partial failure to its caller.
      foreach (XmlNode updateNode in updateScriptNodes)
      {
        try
        {
          // Nodes without a name attribute are skipped silently, because there is nothing to drop.
          if (updateNode.Attributes["name"] != null)
          {
            Log.Info($"Updating DB function: {updateNode.InnerText}");

            //delete the function
            ExecuteCommand($"DROP FUNCTION IF EXISTS {updateNode.Attributes["name"].Value};", dBConn);

            //recreate the function
            ExecuteCommand(updateNode.InnerText.Trim(), dBConn);
            Log.Info($"Update succeeded for function: {updateNode.InnerText}");
          }
        }
        catch (Exception ex)
        {
          Log.Error($"An error appeared while trying to update the following entity: {updateNode.InnerText}");
          Log.Exception(ex);

          //continue implementing the subsequent updates 
        }
      }
    }

    /// <summary>
    /// Executes the other scripts
    /// </summary>
    /// <param name="xmlDoc"></param>
    /// <param name="dBConn"></param>
    static void ExecuteOtherScripts(XmlDocument xmlDoc, NpgsqlConnection dBConn)
    {
      //execute the updates
      XmlNodeList updateScriptNodes = xmlDoc.SelectNodes("sql_script/sql_scripts/sql_script");
      foreach (XmlNode updateNode in updateScriptNodes)
      {
        try
        {
          Log.Info($"Executing script: {updateNode.InnerText}");
          // The node text is executed as written. Scripts that are not idempotent fail on reruns,
          // which is why these errors are logged and treated as expected.
          ExecuteCommand(updateNode.InnerText.Trim(), dBConn);
          Log.Info($"Script executed successfully");
        }
        catch (Exception ex)
        {
          Log.Error($"An error appeared while executing the following script: {updateNode.InnerText}");
          Log.Error("Some of These errors should be ignored because the database already contains the specified columns, types etc");
          Log.Exception(ex);

          //continue implementing the subsequent updates 
        }
      }
    }

    /// <summary>
    /// Updates the types
    /// </summary>
    /// <param name="xmlDoc"></param>
    /// <param name="dBConn"></param>
    static void UpdateTypes(XmlDocument xmlDoc, NpgsqlConnection dBConn)
    {
      //execute the updates
      XmlNodeList updateScriptNodes = xmlDoc.SelectNodes("sql_script/sql_types/type");
      foreach (XmlNode updateNode in updateScriptNodes)
      {
        try
        {
          if (updateNode.Attributes["name"] != null)
          {
            Log.Info($"Updating DB type: {updateNode.InnerText}");
            try
            {
              //delete the type
              ExecuteCommand($"DROP TYPE IF EXISTS {updateNode.Attributes["name"].Value};", dBConn);
            }
            catch (Exception ex)
            {
              Log.Error($"The type could not deleted because there are functions depending on it. \r\n This error should be ignored because the type will be deleted using cascaded option");
              Log.Exception(ex);
              Log.Info("Try dropping the type cascade");
              // CASCADE also drops functions that use this type; UpdateFunctions is expected to
              // recreate them afterwards.
              ExecuteCommand($"DROP TYPE IF EXISTS {updateNode.Attributes["name"].Value} CASCADE;", dBConn);
            }
            //recreate the type
            ExecuteCommand(updateNode.InnerText.Trim(), dBConn);
            Log.Info($"Update succeeded for type: {updateNode.Attributes["name"].Value}");
          }
        }
        catch (Exception ex)
        {
          Log.Error($"An error appeared while trying to update the following type: {updateNode.InnerText}");
          Log.Exception(ex);

          //continue implementing the subsequent updates 
        }
      }
    }

    /// <summary>
    /// Excutes a query
    /// </summary>
    /// <param name="query"></param>
    static void ExecuteCommand(string query, NpgsqlConnection dbConn)
    {
      using (NpgsqlCommand command = new NpgsqlCommand(query, dbConn))
      {
        // Zero disables the command timeout, so a long schema script can run without limit.
        command.CommandTimeout = 0;
        command.ExecuteNonQuery();
      }
    }

    #region Static Methods
    static string GetConnStr()
    {
      // Every value is read from the ConfService section; a missing key gives an empty string and
      // an incomplete connection string.
      string iniFile = Path.Combine(AppPath, "Bin\\BRIVOLIAPhoneSystem.ini");
      //
      return "Server=" + GetPrivateProfileSectString("ConfService", "DBHost", iniFile, string.Empty) +
              "; Port=" + GetPrivateProfileSectString("ConfService", "DBPort", iniFile, string.Empty) +
              "; User Id=" + GetPrivateProfileSectString("ConfService", "dbUser", iniFile, string.Empty) +
              "; Password=" + GetPrivateProfileSectString("ConfService", "dbPassword", iniFile, string.Empty) + 
              "; Database=" + GetPrivateProfileSectString("ConfService", "DBName", iniFile, string.Empty) + ";";
    }

    static void InitLoggerNet()
    {
      try
      {
        //init the LoggerNet
        string logFile = Path.Combine(AppDataPath, "Data\\Logs\\3CXDBUpdater.log");
        // ushort.MaxValue cast to Severity turns on every severity level.
        LoggerNet.Log.Init(logFile, 
            (LoggerNet.Log.Severity)ushort.MaxValue,
            ushort.MaxValue);

        //set the log severity
        LoggerNet.Log.SetSeverityLevel((LoggerNet.Log.Severity)ushort.MaxValue, ushort.MaxValue);

        //set the maximum log file size
        LoggerNet.Log.mMaxSize = 2048;
      }
      catch (Exception ex)
      {
        try
        {
          EventLog.WriteEntry(Log.AppName, $"An error appeared while initializing logger.net: Error: {ex.Message} \r\n Stack Trace: {ex.StackTrace}", EventLogEntryType.Warning);
        }
        catch
        {
        }
      }
    }

    static string AppPath
    {
      get
      {
        // Cached after the first read. If the key or value is missing, regKey or the value is null
        // and a NullReferenceException follows.
        if (_appPath == string.Empty)
        {
          RegistryKey regKey = Registry.LocalMachine.OpenSubKey(_regPath);
          _appPath = (string)regKey.GetValue("AppPath");
          return _appPath;
        }
        else
          return _appPath;
      }
    }

    static string AppDataPath
    {
      get
      {
        if (_appDataPath == string.Empty)
        {
          //get the Application data folder
          _appDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), string.Format("BRIVOLIA{0}", _tenantName));
        }

        return _appDataPath;
      }
    }
    #region INI file functions
    //retrieves a private profile string
    private static string GetPrivateProfileSectString(string sectName, string keyName, string filePath, string defaultStr)
    {
      // GenericUtilsNet's managed IniFile (kernel32's GetPrivateProfileString is Windows-only); every
      // caller passes string.Empty as the default, which is what IniReadValue gives for a missing key.
      return new GenericUtilsNet.IniFile(filePath).IniReadValue(sectName, keyName);
    }
    #endregion //INI File Functions

    /// <summary>
    /// Starts the BRIVOLIA PhoneSystem Database server
    /// </summary>
    static bool StartDBSrv()
    {
      // No Windows service manager under Mono on Unix: the database server runs as a system
      // service there, and OpenDB's retries wait for it.
      if (Environment.OSVersion.Platform == PlatformID.Unix)
        return true;
      try
      {
        ServiceController sc = new ServiceController(string.Format("BRIVOLIA PhoneSystem Database Server{0}", _tenantName));
        // Only a Stopped or Paused service is started. In other states, such as StartPending, this
        // goes straight to the final status check, which then reports false.
        if (sc.Status == ServiceControllerStatus.Stopped || sc.Status == ServiceControllerStatus.Paused)
        {
          sc.Start();
          // Throws System.ServiceProcess.TimeoutException after sWaitTimeout, which the catch
          // turns into false.
          sc.WaitForStatus(ServiceControllerStatus.Running, sWaitTimeout);
        }

        // Status is the value cached by the controller, refreshed by WaitForStatus only when the
        // start branch ran.
        return sc.Status == ServiceControllerStatus.Running;
      }
      catch (Exception ex)
      {
        Log.Error($"An error appeared while starting BRIVOLIA PhoneSystem Database Server");
        Log.Exception(ex);
      }

      return false;
    }

    #region Web.COnfig
    /// <summary>
    /// Updates the web.config file
    /// </summary>
    /// <param name="xmlDoc"></param>
    static void UpdateWebConfig(XmlDocument xmlDoc)
    {
      try
      {
        XmlNode webConfUpNode = xmlDoc.SelectSingleNode("sql_script/Web_Config");
        if (webConfUpNode == null)
        {
          Log.Info($"Web config doesn't have any changes");
          return;
        }

        string webConfPath = Path.Combine(AppDataPath, "Data\\Http\\Interface\\MyPhone\\Web.config");
        //update web.config
        if (File.Exists(webConfPath) && webConfUpNode.ChildNodes.Count > 0)
        {
          XmlDocument webConfigDoc = new XmlDocument();
          webConfigDoc.XmlResolver = null;
          //load web config
          webConfigDoc.Load(webConfPath);

          //insert nodes if any
          bool bInserted = InsertNodes(webConfUpNode, webConfigDoc);
          
          //update attributes
          if (UpProperties(webConfUpNode, webConfigDoc) || bInserted)
          {
            webConfigDoc.Save(webConfPath);
          }
        }
      }
      catch(Exception ex)
      {
        Log.Error($"An error occurred while updating web.config file");
        Log.Exception(ex);
      }
    }

    /// <summary>
    /// Inserts the necessary nodes into web.config
    /// </summary>
    /// <param name="parentUpNode"></param>
    /// <param name="dstDoc"></param>
    static bool InsertNodes(XmlNode parentUpNode, XmlDocument dstDoc)
    {
      bool bUpdated = false;
      try
      {
        XmlNode addedNodes = parentUpNode.SelectSingleNode("addedNodes");
        if (addedNodes != null)
        {
          foreach (XmlNode insertNode in addedNodes.ChildNodes)
          {
            if (insertNode.NodeType == XmlNodeType.Comment)
            {
              continue;
            }

            try
            {
              // Only the first child of each entry is inserted; any further children are ignored.
              if (insertNode.ChildNodes.Count > 0 && insertNode.Attributes["path"] != null)
              {
                XmlNode parentInsert = dstDoc.SelectSingleNode(insertNode.Attributes["path"].Value);

                //check if the node is already in web.config
                if (NodeAlreadyExists(parentInsert, insertNode.ChildNodes[0]))
                {
                  Log.Info($"the following node already exists in webconfig: {insertNode.ChildNodes[0].Name}");
                  continue;
                }

                //add the node in question
                XmlNode importNode = dstDoc.ImportNode(insertNode.ChildNodes[0], true);
                if (parentInsert != null)
                {
                  parentInsert.AppendChild(importNode);
                  bUpdated = true;
                }
                else
                {
                  Log.Error($"The following node could node:{importNode.Name} be inserted because web config doesn't contain any node at the following path: {insertNode.Attributes["path"].Value}");
                }
              }
              else
              {
                Log.Error($"A node to insert could not be isnerted because the child nodes are empty or the path attribute is missing");
              }
            }
            catch (Exception ex)
            {
              Log.Error($"An error occurred while inserting the following node with path: {(insertNode.Attributes["path"] != null ? insertNode.Attributes["path"].Value : "not available")}");
              Log.Exception(ex);
            }
          }
        }
      }
      catch (Exception ex)
      {
        Log.Error($"An error occurred while inserting nodes in web.config");
        Log.Exception(ex);
      }

      return bUpdated;
    }

    /// <summary>
    /// Checks if a node already exists in webConfig
    /// </summary>
    /// <param name="parentNodeToCheck"></param>
    /// <param name="nodeToAdd"></param>
    /// <returns></returns>
    static bool NodeAlreadyExists(XmlNode parentNodeToCheck, XmlNode nodeToAdd)
    {
      try
      {
        foreach (XmlNode childNode in parentNodeToCheck.ChildNodes)
        {
          // Nodes match when they have the same name, the same attribute count, and the same
          // attribute values as decided by HaveTheSameAttributes.
          if (childNode.Name.Equals(nodeToAdd.Name) && childNode.Attributes.Count == nodeToAdd.Attributes.Count && HaveTheSameAttributes(childNode, nodeToAdd))
          {
            return true;
          }
        }
      }
      catch (Exception ex)
      {
        Log.Error(string.Format("An error occurred while checking if:{0} already exists in webconfig", nodeToAdd.Name));
        Log.Exception(ex);

        //assume that the node already exists
        return true;
      }

      //node was not found
      return false;
    }

    /// <summary>
    /// Returns true when every attribute of node1 is in node2 with the same value, ignoring
    /// case and surrounding whitespace. Two nodes with no attributes
    /// give false.
    /// </summary>
    static bool HaveTheSameAttributes(XmlNode node1, XmlNode node2)
    {
      bool bIdentical = false;
      foreach (XmlAttribute attr in node1.Attributes)
      {
        if (node2.Attributes[attr.Name] != null && string.Compare(node2.Attributes[attr.Name].Value.Trim(), attr.Value.Trim(), true) == 0)
        {
          bIdentical = true;
        }
        else
        {
          return false;
        }
      }

      return bIdentical;
    }

    /// <summary>
    /// Updates the properties
    /// </summary>
    /// <param name="parentUpNode"></param>
    /// <param name="dstDoc"></param>
    static bool UpProperties(XmlNode parentUpNode, XmlDocument dstDoc)
    {
      bool bUpdated = false;
      try
      {
        XmlNode upNodes = parentUpNode.SelectSingleNode("upNodes");
        if (upNodes != null)
        {
          foreach (XmlNode updateNode in upNodes.ChildNodes)
          {
            if (updateNode.NodeType == XmlNodeType.Comment)
            {
              continue;
            }

            try
            {
              if (updateNode.ChildNodes.Count > 0 && updateNode.Attributes["path"] != null)
              {
                XmlNode nodeToUpdate = dstDoc.SelectSingleNode(updateNode.Attributes["path"].Value);
                if(nodeToUpdate == null)
                {
                  Log.Error(string.Format("The following node: {0} for which we need to update the attributes doesn't exists in web.config", updateNode.Attributes["path"].Value));
                  continue;
                }

                foreach (XmlNode attrToAddUpdate in updateNode.ChildNodes)
                {
                  if (attrToAddUpdate.Attributes["name"] == null)
                  {
                    Log.Error($"Invalid atribute in update file while updating attributes for node: {updateNode.Attributes["path"].Value}");
                    continue;
                  }

                  if (nodeToUpdate.Attributes[attrToAddUpdate.Attributes["name"].Value] != null)
                  {
                    //attribute existing, check if we need to update its value
                    if(nodeToUpdate.Attributes[attrToAddUpdate.Attributes["name"].Value].Value != attrToAddUpdate.InnerText)
                    {
                      // Only real changes set the flag, so the file is saved only when something
                      // differs.
                      bUpdated = true;
                      //update the attribute
                      nodeToUpdate.Attributes[attrToAddUpdate.Attributes["name"].Value].Value = attrToAddUpdate.InnerText;
                    }
                  }
                  else
                  {
                    //attribute is not existing, create a new one
                    XmlAttribute newAttr = dstDoc.CreateAttribute(attrToAddUpdate.Attributes["name"].Value);
                    newAttr.InnerText = attrToAddUpdate.InnerText;

                    //add the attribute to the list
                    nodeToUpdate.Attributes.Append(newAttr);

                    bUpdated = true;
                  }
                }
              }
              else
              {
                Log.Error("A node to update could not be updated because the child nodes are empty or the path attribute is missing");
              }
            }
            catch (Exception ex)
            {
              Log.Error(string.Format("An error occurred while updating the following node with path: {0}", (updateNode.Attributes["path"] != null ? updateNode.Attributes["path"].Value : "not available")));
              Log.Exception(ex);
            }
          }
        }
      }
      catch (Exception ex)
      {
        Log.Error($"An error occurred while updating the properties for web.config");
        Log.Exception(ex);
      }

      return bUpdated;
    }
    #endregion //WebConfig

    static string _regPath = null;
    static void SetRegPath(bool isMutitenant)
    {
      try
      {
        string sRegKey;
        if (isMutitenant)
          sRegKey = $"BRIVOLIA PhoneSystem {_tenantName}";
        else
          sRegKey = "PhoneSystem";

        // A 32-bit process reads SOFTWARE\BRIVOLIA directly; a 64-bit process reads the
        // Wow6432Node view explicitly, so both see the same 32-bit key.
        if (IntPtr.Size == 4)
          _regPath = Path.Combine("SOFTWARE\\BRIVOLIA", sRegKey);
        else
          _regPath = Path.Combine("SOFTWARE\\Wow6432Node\\BRIVOLIA", sRegKey);
      }
      catch { }
    }
    #endregion //Static Methods
  }
}
