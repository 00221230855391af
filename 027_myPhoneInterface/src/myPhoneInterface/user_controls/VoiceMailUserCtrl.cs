/*
 * Shows the voicemail messages of one extension in a grid and lets the user refresh, delete, play
 * and mark them heard or unheard. OnLoad and each button handler end up in PopulateVoiceMails,
 * which rescans the voicemail store, rebuilds the rows newest first and styles each row from its
 * heard and removed flags. Each row keeps its VoiceMailInfo in Tag, so the handlers read the
 * selected rows, change flags, persist them with SaveInfo and then refresh. After each population
 * the selection handler is rerun so the button states match the current selection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using Gizmox.WebGUI.Forms;
using SOLLAVEX.Configuration;
using Gizmox.WebGUI.Common.Gateways;
using System.IO;
using VBMutils;

namespace myPhoneInterface.user_controls
{
    public partial class VoiceMailUserCtrl : Base_Controls.BaseControl
    {
        /// <summary>
        /// Holds the derived fonts under the keys "vmbold", "vmstrike" and "vmboldstrike", so each
        /// style is created once per control and reused across refreshes instead of once per row.
        /// </summary>
        private SortedList<string, Font> m_fontcache = new SortedList<string, Font>(); 

        Extension _extension;
        /// <summary>
        /// Only stores the extension; the grid is first filled in OnLoad, and the stored extension
        /// is reused by every refresh.
        /// </summary>
        public VoiceMailUserCtrl(Extension extension)
        {
            InitializeComponent();
            _extension = extension;
        }

        protected override void OnLoad(EventArgs e)
        {
            
            PopulateVoiceMails(_extension.Number);
            
            base.OnLoad(e);
        }

        #region util

        void SetDataGridRowFontHelper(DataGridViewRow dgvr, Font fnt)
        {
            foreach (System.Windows.Forms.DataGridViewCell dgvc in dgvr.Cells)
                dgvc.Style.Font = fnt;
        }

        /// <summary>
        /// Adds a row from the values and also puts each value in the Tag of the matching cell, so
        /// cell i holds objparams[i]; returns the new row index.
        /// </summary>
        int AddDataGridRowHelper(DataGridView dgv, params object[] objparams)
        {
            int r = dgv.Rows.Add(objparams);
            DataGridViewRow dgvr = (DataGridViewRow)dgv.Rows[r];

            for (int i = 0; i < objparams.Length; i++)
                dgvr.Cells[i].Tag = objparams[i];

            return r;
        }

        /// <summary>
        /// Returns false when no voicemail path is set or Scan fails, and true otherwise, including
        /// for an empty mailbox. Rows are cleared only after a successful scan, so a failed scan
        /// leaves the old rows in place.
        /// </summary>
        bool PopulateVoiceMails(string sextension)
        {
            // if voicemail not supported; return.
            if (string.IsNullOrEmpty(Utilities.AppDataPath))
                return false;

            try
            {
                VoiceMailsMgr vmsmgr = new VoiceMailsMgr(Path.Combine(Utilities.AppDataPath, Utilities.VoiceMailRootPath));

                // try to find the voicemail
                List<VoiceMailInfo> vms = new List<VoiceMailInfo>();
                if (!vmsmgr.Scan(sextension, vms, true))
                    return false;
                // clear the datagridview
                m_datagridVoiceMail.Rows.Clear();

                if (vms.Count <= 0)
                    return true;

                // With the comparison below, the newest message ends up at the top.
                if (vms.Count > 1)
                    vms.Sort(new Comparison<VoiceMailInfo>(CompareVoiceMailInfoByDate));

                foreach (VoiceMailInfo vmi in vms)
                {
                    // Duration is in milliseconds and is shown through a DateTime built from its
                    // ticks, e.g. 75000 ms gives 00:01:15.
                    int r = AddDataGridRowHelper(m_datagridVoiceMail,
                      new object[] {
                          vmi.DateCreated.ToLocalTime().ToString(),
                          vmi.CallerId,
                          new DateTime(TimeSpan.FromMilliseconds(vmi.Duration).Ticks).ToString("HH:mm:ss")
                      });

                    // The handlers cast this Tag back to VoiceMailInfo, so every data row needs
                    // it.
                    m_datagridVoiceMail.Rows[r].Tag = vmi;

                    // Unheard and removed gives bold struck-through, unheard only gives bold,
                    // heard and removed gives struck-through, and heard and kept leaves the grid's
                    // default font.
                    if (!vmi.IsHeard && vmi.IsRemoved)
                    {
                        if (!m_fontcache.ContainsKey("vmboldstrike"))
                            m_fontcache["vmboldstrike"] = new Font(m_datagridVoiceMail.Font, FontStyle.Bold | FontStyle.Strikeout);

                        SetDataGridRowFontHelper((DataGridViewRow)m_datagridVoiceMail.Rows[r], m_fontcache["vmboldstrike"]);
                    }
                    else
                        if (!vmi.IsHeard)
                        {
                            if (!m_fontcache.ContainsKey("vmbold"))
                                m_fontcache["vmbold"] = new Font(m_datagridVoiceMail.Font, FontStyle.Bold);

                            SetDataGridRowFontHelper((DataGridViewRow)m_datagridVoiceMail.Rows[r], m_fontcache["vmbold"]);
                        }
                        else
                            if (vmi.IsRemoved)
                            {
                                if (!m_fontcache.ContainsKey("vmstrike"))
                                    m_fontcache["vmstrike"] = new Font(m_datagridVoiceMail.Font, FontStyle.Strikeout);

                                SetDataGridRowFontHelper((DataGridViewRow)m_datagridVoiceMail.Rows[r], m_fontcache["vmstrike"]);
                            }

                }

                return true;
            }
            finally
            {
                // recompute visibility states
                m_datagridVoiceMail_SelectionChanged(null, null);
            }
        }




        /// <summary>
        /// Negating CompareTo puts later dates first: if vmi1 is newer, CompareTo is positive, the
        /// result is negative and vmi1 sorts ahead of vmi2.
        /// </summary>
        int CompareVoiceMailInfoByDate(VoiceMailInfo vmi1, VoiceMailInfo vmi2)
        {
            return -/*reverse sort display*/vmi1.DateCreated.CompareTo(vmi2.DateCreated);
        }




        #endregion

        #region events

        void m_btnVoiceMailRefresh_Click(object sender, EventArgs e)
        {
                PopulateVoiceMails(_extension.Number);
        }

        void m_btnVoiceMailDelete_Click(object sender, EventArgs e)
        {
            if (m_datagridVoiceMail.SelectedRows.Count <= 0)
                return;

            foreach (DataGridViewRow dgvr in m_datagridVoiceMail.SelectedRows)
            {
                VBMutils.VoiceMailInfo vmi = (VBMutils.VoiceMailInfo)dgvr.Tag;

                // Only flags the message as removed (saved with the message); the refresh then
                // shows it struck through rather than dropping it.
                vmi.Removed(true);
                vmi.SaveInfo();
            }

            // Reloads from storage so the new removed flags show in the row styles.
            m_btnVoiceMailRefresh_Click(null, null);
        }

        void m_btnVoiceMailPlay_Click(object sender, EventArgs e)
        {
            // Plays only when exactly one row is selected, matching how the Play button is
            // enabled.
            if (m_datagridVoiceMail.SelectedRows.Count != 1)
                return;

            VBMutils.VoiceMailInfo vmi = (VBMutils.VoiceMailInfo)m_datagridVoiceMail.SelectedRows[0].Tag;

            // The command is encoded as UTF-8 and then as hex, so the pipe-separated extension and
            // file name travel as plain hex characters in the gateway reference to this control.
            string filecmdparams = string.Format("playvoicemail|{0}|{1}", vmi.Extension, vmi.Filename);
            string filecmdparamsenc = Utilities.ToHexString(Encoding.UTF8.GetBytes(filecmdparams));

            // The refresh rebuilds every row, but vmi and the encoded command were taken before
            // it, so the link still opens the chosen message.
            if (!vmi.IsHeard)
            {
                vmi.Heard(true);
                vmi.SaveInfo();
                m_btnVoiceMailRefresh_Click(null, null);
            }

            LinkParameters p = new LinkParameters();
            // "_self" opens the gateway link in the current window.
            p.Target = "_self";

            Link.Open(new GatewayReference(this, filecmdparamsenc), p);
        }

        void m_btnVoiceMailMarkAsHeard_Click(object sender, EventArgs e)
        {
            if (m_datagridVoiceMail.SelectedRows.Count <= 0)
                return;

            foreach (DataGridViewRow dgvr in m_datagridVoiceMail.SelectedRows)
            {
                VBMutils.VoiceMailInfo vmi = (VBMutils.VoiceMailInfo)dgvr.Tag;

                // Only messages that are still unheard are changed and saved; heard ones are left
                // alone.
                if (!vmi.IsHeard)
                {
                    vmi.Heard(true);
                    vmi.SaveInfo();
                }
            }

            m_btnVoiceMailRefresh_Click(null, null);
        }

        void m_btnVoiceMailMarkAsUnheard_Click(object sender, EventArgs e)
        {
            if (m_datagridVoiceMail.SelectedRows.Count <= 0)
                return;

            foreach (DataGridViewRow dgvr in m_datagridVoiceMail.SelectedRows)
            {
                VBMutils.VoiceMailInfo vmi = (VBMutils.VoiceMailInfo)dgvr.Tag;
                // A row being added is selected before its message is put in its Tag.
                if (vmi == null)
                    continue;

                // Only heard messages are changed and saved, so unheard ones are not rewritten.
                if (vmi.IsHeard)
                {
                    vmi.Heard(false);
                    vmi.SaveInfo();
                }
            }

            m_btnVoiceMailRefresh_Click(null, null);
        }

        /// <summary>
        /// Play needs exactly one selected row and Delete at least one. Mark as heard needs at
        /// least one unheard message selected, and Mark as unheard at least one heard one. For
        /// example, two heard rows leave Play and Mark as heard off, and Delete and Mark as unheard
        /// on.
        /// </summary>
        void m_datagridVoiceMail_SelectionChanged(object sender, EventArgs e)
        {
            int r = m_datagridVoiceMail.SelectedRows.Count;

            m_btnVoiceMailPlay.Enabled = (r == 1);
            m_btnVoiceMailDelete.Enabled = (r > 0);

            int heardcount = 0;
            int unheardcount = 0;

            foreach (DataGridViewRow dgvr in m_datagridVoiceMail.SelectedRows)
            {
                VBMutils.VoiceMailInfo vmi = (VBMutils.VoiceMailInfo)dgvr.Tag;
                // A row being added is selected before its message is put in its Tag.
                if (vmi == null)
                    continue;

                if (vmi.IsHeard)
                    heardcount++;
                else
                    unheardcount++;
            }

            m_btnVoiceMailMarkAsHeard.Enabled = (unheardcount > 0);
            m_btnVoiceMailMarkAsUnheard.Enabled = (heardcount > 0);
        }
        #endregion
    }
}
