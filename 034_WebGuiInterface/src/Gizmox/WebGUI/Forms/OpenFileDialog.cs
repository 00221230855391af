/*
 * Wraps a Windows Forms open-file dialog and turns the chosen names into HttpPostedFileHandle
 * entries. When the user accepts, the inner FileOk handler appends one handle per name to the list
 * behind Files, then raises this class's FileOk. ShowDialog shows the inner dialog modally and
 * disposes it when it closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Gizmox.WebGUI.Common.Resources;

namespace Gizmox.WebGUI.Forms
{
    public class OpenFileDialog
    {
        private System.Windows.Forms.OpenFileDialog openFileDlg;
        private List<HttpPostedFileHandle> postFileHandle;
        public event CancelEventHandler FileOk;

        public OpenFileDialog()
        {
            openFileDlg = new System.Windows.Forms.OpenFileDialog
                ();
            openFileDlg.FileOk += new System.ComponentModel.CancelEventHandler(openFileDlg_FileOk);
            postFileHandle = new List<HttpPostedFileHandle>();
        }

        /// <summary>
        /// Handles are added before subscribers run, and the list is never cleared, so repeated
        /// accepts pile up. Passing the same e lets a subscriber set Cancel to keep the dialog
        /// open.
        /// </summary>
        void openFileDlg_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            HttpPostedFileHandle handle;

            foreach (String fileName in openFileDlg.FileNames)
            {
                handle = new HttpPostedFileHandle();
                handle.PostedFileName = fileName;
                postFileHandle.Add(handle);
            }
            if (this.FileOk != null)
            {
                this.FileOk(this, e);
            }
        }

        public bool Multiselect
        {
            set 
            {
                openFileDlg.Multiselect = value;
            }
        }

        /// <summary>
        /// The value is dropped.
        /// </summary>
        public int MaxFileSize
        {
            set
            {
            }
        }

        public String Title
        {
            set
            {
                openFileDlg.Title = value;
            }
        }

        public List<HttpPostedFileHandle> Files
        {
            get
            {
                return postFileHandle;
            }
        }

        /// <summary>
        /// The dialog result is discarded, so callers learn of a choice only through FileOk or
        /// Files.
        /// </summary>
        public void ShowDialog()
        {
            openFileDlg.ShowDialog();
            openFileDlg.Dispose();
        }

        /// <summary>
        /// Releases nothing; the inner dialog is disposed at the end of ShowDialog.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
