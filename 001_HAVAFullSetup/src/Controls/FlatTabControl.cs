/*
 * A tab control whose tabs are drawn flat: the selected tab filled with the page colour and its
 * text in bold, the others in a plain grey band, with no 3D edges.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FlatTabControl
{
	public class FlatTabControl : TabControl
	{
		public FlatTabControl()
		{
			this.DrawMode = TabDrawMode.OwnerDrawFixed;
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			if (e.Index < 0 || e.Index >= this.TabPages.Count)
				return;

			TabPage page = this.TabPages[e.Index];
			bool bSelected = (e.Index == this.SelectedIndex);
			Rectangle rc = this.GetTabRect(e.Index);

			using (Brush brushBack = new SolidBrush(bSelected ? page.BackColor : SystemColors.ControlLight))
			{
				e.Graphics.FillRectangle(brushBack, rc);
			}
			using (Font fontTab = new Font(this.Font, bSelected ? FontStyle.Bold : FontStyle.Regular))
			{
				TextRenderer.DrawText(e.Graphics, page.Text, fontTab, rc, SystemColors.ControlText,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			}
			base.OnDrawItem(e);
		}
	}
}
