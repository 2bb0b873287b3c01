/*
 * A list view that can show controls over its cells, which the USB page of the advanced
 * information tab uses for its UPnP row: the test button at the right of the row's last column and
 * the help link after the row's text. The controls are moved over their cells whenever the list is
 * resized, its columns change width or it repaints.
 */
namespace HAVAFullSetup
{
	public class EmbeddedControlListView : System.Windows.Forms.ListView
	{
		private class EmbeddedControl
		{
			public System.Windows.Forms.Control Control;
			public int Column;
			public int Row;
			public System.Windows.Forms.DockStyle Dock;
		}

		private System.Collections.ArrayList m_EmbeddedControls = new System.Collections.ArrayList();

		/// <summary>
		/// Shows the control in the given cell. A control already embedded moves to the new cell.
		/// DockStyle.Fill fills the cell; Left and Right put the control, at its own size, at that
		/// side of the cell; None puts it just after the cell's text.
		/// </summary>
		public void AddEmbeddedControl(System.Windows.Forms.Control c, int col, int row, System.Windows.Forms.DockStyle dock)
		{
			EmbeddedControl ec = Find(c);
			if (ec == null)
			{
				ec = new EmbeddedControl();
				ec.Control = c;
				m_EmbeddedControls.Add(ec);
			}
			ec.Column = col;
			ec.Row = row;
			ec.Dock = dock;
			if (c.Parent != this)
			{
				this.Controls.Add(c);
			}
			c.BringToFront();
			PlaceEmbeddedControls();
		}

		/// <summary>
		/// Takes the control out of the list view.
		/// </summary>
		public void RemoveEmbeddedControl(System.Windows.Forms.Control c)
		{
			EmbeddedControl ec = Find(c);
			if (ec != null)
			{
				m_EmbeddedControls.Remove(ec);
			}
			this.Controls.Remove(c);
		}

		private EmbeddedControl Find(System.Windows.Forms.Control c)
		{
			foreach (EmbeddedControl ec in m_EmbeddedControls)
			{
				if (ec.Control == c)
				{
					return ec;
				}
			}
			return null;
		}

		/// <summary>
		/// Moves every embedded control over its cell; a control whose row or column no longer
		/// exists is hidden until it is embedded again.
		/// </summary>
		private void PlaceEmbeddedControls()
		{
			foreach (EmbeddedControl ec in m_EmbeddedControls)
			{
				if (ec.Row < 0 || ec.Row >= this.Items.Count || ec.Column < 0 || ec.Column >= this.Columns.Count)
				{
					ec.Control.Visible = false;
					continue;
				}
				System.Drawing.Rectangle rcItem = this.Items[ec.Row].GetBounds(System.Windows.Forms.ItemBoundsPortion.Entire);
				int x = rcItem.Left;
				for (int i = 0; i < ec.Column; i++)
				{
					x += this.Columns[i].Width;
				}
				System.Drawing.Rectangle rcCell = new System.Drawing.Rectangle(x, rcItem.Top, this.Columns[ec.Column].Width, rcItem.Height);
				switch (ec.Dock)
				{
					case System.Windows.Forms.DockStyle.Fill:
						ec.Control.Bounds = rcCell;
						break;
					case System.Windows.Forms.DockStyle.Right:
						ec.Control.Location = new System.Drawing.Point(rcCell.Right - ec.Control.Width - 1, rcCell.Top);
						break;
					case System.Windows.Forms.DockStyle.Left:
						ec.Control.Location = new System.Drawing.Point(rcCell.Left, rcCell.Top);
						break;
					default:
						// Just after the cell's own text, so the text stays readable.
						string strCell = ec.Column < this.Items[ec.Row].SubItems.Count ? this.Items[ec.Row].SubItems[ec.Column].Text : "";
						int iTextWidth = System.Windows.Forms.TextRenderer.MeasureText(strCell, this.Font).Width;
						ec.Control.Location = new System.Drawing.Point(rcCell.Left + iTextWidth + 4, rcCell.Top);
						break;
				}
				ec.Control.Visible = true;
			}
		}

		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize(e);
			PlaceEmbeddedControls();
		}

		protected override void OnColumnWidthChanged(System.Windows.Forms.ColumnWidthChangedEventArgs e)
		{
			base.OnColumnWidthChanged(e);
			PlaceEmbeddedControls();
		}

		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			// WM_PAINT: rows move when the list scrolls or rows are removed.
			if (m.Msg == 0x000F)
			{
				PlaceEmbeddedControls();
			}
			base.WndProc(ref m);
		}
	}
}
