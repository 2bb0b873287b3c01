/*
 * A borderless rich text box drawn without its own background, laid over a label so that parts of
 * the label's text can be shown bold or underlined (StringUtils.makeSubstringBoldWithRichEdit and
 * makeSubstringLinkWithRichEdit).
 */
using System.Windows.Forms;

namespace HAVAFullSetup
{
	public class TransparentRichBox : RichTextBox
	{
		const int WS_EX_TRANSPARENT = 0x20;

		public TransparentRichBox()
		{
			BorderStyle = BorderStyle.None;
			ScrollBars = RichTextBoxScrollBars.None;
			ReadOnly = true;
			TabStop = false;
		}

		/// <summary>
		/// WS_EX_TRANSPARENT lets what lies under the box show through where it draws no text.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ExStyle |= WS_EX_TRANSPARENT;
				return cp;
			}
		}
	}
}
