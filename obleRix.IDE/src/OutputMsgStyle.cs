/*
 * Describes how one output message is drawn: colours plus font name, size and style. The defaults
 * are black Courier New at size 10, regular, on a transparent background. Each static helper
 * builds a fresh instance with one value changed, so callers can adjust the result without
 * affecting other messages.
 */
using System.Drawing;

namespace PortalBuilder.IDE
{
	/// <summary>
	/// Summary description for OutputMsgStyle.
	/// </summary>
	public class OutputMsgStyle
	{
		public OutputMsgStyle()
		{
		}

		private Color m_ForeColor = Color.Black;
		public Color ForeColor
		{
			get
			{
				return m_ForeColor;
			}
			set
			{
				m_ForeColor = value;
			}
		}

		private Color m_BackColor = Color.Transparent;
		public Color BackColor
		{
			get
			{
				return m_BackColor;
			}
			set
			{
				m_BackColor = value;
			}
	}

		private string m_FontName = "Courier New";
		public string FontName
		{
			get
			{
				return m_FontName;
			}
			set
			{
				m_FontName = value;
			}
	}

		private float m_FontSize = 10;
		public float FontSize
		{
			get
			{
				return m_FontSize;
			}
			set
			{
				m_FontSize = value;
			}
	}

		private FontStyle m_FontStyle = FontStyle.Regular;
		public FontStyle FontStyle
		{
			get
			{
				return m_FontStyle;
			}
			set
			{
				m_FontStyle = value;
			}
	}

		/// <summary>
		/// Builds a new Font on every call from the current values. Nothing here keeps or disposes
		/// it.
		/// </summary>
		public Font GetFont()
		{
			return new Font(FontName,FontSize,FontStyle);
		}

		public static OutputMsgStyle Default
		{
			get
			{
				return new OutputMsgStyle();
			}
		}

		public static OutputMsgStyle FontColor(Color color)
		{
			OutputMsgStyle st = new OutputMsgStyle();
			st.ForeColor = color;

			return st;
		}

		public static OutputMsgStyle ByFontStyle(FontStyle fs)
		{
			OutputMsgStyle st = new OutputMsgStyle();
			st.FontStyle = fs;

			return st;
		}

		/// <summary>
		/// Red text for messages marked invalid. All other values stay at their defaults.
		/// </summary>
		public static OutputMsgStyle NotValid
		{
			get
			{
				OutputMsgStyle st = new OutputMsgStyle();
				st.ForeColor = Color.Red;

				return st;
			}
		}


	}
}
