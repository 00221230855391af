/*
 * Installer component that registers the service with Windows. The RunInstaller attribute lets the
 * installer helper used for /install and /uninstall find it in the assembly.
 */
using System.Configuration.Install;
using System.ComponentModel;
using System.ServiceProcess;

namespace VoiceMailScanner
{
    /// <summary>
    /// Installs the service.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : System.Configuration.Install.Installer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;
        private System.ServiceProcess.ServiceInstaller serviceInstaller1;

        /// <summary>
        /// Disposes the designer components only when called with disposing true, then lets the
        /// base installer clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs as LocalSystem, so no username or password is set. The service is registered as
        /// solraTia and starts automatically.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
            this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();
           
            // 
            // serviceProcessInstaller1
            // 
            this.serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstaller1.Password = null;
            this.serviceProcessInstaller1.Username = null;
            // 
            // serviceInstaller1
            // 
            this.serviceInstaller1.Description = "BRIVOLIA PhoneSystem Call History";
            this.serviceInstaller1.DisplayName = "BRIVOLIA PhoneSystem Call History";
            this.serviceInstaller1.ServiceName = "solraTia";
            this.serviceInstaller1.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.serviceProcessInstaller1,this.serviceInstaller1});

        }

        public ProjectInstaller()
        {
            // The installers are built in the constructor so that they exist when installation
            // runs.
            InitializeComponent();
        }
    }
}
