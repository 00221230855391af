/*
 * Tests the pre-install checker window by running its Scan on a private machine made under a
 * random temp Root. Environment variables send the Mono registry store and the Program Files,
 * Windows and All Users folders into Root. The checker's private controls are then read by
 * reflection. One test plants a trace for each check and expects every row in red with its error
 * picture shown. The other expects every row clear, except the app-data row, which follows the
 * real machine. All tests share the static Root, and only the first one deletes it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace quabeDex.Tests
{
    public class InstallCheckerTests
    {
        /// <summary>
        /// A random name per test run, so a crashed earlier run leaves no folders or keys that this
        /// one would find.
        /// </summary>
        static readonly string Root = Path.Combine(Path.GetTempPath(), "quabedex_" + Path.GetRandomFileName());

        /// <summary>
        /// This runs before any test or form touches these variables, so Registry.LocalMachine
        /// writes and the checker's folder lookups both land under Root.
        /// </summary>
        static InstallCheckerTests()
        {
            // A machine of its own: registry store, Program Files, Windows and All Users folders under Root.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
            Environment.SetEnvironmentVariable("programfiles", Path.Combine(Root, "ProgramFiles"));
            Environment.SetEnvironmentVariable("windir", Path.Combine(Root, "Windows"));
            Environment.SetEnvironmentVariable("ALLUSERSPROFILE", Path.Combine(Root, "AllUsers"));
        }

        static T Field<T>(Form form, string name)
        {
            // Reads a private instance field of the form by name. A wrong name makes GetField
            // return null, and the test then fails with a NullReferenceException.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // Shows the checker's window, clicks Scan and returns it.
        static Form Scan()
        {
            // The form is shown before the click, so the button sits on a visible form when
            // PerformClick runs the scan.
            var form = new _quabeDex.MainForm();
            form.Show();
            Field<Button>(form, "ScanButton").PerformClick();
            return form;
        }

        static void AssertRow(Form form, string label, string errImage, bool found)
        {
            // A found trace turns the row's label red and shows its error picture; a clear row
            // stays black with the picture hidden.
            Assert.Equal(found ? Color.Red : Color.Black, Field<Label>(form, label).ForeColor);
            Assert.Equal(found, Field<PictureBox>(form, errImage).Visible);
        }

        [Fact]
        public void ScanFindsTheTracesOfAnEarlierInstall()
        {
            // Each line plants one trace: the install folder, a GAC folder and a Start Menu
            // folder, all inside the redirected locations.
            Directory.CreateDirectory(Path.Combine(Root, "ProgramFiles", "BRIVOLIA PhoneSystem", "Bin"));
            Directory.CreateDirectory(Path.Combine(Root, "Windows", "assembly", "GAC_32", "3cxpscomcpp2"));
            Directory.CreateDirectory(Path.Combine(Root, "AllUsers", "Start Menu", "Programs", "BRIVOLIA Phone System"));
            // CreateSubKey returns an open key, so it is closed at once; only the key's existence
            // matters to the check.
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\BRIVOLIA\PhoneSystem").Close();
            try
            {
                using (Form form = Scan())
                {
                    // The overall install row also turns red as soon as any single check finds
                    // something.
                    AssertRow(form, "InstallCheckLabel", "InstallErrImage", true);
                    AssertRow(form, "RegistryCheckLabel", "RegistryErrImage", true);
                    AssertRow(form, "MainFolderCheckLabel", "FolderErrImage", true);
                    AssertRow(form, "AssemblyCheckLabel", "AssemblyErrorImage", true);
                    AssertRow(form, "ShortcutCheckLabel", "ShortcutErrorImage", true);
                    // No Windows service manager under Mono: the service row is always clear.
                    AssertRow(form, "ServiceCheckLabel", "ServiceErrImage", false);
                    Assert.True(Field<LinkLabel>(form, "RegistryFaq").Visible);
                    Assert.Equal("Please remove the highlighted item before installing BRIVOLIA Phone System",
                        Field<Label>(form, "InstallMessageLabel").Text);
                }
            }
            finally
            {
                // The registry tree is removed before Root is deleted, because the redirected
                // registry store lives inside Root.
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\BRIVOLIA");
                Directory.Delete(Root, true);
            }
        }

        [Fact]
        public void ScanOfACleanMachineAllowsTheInstall()
        {
            // The app-data folder is CommonApplicationData (/usr/share under Mono), which a test can't redirect.
            bool appData = Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BRIVOLIA"));
            using (Form form = Scan())
            {
                // Each entry is a "label/image" pair that is split on '/' into the two field
                // names.
                foreach (var row in new[] { "InstallCheckLabel/InstallErrImage", "RegistryCheckLabel/RegistryErrImage",
                    "MainFolderCheckLabel/FolderErrImage", "ServiceCheckLabel/ServiceErrImage",
                    "AssemblyCheckLabel/AssemblyErrorImage", "ShortcutCheckLabel/ShortcutErrorImage" })
                    AssertRow(form, row.Split('/')[0], row.Split('/')[1], false);
                AssertRow(form, "DataCheckLabel", "AppDataErrorImage", appData);
                // A found app-data folder alone is enough to switch the message to the warning.
                Assert.Equal(appData ? "Please remove the highlighted item before installing BRIVOLIA Phone System"
                    : "You can install BRIVOLIA Phone System on this computer.", Field<Label>(form, "InstallMessageLabel").Text);
            }
        }
    }
}
