/*
 * The list holds a fixed set of five service names, and each row's Tag keeps the name used for the
 * restart. States are read when the control is built and again after each restart, not
 * continuously. Restart handles the selected rows one by one; a failure on one row is reported and
 * the loop goes on to the next.
 */
using System;
using System.ServiceProcess;
using Gizmox.WebGUI.Forms;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface
{
    /// <summary>
    /// The phone system's Windows services with their state; Restart stops and starts the
    /// selected ones. Where the service manager is not there (not Windows), the state reads as
    /// not available and a restart gives the error message.
    /// </summary>
    public class RestartServices : BaseControl
    {
        private static readonly string[] services = { ServicesNames.ConfigurationService, ServicesNames.PhoneSystem,
            ServicesNames.DataBaseServer, ServicesNames.FaxServer, ServicesNames.TunnelingProxy };
        private Gizmox.WebGUI.Forms.ListView servicesListView;
        private Gizmox.WebGUI.Forms.Button restartButton;

        public RestartServices()
        {
            InitializeComponent();
            LoadServices();
        }

        private void LoadServices()
        {
            // Clears first so a reload replaces the rows instead of adding a second set.
            servicesListView.Items.Clear();
            foreach (string name in services)
            {
                System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(name);
                item.SubItems.Add(GetStatus(name));
                item.Tag = name;
                servicesListView.Items.Add(item);
            }
        }

        /// <summary>
        /// The controller is disposed right after Status is read. Any exception, such as a service
        /// that is not installed, gives the translated "not available" text for that row only, so
        /// the rest of the list still loads.
        /// </summary>
        private static string GetStatus(string name)
        {
            try
            {
                using (ServiceController service = new ServiceController(name))
                    return service.Status.ToString();
            }
            catch (Exception)
            {
                return Language.GetTranslation("not available");
            }
        }

        private void restartButton_Click(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.ListViewItem item in servicesListView.SelectedItems)
            {
                try
                {
                    Utilities.RestartService(item.Tag as string);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message,
                        Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Reloads after the loop even when some restarts failed, so the shown states reflect
            // the outcome; with nothing selected it only refreshes.
            LoadServices();
        }

        private void InitializeComponent()
        {
            this.servicesListView = new Gizmox.WebGUI.Forms.ListView();
            this.restartButton = new Gizmox.WebGUI.Forms.Button();
            this.SuspendLayout();
            this.servicesListView.View = System.Windows.Forms.View.Details;
            this.servicesListView.FullRowSelect = true;
            this.servicesListView.Columns.Add(new Gizmox.WebGUI.Forms.ColumnHeader { Text = "Service", Width = 300 });
            this.servicesListView.Columns.Add(new Gizmox.WebGUI.Forms.ColumnHeader { Text = "Status", Width = 150 });
            this.servicesListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.restartButton.Text = Language.GetTranslation("Restart");
            this.restartButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.restartButton.Click += new EventHandler(this.restartButton_Click);
            this.Controls.Add(this.servicesListView);
            this.Controls.Add(this.restartButton);
            this.ResumeLayout(false);
        }
    }
}
