/*
 * An IPv4 address field: four number boxes of up to three digits with dots between them. Only
 * digits are typed; a dot, or a third digit, moves on to the next box, and a number above 255 is
 * cut to 255 when its box is left. Blank tells whether all four boxes are empty; GetAddressBytes
 * gives the four numbers (an empty box counts as 0); Text and ToString give "a.b.c.d" ("" when
 * blank), and setting Text fills the boxes from such a string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelnoroIPAddressControlLib
{
	public class IPAddressControl : UserControl
	{
		private TextBox[] m_arrFields = new TextBox[4];

		public IPAddressControl()
		{
			this.BackColor = SystemColors.Window;
			this.BorderStyle = BorderStyle.Fixed3D;
			this.Size = new Size(130, 22);

			for (int i = 0; i < 4; i++)
			{
				TextBox field = new TextBox();
				field.BorderStyle = BorderStyle.None;
				field.MaxLength = 3;
				field.TextAlign = HorizontalAlignment.Center;
				field.Location = new Point(2 + i * 31, 2);
				field.Size = new Size(24, 16);
				field.TabIndex = i;
				field.KeyPress += new KeyPressEventHandler(Field_KeyPress);
				field.TextChanged += new EventHandler(Field_TextChanged);
				field.Leave += new EventHandler(Field_Leave);
				m_arrFields[i] = field;
				this.Controls.Add(field);

				if (i < 3)
				{
					Label labelDot = new Label();
					labelDot.Text = ".";
					labelDot.Location = new Point(26 + i * 31, 2);
					labelDot.Size = new Size(7, 16);
					labelDot.TextAlign = ContentAlignment.BottomCenter;
					this.Controls.Add(labelDot);
				}
			}
		}

		/// <summary>
		/// True when all four boxes are empty.
		/// </summary>
		public bool Blank
		{
			get
			{
				foreach (TextBox field in m_arrFields)
				{
					if (field.Text.Length > 0)
						return false;
				}
				return true;
			}
		}

		/// <summary>
		/// The four numbers, an empty box giving 0.
		/// </summary>
		public byte[] GetAddressBytes()
		{
			byte[] arrBytes = new byte[4];
			for (int i = 0; i < 4; i++)
			{
				arrBytes[i] = (byte)FieldValue(m_arrFields[i]);
			}
			return arrBytes;
		}

		/// <summary>
		/// "a.b.c.d", or "" when the control is blank. Setting it splits the string at the dots and
		/// puts each part's number in its box; a missing or non-numeric part leaves its box empty.
		/// </summary>
		public override string Text
		{
			get
			{
				if (Blank)
					return "";
				byte[] arrBytes = GetAddressBytes();
				return arrBytes[0] + "." + arrBytes[1] + "." + arrBytes[2] + "." + arrBytes[3];
			}
			set
			{
				string[] arrParts = (value == null) ? new string[0] : value.Split('.');
				for (int i = 0; i < 4; i++)
				{
					int iValue;
					if (i < arrParts.Length && int.TryParse(arrParts[i].Trim(), out iValue) && iValue >= 0)
						m_arrFields[i].Text = Math.Min(iValue, 255).ToString();
					else
						m_arrFields[i].Text = "";
				}
			}
		}

		public override string ToString()
		{
			return this.Text;
		}

		/// <summary>
		/// Focus on the control goes to its first box.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			m_arrFields[0].Focus();
		}

		/// <summary>
		/// A disabled control is drawn grey, like its boxes.
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			this.BackColor = this.Enabled ? SystemColors.Window : SystemColors.Control;
		}

		private static int FieldValue(TextBox field)
		{
			int iValue;
			if (!int.TryParse(field.Text, out iValue))
				return 0;
			return Math.Min(iValue, 255);
		}

		/// <summary>
		/// Lets digits and editing keys through; a dot moves to the next box instead.
		/// </summary>
		private void Field_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '.')
			{
				e.Handled = true;
				int i = Array.IndexOf(m_arrFields, sender);
				if (i < 3 && ((TextBox)sender).Text.Length > 0)
					m_arrFields[i + 1].Focus();
			}
			else if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// A full box passes the caret on to the next one.
		/// </summary>
		private void Field_TextChanged(object sender, EventArgs e)
		{
			TextBox field = (TextBox)sender;
			int i = Array.IndexOf(m_arrFields, field);
			if (field.Focused && field.Text.Length == 3 && i < 3)
			{
				m_arrFields[i + 1].Focus();
				m_arrFields[i + 1].SelectAll();
			}
		}

		private void Field_Leave(object sender, EventArgs e)
		{
			TextBox field = (TextBox)sender;
			if (field.Text.Length > 0 && FieldValue(field).ToString() != field.Text)
				field.Text = FieldValue(field).ToString();
		}
	}
}
