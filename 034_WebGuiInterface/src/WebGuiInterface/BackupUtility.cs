/*
 * Refreshes the phone device provisioning XML files and adds them to a backup zip stream.
 * UpdateBlfFilesOnBackup lists the XML files in the provisioning folder and builds lookup tables
 * of extensions and system parameters. It deletes files that no extension names or that fail to
 * load, and sends the rest to CheckXmlFile. CheckXmlFile rewrites BLF entries whose stored value
 * no longer matches the current extension number or parameter value, saves the file only when
 * something changed, then adds it to the archive. Errors inside CheckXmlFile are logged and the
 * loop moves on; other errors end the whole pass in the outer catch.
 */
namespace WebGuiInterface
{
    using ICSharpCode.SharpZipLib.Zip;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using SOLLAVEX.Configuration;
    using SOLLAVEX.Configuration.Templates.PhoneDevice;

    public static class BackupUtility
    {
        public static void UpdateBlfFilesOnBackup(ZipOutputStream zipStream)
        {
            try
            {
                // Only the first tenant's extensions are consulted when matching files and BLF
                // IDs.
                Tenant zTenant = PhoneSystem.Root.GetTenants()[0];
                string zPhDevCfgPath = LocalPhoneDevice.PhDevConfigPath;
                if (Directory.Exists(zPhDevCfgPath))
                {
                    string[] zFilesLst = Directory.GetFiles(zPhDevCfgPath, "*.xml");
                    // An empty folder skips all work, including building the lookup tables.
                    if (zFilesLst.Length > 0)
                    {
                        Dictionary<string, string> zProvFileName = new Dictionary<string, string>();
                        Dictionary<int, string> zDnIdToNo = new Dictionary<int, string>();
                        Dictionary<string, string> zPrmNameToValue = new Dictionary<string, string>();
                        BuildExtsDict(zTenant, zProvFileName, zDnIdToNo);
                        BuildPrmDict(zPrmNameToValue);

                        // One document is reused for every file; each successful Load replaces its
                        // content, and a failed load swaps in a fresh instance through the ref
                        // parameter.
                        XmlDocument zXmlDoc = new XmlDocument();
                        foreach(string zFile in zFilesLst)
                        {
                            // Keys come from each extension's PHDEVFILENAME property, so a file no
                            // extension points at is deleted and never reaches the archive.
                            if (!zProvFileName.ContainsKey(Path.GetFileName(zFile)))
                            {
                                LocalPhoneDevice.DeleteFile(Path.GetFileName(zFile), -1);
                            }
                            else
                            {
                                if (LoadXmlFile(ref zXmlDoc, zFile))
                                {
                                    CheckXmlFile(zXmlDoc, zFile, zDnIdToNo, zPrmNameToValue, zipStream);
                                }
                                else
                                {
                                    LocalPhoneDevice.DeleteFile(Path.GetFileName(zFile), -1);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("A critical error occurred while checking the local phone provisioning files");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Walks every BLF node under the device's BLF list and corrects its text by type; the
        /// archive entry is written even when nothing changed.
        /// </summary>
        private static void CheckXmlFile(XmlDocument doc, string filePath, Dictionary<int, string> extIdToExt, Dictionary<string, string> prmNameToValue, ZipOutputStream zipStream)
        {
            try
            {
                XmlNodeList blfNodeLst = doc.SelectNodes(string.Format("{0}/{1}/{2}", LocalPhoneDevice.PhDevNode, LocalPhoneDevice.BLFsNode, LocalPhoneDevice.BLFNode));
                bool hasChange = false;
                foreach (XmlNode node in blfNodeLst)
                {
                    // Nodes missing the type, number or ID attribute are skipped unchanged.
                    if ((node.Attributes[LocalPhoneDevice.BlfTypeAttr] != null) && (node.Attributes[LocalPhoneDevice.BLFNoAttr] != null) && (node.Attributes[LocalPhoneDevice.BLFIDAttr] != null))
                    {
                        // The ID attribute is compared with the object hash codes that
                        // BuildExtsDict used as keys. If the ID is 12345, the map gives 12345 to
                        // "102" and the node text is "101", the text becomes "102".
                        int blfObjHashCode = Utilities.StringToInt(node.Attributes[LocalPhoneDevice.BLFIDAttr].Value);
                        string xmlBlfVal = node.InnerText;
                        BLFType blfType = GetBlfType(node.Attributes[LocalPhoneDevice.BlfTypeAttr].Value,
                                                     node.Attributes[LocalPhoneDevice.BlfTypeAttrID] != null ? node.Attributes[LocalPhoneDevice.BlfTypeAttrID].Value : "-1");
                        switch (blfType)
                        {
                            case BLFType.BlfQueueChanServeCallExt:
                            case BLFType.BlfExtension:
                            case BLFType.BlfCombo:
                                if (extIdToExt.ContainsKey(blfObjHashCode) && (extIdToExt[blfObjHashCode] != xmlBlfVal))
                                {
                                    node.InnerText = extIdToExt[blfObjHashCode];
                                    hasChange = true;
                                }
                                break;
                            case BLFType.BlfAppLink:
                                CheckUpProfBlfVal(node, xmlBlfVal, prmNameToValue, ref hasChange);
                                break;
                            case BLFType.BlfTypeHuntGroupLogIn:
                                // Queue login nodes are matched by their raw ID string, which must
                                // equal the parameter name.
                                CheckUpQueueLoginBlfVal(node, xmlBlfVal, node.Attributes[LocalPhoneDevice.BLFIDAttr].Value, prmNameToValue, ref hasChange);
                                break;
                        }
                    }
                }
                if (hasChange)
                {
                    doc.Save(filePath);
                }
                // The entry is added after the save, so the zip receives the corrected content.
                MainForm.AddEntry(zipStream, Path.Combine("PhoneDevice", Path.GetFileName(filePath)), filePath);
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("A critical error occurred while checking local provisionig file; {0}", filePath));
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Swaps the first two characters for the current DIALCODEPROFILE value when the text does
        /// not already start with it. With prefix "77" and text "*912", the result is "77" + "12" =
        /// "7712". An empty parameter value never triggers a change, because every string starts
        /// with "". Text shorter than two characters makes Remove throw; CheckXmlFile catches this
        /// and skips archiving that file.
        /// </summary>
        private static void CheckUpProfBlfVal(XmlNode node, string xmlBlfVal, Dictionary<string, string> prmNameToValue, ref bool hasChanges)
        {
            if (prmNameToValue.ContainsKey("DIALCODEPROFILE") && (!xmlBlfVal.StartsWith(prmNameToValue["DIALCODEPROFILE"])))
            {
                node.InnerText = xmlBlfVal.Remove(0, 2).Insert(0, prmNameToValue["DIALCODEPROFILE"]);
                hasChanges = true;
            }
        }

        /// <summary>
        /// Only nodes whose ID equals LOGGEDINQUEUE or LOGGEDOUTQUEUE are touched. An empty
        /// parameter value leaves the node as it is.
        /// </summary>
        private static void CheckUpQueueLoginBlfVal(XmlNode node, string xmlBlfVal, string blfID, Dictionary<string, string> prmNameToValue, ref bool hasChanges)
        {
            if (prmNameToValue.ContainsKey("LOGGEDINQUEUE") && blfID.Equals("LOGGEDINQUEUE"))
            {
                if (!string.IsNullOrEmpty(prmNameToValue["LOGGEDINQUEUE"]))
                {
                    if (xmlBlfVal != prmNameToValue["LOGGEDINQUEUE"])
                    {
                        node.InnerText = prmNameToValue["LOGGEDINQUEUE"];
                        hasChanges = true;
                    }
                }
            }
            else if (prmNameToValue.ContainsKey("LOGGEDOUTQUEUE") && blfID.Equals("LOGGEDOUTQUEUE"))
            {
                if (!string.IsNullOrEmpty(prmNameToValue["LOGGEDOUTQUEUE"]))
                {
                    if (xmlBlfVal != prmNameToValue["LOGGEDOUTQUEUE"])
                    {
                        node.InnerText = prmNameToValue["LOGGEDOUTQUEUE"];
                        hasChanges = true;
                    }
                }
            }
        }

        /// <summary>
        /// Both regular and park extensions map their hash code to their number. Only regular
        /// extensions with a PHDEVFILENAME property add a file name. If two extensions share a file
        /// name, the later one wins.
        /// </summary>
        private static void BuildExtsDict(Tenant tenant, Dictionary<string, string> provFileName, Dictionary<int, string> dnIdToNo)
        {
            Extension[] zTExtensionLst = tenant.GetExtensions();
            DNProperty tmpPr;
            foreach(Extension zExt in zTExtensionLst)
            {
                tmpPr = zExt.GetPropertyByName("PHDEVFILENAME");
                dnIdToNo[zExt.GetHashCode()] = zExt.Number;
                if (tmpPr != null)
                    provFileName[tmpPr.Value] = zExt.Number;
            }

            ParkExtension[] zParkExtensions = tenant.GetParkExtensions();
            foreach(ParkExtension zParkExt in zParkExtensions)
            {
                dnIdToNo[zParkExt.GetHashCode()] = zParkExt.Number;
            }
        }

        /// <summary>
        /// A parameter that does not exist is left out of the map, so CheckUpProfBlfVal and
        /// CheckUpQueueLoginBlfVal skip the checks that depend on it.
        /// </summary>
        private static void BuildPrmDict(Dictionary<string, string> prmNameToVal)
        {
            PhoneSystem phSys = PhoneSystem.Root;
            Parameter param = phSys.GetParameterByName("DIALCODEPROFILE");
            if (param != null)
                prmNameToVal["DIALCODEPROFILE"] = param.Value;

            param = phSys.GetParameterByName("LOGGEDINQUEUE");
            if (param != null)
                prmNameToVal["LOGGEDINQUEUE"] = param.Value;

            param = phSys.GetParameterByName("LOGGEDOUTQUEUE");
            if (param != null)
                prmNameToVal["LOGGEDOUTQUEUE"] = param.Value;
        }

        /// <summary>
        /// The file is opened before the try, so an open failure is not handled here and ends the
        /// whole loop in UpdateBlfFilesOnBackup's catch.
        /// </summary>
        private static bool LoadXmlFile(ref XmlDocument doc, string filePath)
        {
            FileStream zXmlFile = File.Open(filePath, FileMode.Open);
            try
            {
                // With no resolver set, external entities and DTD references in the file are not
                // fetched.
                doc.XmlResolver = null;
                doc.Load(zXmlFile);
                return true;
            }
            catch (Exception ex)
            {
                // Replacing the document gives later files a fresh instance. The false return
                // makes the caller delete this file.
                doc = new XmlDocument();
                Log.Error(string.Format("An error occurred while checking the local phone device file", filePath));
                Log.Exception(ex);
            }
            finally
            {
                zXmlFile.Close();
            }
            return false;
        }

        /// <summary>
        /// Resolves the type by enum name first. If that fails and an ID other than the "-1"
        /// default was supplied, the numeric ID is cast to the enum. Undefined remains when both
        /// attempts fail.
        /// </summary>
        private static BLFType GetBlfType(string value, string blfID)
        {
            BLFType ret = BLFType.Undefined;
            try
            {
                // Enum.Parse also accepts a numeric string, so a value like "3" resolves here
                // without the fallback.
                ret = (BLFType)Enum.Parse(typeof(BLFType), value);
            }
            catch
            {
                try
                {
                    if (!blfID.Equals("-1"))
                        ret = (BLFType)Utilities.StringToInt(blfID);
                }
                catch
                {
                }
            }
            // Undefined matches no case in CheckXmlFile's switch, so such nodes are left
            // untouched.
            return ret;
        }
    }
}
