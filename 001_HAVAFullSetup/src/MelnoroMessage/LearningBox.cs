/*
 * The box that IR learning and the locked-box path show: the wizard's message box with the
 * buttons of one mode. ShowDialog returns the DialogResult of the button pressed, as LearnKey and
 * Learn test them:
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
	public class LearningBox : MelnoroMessageBox
	{
		public new enum enmButtons
		{
			enmMode2,
			enmMode3,
			enmMode4,
			enmModeErr
		};

		public LearningBox()
		{
			this.Name = "LearningBox";
			this.labelMessage.TextAlign = ContentAlignment.MiddleLeft;
		}

		/// <summary>
		/// Sets the title and message and adds the buttons of enmBtns (see the file comment).
		/// </summary>
		public void Initialize(string strText, string Caption, enmButtons enmBtns)
		{
			SetTexts(strText, Caption);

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
	}
}
