/*
 * Shows a borderless warning dialog whose layout and texts come from the file-based
 * SetupWizardWarningControls resources in the Resources folder under the startup path. The
 * constructor may switch the thread's UI culture before InitializeComponent, so resource lookups
 * use the chosen language. The caller then calls Initialize to set the texts and button mode, and
 * reads DialogResult once a button closes the form. WndProc and MoveWindow let the user drag the
 * form from anywhere.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices; 
using System.Resources;
using System.Threading;


namespace HAVAFullSetup.MelnoroMessage
{
	public class WarningBox : System.Windows.Forms.Form
	{

		string m_strBaseControlsResourceFileName	= "SetupWizardWarningControls"; 
		string m_strResourcesFilePath				= Application.StartupPath + @"\Resources";

		// the files are saved accoprding to the user language variable.

		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelMessage;
		private static System.Resources.ResourceManager resources;
		private System.Windows.Forms.Button btnMode4Ok;
		private System.Windows.Forms.Button btnModeOkCancel_Ok;
		private System.Windows.Forms.Button btnModeOkCancel_Cancel;
		private System.ComponentModel.Container components = null;

		//
		// External declarations.
		[DllImport("user32.dll")] 
		public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

		[DllImport("user32.dll")] 
		public static extern bool ReleaseCapture();
		const int WM_NCHITTEST					= 0x84;
		const int WM_NCLBUTTONDOWN				= 0xA1;
		const int WM_NCLBUTTONUP				= 0xA2;
		const int WM_NCLBUTTONDBLCLK			= 0xA3;
		const int HTCLIENT						= 0x1;
		const int HTCAPTION						= 0x2;
		const int HTSIZE						= 0x4;

		public enum enmButtons
		{
			enmModeOk,
			enmModeOk_Cancel
		};

		/// <summary>
		/// ci is captured once, when the type initializes; SetCurrentCulture updates it so that
		/// later instances skip the registry read.
		/// </summary>
		private static string sCI;
		private static CultureInfo ci = Thread.CurrentThread.CurrentUICulture;
		public WarningBox()
		{
			// Runs only when the thread's UI culture differs from ci. It must come before
			// InitializeComponent, since the resource lookups follow the current UI culture. An
			// unknown culture name makes the CultureInfo constructor throw.
			if(Thread.CurrentThread.CurrentUICulture.ToString() != ci.ToString())
			{
				sCI = ResourceReader.sGetUserSelectedLangFromRegistry();
				SetCurrentCulture();
			}	

			InitializeComponent();
		}


		private static void SetCurrentCulture()
		{
			// This function should be executed just once.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(sCI);
			WarningBox.ci = Thread.CurrentThread.CurrentUICulture;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			if (resources == null)
				resources = ResourceManager.CreateFileBasedResourceManager(m_strBaseControlsResourceFileName, m_strResourcesFilePath, null);
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelMessage = new System.Windows.Forms.Label();
			this.btnMode4Ok = new System.Windows.Forms.Button();
			this.btnModeOkCancel_Ok = new System.Windows.Forms.Button();
			this.btnModeOkCancel_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.AccessibleDescription = ((string)(resources.GetObject("labelTitle.AccessibleDescription")));
			this.labelTitle.AccessibleName = ((string)(resources.GetObject("labelTitle.AccessibleName")));
			this.labelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelTitle.Anchor")));
			this.labelTitle.AutoSize = ((bool)(resources.GetObject("labelTitle.AutoSize")));
			this.labelTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelTitle.Dock")));
			this.labelTitle.Enabled = ((bool)(resources.GetObject("labelTitle.Enabled")));
			this.labelTitle.Font = ((System.Drawing.Font)(resources.GetObject("labelTitle.Font")));
			this.labelTitle.Image = ((System.Drawing.Image)(resources.GetObject("labelTitle.Image")));
			this.labelTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTitle.ImageAlign")));
			this.labelTitle.ImageIndex = ((int)(resources.GetObject("labelTitle.ImageIndex")));
			this.labelTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelTitle.ImeMode")));
			this.labelTitle.Location = ((System.Drawing.Point)(resources.GetObject("labelTitle.Location")));
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelTitle.RightToLeft")));
			this.labelTitle.Size = ((System.Drawing.Size)(resources.GetObject("labelTitle.Size")));
			this.labelTitle.TabIndex = ((int)(resources.GetObject("labelTitle.TabIndex")));
			this.labelTitle.Text = resources.GetString("labelTitle.Text");
			this.labelTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTitle.TextAlign")));
			this.labelTitle.Visible = ((bool)(resources.GetObject("labelTitle.Visible")));
			this.labelTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelTitle_MouseMove);
			// 
			// labelMessage
			// 
			this.labelMessage.AccessibleDescription = ((string)(resources.GetObject("labelMessage.AccessibleDescription")));
			this.labelMessage.AccessibleName = ((string)(resources.GetObject("labelMessage.AccessibleName")));
			this.labelMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelMessage.Anchor")));
			this.labelMessage.AutoSize = ((bool)(resources.GetObject("labelMessage.AutoSize")));
			this.labelMessage.BackColor = System.Drawing.Color.Transparent;
			this.labelMessage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelMessage.Dock")));
			this.labelMessage.Enabled = ((bool)(resources.GetObject("labelMessage.Enabled")));
			this.labelMessage.Font = ((System.Drawing.Font)(resources.GetObject("labelMessage.Font")));
			this.labelMessage.ForeColor = System.Drawing.Color.Black;
			this.labelMessage.Image = ((System.Drawing.Image)(resources.GetObject("labelMessage.Image")));
			this.labelMessage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMessage.ImageAlign")));
			this.labelMessage.ImageIndex = ((int)(resources.GetObject("labelMessage.ImageIndex")));
			this.labelMessage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelMessage.ImeMode")));
			this.labelMessage.Location = ((System.Drawing.Point)(resources.GetObject("labelMessage.Location")));
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelMessage.RightToLeft")));
			this.labelMessage.Size = ((System.Drawing.Size)(resources.GetObject("labelMessage.Size")));
			this.labelMessage.TabIndex = ((int)(resources.GetObject("labelMessage.TabIndex")));
			this.labelMessage.Text = resources.GetString("labelMessage.Text");
			this.labelMessage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMessage.TextAlign")));
			this.labelMessage.Visible = ((bool)(resources.GetObject("labelMessage.Visible")));
			// 
			// btnMode4Ok
			// 
			this.btnMode4Ok.AccessibleDescription = ((string)(resources.GetObject("btnMode4Ok.AccessibleDescription")));
			this.btnMode4Ok.AccessibleName = ((string)(resources.GetObject("btnMode4Ok.AccessibleName")));
			this.btnMode4Ok.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnMode4Ok.Anchor")));
			this.btnMode4Ok.BackColor = System.Drawing.SystemColors.Control;
			this.btnMode4Ok.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnMode4Ok.BackgroundImage")));
			this.btnMode4Ok.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnMode4Ok.Dock")));
			this.btnMode4Ok.Enabled = ((bool)(resources.GetObject("btnMode4Ok.Enabled")));
			this.btnMode4Ok.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnMode4Ok.FlatStyle")));
			this.btnMode4Ok.Font = ((System.Drawing.Font)(resources.GetObject("btnMode4Ok.Font")));
			this.btnMode4Ok.Image = ((System.Drawing.Image)(resources.GetObject("btnMode4Ok.Image")));
			this.btnMode4Ok.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnMode4Ok.ImageAlign")));
			this.btnMode4Ok.ImageIndex = ((int)(resources.GetObject("btnMode4Ok.ImageIndex")));
			this.btnMode4Ok.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnMode4Ok.ImeMode")));
			this.btnMode4Ok.Location = ((System.Drawing.Point)(resources.GetObject("btnMode4Ok.Location")));
			this.btnMode4Ok.Name = "btnMode4Ok";
			this.btnMode4Ok.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnMode4Ok.RightToLeft")));
			this.btnMode4Ok.Size = ((System.Drawing.Size)(resources.GetObject("btnMode4Ok.Size")));
			this.btnMode4Ok.TabIndex = ((int)(resources.GetObject("btnMode4Ok.TabIndex")));
			this.btnMode4Ok.Text = resources.GetString("btnMode4Ok.Text");
			this.btnMode4Ok.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnMode4Ok.TextAlign")));
			this.btnMode4Ok.Visible = ((bool)(resources.GetObject("btnMode4Ok.Visible")));
			this.btnMode4Ok.Click += new System.EventHandler(this.btnMode4Ok_Click);
			// 
			// btnModeOkCancel_Ok
			// 
			this.btnModeOkCancel_Ok.AccessibleDescription = ((string)(resources.GetObject("btnModeOkCancel_Ok.AccessibleDescription")));
			this.btnModeOkCancel_Ok.AccessibleName = ((string)(resources.GetObject("btnModeOkCancel_Ok.AccessibleName")));
			this.btnModeOkCancel_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnModeOkCancel_Ok.Anchor")));
			this.btnModeOkCancel_Ok.BackColor = System.Drawing.SystemColors.Control;
			this.btnModeOkCancel_Ok.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnModeOkCancel_Ok.BackgroundImage")));
			this.btnModeOkCancel_Ok.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnModeOkCancel_Ok.Dock")));
			this.btnModeOkCancel_Ok.Enabled = ((bool)(resources.GetObject("btnModeOkCancel_Ok.Enabled")));
			this.btnModeOkCancel_Ok.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnModeOkCancel_Ok.FlatStyle")));
			this.btnModeOkCancel_Ok.Font = ((System.Drawing.Font)(resources.GetObject("btnModeOkCancel_Ok.Font")));
			this.btnModeOkCancel_Ok.Image = ((System.Drawing.Image)(resources.GetObject("btnModeOkCancel_Ok.Image")));
			this.btnModeOkCancel_Ok.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnModeOkCancel_Ok.ImageAlign")));
			this.btnModeOkCancel_Ok.ImageIndex = ((int)(resources.GetObject("btnModeOkCancel_Ok.ImageIndex")));
			this.btnModeOkCancel_Ok.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnModeOkCancel_Ok.ImeMode")));
			this.btnModeOkCancel_Ok.Location = ((System.Drawing.Point)(resources.GetObject("btnModeOkCancel_Ok.Location")));
			this.btnModeOkCancel_Ok.Name = "btnModeOkCancel_Ok";
			this.btnModeOkCancel_Ok.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnModeOkCancel_Ok.RightToLeft")));
			this.btnModeOkCancel_Ok.Size = ((System.Drawing.Size)(resources.GetObject("btnModeOkCancel_Ok.Size")));
			this.btnModeOkCancel_Ok.TabIndex = ((int)(resources.GetObject("btnModeOkCancel_Ok.TabIndex")));
			this.btnModeOkCancel_Ok.Text = resources.GetString("btnModeOkCancel_Ok.Text");
			this.btnModeOkCancel_Ok.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnModeOkCancel_Ok.TextAlign")));
			this.btnModeOkCancel_Ok.Visible = ((bool)(resources.GetObject("btnModeOkCancel_Ok.Visible")));
			this.btnModeOkCancel_Ok.Click += new System.EventHandler(this.btnModeOkCancel_Ok_Click);
			// 
			// btnModeOkCancel_Cancel
			// 
			this.btnModeOkCancel_Cancel.AccessibleDescription = ((string)(resources.GetObject("btnModeOkCancel_Cancel.AccessibleDescription")));
			this.btnModeOkCancel_Cancel.AccessibleName = ((string)(resources.GetObject("btnModeOkCancel_Cancel.AccessibleName")));
			this.btnModeOkCancel_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnModeOkCancel_Cancel.Anchor")));
			this.btnModeOkCancel_Cancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnModeOkCancel_Cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnModeOkCancel_Cancel.BackgroundImage")));
			this.btnModeOkCancel_Cancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnModeOkCancel_Cancel.Dock")));
			this.btnModeOkCancel_Cancel.Enabled = ((bool)(resources.GetObject("btnModeOkCancel_Cancel.Enabled")));
			this.btnModeOkCancel_Cancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnModeOkCancel_Cancel.FlatStyle")));
			this.btnModeOkCancel_Cancel.Font = ((System.Drawing.Font)(resources.GetObject("btnModeOkCancel_Cancel.Font")));
			this.btnModeOkCancel_Cancel.Image = ((System.Drawing.Image)(resources.GetObject("btnModeOkCancel_Cancel.Image")));
			this.btnModeOkCancel_Cancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnModeOkCancel_Cancel.ImageAlign")));
			this.btnModeOkCancel_Cancel.ImageIndex = ((int)(resources.GetObject("btnModeOkCancel_Cancel.ImageIndex")));
			this.btnModeOkCancel_Cancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnModeOkCancel_Cancel.ImeMode")));
			this.btnModeOkCancel_Cancel.Location = ((System.Drawing.Point)(resources.GetObject("btnModeOkCancel_Cancel.Location")));
			this.btnModeOkCancel_Cancel.Name = "btnModeOkCancel_Cancel";
			this.btnModeOkCancel_Cancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnModeOkCancel_Cancel.RightToLeft")));
			this.btnModeOkCancel_Cancel.Size = ((System.Drawing.Size)(resources.GetObject("btnModeOkCancel_Cancel.Size")));
			this.btnModeOkCancel_Cancel.TabIndex = ((int)(resources.GetObject("btnModeOkCancel_Cancel.TabIndex")));
			this.btnModeOkCancel_Cancel.Text = resources.GetString("btnModeOkCancel_Cancel.Text");
			this.btnModeOkCancel_Cancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnModeOkCancel_Cancel.TextAlign")));
			this.btnModeOkCancel_Cancel.Visible = ((bool)(resources.GetObject("btnModeOkCancel_Cancel.Visible")));
			this.btnModeOkCancel_Cancel.Click += new System.EventHandler(this.btnModeOkCancel_Cancel_Click);
			// 
			// WarningBox
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScale = false;
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.btnModeOkCancel_Ok);
			this.Controls.Add(this.btnModeOkCancel_Cancel);
			this.Controls.Add(this.btnMode4Ok);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.labelMessage);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "WarningBox";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);

		}



		#endregion


		/// <summary>
		/// Every non-client hit test answers HTCAPTION, so pressing on the form moves it like a
		/// title bar. Non-client double-clicks are swallowed so they never maximize or restore the
		/// window.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			switch(m.Msg)
			{
				case WM_NCHITTEST:
					m.Result = (IntPtr)(HTCAPTION);
					return;
				case WM_NCLBUTTONDBLCLK:
					return;
				default:
					break;
			}
			base.WndProc (ref m);
		}

		/// <summary>
		/// Releasing the label's mouse capture and then sending a caption button-down hands the
		/// drag to the system's move loop.
		/// </summary>
		private void MoveWindow(object sender, MouseEventArgs e)
		{
			if ( e.Button == MouseButtons.Left)
			{
				ReleaseCapture();
				SendMessage(this.Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
			}
		}

		private void labelTitle_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			MoveWindow(sender, e);
		}

		/// <summary>
		/// A value outside enmButtons leaves button visibility as the resources set it.
		/// </summary>
		public void Initialize(string strText, string Caption, enmButtons enmBtns )
		{
			labelTitle.Text = Caption;
			labelMessage.Text = strText;

			switch(enmBtns)
			{
				case enmButtons.enmModeOk:
					labelMessage.TextAlign = ContentAlignment.MiddleLeft;
					btnMode4Ok.Visible = true;
					btnModeOkCancel_Ok.Visible = false;
					btnModeOkCancel_Cancel.Visible = false;
					break;
				case enmButtons.enmModeOk_Cancel:
					labelMessage.TextAlign = ContentAlignment.MiddleLeft;
					btnMode4Ok.Visible = false;
					btnModeOkCancel_Ok.Visible = true;
					btnModeOkCancel_Cancel.Visible = true;
					break;
			}
		}

		/// <summary>
		/// The lone OK button reports DialogResult.Yes, while the OK of the pair reports OK, so
		/// callers must test a different value for each mode.
		/// </summary>
		private void btnMode4Ok_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Yes;
			Close();
		}

		private void btnModeOkCancel_Ok_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnModeOkCancel_Cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}
