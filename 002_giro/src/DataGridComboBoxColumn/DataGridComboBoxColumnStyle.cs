/*
 * A DataGrid column style that edits a cell through a drop-down list placed over the text box its
 * base column uses. It has three modes. FillCombo(string[]) gives a fixed list, FillCombo(False,
 * True) gives a two-item boolean list, and with neither call the caller binds ComboBox.DataSource
 * for a ValueMember/DisplayMember lookup. Edit shows, places and preselects the combo.
 * GetColumnValueAtRow turns stored values into shown text, and Commit writes the selection back
 * and hides the combo. The comboAtRow field ties these three together.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Xml.Serialization;

namespace DataGridComboBoxColumn
{
	/// <summary>
	/// Summary description for DataGridComboBoxColumnStyle.
	/// </summary>
	public class DataGridComboBoxColumnStyle : DataGridTextBoxColumn
	{
		ComboBox comboBox;
		private int _xMargin = 2;
		private int _yMargin = 1;
		private bool Boolean = false;
		private bool StaticArray = false;
		/// <summary>
		/// This holds the row the combo edits until the grid commits it, or -1 when none.
		/// </summary>
		private int comboAtRow = -1;

		public DataGridComboBoxColumnStyle() : base()
		{
			// DropDownList lets the user pick only existing items, never type free text.
			comboBox = new ComboBox();
			comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			// This goes through the ComboBox property, which returns the field, so it must follow
			// the assignment above.
			ComboBox.Leave += new EventHandler(ComboBox_Leave);
		}

		/// <summary>
		/// AddRange appends, so a second call adds to the list rather than replacing it.
		/// </summary>
		public void FillCombo(string[] txt) 
		{
			Boolean = false;
			StaticArray = true;
			comboBox.Items.AddRange(txt);
		}

		public void FillCombo(string False, string True) 
		{
			Boolean = true;
			StaticArray = true;
			// The false text sits at index 0 and the true text at index 1; Edit,
			// GetColumnValueAtRow and Commit all rely on that order.
			comboBox.Items.AddRange(new string[] { False, True } );
		}

		public ComboBox ComboBox
		{
			get { return comboBox; }
		}

		#region Override Functions

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			// The base call runs first so TextBox.Text holds the cell's text, which the
			// preselection below reads.
			base.Edit (source, rowNum, bounds,readOnly,instantText, cellIsVisible);

			if (!readOnly && cellIsVisible)
			{
				ComboBox.Show();
				comboAtRow = rowNum;
				comboBox.Parent = this.TextBox.Parent;
				Rectangle rect = this.DataGridTableStyle.DataGrid.GetCurrentCellBounds();
				comboBox.Location = rect.Location;
				comboBox.Size = new Size(TextBox.Size.Width, comboBox.Size.Height);
				if (StaticArray && Boolean)
				{
					// Index 1 is chosen only when the text equals the true item; any other text
					// selects index 0.
					comboBox.SelectedIndex = ((TextBox.Text == ComboBox.Items[1].ToString()) ? 1 : 0);
				}
				else 
				{
					// FindStringExact returns -1 when no item matches, which leaves nothing
					// selected.
					comboBox.SelectedIndex = comboBox.FindStringExact(TextBox.Text);
				}
				comboBox.Show();
				comboBox.BringToFront();
				comboBox.Focus();
			}
			else
			{
				// A read-only or hidden cell gets no combo, and no row counts as being edited.
				comboBox.Hide();
				comboAtRow = -1;
			}
		}

		protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
		{
			object Value = base.GetColumnValueAtRow(source, rowNum);
			if (StaticArray)
			{
				if (Boolean)
				{
					// A bool maps to item 1 or item 0 and DBNull maps to item 0; any other value,
					// or a list without two items, shows the literal "false".
					if (Value.GetType() == typeof(bool) && ComboBox.Items.Count == 2)
						return (bool)Value ? ComboBox.Items[1] : ComboBox.Items[0];
					else if (Value.GetType() == typeof(System.DBNull) && ComboBox.Items.Count == 2)
						return ComboBox.Items[0];
					else
						return "false";
				}
				else
					return Value;
			}
			else
			{
				// In bound mode only the row open in the combo is translated; other rows show
				// their raw stored value.
				if (comboAtRow != rowNum)
				{
					return Value;
				}
				else
				{
					if (comboBox.DataSource != null)
					{
						// The combo's DataSource must yield a DataView through the grid's
						// BindingContext, and the cast fails otherwise.
						CurrencyManager cm = (CurrencyManager)this.DataGridTableStyle.DataGrid.BindingContext[comboBox.DataSource];
						DataView dv = (DataView)cm.List;
						// This is a linear search that returns the DisplayMember of the first row
						// whose ValueMember equals the stored value.
						for(int i=0;i < dv.Count ;i++)
						{
							if (Value.Equals(dv[i][comboBox.ValueMember]))
								return dv[i][comboBox.DisplayMember];
						}
						// With no match the row shows DBNull, which GetText renders as NullText.
						comboBox.SelectedIndex = comboBox.FindStringExact(TextBox.Text);
						return DBNull.Value;
					}
					else
					{
						return DBNull.Value;
					}
				}
			}
		}

		protected override int GetMinimumHeight()
		{
			// The row is never made shorter than the combo itself, so the overlaid combo fits the
			// row.
			return (this.comboBox.PreferredHeight + _yMargin);
		}

		protected override int GetPreferredHeight(Graphics g, object val)
		{
			return (this.FontHeight + _yMargin);
		}

		protected override System.Drawing.Size GetPreferredSize(Graphics g, object val)
		{
			// For example, text measuring 40.3 pixels is rounded up to 41, then grows by 2 pixels
			// each side to 45, and 1 pixel is added to the height.
			Size s = System.Drawing.Size.Ceiling(g.MeasureString(GetText(val), this.DataGridTableStyle.DataGrid.Font));
			s.Width += _xMargin * 2;
			s.Height += _yMargin;
			return s;
		}

		private string GetText(object val)
		{
			if (val == System.DBNull.Value)
			{
				return this.NullText;
			}
			else if (val != null)
			{
				return val.ToString();
			}
			else
			{
				return string.Empty;
			}
		}

		protected override bool Commit (CurrencyManager dataSource, int rowNum)
		{
			if (rowNum == comboAtRow)
			{
				object Value;
				if (StaticArray) 
					if (Boolean)
					{
						// Boolean mode writes the strings "True" or "False", not a bool, and
						// leaves conversion to the bound column.
						Value = (comboBox.SelectedIndex == 1) ? "True" : "False";
					}
					else
					{
						Value = comboBox.Text;
					}
				else
				{
					// In bound mode with nothing selected, an empty string is written.
					if (comboBox.SelectedItem == null)
						Value = "";
					else
					{
						DataRowView view = ((DataRowView)comboBox.SelectedItem);
						// Bound mode writes the ValueMember, which GetColumnValueAtRow shows as
						// the DisplayMember.
						Value = view.Row[comboBox.ValueMember];
					}
				}
				try
				{
					// If the column rejects the value, the exception is swallowed and the commit
					// still goes on.
					this.SetColumnValueAtRow(dataSource,rowNum,Value);
				}
				catch
				{
				}
			}
			// Every commit hides the combo and clears the edited row, even for a row other than
			// comboAtRow.
			comboBox.Hide();
			comboAtRow = -1;
			return base.Commit(dataSource,rowNum);
		}

		#endregion

		/// <summary>
		/// Leaving the combo hides it without writing anything back. The row stays, because the
		/// grid calls Commit only after the combo has lost the focus to it.
		/// </summary>
		private void ComboBox_Leave(object sender, EventArgs e)
		{
			comboBox.Hide();
		}
	}
}
