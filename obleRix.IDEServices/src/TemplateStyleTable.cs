/*
 * Keeps one shared set of default look settings for generated page layouts: colours, label fonts,
 * table borders and header, row and alternating-row styles. The constructor fills in the defaults,
 * the properties read and replace each value without checks, and the static Style property hands
 * every caller the same lazily created instance. Because fonts and row styles are reference
 * objects, changing one read through Style changes it for every later reader.
 */
using System;
using System.Drawing;
using System.Web.UI.WebControls;

namespace PortalBuilder.IDEServices {
  // Singleton Style Table
  public class TemplateStyleTable {

    /// <summary>
    /// The shared instance, null until Style is first read.
    /// </summary>
    private static TemplateStyleTable m_Style = null;
    /// <summary>
    /// Guards creation of the shared instance so it is built once.
    /// </summary>
    private static Object lockObj = new Object();

		/// <summary>
		/// Colours start as Transparent and fonts as null; the constructor replaces some of them.
		/// </summary>
		private Color           m_PageBackColor = System.Drawing.Color.Transparent;
		private Color           m_LabelBackColor = System.Drawing.Color.Transparent;
		private Color           m_LabelForeColor = System.Drawing.Color.Transparent;
		private Font            m_LabelFont = null;
		private Color           m_LabelTitleBackColor = System.Drawing.Color.Transparent;
		private Color           m_LabelTitleForeColor = System.Drawing.Color.Transparent;
		private Font		    m_LabelTitleFont = null;
		private Color           m_TableBackColor = System.Drawing.Color.Transparent;
		/// <summary>
		/// Tables default to no grid lines, a zero-pixel border and no border style.
		/// </summary>
		private GridLines       m_TableGridLines = GridLines.None;
		private Unit            m_TableBorderWidth = Unit.Pixel(0);
		private BorderStyle     m_TableBorderStyle = BorderStyle.None;
		/// <summary>
		/// Field initializers run before the constructor body, so these style objects exist when
		/// the constructor sets their properties.
		/// </summary>
		private TableItemStyle  m_TableHeaderStyle = new TableItemStyle();
		private TableItemStyle  m_TableRowStyle = new TableItemStyle();
		private TableItemStyle  m_TableAlternatingRowStyle = new TableItemStyle();
		

		public TemplateStyleTable() {
			// Each label font is its own 10-point regular Arial object, so replacing one leaves
			// the other as it is.
			m_LabelFont = new System.Drawing.Font("Arial", 10, FontStyle.Regular);
			// The three-argument FromArgb gives a fully opaque colour with alpha 255.
			m_LabelForeColor = Color.FromArgb(20, 52, 90);
			m_LabelTitleFont = new System.Drawing.Font("Arial", 10, FontStyle.Regular);
			m_LabelTitleForeColor = Color.FromArgb(38, 92, 148);
			m_TableAlternatingRowStyle.BackColor = Color.Transparent;
			m_TableAlternatingRowStyle.Height = Unit.Pixel(15);
			m_TableAlternatingRowStyle.Width = Unit.Pixel(100);
			m_TableAlternatingRowStyle.ForeColor = Color.Black;
			// Font here is the style's own font info, so it is changed in place.
			m_TableAlternatingRowStyle.Font.Name = "Arial";
			m_TableAlternatingRowStyle.Font.Size = FontUnit.Point(8);
			m_TableAlternatingRowStyle.Wrap = false;
			m_TableHeaderStyle.BackColor = Color.Transparent;
			m_TableHeaderStyle.BackColor = Color.Transparent;
			m_TableHeaderStyle.Height = Unit.Pixel(15);
			m_TableHeaderStyle.Width = Unit.Pixel(100);
			m_TableHeaderStyle.ForeColor = Color.Black;
			m_TableHeaderStyle.Font.Name = "Arial";
			m_TableHeaderStyle.Font.Size = FontUnit.Point(8);
			m_TableHeaderStyle.Wrap = false;
			// These assignments replace the Transparent back colours set earlier, so the header
			// and alternating rows end up tinted.
			m_TableHeaderStyle.BackColor = Color.FromArgb(238, 232, 170);
			m_TableAlternatingRowStyle.BackColor = Color.FromArgb(255, 255, 224);
			// Ordinary rows keep a transparent back colour.
			m_TableRowStyle.BackColor = Color.Transparent;
		}

		// Destructor
		~TemplateStyleTable() {
		}

		#region Accessors
				
		public Color PageBackColor {
			get { return m_PageBackColor; }
			set { m_PageBackColor = value; }
		}
		
		public Color LabelBackColor {
			get { return m_LabelBackColor; }
			set { m_LabelBackColor = value; }
		}

		public Color LabelForeColor {
			get { return m_LabelForeColor; }
			set { m_LabelForeColor = value; }
		}

		/// <summary>
		/// The setter accepts any value, null included.
		/// </summary>
		public Font LabelFont {
			get { return m_LabelFont; }
			set { m_LabelFont = value; }
		}

		public Color LabelTitleBackColor {
			get { return m_LabelTitleBackColor; }
			set { m_LabelTitleBackColor = value; }
		}

		public Color LabelTitleForeColor {
			get { return m_LabelTitleForeColor; }
			set { m_LabelTitleForeColor = value; }
		}

		public Font LabelTitleFont {
			get { return m_LabelTitleFont; }
			set { m_LabelTitleFont = value; }
		}

		public Color TableBackColor {
			get { return m_TableBackColor; }
			set { m_TableBackColor = value; }
		}

		public GridLines TableGridLines {
			get { return m_TableGridLines; }
			set { m_TableGridLines = value; }
		}

		public Unit TableBorderWidth {
			get { return m_TableBorderWidth; }
			set { m_TableBorderWidth = value; }
		}

		public BorderStyle TableBorderStyle {
			get { return m_TableBorderStyle; }
			set { m_TableBorderStyle = value; }
		}

		/// <summary>
		/// The live object is returned, so changing its properties changes the shared defaults.
		/// </summary>
		public TableItemStyle TableHeaderStyle {
			get { return m_TableHeaderStyle; }
			set { m_TableHeaderStyle = value; }
		}

		public TableItemStyle TableRowStyle {
			get { return m_TableRowStyle; }
			set { m_TableRowStyle = value; }
		}

		public TableItemStyle TableAlternatingRowStyle {
			get { return m_TableAlternatingRowStyle; }
			set { m_TableAlternatingRowStyle = value; }
		}

		public static TemplateStyleTable Style {
			get {
				if (m_Style == null) {
					lock (lockObj) {
						// The second check inside the lock makes two threads that race on the
						// first read create only one instance.
						if (m_Style == null)
							m_Style = new TemplateStyleTable();
					}
				}

				return m_Style;
			}
		}
		#endregion

	}

}
