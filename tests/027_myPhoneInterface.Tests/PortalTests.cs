using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SOLLAVEX.Configuration;
using Xunit;
using F = System.Windows.Forms;

namespace myPhoneInterface.Tests
{
    // The portal's jobs, each from the login as the program runs them. One class: the tests share the
    // window context and run one after the other.
    public class PortalTests
    {
        [Fact]
        public void RightPinOpensEveryTab()
        {
            using (UserMain main = Portal.Login("102", "102"))
            {
                F.TabControl tabs = Portal.Find<F.TabControl>(main);
                Assert.NotNull(tabs);
                Assert.Equal(10, tabs.TabPages.Count);
                Assert.Equal("102", main.LoggedExtension.Number);
                List<string> errors = Portal.Dialogs(() =>
                {
                    for (int i = 0; i < tabs.TabPages.Count; i++)
                    {
                        tabs.SelectedIndex = i;
                        F.Application.DoEvents();
                    }
                });
                Assert.Empty(errors);
            }
        }

        [Fact]
        public void WrongPinIsRefusedAndRepeatedFailuresLockTheExtension()
        {
            List<string> boxes = new List<string>();
            using (UserMain main = Portal.Login("100", "999", boxes))
            {
                Assert.Equal(new[] { "Login" }, boxes);
                Assert.Null(Portal.Find<F.TabControl>(main));
                for (int i = 0; i < 3; i++)
                    Portal.TryLogin(main, "100", "999", boxes);
                Assert.Equal("Tellmark User Portal Login", boxes.Last());
                Extension ext = PhoneSystem.Root.GetDNByNumber("100") as Extension;
                Assert.NotNull(ext.GetPropertyByName("BLOCKDATETIME"));

                boxes.Clear();
                Portal.TryLogin(main, "100", "100", boxes);
                Assert.Equal(new[] { "Tellmark User Portal Login" }, boxes);
                Assert.Null(Portal.Find<F.TabControl>(main));
            }
        }
    }
}
