using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace DataGridComboBoxColumn
{
    /// <summary>
    /// Grid column that edits cells through a drop-down list filled either by FillCombo (fixed
    /// text, or a false/true pair) or by binding ComboBox.DataSource to a DataView.
    /// </summary>
    public class DataGridComboBoxColumnStyle : DataGridTextBoxColumn
    {
        private ComboBox comboBox;
        private CurrencyManager cm;
        private int iCurrentRow;

        // cell margins
        private int _xMargin = 2;
        private int _yMargin = 1;

        private bool Boolean = false;
        private bool StaticArray = false;

        /// <summary>
        /// Row whose cell last opened the drop-down; -1 means none has yet, so bound-mode lookups
        /// pass every row's value through unchanged.
        /// </summary>
        private int comboAtRow = -1;

        public DataGridComboBoxColumnStyle()
        {
            cm = null;
            
            comboBox = new ComboBox();
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;

            comboBox.Leave += new System.EventHandler(comboBox_Leave);
        }

        /// <summary>
        /// Items are appended, not replaced, so calling either FillCombo twice leaves duplicate
        /// entries.
        /// </summary>
        public void FillCombo(string[] txt)
        {
            Boolean = false;
            StaticArray = true;
            comboBox.Items.AddRange(txt);
        }

        /// <summary>
        /// Order matters: index 0 stands for false and index 1 for true in both display and
        /// write-back.
        /// </summary>
        public void FillCombo(string False, string True)
        {
            Boolean = true;
            StaticArray = true;
            comboBox.Items.AddRange(new string[] { False, True });
        }

        /// <summary>
        /// The combo box displayed in the column
        /// </summary>
        public ComboBox ComboBox
        {
            get
            {
                return comboBox;
            }
        }

        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);

            if (!readOnly && cellIsVisible)
            {
                ComboBox.Show();

                iCurrentRow = rowNum;
                cm = source;
                // This is so we don't choose the combobox for the wrong row.
                comboAtRow = rowNum;

                // Sharing the text box's parent puts the current cell bounds and the combo in the
                // same coordinate space.
                comboBox.Parent = TextBox.Parent;

                Rectangle r = this.DataGridTableStyle.DataGrid.GetCurrentCellBounds();
                comboBox.Location = r.Location;

                // Width follows the cell's text box; height stays the combo's own, since a
                // DropDownList sets its height from its font.
                comboBox.Size = new Size(this.TextBox.Size.Width, comboBox.Size.Height);

                if (StaticArray && Boolean)
                {
                    // Only text exactly equal to the true option selects index 1; anything else,
                    // including NullText, selects the false option.
                    comboBox.SelectedIndex = (this.TextBox.Text == ComboBox.Items[1].ToString()) ? 1 : 0;
                }
                else
                {
                    // FindStringExact returns -1 when nothing matches, which clears the selection.
                    comboBox.SelectedIndex = comboBox.FindStringExact(this.TextBox.Text);
                }

                comboBox.Show();
                comboBox.BringToFront();
                comboBox.Focus();
            }
            else
            {
                comboBox.Hide();
            }
        }

        protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
        {
            object value = base.GetColumnValueAtRow(source, rowNum);

            // This is used if an array of values is used, instead of a DataView
            if (StaticArray)
            {
                // This is used if the combo holds False/True options
                if (Boolean)
                {
                    // When adding a new row, a DB Null value can occur, so this checks
                    if (value.GetType() == typeof(Boolean) && ComboBox.Items.Count == 2)
                    {
                        // A stored false shows Items[0] and true shows Items[1].
                        if ((bool)value == false)
                        {
                            return ComboBox.Items[0];
                        }
                        else
                        {
                            return ComboBox.Items[1];
                        }
                    }
                    else
                    {
                        if (value.GetType() == typeof(System.DBNull) && ComboBox.Items.Count == 2)
                        {
                            // A new row's DBNull displays as the false option.
                            return ComboBox.Items[0];
                        }
                        else
                        {
                            return "false";
                        }
                    }
                }
                else
                {
                    return value;
                }
            }
            else
            {
                // if the cell isn't showing a combobox, don't do anything
                if (comboAtRow != rowNum)
                    return value;

                // if there are references to a data source in the combobox
                if (comboBox.DataSource != null)
                {
                    // This local manager is for the combo's own source, not the grid's; the cast
                    // below requires that source to be a DataView.
                    CurrencyManager cm = (CurrencyManager)this.DataGridTableStyle.DataGrid.BindingContext[comboBox.DataSource];

                    DataView dv = (DataView)cm.List;
                    for (int i = 0; i < dv.Count; i++)
                    {
                        // if the value in the data source matches the value in the grid
                        if (value.Equals(dv[i][comboBox.ValueMember]))
                        {
                            // The display value from the data source is returned to the grid
                            return dv[i][comboBox.DisplayMember];
                        }
                    }
                    // With no matching value, the selection is re-synced to the cell text and the
                    // cell shows NullText.
                    comboBox.SelectedIndex = comboBox.FindStringExact(this.TextBox.Text);

                    return DBNull.Value;
                }
                else
                {
                    return DBNull.Value;
                }
            }
        }

        private void comboBox_Leave(object sender, System.EventArgs e)
        {
            object selectedValue;
            if (StaticArray)
            {
                if (Boolean)
                {
                    // Writes the strings "True" or "False", not the display text of the options.
                    selectedValue = (comboBox.SelectedIndex == 1) ? "True" : "False";
                }
                else
                {
                    selectedValue = comboBox.Text;
                }
            }
            else
            {
                if (comboBox.SelectedItem == null)
                {
                    selectedValue = @"";
                }
                else
                {
                    DataRowView row = (DataRowView)comboBox.SelectedItem;
                    // Stores the value member, which GetColumnValueAtRow turns back into the
                    // display member's text.
                    selectedValue = row.Row[comboBox.ValueMember];
                }
            }
            try
            {
                // if the comboBox.DataViewSource is reset, an error is thrown, so this try statement helps the continuation of that event
                this.SetColumnValueAtRow(cm, iCurrentRow, selectedValue);
            }
            catch { }

            // Repaint before hiding so the cell shows the newly written value instead of the old
            // one.
            Invalidate();

            comboBox.Hide();
        }

        protected override int GetMinimumHeight()
        {
            // The row must be at least as tall as the combo, or the drop-down would be clipped
            // while editing.
            return comboBox.PreferredHeight + _yMargin;
        }

        protected override int GetPreferredHeight(Graphics g, object val)
        {
            return this.FontHeight + _yMargin;
        }

        protected override Size GetPreferredSize(Graphics g, object val)
        {
            // Margins go on both sides horizontally but once vertically: text measuring 40x13
            // gives 44x14.
            Size stringSize = Size.Ceiling(g.MeasureString(GetText(val), this.DataGridTableStyle.DataGrid.Font));
            // add in the width of the cell margins
            stringSize.Width += _xMargin * 2;

            // add in the height of the cell margins
            stringSize.Height += _yMargin;

            return stringSize;
        }

        private string GetText(object val)
        {
            if (val == DBNull.Value)
            {
                // DBNull is drawn with the column's NullText rather than an empty string.
                return this.NullText;
            }
            if (val != null)
            {
                return val.ToString();
            }
            else
            {
                return string.Empty;
            }
        }

    }
}
