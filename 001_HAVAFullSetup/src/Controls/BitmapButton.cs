/*
 * A small round button of the wizard's top corner (help, tip, error). It draws its Image scaled
 * to fit when one is set, and otherwise its Text, such as "?", "i" or "!", as a white glyph on a
 * disc of its ForeColor.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MelnoroCntrls
{
	public class BitmapButton : Button
	{
		public BitmapButton()
		{
			this.ForeColor = Color.SteelBlue;
			this.FlatStyle = FlatStyle.Flat;
			this.FlatAppearance.BorderSize = 0;
			this.Size = new Size(24, 24);
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			Graphics g = pevent.Graphics;
			Rectangle rc = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
			g.Clear(this.Parent != null ? this.Parent.BackColor : SystemColors.Control);
			g.SmoothingMode = SmoothingMode.AntiAlias;

			if (this.Image != null)
			{
				g.DrawImage(this.Image, rc);
			}
			else
			{
				// A disabled button draws its disc grey.
				Color colorDisc = this.Enabled ? this.ForeColor : SystemColors.GrayText;
				using (Brush brushDisc = new SolidBrush(colorDisc))
				{
					g.FillEllipse(brushDisc, rc);
				}
				using (Font fontGlyph = new Font("Tahoma", this.Height * 0.45F, FontStyle.Bold, GraphicsUnit.Pixel))
				{
					TextRenderer.DrawText(g, this.Text, fontGlyph, rc, Color.White,
						TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
				}
			}
			if (this.Focused && this.ShowFocusCues)
				ControlPaint.DrawFocusRectangle(g, this.ClientRectangle);
		}
	}
}
