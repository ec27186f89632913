/*
 * Image cell that shows a fixed "<...>" marker instead of its value. GetFormattedValue returns
 * null, so no value is turned into an image. Paint draws every requested part except the content,
 * then puts the marker text on top.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace DataBoy
{
    public class DataGridViewEmptyImageCell : DataGridViewImageCell
    {
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return null;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The content is left out, so no image (nor a missing-image sign) is drawn under the text.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);

            // Uses the selection text colour when the cell is selected, so the marker stays
            // readable on the selection background.
            bool selected = (elementState & DataGridViewElementStates.Selected) != 0;
            TextRenderer.DrawText(graphics, "<...>", cellStyle.Font, cellBounds,
                selected ? cellStyle.SelectionForeColor : cellStyle.ForeColor);
        }
    }
}
