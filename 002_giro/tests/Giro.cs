using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

// giro keeps one data folder, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace giro.Tests
{
	/// <summary>
	/// Starts giro as Main does, answers its dialogs and reads back its database.
	/// </summary>
	static class Giro
	{
		/// <summary>The folder that Form1's constructor keeps giro.mdb and giro.cfg in.</summary>
		public static string DataDir
		{
			get
			{
				return Environment.OSVersion.Version.Major > 5
					? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "girotelling")
					: Environment.CurrentDirectory;
			}
		}

		public static string Db { get { return Path.Combine(DataDir, "giro.mdb"); } }
		public static string Cfg { get { return Path.Combine(DataDir, "giro.cfg"); } }

		/// <summary>
		/// A fresh empty database (giro's own resource) and an empty giro.cfg, with the given SQL
		/// run on the database; no install pair beside the program.
		/// </summary>
		public static void NewDb(params string[] sql)
		{
			Directory.CreateDirectory(DataDir);
			File.Delete(Path.Combine(Environment.CurrentDirectory, "giro.mdb"));
			using (Stream res = typeof(Form1).Assembly.GetManifestResourceStream("giro.giro LEEG.mdb"))
			using (FileStream fs = File.Create(Db))
			{
				res.CopyTo(fs);
			}
			File.WriteAllText(Cfg, "<giro />");
			foreach (string s in sql)
			{
				Query(s);
			}
		}

		/// <summary>A Betalingen row as SQL.</summary>
		public static string Row(int rekening, string datum, int volgnr, string naam, string bedrag, bool bij, string saldo, string rubriek = "", string mededelingen = "")
		{
			return string.Format("INSERT INTO Betalingen VALUES ({0}, '{1} 00:00:00', {2}, 'BA', '{3}', {4}, {5}, {6}, 7654321, '{7}', '{8}')",
				rekening, datum, volgnr, naam, bedrag, bij ? 1 : 0, saldo, rubriek, mededelingen);
		}

		/// <summary>Form1 on the database in its data folder, shown, as Main starts it.</summary>
		public static Form1 Start()
		{
			Form1 f = new Form1();
			typeof(Form1).GetField("F1", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, f);
			f.Show();
			Idle();
			return f;
		}

		/// <summary>What Application.Idle runs: save pending rows, rebuild the accounts, import.</summary>
		public static void Idle()
		{
			Application.DoEvents();
			typeof(Form1).GetMethod("Application_Idle", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { null, EventArgs.Empty });
		}

		/// <summary>
		/// Runs action while a timer hands each modal dialog that opens to answer, once each time
		/// it is shown, from the dialog's own message loop; answer closes it. Returns the texts of the dialogs (a message box's text).
		/// A dialog left open for 10 s is cancelled.
		/// </summary>
		public static List<string> Answering(Action<Form> answer, Action action)
		{
			List<string> texts = new List<string>();
			Dictionary<Form, int> open = new Dictionary<Form, int>();
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form f in new List<Form>(open.Keys))
				{
					if (!f.Visible)
						open.Remove(f);
					else if (++open[f] > 200)
						f.DialogResult = DialogResult.Cancel;
				}
				foreach (Form f in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
				{
					if (f.Modal && f.Visible && !open.ContainsKey(f))
					{
						open.Add(f, 0);
						FieldInfo msg = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						texts.Add(msg != null ? (string)msg.GetValue(f) : f.Text);
						Form dialog = f;
						dialog.BeginInvoke((MethodInvoker)delegate { answer(dialog); });
					}
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			return texts;
		}

		/// <summary>Answers every dialog with result.</summary>
		public static List<string> Answering(DialogResult result, Action action)
		{
			return Answering(f => f.DialogResult = result, action);
		}

		public static T Get<T>(object o, string field)
		{
			return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
		}

		public static void Set(object o, string field, object value)
		{
			o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(o, value);
		}

		public static object Call(object o, string method, params object[] args)
		{
			try
			{
				return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		/// <summary>A control of a form by its name.</summary>
		public static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		/// <summary>The menu item at the given indices of the main menu.</summary>
		public static MenuItem Menu(Form1 f, params int[] path)
		{
			Menu m = f.Menu;
			foreach (int i in path)
				m = m.MenuItems[i];
			return (MenuItem)m;
		}

		/// <summary>Runs SQL on giro.mdb; a SELECT gives its rows.</summary>
		public static DataTable Query(string sql)
		{
			using (SqliteConnection c = new SqliteConnection("Data Source=" + Db))
			using (SqliteDataAdapter da = new SqliteDataAdapter(sql, c))
			{
				DataTable t = new DataTable();
				da.Fill(t);
				return t;
			}
		}

		/// <summary>A file with these lines.</summary>
		public static string TextFile(params string[] lines)
		{
			string path = Path.GetTempFileName();
			System.IO.File.WriteAllLines(path, lines);
			return path;
		}
	}
}
