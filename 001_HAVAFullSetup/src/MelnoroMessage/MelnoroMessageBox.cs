/*
 * The wizard's own message box: a borderless dialog with a title, a message and one or two
 * buttons, laid out in code. The caller calls Initialize to set the texts and the buttons, then
 * ShowDialog, which returns the DialogResult of the button pressed (OK; OK or Cancel; Yes or No;
 * Yes for Reboot or Cancel). Closing the box any other way, as Escape does through the form's
 * message filter, returns Cancel. The message area grows with the text, and the buttons stand in a
 * centred row below it. The learning boxes are this box with buttons of their own.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace HAVAFullSetup.MelnoroMessage
{
	public class MelnoroMessageBox : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Label labelTitle;
		protected System.Windows.Forms.Label labelMessage;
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
			// MelnoroMessageBox
			// 
			this.ClientSize = new System.Drawing.Size(400, 176);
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
			SetTexts(strText, Caption);
			labelMessage.TextAlign = bLeftAlign ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter;

			switch(enmBtns)
			{
				case enmButtons.enmOK:
					AddButtons(new string[] { "OK" }, new DialogResult[] { DialogResult.OK });
					break;
				case enmButtons.enmOkCancel:
					AddButtons(new string[] { "OK", "Cancel" }, new DialogResult[] { DialogResult.OK, DialogResult.Cancel });
					break;
				case enmButtons.enmYesNO:
					AddButtons(new string[] { "Yes", "No" }, new DialogResult[] { DialogResult.Yes, DialogResult.No });
					break;
				case enmButtons.enmRebootCancel:
					AddButtons(new string[] { "Reboot", "Cancel" }, new DialogResult[] { DialogResult.Yes, DialogResult.Cancel });
					break;
			}
		}

		protected void SetTexts(string strText, string Caption)
		{
			labelTitle.Text = Caption;
			this.Text = Caption;
			labelMessage.Text = strText;
		}

		/// <summary>
		/// Grows the message label to its wrapped text, then puts one button per text in a centred
		/// row under it and sizes the form to fit. A button with a DialogResult closes the modal
		/// box with that result when clicked.
		/// </summary>
		protected void AddButtons(string[] arrTexts, DialogResult[] arrResults)
		{
			Size sizeText = TextRenderer.MeasureText(labelMessage.Text, labelMessage.Font,
				new Size(labelMessage.Width, 0), TextFormatFlags.WordBreak);
			labelMessage.Height = Math.Max(labelMessage.Height, sizeText.Height + 8);

			int iTop = labelMessage.Bottom + 10;
			int iWidth = 80;
			int iLeft = (this.ClientSize.Width - (arrTexts.Length * iWidth + (arrTexts.Length - 1) * BUTTON_GAP)) / 2;
			for (int i = 0; i < arrTexts.Length; i++)
			{
				Button btn = new Button();
				btn.BackColor = System.Drawing.SystemColors.Control;
				btn.Text = arrTexts[i];
				btn.DialogResult = arrResults[i];
				btn.Size = new Size(iWidth, 26);
				btn.Location = new Point(iLeft + i * (iWidth + BUTTON_GAP), iTop);
				btn.TabIndex = 2 + i;
				this.Controls.Add(btn);
			}
			this.ClientSize = new Size(this.ClientSize.Width, iTop + 26 + 14);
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
