/*
 * Per-row data and painting for the owner-drawn language list. Each item keeps its Language, loads
 * the flag image once when it is built, and paints itself when the owning list box asks. DrawItem
 * draws the flag at the left with the name centred over the whole row. DrawItemEx is a framed
 * layout that shades the row grey when it is selected. The font is shared by all items, while each
 * item builds its own string format.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using PortalBuilder.Base;

namespace PortalBuilder.IDEServices
{
	public class LanguageListItem
	{
		/// <summary>
		/// One font for every row, created once when the type is first used.
		/// </summary>
		static private Font m_Font = new Font("Verdana", 12);
		StringFormat m_StringFormat;
		private Language	m_Lang = null;
		private Image		m_Image = null;
		private ListBox		m_Parent;

		public LanguageListItem(Language lang, ListBox  parent)
		{
			m_Lang = lang;
			ILanguageManager langManager = (ILanguageManager)oXIDEServices.Services.GetService(typeof (ILanguageManager));

			string imgPath = langManager.GetLangugeImage(lang);
			// When the file is absent the row is drawn with text only. The flag is copied into a
			// Bitmap so the file is released once it is loaded.
			if (File.Exists(imgPath))
				using (Image src = Image.FromFile(imgPath))
					m_Image = new Bitmap(src);
			
			m_StringFormat = new StringFormat();
			m_StringFormat.LineAlignment = StringAlignment.Center;
			m_StringFormat.Trimming = StringTrimming.EllipsisCharacter;
			m_StringFormat.FormatFlags = StringFormatFlags.NoWrap;
			m_StringFormat.Alignment = StringAlignment.Center;
 			m_Parent = parent;
		}

		public void DrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			Graphics gfx = e.Graphics;
			// Insets by one pixel per side: a 38-pixel row at Y=0 gives rect Y=1 and height 36,
			// and the flag box Y=3, width 100, height 34.
			Rectangle rect = new Rectangle(e.Bounds.X + 1, e.Bounds.Y + 1, e.Bounds.Width - 2, e.Bounds.Height - 2);
			Rectangle imgRect = new Rectangle(rect.X + 2, rect.Y + 2, 100, rect.Height - 2);
			
			if (m_Image != null)
				gfx.DrawImage(m_Image, imgRect);

			// The name is centred on the whole row rather than beside the flag, so a long name can
			// run over the image.
			using (SolidBrush brush = new SolidBrush(e.ForeColor))
				gfx.DrawString(m_Lang.Name, m_Font, brush, rect, m_StringFormat);
		} 

		public void DrawItemEx(DrawItemEventArgs e)
		{
			Rectangle rect2 = new Rectangle(e.Bounds.X + 1, e.Bounds.Y + 1, e.Bounds.Width - 2, e.Bounds.Height - 2);
			Rectangle bottomTextRect = new Rectangle(rect2.X, rect2.Bottom - 18, rect2.Width, 18);
			// With a 38-pixel row, rect2 is 36 high and rect1 is 16. After the 3-pixel inset
			// below, rect1 is 10 high, leaving imgRect only 6 high.
			Rectangle rect1 = new Rectangle(rect2.X + 3, rect2.Y + 3, rect2.Width - 6, rect2.Height - 20);
			
			Graphics gfx = e.Graphics;
			ControlPaint.DrawBorder3D(gfx, rect2, Border3DStyle.Raised);
			ControlPaint.DrawBorder3D(gfx, rect1, Border3DStyle.Sunken);

			rect1.X += 3;
			rect1.Y += 3;
			rect1.Width -= 6;
			rect1.Height -= 6;
			
			Rectangle imgRect = new Rectangle(rect1.X + 2, rect1.Y + 2, rect1.Width - 4, rect1.Height - 4);
			
			// Matching the exact state values alone would miss other flag combinations, so the
			// parent's SelectedIndex is checked as well.
			if (e.State == DrawItemState.Selected || e.State == (DrawItemState.Selected | DrawItemState.NoFocusRect | DrawItemState.NoAccelerator | DrawItemState.Focus) || m_Parent.SelectedIndex == e.Index)
 				gfx.FillRectangle(Brushes.Gray,rect1);
			else
 				gfx.FillRectangle(Brushes.Gainsboro,rect1);
			
			if (m_Image != null)
				gfx.DrawImage(m_Image, imgRect);
 			gfx.DrawString(m_Lang.Name, m_Font, Brushes.Black, bottomTextRect, m_StringFormat);
		}

		public Language Language
		{
			get { return m_Lang; }
		}
	}
}
