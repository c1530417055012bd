/*
 * Lets the user pick up to three sort keys, each a column from a fixed list with a descending box,
 * and converts between those fields and a DataView Sort string. InitVelden parses a string into
 * the fields and remembers it, and MaakSortering builds a string from the fields. Closing without
 * OK calls InitVelden again with the remembered string, so a cancelled change leaves the fields as
 * they were last set.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace giro
{
	/// <summary>
	/// Chooses the grid's sort order: up to three columns, each ascending or descending.
	/// </summary>
	public class Sortering : System.Windows.Forms.Form
	{
		/// <summary>
		/// The empty first entry stands for "no column"; MaakSortering skips a box that shows it.
		/// </summary>
		private static readonly string[] Kolommen = { "", "Rekening", "Datum", "Volgnr", "Code", "Naam", "Bedrag", "AfBij", "Saldo", "Tegenrekening", "Rubriek", "Mededelingen" };
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cbKolom1;
		private System.Windows.Forms.ComboBox cbKolom2;
		private System.Windows.Forms.ComboBox cbKolom3;
		private System.Windows.Forms.CheckBox chAflopend1;
		private System.Windows.Forms.CheckBox chAflopend2;
		private System.Windows.Forms.CheckBox chAflopend3;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btAnnuleren;
		private ComboBox[] kolom;
		private CheckBox[] aflopend;
		private string vorigeSortering;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Until the dialog is first shown the order is newest first, and within a day a higher
		/// Volgnr earlier, as UpdateSaldo orders a day.
		/// </summary>
		public Sortering()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			kolom = new ComboBox[] { cbKolom1, cbKolom2, cbKolom3 };
			aflopend = new CheckBox[] { chAflopend1, chAflopend2, chAflopend3 };
			foreach (ComboBox cb in kolom)
			{
				cb.Items.AddRange(Kolommen);
			}
			InitVelden("Datum DESC, Volgnr");
		}

		/// <summary>
		/// Puts a DataView sort string such as "Datum DESC, Volgnr" into the fields. Annuleren
		/// puts it back.
		/// </summary>
		public void InitVelden(string sort)
		{
			// This is the only place the string is remembered, so Closing restores the string of
			// the most recent InitVelden call.
			vorigeSortering = sort;
			string[] delen = sort.Split(',');
			for (int i = 0; i < kolom.Length; i++)
			{
				// A key missing from the string clears its box; for example, "Datum DESC, Volgnr"
				// gives "Datum" descending, "Volgnr" ascending and an empty third key.
				string deel = (i < delen.Length) ? delen[i].Trim() : "";
				int spatie = deel.IndexOf(' ');
				kolom[i].SelectedItem = (spatie < 0) ? deel : deel.Substring(0, spatie);
				// Only a trailing " DESC", in any case, marks a key as descending; "Volgnr ASC"
				// and "Volgnr" are both ascending.
				aflopend[i].Checked = deel.ToUpper().EndsWith(" DESC");
			}
		}

		/// <summary>
		/// Builds the DataView sort string from the fields. A key without a column is left out.
		/// </summary>
		public string MaakSortering()
		{
			string sort = "";
			for (int i = 0; i < kolom.Length; i++)
			{
				// A blank box is skipped, so the keys after it move up: Datum, blank, then Naam
				// descending yields "Datum, Naam DESC".
				if (kolom[i].Text != "")
				{
					if (sort != "")
						sort += ", ";
					sort += kolom[i].Text + (aflopend[i].Checked ? " DESC" : "");
				}
			}
			return sort;
		}

		private void Sortering_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Annuleren, Escape and the close box all leave a result other than OK.
			if (DialogResult != DialogResult.OK)
			{
				InitVelden(vorigeSortering);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.cbKolom1 = new System.Windows.Forms.ComboBox();
			this.cbKolom2 = new System.Windows.Forms.ComboBox();
			this.cbKolom3 = new System.Windows.Forms.ComboBox();
			this.chAflopend1 = new System.Windows.Forms.CheckBox();
			this.chAflopend2 = new System.Windows.Forms.CheckBox();
			this.chAflopend3 = new System.Windows.Forms.CheckBox();
			this.btOK = new System.Windows.Forms.Button();
			this.btAnnuleren = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Sorteer op:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Dan op:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 16);
			this.label3.TabIndex = 6;
			this.label3.Text = "Dan op:";
			// 
			// cbKolom1
			// 
			this.cbKolom1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbKolom1.Location = new System.Drawing.Point(80, 13);
			this.cbKolom1.Name = "cbKolom1";
			this.cbKolom1.Size = new System.Drawing.Size(120, 21);
			this.cbKolom1.TabIndex = 1;
			// 
			// cbKolom2
			// 
			this.cbKolom2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbKolom2.Location = new System.Drawing.Point(80, 45);
			this.cbKolom2.Name = "cbKolom2";
			this.cbKolom2.Size = new System.Drawing.Size(120, 21);
			this.cbKolom2.TabIndex = 4;
			// 
			// cbKolom3
			// 
			this.cbKolom3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbKolom3.Location = new System.Drawing.Point(80, 77);
			this.cbKolom3.Name = "cbKolom3";
			this.cbKolom3.Size = new System.Drawing.Size(120, 21);
			this.cbKolom3.TabIndex = 7;
			// 
			// chAflopend1
			// 
			this.chAflopend1.Location = new System.Drawing.Point(208, 13);
			this.chAflopend1.Name = "chAflopend1";
			this.chAflopend1.Size = new System.Drawing.Size(80, 24);
			this.chAflopend1.TabIndex = 2;
			this.chAflopend1.Text = "Aflopend";
			// 
			// chAflopend2
			// 
			this.chAflopend2.Location = new System.Drawing.Point(208, 45);
			this.chAflopend2.Name = "chAflopend2";
			this.chAflopend2.Size = new System.Drawing.Size(80, 24);
			this.chAflopend2.TabIndex = 5;
			this.chAflopend2.Text = "Aflopend";
			// 
			// chAflopend3
			// 
			this.chAflopend3.Location = new System.Drawing.Point(208, 77);
			this.chAflopend3.Name = "chAflopend3";
			this.chAflopend3.Size = new System.Drawing.Size(80, 24);
			this.chAflopend3.TabIndex = 8;
			this.chAflopend3.Text = "Aflopend";
			// 
			// btOK
			// 
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Location = new System.Drawing.Point(64, 112);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(72, 24);
			this.btOK.TabIndex = 9;
			this.btOK.Text = "OK";
			// 
			// btAnnuleren
			// 
			this.btAnnuleren.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btAnnuleren.Location = new System.Drawing.Point(152, 112);
			this.btAnnuleren.Name = "btAnnuleren";
			this.btAnnuleren.Size = new System.Drawing.Size(72, 24);
			this.btAnnuleren.TabIndex = 10;
			this.btAnnuleren.Text = "Annuleren";
			// 
			// Sortering
			// 
			this.AcceptButton = this.btOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btAnnuleren;
			this.ClientSize = new System.Drawing.Size(296, 149);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btAnnuleren,
																		  this.btOK,
																		  this.chAflopend3,
																		  this.chAflopend2,
																		  this.chAflopend1,
																		  this.cbKolom3,
																		  this.cbKolom2,
																		  this.cbKolom1,
																		  this.label3,
																		  this.label2,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Sortering";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Sortering";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Sortering_Closing);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
