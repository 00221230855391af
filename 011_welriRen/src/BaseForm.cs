/*
 * Translates control captions from their Tag keys, and runs a delegate on a background thread
 * while a modal progress dialog blocks the caller. AsyncOp starts the worker thread and then shows
 * the dialog. The worker calls the delegate and posts its result or error back to the UI thread.
 * StopProgress stores the result in the dialog's Tag and closes the dialog, so ShowDialog returns
 * and that Tag becomes AsyncOp's return value. Each call replaces the shared _pb and _currentTh
 * fields.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Threading;

namespace _welriRen
{
    public class BaseForm : Form
    {
        #region private members
        private delegate void StartPrgrsDelg(string title, Boolean displCloseBtn);
        private delegate void StopPrgrsDelg(object obj, String err, string stackTrace);
        private WebGuiInterface.ProgressBarForm _pb = null;
        private Thread _currentTh = null;
        #endregion

        #region public members
        public delegate object FctToExecute();

        public void UpdateStrings()
        {
            TranslateControl(this);
        }

        /// <summary>
        /// Walks the control tree recursively. List and grid columns get their header text from
        /// each column's Tag, other controls get Text from their own Tag, and then every child
        /// control is visited.
        /// </summary>
        public static void TranslateControl(Control control)
        {
            if (control is ListView)
            {
                ListView list = control as ListView;
                foreach (ColumnHeader item in list.Columns)
                {
                    if (item.Tag != null)
                    {
                        item.Text = LangDict.GetTranslation(item.Tag.ToString());
                    }
                }

            }
            else if (control is DataGridView)
            {
                DataGridView list = control as DataGridView;
                foreach (DataGridViewColumn item in list.Columns)
                {
                    if (item.Tag != null)
                    {
                        item.HeaderText = LangDict.GetTranslation(item.Tag.ToString());
                    }
                }
            }
            else if (control is ComboBox)
            {
                ComboBox list = control as ComboBox;
                for (int i = 0; i < list.Items.Count; i++)
                {
                }
            }
            else if (control.Tag != null)
            {
                control.Text = LangDict.GetTranslation(control.Tag.ToString());
            }

            foreach (Control item in control.Controls)
            {
                TranslateControl(item);
            }
        }

        internal object AsyncOp(object args, FctToExecute thFct, String action, Boolean displCloseBtn)
        {
            _currentTh = new Thread(AsyncThHandler);
            _currentTh.IsBackground = true;
            // Arguments that are not an ArrayList are replaced by an empty list. The delegate is
            // appended last, which is the position AsyncThHandler reads it from.
            if (!(args is ArrayList)) args = new ArrayList();
            (args as ArrayList).Add(thFct);
            _currentTh.Start(args);
            return StartProgres(action, displCloseBtn);
        }

        private void AsyncThHandler(object args)
        {
            string err = string.Empty;
            string stackTrace = string.Empty;
            object retRes = null;
            try
            {
                ArrayList argsUnpacked = args as ArrayList;
                // Calls the delegate taken from the final list entry; the earlier entries are left
                // to the delegate's own captured state.
                retRes = (argsUnpacked[argsUnpacked.Count - 1] as FctToExecute)();
            }
            catch (Exception e)
            {
                // A user abort is recognised by its exception type; the return still runs the
                // finally block, so the dialog is closed, and no message is shown.
                if (e is ThreadAbortException) return;
                err = e.Message;
                stackTrace = e.StackTrace;
            }
            finally
            {

                StopPrgrsDelg spd = new StopPrgrsDelg(StopProgress);
                // BeginInvoke queues StopProgress on the form's UI thread, so the dialog is only
                // touched from the thread that owns it.
                BeginInvoke(spd, new Object[] { retRes, err, stackTrace });
            }
        }

        private Object StartProgres(String action, Boolean displCloseBtn)
        {
            _pb = new WebGuiInterface.ProgressBarForm(action);
            if (displCloseBtn)
            {
                _pb.ControlBox = true;
                _pb.FormClosed += new FormClosedEventHandler(_pb_FormClosed);
            }
            // ShowDialog blocks here but keeps pumping messages, which lets the queued
            // StopProgress run and close the dialog.
            _pb.ShowDialog();
            Object retVal = _pb.Tag;
            _pb.Dispose();
            return retVal;
        }

        void _pb_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the dialog by its close button aborts the worker if it is still running.
            if (_currentTh != null && _currentTh.IsAlive)
                _currentTh.Abort();
        }

        private void StopProgress(object retRes, string err, string stackTrace)
        {
            try
            {
                // The result is stored before Close so StartProgres can read it once ShowDialog
                // returns. Any exception in this method is swallowed by the empty catch.
                _pb.Tag = retRes;
                if (_pb != null && _pb.Visible) _pb.Close();
                // An empty error string means the delegate finished without throwing.
                if (err != string.Empty)
                {
                    MessageBox.Show(LangDict.GetTranslation("An exception occurred Error: ") + err, LangDict.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
