/*
 * The wizard's own message box: a borderless dialog with a title, a message and one or two
 * buttons, laid out in code. The caller calls Initialize to set the texts and the buttons, then
 * ShowDialog, which returns the DialogResult of the button pressed (OK; OK or Cancel; Yes or No;
 * Yes for Reboot or Cancel). Closing the box any other way, as Escape does through the form's
 * message filter, returns Cancel. The message area grows with the text, and the buttons move below
 * it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace HAVAFullSetup.MelnoroMessage
{
	public class MelnoroMessageBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.Button btnFirst;
		private System.Windows.Forms.Button btnSecond;
		private System.ComponentModel.Container components = null;

		const int MESSAGE_MIN_HEIGHT	= 92;
		const int BUTTON_GAP			= 12;

		public enum enmButtons
		{
			enmOK,
			enmOkCancel,
			enmYesNO,
			enmRebootCancel
		};

		public MelnoroMessageBox()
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
			this.btnFirst = new System.Windows.Forms.Button();
			this.btnSecond = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelTitle.Location = new System.Drawing.Point(12, 8);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(376, 22);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelMessage
			// 
			this.labelMessage.BackColor = System.Drawing.Color.Transparent;
			this.labelMessage.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.labelMessage.ForeColor = System.Drawing.Color.Black;
			this.labelMessage.Location = new System.Drawing.Point(12, 38);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(376, MESSAGE_MIN_HEIGHT);
			this.labelMessage.TabIndex = 1;
			this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnFirst
			// 
			this.btnFirst.BackColor = System.Drawing.SystemColors.Control;
			this.btnFirst.Name = "btnFirst";
			this.btnFirst.Size = new System.Drawing.Size(80, 26);
			this.btnFirst.TabIndex = 2;
			// 
			// btnSecond
			// 
			this.btnSecond.BackColor = System.Drawing.SystemColors.Control;
			this.btnSecond.Name = "btnSecond";
			this.btnSecond.Size = new System.Drawing.Size(80, 26);
			this.btnSecond.TabIndex = 3;
			// 
			// MelnoroMessageBox
			// 
			this.ClientSize = new System.Drawing.Size(400, 176);
			this.Controls.Add(this.btnFirst);
			this.Controls.Add(this.btnSecond);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.labelMessage);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "MelnoroMessageBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Sets the title and message and shows the buttons of enmBtns; the message is centred.
		/// </summary>
		public void Initialize(string strText, string Caption, enmButtons enmBtns)
		{
			Initialize(strText, Caption, enmBtns, false);
		}

		/// <summary>
		/// As above; bLeftAlign puts the message against the left edge, for longer texts.
		/// </summary>
		public void Initialize(string strText, string Caption, enmButtons enmBtns, bool bLeftAlign)
		{
			labelTitle.Text = Caption;
			this.Text = Caption;
			labelMessage.Text = strText;
			labelMessage.TextAlign = bLeftAlign ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter;

			switch(enmBtns)
			{
				case enmButtons.enmOK:
					SetButton(btnFirst, "OK", DialogResult.OK);
					btnSecond.Visible = false;
					break;
				case enmButtons.enmOkCancel:
					SetButton(btnFirst, "OK", DialogResult.OK);
					SetButton(btnSecond, "Cancel", DialogResult.Cancel);
					break;
				case enmButtons.enmYesNO:
					SetButton(btnFirst, "Yes", DialogResult.Yes);
					SetButton(btnSecond, "No", DialogResult.No);
					break;
				case enmButtons.enmRebootCancel:
					SetButton(btnFirst, "Reboot", DialogResult.Yes);
					SetButton(btnSecond, "Cancel", DialogResult.Cancel);
					break;
			}
			LayoutBox();
		}

		/// <summary>
		/// A button with a DialogResult closes the modal box with that result when clicked.
		/// </summary>
		private void SetButton(Button btn, string strText, DialogResult result)
		{
			btn.Text = strText;
			btn.DialogResult = result;
			btn.Visible = true;
		}

		/// <summary>
		/// Grows the message label to the height its wrapped text needs, then centres the visible
		/// buttons under it and sizes the form to fit.
		/// </summary>
		private void LayoutBox()
		{
			Size sizeText = TextRenderer.MeasureText(labelMessage.Text, labelMessage.Font,
				new Size(labelMessage.Width, 0), TextFormatFlags.WordBreak);
			labelMessage.Height = Math.Max(MESSAGE_MIN_HEIGHT, sizeText.Height + 8);

			int iTop = labelMessage.Bottom + 10;
			int iButtons = btnSecond.Visible ? 2 : 1;
			int iLeft = (this.ClientSize.Width - (iButtons * btnFirst.Width + (iButtons - 1) * BUTTON_GAP)) / 2;
			btnFirst.Location = new Point(iLeft, iTop);
			btnSecond.Location = new Point(iLeft + btnFirst.Width + BUTTON_GAP, iTop);
			this.ClientSize = new Size(this.ClientSize.Width, iTop + btnFirst.Height + 14);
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
