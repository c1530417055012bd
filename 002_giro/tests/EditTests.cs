/*
 * Runs giro's main form against a fresh database of three payments and checks what edit mode, row
 * deletes, category management and clearing write back. Each test starts the form through the Giro
 * helpers, acts through menu items and the grid's currency manager, and mostly queries the
 * database after the form is disposed. The before and after checks show that Menu(f, 1, 1) toggles
 * edit mode and Menu(f, 1, 0) toggles the category list. Balances follow from the seed: +100 gives
 * 100, −10 gives 90 and −20 gives 70.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace giro.Tests
{
	public class EditTests
	{
		/// <summary>Three payments of one account; the grid shows them newest first.</summary>
		static Form1 DrieBetalingen()
		{
			// Loon and Boodschappen are used by payments, but Oud is not, so Oud is the one
			// category that can be deleted.
			Giro.NewDb(Giro.Row(1234567, "2024-01-01", 1, "Werkgever", "100", true, "100", "Loon"),
				Giro.Row(1234567, "2024-01-02", 1, "Albert Heijn", "10", false, "90", "Boodschappen"),
				Giro.Row(1234567, "2024-01-03", 1, "Shell", "20", false, "70"),
				"INSERT INTO Rubriek VALUES ('Loon'), ('Boodschappen'), ('Oud')");
			return Giro.Start();
		}

		static decimal Saldo(string datum)
		{
			return (decimal)Giro.Query("SELECT Saldo FROM Betalingen WHERE Datum = '" + datum + " 00:00:00'").Rows[0][0];
		}

		[Fact]
		public void EditModeRecomputesTheBalancesAndSavesThem()
		{
			using (Form1 f = DrieBetalingen())
			{
				Giro.Menu(f, 1, 1).PerformClick();
				// In edit mode a fourth, new-entry row is drawn below the three.
				Assert.True(f.dataGrid1.GetCellBounds(3, 0).Top > f.dataGrid1.GetCellBounds(2, 0).Top);
				f.dgCMbet.Position = 1;
				// Row 1 is 2024-01-02, and column 4 holds its amount, so −10 becomes −30.
				f.dataGrid1[1, 4] = 30m;
				f.dgCMbet.EndCurrentEdit();
				f.dataGrid1.CurrentRowIndex = 2;
				// Row 2 is the oldest, 2024-01-01; typing its balance as 200 makes it the anchor,
				// so 2024-01-02 becomes 200 − 30 = 170 and 2024-01-03 becomes 170 − 20 = 150.
				f.dataGrid1[2, 6] = 200m;
				// Enter on the last row moves the grid to its new-entry row; the row stays empty.
				f.dataGrid1.CurrentRowIndex = 3;
				Giro.Menu(f, 1, 1).PerformClick();
				f.dataGrid1.CurrentRowIndex = 1;
				Giro.Idle();
				// Leaving edit mode leaves no empty row behind.
				Assert.Equal(3, f.dgCMbet.Count);

				PrintDocument doc = (PrintDocument)Giro.Call(f, "PrintDoc");
				int laatsteRij = -1;
				// Records the current row at each printed page; the print is expected to leave the
				// grid on row 2, the last row.
				doc.PrintPage += delegate { laatsteRij = f.dataGrid1.CurrentRowIndex; };
				Giro.Answering(DialogResult.OK, () => Giro.Menu(f, 0, 3).PerformClick());
				Assert.Equal(2, laatsteRij);
			}
			Assert.Equal(200m, Saldo("2024-01-01"));
			Assert.Equal(170m, Saldo("2024-01-02"));
			Assert.Equal(150m, Saldo("2024-01-03"));
		}

		[Fact]
		public void ATypedSaldoAnchorsEarlierAndLaterRows()
		{
			using (Form1 f = DrieBetalingen())
			{
				Giro.Menu(f, 1, 1).PerformClick();
				f.dgCMbet.Position = 1;
				// A typed balance on 2024-01-02 works both ways: the earlier row gets 200 + 10 =
				// 210, undoing its −10, and the later row gets 200 − 20 = 180.
				f.dataGrid1[1, 6] = 200m;
				f.dgCMbet.EndCurrentEdit();
				Giro.Idle();
			}
			Assert.Equal(210m, Saldo("2024-01-01"));
			Assert.Equal(200m, Saldo("2024-01-02"));
			Assert.Equal(180m, Saldo("2024-01-03"));
		}

		[Fact]
		public void ANewRowGetsTheNextVolgnrAndBedragAndTegenrekeningAreRequired()
		{
			using (Form1 f = DrieBetalingen())
			{
				Giro.Menu(f, 1, 1).PerformClick();
				// As the grid adds a row: a day's new Volgnr counts as earlier than the day's others.
				f.dgCMbet.AddNew();
				DataRowView v = (DataRowView)f.dgCMbet.Current;
				v["Rekening"] = 1234567;
				v["Datum"] = new DateTime(2024, 1, 3);
				v["Bedrag"] = 5m;
				f.dgCMbet.EndCurrentEdit();
				Giro.Idle();

				// The second new row goes straight through the DataView, so EndEdit raises the
				// required-field exceptions here rather than inside the grid.
				v = (DataRowView)((DataView)f.dgCMbet.List).AddNew();
				v["Rekening"] = 1234567;
				v["Datum"] = new DateTime(2024, 1, 4);
				v["Bedrag"] = DBNull.Value;
				Assert.Equal("Bedrag moet ingevuld zijn.\n", Assert.ThrowsAny<Exception>(() => v.EndEdit()).Message);
				v["Bedrag"] = 5m;
				v["Tegenrekening"] = DBNull.Value;
				Assert.Equal("Tegenrekening moet ingevuld zijn.\n", Assert.ThrowsAny<Exception>(() => v.EndEdit()).Message);
				// Cancelling drops the row, so four rows are saved, not five.
				v.CancelEdit();
			}
			DataTable t = Giro.Query("SELECT Volgnr, Saldo FROM Betalingen WHERE Datum = '2024-01-03 00:00:00' ORDER BY Volgnr");
			Assert.Equal(2, t.Rows.Count);
			Assert.Equal((byte)2, t.Rows[1]["Volgnr"]);
			// The new row gets Volgnr 2 and counts as earlier: 90 − 5 = 85, and then the old
			// Volgnr 1 gets 85 − 20 = 65.
			Assert.Equal(85m, t.Rows[1]["Saldo"]);
			Assert.Equal(65m, t.Rows[0]["Saldo"]);
			Assert.Equal(4, Giro.Query("SELECT * FROM Betalingen").Rows.Count);
		}

		[Fact]
		public void OutsideEditModeOnlyRubriekOfAnExistingRowIsEditable()
		{
			using (Form1 f = DrieBetalingen())
			{
				// Column 8 is the category column; outside edit mode the grid turns ReadOnly off
				// only there.
				f.dataGrid1.CurrentCell = new DataGridCell(0, 8);
				Assert.False(f.dataGrid1.ReadOnly);
				f.dataGrid1.CurrentCell = new DataGridCell(0, 3);
				Assert.True(f.dataGrid1.ReadOnly);
				Giro.Menu(f, 1, 1).PerformClick();
				f.dataGrid1.CurrentCell = new DataGridCell(0, 2);
				Assert.False(f.dataGrid1.ReadOnly);
			}
		}

		[Fact]
		public void RijVerwijderenDeletesTheClickedRowAndRecomputesTheBalances()
		{
			using (Form1 f = DrieBetalingen())
			{
				Giro.Menu(f, 1, 1).PerformClick();
				// Sets the private row index that the delete menu acts on; row 1 is 2024-01-02, so
				// 2024-01-03 becomes 100 − 20 = 80.
				Giro.Set(f, "selectedrij", 1);
				Giro.Get<MenuItem>(f, "miDelRij").PerformClick();
				Giro.Idle();
				Assert.Equal(80m, Saldo("2024-01-03"));

				// With the grid on its new-entry row, as Enter on the last row leaves it, the
				// delete leaves no empty row, in edit mode or after it.
				f.dataGrid1.CurrentRowIndex = 2;
				Giro.Set(f, "selectedrij", 0);
				Giro.Get<MenuItem>(f, "miDelRij").PerformClick();
				Giro.Menu(f, 1, 1).PerformClick();
				Giro.Idle();
				Assert.Equal(1, f.dgCMbet.Count);
			}
			Assert.Equal(1, Giro.Query("SELECT * FROM Betalingen").Rows.Count);
		}

		[Fact]
		public void BeheerRubriekenAddsAndRenamesAndSaves()
		{
			using (Form1 f = DrieBetalingen())
			{
				Giro.Menu(f, 1, 0).PerformClick();
				Assert.Same(f.dataSet11.Rubriek, f.dataGrid1.DataSource);
				DataView rubrieken = (DataView)f.dgCMrub.List;
				DataRowView v = rubrieken.AddNew();
				v["rubriek"] = "Vakantie";
				v.EndEdit();
				// Find works because the view is sorted on rubriek; the rename changes the key of
				// an existing row.
				rubrieken[rubrieken.Find("Oud")]["rubriek"] = "Nieuw";
				// Switching back to the payments saves the category edits, as the queries after
				// the form closes show.
				Giro.Menu(f, 1, 0).PerformClick();
				Assert.Same(f.dataSet11.Betalingen, f.dataGrid1.DataSource);
			}
			Assert.Equal(1, Giro.Query("SELECT * FROM Rubriek WHERE rubriek = 'Vakantie'").Rows.Count);
			Assert.Equal(1, Giro.Query("SELECT * FROM Rubriek WHERE rubriek = 'Nieuw'").Rows.Count);
			Assert.Equal(0, Giro.Query("SELECT * FROM Rubriek WHERE rubriek = 'Oud'").Rows.Count);
		}

		/// <summary>
		/// Clicks the row header of a category, as the grid does it, and posts Delete to the grid
		/// as the X server delivers a key: to the message loop.
		/// </summary>
		static void Delete(Form1 f, string rubriek)
		{
			// Finds the category's row index in the view and takes the bounds of that row's first
			// cell.
			Rectangle cel = f.dataGrid1.GetCellBounds(((DataView)f.dgCMrub.List).Find(rubriek), 0);
			// Five pixels left of the first cell falls in the row header, so the press selects the
			// whole row.
			Giro.Call(f.dataGrid1, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, cel.X - 5, cel.Y + 2, 0));
			f.dataGrid1.Focus();
			Type msg = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");
			typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI")
				.GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static, null, new Type[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
				.Invoke(null, new object[] { f.dataGrid1.Handle, Enum.ToObject(msg, 0x100), (IntPtr)(int)Keys.Delete, IntPtr.Zero });
		}

		[Fact]
		public void ARubriekStillInUseCannotBeDeleted()
		{
			Form1 f = DrieBetalingen();
			int stap = 0;
			// Application.Run blocks the test, so a timer drives the steps from inside the form's
			// message loop, 200 ms apart.
			Timer stappen = new Timer();
			stappen.Interval = 200;
			stappen.Tick += delegate
			{
				// A step waits while a message box is shown.
				if (!f.Enabled)
					return;
				switch (stap++)
				{
					// Loon is still used by a payment, so this delete shows the message and keeps
					// the row.
					case 0:
						Giro.Menu(f, 1, 0).PerformClick();
						Delete(f, "Loon");
						break;
					case 1:
						// Oud is unused, so this delete goes through.
						Delete(f, "Oud");
						break;
					default:
						stappen.Stop();
						// Switching back saves, so the delete of Oud reaches the database.
						Giro.Menu(f, 1, 0).PerformClick();
						f.Close();
						break;
				}
			};
			var meldingen = Giro.Answering(DialogResult.OK, () =>
			{
				stappen.Start();
				Application.Run(f);
			});
			stappen.Dispose();
			// There is exactly one message, because only the delete of Loon was refused.
			Assert.Equal(new string[] { "Deze rubriek wordt nog gebruikt, en kan daarom niet verwijderd worden." }, meldingen.ToArray());
			Assert.Equal(1, Giro.Query("SELECT * FROM Rubriek WHERE rubriek = 'Loon'").Rows.Count);
			Assert.Equal(0, Giro.Query("SELECT * FROM Rubriek WHERE rubriek = 'Oud'").Rows.Count);
		}

		[Fact]
		public void AllesVerwijderenEmptiesTheDatabaseAfterConfirmation()
		{
			using (Form1 f = DrieBetalingen())
			{
				var gevraagd = Giro.Answering(DialogResult.OK, () => Giro.Menu(f, 1, 2).PerformClick());
				Assert.Equal("Weet u zeker dat u alle rijen en alle rubrieken wilt verwijderen?", gevraagd[0]);
				Assert.Equal(0, f.dgCMbet.Count);
			}
			Assert.Equal(0, Giro.Query("SELECT * FROM Betalingen").Rows.Count);
			// After clearing, a single category row with an empty name remains.
			Assert.Equal("", Giro.Query("SELECT rubriek FROM Rubriek").Rows[0][0]);
			Assert.Equal(1, Giro.Query("SELECT rubriek FROM Rubriek").Rows.Count);
		}
	}
}
