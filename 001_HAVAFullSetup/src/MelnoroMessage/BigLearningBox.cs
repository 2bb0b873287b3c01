/*
 * The larger box shown while an IR command is captured: the wizard's message box with the
 * instruction in a bigger font and a Cancel button. Learn shows it modally while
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
	public class BigLearningBox : MelnoroMessageBox
	{
		/// <summary>
		/// m_bLoaded is set once the box is on screen; a Close asked for before then sets
		/// m_bCloseRequested, which OnLoad carries out. Both are guarded by m_objLock.
		/// </summary>
		private object m_objLock = new object();
		private bool m_bLoaded = false;
		private bool m_bCloseRequested = false;

		public new enum enmButtons
		{
			enmModeCancel
		};

		public BigLearningBox()
		{
			this.Name = "BigLearningBox";
			this.ClientSize = new System.Drawing.Size(480, 218);
			this.labelTitle.Width = 456;
			this.labelMessage.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.labelMessage.Size = new System.Drawing.Size(456, 130);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		}

		/// <summary>
		/// Sets the title and message; enmModeCancel, the only mode, shows the Cancel button.
		/// </summary>
		public void Initialize(string strText, string Caption, enmButtons enmBtns)
		{
			SetTexts(strText, Caption);
			if (enmBtns == enmButtons.enmModeCancel)
				AddButtons(new string[] { "Cancel" }, new DialogResult[] { DialogResult.Ignore });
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
	}
}
