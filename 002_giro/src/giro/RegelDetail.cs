/*
 * Lays out a fixed dialog of ten caption labels beside thirteen value labels for one payment row,
 * with four lines for Mededelingen. The value labels start empty and get their text only from code
 * outside this class. OK closes the dialog with DialogResult.OK and, as the AcceptButton, also
 * answers Enter.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace giro
{
	/// <summary>
	/// Shows one row of the grid ("Toon regel").
	/// </summary>
	public class RegelDetail : System.Windows.Forms.Form
	{
		/// <summary>
		/// Caption labels with fixed texts, each on the same row as its value label, rows 20 pixels
		/// apart starting 8 pixels down.
		/// </summary>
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
		/// <summary>
		/// These labels are public so the opening form can write the row's values. This class
		/// fills none of them.
		/// </summary>
		public System.Windows.Forms.Label lbRekening;
		public System.Windows.Forms.Label lbDatum;
		public System.Windows.Forms.Label lCode;
		public System.Windows.Forms.Label lbNaam;
		/// <summary>
		/// lbBedrag and lbSaldo align their text right, so amounts line up.
		/// </summary>
		public System.Windows.Forms.Label lbBedrag;
		public System.Windows.Forms.Label lbAfBij;
		public System.Windows.Forms.Label lbSaldo;
		public System.Windows.Forms.Label lbnTegenrekening;
		public System.Windows.Forms.Label lbRubriek;
		public System.Windows.Forms.Label lbMededelingen1;
		public System.Windows.Forms.Label lbMededelingen2;
		public System.Windows.Forms.Label lbMededelingen3;
		public System.Windows.Forms.Label lbMededelingen4;
		private System.Windows.Forms.Button btOK;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only builds the controls; all value labels are still empty when this returns.
		/// </summary>
		public RegelDetail()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer pattern: the components container is disposed only on an explicit Dispose,
			// not from the finalizer.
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
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.lbRekening = new System.Windows.Forms.Label();
			this.lbDatum = new System.Windows.Forms.Label();
			this.lCode = new System.Windows.Forms.Label();
			this.lbNaam = new System.Windows.Forms.Label();
			this.lbBedrag = new System.Windows.Forms.Label();
			this.lbAfBij = new System.Windows.Forms.Label();
			this.lbSaldo = new System.Windows.Forms.Label();
			this.lbnTegenrekening = new System.Windows.Forms.Label();
			this.lbRubriek = new System.Windows.Forms.Label();
			this.lbMededelingen1 = new System.Windows.Forms.Label();
			this.lbMededelingen2 = new System.Windows.Forms.Label();
			this.lbMededelingen3 = new System.Windows.Forms.Label();
			this.lbMededelingen4 = new System.Windows.Forms.Label();
			this.btOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Rekening:";
			// 
			// lbRekening
			// 
			this.lbRekening.Location = new System.Drawing.Point(104, 8);
			this.lbRekening.Name = "lbRekening";
			this.lbRekening.Size = new System.Drawing.Size(232, 16);
			this.lbRekening.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Datum:";
			// 
			// lbDatum
			// 
			this.lbDatum.Location = new System.Drawing.Point(104, 28);
			this.lbDatum.Name = "lbDatum";
			this.lbDatum.Size = new System.Drawing.Size(232, 16);
			this.lbDatum.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Code:";
			// 
			// lCode
			// 
			this.lCode.Location = new System.Drawing.Point(104, 48);
			this.lCode.Name = "lCode";
			this.lCode.Size = new System.Drawing.Size(232, 16);
			this.lCode.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 68);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "Naam:";
			// 
			// lbNaam
			// 
			this.lbNaam.Location = new System.Drawing.Point(104, 68);
			this.lbNaam.Name = "lbNaam";
			this.lbNaam.Size = new System.Drawing.Size(232, 16);
			this.lbNaam.TabIndex = 7;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 88);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 16);
			this.label5.TabIndex = 8;
			this.label5.Text = "Bedrag:";
			// 
			// lbBedrag
			// 
			this.lbBedrag.Location = new System.Drawing.Point(104, 88);
			this.lbBedrag.Name = "lbBedrag";
			this.lbBedrag.Size = new System.Drawing.Size(232, 16);
			this.lbBedrag.TabIndex = 9;
			this.lbBedrag.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 108);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(88, 16);
			this.label6.TabIndex = 10;
			this.label6.Text = "Af Bij:";
			// 
			// lbAfBij
			// 
			this.lbAfBij.Location = new System.Drawing.Point(104, 108);
			this.lbAfBij.Name = "lbAfBij";
			this.lbAfBij.Size = new System.Drawing.Size(232, 16);
			this.lbAfBij.TabIndex = 11;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 128);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(88, 16);
			this.label7.TabIndex = 12;
			this.label7.Text = "Saldo:";
			// 
			// lbSaldo
			// 
			this.lbSaldo.Location = new System.Drawing.Point(104, 128);
			this.lbSaldo.Name = "lbSaldo";
			this.lbSaldo.Size = new System.Drawing.Size(232, 16);
			this.lbSaldo.TabIndex = 13;
			this.lbSaldo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 148);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(88, 16);
			this.label8.TabIndex = 14;
			this.label8.Text = "Tegenrekening:";
			// 
			// lbnTegenrekening
			// 
			this.lbnTegenrekening.Location = new System.Drawing.Point(104, 148);
			this.lbnTegenrekening.Name = "lbnTegenrekening";
			this.lbnTegenrekening.Size = new System.Drawing.Size(232, 16);
			this.lbnTegenrekening.TabIndex = 15;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 168);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(88, 16);
			this.label9.TabIndex = 16;
			this.label9.Text = "Rubriek:";
			// 
			// lbRubriek
			// 
			this.lbRubriek.Location = new System.Drawing.Point(104, 168);
			this.lbRubriek.Name = "lbRubriek";
			this.lbRubriek.Size = new System.Drawing.Size(232, 16);
			this.lbRubriek.TabIndex = 17;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 188);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(88, 16);
			this.label10.TabIndex = 18;
			this.label10.Text = "Mededelingen:";
			// 
			// lbMededelingen1
			// 
			this.lbMededelingen1.Location = new System.Drawing.Point(104, 188);
			this.lbMededelingen1.Name = "lbMededelingen1";
			this.lbMededelingen1.Size = new System.Drawing.Size(232, 16);
			this.lbMededelingen1.TabIndex = 19;
			// 
			// lbMededelingen2
			// 
			this.lbMededelingen2.Location = new System.Drawing.Point(104, 208);
			this.lbMededelingen2.Name = "lbMededelingen2";
			this.lbMededelingen2.Size = new System.Drawing.Size(232, 16);
			this.lbMededelingen2.TabIndex = 20;
			// 
			// lbMededelingen3
			// 
			this.lbMededelingen3.Location = new System.Drawing.Point(104, 228);
			this.lbMededelingen3.Name = "lbMededelingen3";
			this.lbMededelingen3.Size = new System.Drawing.Size(232, 16);
			this.lbMededelingen3.TabIndex = 21;
			// 
			// lbMededelingen4
			// 
			this.lbMededelingen4.Location = new System.Drawing.Point(104, 248);
			this.lbMededelingen4.Name = "lbMededelingen4";
			this.lbMededelingen4.Size = new System.Drawing.Size(232, 16);
			this.lbMededelingen4.TabIndex = 22;
			// 
			// btOK
			// 
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Location = new System.Drawing.Point(136, 276);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(72, 24);
			this.btOK.TabIndex = 23;
			this.btOK.Text = "OK";
			// 
			// RegelDetail
			// 
			this.AcceptButton = this.btOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(344, 312);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btOK,
																		  this.lbMededelingen4,
																		  this.lbMededelingen3,
																		  this.lbMededelingen2,
																		  this.lbMededelingen1,
																		  this.label10,
																		  this.lbRubriek,
																		  this.label9,
																		  this.lbnTegenrekening,
																		  this.label8,
																		  this.lbSaldo,
																		  this.label7,
																		  this.lbAfBij,
																		  this.label6,
																		  this.lbBedrag,
																		  this.label5,
																		  this.lbNaam,
																		  this.label4,
																		  this.lCode,
																		  this.label3,
																		  this.lbDatum,
																		  this.label2,
																		  this.lbRekening,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RegelDetail";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Toon regel";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
