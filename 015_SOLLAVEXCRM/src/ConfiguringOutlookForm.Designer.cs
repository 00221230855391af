namespace SOLLAVEX.CRM
{
    partial class ConfiguringOutlookForm
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para la compatibilidad del Diseñador.
        /// No se puede modificar el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfiguringOutlookForm));
            this.configurationProgressBar = new System.Windows.Forms.ProgressBar();
            this.lblProgress = new System.Windows.Forms.Label();
            this.lblProgressDetail = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // configurationProgressBar
            // 
            this.configurationProgressBar.Location = new System.Drawing.Point(66, 12);
            this.configurationProgressBar.Name = "configurationProgressBar";
            this.configurationProgressBar.Size = new System.Drawing.Size(340, 23);
            this.configurationProgressBar.TabIndex = 1;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Location = new System.Drawing.Point(12, 16);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(48, 13);
            this.lblProgress.TabIndex = 0;
            this.lblProgress.Text = "Progress";
            // 
            // lblProgressDetail
            // 
            this.lblProgressDetail.AutoSize = true;
            this.lblProgressDetail.Location = new System.Drawing.Point(63, 49);
            this.lblProgressDetail.Name = "lblProgressDetail";
            this.lblProgressDetail.Size = new System.Drawing.Size(96, 13);
            this.lblProgressDetail.TabIndex = 2;
            this.lblProgressDetail.Text = "Configuring CRM...";
            // 
            // ConfiguringOutlookForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(418, 82);
            this.Controls.Add(this.lblProgressDetail);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.configurationProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfiguringOutlookForm";
            this.Text = "Configuring CRM, please wait...";
            this.Shown += new System.EventHandler(this.ConfiguringOutlookForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ProgressBar configurationProgressBar;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Label lblProgressDetail;
    }
}
