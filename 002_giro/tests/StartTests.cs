/*
 * Checks how Form1 starts. With a database and giro.cfg in the data folder, it shows the stored
 * layout and account. A giro.mdb found beside the program is moved into the data folder, and
 * without a database it asks before creating the empty one.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace giro.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartShowsTheDatabaseWithTheLayoutOfGiroCfg()
		{
			// Two rows are on 1234567 and one on 7654321. SelRek in the giro.cfg below picks
			// 1234567, so two rows show, the 5 January one first.
			Giro.NewDb(Giro.Row(1234567, "2024-01-05", 1, "Albert Heijn", "12.5", false, "87.5"),
				Giro.Row(1234567, "2024-01-04", 1, "Werkgever", "100", true, "100"),
				Giro.Row(7654321, "2024-01-06", 1, "Sportclub", "20", false, "-20"));
			File.WriteAllText(Giro.Cfg, "<giro><cfg><Rekening>75</Rekening><Datum>75</Datum><Code>40</Code><Naam>222</Naam><Bedrag>75</Bedrag><AfBij>40</AfBij><Saldo>75</Saldo><Tegenrekening>90</Tegenrekening><Rubriek>75</Rubriek><Mededelingen>202</Mededelingen><PosH>400</PosH><PosW>900</PosW><State>0</State><VrgW>0</VrgW><SelRek>1234567</SelRek><Icons>false</Icons></cfg></giro>");
			using (Form1 f = Giro.Start())
			{
				Assert.Equal(2, f.dgCMbet.Count);
				Assert.Equal("Albert Heijn", f.dataGrid1[0, 3]);
				Assert.Equal(222, f.NaamStyle.Width);
				Assert.Equal(900, f.Width);
				Assert.Equal(400, f.Height);
				// The row that SelRek hides leaves no blank row under the last payment shown.
				System.Drawing.Rectangle cel = f.dataGrid1.GetCellBounds(1, 3);
				// Just below the bottom cell shown, the hit test finds nothing.
				Assert.Equal(DataGrid.HitTestType.None, f.dataGrid1.HitTest(cel.X + 2, cel.Bottom + 2).Type);
			}

			// A database beside the program moves into the data folder, also without a giro.cfg
			// beside it; the data folder's giro.cfg stays.
			string naast = Path.Combine(Environment.CurrentDirectory, "giro.mdb");
			// Start moves the file back and still takes the Naam width 222 from the data folder's
			// giro.cfg.
			File.Move(Giro.Db, naast);
			File.Delete(Path.Combine(Environment.CurrentDirectory, "giro.cfg"));
			using (Form1 f = Giro.Start())
			{
				Assert.Equal(2, f.dgCMbet.Count);
				Assert.False(File.Exists(naast));
				Assert.Equal(222, f.NaamStyle.Width);
			}
		}

		[Fact]
		public void WithoutDatabaseStartCreatesTheEmptyOneOnJa()
		{
			Giro.NewDb();
			File.Delete(Giro.Db);
			Form1 f = null;
			// Yes answers the question about creating an empty file.
			var asked = Giro.Answering(DialogResult.Yes, () => f = Giro.Start());
			using (f)
			{
				Assert.Contains("Zal ik een leeg bestand aanmaken?", asked[0]);
				Assert.True(File.Exists(Giro.Db));
				Assert.Equal(0, f.dgCMbet.Count);
				Assert.Equal(0, Giro.Query("SELECT * FROM Betalingen").Rows.Count);
			}
		}
	}
}
