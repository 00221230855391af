/*
 * Keeps a per-user record of installed client entries in InstalledApps.xml under
 * Utilities.AppDataPath, and adds or removes those entries. CheckIfAppInstalled only reads the
 * file; when the current user's entry is absent it queues InstallApp on the thread pool, which
 * runs the add-in wizard and then writes the entry. RemoveApp deletes an entry and prunes entries
 * whose linked file is gone. When the current user has no entries left, it also deletes the
 * per-user data folders. Both writers take the same named system mutex around their load, modify
 * and save of the file, and every read goes through LoadXmlFile. Helpers for the per-user Windows
 * Run key sit alongside.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;
using System.Xml;
using Microsoft.Win32;
using System.Security.Principal;
using System.Windows.Forms;

namespace MyPhoneComLibrary.Utils
{
    class AppInstaller
    {
        /// <summary>
        /// Created on first access to Root.
        /// </summary>
        static AppInstaller _root;
        private AppInstaller()
        {
        }

        internal static AppInstaller Root
        {
            get
            {
                if (_root == null)
                {
                    _root = new AppInstaller();
                }
                return _root;
            }
        }
        /// <summary>
        /// This method is for checking if the app is installed
        /// if not it will start a thread that will make shortcut link
        /// </summary>
        /// <param name="shortCutName"></param>
        /// <param name="link"></param>
        /// <param name="title"></param>
        /// <param name="arguments"></param>
        /// <returns></returns>
        internal bool CheckIfAppInstalled(string shortCutName, string link, string title, string arguments)
        {
            try
            {
                // Entries are child elements of an InstalledApps root, named MyPhone plus
                // arguments with every dot removed (arguments 1.2 gives MyPhone12), each carrying
                // a user attribute with the Windows user name.
                string path = Path.Combine(Utilities.AppDataPath, "InstalledApps.xml");
                XmlDocument xmlDoc = new XmlDocument();
                LoadXmlFile(path, xmlDoc);
                XmlNode parentNode = xmlDoc.SelectSingleNode("InstalledApps");
                XmlNode installedNode = null;
                if (parentNode != null)
                {
                    string appName = string.Format("{0}{1}", "MyPhone", arguments.Replace(".", string.Empty));
                    // ToXPathLiteral quotes the user name so that names containing quotes still
                    // form a valid XPath predicate.
                    installedNode = parentNode.SelectSingleNode(string.Format("{0}[@{1}={2}]", appName, "user", ToXPathLiteral(Environment.UserName)));
                }
                if (installedNode == null)
                {
                    // The install runs asynchronously, so false is returned before the entry is
                    // written; a second call made before InstallApp saves queues another install,
                    // which WriteApp turns into an update of the same entry.
                    ThreadPool.QueueUserWorkItem(InstallApp, new object[] { shortCutName, link, title, arguments });
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                Log.Error("An error occurred while checking if the current application is installed");
                Log.Exception(ex);
            }
            // Any failure, including an element name built from arguments that XPath rejects, is
            // logged and reported as installed, so no install is queued.
            return true;
        }
        /// <summary>
        /// This method is for install the app
        /// </summary>
        /// <param name="state"></param>
        private void InstallApp(object state)
        {
            // The add-in wizard runs before the mutex is taken, so it is not serialised with other
            // installs or removals.
            RegisterOutlook();
            
            System.Threading.Mutex mut = null;
            try
            {
                // state must be the four-element array built in CheckIfAppInstalled, in the order
                // shortcut name, link, title, arguments; a null element throws and is logged
                // below.
                object[] objArr = state as object[];
                string shortCutName = objArr[0].ToString();
                string link = objArr[1].ToString();
                string title = objArr[2].ToString();
                string arguments = objArr[3].ToString();
                try
                {
                    // The mutex name is shared with RemoveApp; if creating or waiting on it
                    // throws, mut may stay null and the file update goes ahead without it.
                    mut = new Mutex(false, "AppMyPhoneInstallation");
                    mut.WaitOne();
                }
                catch
                { }


                Log.Info(string.Format("Checking if application is installed; {0}", state.ToString()));

                string appInstPath = Path.Combine(Utilities.AppDataPath, "InstalledApps.xml");
                XmlDocument xmlDoc = new XmlDocument();
                LoadXmlFile(appInstPath, xmlDoc);
                // The file is read again inside the lock so that entries written by another
                // process since the check are kept.
                WriteApp(xmlDoc, arguments, shortCutName, link, title);

                xmlDoc.Save(appInstPath);
            }
            catch (System.Exception ex)
            {
                Log.Error("An error occurred while checking if the application is installed");
                Log.Exception(ex);
            }
            finally
            {
                try
                {
                    // Only a mutex that was created is released, and an error while releasing it
                    // is logged rather than thrown.
                    if (mut != null)
                    {
                        mut.ReleaseMutex();
                        mut.Close();
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("An error occurred while closing the mutex");
                    Log.Exception(ex);
                }
            }
        }

        private void RegisterOutlook()
        {
            try
            {
                bool supportedVersion;
                // The wizard runs in install mode only when Utilities.ISOutlookInstalled returns
                // true; errors are logged and never stop InstallApp.
                if (Utilities.ISOutlookInstalled(out supportedVersion))
                {
                    RunOutlookWizard(true);
                }
                else
                {
                    Log.Info("Outlook is not installed. wizard will not run");
                }
            }
            catch (System.Exception ex)
            {
                Log.Error("An error occurred while registering outlook add-in");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// This method will remove the installed app entry from the installed apps file
        /// and will delete the user directories if no other client is installed
        /// </summary>
        /// <param name="arguments"></param>
        /// <param name="shortCutName"></param>
        internal bool RemoveApp(string arguments, string shortCutName)
        {
            System.Threading.Mutex mut = null;
            try
            {
                try
                {
                    // Same named mutex as InstallApp, so that removal and installation take turns
                    // editing the file.
                    mut = new Mutex(false, "AppMyPhoneInstallation");
                    mut.WaitOne();
                }
                catch
                { }

                string appInstPath = Path.Combine(Utilities.AppDataPath, "InstalledApps.xml");
                XmlDocument xmlDoc = new XmlDocument();
                LoadXmlFile(appInstPath, xmlDoc);
                XmlNode parentNode = xmlDoc.SelectSingleNode("InstalledApps");
                // No root element means a missing, empty or just-deleted corrupt file; the user
                // folders are removed and nothing is saved.
                if (parentNode == null)
                {
                    RemoveUserDirs();
                    return true;
                }
                XmlNode delNode;
                string appName = string.Format("{0}{1}", "MyPhone", arguments.Replace(".", string.Empty));
                XmlNodeList nodes = parentNode.SelectNodes(appName);
                // With several entries of this name, the current user's one is chosen first, then
                // the first whose ShortCut text equals shortCutName; an entry without a ShortCut
                // child makes this throw and the method return false.
                if (nodes.Count > 1)
                {
                    delNode = parentNode.SelectSingleNode(string.Format("{0}[@{1}={2}]", appName, "user", ToXPathLiteral(Environment.UserName)));
                    if (delNode == null)
                    {
                        foreach (XmlNode node in nodes)
                        {
                            XmlNode cutNode = node.SelectSingleNode("ShortCut");
                            if (cutNode.InnerText != null && cutNode.InnerText.Equals(shortCutName))
                            {
                                delNode = node;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // With exactly one entry it is removed whoever its user is; with none, the
                    // XmlNodeList indexer yields null and nothing is removed.
                    delNode = nodes[0];
                }
                if (delNode != null)
                {
                    parentNode.RemoveChild(delNode);
                }
                // Pruning entries whose link file no longer exists runs only when something is
                // left after the removal.
                if (parentNode.ChildNodes.Count > 0)
                {
                    CheckAppsFile(parentNode);
                }
                // The user folders go only when no remaining entry carries the current user's
                // name.
                if (!AreOtherClientsInst(parentNode))
                {
                    RemoveUserDirs();
                }
                xmlDoc.Save(appInstPath);
                return true;
            }
            catch (System.Exception ex)
            {
                Log.Error("An error occurred while removing application");
                Log.Exception(ex);
            }
            finally
            {
                try
                {
                    if (mut != null)
                    {
                        mut.ReleaseMutex();
                        mut.Close();
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("An error occurred while closing the mutex");
                    Log.Exception(ex);
                }
            }
            // Reached only after an exception, so false means the file may not have been updated.
            return false;
        }

        /// <summary>
        /// Deletes two per-user folders under the roaming application data folder and one under the
        /// documents folder; DelDirectory swallows its own errors, so one failure does not stop the
        /// others.
        /// </summary>
        private void RemoveUserDirs()
        {
            try 
            { 
                string userDirPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BRIVOLIAMyPhone Client Addin");
                DelDirectory(userDirPath);
                //for outlook
                userDirPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BRIVOLIA Outlook Integration");
                DelDirectory(userDirPath);
                //for current user
                userDirPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "BRIVOLIAMyPhone Client Addin");

                DelDirectory(userDirPath);
            }
            catch (System.Exception ex)
            {
                Log.Error("An error occurred while removing the client directories");
                Log.Exception(ex);
            }
        }

        private void DelDirectory(string dirPath)
        {
            try
            {
                if (Directory.Exists(dirPath))
                {
                    // The recursive delete removes the folder with all its contents; a folder that
                    // is absent or cannot be deleted is skipped silently.
                    Directory.Delete(dirPath, true);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Checks if the installed apps are intact . This is for the shortcut click to call
        /// // if a user deletes the app and does not removes the entry in the xml file
        /// then it should be deleted when installing again on remove 
        /// </summary>
        /// <param name="parentNode"></param>
        private void CheckAppsFile(XmlNode parentNode)
        {
            try
            {
                // Entries are gathered first and removed after the loop, because removing children
                // while enumerating ChildNodes would disturb the enumeration.
                List<XmlNode> rep2Del = null;
                XmlNode node;
                foreach (XmlNode childNode in parentNode.ChildNodes)
                {
                    node = childNode.SelectSingleNode("link");
                    // The trimmed text of the link child must name an existing file; an entry with
                    // no link child throws here, and since removal happens after the loop, nothing
                    // is pruned in that case.
                    if (!File.Exists(node.InnerText.Trim()))
                    {
                        if (rep2Del == null)
                        {
                            rep2Del = new List<XmlNode>();
                        }
                        rep2Del.Add(childNode);
                    }
                }
                //go thru the list and if there are params pbfrom non existing apps delete them
                if (rep2Del != null)
                {
                    foreach (XmlNode dNode in rep2Del)
                    {
                        parentNode.RemoveChild(dNode);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.Error("An error occurred while checking the installed applications");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Returns true if there are nodes with the current user attribute.
        /// if there are not the user directories will be deleted
        /// </summary>
        /// <param name="parentNode"></param>
        /// <returns></returns>
        private bool AreOtherClientsInst(XmlNode parentNode)
        {
            try
            {
                // Only the user attribute is compared, not the element name, so any remaining
                // entry for this user keeps the folders.
                foreach (XmlNode node in parentNode.ChildNodes)
                {
                    if (node.Attributes["user"] != null &&
                        node.Attributes["user"].Value.Equals(Environment.UserName))
                    {
                        return true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.Error("An error occurred while checking if other clients are installed on this user");
                Log.Exception(ex);
                // On error the folders are kept, since true stops RemoveApp from calling
                // RemoveUserDirs.
                return true;
            }
            return false;
        }

        
        /// <summary>
        /// This method will write the app that was installed in InstalledApp.xml
        /// so that it can be deleted on remove
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="arguments"></param>
        /// <param name="shortCutName"></param>
        private void WriteApp(XmlDocument xmlDoc, string arguments, string shortCutName, string link, string title)
        {
            // The root is created when the document is empty, so a first install starts a new
            // file.
            XmlNode parentNode = xmlDoc.SelectSingleNode("InstalledApps");
            if (parentNode == null)
            {
                parentNode = xmlDoc.CreateElement("InstalledApps");
                xmlDoc.AppendChild(parentNode);
            }
            string appName = string.Format("{0}{1}", "MyPhone", arguments.Replace(".", string.Empty));
            XmlNode node = parentNode.SelectSingleNode(string.Format("{0}[@{1}={2}]", appName, "user", ToXPathLiteral(Environment.UserName)));
            // There is one element per name and user; an existing one is reused, so reinstalling
            // overwrites its values instead of adding a duplicate.
            if (node == null)
            {
                node = xmlDoc.CreateElement(appName);
                XmlAttribute xmlAttr = xmlDoc.CreateAttribute("user");
                xmlAttr.Value = Environment.UserName;
                node.Attributes.Append(xmlAttr);
                parentNode.AppendChild(node);
            }
            
            CreateUpNode(xmlDoc, node, "ShortCut", shortCutName);
            CreateUpNode(xmlDoc, node, "Arguments", arguments);
            CreateUpNode(xmlDoc, node, "link", link);
            CreateUpNode(xmlDoc, node, "Title", title);
            
        }

        /// <summary>
        /// Sets the text of the named child, creating the child first when absent; any existing
        /// text is replaced.
        /// </summary>
        private void CreateUpNode(XmlDocument xmlDoc, XmlNode parentNode, string nodeName, string value)
        {
            XmlNode argsNode = parentNode.SelectSingleNode(nodeName);
            if (argsNode == null)
            {
                argsNode = xmlDoc.CreateElement(nodeName);
                parentNode.AppendChild(argsNode);
            }
            argsNode.InnerText = value;
        }

        /// <summary>
        /// Worked example: x'y has no double quote and becomes "x'y", while a'b"c has both kinds,
        /// so it is split at each single quote into concat('a',"'",'b"c').
        /// </summary>
        private static string ToXPathLiteral(string value)
        {
            if (!value.Contains("'"))
            {
                return "'" + value + "'";
            }
            if (!value.Contains("\""))
            {
                return "\"" + value + "\"";
            }
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

        /// <summary>
        /// True when the current Windows identity is in the built-in Administrators role; under
        /// User Account Control a non-elevated process normally reports false.
        /// </summary>
        public static bool IsAdmin()
        {
            WindowsIdentity user = WindowsIdentity.GetCurrent();

            WindowsPrincipal principal = new WindowsPrincipal(user);

            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        private void LoadXmlFile(string filePath, XmlDocument doc)
        {
            FileStream fs = null;
            try
            {
                // A missing file leaves doc without a root element, which callers treat as having
                // no entries.
                if (!File.Exists(filePath))
                {
                    return;
                }
                // ReadWrite access means the open fails if another process holds the file, and the
                // outer catch then passes the error on to the caller.
                fs = File.Open(filePath, FileMode.Open, FileAccess.ReadWrite);
                try
                {
                    // A null resolver stops the loader from fetching external DTDs or entities.
                    doc.XmlResolver = null;
                    doc.Load(fs);
                }
                catch (System.Exception ex)
                {
                    Log.Error("An error occurred while loading the file. File is corrupt. Delete file");
                    Log.Exception(ex);
                    // After a parse failure the stream is closed before the delete so the file is
                    // no longer held open, and the corrupt file is removed so that the next save
                    // starts a new one.
                    try
                    {
                        if (fs != null)
                        {
                            fs.Close();
                            fs = null;
                        }
                        File.Delete(filePath);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
                // Open errors reach the caller, and every caller in this class logs them in its
                // own catch.
                throw;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        private void RunOutlookWizard(bool install)
        {
            try
            {
                Log.Info(string.Format("Register/unregister outlook add-in: {0}", install));
                string path = Path.Combine(Utilities.AppDataPath, "BRIVOLIAOutlookWizard.exe");
                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                startInfo.FileName = path;
                // An empty argument string installs and -u uninstalls; the window is hidden in
                // both cases.
                startInfo.Arguments = (install) ? "" : "-u";
                startInfo.UseShellExecute = true;
                startInfo.CreateNoWindow = true;
                startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(startInfo))
                {
                    if (install)
                    {
                        // Only the install waits, for at most 24000 ms; the process keeps running
                        // if it takes longer, and the log line is written either way.
                        p.WaitForExit(24000);
                        Log.Info("Register/unregister outlook add-in");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while running outlook wizard");
                Log.Exception(ex);
            }
        }

        private void RegAppToWinStartup(string arguments, string link)
        {
            try
            {
                Log.Info(string.Format("Register application to win startup. Arg: {0} link: {1}", arguments, link));
                // Values go in the current user's Run key, opened writable; if the key is missing
                // the step is skipped.
                RegistryKey reg = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                if (reg != null)
                {
                    // Stale values are cleared first, which also deletes any existing value of
                    // this name that points to link, so the lookup below then finds nothing and
                    // the value is written again.
                    CheckRedundantRegValues(link, reg);
                    // The value name is the fixed prefix followed by arguments as given, dots
                    // included, unlike the element names in the XML file.
                    string valName = string.Format("{0}{1}", "BRIVOLIAMyPhone Client Addin", arguments);
                    object val = reg.GetValue(valName);
                    if (val == null)
                    {
                        reg.SetValue(valName, link);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.Error("An error occurred while checking if the application is registered");
                Log.Exception(ex);
            }

        }
        /// <summary>
        /// Delete redundant values, the startup values that have the same path will be deleted (although we might have different versions they will have the same name)
        /// </summary>
        /// <param name="link"></param>
        /// <param name="parentRegKey"></param>
        private void CheckRedundantRegValues(string link, RegistryKey parentRegKey)
        {
            try
            {
                string[] valArr = parentRegKey.GetValueNames();
                // Worked example: with link X, every value whose name starts with the prefix and
                // whose data is blank or equals X after trimming is deleted, while values holding
                // other data are kept.
                link = link.Trim();
                foreach (string val in valArr)
                {
                    if (val.StartsWith("BRIVOLIAMyPhone Client Addin"))
                    {
                        // A value that is not a string under a matching name makes this cast
                        // throw, ending the sweep with the remaining values unchecked.
                        string strVal = (string)parentRegKey.GetValue(val);
                        if (string.IsNullOrWhiteSpace(strVal) || strVal.Trim() == link)
                        {
                            parentRegKey.DeleteValue(val);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.Error(string.Format("An error occurred while checking the redundant values on install for link: {0}", link));
                Log.Exception(ex);
            }
        }

        private void RemoveAppFromWinStartUp(string arguments)
        {
            try
            {
                Log.Info(string.Format("Remove application from win startup. Arg: {0}", arguments));
                RegistryKey reg = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                if (reg != null)
                {
                    // DeleteValue throws when no value of this name exists, and that case is
                    // logged like any other failure.
                    reg.DeleteValue(string.Format("{0}{1}", "BRIVOLIAMyPhone Client Addin", arguments));
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while removing the application from window startup");
                Log.Exception(ex);
            }

        }

    }
}
