/*
 * Base class for the program's forms: it translates displayed text and runs long jobs on a
 * background thread behind a progress dialog. OnLoad walks the control tree through
 * TranslateControl, and TranslateMenu does the same for menu items. AsyncOp appends the job
 * delegate to an ArrayList of arguments, starts AsyncThHandler on a background thread and starts a
 * ProgressBarForm. When the job ends, StopProgress runs on the main form's thread, closes the
 * dialog, may show an error and calls the EndAsyncUpdate hook. _pb and _currentTh hold a single
 * dialog and thread, and the next AsyncOp call overwrites them.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using static Gizmox.WebGUI.Common.WGXContext;
using System.Diagnostics;
using System.IO;
using WebGuiInterface.Base_Controls;
using Debug = System.Diagnostics.Debug; 

namespace WebGuiInterface
{
    public class BaseForm : Gizmox.WebGUI.Forms.Form
    {
        ProgressBarForm _pb;
        Thread _currentTh;

        public BaseForm()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base.OnLoad, so text set by Load handlers is also translated; each
            // top-level control goes in with this form as the root.
            foreach (Control conCustomCtrl in this.Controls)
            {
                TranslateControl(conCustomCtrl, this);
            }

            this.Text = Language.GetTranslation(this.Text);
        }

        /// <summary>
        /// Picks a rule by the runtime type name, not the type, so a subclass with another name
        /// falls to the default case unless listed. baseControls stays the same root through the
        /// whole recursion, so its Tag can supply one shared ToolTip.
        /// </summary>
        public static void TranslateControl(Control control, Control baseControls)
        {
            Control realControl = control;
            string strControlType = control.GetType().Name;
            switch (strControlType)
            {
                case "TreeView":
                case "ComboBox":
                case "TextBox": //there's no need to add text to the textbox or the combo box from the designer, this is set at run time
                    // Returning, as the PictureBox and DataGridView cases also do, skips the child
                    // loop at the end, so these controls' children are not translated.
                    return;
                case "ListView":
                case "ListViewCustomCtrl":
                    Gizmox.WebGUI.Forms.ListView lv = realControl as Gizmox.WebGUI.Forms.ListView;
                    foreach (Gizmox.WebGUI.Forms.ColumnHeader ch in lv.Columns)
                    {
                        ch.Text = Language.GetTranslation(ch.Text);
                    }
                    break;
                // The picture box's Text becomes its translated tooltip, but only when the root's
                // Tag holds a ToolTip.
                case "PictureBox":
                    //tooltip control 
                    if (baseControls.Tag != null && baseControls.Tag is Gizmox.WebGUI.Forms.ToolTip)
                    {
                        ((Gizmox.WebGUI.Forms.ToolTip)baseControls.Tag).SetToolTip(control, Language.GetTranslation(control.Text));
                    }
                    return;
                case "DataGridView":
                    Gizmox.WebGUI.Forms.DataGridView dg = realControl as Gizmox.WebGUI.Forms.DataGridView;
                    foreach (System.Windows.Forms.DataGridViewColumn ch in dg.Columns)
                    {
                        ch.HeaderText = Language.GetTranslation(ch.HeaderText);
                    }
                    return;
                case "ToolBar":
                    Gizmox.WebGUI.Forms.ToolBar toolbar = realControl as Gizmox.WebGUI.Forms.ToolBar;
                    if (toolbar != null)
                    {
                        foreach (System.Windows.Forms.ToolStripItem btn in toolbar.Buttons)
                        {
                            btn.Text=Language.GetTranslation(btn.Text);
                        }
                    }
                    break;
                case "GroupBox":
                    realControl.Text = Language.GetTranslation(realControl.Text);
                    break;
                case "TabPage": // ads an extra space to the tabs because the last letter of the name is slighty cut 
                    realControl.Text = Language.GetTranslation(realControl.Text) + " ";
                    break;
                // A check box with no text gets its box centred instead of translated text.
                case "CheckBox":
                    if (realControl.Text != string.Empty)
                    {
                        realControl.Text = Language.GetTranslation(realControl.Text);
                    }
                    else
                    {
                        ((Gizmox.WebGUI.Forms.CheckBox)realControl).CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    }
                    break;
                // The panel's own Text is left as it is, but break rather than return means its
                // children are still translated.
                case "Panel":
                    break;
                default:
                    realControl.Text = Language.GetTranslation(realControl.Text);
                    break;
            }
            // Only the cases that break reach this loop.
            foreach (Control item in realControl.Controls)
            {
                TranslateControl(item, baseControls);
            }
        }

        /// <summary>
        /// The original text is saved in Tag on the first pass, and each later pass translates from
        /// Tag, so calling this again never translates already translated text. Items that are not
        /// Gizmox MenuItem are skipped together with their sub-items.
        /// </summary>
        public void TranslateMenu(ToolStripItemCollection menuItems)
        {
            for (int i = 0; i < menuItems.Count; i++)
            {
                if (menuItems[i] is Gizmox.WebGUI.Forms.MenuItem)
                {
                    Gizmox.WebGUI.Forms.MenuItem currMenu = menuItems[i] as Gizmox.WebGUI.Forms.MenuItem;
                    if (currMenu.Tag == null)
                    {
                        currMenu.Tag = currMenu.Text;
                    }
                    currMenu.Text = Language.GetTranslation(currMenu.Tag.ToString());
                    if (currMenu.MenuItems.Count > 0)
                    {
                        this.TranslateMenu(currMenu.MenuItems);
                    }
                }
            }

        }

        /// <summary>
        /// Posts the error box to the form's thread; the handler argument is passed as null, and a
        /// failure to post is swallowed.
        /// </summary>
        protected void DisplDlgAsync(string mess)
        {
            try
            {
                BaseControl.AsyncQuestMessDel asm = new BaseControl.AsyncQuestMessDel(AsyncQuestDlgHandler);
                this.BeginInvoke(asm, mess, null);
            }
            catch { }
        }

        /// <summary>
        /// Shows the message as an error box with a translated caption, then calls the EndDlgAsync
        /// hook; handler is not used.
        /// </summary>
        private void AsyncQuestDlgHandler(string mess, EventHandler handler)
        {
            Gizmox.WebGUI.Forms.MessageBox.Show(mess, Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
            EndDlgAsync();
        }

        protected virtual void EndDlgAsync()
        {

        }

        /// <summary>
        /// Any args that is not an ArrayList is replaced by an empty list and lost. The job
        /// delegate is appended last; AsyncThHandler and StopProgress both read it from that last
        /// slot, and the job receives the whole list, itself included.
        /// </summary>
        protected System.Threading.Thread AsyncOp(object args, ParameterizedThreadStart thFct, string action, bool asyncProgress, bool displCloseBtn)
        {
            _currentTh = new Thread(new ParameterizedThreadStart(AsyncThHandler));
            _currentTh.IsBackground = true;
            if (!(args is ArrayList))
            {
                args = new ArrayList();
            }
            (args as ArrayList).Add(thFct);
            // For asynchronous progress the dialog start is posted before the thread starts, so it
            // runs before the job's completion is handled.
            if (asyncProgress)
            {
                this.BeginInvoke(new BaseControl.StartPrgrsDelg(StartProgres), action, displCloseBtn, true);
                _currentTh.Start(args);
            }
            else
            {
                // Without asyncProgress the dialog is started in this call after the thread, and
                // StartProgres may rethrow the job's exception to the caller.
                _currentTh.Start(args);
                this.StartProgres(action, displCloseBtn, false);
            }
            return _currentTh;
        }

        /// <summary>
        /// Runs on the background thread. The finally block still runs after the abort path
        /// returns, so StopProgress is posted after every job, with null after an abort or a normal
        /// finish.
        /// </summary>
        private void AsyncThHandler(object args)
        {
            Exception exResult = null;
            try
            {
                ArrayList lstArguments = args as ArrayList;
                ParameterizedThreadStart threadHandler = lstArguments[lstArguments.Count - 1] as ParameterizedThreadStart;
                threadHandler(args);
            }
            catch (Exception ex)
            {
                // A user abort is recognised by its exception type, and that path returns
                // before the exception is recorded, so nothing is reported for it.
                if (ex is ThreadAbortException)
                {
                    // Thread aborted by user
                    return;
                }
                exResult = ex;
            }
            finally
            {
                Gizmox.WebGUI.Forms.Context.MainForm.BeginInvoke(new BaseControl.StopPrgrsDelg(this.StopProgress), exResult, args);
            }
        }

        /// <summary>
        /// Tag is set to true only in asynchronous mode. StopProgress shows an error box only when
        /// Tag was non-null, and then puts the exception into Tag.
        /// </summary>
        private void StartProgres(string action, bool displCloseBtn, bool asyncProgress)
        {
            _pb = new ProgressBarForm(action);
            if (asyncProgress)
            {
                _pb.Tag = asyncProgress;
            }
            // With a close button, closing the dialog by hand aborts the job thread through
            // _pb_FormClosed.
            if (displCloseBtn)
            {
                _pb.ControlBox = true;
                _pb.FormClosed += new FormClosedEventHandler(_pb_FormClosed);
            }
            _pb.ShowDialog();
            _pb.Dispose();

            // In synchronous mode Tag starts as null, so an Exception here can only have been
            // stored by StopProgress before it closed the dialog.
            if ((asyncProgress == false) && (_pb.Tag is Exception))
            {
                throw _pb.Tag as Exception;
            }

        }

        /// <summary>
        /// Handles every close of the dialog, including the one StopProgress makes; Abort is called
        /// only while the job thread is still alive.
        /// </summary>
        void _pb_FormClosed(object sender, FormClosedEventArgs e)
        {
            //User aborted the operation window
            if ((_currentTh != null) && _currentTh.IsAlive)
            {
                _currentTh.Abort();
            }
        }

        /// <summary>
        /// If the dialog is still visible, the exception goes into its Tag and the dialog is
        /// closed. If not, the user closed it first, and EndAsyncUpdate is told so through
        /// pbFormClosed. The error box appears only in asynchronous mode, because synchronous
        /// callers get the exception rethrown by StartProgres instead.
        /// </summary>
        private void StopProgress(Exception ex, object args)
        {
            try
            {
                bool pbFormClosed = false;
                bool tagNotNullVal = _pb.Tag != null;
                if (_pb != null)
                {
                    if (_pb.Visible)
                    {
                        _pb.Tag = ex;
                        _pb.Close();
                    }
                    else
                        pbFormClosed = true;
                    
                }
                if ((tagNotNullVal) && (ex != null))
                {
                    Gizmox.WebGUI.Forms.MessageBox.Show(Language.GetTranslation("An exception occurred Error: ") + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
                }
                ArrayList lstArguments = args as ArrayList;
                EndAsyncUpdate(pbFormClosed, lstArguments != null ? lstArguments[lstArguments.Count - 1] : null);
            }
            catch { }
        }

        /// <summary>
        /// Empty hook called after each job; abort is true when the dialog had already closed, and
        /// args is the job delegate from the end of the list, not the caller's arguments.
        /// </summary>
        protected virtual void EndAsyncUpdate(bool abort, object args)
        {
        }

        /// <summary>
        /// Opens the link in a new browser window by running window.open through a javascript: link
        /// aimed at the top frame; errors are ignored.
        /// </summary>
        internal void OpenLinkNewTab(string link)
        {
            try
            {
                Gizmox.WebGUI.Forms.LinkParameters linkParameters = new Gizmox.WebGUI.Forms.LinkParameters();
                linkParameters.Target = "_top";
                Gizmox.WebGUI.Forms.Link.Open("javascript:void(window.open('" + link + "'))", linkParameters);
            }
            catch { }
        }

        /// <summary>
        /// Names the attachment after the link's last path segment, e.g. "files/report.pdf" gives
        /// "report.pdf", then redirects to the link; errors are ignored.
        /// </summary>
        internal void DownloadFile(string link)
        {
            try
            {
                HttppResponse Response = new HttppResponse();
                Response.AddHeader("content-disposition", "attachment; filename=" + Path.GetFileName(link));
                Response.Redirect(link);
            }
            catch { }
        }
    } 
}
