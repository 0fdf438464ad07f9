// Stand-in for the DevComponents DotNetBar grid controls, which no package registry here serves.
// Only the members that DeviceInfo calls, drawn with the standard DataGridView classes.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle { Office2007, VS2005, StyleManagerControlled }

    public enum eCornerType { Square }

    /// <summary>
    /// Colours of an integer input cell.
    /// </summary>
    public class ElementStyle
    {
        public Color BackColor { get; set; } = SystemColors.Window;
        public string Class { get; set; } = "";
        public eCornerType CornerType { get; set; }
        public Color TextColor { get; set; } = SystemColors.ControlText;
    }
}

namespace DevComponents.Editors
{
    public enum eHorizontalAlignment { Left, Center, Right }
}

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewX : DataGridView
    {
    }

    public class BeforeCellPaintEventArgs : EventArgs
    {
    }

    /// <summary>
    /// A button column. Before a cell paints, Text holds the cell's value and BeforeCellPaint is
    /// raised; the button then shows Text as it stands, coloured by Style.
    /// </summary>
    public class DataGridViewButtonXColumn : DataGridViewButtonColumn
    {
        public DataGridViewButtonXColumn()
        {
            CellTemplate = new ButtonXCell();
            FlatStyle = FlatStyle.Popup;
        }
        public new string Text { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public event EventHandler<BeforeCellPaintEventArgs> BeforeCellPaint;

        class ButtonXCell : DataGridViewButtonCell
        {
            protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
                DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
            {
                DataGridViewButtonXColumn column = (DataGridViewButtonXColumn)OwningColumn;
                column.Text = value?.ToString();
                column.BeforeCellPaint?.Invoke(column, new BeforeCellPaintEventArgs());
                DataGridViewCellStyle style = new DataGridViewCellStyle(cellStyle);
                style.BackColor = column.Style == eDotNetBarStyle.Office2007 ? Color.LightSteelBlue : Color.Gainsboro;
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, column.Text, errorText,
                    style, advancedBorderStyle, paintParts);
            }
        }
    }

    /// <summary>
    /// A column of whole numbers, not below MinValue.
    /// </summary>
    public class DataGridViewIntegerInputColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewIntegerInputColumn()
        {
            CellTemplate = new IntegerInputCell();
            ValueType = typeof(int);
        }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public Editors.eHorizontalAlignment InputHorizontalAlignment { get; set; }
        public int MinValue { get; set; } = int.MinValue;
        /// <summary>
        /// Only stored here; this stub draws no up/down buttons, unlike DotNetBar, which shows spin
        /// buttons when ShowUpDown is true.
        /// </summary>
        public bool ShowUpDown { get; set; }

        class IntegerInputCell : DataGridViewTextBoxCell
        {
            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
                System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
            {
                // A non-number throws here, and a value below MinValue is raised to MinValue, for
                // example -5 with MinValue 0 gives 0.
                int value = int.Parse(formattedValue.ToString().Trim());
                return Math.Max(value, ((DataGridViewIntegerInputColumn)OwningColumn).MinValue);
            }

            protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
                DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
            {
                DataGridViewIntegerInputColumn column = (DataGridViewIntegerInputColumn)OwningColumn;
                DataGridViewCellStyle style = new DataGridViewCellStyle(cellStyle);
                style.BackColor = column.BackgroundStyle.BackColor;
                style.ForeColor = column.BackgroundStyle.TextColor;
                if (column.InputHorizontalAlignment == Editors.eHorizontalAlignment.Center)
                {
                    style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
                    style, advancedBorderStyle, paintParts);
            }
        }
    }

    /// <summary>
    /// A progress bar column. Before a cell paints, Value holds the cell's value and
    /// BeforeCellPaint is raised; the cell is then filled to Value percent with Text over it.
    /// </summary>
    public class DataGridViewProgressBarXColumn : DataGridViewColumn
    {
        public DataGridViewProgressBarXColumn() : base(new ProgressBarXCell())
        {
        }
        public eDotNetBarStyle Style { get; set; }
        public string Text { get; set; }
        public bool TextVisible { get; set; }
        public bool UseColumnTextForButtonValue { get; set; }
        public int Value { get; set; }
        public event EventHandler<BeforeCellPaintEventArgs> BeforeCellPaint;

        class ProgressBarXCell : DataGridViewTextBoxCell
        {
            public override Type ValueType => typeof(int);

            protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
                DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
            {
                DataGridViewProgressBarXColumn column = (DataGridViewProgressBarXColumn)OwningColumn;
                column.Value = value is int percent ? percent : 0;
                column.BeforeCellPaint?.Invoke(column, new BeforeCellPaintEventArgs());
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, "", errorText,
                    cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);
                Rectangle bar = new Rectangle(cellBounds.X + 2, cellBounds.Y + 3, cellBounds.Width - 6, cellBounds.Height - 8);
                graphics.DrawRectangle(Pens.Gray, bar);
                int fill = bar.Width * Math.Max(0, Math.Min(100, column.Value)) / 100;
                graphics.FillRectangle(Brushes.LimeGreen, bar.X + 1, bar.Y + 1, Math.Max(0, fill - 1), bar.Height - 1);
                if (column.TextVisible && column.Text != null)
                {
                    TextRenderer.DrawText(graphics, column.Text, cellStyle.Font, bar, cellStyle.ForeColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }
        }
    }
}
