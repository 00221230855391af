using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using AssistantClient.Web.Utilities;
using SOLLAVEX.Configuration;

namespace Sollavex.Assistant.Utilities
{
    /// <summary>
    /// Shared helpers of the assistant server: database connection string, current tenant, digests and the
    /// extension properties the client settings are kept in.
    /// </summary>
    public class Utils
    {
        private static readonly Utils _instance = new Utils();

        public static Utils SingletonInstance { get { return _instance; } }

        /// <summary>Index of the cached tenant in PhoneSystem.Root.GetTenants().</summary>
        public int CurrentTenant { get { return 0; } }

        /// <summary>PostgreSQL connection string from [ConfService] DBHost/DBPort/dbUser/dbPassword/DBName of the main ini.</summary>
        public string GetConnStr()
        {
            string ini = SollavexPaths.MainIniPath;
            return string.Format("Server={0};Port={1};User Id={2};Password={3};Database={4};",
                IniFiles.GetPrivateProfileSectString("ConfService", "DBHost", ini, string.Empty),
                IniFiles.GetPrivateProfileSectString("ConfService", "DBPort", ini, string.Empty),
                IniFiles.GetPrivateProfileSectString("ConfService", "dbUser", ini, string.Empty),
                IniFiles.GetPrivateProfileSectString("ConfService", "dbPassword", ini, string.Empty),
                IniFiles.GetPrivateProfileSectString("ConfService", "DBName", ini, string.Empty));
        }

        /// <summary>32 lowercase hex characters of the MD5 of the text.</summary>
        public string ComputeMD5Digest(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// Decrypts a base64 AES text; key and IV are the MD5 hashes of the given strings. Returns null when the
        /// text cannot be decrypted.
        /// </summary>
        public string Decrypt(string cipherText, string key, string iv)
        {
            try
            {
                using (MD5 md5 = MD5.Create())
                using (Aes aes = Aes.Create())
                using (ICryptoTransform dec = aes.CreateDecryptor(md5.ComputeHash(Encoding.UTF8.GetBytes(key)), md5.ComputeHash(Encoding.UTF8.GetBytes(iv))))
                {
                    byte[] data = Convert.FromBase64String(cipherText);
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length));
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>Writes the value into the extension's property, creating it when missing. True when it changed.</summary>
        public static bool CreateOrUpdateProp(Extension ext, string newVal, ParameterObj prmObj)
        {
            DNProperty prop = ext.GetPropertyByName(prmObj.Name);
            if (prop == null)
            {
                prop = ext.CreateProperty();
                prop.Name = prmObj.Name;
                prop.Description = prmObj.Description;
                prop.Type = PropertyType.Internal;
            }
            if (prop.Value == newVal)
                return false;
            prop.Value = newVal;
            prop.Save();
            return true;
        }

        public static class TypeConvertors
        {
            /// <summary>Int32.MaxValue for an empty, null or unparsable string.</summary>
            public static int StringToInt(string str)
            {
                int i;
                return str != null && int.TryParse(str.Trim(), out i) ? i : int.MaxValue;
            }

            /// <summary>The forwarding profile name for a client profile id (null for None).</summary>
            public static string ProfIdToProfName(AssistantClient.Web.Models.MyPhone.Enums.ExtProfileID id)
            {
                switch (id)
                {
                    case AssistantClient.Web.Models.MyPhone.Enums.ExtProfileID.Available: return ProfileNames.AvailableProfile;
                    case AssistantClient.Web.Models.MyPhone.Enums.ExtProfileID.Away: return ProfileNames.AwayProfile;
                    case AssistantClient.Web.Models.MyPhone.Enums.ExtProfileID.OOO: return ProfileNames.OutOfficeProfile;
                    case AssistantClient.Web.Models.MyPhone.Enums.ExtProfileID.Custom1: return ProfileNames.Custom1Profile;
                    case AssistantClient.Web.Models.MyPhone.Enums.ExtProfileID.Custom2: return ProfileNames.Custom2Profile;
                    default: return null;
                }
            }
        }
    }
}

namespace ExtensionMethodsRepo.MiscellaneousExtensions
{
    public static class MiscellaneousExtensions
    {
        public static int StringToInt(this string str)
        {
            return Sollavex.Assistant.Utilities.Utils.TypeConvertors.StringToInt(str);
        }

        public static bool CreateOrUpdateProp(this Extension ext, string newVal, ParameterObj prmObj)
        {
            return Sollavex.Assistant.Utilities.Utils.CreateOrUpdateProp(ext, newVal, prmObj);
        }
    }
}
