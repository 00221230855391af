/*
 * Checks remote download sources for newer versions of the phone system, the call assistant, the
 * device list, phone, gateway and provider templates, translations and prompt sets, and lets the
 * user download them. StartUpdate runs every network check in turn. It fills version strings, one
 * UpdatePair dictionary per list and one error string per section, then raises finishEvent. OnLoad
 * then reads that state to colour the status labels and build one checkbox row per dictionary
 * entry, so the check has to finish before the control loads. Template and translation buttons
 * copy files that StartUpdate already extracted to the temp folder; prompt-set and call assistant
 * downloads run on background threads that the parent MainForm's TimerEvent polls until they end.
 * The phone system download goes through the gateway in ProcessRequest, which redirects to the
 * address held in the button's Tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Xml;
using System.Threading;
using SOLLAVEX.Configuration;

using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Control = System.Windows.Forms.Control;

namespace WebGuiInterface
{
	/// <summary>
	/// Implementing IGatewayComponent lets a link opened on this control's gateway reach
	/// ProcessRequest, which phsysDwnButton_Click relies on.
	/// </summary>
	public class VersionUpdates : WebGuiInterface.Base_Controls.BaseControl, Gizmox.WebGUI.Common.Interfaces.IGatewayComponent
	{
		#region Variables

		private Gizmox.WebGUI.Forms.Label label1;
		private Gizmox.WebGUI.Forms.GroupBox groupBox1;
		/// <summary>
		/// Its Tag receives the second line of the phone system version file, the download address
		/// that ProcessRequest redirects to. The button is enabled only when the available build is
		/// higher than the installed one.
		/// </summary>
		private Gizmox.WebGUI.Forms.Button phsysDwnButton;

		#region Install/Available labels

		private Gizmox.WebGUI.Forms.Label yoourVersLabel;
		private Gizmox.WebGUI.Forms.Label avVersLabel;
		private Gizmox.WebGUI.Forms.Label instVersLabel;
		private System.ComponentModel.IContainer components;

		#endregion

		private Gizmox.WebGUI.Forms.GroupBox groupBox2;
		private Gizmox.WebGUI.Forms.Label devicesLabel;
		private Gizmox.WebGUI.Forms.Button phDevicesButton;
		private Gizmox.WebGUI.Forms.Label label4;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox10;
		private Gizmox.WebGUI.Forms.Button phProvDwnButton;
		private Gizmox.WebGUI.Forms.GroupBox phProvGroupBox;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox2;
		private Gizmox.WebGUI.Forms.Label label12;

		/// <summary>
		/// Designer-placed template row. AddControlsToGroupBox takes its Y position as the first
		/// row position for every group box, so all lists start at the same offset.
		/// </summary>
		private WebGuiInterface.CheckLabLabUserControl provisioningUserCtrl;
		private Gizmox.WebGUI.Forms.GroupBox voipGateTempGroupBox;
		private WebGuiInterface.CheckLabLabUserControl voipGatewayUserControl;
		private Gizmox.WebGUI.Forms.Button voipGatewayDwnButton;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox1;
		private Gizmox.WebGUI.Forms.Label label5;
		private Gizmox.WebGUI.Forms.GroupBox voipProvGroupBox;
		private WebGuiInterface.CheckLabLabUserControl voipProviderUserCtrl;
		private Gizmox.WebGUI.Forms.Button voipProvDwnButton;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox3;
		private Gizmox.WebGUI.Forms.Label label13;

		private Gizmox.WebGUI.Forms.GroupBox translationGroupBox;
		private WebGuiInterface.CheckLabLabUserControl translationUserControl;
		private Gizmox.WebGUI.Forms.Button languagesDwnButton;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox4;
		private Gizmox.WebGUI.Forms.Label label17;
		private Gizmox.WebGUI.Forms.GroupBox sysPromptsGroupBox;
		private Gizmox.WebGUI.Forms.Button sysPromptsDwnButton;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox6;
		private Gizmox.WebGUI.Forms.Label label25;
		/// <summary>
		/// Besides showing progress, its Visible state tells UserCtrlCheckedChanged that a prompt
		/// download is still running.
		/// </summary>
		private Gizmox.WebGUI.Forms.PictureBox sysPromptsProgress;
		private Gizmox.WebGUI.Forms.Label sysPromptsProgLabel;
		private CheckLabLabUserControl sysPromptsUserCtrl;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox5;
		private Gizmox.WebGUI.Forms.GroupBox callAssistGroupBox;
		private Gizmox.WebGUI.Forms.Button callAssistButton;
		private Gizmox.WebGUI.Forms.Label helpCallAssistLabel;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox7;
		private Gizmox.WebGUI.Forms.Label callAssistVersLabel;

		#region available updates
		/// <summary>
		/// Each dictionary maps a zip entry name, or for prompt sets the list key, to its
		/// UpdatePair. StartUpdate creates them and OnLoad turns each entry into a row; they stay
		/// null until StartUpdate reaches its section.
		/// </summary>
		private Dictionary<string, UpdatePair> _phProvUpdates;
		private Dictionary<string, UpdatePair> _voipGateTemplates;
		private Dictionary<string, UpdatePair> _voipProvTemplates;
		private Dictionary<string, UpdatePair> _sysPromptsDict;
		private Dictionary<string, UpdatePair> _languageDict;

		#endregion

		/// <summary>
		/// Filled from the VERSION parameter in StartUpdate and appended to the installed-version
		/// label in OnLoad.
		/// </summary>
		private string _installVers = string.Empty;
		private string _availbVers = string.Empty;
		/// <summary>
		/// Kept after the check because DownloadCallAssistUpdates writes it to info.txt and into
		/// the CALLASSISTANTVERSION parameter.
		/// </summary>
		private string _callAssistAvailVers = string.Empty;
		/// <summary>
		/// Rows selected for the current prompt download. TimerFunction resets them once the thread
		/// ends and then clears the list; it is created lazily on the first click.
		/// </summary>
		private List<CheckLabLabUserControl> _promptsCtrlList;

		private Gizmox.WebGUI.Forms.PictureBox callAssistPrgPictureBox;
		private Gizmox.WebGUI.Forms.Label callAssistPrgLabel;
		/// <summary>
		/// Set by StartUpdate when devices.xml lists a device id that no installed phone model has;
		/// OnLoad enables phDevicesButton from it.
		/// </summary>
		private bool _devicesNeedUpdate;
		/// <summary>
		/// An empty error string means that section succeeded. StartUpdate writes one per section,
		/// and the background threads write _errCallAssist and _errSysPrompts, which the timer
		/// handlers read once the threads end.
		/// </summary>
		private string _errCallAssist = string.Empty;
		private string _errCheckVers = string.Empty;
		private string _errPhProvUpdate = string.Empty;
		private string _errVoipGateTemplates = string.Empty;
		private string _errVoipProvTemplates = string.Empty;
		private string _errSysPrompts = string.Empty;
		private string _errTranslation = string.Empty;
		private string _errDevices = string.Empty;
		bool _callAssistNeedsUpdate = false;
		/// <summary>
		/// Worker threads for the prompt-set and call assistant downloads. Timer handlers poll
		/// IsAlive and OnDispose aborts them if they are still running.
		/// </summary>
		private Thread _updateSysPromptsTh;
		private Thread _updateCallAssistTh;
		/// <summary>
		/// Found by walking five Parent levels when a download starts. Its TimerEvent drives the
		/// completion polling, and the handlers are removed again by the timer methods and by
		/// Dispose.
		/// </summary>
		private MainForm _mainForm; 

		#endregion
		
		#region Constructor and Dispose method
		public VersionUpdates()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Drops the update dictionaries and stops the worker threads before the progress images
		/// are released. It then detaches both timer handlers so MainForm stops calling into the
		/// disposed control; removing a handler that was never added has no effect.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			_phProvUpdates = null;
			_voipGateTemplates = null;
			_voipProvTemplates = null;
			_sysPromptsDict = null;
			_languageDict = null;

			// Threads are stopped first because DownloadCallAssistUpdates and the prompt thread
			// read controls and fields that are released below.
			this.OnDispose();

			if (sysPromptsProgress.Image != null)
				sysPromptsProgress.Image.Dispose();
			sysPromptsProgress = null;
			if (callAssistPrgPictureBox.Image != null)
				callAssistPrgPictureBox.Image.Dispose();
			callAssistPrgPictureBox = null;

			// _mainForm stays null unless a download button was clicked, in which case there is
			// nothing to unsubscribe.
			if (_mainForm != null)
			{
				_mainForm.TimerEvent -= new TimerDelegate(this.UpdateCallAssistTimer);
				_mainForm.TimerEvent -= new TimerDelegate(this.TimerFunction);
			}

			if( disposing && (components != null) )
				components.Dispose();
			base.Dispose( disposing );
		}

		#endregion

		#region Update struct
		/// <summary>
		/// SubClass that contains update paths for various data types
		/// </summary>
		private struct UpdatePair
		{
			/// <summary>
			/// For templates and translations this is the temp-folder path of the extracted entry.
			/// For prompt sets it is the fourth field of the list line, which UpdateSystemPromptsTh
			/// uses as the request address.
			/// </summary>
			private string _filePath;
			private string _fileName;
			/// <summary>
			/// Starts as the image name read from the template header. It is replaced by the temp
			/// path once that image has been extracted from the same archive, and stays empty for
			/// translations and prompts.
			/// </summary>
			private string _imageFile;
			private UpdateStatus _updateStatus;

			/// <summary>
			/// UpdatePair is a struct, so reading dict[k] yields a copy. GetUpdateData therefore
			/// builds a new value and assigns it back instead of setting ImageFile on the copy.
			/// </summary>
			public UpdatePair(string filePath, string fileName, string imageFile, UpdateStatus status)
			{
				_filePath = filePath;
				_fileName = fileName;
				_imageFile = imageFile;
				_updateStatus = status;
			}

			public string FilePath
			{
				get { return _filePath; }
				set { _filePath = value; }
			}

			public UpdateStatus UpStatus
			{
				get { return _updateStatus; }
				set { _updateStatus = value; }
			}

			public string FileName
			{
				get { return _fileName; }
				set { _fileName = value; }
			}

			public string ImageFile
			{
				get { return _imageFile; }
				set { _imageFile = value; }
			}
		}

		#endregion

		#region Data Members
		/// <summary>
		/// New means no local file or prompt set exists, OutOfDate means the remote version is
		/// higher, and UpToDate covers every other case.
		/// </summary>
		private enum UpdateStatus { UpToDate, OutOfDate, New };
		public delegate void UpdateCheckFinish(object sender);
		/// <summary>
		/// Raised once at the end of StartUpdate, on whatever thread ran it, whether or not the
		/// sections failed.
		/// </summary>
		public event UpdateCheckFinish finishEvent;
		#endregion

		#region OnDispose
		/// <summary>
		/// Tasks performed on dispose
		/// </summary>
		void OnDispose()
		{
			// Terminate all running threads
			if (_updateSysPromptsTh != null && _updateSysPromptsTh.IsAlive)
				_updateSysPromptsTh.Abort();
			if (_updateCallAssistTh != null && _updateCallAssistTh.IsAlive)
				_updateCallAssistTh.Abort();
		}
		#endregion

		#region onLoad logic
		
		/// <summary>
		/// Logic for GUI update
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The version strings are appended to the designer text, so OnLoad is expected to run
			// once per control instance.
			instVersLabel.Text += _installVers;
			avVersLabel.Text += _availbVers;

			// Only build numbers are compared. For example, available "8.0.3200.0" against
			// installed "8.0.3100.0" gives 3200 > 3100, so the label turns red and the download
			// button is enabled. When the check failed, the error replaces the label text instead.
			if (_errCheckVers == string.Empty && GetBuildNumber(_availbVers.Trim()) > GetBuildNumber(_installVers.Trim()))
			{
				yoourVersLabel.Text += " " + WebGuiInterface.Base_Controls.Language.GetTranslation("is out of date");
				phsysDwnButton.Enabled = true;
				yoourVersLabel.ForeColor = System.Drawing.Color.Red;
			}
			else if (_errCheckVers == string.Empty)
			{
				yoourVersLabel.Text += " " + WebGuiInterface.Base_Controls.Language.GetTranslation("is up to date");
				yoourVersLabel.ForeColor = System.Drawing.Color.Green;
			}
			else
			{
				yoourVersLabel.Text = WebGuiInterface.Base_Controls.Language.GetTranslation("Error: ") + _errCheckVers;
				yoourVersLabel.ForeColor = System.Drawing.Color.Red;
			}

			// _callAssistNeedsUpdate was already computed in StartUpdate by comparing build
			// numbers.
			if (_errCallAssist == string.Empty && _callAssistNeedsUpdate)
			{
				callAssistVersLabel.Text += " " + WebGuiInterface.Base_Controls.Language.GetTranslation("is out of date");
				callAssistButton.Enabled = true;
				callAssistVersLabel.ForeColor = System.Drawing.Color.Red;
			}
			else if (_errCallAssist == string.Empty)
			{
				callAssistVersLabel.Text += " " + WebGuiInterface.Base_Controls.Language.GetTranslation("is up to date");
				callAssistVersLabel.ForeColor = System.Drawing.Color.Green;
			}
			else
			{
				callAssistVersLabel.Text = _errCallAssist;
				callAssistVersLabel.ForeColor = System.Drawing.Color.Red;
			}

			// Device errors are shown here in the label and are not part of the combined error
			// dialog below.
			if (_errDevices == string.Empty && _devicesNeedUpdate)
			{
				devicesLabel.Text += " " + WebGuiInterface.Base_Controls.Language.GetTranslation("is out of date");
				phDevicesButton.Enabled = true;
				devicesLabel.ForeColor = System.Drawing.Color.Red;
			}
			else if (_errDevices == string.Empty)
			{
				devicesLabel.Text += " " + WebGuiInterface.Base_Controls.Language.GetTranslation("is up to date");
				devicesLabel.ForeColor = System.Drawing.Color.Green;
			}
			else
			{
				devicesLabel.Text = _errDevices;
				devicesLabel.ForeColor = System.Drawing.Color.Red;
			}

			// The group boxes are laid out top to bottom. Each following box is moved to the
			// previous box's bottom plus DistBtCtrls, because AddControlsToGroupBox may have grown
			// the previous box. The calls must stay in this order.
			AddControlsToGroupBox(_phProvUpdates, provisioningUserCtrl, phProvGroupBox, phProvDwnButton);
				voipGateTempGroupBox.Location = new System.Drawing.Point(voipGateTempGroupBox.Location.X, phProvGroupBox.Location.Y + phProvGroupBox.Size.Height + Utilities.DistBtCtrls);
			AddControlsToGroupBox(_voipGateTemplates, voipGatewayUserControl, voipGateTempGroupBox, voipGatewayDwnButton);
				voipProvGroupBox.Location = new System.Drawing.Point(voipProvGroupBox.Location.X, voipGateTempGroupBox.Location.Y + voipGateTempGroupBox.Size.Height + Utilities.DistBtCtrls);
			AddControlsToGroupBox(_voipProvTemplates, voipProviderUserCtrl, voipProvGroupBox, voipProvDwnButton);
				translationGroupBox.Location = new System.Drawing.Point(translationGroupBox.Location.X, voipProvGroupBox.Location.Y + voipProvGroupBox.Size.Height + Utilities.DistBtCtrls);
			AddControlsToGroupBox(_languageDict, translationUserControl, translationGroupBox, languagesDwnButton);
				sysPromptsGroupBox.Location = new System.Drawing.Point(sysPromptsGroupBox.Location.X, translationGroupBox.Location.Y + translationGroupBox.Size.Height + Utilities.DistBtCtrls);
			AddControlsToGroupBox(_sysPromptsDict, sysPromptsUserCtrl, sysPromptsGroupBox, sysPromptsDwnButton);

			// AddControlsToGroupBox has just moved the download button, so the progress label and
			// image are aligned to its new Y. Both stay hidden until sysPromptsDwnButton_Click
			// shows them.
			sysPromptsProgLabel.Location = new System.Drawing.Point(sysPromptsProgLabel.Location.X, sysPromptsDwnButton.Location.Y);
			sysPromptsProgLabel.Hide();
			
			sysPromptsProgress.Location = new System.Drawing.Point(sysPromptsProgress.Location.X, sysPromptsDwnButton.Location.Y);
			sysPromptsProgress.Hide();

			//Show error messages
			if (_errPhProvUpdate != string.Empty
				|| _errVoipGateTemplates != string.Empty
				|| _errVoipProvTemplates != string.Empty
				|| _errSysPrompts != string.Empty
				|| _errTranslation != string.Empty)
			{
				// The messages are joined with ", ". Only the phone provisioning message is added
				// without a leading separator. Call assistant and device errors are left out
				// because their labels already show them.
				string errStr = string.Empty;

				if (_errPhProvUpdate != string.Empty)
					errStr += _errPhProvUpdate;

				if (_errVoipGateTemplates != string.Empty)
					errStr += ", " + _errVoipGateTemplates;

				if (_errVoipProvTemplates != string.Empty)
					errStr += ", " + _errVoipProvTemplates;

				if (_errSysPrompts != string.Empty)
					errStr += ", " + _errSysPrompts;

				if (_errTranslation != string.Empty)
					errStr += ", " + _errTranslation;

				MessageBox.Show(
					WebGuiInterface.Base_Controls.Language.GetTranslation("versupdate.follerrs") + ":" + errStr,
					WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Logic for adding user controls to group boxes according to data sets
		/// </summary>
		/// <param name="dictCollection"></param>
		/// <param name="dummyUsrCtrl"></param>
		/// <param name="parentGroupBox"></param>
		/// <param name="dwnButton"></param>
		void AddControlsToGroupBox(Dictionary<string, UpdatePair> dictCollection, CheckLabLabUserControl dummyUsrCtrl, GroupBox parentGroupBox, Button dwnButton)
		{
			// Runs once per group. Rows start at the template row's Y and are stacked downward;
			// the download button and the box height follow the last row.
			int locY;
			CheckLabLabUserControl tempCtrl;

			//set start position
			System.Drawing.Point ptrbase = provisioningUserCtrl.Location;
			// Every group uses provisioningUserCtrl's Y (38 in the designer), not the Y of its own
			// template row.
			locY = ptrbase.Y;
			// hide dummy user control
			dummyUsrCtrl.Hide();
			// load user controls and set their properties
			foreach (KeyValuePair<string, UpdatePair> par in dictCollection)
			{
				
				// A fresh row per entry copies only the size and X position of the template row,
				// which is hidden.
				tempCtrl = new CheckLabLabUserControl(); // make copy of dummy user control
				tempCtrl.Size = dummyUsrCtrl.Size;
				tempCtrl.Location = new System.Drawing.Point(dummyUsrCtrl.Location.X, locY);
				// Shows the name up to its first dot, e.g. "phone1.xml" becomes "phone1".
				// Prompt-set keys without a dot are shown whole.
				tempCtrl.FirstLabel.Text = (par.Key.Split(new char[] { '.' }))[0];
				switch (par.Value.UpStatus)
				{
					case UpdateStatus.New:
						tempCtrl.SecondLabel.Text = WebGuiInterface.Base_Controls.Language.GetTranslation("new"); tempCtrl.SecondLabel.ForeColor = System.Drawing.Color.Blue; break;
					case UpdateStatus.OutOfDate:
						tempCtrl.SecondLabel.Text = WebGuiInterface.Base_Controls.Language.GetTranslation("out of date"); tempCtrl.SecondLabel.ForeColor = System.Drawing.Color.Red; break;
					case UpdateStatus.UpToDate:
						tempCtrl.SecondLabel.Text = WebGuiInterface.Base_Controls.Language.GetTranslation("up to date"); tempCtrl.SecondLabel.ForeColor = System.Drawing.Color.Green; break;
				}
				// The checkbox Tag carries the boxed UpdatePair, so the download handlers read
				// file paths straight from the rows without the dictionaries.
				tempCtrl.MainCheckBox.Tag = par.Value;

				//add user controls to group box
				parentGroupBox.Controls.Add(tempCtrl);
				// Rows are placed one template height apart (17 in the designer), so three rows
				// starting at 38 end at locY 89.
				locY += dummyUsrCtrl.Size.Height;
			}
			// With the gap written as d and three rows, the button goes to 89 + d and locY becomes
			// 112 + d. If the box is shorter than 112 it grows to 112 + 2d; with no entries the
			// button sits at 38 + d.
			dwnButton.Location = new System.Drawing.Point(dwnButton.Location.X, locY + Utilities.DistBtCtrls);
			locY += Utilities.DistBtCtrls + dwnButton.Size.Height;
			if (parentGroupBox.Size.Height < locY - Utilities.DistBtCtrls)
				parentGroupBox.Size = new System.Drawing.Size(parentGroupBox.Width, locY + Utilities.DistBtCtrls);
		}

		#endregion

		#region downdSpecSubSytem button click and method
		/// <summary>
		/// Expects a CheckBox whose Parent is a row inside one of the group boxes. It finds the
		/// group from that parent and updates the group's download button.
		/// </summary>
		private void UserCtrlCheckedChanged(object sender, EventArgs e)
		{
			if (sender is CheckBox)
			{
				CheckBox mCheckControl = sender as CheckBox;

				if (phProvGroupBox.Controls.Contains(mCheckControl.Parent))
				{
					SetDwnBtnState(phProvDwnButton, phProvGroupBox, mCheckControl.Checked);
				}
				else if (voipGateTempGroupBox.Controls.Contains(mCheckControl.Parent))
				{
					SetDwnBtnState(voipGatewayDwnButton, voipGateTempGroupBox, mCheckControl.Checked);
				}
				else if (voipProvGroupBox.Controls.Contains(mCheckControl.Parent))
				{
					SetDwnBtnState(voipProvDwnButton, voipProvGroupBox, mCheckControl.Checked);
				}
				else if (translationGroupBox.Controls.Contains(mCheckControl.Parent))
				{
					SetDwnBtnState(languagesDwnButton, translationGroupBox, mCheckControl.Checked);
				}
				else if (sysPromptsGroupBox.Controls.Contains(mCheckControl.Parent))
				{
					// While a prompt download is running, the button state is left alone and the
					// user is told to wait.
					if (this.sysPromptsProgress.Visible)
					{
						MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("Please wait until download is finished"));
						return;
					}
					SetDwnBtnState(sysPromptsDwnButton, sysPromptsGroupBox, mCheckControl.Checked);
				}
			}
		}

		/// <summary>
		/// Checking a row enables the button at once. Unchecking disables it only when no other row
		/// in the same box is still checked.
		/// </summary>
		private void SetDwnBtnState(Button dwnBtn, GroupBox hostGroupBox, bool checkStat)
		{
			if (checkStat)
			{
				dwnBtn.Enabled = true;
				return;
			}
			else
			{
				foreach (Control subCtrl in hostGroupBox.Controls)
				{
					if (subCtrl is CheckLabLabUserControl)
					{
						CheckLabLabUserControl tmpUsrCtrl = subCtrl as CheckLabLabUserControl;
						if (tmpUsrCtrl.MainCheckBox.Checked)
							return;
					}
				}
				dwnBtn.Enabled = false;
			}
		}

		#endregion
		
		#region Download Logic

		/// <summary>
		/// Method starts download checking from internet
		/// </summary>
		/// <param name="argc"></param>
		public void StartUpdate(Object argc)
		{
			// Each section below has its own try/catch, so a failing source only sets that
			// section's error string and the following checks still run.
			HttpWebRequest request = null;
			HttpWebRequest httpRequest = null;
			StreamReader strRdr = null;

			#region Check Phone System for updates
			try
			{
				PhoneSystem pSystem = PhoneSystem.Root;
				Parameter tmpParam = pSystem.GetParameterByName("VERSION");
				if (tmpParam != null)
					_installVers = tmpParam.Value.Trim();
        
				// The version file's first line is the available version and its second line is
				// the download address kept in the button Tag.
				request = httpRequest = (HttpWebRequest)WebRequest.Create("https://downloads.example/downloads/v8/PhoneSystem-latest-version.txt");
				// A response with ContentLength 0, or -1 when the length is unknown, skips reading
				// and leaves the version strings empty.
				if (request.GetResponse().ContentLength > 0)
				{
					strRdr = new StreamReader(request.GetResponse().GetResponseStream());
					_availbVers = strRdr.ReadLine().Trim();
					phsysDwnButton.Tag = strRdr.ReadLine().Trim();
				}
				request.GetResponse().Close();
			}
			catch (Exception ex)
			{
        AbortRequest(httpRequest);
				_errCheckVers = ex.Message;
				httpRequest = null;
			}
			#endregion

			#region Check for call assistant updates
			try
			{
				PhoneSystem pSystem = PhoneSystem.Root;
				Parameter tmpParam = pSystem.GetParameterByName("CALLASSISTANTVERSION");
				string tmpStr = string.Empty;
				if (tmpParam != null)
					tmpStr = tmpParam.Value.Trim();

				// If the parameter is missing, tmpStr stays empty and its build number is 0, so
				// any positive available build marks the assistant as out of date.
				request = httpRequest = (HttpWebRequest)WebRequest.Create("https://downloads.example/downloads/v8/AssistantClient-latest-version.txt");
				if (request.GetResponse().ContentLength > 0)
				{
					strRdr = new StreamReader(request.GetResponse().GetResponseStream());
					_callAssistAvailVers = strRdr.ReadLine().Trim();
					_callAssistNeedsUpdate = GetBuildNumber(_callAssistAvailVers) > GetBuildNumber(tmpStr);
					callAssistButton.Tag = strRdr.ReadLine().Trim();
				}
				request.GetResponse().Close();
			}
			catch (Exception ex)
			{
        AbortRequest(httpRequest);
				httpRequest = null;
				_errCallAssist = ex.Message;
			}
			#endregion

			#region Check Devices
			try
			{
				// Each device element with attributes is matched by its id attribute against every
				// installed model's UserAgentIdentifier. The first device without a match sets the
				// local flag and ends the scan.
				request = httpRequest = (HttpWebRequest)WebRequest.Create("https://downloads.example/downloads/v8/devices.xml");
				if (request.GetResponse().ContentLength > 0)
				{
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.XmlResolver = null;
					xmlDoc.Load(new StreamReader(request.GetResponse().GetResponseStream()));
					XmlNodeList nodeList = xmlDoc.GetElementsByTagName("device");
					PhoneSystem pSystem = PhoneSystem.Root;
					PhoneModel[] pModels = pSystem.GetPhoneModels();
					bool devicesNeedUpdate = false;
					foreach (XmlNode node in nodeList)
					{
						if (node.Attributes != null
							&& node.Attributes.Count > 0)
						{
							_devicesNeedUpdate = true;
							
							foreach (PhoneModel phMod in pModels)
							{
								if (phMod.UserAgentIdentifier.Equals(node.Attributes["id"].Value))
								{
									_devicesNeedUpdate = false;
									break;
								}
							}
							if (_devicesNeedUpdate)
							{
								devicesNeedUpdate = true;
								break;
							}
						}
					}
					// The field is overwritten with the local result, so it ends true only when an
					// unmatched device was found.
					_devicesNeedUpdate = devicesNeedUpdate;

        }
				request.GetResponse().Close();
		}
			catch (Exception ex)
			{
        AbortRequest(httpRequest);
				_errDevices = WebGuiInterface.Base_Controls.Language.GetTranslation("Error: ") + ex.Message;
			}
			#endregion

			#region Get Phone Provisioning

			// The dictionary is created before the try, so after a failure OnLoad still gets an
			// empty list rather than null.
			_phProvUpdates = new Dictionary<string, UpdatePair>();
			try
			{
				httpRequest = GetUpdateData("https://downloads.example/downloads/v8/phones/templates_ph.zip", 
					Path.Combine(Utilities.TemplatesPath, "phones"), ref _phProvUpdates);
			}
			catch (Exception ex)
			{
        AbortRequest(httpRequest);
				_errPhProvUpdate = WebGuiInterface.Base_Controls.Language.GetTranslation("Error: " + ex.Message);
			}
			#endregion

			#region Get Gateways Provisionning
			_voipGateTemplates = new Dictionary<string, UpdatePair>();
			try
			{
				httpRequest = GetUpdateData("https://downloads.example/downloads/v8/gateways/templates_gw.zip", Path.Combine(Utilities.TemplatesPath, "gateway"), ref _voipGateTemplates);
			}
			catch (Exception ex)
			{
        AbortRequest(httpRequest);
				_errVoipGateTemplates = WebGuiInterface.Base_Controls.Language.GetTranslation("Error: " + ex.Message);
			}
			#endregion

			#region Get Providers Templates
			_voipProvTemplates = new Dictionary<string, UpdatePair>();
			try
			{
				httpRequest = GetUpdateData("https://downloads.example/downloads/v8/providers/templates_pv.zip", Path.Combine(Utilities.TemplatesPath, "provider"), ref _voipProvTemplates);
			}
			catch (Exception ex)
			{
        AbortRequest(httpRequest);
        httpRequest = null;
				_errVoipProvTemplates = WebGuiInterface.Base_Controls.Language.GetTranslation("Error: " + ex.Message);
			}
			#endregion

			#region Get Languages Info
			_languageDict = new Dictionary<string, UpdatePair>();

			try
			{
				// Top-level .ini entries of the languages archive are compared with the local .ini
				// files in the language folder and listed as translation rows.
				request = httpRequest = (HttpWebRequest)WebRequest.Create("https://downloads.example/downloads/v8/languages/languages.zip");
				if (request.GetResponse().ContentLength > 0)
				{
					ZipInputStream zipStr = new ZipInputStream(request.GetResponse().GetResponseStream());
					ZipEntry zipEntry = null;
					string s = string.Empty;
					UpdateStatus stat;
					Hashtable h = new Hashtable();

					// Local files are indexed by file name, so they match zip entries by name
					// only.
					string dest = Path.Combine(Utilities.AppPath, Utilities.LangPath);
					if (Directory.Exists(dest))
					{
						foreach (string file in Directory.GetFileSystemEntries(dest, "*.ini"))
						{
							h.Add(Path.GetFileName(file), file);
						}
					}

					while ((zipEntry = zipStr.GetNextEntry()) != null)
					{
						// Entries inside subfolders are skipped. IndexOf(".ini") > 0 requires
						// ".ini" to appear after at least one character of the name.
						if (!zipEntry.Name.Contains(@"\") && !zipEntry.Name.Contains(@"/") && zipEntry.Name.IndexOf(".ini") > 0)
						{
							// The entry is written to the temp folder so its version can be read
							// now and DownloadSelFiles can later copy it into place.
							s = Path.Combine(Path.GetTempPath(), zipEntry.Name);

							Utilities.WriteFile(ref zipStr, s);

							// For example, a local version of 3 and a downloaded version of 4 give
							// OutOfDate. Files whose version reads as int.MinValue on both sides
							// compare as UpToDate.
							if (!h.ContainsKey(zipEntry.Name))
								stat = UpdateStatus.New;
							else if (GetTranslationVers(s) > GetTranslationVers(h[zipEntry.Name].ToString()))
								stat = UpdateStatus.OutOfDate;
							else
								stat = UpdateStatus.UpToDate;

							_languageDict.Add(zipEntry.Name, new UpdatePair(s, zipEntry.Name, string.Empty, stat));
						}
					}
				}
				request.GetResponse().Close();
			}
			catch (Exception ex)
			{
        AbortRequest(httpRequest);
        httpRequest = null;
				// An exception with exactly this message is not reported; any other failure is
				// stored as the translation error.
				if (!ex.Message.Equals("Wrong Local header signature: 0x4F44213C"))
					_errTranslation = WebGuiInterface.Base_Controls.Language.GetTranslation("Error: ") + ex.Message;
			}
			#endregion

			#region Get System Prompts
			// Each list line is split on '|'. Field 0 is the folder id matched against installed
			// prompt sets, field 1 the key and display name, field 2 the available version and
			// field 3 the download address.
			string line = string.Empty;
			string id = string.Empty;
			try
			{
				_sysPromptsDict = new Dictionary<string, UpdatePair>();

				request = httpRequest = (HttpWebRequest)WebRequest.Create("https://downloads.example/downloads/v8/promptsets/promptsets.lst");
				if (request.GetResponse().ContentLength > 0)
				{
					strRdr = new StreamReader(request.GetResponse().GetResponseStream());

					UpdateStatus stat;
					string[] data;

					while ((line = strRdr.ReadLine()) != null)
					{
						data = line.Split(new char[] { '|' });
						// Lines shorter than four characters are skipped.
						if (line.Length >= 4)
						{
							id = 
								GetPromptVersion(data[0]).Trim();

							// String comparison, not numeric: an installed "1.2" against a listed
							// "1.3" compares negative and gives OutOfDate. An empty id means no
							// installed set uses that folder, so the set is New.
							if (id != string.Empty
								&& id.Trim().CompareTo(data[2]) >= 0)
							{
								stat = UpdateStatus.UpToDate;
							}
							else if (id != string.Empty
								&& id.Trim().CompareTo(data[2]) < 0)
							{
								stat = UpdateStatus.OutOfDate;
							}
							else
							{
								stat = UpdateStatus.New;
							}

							// If a key appears more than once, the first line wins.
							if (!_sysPromptsDict.ContainsKey(data[1]))
								_sysPromptsDict.Add(data[1],
									new UpdatePair(data[3], data[1], "", stat));
						}
					}
				}
				request.GetResponse().Close();
			}
			catch (Exception ex)
			{
        AbortRequest(httpRequest);
				_errSysPrompts = WebGuiInterface.Base_Controls.Language.GetTranslation("Error: " + ex.Message);
			}
			#endregion
			
			// finishEvent fires after every section has run, whatever errors were recorded.
			if (finishEvent != null)
				finishEvent(this);
		}

    /// <summary>
    /// Aborts a pending request if there is one and swallows any exception, so calling it from a
    /// catch block cannot raise a second error.
    /// </summary>
    private void AbortRequest(HttpWebRequest req)
    {
      try
      {
        if (req != null)
        {
          req.Abort();
        }
      }
      catch { }
    }

		/// <summary>
		/// Returns build number of a version string
		/// </summary>
		/// <param name="version"></param>
		/// <returns></returns>
		int GetBuildNumber(string version)
		{
			// "8.0.3200.0" splits into four parts and yields 3200 from the third. "15" has one
			// part and yields 15, and "8.1" yields 8 from its first part. Text that does not parse
			// gives 0, because TryParse sets the out value to 0 on failure.
			string[] parts = version.Split(new char[] { '.' });
			int build = 0;
			if (parts.Length >= 3)
			{
				int.TryParse(parts[2].Trim(), out build);
				return build;
			}
			int.TryParse(parts[0].Trim(), out build);
			return build;
		}

		/// <summary>
		/// Returns translation file version
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		int GetTranslationVers(string filePath)
		{

			// Reads only the first line of the file and takes the text after the first '='. For
			// example "version=5" gives 5.
			string val = string.Empty;
			StreamReader rdr = null;
			try
			{
				rdr = new StreamReader(filePath);
				string[] tmpStr = rdr.ReadLine().Split(new char[] { '=' });
				// A line without '=', or a value that StringToInt turns into 0, returns
				// int.MinValue so that the file ranks below any real version.
				if (tmpStr.Length == 1 || (tmpStr.Length > 1 && Utilities.StringToInt(tmpStr[1]) == 0))
				{
					if (rdr != null)
					{
						rdr.Close();
					}
					return int.MinValue;
				}
				else val = tmpStr[1];
			}
			catch (Exception ex)
			{
				if (rdr != null)
				{
					rdr.Close();
				}
				// A read failure is shown to the user instead of being thrown, and the method
				// falls through with val still empty.
				MessageBox.Show(
					WebGuiInterface.Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
					WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			if (rdr != null)
			{
				rdr.Close();
			}

			return Utilities.StringToInt(val);
		}

		/// <summary>
		/// Sets Initial update data
		/// </summary>
		/// <param name="url"></param>
		/// <param name="localPath"></param>
		/// <param name="dict"></param>
		/// <returns></returns>
    HttpWebRequest GetUpdateData(string url, string localPath, ref Dictionary<string, UpdatePair> dict)
		{
			// Downloads a template archive. Top-level .xml entries become template rows, and every
			// other top-level entry, such as an image, is extracted to temp and indexed by name in
			// h3.
			HttpWebRequest request = null;
			try
			{
				Hashtable h1 = new Hashtable();
				request = (HttpWebRequest)WebRequest.Create(url);
				if (request.GetResponse().ContentLength > 0)
				{
					ZipInputStream zipStr = new ZipInputStream(request.GetResponse().GetResponseStream());
					ZipEntry zipEntry = null;
					string s = string.Empty;
					string imFile;
					Hashtable h3 = new Hashtable();
					UpdateStatus stat;
					// Local *.xml files in AppPath combined with localPath are indexed by file
					// name for the status comparison.
					string dest = Path.Combine(Utilities.AppPath, localPath);
					if (Directory.Exists(dest))
					{
						foreach (string file in Directory.GetFileSystemEntries(dest, "*.xml"))
						{
							h1.Add(Path.GetFileName(file), file);
						}
					}

					while ((zipEntry = zipStr.GetNextEntry()) != null)
					{
						if (!zipEntry.Name.Contains(@"\") && !zipEntry.Name.Contains(@"/") && zipEntry.Name.IndexOf(".xml") > 0)
						{
							s = Path.Combine(Path.GetTempPath(), zipEntry.Name);

							Utilities.WriteFile(ref zipStr, s);

							// A missing local file gives New. Otherwise the header versions of the
							// downloaded and local copies decide between OutOfDate and UpToDate.
							if (!h1.ContainsKey(zipEntry.Name))
								stat = UpdateStatus.New;
							else if (GetProvisioningVersion(s) > GetProvisioningVersion(h1[zipEntry.Name].ToString()))
								stat = UpdateStatus.OutOfDate;
							else
								stat = UpdateStatus.UpToDate;

							// The header names the template's image. If that image was already
							// extracted earlier in the archive, its temp path is stored; otherwise
							// the bare name is kept for the second pass.
							imFile = GetProvisioningImageName(s);

							// A duplicate entry name makes Add throw. That ends the scan and
							// reaches the caller's catch, while rows already added stay in the
							// dictionary.
							if (h3.ContainsKey(imFile))
								dict.Add(zipEntry.Name, new UpdatePair(s, zipEntry.Name, h3[imFile].ToString(), stat));
							else dict.Add(zipEntry.Name, new UpdatePair(s, zipEntry.Name, imFile, stat));
						}
						else if (!zipEntry.Name.Contains(@"\") && !zipEntry.Name.Contains(@"/"))
						{
							s = Path.Combine(Path.GetTempPath(), zipEntry.Name);

							Utilities.WriteFile(ref zipStr, s);

							h3.Add(zipEntry.Name, s);
						}
					}

					// Second pass for images that appeared in the archive after their template.
					// The keys are copied into an array first, because assigning dict[k] while
					// enumerating Keys would invalidate the enumerator.
					string[] keys = new string[dict.Keys.Count];
					dict.Keys.CopyTo(keys, 0);

					foreach (string k in keys)
					{
						if (h3.ContainsKey(dict[k].ImageFile))
							dict[k] = new UpdatePair(dict[k].FilePath, dict[k].FileName, h3[dict[k].ImageFile].ToString(), dict[k].UpStatus);
					}
				}
				request.GetResponse().Close();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			// The request is returned so the caller keeps a handle on it.
			return request;
		}

		/// <summary>
		/// Returns current prompt version
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		string GetPromptVersion(string id)
		{
			// Returns the Version of the first installed prompt set whose trimmed Folder equals id
			// exactly, or an empty string when none matches, which StartUpdate treats as a new
			// set.
			try
			{
				PhoneSystem pSystem = PhoneSystem.Root;
				PromptSet[] pSets = pSystem.GetPromptSets();
				foreach (PromptSet pSet in pSets)
				{
					if (pSet.Folder.Trim().Equals(id))
						return pSet.Version;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns Provisioning file version
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		int GetProvisioningVersion(string filePath)
		{

			// Walks the XML to the first element named header (case-insensitive), then to the next
			// version element and returns its first text. For example
			// <Header><Version>7</Version></Header> gives 7.
			XmlTextReader rdr = null;

			try
			{
				// A missing file gives 0, so a downloaded template with a positive version counts
				// as newer.
				if (!File.Exists(filePath))
					return 0;

				rdr = new XmlTextReader(filePath);
				// With a null resolver, no external DTDs or entities are fetched while reading.
				rdr.XmlResolver = null;
				while (rdr.Read())
				{
					if (rdr.NodeType == XmlNodeType.Element && rdr.Name.ToLower().Equals("header"))
					{
						while (rdr.Read())
						{
							if (rdr.NodeType == XmlNodeType.Element && rdr.Name.ToLower().Equals("version"))
							{
								while (rdr.Read())
								{
									if (rdr.NodeType == XmlNodeType.Text)
									{
										string val = rdr.Value;
										rdr.Close();
										return Utilities.StringToInt(val);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				if (rdr != null)
				{
					rdr.Close();
				}
				throw ex;
			}
			if (rdr != null)
			{
				rdr.Close();
			}
			return 0;
		}

		/// <summary>
		/// Returns image of phone
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		string GetProvisioningImageName(string filePath)
		{

			// Same walk as GetProvisioningVersion, but it returns the text of the image element
			// after the header, or an empty string when the file or the element is missing.
			XmlTextReader rdr = null;

			try
			{
				if (!File.Exists(filePath))
					return string.Empty;

				rdr = new XmlTextReader(filePath);
				rdr.XmlResolver = null;
				while (rdr.Read())
				{
					if (rdr.NodeType == XmlNodeType.Element && rdr.Name.ToLower().Equals("header"))
					{
						while (rdr.Read())
						{
							if (rdr.NodeType == XmlNodeType.Element && rdr.Name.ToLower().Equals("image"))
							{
								while (rdr.Read())
								{
									if (rdr.NodeType == XmlNodeType.Text)
									{
										string val = rdr.Value;
										rdr.Close();
										return val;
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				if (rdr != null)
				{
					rdr.Close();
				}
				throw ex;
			}
			if (rdr != null)
			{
				rdr.Close();
			}
			return string.Empty;
		}

		#endregion
		
		#region phsysDwnButton_Click and processes
		/// <summary>
		/// Opens this control's gateway under the given action name in the same window; the request
		/// then arrives at ProcessRequest.
		/// </summary>
		private void phsysDwnButton_Click(object sender, EventArgs e)
		{
			LinkParameters parms = new LinkParameters();

			parms.Target = "_self";
			Link.Open(new Gizmox.WebGUI.Common.Gateways.GatewayReference(this, "Download3cxPhoneSystem"), parms);
		}

		#endregion

		#region callAssistButton_Click and processes
		/// <summary>
		/// Shows the progress indicator and starts the download thread. It then finds MainForm five
		/// Parent levels up and subscribes UpdateCallAssistTimer to poll for the thread's end.
		/// </summary>
		private void callAssistButton_Click(object sender, EventArgs e)
		{
			callAssistPrgLabel.Show();
			callAssistPrgPictureBox.Show();

			_updateCallAssistTh = new Thread(new ThreadStart(this.DownloadCallAssistUpdates));
			_updateCallAssistTh.IsBackground = true;
			_updateCallAssistTh.Start();
			_mainForm = this.Parent.Parent.Parent.Parent.Parent as MainForm;
			_mainForm.TimerEvent += new TimerDelegate(this.UpdateCallAssistTimer);
		}

		/// <summary>
		/// Method downloads call assitant if there are any updates
		/// </summary>
		void DownloadCallAssistUpdates()
		{
			// Runs on the worker thread. The address comes from callAssistButton.Tag, which
			// StartUpdate filled from the second line of the version file.
			HttpWebRequest request = null;
			string localPath = string.Empty;

			try
			{
				string path = callAssistButton.Tag.ToString();
				request = (HttpWebRequest)WebRequest.Create(path);

				if (request.GetResponse().ContentLength > 0)
				{
					// stream data and save local
					Stream reqStr;
					StreamWriter wr;
					try
					{
						reqStr = request.GetResponse().GetResponseStream();

						localPath = Path.Combine(Utilities.AppPath, Utilities.AssistantStore);
						if (!Directory.Exists(localPath))
							Directory.CreateDirectory(localPath);

						// info.txt records the version and file name next to the downloaded file
						// in the AssistantStore folder, and is written before the file itself.
						wr = File.CreateText(Path.Combine(localPath, "info.txt"));
						wr.WriteLine(_callAssistAvailVers);
						wr.WriteLine(Path.GetFileName(path));
						wr.Close();

						localPath = Path.Combine(localPath, Path.GetFileName(path));

						Utilities.WriteFile(ref reqStr, localPath);
						reqStr.Close();
					}
					catch (Exception ex)
					{
						_errCallAssist = WebGuiInterface.Base_Controls.Language.GetTranslation("Error: " + ex.Message);
						// Returning here skips the parameter update, so a failed download leaves
						// the stored version unchanged and the next check still reports an update.
						return;
					}
				}
				request.GetResponse().Close();

				// Stores the new version in the CALLASSISTANTVERSION parameter, creating it as a
				// string parameter if absent, so the next check compares against it.
				PhoneSystem pSystem = PhoneSystem.Root;
				Parameter param = pSystem.GetParameterByName("CALLASSISTANTVERSION");
				if (param == null)
				{
					param = pSystem.CreateParameter();
					param.Name = "CALLASSISTANTVERSION";
					param.Type = ParameterType.String;
					param.Description = "Call Assistant version";
				}
				param.Value = _callAssistAvailVers;
				param.Save();
			}
			catch (Exception ex)
			{
				_errCallAssist = WebGuiInterface.Base_Controls.Language.GetTranslation("Error: " + ex.Message);
			}
		}

		/// <summary>
		/// Called on each MainForm timer tick. Once the thread has ended it unsubscribes itself,
		/// hides the progress indicator and reports the result.
		/// </summary>
		void UpdateCallAssistTimer()
		{
			if (!_updateCallAssistTh.IsAlive)
			{
				_mainForm.TimerEvent -= new TimerDelegate(this.UpdateCallAssistTimer);
				this.callAssistPrgLabel.Hide();
				this.callAssistPrgPictureBox.Hide();

				// The label is switched by replacing "is out" with "is up", which changes the text
				// only if the appended phrase contains those words.
				this.callAssistVersLabel.Text = this.callAssistVersLabel.Text.Replace("is out", "is up");
				this.callAssistVersLabel.ForeColor = System.Drawing.Color.Green;
				this.callAssistButton.Enabled = false;

				if (this._errCallAssist == string.Empty)
				{
					MessageBox.Show(
						WebGuiInterface.Base_Controls.Language.GetTranslation("Download finished"),
						WebGuiInterface.Base_Controls.Language.GetTranslation("brivolia Phone Interface"),
						MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					MessageBox.Show(
						WebGuiInterface.Base_Controls.Language.GetTranslation("versup.callassist.downlerr") + ": " + _errCallAssist,
						WebGuiInterface.Base_Controls.Language.GetTranslation("brivolia Phone Interface"),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		} 
		#endregion

		#region DwnButtons_Click and processes
		/// <summary>
		/// Chooses the destination folder by the group box that contains the clicked button. The
		/// prompt-set button has its own handler, sysPromptsDwnButton_Click.
		/// </summary>
		private void DwnButton_Click(object sender, EventArgs e)
		{
			if (sender is Button)
			{
				Button tmpDwnButton = sender as Button;
				if (phProvGroupBox.Controls.Contains(tmpDwnButton))
				{
					DownloadSelFiles(phProvGroupBox, Path.Combine(Utilities.AppPath, Path.Combine(Utilities.TemplatesPath, "phones")));
				}
				else if (voipGateTempGroupBox.Controls.Contains(tmpDwnButton))
				{
					DownloadSelFiles(voipGateTempGroupBox, Path.Combine(Utilities.AppPath, Path.Combine(Utilities.TemplatesPath, "gateway")));
				}
				else if (voipProvGroupBox.Controls.Contains(tmpDwnButton))
				{
					DownloadSelFiles(voipProvGroupBox, Path.Combine(Utilities.AppPath, Path.Combine(Utilities.TemplatesPath, "provider")));
				}
				else if (translationGroupBox.Controls.Contains(tmpDwnButton))
				{
					DownloadSelFiles(translationGroupBox, Path.Combine(Utilities.AppPath, Utilities.LangPath));
				}
			}
		}

		/// <summary>
		/// Logic for downloading updates
		/// </summary>
		/// <param name="hostGroupBox"></param>
		/// <param name="destDir"></param>
		void DownloadSelFiles(GroupBox hostGroupBox, string destDir)
		{
			// Copies each checked row's temp file, and its image when ImageFile is set, into
			// destDir with overwrite. It then unchecks the row and marks it up to date.
			if (!Directory.Exists(destDir))
				Directory.CreateDirectory(destDir);

			UpdatePair tmpRef;
			CheckLabLabUserControl tmpLCtrl;
			foreach (Control sCtrl in hostGroupBox.Controls)
			{
				if (sCtrl is CheckLabLabUserControl)
				{
					tmpLCtrl = sCtrl as CheckLabLabUserControl;
					if (tmpLCtrl.MainCheckBox.Checked)
					{
						tmpRef = (UpdatePair)(sCtrl as CheckLabLabUserControl).MainCheckBox.Tag;
						try
						{
							File.Copy(tmpRef.FilePath, Path.Combine(destDir, tmpRef.FileName), true);
							if (tmpRef.ImageFile != string.Empty)
								File.Copy(tmpRef.ImageFile, Path.Combine(destDir, Path.GetFileName(tmpRef.ImageFile)), true);
						}
						catch (Exception ex)
						{
							// A failed copy is stored in _errPhProvUpdate and the loop moves on to
							// the next row.
							_errPhProvUpdate = WebGuiInterface.Base_Controls.Language.GetTranslation("Error: " + ex.Message);
						}
						tmpLCtrl.MainCheckBox.Checked = false;
						tmpLCtrl.SecondLabel.Text = WebGuiInterface.Base_Controls.Language.GetTranslation("up to date");
						tmpLCtrl.SecondLabel.ForeColor = System.Drawing.Color.Green;
					}
				}
			}
		}

		/// <summary>
		/// Disables the button and collects the UpdatePairs of the checked rows, which the worker
		/// thread receives as its argument. The rows are remembered so TimerFunction can reset
		/// them.
		/// </summary>
		private void sysPromptsDwnButton_Click(object sender, EventArgs e)
		{
			sysPromptsDwnButton.Enabled = false;

			ArrayList updPrompts = new ArrayList();
			if (_promptsCtrlList == null) _promptsCtrlList = new List<CheckLabLabUserControl>();

			foreach (Control tmpCtrl in sysPromptsGroupBox.Controls)
			{
				if (tmpCtrl is CheckLabLabUserControl && (tmpCtrl as CheckLabLabUserControl).MainCheckBox.Checked)
				{
					updPrompts.Add((tmpCtrl as CheckLabLabUserControl).MainCheckBox.Tag);
					_promptsCtrlList.Add(tmpCtrl as CheckLabLabUserControl);
				}
			}
			// Making the progress image visible also stops UserCtrlCheckedChanged from changing
			// the button while the download runs.
			this.sysPromptsProgLabel.Show();
			this.sysPromptsProgress.Show();

			this._updateSysPromptsTh = new Thread(new ParameterizedThreadStart(this.UpdateSystemPromptsTh));
			this._updateSysPromptsTh.IsBackground = true;
			this._updateSysPromptsTh.Start(updPrompts);
			this._mainForm = this.Parent.Parent.Parent.Parent.Parent as MainForm;
			this._mainForm.TimerEvent += new TimerDelegate(this.TimerFunction);
		}

		/// <summary>
		/// Refreshes GUI when download is done
		/// </summary>
		void TimerFunction()
		{
			// Polled on each MainForm tick. After the prompt thread ends it unsubscribes,
			// re-enables the button, resets and forgets the selected rows, hides progress and
			// shows the outcome.
			if (!this._updateSysPromptsTh.IsAlive)
			{
				this._mainForm.TimerEvent -= new TimerDelegate(this.TimerFunction);
				sysPromptsDwnButton.Enabled = true;
				if (this._promptsCtrlList != null)
				{
					foreach (CheckLabLabUserControl pCtrl in this._promptsCtrlList)
					{
						pCtrl.MainCheckBox.Checked = false;
						pCtrl.SecondLabel.Text = WebGuiInterface.Base_Controls.Language.GetTranslation("up to date");
						pCtrl.SecondLabel.ForeColor = System.Drawing.Color.Green;
					}

					this._promptsCtrlList.Clear();
				}
				sysPromptsProgLabel.Hide();
				sysPromptsProgress.Hide();

				if (_errSysPrompts == string.Empty)
				{
					MessageBox.Show(
						WebGuiInterface.Base_Controls.Language.GetTranslation("Download finished"),
						WebGuiInterface.Base_Controls.Language.GetTranslation("brivolia Phone Interface"),
						MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					MessageBox.Show(
						WebGuiInterface.Base_Controls.Language.GetTranslation("Error downloading system prompts") + ": " + _errSysPrompts,
						WebGuiInterface.Base_Controls.Language.GetTranslation("brivolia Phone Interface"),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Thread method
		/// </summary>
		/// <param name="args"></param>
		void UpdateSystemPromptsTh(Object args)
		{
			// For each selected set, FilePath is the archive address. Entries are extracted under
			// AppPath and PromptsSet, keeping their relative folders.
			ArrayList prompts = args as ArrayList;
			ZipEntry zipEntry = null;
			HttpWebRequest httpReq = null;
            ICSharpCode.SharpZipLib.Zip.ZipInputStream zipStr = null;

			#region Download System Prompts

			for (int i = 0; i < prompts.Count; i++)
			{
				try
				{
					UpdatePair pair = (UpdatePair)prompts[i];
					string xmlFile = string.Empty;
					httpReq = (HttpWebRequest)WebRequest.Create(pair.FilePath);
					if (httpReq.GetResponse().ContentLength > 0)
					{
                        zipStr = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(httpReq.GetResponse().GetResponseStream());
						while ((zipEntry = zipStr.GetNextEntry()) != null)
						{
							if (zipEntry.IsFile)
							{
								try
								{
									string promptsDir = Path.Combine(Utilities.AppPath, Utilities.PromptsSet);
									string dest = Path.Combine(promptsDir, Path.GetDirectoryName(zipEntry.Name));
									string target = Path.Combine(dest, Path.GetFileName(zipEntry.Name));
									// Entries whose resolved path would land outside the prompts
									// folder, such as "../x.wav", are skipped.
									if (!IsInsideFolder(promptsDir, target))
										continue;

									if (!Directory.Exists(dest))
									{
										Directory.CreateDirectory(dest);
									}

									dest = target;
									Utilities.WriteFile(ref zipStr, dest);

									// The last .xml entry of the archive is remembered and loaded
									// into the phone system once the archive has been fully read.
									if (zipEntry.Name.EndsWith(".xml"))
										xmlFile = dest;
								}
								catch (Exception ex)
								{
									_errSysPrompts = WebGuiInterface.Base_Controls.Language.GetTranslation("Error: " + ex.Message);
									// A failure on a single entry ends the whole thread, so later
									// sets in the list are not downloaded; a failure at set level
									// is caught below and the loop moves on.
									return;
								}
							}
						}

						if (xmlFile != string.Empty)
						{
							WritePromptsToDB(xmlFile);
						}

						zipStr.Close();
					}
				}
				catch (Exception ex)
				{
					_errSysPrompts = WebGuiInterface.Base_Controls.Language.GetTranslation("Error: " + ex.Message);
				}
			}

			#endregion

		}

		/// <summary>
		/// The base path gets exactly one trailing separator, so "C:\App\Prompts" does not match
		/// "C:\App\Prompts2\a.wav". "C:\App\Prompts\..\x.wav" resolves to "C:\App\x.wav" and
		/// returns false. The comparison ignores case.
		/// </summary>
		private static bool IsInsideFolder(string baseDir, string path)
		{
			string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Applies a prompt set's XML to the phone system. It needs a /set/info element with more
		/// than four attributes; otherwise nothing is written.
		/// </summary>
		void WritePromptsToDB(string path)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(path);
				PhoneSystem pSystem = PhoneSystem.Root;
				PromptSet pSet = null;
				XmlNode nd = doc.DocumentElement.SelectSingleNode(@"/set/info");
				Dictionary<string, string> tmpDict = null;
				if (nd != null && nd.Attributes != null
					&& nd.Attributes.Count > 4)
				{
					tmpDict = new Dictionary<string, string>();
					foreach (XmlAttribute att in nd.Attributes)
					{
						tmpDict.Add(att.Name, att.Value);
					}

					PromptSet[] pmSets = pSystem.GetPromptSets();
					foreach (PromptSet pS in pmSets)
					{
						// An existing set is found by the "name" attribute; a missing "name"
						// throws KeyNotFoundException, which ends up in _errSysPrompts.
						if (pS.PromptSetName.Equals(tmpDict["name"]))
						{
							pSet = pS;
							break;
						}
					}

					if (pSet == null)
					{
						//create new
						pSet = pSystem.CreatePromptSet();
					}

					if (tmpDict.ContainsKey("language"))
					{
						pSet.LanguageCode = tmpDict["language"].ToLower();
						pSet.CultureCode = tmpDict["language"].ToLower();
					}
					if (tmpDict.ContainsKey("system"))
						pSet.PromptSetType = tmpDict["system"].Equals("1") ? PromptSetType.Numeric : PromptSetType.Custom;
					if (tmpDict.ContainsKey("id"))
						pSet.Folder = tmpDict["id"];
					if (tmpDict.ContainsKey("name"))
						pSet.PromptSetName = tmpDict["name"];
					if (tmpDict.ContainsKey("version"))
						pSet.Version = tmpDict["version"];

					XmlNode nDesc = nd.SelectSingleNode("langopts");
					if (nDesc != null && nDesc.Attributes != null
						&& nDesc.Attributes.Count > 0)
					{
						// Only the first attribute of langopts is read, and "1" turns on alternate
						// number pronunciation.
						pSet.UseAlternateNumberPronunciation = nDesc.Attributes[0].Value.Equals("1") ? true : false;
					}

					nDesc = nd.SelectSingleNode("description");
					if (nDesc != null && nDesc.InnerText != null)
					{
						pSet.Description = nDesc.InnerText;
					}

					XmlNode ndSub = doc.DocumentElement.SelectSingleNode(@"/set/prompts");
					XmlNodeList lstNodes = ndSub.ChildNodes;
					// The whole prompt list is rebuilt from the child nodes of /set/prompts and
					// replaces the set's prompts on save.
					Prompt[] updPrompts = new Prompt[lstNodes.Count];

					for (int i = 0; i < lstNodes.Count; i++)
					{
						updPrompts[i] = pSet.CreatePrompt();
						// Nodes with two or more attributes take id and file by name, falling back
						// to the first and second attribute. Transcriptions are cut to 500
						// characters.
						if (lstNodes[i].Attributes.Count > 1)
						{
							XmlAttribute att = lstNodes[i].Attributes["id"];
							if (att != null)
								updPrompts[i].ID = att.Value;
							else
								updPrompts[i].ID = lstNodes[i].Attributes[0].Value;

							att = lstNodes[i].Attributes["file"];
							if (att != null)
								updPrompts[i].Filename = att.Value;
							else
								updPrompts[i].Filename = lstNodes[i].Attributes[1].Value;
						}
						if (lstNodes[i].InnerText != null)
						{
							if (lstNodes[i].InnerText.Length > 500)
								updPrompts[i].Transcription = lstNodes[i].InnerText.Substring(0, 500);
							else
								updPrompts[i].Transcription = lstNodes[i].InnerText;
						}
					}
					pSet.Prompts = updPrompts;
					pSet.Save();
				}
			}
			catch (Exception ex)
			{
				_errSysPrompts = WebGuiInterface.Base_Controls.Language.GetTranslation(ex.Message);
			}
		}
		#endregion

		#region Download Devices
		/// <summary>
		/// Downloads devices.xml again and creates a phone model for every device whose id matches
		/// no installed model's UserAgentIdentifier.
		/// </summary>
		private void phDevicesButton_Click(object sender, EventArgs e)
		{
			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create("https://downloads.example/downloads/v8/devices.xml");
				if (request.GetResponse().ContentLength > 0)
				{
					//Load the file.
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.XmlResolver = null;
					xmlDoc.Load(new StreamReader(request.GetResponse().GetResponseStream()));
					XmlNodeList nodeList = xmlDoc.GetElementsByTagName("device");
					PhoneSystem pSystem = PhoneSystem.Root;
					PhoneModel[] pModels = pSystem.GetPhoneModels();
					PhoneModel phMod;
					bool devicesNeedUpdate = false;
					foreach (XmlNode node in nodeList)
					{
						if (node.Attributes != null
							&& node.Attributes.Count > 0)
						{
							devicesNeedUpdate = true;

							foreach (PhoneModel phMod1 in pModels)
							{
								if (phMod1.UserAgentIdentifier.Equals(node.Attributes["id"].Value))
								{
									devicesNeedUpdate = false;
									break;
								}
							}
							if (devicesNeedUpdate)
							{
								// Each new device must have exactly seven child nodes, in order:
								// manufacturer, model, revision and four flags where "0" means
								// false and anything else true. Any other count records an error
								// and stops the loop; models already saved remain.
								if (node.ChildNodes.Count != 7)
								{
									_errDevices = WebGuiInterface.Base_Controls.Language.GetTranslation("Invalid xml");
									break;
								}
								phMod = pSystem.CreatePhoneModel();
								phMod.UserAgentIdentifier = node.Attributes["id"].Value;
								phMod.Manufacturer = node.ChildNodes[0].InnerText;
								phMod.ModelName = node.ChildNodes[1].InnerText;
								phMod.Revision = node.ChildNodes[2].InnerText;
								phMod.CanReinvite = node.ChildNodes[3].InnerText.Equals("0") ? false : true;
								phMod.CanReplaces = node.ChildNodes[4].InnerText.Equals("0") ? false : true;
								phMod.CanReceiveOnly = node.ChildNodes[5].InnerText.Equals("0") ? false : true;
								phMod.CanBlankSDP = node.ChildNodes[6].InnerText.Equals("0") ? false : true;
								phMod.Save();
							}
						}
					}
					// On success the label is switched by replacing "is out" with "is up" and the
					// button is disabled.
					if (_errDevices != string.Empty)
					{
						devicesLabel.Text = _errDevices;
						devicesLabel.ForeColor = System.Drawing.Color.Red;
					}
					else
					{
						devicesLabel.Text = devicesLabel.Text.Replace("is out", "is up");
						devicesLabel.ForeColor = System.Drawing.Color.Green;
						phDevicesButton.Enabled = false;
					}
				}
				request.GetResponse().Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(
					WebGuiInterface.Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
					WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region Form management methods
		/// <summary>
		/// Designer layout. OnLoad later moves the lower group boxes, download buttons and progress
		/// controls and hides the template rows, so these positions are only starting values.
		/// </summary>
		private void InitializeComponent()
		{
      Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
      Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle2 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
      Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle3 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
      Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle4 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
      Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle5 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
      Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle6 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
      Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle7 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
      Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle8 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
      Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle9 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
      Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle10 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
      this.label1 = new Gizmox.WebGUI.Forms.Label();
      this.groupBox1 = new Gizmox.WebGUI.Forms.GroupBox();
      this.phsysDwnButton = new Gizmox.WebGUI.Forms.Button();
      this.yoourVersLabel = new Gizmox.WebGUI.Forms.Label();
      this.avVersLabel = new Gizmox.WebGUI.Forms.Label();
      this.instVersLabel = new Gizmox.WebGUI.Forms.Label();
      this.groupBox2 = new Gizmox.WebGUI.Forms.GroupBox();
      this.phDevicesButton = new Gizmox.WebGUI.Forms.Button();
      this.label4 = new Gizmox.WebGUI.Forms.Label();
      this.pictureBox10 = new Gizmox.WebGUI.Forms.PictureBox();
      this.devicesLabel = new Gizmox.WebGUI.Forms.Label();
      this.phProvDwnButton = new Gizmox.WebGUI.Forms.Button();
      this.phProvGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
      this.provisioningUserCtrl = new WebGuiInterface.CheckLabLabUserControl();
      this.pictureBox2 = new Gizmox.WebGUI.Forms.PictureBox();
      this.label12 = new Gizmox.WebGUI.Forms.Label();
      this.voipGateTempGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
      this.voipGatewayUserControl = new WebGuiInterface.CheckLabLabUserControl();
      this.voipGatewayDwnButton = new Gizmox.WebGUI.Forms.Button();
      this.pictureBox1 = new Gizmox.WebGUI.Forms.PictureBox();
      this.label5 = new Gizmox.WebGUI.Forms.Label();
      this.voipProvGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
      this.voipProvDwnButton = new Gizmox.WebGUI.Forms.Button();
      this.pictureBox3 = new Gizmox.WebGUI.Forms.PictureBox();
      this.label13 = new Gizmox.WebGUI.Forms.Label();
      this.voipProviderUserCtrl = new WebGuiInterface.CheckLabLabUserControl();
      this.translationGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
      this.translationUserControl = new WebGuiInterface.CheckLabLabUserControl();
      this.languagesDwnButton = new Gizmox.WebGUI.Forms.Button();
      this.pictureBox4 = new Gizmox.WebGUI.Forms.PictureBox();
      this.label17 = new Gizmox.WebGUI.Forms.Label();
      this.sysPromptsGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
      this.sysPromptsProgLabel = new Gizmox.WebGUI.Forms.Label();
      this.sysPromptsProgress = new Gizmox.WebGUI.Forms.PictureBox();
      this.sysPromptsUserCtrl = new WebGuiInterface.CheckLabLabUserControl();
      this.pictureBox6 = new Gizmox.WebGUI.Forms.PictureBox();
      this.label25 = new Gizmox.WebGUI.Forms.Label();
      this.sysPromptsDwnButton = new Gizmox.WebGUI.Forms.Button();
      this.pictureBox5 = new Gizmox.WebGUI.Forms.PictureBox();
      this.callAssistGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
      this.callAssistPrgPictureBox = new Gizmox.WebGUI.Forms.PictureBox();
      this.callAssistPrgLabel = new Gizmox.WebGUI.Forms.Label();
      this.callAssistButton = new Gizmox.WebGUI.Forms.Button();
      this.helpCallAssistLabel = new Gizmox.WebGUI.Forms.Label();
      this.pictureBox7 = new Gizmox.WebGUI.Forms.PictureBox();
      this.callAssistVersLabel = new Gizmox.WebGUI.Forms.Label();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label1.Location = new System.Drawing.Point(27, 5);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(736, 29);
      this.label1.TabIndex = 0;
      this.label1.Text = "verupprogress.title";
      // 
      // groupBox1
      // 
      this.groupBox1.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
      this.groupBox1.Controls.Add(this.phsysDwnButton);
      this.groupBox1.Controls.Add(this.yoourVersLabel);
      this.groupBox1.Controls.Add(this.avVersLabel);
      this.groupBox1.Controls.Add(this.instVersLabel);
      this.groupBox1.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
      this.groupBox1.Location = new System.Drawing.Point(6, 37);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(757, 124);
      this.groupBox1.TabIndex = 2;
      this.groupBox1.Text = "versup.phsysgr.title";
      // 
      // phsysDwnButton
      // 
      this.phsysDwnButton.Enabled = false;
      this.phsysDwnButton.Location = new System.Drawing.Point(6, 93);
      this.phsysDwnButton.Name = "phsysDwnButton";
      this.phsysDwnButton.Size = new System.Drawing.Size(109, 23);
      this.phsysDwnButton.TabIndex = 1;
      this.phsysDwnButton.Text = "versup.dwnbtn";
      this.phsysDwnButton.Click += new System.EventHandler(this.phsysDwnButton_Click);
      // 
      // yoourVersLabel
      // 
      this.yoourVersLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.yoourVersLabel.Location = new System.Drawing.Point(6, 67);
      this.yoourVersLabel.Name = "yoourVersLabel";
      this.yoourVersLabel.Size = new System.Drawing.Size(738, 23);
      this.yoourVersLabel.TabIndex = 0;
      this.yoourVersLabel.Text = "versup.yourverlb";
      // 
      // avVersLabel
      // 
      this.avVersLabel.Location = new System.Drawing.Point(6, 39);
      this.avVersLabel.Name = "avVersLabel";
      this.avVersLabel.Size = new System.Drawing.Size(485, 23);
      this.avVersLabel.TabIndex = 0;
      this.avVersLabel.Text = "versup.phsysgr.avverslb";
      this.avVersLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // instVersLabel
      // 
      this.instVersLabel.Location = new System.Drawing.Point(6, 16);
      this.instVersLabel.Name = "instVersLabel";
      this.instVersLabel.Size = new System.Drawing.Size(479, 23);
      this.instVersLabel.TabIndex = 0;
      this.instVersLabel.Text = "versup.phsysgr.instlb";
      this.instVersLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // groupBox2
      // 
      this.groupBox2.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
      this.groupBox2.Controls.Add(this.phDevicesButton);
      this.groupBox2.Controls.Add(this.label4);
      this.groupBox2.Controls.Add(this.pictureBox10);
      this.groupBox2.Controls.Add(this.devicesLabel);
      this.groupBox2.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
      this.groupBox2.Location = new System.Drawing.Point(6, 263);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(757, 90);
      this.groupBox2.TabIndex = 2;
      this.groupBox2.Text = "versup.phpautodetgr.title";
      // 
      // phDevicesButton
      // 
      this.phDevicesButton.Enabled = false;
      this.phDevicesButton.Location = new System.Drawing.Point(6, 59);
      this.phDevicesButton.Name = "phDevicesButton";
      this.phDevicesButton.Size = new System.Drawing.Size(109, 23);
      this.phDevicesButton.TabIndex = 1;
      this.phDevicesButton.Text = "versup.dwnbtn";
      this.phDevicesButton.Click += new System.EventHandler(this.phDevicesButton_Click);
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(28, 20);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(716, 15);
      this.label4.TabIndex = 0;
      this.label4.Text = "versup.phpautodetgr.hlplb";
      this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pictureBox10
      // 
      iconResourceHandle1.File = "help16x16.png";
      this.pictureBox10.Image = iconResourceHandle1;
      this.pictureBox10.Location = new System.Drawing.Point(6, 19);
      this.pictureBox10.Name = "pictureBox10";
      this.pictureBox10.Size = new System.Drawing.Size(16, 16);
      this.pictureBox10.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
      this.pictureBox10.TabIndex = 0;
      // 
      // devicesLabel
      // 
      this.devicesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.devicesLabel.Location = new System.Drawing.Point(6, 40);
      this.devicesLabel.Name = "devicesLabel";
      this.devicesLabel.Size = new System.Drawing.Size(738, 15);
      this.devicesLabel.TabIndex = 0;
      this.devicesLabel.Text = "versup.yourverlb";
      this.devicesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // phProvDwnButton
      // 
      this.phProvDwnButton.Location = new System.Drawing.Point(6, 64);
      this.phProvDwnButton.Name = "phProvDwnButton";
      this.phProvDwnButton.Size = new System.Drawing.Size(159, 23);
      this.phProvDwnButton.TabIndex = 1;
      this.phProvDwnButton.Text = "versup.dwnselbtn";
      this.phProvDwnButton.Click += new System.EventHandler(this.DwnButton_Click);
      // 
      // phProvGroupBox
      // 
      this.phProvGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
      this.phProvGroupBox.Controls.Add(this.provisioningUserCtrl);
      this.phProvGroupBox.Controls.Add(this.phProvDwnButton);
      this.phProvGroupBox.Controls.Add(this.pictureBox2);
      this.phProvGroupBox.Controls.Add(this.label12);
      this.phProvGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
      this.phProvGroupBox.Location = new System.Drawing.Point(6, 359);
      this.phProvGroupBox.Name = "phProvGroupBox";
      this.phProvGroupBox.Size = new System.Drawing.Size(757, 95);
      this.phProvGroupBox.TabIndex = 5;
      this.phProvGroupBox.Text = "versup.phprovgr.title";
      // 
      // provisioningUserCtrl
      // 
      this.provisioningUserCtrl.Location = new System.Drawing.Point(6, 38);
      this.provisioningUserCtrl.Name = "provisioningUserCtrl";
      this.provisioningUserCtrl.Size = new System.Drawing.Size(479, 17);
      this.provisioningUserCtrl.TabIndex = 6;
      this.provisioningUserCtrl.Text = "CheckLabLabUserControl";
      // 
      // pictureBox2
      // 
      iconResourceHandle2.File = "help16x16.png";
      this.pictureBox2.Image = iconResourceHandle2;
      this.pictureBox2.Location = new System.Drawing.Point(6, 19);
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.Size = new System.Drawing.Size(16, 16);
      this.pictureBox2.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
      this.pictureBox2.TabIndex = 0;
      // 
      // label12
      // 
      this.label12.Location = new System.Drawing.Point(28, 20);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(716, 15);
      this.label12.TabIndex = 0;
      this.label12.Text = "versup.phprovgr.hlplb";
      this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // voipGateTempGroupBox
      // 
      this.voipGateTempGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
      this.voipGateTempGroupBox.Controls.Add(this.voipGatewayUserControl);
      this.voipGateTempGroupBox.Controls.Add(this.voipGatewayDwnButton);
      this.voipGateTempGroupBox.Controls.Add(this.pictureBox1);
      this.voipGateTempGroupBox.Controls.Add(this.label5);
      this.voipGateTempGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
      this.voipGateTempGroupBox.Location = new System.Drawing.Point(6, 460);
      this.voipGateTempGroupBox.Name = "voipGateTempGroupBox";
      this.voipGateTempGroupBox.Size = new System.Drawing.Size(757, 97);
      this.voipGateTempGroupBox.TabIndex = 5;
      this.voipGateTempGroupBox.Text = "versup.gatetemplgr.title";
      // 
      // voipGatewayUserControl
      // 
      this.voipGatewayUserControl.Location = new System.Drawing.Point(6, 41);
      this.voipGatewayUserControl.Name = "voipGatewayUserControl";
      this.voipGatewayUserControl.Size = new System.Drawing.Size(479, 17);
      this.voipGatewayUserControl.TabIndex = 6;
      this.voipGatewayUserControl.Text = "CheckLabLabUserControl";
      // 
      // voipGatewayDwnButton
      // 
      this.voipGatewayDwnButton.Location = new System.Drawing.Point(6, 64);
      this.voipGatewayDwnButton.Name = "voipGatewayDwnButton";
      this.voipGatewayDwnButton.Size = new System.Drawing.Size(159, 23);
      this.voipGatewayDwnButton.TabIndex = 1;
      this.voipGatewayDwnButton.Text = "versup.dwnselbtn";
      this.voipGatewayDwnButton.Click += new System.EventHandler(this.DwnButton_Click);
      // 
      // pictureBox1
      // 
      iconResourceHandle3.File = "help16x16.png";
      this.pictureBox1.Image = iconResourceHandle3;
      this.pictureBox1.Location = new System.Drawing.Point(6, 19);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(16, 16);
      this.pictureBox1.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
      this.pictureBox1.TabIndex = 0;
      // 
      // label5
      // 
      this.label5.Location = new System.Drawing.Point(28, 19);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(716, 16);
      this.label5.TabIndex = 0;
      this.label5.Text = "versup.gatetemplgr.hlplb";
      this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // voipProvGroupBox
      // 
      this.voipProvGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
      this.voipProvGroupBox.Controls.Add(this.voipProvDwnButton);
      this.voipProvGroupBox.Controls.Add(this.pictureBox3);
      this.voipProvGroupBox.Controls.Add(this.label13);
      this.voipProvGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
      this.voipProvGroupBox.Location = new System.Drawing.Point(6, 563);
      this.voipProvGroupBox.Name = "voipProvGroupBox";
      this.voipProvGroupBox.Size = new System.Drawing.Size(757, 100);
      this.voipProvGroupBox.TabIndex = 5;
      this.voipProvGroupBox.Text = "versup.prvtemplgr.title";
      // 
      // voipProvDwnButton
      // 
      this.voipProvDwnButton.Location = new System.Drawing.Point(6, 64);
      this.voipProvDwnButton.Name = "voipProvDwnButton";
      this.voipProvDwnButton.Size = new System.Drawing.Size(159, 23);
      this.voipProvDwnButton.TabIndex = 1;
      this.voipProvDwnButton.Text = "versup.dwnselbtn";
      this.voipProvDwnButton.Click += new System.EventHandler(this.DwnButton_Click);
      // 
      // pictureBox3
      // 
      iconResourceHandle4.File = "help16x16.png";
      this.pictureBox3.Image = iconResourceHandle4;
      this.pictureBox3.Location = new System.Drawing.Point(6, 19);
      this.pictureBox3.Name = "pictureBox3";
      this.pictureBox3.Size = new System.Drawing.Size(16, 16);
      this.pictureBox3.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
      this.pictureBox3.TabIndex = 0;
      // 
      // label13
      // 
      this.label13.Location = new System.Drawing.Point(28, 21);
      this.label13.Name = "label13";
      this.label13.Size = new System.Drawing.Size(716, 14);
      this.label13.TabIndex = 0;
      this.label13.Text = "versup.prvtemplgr.hlplb";
      this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // voipProviderUserCtrl
      // 
      this.voipProviderUserCtrl.Location = new System.Drawing.Point(6, 41);
      this.voipProviderUserCtrl.Name = "voipProviderUserCtrl";
      this.voipProviderUserCtrl.Size = new System.Drawing.Size(479, 17);
      this.voipProviderUserCtrl.TabIndex = 6;
      this.voipProviderUserCtrl.Text = "CheckLabLabUserControl";
      // 
      // translationGroupBox
      // 
      this.translationGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
      this.translationGroupBox.Controls.Add(this.voipProviderUserCtrl);
      this.translationGroupBox.Controls.Add(this.translationUserControl);
      this.translationGroupBox.Controls.Add(this.languagesDwnButton);
      this.translationGroupBox.Controls.Add(this.pictureBox4);
      this.translationGroupBox.Controls.Add(this.label17);
      this.translationGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
      this.translationGroupBox.Location = new System.Drawing.Point(6, 669);
      this.translationGroupBox.Name = "translationGroupBox";
      this.translationGroupBox.Size = new System.Drawing.Size(757, 98);
      this.translationGroupBox.TabIndex = 5;
      this.translationGroupBox.Text = "versup.transgr.title";
      // 
      // translationUserControl
      // 
      this.translationUserControl.Location = new System.Drawing.Point(6, 41);
      this.translationUserControl.Name = "translationUserControl";
      this.translationUserControl.Size = new System.Drawing.Size(479, 17);
      this.translationUserControl.TabIndex = 6;
      this.translationUserControl.Text = "CheckLabLabUserControl";
      // 
      // languagesDwnButton
      // 
      this.languagesDwnButton.Location = new System.Drawing.Point(6, 64);
      this.languagesDwnButton.Name = "languagesDwnButton";
      this.languagesDwnButton.Size = new System.Drawing.Size(159, 23);
      this.languagesDwnButton.TabIndex = 1;
      this.languagesDwnButton.Text = "versup.dwnselbtn";
      this.languagesDwnButton.Click += new System.EventHandler(this.DwnButton_Click);
      // 
      // pictureBox4
      // 
      iconResourceHandle5.File = "help16x16.png";
      this.pictureBox4.Image = iconResourceHandle5;
      this.pictureBox4.Location = new System.Drawing.Point(6, 19);
      this.pictureBox4.Name = "pictureBox4";
      this.pictureBox4.Size = new System.Drawing.Size(16, 16);
      this.pictureBox4.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
      this.pictureBox4.TabIndex = 0;
      // 
      // label17
      // 
      this.label17.Location = new System.Drawing.Point(28, 19);
      this.label17.Name = "label17";
      this.label17.Size = new System.Drawing.Size(716, 17);
      this.label17.TabIndex = 0;
      this.label17.Text = "versup.transgr.hlplb";
      this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // sysPromptsGroupBox
      // 
      this.sysPromptsGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
      this.sysPromptsGroupBox.Controls.Add(this.sysPromptsProgLabel);
      this.sysPromptsGroupBox.Controls.Add(this.sysPromptsProgress);
      this.sysPromptsGroupBox.Controls.Add(this.sysPromptsUserCtrl);
      this.sysPromptsGroupBox.Controls.Add(this.pictureBox6);
      this.sysPromptsGroupBox.Controls.Add(this.label25);
      this.sysPromptsGroupBox.Controls.Add(this.sysPromptsDwnButton);
      this.sysPromptsGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
      this.sysPromptsGroupBox.Location = new System.Drawing.Point(6, 773);
      this.sysPromptsGroupBox.Name = "sysPromptsGroupBox";
      this.sysPromptsGroupBox.Size = new System.Drawing.Size(757, 104);
      this.sysPromptsGroupBox.TabIndex = 5;
      this.sysPromptsGroupBox.Text = "versup.sysprgr.title";
      // 
      // sysPromptsProgLabel
      // 
      this.sysPromptsProgLabel.Location = new System.Drawing.Point(171, 64);
      this.sysPromptsProgLabel.Name = "sysPromptsProgLabel";
      this.sysPromptsProgLabel.Size = new System.Drawing.Size(209, 19);
      this.sysPromptsProgLabel.TabIndex = 7;
      this.sysPromptsProgLabel.Text = "versup.sysprgr.prgrlb";
      this.sysPromptsProgLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // sysPromptsProgress
      // 
      iconResourceHandle6.File = "progress_blue.gif";
      this.sysPromptsProgress.Image = iconResourceHandle6;
      this.sysPromptsProgress.Location = new System.Drawing.Point(387, 68);
      this.sysPromptsProgress.Name = "sysPromptsProgress";
      this.sysPromptsProgress.Size = new System.Drawing.Size(16, 16);
      this.sysPromptsProgress.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.AutoSize;
      this.sysPromptsProgress.TabIndex = 6;
      // 
      // sysPromptsUserCtrl
      // 
      this.sysPromptsUserCtrl.Location = new System.Drawing.Point(6, 40);
      this.sysPromptsUserCtrl.Name = "sysPromptsUserCtrl";
      this.sysPromptsUserCtrl.Size = new System.Drawing.Size(479, 17);
      this.sysPromptsUserCtrl.TabIndex = 6;
      this.sysPromptsUserCtrl.Text = "CheckLabLabUserControl";
      // 
      // pictureBox6
      // 
      iconResourceHandle7.File = "help16x16.png";
      this.pictureBox6.Image = iconResourceHandle7;
      this.pictureBox6.Location = new System.Drawing.Point(6, 18);
      this.pictureBox6.Name = "pictureBox6";
      this.pictureBox6.Size = new System.Drawing.Size(16, 16);
      this.pictureBox6.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
      this.pictureBox6.TabIndex = 0;
      // 
      // label25
      // 
      this.label25.Location = new System.Drawing.Point(28, 19);
      this.label25.Name = "label25";
      this.label25.Size = new System.Drawing.Size(716, 15);
      this.label25.TabIndex = 0;
      this.label25.Text = "versup.sysprgr.hlplb";
      this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // sysPromptsDwnButton
      // 
      this.sysPromptsDwnButton.Location = new System.Drawing.Point(6, 63);
      this.sysPromptsDwnButton.Name = "sysPromptsDwnButton";
      this.sysPromptsDwnButton.Size = new System.Drawing.Size(159, 23);
      this.sysPromptsDwnButton.TabIndex = 1;
      this.sysPromptsDwnButton.Text = "versup.dwnselbtn";
      this.sysPromptsDwnButton.Click += new System.EventHandler(this.sysPromptsDwnButton_Click);
      // 
      // pictureBox5
      // 
      iconResourceHandle8.File = "Update.png";
      this.pictureBox5.Image = iconResourceHandle8;
      this.pictureBox5.Location = new System.Drawing.Point(5, 5);
      this.pictureBox5.Name = "pictureBox5";
      this.pictureBox5.Size = new System.Drawing.Size(16, 16);
      this.pictureBox5.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBox5.TabIndex = 6;
      // 
      // callAssistGroupBox
      // 
      this.callAssistGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
      this.callAssistGroupBox.Controls.Add(this.callAssistPrgPictureBox);
      this.callAssistGroupBox.Controls.Add(this.callAssistPrgLabel);
      this.callAssistGroupBox.Controls.Add(this.callAssistButton);
      this.callAssistGroupBox.Controls.Add(this.helpCallAssistLabel);
      this.callAssistGroupBox.Controls.Add(this.pictureBox7);
      this.callAssistGroupBox.Controls.Add(this.callAssistVersLabel);
      this.callAssistGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
      this.callAssistGroupBox.Location = new System.Drawing.Point(6, 167);
      this.callAssistGroupBox.Name = "callAssistGroupBox";
      this.callAssistGroupBox.Size = new System.Drawing.Size(757, 90);
      this.callAssistGroupBox.TabIndex = 2;
      this.callAssistGroupBox.Text = "versup.callassist.title";
      // 
      // callAssistPrgPictureBox
      // 
      iconResourceHandle9.File = "progress_blue.gif";
      this.callAssistPrgPictureBox.Image = iconResourceHandle9;
      this.callAssistPrgPictureBox.Location = new System.Drawing.Point(337, 65);
      this.callAssistPrgPictureBox.Name = "callAssistPrgPictureBox";
      this.callAssistPrgPictureBox.Size = new System.Drawing.Size(16, 16);
      this.callAssistPrgPictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.AutoSize;
      this.callAssistPrgPictureBox.TabIndex = 6;
      this.callAssistPrgPictureBox.Visible = false;
      // 
      // callAssistPrgLabel
      // 
      this.callAssistPrgLabel.Location = new System.Drawing.Point(121, 61);
      this.callAssistPrgLabel.Name = "callAssistPrgLabel";
      this.callAssistPrgLabel.Size = new System.Drawing.Size(209, 19);
      this.callAssistPrgLabel.TabIndex = 7;
      this.callAssistPrgLabel.Text = "versup.sysprgr.prgrlb";
      this.callAssistPrgLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.callAssistPrgLabel.Visible = false;
      // 
      // callAssistButton
      // 
      this.callAssistButton.Enabled = false;
      this.callAssistButton.Location = new System.Drawing.Point(6, 59);
      this.callAssistButton.Name = "callAssistButton";
      this.callAssistButton.Size = new System.Drawing.Size(109, 23);
      this.callAssistButton.TabIndex = 1;
      this.callAssistButton.Text = "versup.dwnbtn";
      this.callAssistButton.Click += new System.EventHandler(this.callAssistButton_Click);
      // 
      // helpCallAssistLabel
      // 
      this.helpCallAssistLabel.Location = new System.Drawing.Point(28, 20);
      this.helpCallAssistLabel.Name = "helpCallAssistLabel";
      this.helpCallAssistLabel.Size = new System.Drawing.Size(716, 15);
      this.helpCallAssistLabel.TabIndex = 0;
      this.helpCallAssistLabel.Text = "versup.callassist.hlplbl";
      this.helpCallAssistLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pictureBox7
      // 
      iconResourceHandle10.File = "help16x16.png";
      this.pictureBox7.Image = iconResourceHandle10;
      this.pictureBox7.Location = new System.Drawing.Point(6, 19);
      this.pictureBox7.Name = "pictureBox7";
      this.pictureBox7.Size = new System.Drawing.Size(16, 16);
      this.pictureBox7.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
      this.pictureBox7.TabIndex = 0;
      // 
      // callAssistVersLabel
      // 
      this.callAssistVersLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.callAssistVersLabel.Location = new System.Drawing.Point(6, 40);
      this.callAssistVersLabel.Name = "callAssistVersLabel";
      this.callAssistVersLabel.Size = new System.Drawing.Size(738, 15);
      this.callAssistVersLabel.TabIndex = 0;
      this.callAssistVersLabel.Text = "versup.yourverlb";
      this.callAssistVersLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // VersionUpdates
      // 
      this.AutoScroll = true;
      this.Controls.Add(this.callAssistGroupBox);
      this.Controls.Add(this.pictureBox5);
      this.Controls.Add(this.sysPromptsGroupBox);
      this.Controls.Add(this.translationGroupBox);
      this.Controls.Add(this.voipProvGroupBox);
      this.Controls.Add(this.voipGateTempGroupBox);
      this.Controls.Add(this.phProvGroupBox);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.label1);
      this.Location = new System.Drawing.Point(15, 15);
      this.Size = new System.Drawing.Size(797, 910);
      this.Text = "VersionUpdates";
      this.ResumeLayout(false);

		}
		#endregion

    #region IGatewayComponent Members

    /// <summary>
    /// Marks the response as a file attachment and redirects to the download address stored in
    /// phsysDwnButton.Tag, or to the general downloads page when StartUpdate did not set one.
    /// </summary>
    void Gizmox.WebGUI.Common.Interfaces.IGatewayComponent.ProcessRequest(Gizmox.WebGUI.Common.Interfaces.IContext objContext, string strAction)
    {
      objContext.HttpContext.Response.ContentType = "exe";
      objContext.HttpContext.Response.AddHeader("content-disposition", "attachment; filename=PhoneSystem8.exe");
      if (phsysDwnButton.Tag != null)
        objContext.HttpContext.Response.Redirect(phsysDwnButton.Tag.ToString());
      else
        objContext.HttpContext.Response.Redirect("https://downloads.example/downloads");

    }

    #endregion
  }

}
