/*
 * Checks the INI reader and the installation settings. The first test writes its own INI to a temp
 * file and exercises lookups and writes; the second reads the machine's registry and installed
 * INI, then points the programs path at a temp folder holding a tenant INI and checks that the
 * tenant's settings replace the defaults.
 */
using System.IO;
using GenericUtilsNet;
using Xunit;

namespace GenericUtilsNet.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void IniFileReadsAndWritesCaseInsensitively()
        {
            string path = Path.Combine(Path.GetTempPath(), "gu_" + Path.GetRandomFileName() + ".ini");
            File.WriteAllText(path, "; comment\n[General]\nTenant = T1\n\n[ConfService]\nDBPort=5432x\n");
            IniFile ini = new IniFile(path);
            Assert.Equal("T1", ini.IniReadValue("general", "TENANT"));
            // The int reader takes the leading digits, so 5432x reads as 5432, while the string
            // reader still returns 5432x; a missing key gives an empty string or -1, and a key
            // from another section is not found.
            Assert.Equal(5432, ini.IniReadValueInt("ConfService", "dbport"));
            Assert.Equal("", ini.IniReadValue("ConfService", "Tenant"));
            Assert.Equal(-1, ini.IniReadValueInt("ConfService", "Missing"));

            // Writes change an existing key regardless of case, add a key to an existing section
            // and add a whole new section.
            ini.IniWriteValue("GENERAL", "tenant", "T2");
            ini.IniWriteValue("General", "InstanceID", "tenant3");
            ini.IniWriteValue("New", "Key", "v");
            Assert.Equal("T2", ini.IniReadValue("General", "Tenant"));
            Assert.Equal("tenant3", ini.IniReadValue("General", "InstanceID"));
            Assert.Equal("v", ini.IniReadValue("New", "Key"));
            Assert.Equal("5432x", ini.IniReadValue("ConfService", "DBPort"));
        }

        [Fact]
        public void InstallFolderAndSettingsComeFromRegistryAndIni()
        {
            string ini = InifileSettings.GetIniFilePath();
            Assert.True(File.Exists(ini), ini);
            Assert.Equal(Path.GetFullPath(Path.Combine(GlobalProperties.AppPath, "Bin", "BRIVOLIAPhoneSystem.ini")), ini);
            Assert.Equal(GlobalProperties.AppPath, GlobalProperties.AppDataPath);
            Assert.Equal("", GlobalProperties.TenantName);
            Assert.EndsWith("BRIVOLIA\\PhoneSystem", GlobalProperties.RegPath);
            // These values come from the installed environment: no tenant, a local server on port
            // 5432, and a web path of digits followed by /management.
            Assert.Contains("Server=127.0.0.1; Port=5432;", InifileSettings.GetDBConxString());
            string web = GlobalFcts.GetWebPath("management");
            Assert.Matches("^[0-9]+/management$", web);

            // A tenant's INI beside its programs selects that tenant's registry key (absent here).
            string progs = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "gu_" + Path.GetRandomFileName())).FullName;
            File.WriteAllText(Path.Combine(progs, "BRIVOLIAPhoneSystem.ini"), "[General]\nTenant=T7\nInstanceID=tenant7\n");
            GlobalProperties.SetProgramsPath(progs, true);
            try
            {
                Assert.Equal("T7", GlobalProperties.TenantName);
                Assert.Equal("tenant7", GlobalProperties.InstanceID);
                Assert.EndsWith("BRIVOLIA\\BRIVOLIA PhoneSystem T7", GlobalProperties.RegPath);
                Assert.Null(GlobalProperties.AppPath);
                Assert.Equal("management", GlobalFcts.GetWebPath("management"));
            }
            finally
            {
                // In finally, so a failed assertion still moves the programs path off the tenant
                // folder.
                GlobalProperties.SetProgramsPath(Path.GetTempPath(), true);
            }
        }
    }
}
