/*
 * Drives the combo box column styles on a shown grid. Making a cell current opens that column's
 * combo on the cell, and leaving the combo writes its choice back to the DataRow. Each test gets a
 * fresh form from the constructor, and Dispose closes it afterwards. The tests run one at a time,
 * never in parallel.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using DataGridComboBoxColumn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataGridComboBoxColumn.Tests
{
	public class ComboBoxColumnTests : IDisposable
	{
		DataTable regels = new DataTable("Regels");
		DataGridComboBoxColumnStyle maat = new DataGridComboBoxColumnStyle();
		DataGridComboBoxColumnStyle afBij = new DataGridComboBoxColumnStyle();
		DataGridComboBoxColumnStyle kleur = new DataGridComboBoxColumnStyle();
		DataGrid grid = new DataGrid();
		Form form = new Form();

		/// <summary>A shown grid with the three kinds of column, as in the example.</summary>
		public ComboBoxColumnTests()
		{
			// The list lacks "Groen", which row 1 holds, so the tests also meet a cell whose value
			// is not in the bound list.
			DataTable kleuren = new DataTable("Kleuren");
			kleuren.Columns.Add("Code", typeof(string));
			kleuren.Columns.Add("Naam", typeof(string));
			kleuren.Rows.Add("R", "Rood");
			kleuren.Rows.Add("B", "Blauw");
			regels.Columns.Add("Maat", typeof(string));
			regels.Columns.Add("AfBij", typeof(bool));
			regels.Columns.Add("Kleur", typeof(string));
			regels.Rows.Add("Klein", false, "Rood");
			regels.Rows.Add("Groot", true, "Groen");
			// A null AfBij shows as the first text, "Af", just as false does.
			regels.Rows.Add("Middel", DBNull.Value, "Blauw");

			DataGridTableStyle ts = new DataGridTableStyle();
			ts.MappingName = "Regels";
			maat.MappingName = "Maat";
			maat.FillCombo(new string[] { "Klein", "Middel", "Groot" });
			afBij.MappingName = "AfBij";
			afBij.FillCombo("Af", "Bij");
			kleur.MappingName = "Kleur";
			kleur.ComboBox.DataSource = new DataView(kleuren);
			kleur.ComboBox.ValueMember = "Naam";
			kleur.ComboBox.DisplayMember = "Naam";
			ts.GridColumnStyles.AddRange(new DataGridColumnStyle[] { maat, afBij, kleur });
			grid.Dock = DockStyle.Fill;
			grid.TableStyles.Add(ts);
			grid.DataSource = regels;
			form.Controls.Add(grid);
			// Showing the form and pumping messages creates the handles before any test picks a
			// cell; Focus gives the grid the focus that the combo later leaves.
			form.Show();
			Application.DoEvents();
			grid.Focus();
		}

		public void Dispose()
		{
			form.Dispose();
		}

		/// <summary>Leaves the combo box, as moving the focus away does.</summary>
		static void Verlaat(DataGridComboBoxColumnStyle kolom)
		{
			// OnLeave is protected, so it is called by reflection; the tests rely on the Leave it
			// raises to end the edit.
			typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(kolom.ComboBox, new object[] { EventArgs.Empty });
		}

		[Fact]
		public void TheComboEditsTheCellAndWritesTheChoiceBackWhenLeft()
		{
			// The grid's indexer is [row, column], so grid[1, 0] is the Maat cell of the "Groot"
			// row.
			Assert.Equal("Groot", grid[1, 0]);
			Assert.Equal("Bij", grid[1, 1]);
			Assert.Equal("Groen", grid[1, 2]);
			// Making the cell current opens the combo over it, holding the cell's text.
			grid.CurrentCell = new DataGridCell(1, 0);
			Assert.True(maat.ComboBox.Visible);
			Assert.Equal("Groot", maat.ComboBox.Text);
			maat.ComboBox.SelectedItem = "Middel";
			Verlaat(maat);
			Assert.False(maat.ComboBox.Visible);
			Assert.Equal("Middel", regels.Rows[1]["Maat"]);
		}

		[Fact]
		public void AFalseTruePairShowsTwoTextsAndWritesABool()
		{
			Assert.Equal("Af", grid[0, 1]);
			Assert.Equal("Af", grid[2, 1]);
			grid.CurrentCell = new DataGridCell(0, 1);
			Assert.Equal(0, afBij.ComboBox.SelectedIndex);
			afBij.ComboBox.SelectedIndex = 1;
			Verlaat(afBij);
			// Index 1 is the second text, so true is written.
			Assert.Equal(true, regels.Rows[0]["AfBij"]);
		}

		[Fact]
		public void ABoundListSelectsTheCellsValueAndWritesTheChoice()
		{
			grid.CurrentCell = new DataGridCell(2, 2);
			Assert.Equal("Blauw", grid[2, 2]);
			Assert.Equal("Blauw", kleur.ComboBox.Text);
			// FindStringExact searches the display texts (Naam), whatever ValueMember is.
			kleur.ComboBox.SelectedIndex = kleur.ComboBox.FindStringExact("Rood");
			Verlaat(kleur);
			Assert.Equal("Rood", regels.Rows[2]["Kleur"]);

			// With a key as the value member the key is written, and the cell shows its name.
			kleur.ComboBox.ValueMember = "Code";
			regels.Rows[0]["Kleur"] = "R";
			grid.CurrentCell = new DataGridCell(0, 2);
			kleur.ComboBox.SelectedIndex = kleur.ComboBox.FindStringExact("Blauw");
			Verlaat(kleur);
			Assert.Equal("B", regels.Rows[0]["Kleur"]);
			// The cell shows the DisplayMember of the list entry whose key is the stored "B".
			Assert.Equal("Blauw", grid[0, 2]);
		}
	}
}
