/*
 * Tests the WebGUI adapter on top of Windows Forms in three areas: redirects between the login
 * control and the main form, a modal message box whose answer reaches a callback, and image lookup
 * through resource handles. The nested MainForm records the session language when DisplayControls
 * runs and adds a control named shown, so the redirect test can see that the main form was
 * displayed. The message-box test clicks No from a forms timer, because Show does not return until
 * the box closes.
 */
using System;
using System.Drawing;
using System.Linq;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using Xunit;
using F = System.Windows.Forms;

namespace WebGuiInterface.Tests
{
    // The WebGUI adapter's rules the console (034) and the portal (027) rely on.
    public class AdapterTests
    {
        // Stands for 034's MainForm: after login it shows itself from the session's language.
        class MainForm : Form
        {
            public string ShownLanguage;

            public void DisplayControls()
            {
                // The test sets the language through the login control's Session and reads it here
                // through the form's, so both must share one session.
                ShownLanguage = this.Session["lang"].ToString();
                Controls.Add(new F.Label { Name = "shown" });
            }
        }

        [Fact]
        public void RedirectSwapsTheLoginControlAndTheMainForm()
        {
            MainForm main = new MainForm();
            UserControl login = new UserControl();
            Context.Init(main, login);
            main.Controls.Add(login);
            int exits = 0;
            EventHandler onExit = (s, e) => exits++;
            // ApplicationExit is a static event, so the handler is removed in finally to stop it
            // from counting exits in later tests.
            Application.ApplicationExit += onExit;
            try
            {
                login.Session["lang"] = "strings_de.ini";
                Context.Redirect(FormsAuthentication.DefaultUrl);
                Assert.Equal("strings_de.ini", main.ShownLanguage);
                Assert.False(main.Controls.Contains(login));
                Assert.True(main.Controls.ContainsKey("shown"));

                // Redirecting to the login URL must raise ApplicationExit exactly once and leave
                // the login control as the form's only child.
                Context.Redirect(FormsAuthentication.LoginUrl);
                Assert.Equal(1, exits);
                Assert.Same(login, Assert.Single(main.Controls.Cast<F.Control>()));
            }
            finally
            {
                Application.ApplicationExit -= onExit;
                main.Dispose();
            }
        }

        [Fact]
        public void MessageBoxCallbackGetsTheAnswer()
        {
            const string caption = "adapter-test-box";
            int ticks = 0;
            F.Timer timer = new F.Timer { Interval = 200 };
            // The forms timer ticks on this thread while the modal box runs its message loop, and
            // OpenForms is copied because closing a form changes it. ticks only grows when no No
            // button is found; after more than 25 such ticks, about five seconds, the box is
            // closed so Show returns.
            timer.Tick += (s, e) =>
            {
                foreach (F.Form f in new System.Collections.ArrayList(F.Application.OpenForms))
                    if (f.Text == caption && !ClickNo(f) && ++ticks > 25)
                        f.Close();
            };
            timer.Start();
            F.DialogResult seen = F.DialogResult.None;
            object sender = null;
            F.DialogResult returned = MessageBox.Show("Delete?", caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                (s, e) => { sender = s; seen = ((Form)s).DialogResult; });
            timer.Dispose();
            Assert.Equal(F.DialogResult.No, returned);
            Assert.Equal(F.DialogResult.No, seen);
            Assert.IsType<Form>(sender);
        }

        /// <summary>
        /// Searches the control tree depth first. The &amp; is stripped because it only marks the
        /// access key, so &amp;No matches No.
        /// </summary>
        static bool ClickNo(F.Control parent)
        {
            foreach (F.Control c in parent.Controls)
            {
                F.Button b = c as F.Button;
                if (b != null && b.Text.Replace("&", "") == "No")
                {
                    b.PerformClick();
                    return true;
                }
                if (ClickNo(c))
                    return true;
            }
            return false;
        }

        [Fact]
        public void ResourceHandleYieldsItsImageFromTheResourcesFolder()
        {
            Image icon = new IconResourceHandle("help3.png");
            Assert.NotNull(icon);
            Assert.Equal(new Size(16, 16), icon.Size);
            // A missing file gives a null image rather than an exception.
            Assert.Null((Image)new ImageResourceHandle("no-such-file.png"));
        }
    }
}
