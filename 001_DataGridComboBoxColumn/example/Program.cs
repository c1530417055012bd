/*
 * Builds a two-row table of sizes, a true/false flag and colours, and shows it in a DataGrid whose
 * table style maps each column to a DataGridComboBoxColumnStyle, one for each way of filling the
 * combo. The table style takes effect only because its MappingName equals the table's name,
 * "Regels".
 */
using System;
using System.Data;
using System.Windows.Forms;
using DataGridComboBoxColumn;

namespace Example
{
	/// <summary>
	/// A DataGrid with the three kinds of DataGridComboBoxColumnStyle: a fixed list of texts, a
	/// false/true pair shown as two texts, and a list bound to a DataView.
	/// </summary>
	public class Program
	{
		[STAThread]
		public static void Main()
		{
			// Lookup list for the bound column; Code stays unused here because both ValueMember
			// and DisplayMember are Naam, so the cell stores the colour's name itself.
			DataTable kleuren = new DataTable("Kleuren");
			kleuren.Columns.Add("Code", typeof(string));
			kleuren.Columns.Add("Naam", typeof(string));
			kleuren.Rows.Add("R", "Rood");
			kleuren.Rows.Add("G", "Groen");
			kleuren.Rows.Add("B", "Blauw");

			DataTable regels = new DataTable("Regels");
			regels.Columns.Add("Maat", typeof(string));
			regels.Columns.Add("AfBij", typeof(bool));
			regels.Columns.Add("Kleur", typeof(string));
			regels.Rows.Add("Klein", false, "Rood");
			regels.Rows.Add("Groot", true, "Blauw");

			DataGridTableStyle ts = new DataGridTableStyle();
			ts.MappingName = "Regels";

			DataGridComboBoxColumnStyle maat = new DataGridComboBoxColumnStyle();
			maat.MappingName = "Maat";
			maat.HeaderText = "Maat";
			maat.FillCombo(new string[] { "Klein", "Middel", "Groot" });

			DataGridComboBoxColumnStyle afBij = new DataGridComboBoxColumnStyle();
			afBij.MappingName = "AfBij";
			afBij.HeaderText = "Af Bij";
			// With two texts the column edits the bool AfBij: false shows as the first text, true
			// as the second.
			afBij.FillCombo("Af", "Bij");

			DataGridComboBoxColumnStyle kleur = new DataGridComboBoxColumnStyle();
			kleur.MappingName = "Kleur";
			kleur.HeaderText = "Kleur";
			kleur.ComboBox.DataSource = new DataView(kleuren);
			kleur.ComboBox.ValueMember = "Naam";
			kleur.ComboBox.DisplayMember = "Naam";

			ts.GridColumnStyles.AddRange(new DataGridColumnStyle[] { maat, afBij, kleur });

			Form form = new Form();
			form.Text = "DataGridComboBoxColumn";
			DataGrid grid = new DataGrid();
			grid.Dock = DockStyle.Fill;
			grid.TableStyles.Add(ts);
			grid.DataSource = regels;
			form.Controls.Add(grid);
			Application.Run(form);
		}
	}
}
