/*
 * Holds giro's two tables in memory: payments with eleven typed columns, keyed by date, account
 * and sequence number, and a one-column list of category names. The row type is wired in by the
 * table's overrides, so NewRow and Rows.Find hand back BetalingenRow objects that the typed
 * accessors can cast to. Both tables are created and added in the constructor, so the properties
 * never return null.
 */
namespace giro
{
	using System;
	using System.Data;

	/// <summary>
	/// Typed data set of giro's database: the payments (Betalingen) and the categories (Rubriek).
	/// </summary>
	public class DataSet1 : DataSet
	{
		private BetalingenDataTable tableBetalingen;
		private RubriekDataTable tableRubriek;

		public DataSet1()
		{
			// Adding the tables to Tables makes this DataSet their owner; a DataTable can belong
			// to only one DataSet.
			tableBetalingen = new BetalingenDataTable();
			tableRubriek = new RubriekDataTable();
			Tables.Add(tableBetalingen);
			Tables.Add(tableRubriek);
		}

		public BetalingenDataTable Betalingen
		{
			get { return tableBetalingen; }
		}

		public RubriekDataTable Rubriek
		{
			get { return tableRubriek; }
		}

		public class BetalingenDataTable : DataTable
		{
			public BetalingenDataTable() : base("Betalingen")
			{
				Columns.Add("AfBij", typeof(bool));
				Columns.Add("Bedrag", typeof(decimal));
				Columns.Add("Code", typeof(string));
				Columns.Add("Datum", typeof(DateTime));
				Columns.Add("Mededelingen", typeof(string));
				Columns.Add("Naam", typeof(string));
				Columns.Add("Rekening", typeof(int));
				Columns.Add("Rubriek", typeof(string));
				Columns.Add("Saldo", typeof(decimal));
				Columns.Add("Tegenrekening", typeof(int));
				// Volgnr is a byte, so sequence numbers range from 0 to 255.
				Columns.Add("Volgnr", typeof(byte));
				// Setting the key makes these three columns non-null and unique together; a second
				// row with the same date, account and Volgnr throws a ConstraintException.
				PrimaryKey = new DataColumn[] { Columns["Datum"], Columns["Rekening"], VolgnrColumn };
			}

			public DataColumn AfBijColumn		{ get { return Columns["AfBij"]; } }
			public DataColumn BedragColumn		{ get { return Columns["Bedrag"]; } }
			public DataColumn SaldoColumn		{ get { return Columns["Saldo"]; } }
			public DataColumn TegenrekeningColumn	{ get { return Columns["Tegenrekening"]; } }
			public DataColumn VolgnrColumn		{ get { return Columns["Volgnr"]; } }

			public BetalingenRow NewBetalingenRow()
			{
				return (BetalingenRow)NewRow();
			}

			public void AddBetalingenRow(BetalingenRow row)
			{
				Rows.Add(row);
			}

			public BetalingenRow FindByDatumRekeningVolgnr(DateTime Datum, int Rekening, byte Volgnr)
			{
				// The values go in key order, Datum, Rekening, Volgnr; with no match the result is
				// null.
				return (BetalingenRow)Rows.Find(new object[] { Datum, Rekening, Volgnr });
			}

			protected override Type GetRowType()
			{
				return typeof(BetalingenRow);
			}

			/// <summary>
			/// Every new row is made here, which is what lets NewBetalingenRow cast the result of
			/// NewRow.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new BetalingenRow(builder);
			}
		}

		public class BetalingenRow : DataRow
		{
			internal BetalingenRow(DataRowBuilder rb) : base(rb)
			{
			}

			/// <summary>
			/// Each getter casts the stored value directly, so reading a null column throws
			/// InvalidCastException; IsBedragNull, IsSaldoNull and IsTegenrekeningNull let three of
			/// them be tested first.
			/// </summary>
			public bool AfBij				{ get { return (bool)this["AfBij"]; }			set { this["AfBij"] = value; } }
			public decimal Bedrag			{ get { return (decimal)this["Bedrag"]; }		set { this["Bedrag"] = value; } }
			public string Code				{ get { return (string)this["Code"]; }			set { this["Code"] = value; } }
			public DateTime Datum			{ get { return (DateTime)this["Datum"]; }		set { this["Datum"] = value; } }
			public string Mededelingen		{ get { return (string)this["Mededelingen"]; }	set { this["Mededelingen"] = value; } }
			public string Naam				{ get { return (string)this["Naam"]; }			set { this["Naam"] = value; } }
			public int Rekening				{ get { return (int)this["Rekening"]; }			set { this["Rekening"] = value; } }
			public string Rubriek			{ get { return (string)this["Rubriek"]; }		set { this["Rubriek"] = value; } }
			public decimal Saldo			{ get { return (decimal)this["Saldo"]; }		set { this["Saldo"] = value; } }
			public int Tegenrekening		{ get { return (int)this["Tegenrekening"]; }	set { this["Tegenrekening"] = value; } }
			public byte Volgnr				{ get { return (byte)this["Volgnr"]; }			set { this["Volgnr"] = value; } }

			public bool IsBedragNull()
			{
				return IsNull("Bedrag");
			}

			public bool IsSaldoNull()
			{
				return IsNull("Saldo");
			}

			public bool IsTegenrekeningNull()
			{
				return IsNull("Tegenrekening");
			}
		}

		public class RubriekDataTable : DataTable
		{
			public RubriekDataTable() : base("Rubriek")
			{
				// Columns.Add returns the new column, so it is created and made the key in one
				// step; names must then be unique and non-null.
				PrimaryKey = new DataColumn[] { Columns.Add("rubriek", typeof(string)) };
			}

			public DataRow FindByrubriek(string rubriek)
			{
				return Rows.Find(rubriek);
			}

			public void AddRubriekRow(string rubriek)
			{
				// Adding a name that already exists fails on the key's unique constraint.
				Rows.Add(rubriek);
			}
		}
	}
}
