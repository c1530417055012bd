/*
 * Runs a modal dialog that collects transaction selection criteria and turns them into a filter
 * string for the main form's data set. Selectie_Load fills the controls from the private fields
 * and from Form1's account combo and Rubriek table. btOK_Click checks the input and copies it into
 * those fields, and MaakFilter builds the filter from the fields, not from the controls. Reset
 * clears the controls and commits the empty state through the OK handler, so the stored criteria
 * outlive each showing of the dialog.
 */
using System;
using System.Windows.Forms;

namespace giro {
	/// <summary>
	/// Summary description for Selectie.
	/// </summary>
	public class Selectie : System.Windows.Forms.Form {
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
	    private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ComboBox cbRekening;
		private System.Windows.Forms.TextBox tbDatumTem;
        private System.Windows.Forms.DateTimePicker dtDatumVan;
        private System.Windows.Forms.TextBox tbDatumVan;
		private System.Windows.Forms.DateTimePicker dtDatumTem;
		private System.Windows.Forms.TextBox tbCode;
		private System.Windows.Forms.TextBox tbNaam;
		private System.Windows.Forms.TextBox tbBedragVan;
		private System.Windows.Forms.TextBox tbBedragTem;
		private System.Windows.Forms.ComboBox cbAfBij;
		private System.Windows.Forms.TextBox tbTegenrekening;
		private System.Windows.Forms.ComboBox cbRubriek;
		private System.Windows.Forms.TextBox tbMededelingen;
	    private System.Windows.Forms.Button btReset;
		private System.Windows.Forms.Button btAnnuleren;
		private System.Windows.Forms.Button btOK;

	    /// <summary>
	    /// Stored criteria, written only by the success branch of btOK_Click and read by
	    /// Selectie_Load and MaakFilter; an empty string or zero amount means the criterion is not
	    /// used.
	    /// </summary>
	    private Form1 f1;
	    public string Rekening = "";
	    private string Codes = "";
	    private string DatumVan = "";
	    private string DatumTem = "";
	    private string Naam = "";
	    private decimal BedragVan = 0;
	    private decimal BedragTem = 0;
	    private string AfBij = "";
	    private string Tegenrekening = "";
	    private string Rubriek = "";
	    private string Mededelingen = "";
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The main form is kept because Load reads its cbRek items and dataSet11.Rubriek rows, OK
		/// writes back to cbRek, and MaakFilter uses dataSet11.Locale.
		/// </summary>
		public Selectie(Form1 f) {
			f1 = f;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			toolTip1.SetToolTip(cbRekening, "De geselecteerde rekening is dezelfde in alle 3 mogelijke selecties.\nHet is dus niet mogelijk om niet alle, maar wel meer rekeningen te selecteren.");
			toolTip1.SetToolTip(tbCode,"Het is mogelijk om meerdere codes in te geven, gescheiden door komma's");
			toolTip1.SetToolTip(tbDatumVan,"De datum kan met de hand worden ingegeven in het formaat dd-mm-jjjj, of dd-mm-jj.\nDe dag en de maand mag zelfs ook 1 positie zijn.\nIndien de 'datum t/m' wordt leeggelaten worden de regels die op de 'datum van' vallen geselecteerd.");
			toolTip1.SetToolTip(tbDatumTem,toolTip1.GetToolTip(tbDatumVan));
  			toolTip1.SetToolTip(tbNaam,"Slechts een deel van de te selecteren naam hoeft te worden ingegeven.");
			toolTip1.SetToolTip(tbMededelingen,"Slechts een deel van de te selecteren mededeling hoeft te worden ingegeven.");
			toolTip1.SetToolTip(tbBedragVan,"Indien alleen bedrag van wordt ingevuld, dan wordt alleen dat exacte bedrag geselecteerd.");
			toolTip1.SetToolTip(tbBedragTem,toolTip1.GetToolTip(tbBedragVan));
			toolTip1.SetToolTip(tbTegenrekening,"De tegenrekening moet numeriek zijn.");
		}

		/// <summary>
		/// Both handlers ignore their arguments, so null is fine; running OK commits the cleared
		/// controls into the fields, which empties the filter MaakFilter returns.
		/// </summary>
		public void Reset () {
			btReset_Click(null, null);
	        btOK_Click(null, null);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Selectie));
            this.tbCode = new System.Windows.Forms.TextBox();
            this.dtDatumVan = new System.Windows.Forms.DateTimePicker();
            this.dtDatumTem = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbRekening = new System.Windows.Forms.ComboBox();
            this.tbNaam = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tbBedragVan = new System.Windows.Forms.TextBox();
            this.tbTegenrekening = new System.Windows.Forms.TextBox();
            this.tbMededelingen = new System.Windows.Forms.TextBox();
            this.cbAfBij = new System.Windows.Forms.ComboBox();
            this.cbRubriek = new System.Windows.Forms.ComboBox();
            this.tbBedragTem = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.btAnnuleren = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.tbDatumVan = new System.Windows.Forms.TextBox();
            this.tbDatumTem = new System.Windows.Forms.TextBox();
            this.btReset = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // tbCode
            // 
            this.tbCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbCode.Location = new System.Drawing.Point(104, 56);
            this.tbCode.Name = "tbCode";
            this.tbCode.Size = new System.Drawing.Size(212, 20);
            this.tbCode.TabIndex = 7;
            this.tbCode.Text = "";
            // 
            // dtDatumVan
            // 
            this.dtDatumVan.Location = new System.Drawing.Point(168, 32);
            this.dtDatumVan.Name = "dtDatumVan";
            this.dtDatumVan.Size = new System.Drawing.Size(20, 20);
            this.dtDatumVan.TabIndex = 40;
            this.dtDatumVan.Enter += new System.EventHandler(this.dtDatumVan_Enter);
            this.dtDatumVan.ValueChanged += new System.EventHandler(this.dtDatumVan_ValueChanged);
            // 
            // dtDatumTem
            // 
            this.dtDatumTem.Location = new System.Drawing.Point(296, 32);
            this.dtDatumTem.Name = "dtDatumTem";
            this.dtDatumTem.Size = new System.Drawing.Size(20, 20);
            this.dtDatumTem.TabIndex = 41;
            this.dtDatumTem.Enter += new System.EventHandler(this.dtDatumTem_Enter);
            this.dtDatumTem.ValueChanged += new System.EventHandler(this.dtDatumTem_ValueChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(200, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "t/m";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 24);
            this.label2.TabIndex = 4;
            this.label2.Text = "Datum";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 24);
            this.label3.TabIndex = 5;
            this.label3.Text = "Rekening";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 24);
            this.label4.TabIndex = 6;
            this.label4.Text = "Code";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbRekening
            // 
            this.cbRekening.Location = new System.Drawing.Point(104, 8);
            this.cbRekening.Name = "cbRekening";
            this.cbRekening.Size = new System.Drawing.Size(84, 21);
            this.cbRekening.TabIndex = 1;
            // 
            // tbNaam
            // 
            this.tbNaam.Location = new System.Drawing.Point(104, 80);
            this.tbNaam.Name = "tbNaam";
            this.tbNaam.Size = new System.Drawing.Size(212, 20);
            this.tbNaam.TabIndex = 8;
            this.tbNaam.Text = "";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 80);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(96, 24);
            this.label5.TabIndex = 9;
            this.label5.Text = "Naam";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 104);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(96, 24);
            this.label6.TabIndex = 10;
            this.label6.Text = "Bedrag";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 128);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(96, 24);
            this.label7.TabIndex = 11;
            this.label7.Text = "AfBij";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 152);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(96, 24);
            this.label8.TabIndex = 12;
            this.label8.Text = "Tegenrekening";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(8, 176);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(96, 24);
            this.label9.TabIndex = 13;
            this.label9.Text = "Rubriek";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(8, 200);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(96, 24);
            this.label10.TabIndex = 14;
            this.label10.Text = "Mededelingen";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbBedragVan
            // 
            this.tbBedragVan.Location = new System.Drawing.Point(104, 104);
            this.tbBedragVan.Name = "tbBedragVan";
            this.tbBedragVan.Size = new System.Drawing.Size(84, 20);
            this.tbBedragVan.TabIndex = 9;
            this.tbBedragVan.Text = "";

            // 
            // tbTegenrekening
            // 
            this.tbTegenrekening.Location = new System.Drawing.Point(104, 152);
            this.tbTegenrekening.Name = "tbTegenrekening";
            this.tbTegenrekening.Size = new System.Drawing.Size(212, 20);
            this.tbTegenrekening.TabIndex = 12;
            this.tbTegenrekening.Text = "";
            // 
            // tbMededelingen
            // 
            this.tbMededelingen.Location = new System.Drawing.Point(104, 200);
            this.tbMededelingen.Name = "tbMededelingen";
            this.tbMededelingen.Size = new System.Drawing.Size(212, 20);
            this.tbMededelingen.TabIndex = 14;
            this.tbMededelingen.Text = "";
            // 
            // cbAfBij
            // 
            this.cbAfBij.Items.AddRange(new object[] {
                                                          "",
                                                          "Af",
                                                          "Bij"});
            this.cbAfBij.Location = new System.Drawing.Point(104, 128);
            this.cbAfBij.Name = "cbAfBij";
            this.cbAfBij.Size = new System.Drawing.Size(84, 21);
            this.cbAfBij.TabIndex = 11;
            // 
            // cbRubriek
            // 
            this.cbRubriek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRubriek.Location = new System.Drawing.Point(104, 176);
            this.cbRubriek.Name = "cbRubriek";
            this.cbRubriek.Size = new System.Drawing.Size(212, 21);
            this.cbRubriek.Sorted = true;
            this.cbRubriek.TabIndex = 13;
            // 
            // tbBedragTem
            // 
            this.tbBedragTem.Location = new System.Drawing.Point(232, 104);
            this.tbBedragTem.Name = "tbBedragTem";
            this.tbBedragTem.Size = new System.Drawing.Size(84, 20);
            this.tbBedragTem.TabIndex = 10;
            this.tbBedragTem.Text = "";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(200, 104);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(24, 16);
            this.label11.TabIndex = 21;
            this.label11.Text = "t/m";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btAnnuleren
            // 
            this.btAnnuleren.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btAnnuleren.Location = new System.Drawing.Point(120, 232);
            this.btAnnuleren.Name = "btAnnuleren";
            this.btAnnuleren.Size = new System.Drawing.Size(84, 24);
            this.btAnnuleren.TabIndex = 16;
            this.btAnnuleren.Tag = "Annuleren";
            this.btAnnuleren.Text = "Annuleren";
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(232, 232);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(84, 24);
            this.btOK.TabIndex = 17;
            this.btOK.Tag = "";
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // tbDatumVan
            // 
            this.tbDatumVan.Location = new System.Drawing.Point(104, 32);
            this.tbDatumVan.Name = "tbDatumVan";
            this.tbDatumVan.Size = new System.Drawing.Size(64, 20);
            this.tbDatumVan.TabIndex = 3;
            this.tbDatumVan.Text = "";
            this.tbDatumVan.Leave += new System.EventHandler(this.tbDatumVan_Leave);
            // 
            // tbDatumTem
            // 
            this.tbDatumTem.Location = new System.Drawing.Point(232, 32);
            this.tbDatumTem.Name = "tbDatumTem";
            this.tbDatumTem.Size = new System.Drawing.Size(64, 20);
            this.tbDatumTem.TabIndex = 5;
            this.tbDatumTem.Text = "";
            this.tbDatumTem.Leave += new System.EventHandler(this.tbDatumTem_Leave);
            // 
            // btReset
            // 
            this.btReset.Location = new System.Drawing.Point(8, 232);
            this.btReset.Name = "btReset";
            this.btReset.Size = new System.Drawing.Size(84, 24);
            this.btReset.TabIndex = 15;
            this.btReset.Tag = "";
            this.btReset.Text = "Reset";
            this.btReset.Click += new System.EventHandler(this.btReset_Click);
            // 
            // Selectie
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btAnnuleren;
            this.ClientSize = new System.Drawing.Size(336, 269);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.btReset,
                                                                          this.tbDatumTem,
                                                                          this.tbDatumVan,
                                                                          this.btOK,
                                                                          this.btAnnuleren,
                                                                          this.label11,
                                                                          this.tbBedragTem,
                                                                          this.cbRubriek,
                                                                          this.cbAfBij,
                                                                          this.tbMededelingen,
                                                                          this.tbTegenrekening,
                                                                          this.tbBedragVan,
                                                                          this.label10,
                                                                          this.label9,
                                                                          this.label8,
                                                                          this.label7,
                                                                          this.label6,
                                                                          this.label5,
                                                                          this.tbNaam,
                                                                          this.cbRekening,
                                                                          this.label4,
                                                                          this.label3,
                                                                          this.label2,
                                                                          this.label1,
                                                                          this.dtDatumTem,
                                                                          this.dtDatumVan,
                                                                          this.tbCode});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Selectie";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Selectie";
            this.Load += new System.EventHandler(this.Selectie_Load);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Validate the input fields.
		/// Close the form only if OK.
		/// </summary>
		private void btOK_Click(object sender, System.EventArgs e) {
			// btOK has no DialogResult of its own: under Mono a button's DialogResult closes the
			// form before its Click runs. Only the success branch sets it, so every early return
			// and every error message keeps the dialog open.
			if (tbDatumVan.Text == "" && tbDatumTem.Text != "") {
				// A date-to without a date-from is rejected and the dialog stays open.
				MessageBox.Show(
                    this, "'Datum vanaf' moet ingevuld worden, als 'datum t/m' is ingevuld.", 
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error
                );
				tbDatumTem.Focus();
			}
			else {
				// The parse result is thrown away and only checked here; an empty box throws too,
				// which is why Reset writes "0,00" rather than "".
				try { Convert.ToDecimal(tbBedragVan.Text); }
				catch { 
					MessageBox.Show(
                        this, "'Bedrag vanaf' moet juist worden ingevuld.", 
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error
                    );
					tbBedragVan.Focus();
					return;
				}
				try { Convert.ToDecimal(tbBedragTem.Text); }
				catch { 
					MessageBox.Show(
                        this, "'Bedrag t/m' moet juist worden ingevuld.", 
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error
                    );
					tbBedragTem.Focus();
					return;
				}
				// The counter-account is optional but must parse as an Int32, although it is
				// stored and filtered as text.
				if (tbTegenrekening.Text != "") {
					try { Convert.ToInt32(tbTegenrekening.Text); }
					catch {
						MessageBox.Show(
                            this, "'Tegenrekening' moet juist worden ingevuld.", 
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error
						);
						tbTegenrekening.Focus();
						return;
					}
				}
				// Compares the pickers, not the text; the Leave handlers keep each picker in step
				// with its text box.
				if (tbDatumVan.Text != "" && tbDatumTem.Text != "" && dtDatumVan.Value > dtDatumTem.Value) {
					MessageBox.Show(
                        this, "'Datum vanaf' moet kleiner of gelijk zijn aan 'datum t/m'.", 
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error
					);
					tbDatumVan.Focus();
				}
				else if (Convert.ToDecimal(tbBedragTem.Text) != 0 && Convert.ToDecimal(tbBedragVan.Text) > Convert.ToDecimal(tbBedragTem.Text)) {
					// A BedragTem of 0 means no upper bound, so 50 t/m 0 passes while 50 t/m 20
					// ends up here.
					MessageBox.Show(
                        this, "'Bedrag vanaf' moet kleiner of gelijk zijn aan 'bedrag t/m'.", 
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error
					);
					tbBedragVan.Focus();
				}
				else {
					Rekening = "";
					// The empty first item inserted by Selectie_Load stands for all accounts;
					// either way the main form's combo is set to match this choice.
					if (cbRekening.SelectedIndex != -1 && (string)cbRekening.SelectedItem != "") {
						Rekening = cbRekening.Text;
						f1.cbRek.SelectedItem = cbRekening.SelectedItem;
					}
					else {
						f1.cbRek.SelectedItem = Form1.ALLE;
					}
					DatumVan = tbDatumVan.Text;
					DatumTem = tbDatumTem.Text;
					Codes = tbCode.Text;
					Naam = tbNaam.Text;
					BedragVan = Convert.ToDecimal(tbBedragVan.Text);
					BedragTem = Convert.ToDecimal(tbBedragTem.Text);
					AfBij = "";
					// SelectedIndex is -1 when no list item is selected, and then AfBij stays "".
					if (cbAfBij.SelectedIndex != -1) AfBij = (string)cbAfBij.SelectedItem;
					Tegenrekening = tbTegenrekening.Text;
					Rubriek = "";
					if (cbRubriek.SelectedIndex != -1) Rubriek = (string)cbRubriek.SelectedItem;
					Mededelingen = tbMededelingen.Text;
					// Setting DialogResult closes the modal dialog; no other path in this handler
					// sets it.
					DialogResult = DialogResult.OK;
				}
			}
		}

		/// <summary>
		/// Doubles single quotes so the value can sit inside a '...' literal in the filter; null is
		/// returned unchanged.
		/// </summary>
		private static string Quote(string value) {
			return value == null ? value : value.Replace("'", "''");
		}

		public string MaakFilter() {
			// FirstItem stays true until a clause is written, so " AND " goes only between
			// clauses.
			bool FirstItem = true;
			string Filter = "";
            string[] codes;
            if (DatumVan != "") {
                if (!FirstItem) Filter += " AND ";
                FirstItem = false;
                if (DatumTem != "")
                    Filter += "Datum >= '" + Quote(DatumVan) + "' AND Datum <= '" + Quote(DatumTem) + "'";
                else 
                    Filter += "Datum = '" + Quote(DatumVan) + "'";
            }
			if (Codes != "") {
				// Splits on ';', space or ',' into at most 50 pieces, the last keeping any rest;
				// for "AC, BA" the empty piece between ',' and ' ' is skipped, giving (Code = 'AC'
				// OR Code = 'BA').
				codes = Codes.Split(new char[] {';',' ',','}, 50);
				if (!FirstItem) Filter += " AND ";
				FirstItem = false;
				Filter += "(";
				bool AddOR = true;
				foreach (string code in codes) { 
					if (code != "") {
						if (!AddOR) {
							Filter += " OR ";
						}
						Filter += "Code = '" + Quote(code) + "'";
						AddOR = false;
					}
				}
				Filter += ")";
			}
			if (Naam != "") {
				if (!FirstItem) Filter += " AND ";
				FirstItem = false;
				// The '*' on both sides makes this a substring match, as the tooltip on tbNaam
				// promises.
				Filter += "Naam LIKE '*" + Quote(Naam) + "*'";
			}
			// A zero amount counts as "not set". With only BedragVan set, the filter is an exact
			// match, for example Bedrag = '12,50'. With BedragTem set, it is an inclusive range.
			// Both are written with the data set's nl-NL locale, which reads them.
			if (BedragVan != 0 || BedragTem != 0) {
				if (!FirstItem) Filter += " AND ";
				FirstItem = false;
                if (BedragTem != 0)
                    Filter += "Bedrag >= '" + BedragVan.ToString("N2", f1.dataSet11.Locale) + "' AND Bedrag <= '" + BedragTem.ToString("N2", f1.dataSet11.Locale) + "'";
                else
                    Filter += "Bedrag = '" + BedragVan.ToString("N2", f1.dataSet11.Locale) + "'";
			}
			if (AfBij != "") {
				if (!FirstItem) Filter += " AND ";
				FirstItem = false;
				// The AfBij column is compared as a boolean: "Af" gives false, anything else gives
				// true.
				Filter += "AfBij = '" + (AfBij=="Af"?"false":"true") + "'";
			}
			if (Tegenrekening != "") {
				if (!FirstItem) Filter += " AND ";
				FirstItem = false;
				Filter += "Tegenrekening = '" + Quote(Tegenrekening) + "'";
			}
			if (Rubriek != "") {
				if (!FirstItem) Filter += " AND ";
				FirstItem = false;
				Filter += "Rubriek = '" + Quote(Rubriek) + "'";
			}
			if (Mededelingen != "") {
				if (!FirstItem) Filter += " AND ";
				FirstItem = false;
				Filter += "Mededelingen LIKE '*" + Quote(Mededelingen) + "*'";
			}
			// Returns "" when no criterion is set.
			return Filter;
		}

		/// <summary>
		/// Parses the typed text with the current culture and writes it back as a short date; text
		/// that does not parse is cleared, so a bad date drops the criterion without a message.
		/// </summary>
		private void tbDatumVan_Leave(object sender, System.EventArgs e) {
			try {
				dtDatumVan.Value = Convert.ToDateTime(tbDatumVan.Text);
				tbDatumVan.Text = dtDatumVan.Value.ToShortDateString();
			} catch {
			    tbDatumVan.Text = "";
			}
		}

		/// <summary>
		/// Any picker change overwrites the text box, so the picker acts only as a date chooser for
		/// it.
		/// </summary>
		private void dtDatumVan_ValueChanged(object sender, System.EventArgs e) {
			tbDatumVan.Text = dtDatumVan.Value.ToShortDateString();
		}

		/// <summary>
		/// On entry the picker takes the typed date, so it opens on that date, or on today when the
		/// text is empty or unreadable.
		/// </summary>
		private void dtDatumVan_Enter(object sender, System.EventArgs e) {
			try { dtDatumVan.Value = Convert.ToDateTime(tbDatumVan.Text); }
			catch { dtDatumVan.Value = DateTime.Today; }
		}

		private void tbDatumTem_Leave(object sender, System.EventArgs e) {
			try {
				dtDatumTem.Value = Convert.ToDateTime(tbDatumTem.Text);
				tbDatumTem.Text = dtDatumTem.Value.ToShortDateString();
			} catch {
			    tbDatumTem.Text = "";
			}
		}

		private void dtDatumTem_Enter(object sender, System.EventArgs e) {
			try { dtDatumTem.Value = Convert.ToDateTime(tbDatumTem.Text); }
			catch { dtDatumTem.Value = DateTime.Today; }
		}

		private void dtDatumTem_ValueChanged(object sender, System.EventArgs e) {
			 tbDatumTem.Text = dtDatumTem.Value.ToShortDateString();
		}

	    /// <summary>
	    /// Only the controls change; the stored fields stay as they were until OK succeeds.
	    /// </summary>
	    private void btReset_Click(object sender, System.EventArgs e) {
	        cbRekening.Text = "";
	        tbDatumVan.Text = "";
	        tbDatumTem.Text = "";
	        tbCode.Text     = "";
	        tbNaam.Text     = "";
	        tbBedragVan.Text    = "0,00";
	        tbBedragTem.Text    = "0,00";
	        cbAfBij.Text    = "";
	        tbTegenrekening.Text = "";
	        cbRubriek.Text  = "";
	        tbMededelingen.Text = "";
	    }

		/// <summary>
		/// Copies the main form's account list, puts "" at the top and removes Form1.ALLE, so ""
		/// takes the place of the all-accounts entry in this dialog.
		/// </summary>
		private void Selectie_Load(object sender, System.EventArgs e) {
			object[] items = new object[f1.cbRek.Items.Count];
			f1.cbRek.Items.CopyTo(items, 0);
			cbRekening.Items.Clear();
			cbRekening.Items.AddRange(items);
			cbRekening.Items.Insert(0, "");
			cbRekening.Items.Remove(Form1.ALLE);
			cbRekening.SelectedItem = f1.cbRek.SelectedItem;
			// The pickers are 20 pixels wide so only their drop button shows; the text boxes next
			// to them hold the dates.
			this.dtDatumVan.Format = DateTimePickerFormat.Custom;
			tbDatumVan.Text = DatumVan;
			this.dtDatumTem.Format = DateTimePickerFormat.Custom;
			tbDatumTem.Text = DatumTem;
			tbCode.Text = Codes;
			tbNaam.Text = Naam;
			// Amounts are shown with two decimals in the current culture, the same text btOK_Click
			// parses back with Convert.ToDecimal.
			tbBedragVan.Text = BedragVan.ToString("N2");
			tbBedragTem.Text = BedragTem.ToString("N2");
			cbAfBij.SelectedItem = AfBij;
			tbTegenrekening.Text = Tegenrekening;
			cbRubriek.Items.Clear();
			// The first column of each Rubriek row is trimmed and listed; cbRubriek is a sorted
			// drop-down list, so only these values can be picked.
			foreach (System.Data.DataRow row in f1.dataSet11.Rubriek.Rows) {
				cbRubriek.Items.Add(((string)row.ItemArray[0]).Trim());
			}
			cbRubriek.SelectedItem = Rubriek;
			tbMededelingen.Text = Mededelingen;
		}
	}
}
