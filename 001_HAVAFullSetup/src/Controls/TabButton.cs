/*
 * A step button of the wizard's left column. StateApplied marks a step already done: the button
 * then draws a green tick at its right edge, and the wizard sets it as each step is passed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MelnoroCntrls
{
	public class TabButton : Button
	{
		private bool m_bStateApplied = false;

		/// <summary>
		/// True once the step is done; setting it redraws the button.
		/// </summary>
		[DefaultValue(false)]
		public bool StateApplied
		{
			get { return m_bStateApplied; }
			set
			{
				if (m_bStateApplied != value)
				{
					m_bStateApplied = value;
					Invalidate();
				}
			}
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			if (!m_bStateApplied)
				return;

			// A tick 12 pixels wide, centred vertically, 8 pixels in from the right edge.
			int x = this.Width - 20;
			int y = this.Height / 2;
			pevent.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			using (Pen penTick = new Pen(Color.ForestGreen, 2.5F))
			{
				pevent.Graphics.DrawLines(penTick, new Point[] {
					new Point(x, y), new Point(x + 4, y + 4), new Point(x + 12, y - 5) });
			}
		}
	}
}
