/*
 * The input dialog of AcceptInput: a list of the inputs the wizard attaches, under a title the
 * wizard sets with SetID. OK (or a double-click on an input) stores the chosen input's index in
 * m_iUserInput; Cancel, or closing the dialog, leaves it at -1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace HAVAFullSetup.UserInput
{
	public class userinput : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.ListBox listBoxInputs;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Index of the input the user chose, -1 when none was chosen.
		/// </summary>
		public int m_iUserInput = -1;

		public userinput()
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
			this.listBoxInputs = new System.Windows.Forms.ListBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelTitle.Location = new System.Drawing.Point(12, 8);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(276, 22);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// listBoxInputs
			// 
			this.listBoxInputs.Location = new System.Drawing.Point(12, 36);
			this.listBoxInputs.Name = "listBoxInputs";
			this.listBoxInputs.Size = new System.Drawing.Size(276, 108);
			this.listBoxInputs.TabIndex = 1;
			this.listBoxInputs.DoubleClick += new System.EventHandler(this.btnOk_Click);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(116, 154);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(80, 26);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(208, 154);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 26);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// userinput
			// 
			this.ClientSize = new System.Drawing.Size(300, 192);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.listBoxInputs);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "userinput";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Puts the input's text in the list at position index.
		/// </summary>
		public void AttachInput(int index, string strInput)
		{
			listBoxInputs.Items.Insert(index, strInput);
		}

		/// <summary>
		/// Shows the dialog's ID as its title.
		/// </summary>
		public void SetID(string strID)
		{
			labelTitle.Text = strID;
			this.Text = strID;
		}

		/// <summary>
		/// Takes the selected input, if any, and closes with OK.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			if (listBoxInputs.SelectedIndex < 0)
				return;
			m_iUserInput = listBoxInputs.SelectedIndex;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
