/*
 * The box that IR learning and the locked-box path show: a borderless dialog with a title, a
 * message and the buttons of one mode, laid out in code. ShowDialog returns the DialogResult of
 * the button pressed, as LearnKey and Learn test them:
 *   enmMode2   (capture timed out)      Retry = Retry, Cancel = Ignore
 *   enmMode3   (pattern captured)       Test = Abort, Retry = Retry, Back = Ignore, Accept = OK
 *   enmMode4   (box locked)             OK = OK
 *   enmModeErr (IR error)               Retry = Retry, OK = OK
 * Closing the box any other way, as Escape does through the form's message filter, returns
 * Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace HAVAFullSetup.MelnoroMessage
{
	public class LearningBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelMessage;
		private System.ComponentModel.Container components = null;

		const int MESSAGE_MIN_HEIGHT	= 92;
		const int BUTTON_GAP			= 12;

		public enum enmButtons
		{
			enmMode2,
			enmMode3,
			enmMode4,
			enmModeErr
		};

		public LearningBox()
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
			this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LearningBox
			// 
			this.ClientSize = new System.Drawing.Size(400, 176);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.labelMessage);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "LearningBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Sets the title and message and adds the buttons of enmBtns (see the file comment).
		/// </summary>
		public void Initialize(string strText, string Caption, enmButtons enmBtns)
		{
			labelTitle.Text = Caption;
			this.Text = Caption;
			labelMessage.Text = strText;

			switch(enmBtns)
			{
				case enmButtons.enmMode2:
					AddButtons(new string[] { "Retry", "Cancel" },
						new DialogResult[] { DialogResult.Retry, DialogResult.Ignore });
					break;
				case enmButtons.enmMode3:
					AddButtons(new string[] { "Test", "Retry", "Back", "Accept" },
						new DialogResult[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore, DialogResult.OK });
					break;
				case enmButtons.enmMode4:
					AddButtons(new string[] { "OK" }, new DialogResult[] { DialogResult.OK });
					break;
				case enmButtons.enmModeErr:
					AddButtons(new string[] { "Retry", "OK" },
						new DialogResult[] { DialogResult.Retry, DialogResult.OK });
					break;
			}
		}

		/// <summary>
		/// Grows the message label to its wrapped text, then puts one button per text in a centred
		/// row under it and sizes the form to fit. A button with a DialogResult closes the modal
		/// box with that result when clicked.
		/// </summary>
		private void AddButtons(string[] arrTexts, DialogResult[] arrResults)
		{
			Size sizeText = TextRenderer.MeasureText(labelMessage.Text, labelMessage.Font,
				new Size(labelMessage.Width, 0), TextFormatFlags.WordBreak);
			labelMessage.Height = Math.Max(MESSAGE_MIN_HEIGHT, sizeText.Height + 8);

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
