/*
 * A link label with a transparent background, laid over the underlined part of a
 * TransparentRichBox so that only that part of the text is a link.
 */
using System.Drawing;
using System.Windows.Forms;

namespace HAVAFullSetup
{
	public class TransparentLinkLabel : LinkLabel
	{
		public TransparentLinkLabel()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;
			AutoSize = true;
		}
	}
}
