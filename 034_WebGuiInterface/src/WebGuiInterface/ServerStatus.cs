namespace WebGuiInterface
{
	using Language = global::WebGuiInterface.Base_Controls.Language;

	using System;
	using System.IO;
	using System.Text;
	using System.Security;
	using System.Collections.Generic;
	using Microsoft.VisualBasic;
	using Gizmox.WebGUI.Common;
	using Gizmox.WebGUI.Common.Interfaces;
	using Gizmox.WebGUI.Forms;

	using WebGuiInterface.Base_Controls;
	using ListViewItem = System.Windows.Forms.ListViewItem;

	public partial class ServerStatus : BaseControl, Gizmox.WebGUI.Common.Interfaces.IGatewayComponent
	{	
		/// <summary>
		/// FileStream used to read system log file. File is read on load and on refresh
		/// </summary>
		private FileStream _fs;
		/// <summary>
		/// Byte offset in the log file up to which content has already been shown; a file shorter
		/// than this is treated as restarted.
		/// </summary>
		private long _streamPos;
		
		/// <summary>
		/// Counts VisibleChanged events; the list view is disposed when the second one arrives.
		/// </summary>
		private int visibleStatus;
		
		// holding maximum no of lines : this may be configured 
		int maxNoOfLines;
		
		/// <summary>
		/// Chooses what the next gateway request streams: true sends the temporary file of selected
		/// rows, false sends a copy of the whole log.
		/// </summary>
		private bool _copySelected = true;
		
		private string _tempCopyFilePath;
		
		private string _filePath;
		/// <summary>
		/// Holds maximum number of bytes to read from log file. This is done in order to prevent large volume log extractions
		/// </summary>
		private static int maxReadData = 122880;

		public ServerStatus()
		{	
			try
			{
				InitializeComponent();

				//Set this variable to 0 hence the variable will be checked by the visibility handler
				visibleStatus = 0;

				// Cap on log entries taken from one read; UpdateGrid walks back at most this many
				// lines from the end.
				maxNoOfLines = 500;

				//Set this button to be disable initially
				startToolBarButton.Enabled = false;
				// No sorter, so rows stay in the order UpdateGrid writes them, newest first.
				srvStatListView.ListViewItemSorter = null;
				_tempCopyFilePath = string.Empty;
				Gizmox.WebGUI.Forms.Application.ApplicationExit +=new EventHandler(Application_ApplicationExit);
			}
			catch(Exception ex)
			{
				Gizmox.WebGUI.Forms.MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}			
		}

		/// <summary>
		/// Handler which gets control when application exits, used to dispose list items
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Application_ApplicationExit(object sender, EventArgs e)
		{			
			srvStatListView.Dispose();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			try
			{
				//Path of log file
				_filePath = Path.Combine(Path.Combine(Utilities.AppPath, Utilities.LogsDir), "BRIVOLIAPhoneSystem.log");
				
				// FileShare.ReadWrite lets the file be opened while the phone server still has it
				// open for writing.
				_fs = File.Open(_filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				//Start reading from the beginning of the file
				_streamPos = 0;

				byte[] arr = null;
				// With _streamPos at 0 this reads at most the last maxReadData bytes of the file.
				this.ReadFromStream(ref arr);				
				this.UpdateGrid(arr);

				_fs.Close();
				_fs.Dispose();

				// base.OnLoad runs a second time here after loading succeeds.
				base.OnLoad(e);
			}
			catch (Exception ex)
			{
				Gizmox.WebGUI.Forms.MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				if(_fs != null)
				{
					_fs.Close();
					_fs.Dispose();
				}
			}
		}

		private void UpdateGrid(byte[] array)
		{
			try
            {
				//When reading all log file that is loaded on the browser, fill log so that new log count includes entire log file only
				string[] strSep = new string[1];
				// Entries in the log are separated by "<br>", not by line breaks.
				strSep[0] = "<br>";
				string strAllLines = System.Text.Encoding.UTF8.GetString(array);
				string[] strLines = strAllLines.Split(strSep, StringSplitOptions.RemoveEmptyEntries);

				string[] str1, str2;

				char[] sep2 = new char[1];
				sep2[0] = '|';

				char[] sep3 = new char[1];
				sep3[0] = ':';

				int startIndex = 0;

				if (strLines.Length > maxNoOfLines)
				{
					// For example, 800 entries with a cap of 500 gives startIndex 300, so only the
					// 500 newest entries are read.
					startIndex = strLines.Length - maxNoOfLines;
				}

				ListViewItem item;
				int totalcount = strLines.Length;
				int srvcount = 0;
				List<string> previousList = new List<string>();
				// Walks backwards so the newest entry fills row 0, reusing existing rows before
				// adding new ones.
				for (int i = totalcount - 1; i >= startIndex; --i)
				{
					if (srvcount > maxNoOfLines)
					{
						break;
					}
					
					// An entry is "time|...:message". Splitting on the first '|' and then the
					// first ':' leaves any further separators inside the message.
					str1 = strLines[i].Split(sep2, 2);

					if (str1.Length > 1)
					{
						// Removes "::" before the ':' split so that a double colon does not end
						// the prefix too early.
						str1[1] = str1[1].Replace("::", "");
						str2 = str1[1].Split(sep3, 2);

						if (str2.Length > 1)
						{
							if (srvStatListView.Items.Count > srvcount)
							{
								item = srvStatListView.Items[srvcount++];
							}
							else
							{
								item = srvStatListView.Items.Add(string.Empty);
								srvcount++;
							}
							
							// A message with line breaks becomes one row with the time and its
							// first line, then one row with an empty time for each further
							// non-empty line.
							if (str2[1].Contains("\r\n"))
							{
								//Time
								if (item.SubItems.Count < 2)
								{
									item.SubItems.Add(str1[0].Replace("\r", string.Empty).Replace("\n", string.Empty));
								}
								else
								{
									item.SubItems[1].Text = str1[0].Replace("\r", string.Empty).Replace("\n", string.Empty);
								}
								
								// previousList stores time and message strings in pairs for each
								// row written; later code depends on this pairing.
								previousList.Add(str1[0]);

								//Split message into lines
								str2 = str2[1].Split(new char[] { '\n' });

								if (item.SubItems.Count < 3)
								{
									item.SubItems.Add(str2[0].Replace("\r", string.Empty).Replace("\n", string.Empty));
								}
								else
								{
									item.SubItems[2].Text = str2[0].Replace("\r", string.Empty).Replace("\n", string.Empty);
								}

								previousList.Add(str2[0]);

								for (int j = 1; j < str2.Length; j++)
								{
									if (!string.Equals(str2[j], string.Empty))
									{
										if (srvStatListView.Items.Count > srvcount)
										{
											item = srvStatListView.Items[srvcount++];
											item.SubItems[1].Text = string.Empty;
											item.SubItems[2].Text = str2[j].Replace("\r", string.Empty).Replace("\n", string.Empty);
										}
										else
										{
											item = srvStatListView.Items.Add(string.Empty);
											item.SubItems.Add(string.Empty);
											item.SubItems.Add(str2[j].Replace("\r", string.Empty).Replace("\n", string.Empty));
											srvcount++;
										}

										previousList.Add(string.Empty);
										previousList.Add(str2[j]);
									}
								}

							}
							else
							{
								if (item.SubItems.Count < 2)
								{
									item.SubItems.Add(str1[0].Replace("\r", string.Empty).Replace("\n", string.Empty));
									item.SubItems.Add(str2[1].Replace("\r", string.Empty).Replace("\n", string.Empty));
								}
								else
								{
									item.SubItems[1].Text = str1[0].Replace("\r", string.Empty).Replace("\n", string.Empty);
									item.SubItems[2].Text = str2[1].Replace("\r", string.Empty).Replace("\n", string.Empty);
								}

								previousList.Add(str1[0]);
								previousList.Add(str2[1]);
							}							
						}
					}
				}

				// Tag holds the pairs from the previous update. They are written after the new
				// rows so that older entries follow the newest ones.
				if (srvStatListView.Tag != null)
				{
					int currentsrvcount = previousList.Count;
					// Two strings per row, so this gives the next free row index after the new
					// entries.
					srvcount = currentsrvcount / 2;
					int prev = srvStatListView.Items.Count;
					List<string> previousTag;
					previousTag = srvStatListView.Tag as List<string>;
					// Batch the redraw only when more than 10 strings will be written.
					bool bTo = prev * 2 + currentsrvcount > 10;
					if (bTo)
					{
						srvStatListView.BeginUpdate();
					}

					for (int i = 0; i < (prev * 2 + currentsrvcount); i++)
					{
						if (previousTag.Count > i)
						{
							if (srvStatListView.Items.Count > srvcount)	
							{
								item = srvStatListView.Items[srvcount++];
								item.SubItems[1].Text = previousTag[i].Replace("\r", string.Empty).Replace("\n", string.Empty);
								// Consumes a time/message pair; i is advanced once here and once
								// by the loop, so each iteration handles one row.
								previousList.Add(previousTag[i++]);
								item.SubItems[2].Text = previousTag[i].Replace("\r", string.Empty).Replace("\n", string.Empty);
								previousList.Add(previousTag[i]);
							}
							else
							{
								item = srvStatListView.Items.Add(string.Empty);
								item.SubItems.Add(previousTag[i].Replace("\r", string.Empty).Replace("\n", string.Empty));
								previousList.Add(previousTag[i++]);
								item.SubItems.Add(previousTag[i].Replace("\r", string.Empty).Replace("\n", string.Empty));
								previousList.Add(previousTag[i]);
							}
						}
						else
						{
							break;
						}
					}

					if (bTo)
					{
						srvStatListView.EndUpdate();
					}
				}

				// Remembers everything now shown so that the next refresh can append it below
				// newer entries.
				srvStatListView.Tag = previousList;

				GC.Collect();
            }
			catch (Exception ex)
			{
				// EndUpdate is called here even if BeginUpdate never ran.
				srvStatListView.EndUpdate();
				Gizmox.WebGUI.Forms.MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void ClearList()
		{
			//Clear server status list view
			srvStatListView.Items.Clear();
		}
		
		private void clearPageButton_Click (object sender, EventArgs e)
		{
			ClearList();
		}

		private void ReadFromStream(ref byte[] array)
		{
			try
			{		
				//Max bytes to read from stream at once is 120kB
				if (_fs.Length - _streamPos > maxReadData)
				{
					// Reads at most the last maxReadData bytes (122880, which is 120 KiB);
					// anything between the old position and that point is skipped.
					_streamPos = _fs.Length - maxReadData;
				}
				
				//Create a byte array with the length of no of bytes on the stream, ready to read at this point
				array = new byte[this._fs.Length - this._streamPos];

				//Set the seek function to the desired position on the filestream
				this._fs.Seek(this._streamPos, SeekOrigin.Begin);

				//Read from stream
				//We have an offset of 0 : so , me read from 0 th position ;
				// We have an count number of no of data read should be same as length of array : beacuse we know first what is the length of unread data : see above
				this._fs.Read(array, 0, array.Length);

				//Set the stream pos
				this._streamPos = _fs.Length;
			}
			catch (Exception ex)
			{
				//Throw Ex
				throw ex;
			}
		}

		/// <summary>
		/// This method will check system log file for new updates
		/// </summary>
		private void CheckLogFiles()
		{
			byte[] arr = null;
			try
			{
				// A fresh stream is opened for every check, and _streamPos carries progress from
				// one check to the next.
				_fs = File.Open(_filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

				//Check to see if, the file stream has any syuncronized bytes to read
				if ((_fs.Length - _streamPos) > 0)
				{
					//Read unread data from filestream
					this.ReadFromStream(ref arr);

					//Extract information from log array and update ui on the control's thread
					this.Invoke(new UpdateGridDelegate(this.UpdateGrid), new object[] { arr });
				}
				else if ((_fs.Length - _streamPos) < 0)
				{
					//Reset client or service has been restarted
					//Clear Main Log list
					srvStatListView.Tag = null;

					// set the stream position to starting
					_streamPos = 0;

					// The recursive call then reads the shorter file from the start, taking at
					// most its last maxReadData bytes. It recurses again only if the file shrinks
					// once more.
					ClearList();

					this.CheckLogFiles();
				}


				//Close the filestream
				_fs.Close();
				// A stream left open by the recursive call is disposed again here.
				_fs.Dispose();
			}
			catch (Exception ex)
			{
				if (_fs != null)
				{
					_fs.Close();
					_fs.Dispose();
				}
				Gizmox.WebGUI.Forms.MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);				
			}
		}

		private void ServerStatus_VisibleChanged(object sender, EventArgs e)
		{
			//If user selects to view other form (tabs) rather than server status than destroy the object to save resources
			if (visibleStatus == 1)
			{
				srvStatListView.Dispose();
			}

			visibleStatus++;
		}

		private void OnToolButtonClick(object sender, System.EventArgs e)
		{
			if (sender as ToolBarButton == stopToolBarButton)
			{
				return;
			}
			else if (sender as ToolBarButton == startToolBarButton)
			{
				return;
			}
			else if (sender as ToolBarButton == copyToolBarButton)
			{
				try
				{
					_copySelected = true;

					// A timestamp to the second keeps successive copies from overwriting each
					// other, unless two copies are made within the same second.
					_tempCopyFilePath = Path.Combine(Path.GetTempPath(), "brivoliaLog_" + DateTime.Now.ToString("yyMMddHHmmss") + ".txt");

					StreamWriter sw = null;
					try
					{
						sw = new StreamWriter(_tempCopyFilePath);
						foreach (ListViewItem item in srvStatListView.SelectedItems)
						{
							// Subitem 1 is the time and subitem 2 is the message; subitem 0 is the
							// hidden column.
							sw.WriteLine(item.SubItems[1].Text + "  " + item.SubItems[2].Text);
						}
					}
					finally
					{
						sw.Flush();
						sw.Close();
					}

					Gizmox.WebGUI.Forms.LinkParameters objLinkParam = new Gizmox.WebGUI.Forms.LinkParameters();
					objLinkParam.Target = "_self";
					// The browser's request for this link comes back through ProcessRequest, which
					// reads _copySelected to choose the file.
					Gizmox.WebGUI.Forms.Link.Open(new Gizmox.WebGUI.Common.Gateways.GatewayReference(this, "GenSupport"), objLinkParam);
				}
				catch (Exception ex)
				{
					Gizmox.WebGUI.Forms.MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				return;
			}
			else if (sender as ToolBarButton == clearToolBarButton)
			{
				this.ClearList();
                return;
			}
			else if (sender as ToolBarButton == downloadToolBarButton)
			{
				_copySelected = false;
				Gizmox.WebGUI.Forms.LinkParameters objLinkParam = new Gizmox.WebGUI.Forms.LinkParameters();
				objLinkParam.Target = "_self";
				Gizmox.WebGUI.Forms.Link.Open(new Gizmox.WebGUI.Common.Gateways.GatewayReference(this, "txt"), objLinkParam);

				return;
			}
			else//refresh button is pressed
			{
				this.CheckLogFiles();				
			}
		}

		void Gizmox.WebGUI.Common.Interfaces.IGatewayComponent.ProcessRequest(Gizmox.WebGUI.Common.Interfaces.IContext objContext, string strAction)
		{
			try
			{
				// Runs in a separate request, so it depends on the flag and paths set when the
				// button was clicked.
				if (this._copySelected)
				{
					// Content type is "zip" although the file is plain text.
					objContext.HttpContext.Response.ContentType = "zip";
					string fileName = Path.GetFileName(_tempCopyFilePath).Replace(" ", "_");
					objContext.HttpContext.Response.AddHeader("content-disposition", "attachment; filename=" + fileName);
					objContext.HttpContext.Response.WriteFile(_tempCopyFilePath);                 
					objContext.HttpContext.Response.Expires = -1;       
				}
				else
				{
					objContext.HttpContext.Response.ContentType = "txt";
					string fileName = Path.GetFileName(_filePath).Replace(" ", "_");
					objContext.HttpContext.Response.AddHeader("content-disposition", "attachment; filename=" + fileName);
                 	
					string tempPath = Path.Combine(Path.GetTempPath(), fileName);
					// Sends a copy so that the response does not read the log while the server is
					// writing to it; the copy replaces any earlier one with the same name.
					File.Copy(_filePath, tempPath, true);

					objContext.HttpContext.Response.WriteFile(tempPath);
					objContext.HttpContext.Response.Expires = -1;
				}
			}
			catch (Exception ex)
			{
				Gizmox.WebGUI.Forms.MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
