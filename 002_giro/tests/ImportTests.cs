/*
 * Drives Form1's import paths and checks what reaches the database. Each test makes a fresh
 * giro.mdb, starts the form, hands it temporary text files through Import and lets the idle
 * handler save. It then reads Betalingen and Rubriek back with SQL. The online test works in the
 * current user's registry and removes the keys it makes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace giro.Tests
{
	public class ImportTests
	{
		/// <summary>
		/// Header line of the quoted layout; the headerless test leaves it out to reach the other
		/// layouts.
		/// </summary>
		const string Kop = "\"Datum\",\"Naam / Omschrijving\",\"Rekening\",\"Tegenrekening\",\"Code\",\"Af Bij\",\"Bedrag (EUR)\",\"MutatieSoort\",\"Mededelingen\"";

		/// <summary>Imports a file as Bestand > Importeer CSV does, then saves at idle.</summary>
		static List<string> Importeer(Form1 f, params string[] regels)
		{
			string pad = Giro.TextFile(regels);
			// Every message raised by the import or by the save at idle is answered OK and
			// collected, so an empty result means none appeared.
			return Giro.Answering(DialogResult.OK, () =>
			{
				f.Import(pad);
				f.Import(null);
				Giro.Idle();
			});
		}

		[Fact]
		public void ImportCsvSavesTheRowsNumberedPerDay()
		{
			Giro.NewDb();
			using (Form1 f = Giro.Start())
			{
				// Both lines fall on 5 January 2024, written once as 20240105 and once as
				// 05-01-2024, so they get Volgnr 1 and 2 for that day.
				Assert.Empty(Importeer(f, Kop,
					"\"20240105\",\"Albert Heijn\",\"1234567\",\"\",\"BA\",\"Af\",\"12,50\",\"Betaalautomaat\",\"Pinbetaling\"",
					"\"05-01-2024\",\"Werkgever\",\"1234567\",\"7654321\",\"OV\",\"Bij\",\"100,00\",\"Overschrijving\",\"Salaris\""));
				Assert.Equal(2, f.dgCMbet.Count);

				// A line that fails is reported once while giro runs as Main starts it, with the
				// idle handler that imports going on behind the message.
				EventHandler idle = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), typeof(Form1).GetMethod("Application_Idle", BindingFlags.NonPublic | BindingFlags.Static));
				// Closes the form at the first 500 ms tick that finds it enabled, which ends
				// Application.Run below.
				Timer sluit = new Timer();
				sluit.Interval = 500;
				sluit.Tick += delegate { if (f.Enabled) { sluit.Stop(); f.Close(); } };
				f.Import(Giro.TextFile(Kop, "\"06-01-2024\",\"Fout\",\"1234567\",\"\",\"BA\",\"Af\",\"twaalf\",\"Betaalautomaat\",\"\""));
				Application.Idle += idle;
				try
				{
					// Idle fires many times during Application.Run, yet exactly one dialog text
					// must come back.
					Assert.Single(Giro.Answering(DialogResult.OK, () => { sluit.Start(); Application.Run(f); }));
				}
				finally
				{
					Application.Idle -= idle;
					sluit.Dispose();
				}
			}
			// The failed line adds no row. The 12,50 line is read as 12.5 with AfBij false for Af,
			// and its empty Tegenrekening is stored as 0.
			DataTable t = Giro.Query("SELECT Naam, Volgnr, Bedrag, AfBij, Tegenrekening, Mededelingen FROM Betalingen ORDER BY Volgnr");
			Assert.Equal(2, t.Rows.Count);
			Assert.Equal("Albert Heijn", t.Rows[0]["Naam"]);
			Assert.Equal((byte)1, t.Rows[0]["Volgnr"]);
			Assert.Equal(12.5m, t.Rows[0]["Bedrag"]);
			Assert.Equal(false, t.Rows[0]["AfBij"]);
			Assert.Equal(0, t.Rows[0]["Tegenrekening"]);
			Assert.Equal((byte)2, t.Rows[1]["Volgnr"]);
			Assert.Equal(7654321, t.Rows[1]["Tegenrekening"]);
			Assert.Equal("Salaris", t.Rows[1]["Mededelingen"]);
		}

		[Fact]
		public void HeaderlessLayoutsAcceptOnlyRecordsWithTheirMarkersAndConvertNlg()
		{
			Giro.NewDb();
			using (Form1 f = Giro.Start())
			{
				// Three records are accepted: EUR with marker A, NLG with marker A, and one with B
				// after the amount and P before its accounts. The USD record and the four-field
				// one are dropped without a message.
				Assert.Empty(Importeer(f,
					"1234567,20240105,BA,x,7654321,Albert Heijn,Boodschappen,12.50,EUR,A,x,Pin,Utrecht",
					"1234567,20240106,GM,x,,Geldautomaat,Contant,22.04,NLG,A,x,Opname",
					"P1234567,20240107,OV,x,P7654321,Werkgever,Salaris,100.00,B,x,Loon jan,EUR",
					"1234567,20240108,BA,x,7654321,Dollar,Reis,5.00,USD,A,x,Iets",
					"1234567,20240109,BA,x"));
				Assert.NotNull(f.dataSet11.Rubriek.FindByrubriek("Boodschappen"));
			}
			DataTable t = Giro.Query("SELECT Naam, Bedrag, AfBij, Rubriek, Mededelingen, Tegenrekening FROM Betalingen ORDER BY Datum");
			Assert.Equal(3, t.Rows.Count);
			// The fields after the marker are joined with spaces, Pin and Utrecht giving this
			// padded text.
			Assert.Equal("Pin Utrecht   ", t.Rows[0]["Mededelingen"]);
			Assert.Equal(false, t.Rows[0]["AfBij"]);
			// An NLG amount is divided by 2.20371 and rounded to four places, so 22.04 becomes
			// about 10.0013.
			Assert.Equal(Math.Round(22.04m / 2.20371m, 4), t.Rows[1]["Bedrag"]);
			Assert.Equal("Werkgever", t.Rows[2]["Naam"]);
			Assert.Equal(true, t.Rows[2]["AfBij"]);
			Assert.Equal(7654321, t.Rows[2]["Tegenrekening"]);
			Assert.Equal("Loon jan", t.Rows[2]["Mededelingen"]);
			Assert.Equal(3, Giro.Query("SELECT * FROM Rubriek WHERE rubriek IN ('Boodschappen', 'Contant', 'Salaris')").Rows.Count);
		}

		[Fact]
		public void RowsNotNewerThanTheStoredAccountDateAreSkippedAndTheBalanceGoesOn()
		{
			// The stored row ends 5 January 2024 with Saldo 87.5 on this account.
			Giro.NewDb(Giro.Row(1234567, "2024-01-05", 1, "Oud", "12.5", false, "87.5"));
			using (Form1 f = Giro.Start())
			{
				Assert.Empty(Importeer(f, Kop,
					"\"20240106\",\"Nieuw\",\"1234567\",\"\",\"BA\",\"Af\",\"10,00\",\"\",\"\"",
					"\"20240105\",\"Zelfde dag\",\"1234567\",\"\",\"BA\",\"Af\",\"1,00\",\"\",\"\"",
					"\"20240104\",\"Ouder\",\"1234567\",\"\",\"BA\",\"Af\",\"1,00\",\"\",\"\""));
			}
			DataTable t = Giro.Query("SELECT Naam, Saldo FROM Betalingen ORDER BY Datum");
			// Only the 6 January line is newer; same-day and older lines are dropped, and the
			// balance goes on from the stored one: 87.5 - 10.00 = 77.5.
			Assert.Equal(2, t.Rows.Count);
			Assert.Equal("Nieuw", t.Rows[1]["Naam"]);
			Assert.Equal(77.5m, t.Rows[1]["Saldo"]);
		}

		[Fact]
		public void ConvertReknrDropsABankPrefixAndLeadingZeros()
		{
			// The 18-character number loses its leading part and the zeros after it. Plain leading
			// zeros go too, while a 12-digit number, a P number and an empty string stay.
			Assert.Equal("1234567", Form1.ConvertReknr("AB12CDEF0001234567"));
			Assert.Equal("1234", Form1.ConvertReknr("0001234"));
			Assert.Equal("123456789012", Form1.ConvertReknr("123456789012"));
			Assert.Equal("P123", Form1.ConvertReknr("P123"));
			Assert.Equal("", Form1.ConvertReknr(""));
		}

		[Fact]
		public void ImportOnlineKeepsTheLoginOnlyWithOpslaan()
		{
			Registry.CurrentUser.DeleteSubKeyTree("software\\girotelling", false);
			Giro.NewDb();
			using (Form1 f = Giro.Start())
			{
				// Fills the online-import dialog and clicks download; any other dialog, such as a
				// message, is answered OK.
				Func<bool, List<string>> login = opslaan => Giro.Answering(dlg =>
				{
					if (dlg is ImporteerOnline)
					{
						Giro.Find<TextBox>(dlg, "tbUser").Text = "jan";
						Giro.Find<TextBox>(dlg, "tbPw").Text = "geheim";
						Giro.Find<CheckBox>(dlg, "cbOpslaan").Checked = opslaan;
						Giro.Find<Button>(dlg, "btDownload").PerformClick();
						dlg.Close();
					}
					else
						dlg.DialogResult = DialogResult.OK;
				}, () => Giro.Menu(f, 0, 1).PerformClick());

				login(true);
				RegistryKey key = Registry.CurrentUser.OpenSubKey("software\\girotelling");
				Assert.Equal("jan", key.GetValue("user"));
				// The password is kept as bytes that ProtectedData unprotects for the current
				// user, not as its plain UTF-8 bytes.
				byte[] pw = (byte[])key.GetValue("pw");
				Assert.Equal("geheim", Encoding.UTF8.GetString(ProtectedData.Unprotect(pw, null, DataProtectionScope.CurrentUser)));
				Assert.NotEqual(Encoding.UTF8.GetBytes("geheim"), pw);

				string[] getoond = null;
				Giro.Answering(dlg =>
				{
					getoond = new string[] { Giro.Find<TextBox>(dlg, "tbUser").Text, Giro.Find<TextBox>(dlg, "tbPw").Text, Giro.Find<CheckBox>(dlg, "cbOpslaan").Checked.ToString() };
					dlg.Close();
				}, () => Giro.Menu(f, 0, 1).PerformClick());
				Assert.Equal(new string[] { "jan", "geheim", "True" }, getoond);

				// Without Opslaan both registry values are removed.
				login(false);
				key = Registry.CurrentUser.OpenSubKey("software\\girotelling");
				Assert.Null(key.GetValue("user"));
				Assert.Null(key.GetValue("pw"));

				// An empty download folder of the browser is set to C:\; a folder that cannot be
				// read, as C:\ under Mono, stops the run with a message.
				RegistryKey ie = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Internet Explorer");
				ie.SetValue("Download Directory", "");
				try
				{
					// The run's dialog texts are joined so the unreadable-folder message can be
					// found among them.
					Assert.Contains("De downloadmap C:\\ is niet te lezen", string.Join("|", login(false)));
					Assert.Equal("C:\\", Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Internet Explorer").GetValue("Download Directory"));
				}
				finally
				{
					Registry.CurrentUser.DeleteSubKeyTree("Software\\Microsoft\\Internet Explorer");
				}
			}
		}
	}
}
