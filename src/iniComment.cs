/*
 * Two WinForms pieces save a module's configuration to an .ini file along with free-text comment
 * lines. The iniComment control's button opens InputBox modally, but only for a remote module or
 * one with a slot of zero or more. When the dialog loads, it clears the shared
 * OffLineIO.INIComment list and fills its text box with either a date and description template or
 * comments loaded from the remote folder; Save As then copies each line into that list. After the
 * dialog returns OK, SaveAs asks for a file name, stores the chosen folder in the current-user
 * registry and calls OffLineIO.SaveSlotConfig. ToRemote sends the configuration to a remote module
 * and reports the result through EventCenter, using the status text tables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
	/// <summary>
	/// Modal comment editor. Each button's DialogResult is set, so ShowDialog returns OK for Save
	/// As and Cancel for Cancel, and the caller acts only on OK.
	/// </summary>
	public class InputBox : Form
	{
		private System.ComponentModel.IContainer components;
		private MainMenu mainMenu1;
		private Button btnSaveAs;
		private TextBox txtComment;
		private Button btnCancel;

		public InputBox()
		{
			InitializeComponent();
		}

		private void btnSaveAs_Click(object sender, EventArgs e)
		{
			// Lines are handed on without their '\r'. Split always returns at least one element,
			// so an empty box still adds one empty line.
			string[] strArray = txtComment.Text.Replace("\r", "").Split('\n');

			if (strArray.Length > 0)
			{
				for (int i = 0; i < strArray.Length; i++)
				{
					// Appends to the shared list that InputBox_Load has just replaced, so lines
					// from an earlier dialog don't pile up. Prefilled text ends with "\r\n", so
					// saving it unchanged adds an empty last line: "a\r\nb\r\n" becomes "a", "b",
					// "".
					LANNOTRA.OffLineIO.INIComment.Add(strArray[i]);
				}//}}for (i = 0; i < strArray.Length; i++)
			}//}}if(strArray.Length>0)
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Runs each time the dialog opens. Even if the user then cancels, INIComment stays as this
		/// new empty list.
		/// </summary>
		private void InputBox_Load(object sender, EventArgs e)
		{
			txtComment.Text = "";

			LANNOTRA.OffLineIO.INIComment = new List<string>();
			if (LANNOTRA.OffLineIO.useDefaultINI == true)
			{
				txtComment.Text = "Date Time=" + System.DateTime.Now.ToShortDateString() + "\r\n";
				txtComment.Text = txtComment.Text + "Description=";
			}//}}if(LANNOTRA.OffLineIO.useDefaultINI==true)
			else
			{
				// Reads the comment lines for OffLineIO.oldFile in Document.remoteConfigPath, not
				// for the control's configFile. Each line is shown followed by "\r\n".
				List<String> CommentTemp = LANNOTRA.OffLineIO.LoadRemoteComment(Document.remoteConfigPath, LANNOTRA.OffLineIO.oldFile);
				if (CommentTemp.Count > 0)
				{
					foreach (String str in CommentTemp)
					{
						txtComment.Text = txtComment.Text + str + "\r\n";
					}//}}foreach (String str in CommentTemp)
				}//}}if (CommentTemp.Count > 0)
			}
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.btnSaveAs = new System.Windows.Forms.Button();
			this.txtComment = new System.Windows.Forms.TextBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnSaveAs
			// 
			this.btnSaveAs.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSaveAs.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btnSaveAs.Location = new System.Drawing.Point(3, 241);
			this.btnSaveAs.Name = "btnSaveAs";
			this.btnSaveAs.Size = new System.Drawing.Size(126, 30);
			this.btnSaveAs.TabIndex = 125;
			this.btnSaveAs.Text = "Save As";
			this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
			// 
			// txtComment
			// 
			this.txtComment.AcceptsReturn = true;
			this.txtComment.Font = new System.Drawing.Font("Tahoma", 12F);
			this.txtComment.Location = new System.Drawing.Point(3, 3);
			this.txtComment.Multiline = true;
			this.txtComment.Name = "txtComment";
			this.txtComment.Size = new System.Drawing.Size(445, 232);
			this.txtComment.TabIndex = 124;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btnCancel.Location = new System.Drawing.Point(322, 241);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(126, 30);
			this.btnCancel.TabIndex = 126;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// InputBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(451, 278);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSaveAs);
			this.Controls.Add(this.txtComment);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "InputBox";
			this.Text = "Comments of the Configured File ";
			this.Load += new System.EventHandler(this.InputBox_Load);
			this.ResumeLayout(false);

		}
	}//}}public class InputBox : Form

	/// <summary>
	/// Holds the button that saves a module's configuration and, for remote modules, sends the
	/// configuration through ToRemote. The constructor needs the CIO instance that every later call
	/// reads.
	/// </summary>
	public class iniComment : UserControl
	{
		/// <summary>
		/// Registry subkey under HKEY_CURRENT_USER. SaveAs stores the last folders there under the
		/// values "Remote" and "AutoConfig".
		/// </summary>
		private string keyPathString = "SOFTWARE\\Apps\\Dcon_Utility";
		/// <summary>
		/// Static, so it is shared by every iniComment. Holds the last file name chosen in SaveAs,
		/// and ShowComment and the error messages use it.
		/// </summary>
		private static String configFile = string.Empty;
		public String assemName = string.Empty;
		public String assemVer = string.Empty;
		private System.ComponentModel.IContainer components;
		private Button btnToIO;
		private TextBox txtComment;
		private SaveFileDialog saveDlg;
		private Label lbComments;
		private Button btnSaveAs;
		private LANNOTRA.CIO gIO;
        /// <summary>
        /// Indexed by the status code from RemoteConfig in ToRemote. Only entries 0 to 11 and 256
        /// are filled; the rest stay null.
        /// </summary>
        private static String[] ConfigStatusStr = new String[512];
        private static String[] CmdStatusStr = new String[6];

		private Microsoft.Win32.RegistryKey programName;
		private Microsoft.Win32.RegistryKey start;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
		{
			this.btnToIO = new System.Windows.Forms.Button();
			this.txtComment = new System.Windows.Forms.TextBox();
			this.saveDlg = new System.Windows.Forms.SaveFileDialog();
			this.lbComments = new System.Windows.Forms.Label();
			this.btnSaveAs = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnToIO
			// 
			this.btnToIO.Enabled = false;
			this.btnToIO.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btnToIO.Location = new System.Drawing.Point(0, 3);
			this.btnToIO.Name = "btnToIO";
			this.btnToIO.Size = new System.Drawing.Size(312, 30);
			this.btnToIO.TabIndex = 123;
			this.btnToIO.Text = "Write Configurations to I/O Module";
			this.btnToIO.Visible = false;
			this.btnToIO.Click += new System.EventHandler(this.btnToIO_Click);
			// 
			// txtComment
			// 
			this.txtComment.AcceptsReturn = true;
			this.txtComment.Font = new System.Drawing.Font("Tahoma", 12F);
			this.txtComment.Location = new System.Drawing.Point(3, 219);
			this.txtComment.Multiline = true;
			this.txtComment.Name = "txtComment";
			this.txtComment.Size = new System.Drawing.Size(309, 10);
			this.txtComment.TabIndex = 121;
			this.txtComment.Visible = false;
			// 
			// lbComments
			// 
			this.lbComments.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lbComments.Location = new System.Drawing.Point(17, 232);
			this.lbComments.Name = "lbComments";
			this.lbComments.Size = new System.Drawing.Size(236, 26);
			this.lbComments.Text = "Comments Of Configured File ";
			this.lbComments.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbComments.Visible = false;
			// 
			// btnSaveAs
			// 
			this.btnSaveAs.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btnSaveAs.Location = new System.Drawing.Point(1, 3);
			this.btnSaveAs.Name = "btnSaveAs";
			this.btnSaveAs.Size = new System.Drawing.Size(311, 30);
			this.btnSaveAs.TabIndex = 124;
			this.btnSaveAs.Text = "Save Configurations to the File";
			this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
			// 
			// iniComment
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.btnSaveAs);
			this.Controls.Add(this.lbComments);
			this.Controls.Add(this.btnToIO);
			this.Controls.Add(this.txtComment);
			this.Name = "iniComment";
			this.Size = new System.Drawing.Size(315, 38);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The static status tables are filled again each time an instance is built. Assembly name
		/// and version come from the running assembly.
		/// </summary>
		public iniComment(LANNOTRA.CIO io)
		{
			gIO = io;
			Assembly myAssembly = Assembly.GetExecutingAssembly();
			AssemblyName myAssemblyName = myAssembly.GetName();
			assemName = myAssemblyName.Name;
			assemVer = myAssemblyName.Version.ToString();

			ConfigStatusStr[0] = "OK";
			ConfigStatusStr[1] = "Module scanned in empty slot";
			ConfigStatusStr[2] = "Commands not compiable";
			ConfigStatusStr[3] = "Configuration failed";
			ConfigStatusStr[4] = "Configuration command wrong format";
			ConfigStatusStr[5] = "Read configuration failed";
			ConfigStatusStr[6] = "Can not find module, ";
			ConfigStatusStr[7] = "Incorrect module name";
			ConfigStatusStr[8] = "INIT* pin not shorted,connect INIT* to GND and reset the power";
			ConfigStatusStr[9] = "Module address over 255 (FFh)";
			ConfigStatusStr[10] = "Command count different";
			ConfigStatusStr[11] = "Set response delay time failed";
			ConfigStatusStr[256] = "Protocol not supported";

			CmdStatusStr[0] = "OK";
			CmdStatusStr[1] = "Failed";
			CmdStatusStr[2] = "No response";
			CmdStatusStr[3] = "Not executed";
			CmdStatusStr[4] = "Not supported";
			CmdStatusStr[5] = "Checksum error";
			InitializeComponent();

			if (io.isRemote == false)
			{
				btnToIO.Visible = false;
			}//}}if(io.isRemote==false)
		}

		/// <summary>
		/// Shows or hides the comment widgets. Showing them also resets INIComment and prefills the
		/// text the same way InputBox_Load does, but loads comments for configFile.
		/// </summary>
		public void ShowComment(Boolean s)
		{
			lbComments.Visible = s;
			txtComment.Visible = s;
			btnSaveAs.Visible = s;
			if (s == true)
			{
				txtComment.Text = "";

				LANNOTRA.OffLineIO.INIComment = new List<string>();
				if (LANNOTRA.OffLineIO.useDefaultINI == true)
				{
					txtComment.Text = "Date Time=" + System.DateTime.Now.ToShortDateString() + "\r\n";
					txtComment.Text = txtComment.Text + "Description=";
				}//}}if(LANNOTRA.OffLineIO.useDefaultINI==true)
				else
				{
					List<String> CommentTemp = LANNOTRA.OffLineIO.LoadRemoteComment(Document.remoteConfigPath, configFile);
					if (CommentTemp.Count > 0)
					{
						foreach (String str in CommentTemp)
						{
							txtComment.Text = txtComment.Text + str + "\r\n";
						}//}}foreach (String str in CommentTemp)
					}//}}if (CommentTemp.Count > 0)
				}
			}
		}

		/// <summary>
		/// Does nothing for a local module with a negative slot. The dialog is disposed whichever
		/// button closed it.
		/// </summary>
		private void btnSaveAs_Click(object sender, EventArgs e)
		{
			if ((gIO.isRemote == true) || (gIO.slotLocate >= 0))
			{
				InputBox inBox = new InputBox();
				if (inBox.ShowDialog() == DialogResult.OK)
				{
					SaveAs();
				}
				inBox.Dispose();
			}
		}

		/// <summary>
		/// A remote module gets the suggested name "R0_&lt;ID&gt;.ini" in remoteConfigPath. A
		/// slotted one gets "S&lt;slot&gt;_&lt;ID&gt;.ini" in autoConfigPath; for example, slot 3
		/// and ID 7017 give "S3_7017.ini". The file dialog is always shown first, and saving goes
		/// ahead only on OK with a nonempty AutoConfigCmd entry for that slot.
		/// </summary>
		private void SaveAs()
		{
			String result = string.Empty;
			String folder = string.Empty;
			try
			{
				this.saveDlg = new System.Windows.Forms.SaveFileDialog();
				this.saveDlg.Filter = "INI ini files|*.ini";
				if (gIO.isRemote == true)
				{
					result = "R0_" + gIO.module.ID + ".ini";
					saveDlg.InitialDirectory = Document.remoteConfigPath;
					saveDlg.FileName = "R0_" + gIO.module.ID + ".ini";
					folder = Document.remoteConfigPath;
					if ((saveDlg.ShowDialog() == DialogResult.OK) &&
						(LANNOTRA.OffLineIO.AutoConfigCmd[0].Count > 0)
					   )
					{
						// For example, "C:\Cfg\R0_7.ini" gives configFile "R0_7.ini" and folder
						// "C:\Cfg\", keeping the trailing backslash.
						String[] splitStr = saveDlg.FileName.Split('\\', '/');
						configFile = splitStr[splitStr.Length - 1];
						folder = string.Empty;
						for (int i = 0; i < (splitStr.Length - 1); i++)
						{
							folder = folder + splitStr[i] + "\\";
						}//}}for (int i = 0; i < (splitStr.Length-1); i++)

						Document.remoteConfigPath = folder;
						// CreateSubKey opens the key, or creates it if missing, so the folder can
						// be written on first use. This makes the chosen folder the default next
						// time.
						start = Microsoft.Win32.Registry.CurrentUser;
						programName = start.CreateSubKey(keyPathString);
						programName.SetValue("Remote", Document.remoteConfigPath);
						programName.Close();
						// The remote branch passes the chosen folder and file name explicitly.
						LANNOTRA.OffLineIO.SaveSlotConfig(gIO, folder, configFile);
					}//}}if (saveDlg.ShowDialog() == DialogResult.OK)
				}//}}if (gIO.isRemote == true)
				else if (gIO.slotLocate >= 0)
				{
					result = "S" + gIO.slotLocate.ToString() + "_" + gIO.module.ID + ".ini";
					saveDlg.InitialDirectory = Document.autoConfigPath;
					saveDlg.FileName = result;
					folder = Document.autoConfigPath;
					if ((saveDlg.ShowDialog() == DialogResult.OK) &&
						(LANNOTRA.OffLineIO.AutoConfigCmd[gIO.slotLocate].Count > 0)
					   )
					{
						String[] splitStr = saveDlg.FileName.Split('\\', '/');
						configFile = splitStr[splitStr.Length - 1];
						folder = string.Empty;
						for (int i = 0; i < (splitStr.Length - 1); i++)
						{
							folder = folder + splitStr[i] + "\\";
						}//}}for (int i = 0; i < (splitStr.Length-1); i++)

						Document.autoConfigPath = folder;
						start = Microsoft.Win32.Registry.CurrentUser;
						programName = start.CreateSubKey(keyPathString);
                        programName.SetValue("AutoConfig", Document.autoConfigPath);
						programName.Close();
						// The slot branch uses the one-argument overload. The chosen folder
						// reaches it only through Document.autoConfigPath, set just above.
						LANNOTRA.OffLineIO.SaveSlotConfig(gIO);
					}//}}if (saveDlg.ShowDialog() == DialogResult.OK)
				}
			}//}}try
			catch (Exception ex)
			{
				// Any failure, including the dialog or the registry write, goes to the console
				// and is shown to the user.
				Console.WriteLine("Save Config File as " + configFile + " Failed  " + ex);
				MessageBox.Show(ex.Message, "Save Config File as " + configFile + " Failed");
			}

		}

		private void btnToIO_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Only remote modules are handled. RemoteConfig fills Cnt and ExecuteStatus by ref. Status
		/// 0 logs event type 0 with the command count and shows Var.remoteConfigInfo. Any other
		/// status logs type 1 with its ConfigStatusStr text, and exceptions are logged as type 1
		/// instead of being thrown on.
		/// </summary>
		public void ToRemote()
		{
			if (gIO.isRemote)
			{
				short Cnt = 0;
				short[] ExecuteStatus = new short[256];

				try
				{
					short status = LANNOTRA.OffLineIO.RemoteConfig(gIO, (byte)gIO.remoteProtocol, ref Cnt, ref ExecuteStatus);
					if (status == 0)
					{
						EventCenter.ConfigEvent(0, "Configure " + gIO.module.ID + " OK", "Total Configure Command Count " + Cnt.ToString());
						MessageBox.Show(Var.remoteConfigInfo, "Configure " + gIO.module.ID + " OK");
                    }//}}if (status == 0)
                    else
					{
						EventCenter.ConfigEvent(1, "Configure " + gIO.module.ID + " Failed", ConfigStatusStr[status]);
					}
				}//}}try
				catch (Exception e)
				{
					EventCenter.ConfigEvent(1, "Configure " + gIO.module.ID + " Exception", e.Message);
				}
			}//}}if (gIO.isRemote == true)
		}

	}//}}public class iniComment : UserControl
}
