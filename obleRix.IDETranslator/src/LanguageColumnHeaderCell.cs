/*
 * Paints a language column header with the standard header look and, when a flag image file was
 * given, a 16 by 16 image near the right edge, vertically centred.
 */
using System.Drawing;
using System.Windows.Forms;

namespace obleRix.IDETranslator
{
    /// <summary>
    /// Header of a language column: the language's name, with its flag image at the right when
    /// the language folder has one.
    /// </summary>
    public class LanguageColumnHeaderCell : DataGridViewColumnHeaderCell
    {
        private Image m_LangImage = null;

        public LanguageColumnHeaderCell(string imageFile, string headerText)
        {
            // Storing the name as the cell's value lets the base painter draw it as ordinary
            // header text.
            Value = headerText;
            if (!string.IsNullOrEmpty(imageFile))
                m_LangImage = Image.FromFile(imageFile);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue,
                errorText, cellStyle, advancedBorderStyle, paintParts);
            // With cellBounds at X 100, width 250 and height 24, the image spans 330 to 346 and
            // starts 4 px below the top, leaving 4 px to the right edge.
            if (m_LangImage != null)
                graphics.DrawImage(m_LangImage, new Rectangle(cellBounds.Right - 20, cellBounds.Y + (cellBounds.Height - 16) / 2, 16, 16));
        }
    }
}
