/*
 * The larger box shown while an IR command is captured: a borderless dialog with a title, the
 * instruction in a bigger font and a Cancel button, laid out in code. Learn shows it modally while
 * the capture runs on a background thread, and tells the two ends apart by the result:
 *   Cancel button                                  Ignore (the user stopped the capture)
 *   Close() from the capture thread, or Escape     Cancel (the capture ended)
 * Close may be called from the capture thread, even before the box is on screen; it is carried out
 * on the box's own thread once the box has loaded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace HAVAFullSetup.MelnoroMessage
{
	public class BigLearningBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.Button btnModeCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// m_bLoaded is set once the box is on screen; a Close asked for before then sets
		/// m_bCloseRequested, which OnLoad carries out. Both are guarded by m_objLock.
		/// </summary>
		private object m_objLock = new object();
		private bool m_bLoaded = false;
		private bool m_bCloseRequested = false;

		public enum enmButtons
		{
			enmModeCancel
		};

		public BigLearningBox()
		{
			InitializeComponent();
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
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelMessage = new System.Windows.Forms.Label();
			this.btnModeCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelTitle.Location = new System.Drawing.Point(12, 8);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(456, 22);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelMessage
			// 
			this.labelMessage.BackColor = System.Drawing.Color.Transparent;
			this.labelMessage.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.labelMessage.ForeColor = System.Drawing.Color.Black;
			this.labelMessage.Location = new System.Drawing.Point(12, 38);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(456, 130);
			this.labelMessage.TabIndex = 1;
			this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnModeCancel
			// 
			this.btnModeCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnModeCancel.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.btnModeCancel.Location = new System.Drawing.Point(200, 178);
			this.btnModeCancel.Name = "btnModeCancel";
			this.btnModeCancel.Size = new System.Drawing.Size(80, 26);
			this.btnModeCancel.TabIndex = 2;
			this.btnModeCancel.Text = "Cancel";
			// 
			// BigLearningBox
			// 
			this.ClientSize = new System.Drawing.Size(480, 218);
			this.Controls.Add(this.btnModeCancel);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.labelMessage);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "BigLearningBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Sets the title and message; enmModeCancel, the only mode, shows the Cancel button.
		/// </summary>
		public void Initialize(string strText, string Caption, enmButtons enmBtns)
		{
			labelTitle.Text = Caption;
			this.Text = Caption;
			labelMessage.Text = strText;
			btnModeCancel.Visible = (enmBtns == enmButtons.enmModeCancel);
		}

		/// <summary>
		/// Closes the box on its own thread, so the capture thread may call it. Before the box has
		/// loaded the request is kept for OnLoad; after the box is gone it does nothing.
		/// </summary>
		public new void Close()
		{
			lock (m_objLock)
			{
				if (!m_bLoaded)
				{
					m_bCloseRequested = true;
					return;
				}
			}
			if (this.IsDisposed)
				return;
			this.BeginInvoke(new MethodInvoker(base.Close));
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			bool bClose;
			lock (m_objLock)
			{
				m_bLoaded = true;
				bClose = m_bCloseRequested;
			}
			if (bClose)
				this.BeginInvoke(new MethodInvoker(base.Close));
		}

		/// <summary>
		/// Draws a one-pixel frame, since the form has no border of its own.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
		}
	}
}
