/*
 * Builds a support page of help links plus a button that packs the application's log files into a
 * zip archive for download. A click writes the zip to a temporary path kept in _filePath. It then
 * opens a gateway link back to this control. The framework answers that link through
 * ProcessRequest, which sends the file at _filePath, so a click must succeed before the download
 * request comes in.
 */
using System;
using System.IO;
using System.Drawing;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Gateways;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common.Interfaces;
using ICSharpCode.SharpZipLib.Zip;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface
{
    public class SupportPage : BaseControl, IGatewayComponent
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private GroupBox groupBox1;
        private Label label2;
        private LinkLabel linkLabel1;
        private Label label3;
        private PictureBox pictureBox1;
        private GroupBox groupBox2;
        private LinkLabel linkLabel2;
        private Label label4;
        private PictureBox pictureBox2;
        private GroupBox groupBox3;
        private PictureBox pictureBox3;
        private GroupBox groupBox4;
        private Label label6;
        private PictureBox pictureBox4;
        private PictureBox phonePictureBox;
        private Label label5;
        private LinkLabel linkLabel3;
        private Button genSupportButton;
        private Label label7;
        private LinkLabel linkLabel5;
        /// <summary>
        /// Set by each button click and read by ProcessRequest; before any click it is null.
        /// </summary>
        private string _filePath;

        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            IconResourceHandle resources = new IconResourceHandle();
            IconResourceHandle resources2 = new IconResourceHandle();
            IconResourceHandle resources3 = new IconResourceHandle();
            IconResourceHandle resources4 = new IconResourceHandle();
            IconResourceHandle resources5 = new IconResourceHandle();

            this.label1 = new Label();
            this.groupBox1 = new GroupBox();
            this.linkLabel1 = new LinkLabel();
            this.label3 = new Label();
            this.pictureBox1 = new PictureBox();
            this.label2 = new Label();
            this.groupBox2 = new GroupBox();
            this.linkLabel2 = new LinkLabel();
            this.label4 = new Label();
            this.pictureBox2 = new PictureBox();
            this.groupBox3 = new GroupBox();
            this.label5 = new Label();
            this.linkLabel3 = new LinkLabel();
            this.pictureBox3 = new PictureBox();
            this.groupBox4 = new GroupBox();
            this.genSupportButton = new Button();
            this.label7 = new Label();
            this.linkLabel5 = new LinkLabel();
            this.label6 = new Label();
            this.pictureBox4 = new PictureBox();
            this.phonePictureBox = new PictureBox();
            this.SuspendLayout();
            this.label1.ClientAction = null;
            this.label1.DragTargets = new Component[0];
            this.label1.Font = new System.Drawing.Font( "Tahoma", 10F, System.Drawing.FontStyle.Bold );
            this.label1.Location = new Point( 27, 5 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 0xbf, 0x10 );
            this.label1.TabIndex = 0;
            this.label1.Text = "supp.title";
            this.groupBox1.Anchor = ((AnchorStyles)( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right ));
            this.groupBox1.ClientAction = null;
            this.groupBox1.Controls.Add( this.linkLabel1 );
            this.groupBox1.Controls.Add( this.label3 );
            this.groupBox1.Controls.Add( this.pictureBox1 );
            this.groupBox1.DragTargets = new Component[0];
            this.groupBox1.FlatStyle = FlatStyle.Flat;
            this.groupBox1.Location = new Point( 5, 0x33 );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size( 770, 70 );
            this.groupBox1.TabIndex = 1;
            this.linkLabel1.ClientAction = null;
            this.linkLabel1.DragTargets = new Component[0];
            this.linkLabel1.Location = new Point( 0x1c, 0x27 );
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size( 0x200, 0x13 );
            this.linkLabel1.TabIndex = 4;
            this.linkLabel1.Text = "http://www.brivolia.example/manual/BRIVOLIAPhoneSystemManual5.pdf";
            this.linkLabel1.Url = "http://www.brivolia.example/manual/BRIVOLIAPhoneSystemManual5.pdf";
            this.label3.ClientAction = null;
            this.label3.DragTargets = new Component[0];
            this.label3.Location = new Point( 0x1c, 0x12 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 0x262, 0x10 );
            this.label3.TabIndex = 2;
            this.label3.Text = "supp.hlplb";
            this.pictureBox1.ClientAction = null;
            this.pictureBox1.DragTargets = new Component[0];
            resources.File = "manual16x16.png";
            this.pictureBox1.Image = (ResourceHandle)resources;
            this.pictureBox1.Location = new Point( 6, 0x12 );
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size( 0x10, 0x10 );
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox1.TabIndex = 3;
            this.label2.ClientAction = null;
            this.label2.DragTargets = new Component[0];
            this.label2.Location = new Point( 5, 0x1f );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 0x241, 0x10 );
            this.label2.TabIndex = 2;
            this.label2.Text = "supp.hlplb";
            this.groupBox2.Anchor = ((AnchorStyles)( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right ));
            this.groupBox2.ClientAction = null;
            this.groupBox2.Controls.Add( this.linkLabel2 );
            this.groupBox2.Controls.Add( this.label4 );
            this.groupBox2.Controls.Add( this.pictureBox2 );
            this.groupBox2.DragTargets = new Component[0];
            this.groupBox2.FlatStyle = FlatStyle.Flat;
            this.groupBox2.Location = new Point( 5, 0x7f );
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size( 770, 0x31 );
            this.groupBox2.TabIndex = 1;
            this.linkLabel2.ClientAction = null;
            this.linkLabel2.DragTargets = new Component[0];
            this.linkLabel2.Location = new Point( 0xeb, 0x16 );
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size( 0x131, 0x13 );
            this.linkLabel2.TabIndex = 4;
            this.linkLabel2.Text = "http://www.brivolia.example/support/index.html";
            this.linkLabel2.Url = "http://www.brivolia.example/support/index.html";
            this.label4.ClientAction = null;
            this.label4.DragTargets = new Component[0];
            this.label4.Location = new Point( 0x1c, 0x16 );
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size( 0xcd, 13 );
            this.label4.TabIndex = 2;
            this.label4.Text = "supp.gr2.hlplb";
            this.pictureBox2.ClientAction = null;
            this.pictureBox2.DragTargets = new Component[0];
            resources2.File = "help16x16.png";
            this.pictureBox2.Image = (ResourceHandle)resources2;
            this.pictureBox2.Location = new Point( 6, 0x13 );
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size( 0x10, 0x10 );
            this.pictureBox2.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox2.TabIndex = 3;
            this.groupBox3.Anchor = ((AnchorStyles)( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right ));
            this.groupBox3.ClientAction = null;
            this.groupBox3.Controls.Add( this.label5 );
            this.groupBox3.Controls.Add( this.linkLabel3 );
            this.groupBox3.Controls.Add( this.pictureBox3 );
            this.groupBox3.DragTargets = new Component[0];
            this.groupBox3.FlatStyle = FlatStyle.Flat;
            this.groupBox3.Location = new Point( 5, 0xb6 );
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size( 770, 0x2e );
            this.groupBox3.TabIndex = 1;
            this.label5.ClientAction = null;
            this.label5.DragTargets = new Component[0];
            this.label5.Location = new Point( 0x1c, 0x16 );
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size( 0xc3, 13 );
            this.label5.TabIndex = 2;
            this.label5.Text = "supp.gr3.hlplb";
            this.linkLabel3.ClientAction = null;
            this.linkLabel3.DragTargets = new Component[0];
            this.linkLabel3.Location = new Point( 0xed, 0x16 );
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.Size = new System.Drawing.Size( 0x131, 0x13 );
            this.linkLabel3.TabIndex = 4;
            this.linkLabel3.Text = "http://www.brivolia.example/forums";
            this.linkLabel3.Url = "http://www.brivolia.example/forums";
            this.pictureBox3.ClientAction = null;
            this.pictureBox3.DragTargets = new Component[0];
            resources3.File = "forum16x16.png";
            this.pictureBox3.Image = (ResourceHandle)resources3;
            this.pictureBox3.Location = new Point( 6, 0x13 );
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size( 0x10, 0x10 );
            this.pictureBox3.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox3.TabIndex = 3;
            this.groupBox4.Anchor = ((AnchorStyles)( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right ));
            this.groupBox4.ClientAction = null;
            this.groupBox4.Controls.Add( this.genSupportButton );
            this.groupBox4.Controls.Add( this.label7 );
            this.groupBox4.Controls.Add( this.linkLabel5 );
            this.groupBox4.Controls.Add( this.label6 );
            this.groupBox4.Controls.Add( this.pictureBox4 );
            this.groupBox4.DragTargets = new Component[0];
            this.groupBox4.FlatStyle = FlatStyle.Flat;
            this.groupBox4.Location = new Point( 5, 0xea );
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size( 770, 0x8a );
            this.groupBox4.TabIndex = 1;
            this.genSupportButton.Anchor = ((System.Windows.Forms.AnchorStyles)( AnchorStyles.Top | AnchorStyles.Right ));
            this.genSupportButton.ClientAction = null;
            this.genSupportButton.DragTargets = new Component[0];
            this.genSupportButton.Location = new Point( 0x286, 110 );
            this.genSupportButton.Name = "genSupportButton";
            this.genSupportButton.Size = new System.Drawing.Size( 0x76, 0x17 );
            this.genSupportButton.TabIndex = 5;
            this.genSupportButton.Text = "supp.gr4.genbtn";
            this.genSupportButton.TextImageRelation = TextImageRelation.Overlay;
            this.genSupportButton.Click += new EventHandler( this.genSupportButton_Click );
            this.label7.ClientAction = null;
            this.label7.DragTargets = new Component[0];
            this.label7.Location = new Point( 0x1c, 0x42 );
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size( 0x296, 0x29 );
            this.label7.TabIndex = 2;
            this.label7.Text = "supp.gr4.hlplb2";
            this.linkLabel5.ClientAction = null;
            this.linkLabel5.DragTargets = new Component[0];
            this.linkLabel5.Location = new Point( 0x1c, 0x2f );
            this.linkLabel5.Name = "linkLabel5";
            this.linkLabel5.Size = new System.Drawing.Size( 0x152, 0x13 );
            this.linkLabel5.TabIndex = 4;
            this.linkLabel5.Text = "http://www.brivolia.example/forums";
            this.linkLabel5.Url = "http://www.brivolia.example/forums";
            this.label6.ClientAction = null;
            this.label6.DragTargets = new Component[0];
            this.label6.Location = new Point( 0x1c, 0x10 );
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size( 0x296, 0x1f );
            this.label6.TabIndex = 2;
            this.label6.Text = "supp.gr4.hlplb1";
            this.pictureBox4.ClientAction = null;
            this.pictureBox4.DragTargets = new Component[0];
            resources4.File = "mail16x16.png";
            this.pictureBox4.Image = (ResourceHandle)resources4;
            this.pictureBox4.Location = new Point( 6, 0x2f );
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size( 0x10, 0x10 );
            this.pictureBox4.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox4.TabIndex = 3;
            this.phonePictureBox.ClientAction = null;
            this.phonePictureBox.DragTargets = new Component[0];
            resources5.File = "brivolia.png";
            this.phonePictureBox.Image = (ResourceHandle)resources5;
            this.phonePictureBox.Location = new Point( 5, 5 );
            this.phonePictureBox.Name = "phonePictureBox";
            this.phonePictureBox.Size = new System.Drawing.Size( 0x10, 0x10 );
            this.phonePictureBox.SizeMode = PictureBoxSizeMode.Normal;
            this.phonePictureBox.TabIndex = 0;
            base.AutoScroll = true;
            base.Controls.Add( this.phonePictureBox );
            base.Controls.Add( this.groupBox4 );
            base.Controls.Add( this.groupBox3 );
            base.Controls.Add( this.groupBox2 );
            base.Controls.Add( this.label2 );
            base.Controls.Add( this.groupBox1 );
            base.Controls.Add( this.label1 );
            base.Location = new Point( 15, 15 );
            base.Size = new System.Drawing.Size( 0x318, 0x197 );
            this.Text = "SupportPage";
            this.ResumeLayout( false );
        }

        public SupportPage()
        {
            InitializeComponent();
        }

        #region IGatewayComponent Members

        private void genSupportButton_Click( object sender, System.EventArgs e )
        {
            try
            {
                // Select path to write the zip file to.
                string TempFolder = System.IO.Path.GetTempPath();
                // GetTempFileName returns a full path, so Path.Combine keeps that path and
                // "logs.zip" is appended to it rather than placed under TempFolder.
                _filePath =System.IO.Path.Combine(TempFolder, System.IO.Path.GetTempFileName() + "logs.zip" );
                ZipOutputStream zipStream = new ZipOutputStream( File.Create( _filePath ) );
                // Level 9 is the strongest deflate compression SharpZipLib accepts.
                zipStream.SetLevel( 9 );

                System.IO.DirectoryInfo directoryLogs = new DirectoryInfo( System.IO.Path.Combine( Utilities.AppPath, @"Data\Logs" ) );
                FileInfo[] Files = directoryLogs.GetFiles( "*.*" );
                if (Files != null)
                {
                    foreach (System.IO.FileInfo LogFile in Files)
                    {
                        // The match runs on the full path, so any folder or file whose path
                        // contains these strings is skipped.
                        if (!LogFile.FullName.Contains("Thumbs.db") && !LogFile.FullName.Contains(".svn"))
                        {
                            // Each log is copied into the temp folder, overwriting an earlier copy
                            // of the same name, and the copy is what gets zipped.
                            string strTempFilePath = System.IO.Path.Combine(TempFolder, LogFile.Name);
                            System.IO.File.Copy(LogFile.FullName, strTempFilePath, true);
                            // The backslash in the entry name places every log under a LogFiles
                            // folder inside the archive.
                            AddEntry(zipStream, "LogFiles" + @"\" + LogFile.Name, strTempFilePath);
                        }
                    }
                }

                // Finish writes the archive's central directory; Close also closes the underlying
                // file so ProcessRequest can read it later.
                zipStream.Finish();
                zipStream.Close();
                if (Files != null)
                {
                    LinkParameters Params = new LinkParameters();
                    Params.Target = "_self";
                    // The "GenSupport" gateway request opens in the same window and is answered by
                    // ProcessRequest.
                    Link.Open(new GatewayReference(this, "GenSupport"), Params);
                }
            }
            catch( Exception ex )
            {
                MessageBox.Show( Language.GetTranslation( "An exception occurred " ) + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation( "BRIVOLIA Interface" ), MessageBoxButtons.OK, MessageBoxIcon.Hand );
            }
        }

        /// <summary>
        /// Starts an entry named dir with a Unicode name, then reads the whole file into one buffer
        /// sized to its length and writes it as the entry's data.
        /// </summary>
        public static void AddEntry( ZipOutputStream zipStream, string dir, string filePath )
        {
            try
            {
                ZipEntry entry = new ZipEntry( dir );
                entry.IsUnicodeText = true;
                zipStream.PutNextEntry( entry );
                using( FileStream stream = File.OpenRead( filePath ) )
                {
                    byte[] buffer = new byte[stream.Length];
                    stream.Read( buffer, 0, buffer.Length );
                    zipStream.Write( buffer, 0, buffer.Length );
                }
            }
            catch( Exception ex )
            {
                throw ex;
            }
        }

        void IGatewayComponent.ProcessRequest( IContext objContext, string strAction )
        {
            objContext.HttpContext.Response.ContentType = "zip";
            // Spaces become underscores because the filename in the header is not quoted.
            string FileName = Path.GetFileName( _filePath ).Replace( " ", "_" );
            objContext.HttpContext.Response.AddHeader( "content-disposition", "attachment; filename=" + FileName );
            objContext.HttpContext.Response.WriteFile( _filePath );
            // An expiry of -1 marks the response as already expired, so the browser does not reuse
            // a cached archive.
            objContext.HttpContext.Response.Expires = -1;
        }
        #endregion
    }
}
