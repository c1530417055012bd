/*
 * Exercises Form1's menus, toolbar and dialogs on the four-row database of TweeRekeningen. A test
 * opens a dialog by its index path in the main menu inside Giro.Answering, fills the dialog's
 * controls by name in the answer delegate, then checks something afterwards. It looks at the grid
 * binding dgCMbet, its DataView, giro.cfg or the collected texts, where the first text is the
 * dialog's caption and later ones are messages. Grid positions follow the default sort, newest
 * date first.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace giro.Tests
{
	public class ViewTests
	{
		/// <summary>Payments of two accounts; the grid shows them newest first.</summary>
		static Form1 TweeRekeningen()
		{
			// Grid order is 4, 3, 2, 1 January: position 0 is the 2222222 row of 30, then the Huur
			// row, then the 12,50 row, then the 100 Bij row. The doubled quote stores one
			// apostrophe.
			Giro.NewDb(Giro.Row(1111111, "2024-01-01", 1, "Werkgever", "100", true, "100", "Loon", "Salaris januari"),
				Giro.Row(1111111, "2024-01-02", 1, "Albert Heijn", "12.5", false, "87.5", "Boodschappen", "Pinbetaling Utrecht"),
				Giro.Row(2222222, "2024-01-03", 1, "O''Brien", "20", false, "80", "", "Huur"),
				Giro.Row(2222222, "2024-01-04", 1, "Shell", "30", false, "50"),
				"INSERT INTO Rubriek VALUES ('Loon'), ('Boodschappen')");
			return Giro.Start();
		}

		static string Naam(Form1 f)
		{
			return (string)((DataRowView)f.dgCMbet.Current)["Naam"];
		}

		/// <summary>Counts the pages that the print document renders.</summary>
		static int[] TelPaginas(Form1 f)
		{
			int[] paginas = { 0 };
			// Later PrintDoc calls give the same document, so this handler counts the pages of
			// preview and print alike.
			PrintDocument doc = (PrintDocument)Giro.Call(f, "PrintDoc");
			doc.PrintPage += delegate { paginas[0]++; };
			return paginas;
		}

		/// <summary>Opens Afdrukvoorbeeld and closes it once it has rendered a page.</summary>
		static void Voorbeeld(Form1 f, int[] paginas)
		{
			Giro.Answering(dlg =>
			{
				Assert.IsType<PrintPreviewDialog>(dlg);
				// Pumps messages for at most 20 × 100 ms = 2 s until the preview has rendered a
				// page.
				for (int i = 0; i < 20 && paginas[0] == 0; i++)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(100);
				}
				dlg.Close();
			}, () => Giro.Menu(f, 0, 2).PerformClick());
		}

		[Fact]
		public void AfdrukvoorbeeldShowsAllPagesThatTheRowsNeed()
		{
			// 120 rows, one a day from 1 January 2023, need at least three pages.
			string[] sql = new string[120];
			for (int i = 0; i < sql.Length; i++)
				sql[i] = Giro.Row(1111111, new DateTime(2023, 1, 1).AddDays(i).ToString("yyyy-MM-dd"), 1, "Regel " + i, "1", true, i.ToString());
			Giro.NewDb(sql);
			using (Form1 f = Giro.Start())
			{
				int[] paginas = TelPaginas(f);
				Voorbeeld(f, paginas);
				Assert.True(paginas[0] >= 3, paginas[0] + " pagina's");
			}
		}

		[Fact]
		public void APrintedPageHoldsTheHeaderAndEveryRowShown()
		{
			using (Form1 f = TweeRekeningen())
			using (Bitmap blad = new Bitmap(1100, 850))
			using (Graphics g = Graphics.FromImage(blad))
			{
				// Account 1111111 shows two rows, so the page holds the header and two lines.
				f.cbRek.SelectedItem = "1111111";
				g.Clear(Color.White);
				Giro.Call(f, "PrintDoc");
				// PrintPage is called directly, drawing a 1100 × 850 page with margin bounds 50,
				// 50, 1000 × 750 into the bitmap.
				Giro.Call(f, "myDocument_PrintPage", null, new PrintPageEventArgs(g, new Rectangle(50, 50, 1000, 750), new Rectangle(0, 0, 1100, 850), new PageSettings()));
				int regels = 0;
				bool inRegel = false;
				// Counts bands of scan lines that hold a pixel darker than brightness 0.5; each
				// band's first line adds one, so header plus two rows gives 3.
				for (int y = 0; y < blad.Height; y++)
				{
					bool inkt = false;
					for (int x = 0; x < blad.Width && !inkt; x++)
						inkt = blad.GetPixel(x, y).GetBrightness() < 0.5;
					if (inkt && !inRegel)
						regels++;
					inRegel = inkt;
				}
				Assert.Equal(3, regels);
			}
		}

		[Fact]
		public void AfdrukkenPrintsOnThePrinter()
		{
			using (Form1 f = TweeRekeningen())
			{
				int[] paginas = TelPaginas(f);
				// A preview first: the print after it still goes to the printer.
				Voorbeeld(f, paginas);
				Assert.Equal(1, paginas[0]);
				PrintDocument doc = (PrintDocument)Giro.Call(f, "PrintDoc");
				bool naarPrinter = false;
				doc.BeginPrint += delegate { naarPrinter = !doc.PrintController.IsPreview; };
				// The print dialog is the only one and is answered OK. The count then reaches 2,
				// and BeginPrint saw a controller that is not a preview.
				var dialogen = Giro.Answering(DialogResult.OK, () => Giro.Menu(f, 0, 3).PerformClick());
				Assert.Single(dialogen);
				Assert.Equal(2, paginas[0]);
				Assert.True(naarPrinter);
			}
		}

		[Fact]
		public void ExitSavesPendingChangesAndWritesGiroCfg()
		{
			// Not in a using block, since the exit item closes the form itself.
			Form1 f = TweeRekeningen();
			// Clicked before the edit, as the combo-column test does before writing cells.
			Giro.Menu(f, 1, 1).PerformClick();
			f.dgCMbet.Position = 0;
			f.dataGrid1[0, 3] = "Esso";
			f.dgCMbet.EndCurrentEdit();
			Giro.Menu(f, 0, 5).PerformClick();
			Assert.True(f.IsDisposed || !f.Visible);
			Assert.Equal(1, Giro.Query("SELECT * FROM Betalingen WHERE Naam = 'Esso'").Rows.Count);
			DataSet cfg = new DataSet();
			cfg.ReadXml(Giro.Cfg);
			Assert.Equal(f.NaamStyle.Width.ToString(), cfg.Tables["cfg"].Rows[0]["Naam"]);
		}

		[Fact]
		public void KolombreedteRestoresStandardAndSavedSettings()
		{
			using (Form1 f = TweeRekeningen())
			{
				f.RekeningStyle.Width = 10;
				// The first Kolombreedte item puts the Rekening width back to 75.
				Giro.Menu(f, 2, 0, 0).PerformClick();
				Assert.Equal(75, f.RekeningStyle.Width);
				f.CodeStyle.Width = 123;
				// The second item keeps the current widths (Code 123), and the third brings them
				// back after Code was set to 60. The kept set is written to giro.cfg as a cfg1
				// element.
				Giro.Menu(f, 2, 0, 1).PerformClick();
				f.CodeStyle.Width = 60;
				Giro.Menu(f, 2, 0, 2).PerformClick();
				Assert.Equal(123, f.CodeStyle.Width);
			}
			Assert.Contains("<cfg1>", File.ReadAllText(Giro.Cfg));
		}

		[Fact]
		public void SelectieFiltersTheGridAndRefusesWrongInput()
		{
			using (Form1 f = TweeRekeningen())
			{
				bool openNaWeigering = false;
				// The second click comes from a timer, after the dialog's message loop has seen
				// the first one.
				Timer klik = new Timer();
				klik.Interval = 200;
				var meldingen = Giro.Answering(dlg =>
				{
					if (dlg is Selectie)
					{
						Giro.Find<TextBox>(dlg, "tbBedragVan").Text = "abc";
						Giro.Find<Button>(dlg, "btOK").PerformClick();
						// The tick records whether the dialog stayed open after the refusal, then
						// sends input that passes.
						klik.Tick += delegate
						{
							klik.Stop();
							openNaWeigering = dlg.Visible;
							// An amount of 0,00 adds no amount criterion, as the single name hit
							// below shows; the name matches regardless of case.
							Giro.Find<TextBox>(dlg, "tbBedragVan").Text = "0,00";
							Giro.Find<TextBox>(dlg, "tbNaam").Text = "heijn";
							Giro.Find<Button>(dlg, "btOK").PerformClick();
						};
						klik.Start();
					}
					else
						dlg.DialogResult = DialogResult.OK;
				}, () => Giro.Menu(f, 2, 1, 0).PerformClick());
				klik.Dispose();
				Assert.True(openNaWeigering);
				Assert.Equal(2, meldingen.Count);
				Assert.Equal("'Bedrag vanaf' moet juist worden ingevuld.", meldingen[1]);
				Assert.Equal(1, f.dgCMbet.Count);
				Assert.Equal("Albert Heijn", Naam(f));
				// This item drops the selection, bringing back all four rows.
				Giro.Menu(f, 2, 1, 3).PerformClick();
				Assert.Equal(4, f.dgCMbet.Count);

				// After a selection that shows no rows, the grid shows the next one's rows and takes a click.
				foreach (string naam in new string[] { "xyz", "Shell" })
					Giro.Answering(dlg =>
					{
						Giro.Find<TextBox>(dlg, "tbNaam").Text = naam;
						Giro.Find<Button>(dlg, "btOK").PerformClick();
					}, () => Giro.Menu(f, 2, 1, 0).PerformClick());
				Assert.Equal(1, f.dgCMbet.Count);
				Rectangle cel = f.dataGrid1.GetCellBounds(0, 9);
				// A click in column 9 of the only row must make that cell current.
				Giro.Call(f.dataGrid1, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, cel.X + 2, cel.Y + 2, 0));
				Assert.Equal(new DataGridCell(0, 9), f.dataGrid1.CurrentCell);
			}
		}

		[Fact]
		public void MaakFilterCombinesTheCriteriaThatAreSet()
		{
			using (Form1 f = TweeRekeningen())
			{
				Selectie s = new Selectie(f);
				Giro.Answering(dlg =>
				{
					Giro.Find<TextBox>(dlg, "tbCode").Text = "BA, GM";
					Giro.Find<TextBox>(dlg, "tbNaam").Text = "O'Brien";
					Giro.Find<TextBox>(dlg, "tbBedragVan").Text = "20,00";
					Giro.Find<ComboBox>(dlg, "cbAfBij").SelectedItem = "Af";
					Giro.Find<Button>(dlg, "btOK").PerformClick();
				}, () => s.ShowDialog(f));
				// The codes split at the comma become an OR group and the apostrophe is doubled.
				// The name gets * wildcards, a lone amount is an equality and Af becomes AfBij
				// 'false'; only the 3 January row fits.
				string filter = s.MaakFilter();
				Assert.Equal("(Code = 'BA' OR Code = 'GM') AND Naam LIKE '*O''Brien*' AND Bedrag = '20,00' AND AfBij = 'false'", filter);
				Assert.Single(f.dataSet11.Betalingen.Select(filter));

				Giro.Answering(dlg =>
				{
					Giro.Find<Button>(dlg, "btReset").PerformClick();
					Giro.Find<TextBox>(dlg, "tbDatumVan").Text = "2-1-2024";
					Giro.Find<TextBox>(dlg, "tbDatumTem").Text = "3-1-2024";
					Giro.Find<TextBox>(dlg, "tbBedragVan").Text = "10,00";
					Giro.Find<TextBox>(dlg, "tbBedragTem").Text = "25,00";
					Giro.Find<Button>(dlg, "btOK").PerformClick();
				}, () => s.ShowDialog(f));
				// After Reset, both bounds make ranges; the 2 and 3 January rows, 12.5 and 20,
				// fall in both.
				filter = s.MaakFilter();
				Assert.Equal("Datum >= '2-1-2024' AND Datum <= '3-1-2024' AND Bedrag >= '10,00' AND Bedrag <= '25,00'", filter);
				Assert.Equal(2, f.dataSet11.Betalingen.Select(filter).Length);

				// Under a culture that groups thousands otherwise, the amounts are still written
				// as the data set's locale reads them.
				System.Globalization.CultureInfo cultuur = System.Threading.Thread.CurrentThread.CurrentCulture;
				// fr-FR groups thousands with a separator other than the dot, yet 1000,00 becomes
				// '1.000,00'; amounts 20, 30 and 100 lie in the range.
				System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fr-FR");
				try
				{
					Giro.Answering(dlg =>
					{
						Giro.Find<Button>(dlg, "btReset").PerformClick();
						Giro.Find<TextBox>(dlg, "tbBedragVan").Text = "20,00";
						Giro.Find<TextBox>(dlg, "tbBedragTem").Text = "1000,00";
						Giro.Find<Button>(dlg, "btOK").PerformClick();
					}, () => s.ShowDialog(f));
					filter = s.MaakFilter();
				}
				finally
				{
					System.Threading.Thread.CurrentThread.CurrentCulture = cultuur;
				}
				Assert.Equal("Bedrag >= '20,00' AND Bedrag <= '1.000,00'", filter);
				Assert.Equal(3, f.dataSet11.Betalingen.Select(filter).Length);
			}
		}

		[Fact]
		public void SelectieOkRefusesDatesAndAmountsInTheWrongOrder()
		{
			using (Form1 f = TweeRekeningen())
			{
				Selectie s = new Selectie(f);
				var meldingen = Giro.Answering(dlg =>
				{
					if (dlg is Selectie)
					{
						// Four bad inputs follow in turn, each refused with its own message while
						// the dialog stays open. They are a t/m date without a from date, a from
						// amount above the t/m amount, an unreadable t/m amount and a non-numeric
						// Tegenrekening.
						Giro.Find<TextBox>(dlg, "tbDatumTem").Text = "3-1-2024";
						Giro.Find<Button>(dlg, "btOK").PerformClick();
						Application.DoEvents();
						Giro.Find<TextBox>(dlg, "tbBedragVan").Text = "30,00";
						Giro.Find<TextBox>(dlg, "tbBedragTem").Text = "20,00";
						Giro.Find<TextBox>(dlg, "tbDatumTem").Text = "";
						Giro.Find<Button>(dlg, "btOK").PerformClick();
						Application.DoEvents();
						Giro.Find<TextBox>(dlg, "tbBedragTem").Text = "x";
						Giro.Find<Button>(dlg, "btOK").PerformClick();
						Application.DoEvents();
						Giro.Find<TextBox>(dlg, "tbBedragTem").Text = "0,00";
						Giro.Find<TextBox>(dlg, "tbTegenrekening").Text = "abc";
						Giro.Find<Button>(dlg, "btOK").PerformClick();
						Application.DoEvents();
						// Cancelled at the end, the dialog leaves MaakFilter an empty filter.
						dlg.DialogResult = DialogResult.Cancel;
					}
					else
						dlg.DialogResult = DialogResult.OK;
				}, () => s.ShowDialog(f));
				Assert.Equal(new string[] { "Selectie",
					"'Datum vanaf' moet ingevuld worden, als 'datum t/m' is ingevuld.",
					"'Bedrag vanaf' moet kleiner of gelijk zijn aan 'bedrag t/m'.",
					"'Bedrag t/m' moet juist worden ingevuld.",
					"'Tegenrekening' moet juist worden ingevuld." }, meldingen.ToArray());
				Assert.Equal("", s.MaakFilter());
			}
		}

		[Fact]
		public void SorteringSetsTheGridsOrderAndAnnulerenKeepsIt()
		{
			using (Form1 f = TweeRekeningen())
			{
				DataView dv = (DataView)f.dgCMbet.List;
				// Default order: newest date first, then Volgnr.
				Assert.Equal("Datum DESC, Volgnr", dv.Sort);
				Giro.Answering(dlg =>
				{
					Giro.Find<ComboBox>(dlg, "cbKolom1").SelectedItem = "Bedrag";
					Giro.Find<CheckBox>(dlg, "chAflopend1").Checked = true;
					Giro.Find<ComboBox>(dlg, "cbKolom2").SelectedItem = "";
					// An empty second column ends the sort list.
					Giro.Find<Button>(dlg, "btOK").PerformClick();
				}, () => Giro.Menu(f, 2, 2).PerformClick());
				Assert.Equal("Bedrag DESC", dv.Sort);
				Assert.Equal("Werkgever", Naam(f));
				Giro.Answering(dlg =>
				{
					Giro.Find<ComboBox>(dlg, "cbKolom1").SelectedItem = "Naam";
					Giro.Find<Button>(dlg, "btAnnuleren").PerformClick();
				}, () => Giro.Menu(f, 2, 2).PerformClick());
				Assert.Equal("Bedrag DESC", dv.Sort);
			}
		}

		[Fact]
		public void SorteringInitVeldenAndMaakSorteringRoundTrip()
		{
			Sortering s = new Sortering();
			// Each string, the empty one included, must come back unchanged through the Sortering
			// fields.
			foreach (string sort in new string[] { "Datum DESC, Volgnr", "Rekening, Naam DESC, Bedrag", "" })
			{
				s.InitVelden(sort);
				Assert.Equal(sort, s.MaakSortering());
			}
		}

		[Fact]
		public void OptellenShowsTheTotalsOfTheRowsShown()
		{
			using (Form1 f = TweeRekeningen())
			{
				f.cbRek.SelectedItem = "1111111";
				string[] totalen = null;
				Giro.Answering(dlg =>
				{
					totalen = new string[] { Giro.Find<Label>(dlg, "lbAf").Text, Giro.Find<Label>(dlg, "lbBij").Text, Giro.Find<Label>(dlg, "lbTot").Text };
					dlg.Close();
				}, () => Giro.Menu(f, 2, 3).PerformClick());
				// For 1111111 the Af total is 12.5, Bij is 100 and the total is 100 - 12.5 = 87.5,
				// each in the current culture's currency format.
				Assert.Equal(new string[] { 12.5m.ToString("c"), 100m.ToString("c"), 87.5m.ToString("c") }, totalen);
			}
		}

		[Fact]
		public void KnoppenbalkSwitchesBetweenBigAndSmallIcons()
		{
			using (Form1 f = TweeRekeningen())
			{
				ToolBar tb = Giro.Get<ToolBar>(f, "toolBar1");
				// Icons start at 16 pixels; the Knoppenbalk item switches to 32, and the context
				// menu's second item goes back to 16.
				Assert.Equal(16, tb.ImageList.ImageSize.Width);
				Giro.Menu(f, 2, 4, 0).PerformClick();
				Assert.Equal(32, tb.ImageList.ImageSize.Width);
				Giro.Get<ContextMenu>(f, "cmIconSize").MenuItems[1].PerformClick();
				Assert.Equal(16, tb.ImageList.ImageSize.Width);
			}
		}

		[Fact]
		public void InfoShowsTheNameAndVersion()
		{
			using (Form1 f = TweeRekeningen())
			{
				string tekst = "";
				Giro.Answering(dlg =>
				{
					// Control texts are joined with | so the form's caption must match one whole
					// text.
					foreach (Control c in dlg.Controls)
						tekst += c.Text + "|";
					dlg.Close();
				}, () => Giro.Menu(f, 3).PerformClick());
				Assert.Contains("|" + f.Text + "|", tekst);
				Assert.Contains("Versie 1.0.0|", tekst);
			}
		}

		[Fact]
		public void TheAccountSelectorShowsOneAccountOrAll()
		{
			using (Form1 f = TweeRekeningen())
			{
				// Form1.ALLE comes first, then each account number once.
				Assert.Equal(new object[] { Form1.ALLE, "1111111", "2222222" }, new System.Collections.ArrayList(f.cbRek.Items).ToArray());
				f.cbRek.SelectedItem = "2222222";
				Assert.Equal(2, f.dgCMbet.Count);
				Assert.Equal("Shell", Naam(f));
				f.cbRek.SelectedItem = Form1.ALLE;
				Assert.Equal(4, f.dgCMbet.Count);

				// With one account chosen, every selection holds for that account alone.
				f.cbRek.SelectedItem = "2222222";
				string[] namen = { "Shell", "Werkgever" };
				// i is read inside the modal dialog while the loop still holds it. The first name
				// belongs to 2222222 and the second only to 1111111, yet the grid ends with just
				// the 2222222 row.
				for (int i = 0; i < namen.Length; i++)
					Giro.Answering(dlg =>
					{
						Giro.Find<TextBox>(dlg, "tbNaam").Text = namen[i];
						Giro.Find<Button>(dlg, "btOK").PerformClick();
					}, () => Giro.Menu(f, 2, 1, i).PerformClick());
				Assert.Equal(1, f.dgCMbet.Count);
				Assert.Equal("Shell", Naam(f));
			}
		}

		[Fact]
		public void EnterShowsTheRowInToonRegel()
		{
			using (Form1 f = TweeRekeningen())
			{
				// Position 2 is the 2 January row; Enter on the grid opens its details.
				f.dgCMbet.Position = 2;
				string[] getoond = null;
				Giro.Answering(dlg =>
				{
					getoond = new string[] { Giro.Find<Label>(dlg, "lbNaam").Text, Giro.Find<Label>(dlg, "lbDatum").Text, Giro.Find<Label>(dlg, "lbBedrag").Text, Giro.Find<Label>(dlg, "lbAfBij").Text, Giro.Find<Label>(dlg, "lbRubriek").Text, Giro.Find<Label>(dlg, "lbMededelingen1").Text.Trim() };
					dlg.Close();
				}, () => Giro.Call(f.dataGrid1, "OnKeyDown", new KeyEventArgs(Keys.Return)));
				// The date shows as dd-MM-yyyy and the amount in the current culture's currency
				// format.
				Assert.Equal(new string[] { "Albert Heijn", "02-01-2024", 12.5m.ToString("c"), "Af", "Boodschappen", "Pinbetaling Utrecht" }, getoond);
			}
		}

		[Fact]
		public void ZoekenFindsTextAndSaysWhenNothingIsFound()
		{
			using (Form1 f = TweeRekeningen())
			{
				// Fills Zoek, searches, then cancels it, and answers a not-found message OK; a
				// single text back means the search found something.
				Func<string, bool, System.Collections.Generic.List<string>> zoek = (tekst, heelWoord) => Giro.Answering(dlg =>
				{
					if (dlg is Zoek)
					{
						Giro.Find<TextBox>(dlg, "tbZoek").Text = tekst;
						Giro.Find<CheckBox>(dlg, "chHeelWoord").Checked = heelWoord;
						Giro.Find<Button>(dlg, "btZoek").PerformClick();
						dlg.DialogResult = DialogResult.Cancel;
					}
					else
						dlg.DialogResult = DialogResult.OK;
				}, () => Giro.Menu(f, 1, 3).PerformClick());

				Assert.Single(zoek("UTRECHT", false));
				// UTRECHT matches without case in Mededelingen (column 9) of row 2, and the
				// column's text box selects the found word as stored.
				Assert.Equal(new DataGridCell(2, 9), f.dataGrid1.CurrentCell);
				TextBox tb = f.MededelingenStyle.TextBox;
				Assert.Equal("Utrecht", tb.SelectedText);
				Assert.True(f.miFindNext.Enabled);

				// With whole words only, Utrech does not match Utrecht.
				Assert.Equal("\"Utrech\" niet gevonden...", zoek("Utrech", true)[1]);
				Assert.Single(zoek("Huur", true));
				Assert.Equal(1, f.dgCMbet.Position);
				// The hit lies in row 0, above the previous hit.
				Assert.Single(zoek("Shell", false));
				Assert.Equal(new DataGridCell(0, 3), f.dataGrid1.CurrentCell);

				zoek("", false);
				Assert.False(f.miFindNext.Enabled);
				Assert.False(f.tlFindNext.Enabled);
			}
		}

		[Fact]
		public void ZoekVolgendeGoesOnFromTheRowFoundWithMatchCase()
		{
			using (Form1 f = TweeRekeningen())
			{
				Giro.Answering(dlg =>
				{
					Giro.Find<TextBox>(dlg, "tbZoek").Text = "a";
					Giro.Find<CheckBox>(dlg, "chHoofdKlein").Checked = true;
					Giro.Find<Button>(dlg, "btZoek").PerformClick();
					dlg.DialogResult = DialogResult.Cancel;
				}, () => Giro.Menu(f, 1, 3).PerformClick());
				// With case matching, the capital A in column 3 of row 2 is passed over; the first
				// hit is Rubriek (column 8) of that row.
				Assert.Equal(new DataGridCell(2, 8), f.dataGrid1.CurrentCell);
				Giro.Menu(f, 1, 4).PerformClick();
				// Row 2's Mededelingen also holds an a, yet the next hit is in row 3, so the
				// search goes on from the row after the hit.
				Assert.Equal(new DataGridCell(3, 9), f.dataGrid1.CurrentCell);
				Assert.Equal("\"a\" niet gevonden...", Giro.Answering(DialogResult.OK, () => Giro.Menu(f, 1, 4).PerformClick())[0]);
				// With no further hit the message comes, and the position stays on row 3.
				Assert.Equal(3, f.dgCMbet.Position);
			}
		}

		[Fact]
		public void ToolbarButtonsRunTheirMenuItemsAndWideCellsShowATooltip()
		{
			using (Form1 f = TweeRekeningen())
			{
				ToolBar tb = Giro.Get<ToolBar>(f, "toolBar1");
				var dialogen = Giro.Answering(DialogResult.OK, () => Giro.Call(tb, "OnButtonClick", new ToolBarButtonClickEventArgs(Giro.Get<ToolBarButton>(f, "tlSom"))));
				Assert.Equal(new string[] { "Totaal" }, dialogen.ToArray());

				f.dataGrid1.Focus();
				Giro.Call(tb, "OnButtonClick", new ToolBarButtonClickEventArgs(Giro.Get<ToolBarButton>(f, "tlReadOnly")));
				// tlReadOnly sets the check on the same menu item that the edit tests click.
				Assert.True(Giro.Menu(f, 1, 1).Checked);

				string lang = "Een mededeling die veel breder is dan de kolom Mededelingen van het rooster";
				((DataRowView)f.dgCMbet.Current)["Mededelingen"] = lang;
				f.dgCMbet.EndCurrentEdit();
				Rectangle cel = f.dataGrid1.GetCellBounds(0, 9);
				// Hovering over a cell whose text is wider than its column puts the full text in
				// the tooltip.
				Giro.Call(f.dataGrid1, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, cel.X + 5, cel.Y + 5, 0));
				Assert.Equal(lang, Giro.Get<ToolTip>(f, "toolTip1").GetToolTip(f.dataGrid1));
			}
		}

		[Fact]
		public void TheComboColumnsShowAndWriteBackAfBijAndRubriek()
		{
			using (Form1 f = TweeRekeningen())
			{
				// Column 5 shows AfBij as Bij or Af: row 3 is the 100 Bij row, row 2 the 12,50 Af
				// row.
				Assert.Equal("Bij", f.dataGrid1[3, 5]);
				Assert.Equal("Af", f.dataGrid1[2, 5]);
				Giro.Menu(f, 1, 1).PerformClick();
				f.dataGrid1.Focus();
				f.dataGrid1.CurrentCell = new DataGridCell(3, 5);
				// Combo index 0 is Af; moving to another cell writes false into row 3.
				f.AfBijStyle.ComboBox.SelectedIndex = 0;
				f.dataGrid1.CurrentCell = new DataGridCell(3, 8);
				Assert.Equal(false, ((DataRowView)f.dgCMbet.List[3])["AfBij"]);
				Assert.Equal("Loon", f.dataGrid1[3, 8]);
				// The Rubriek choice is written to row 3 when the current cell moves to row 2.
				f.RubriekStyle.ComboBox.SelectedIndex = f.RubriekStyle.ComboBox.FindStringExact("Boodschappen");
				f.dataGrid1.CurrentCell = new DataGridCell(2, 8);
				Assert.Equal("Boodschappen", ((DataRowView)f.dgCMbet.List[3])["Rubriek"]);

				// A click on another cell first takes the focus off the combo, then commits.
				f.RubriekStyle.ComboBox.SelectedIndex = f.RubriekStyle.ComboBox.FindStringExact("Loon");
				// Focus leaves the combo first, as a click on another cell does; the move to row 1
				// then commits Loon to row 2.
				Giro.Call(f.RubriekStyle.ComboBox, "OnLeave", EventArgs.Empty);
				f.dataGrid1.CurrentCell = new DataGridCell(1, 8);
				Assert.Equal("Loon", ((DataRowView)f.dgCMbet.List[2])["Rubriek"]);
			}
		}
	}
}
