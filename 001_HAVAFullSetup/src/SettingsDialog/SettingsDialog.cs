/*
 * The settings dialog the wizard makes when it loads. The wizard tells it whether the box is
 * connected through HAVAConnected, and the dialog shows that state in its status line.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace SettingsDialog
{
	public class SettingsDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.Button btnClose;
		private System.ComponentModel.Container components = null;

		private bool m_bHAVAConnected = false;

		public SettingsDialog()
		{
			InitializeComponent();
			HAVAConnected(false);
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

		private void InitializeComponent()
		{
			this.labelStatus = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelStatus
			// 
			this.labelStatus.Location = new System.Drawing.Point(12, 12);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(276, 40);
			this.labelStatus.TabIndex = 0;
			this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(110, 62);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 26);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Close";
			// 
			// SettingsDialog
			// 
			this.ClientSize = new System.Drawing.Size(300, 100);
			this.Controls.Add(this.labelStatus);
			this.Controls.Add(this.btnClose);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettingsDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Settings";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Records whether the box is connected and shows it in the status line.
		/// </summary>
		public void HAVAConnected(bool bConnected)
		{
			m_bHAVAConnected = bConnected;
			labelStatus.Text = m_bHAVAConnected ? "The box is connected." : "The box is not connected.";
		}
	}
}
