/*
 * A find dialog that searches the rows of Form1's dataGrid1, through the dgCMbet currency manager,
 * for the text in tbZoek. It can match whole words or substrings, with or without case, and can
 * search up or down. Zoeken starts from the first or last row, and Volgende zoeken goes on from
 * the current row. Dates and decimals are formatted as their column formats them, and a hit opens
 * that cell for editing with the match selected. The dialog also turns Form1's find-next toolbar
 * button and menu item on or off, and it keeps the last search text between activations.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DataGridComboBoxColumn;
using System.Data;
using System.Data.Odbc;

namespace giro
{
	/// <summary>
	/// Summary description for Zoek.
	/// </summary>
	public class Zoek : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbZoek;
		private System.Windows.Forms.CheckBox chHeelWoord;
		private System.Windows.Forms.CheckBox chHoofdKlein;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rbOmhoog;
		private System.Windows.Forms.RadioButton rbOmlaag;
		private System.Windows.Forms.Button btZoek;
		private System.Windows.Forms.Button btVlgZoeken;
		private System.Windows.Forms.Button btAnnuleren;
		Form1 form1;
		/// <summary>
		/// These characters split a cell's text into words for whole-word matching.
		/// </summary>
		private string delimStr = " ,.:`~!@#$%^&*()_+|\\=-[]{};'\"/<>?";
		private char[] delimiter;
		private string ZoekString = "";

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Zoek(Form1 f)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			form1 = f;
			delimiter = delimStr.ToCharArray();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Zoek));
			this.label1 = new System.Windows.Forms.Label();
			this.tbZoek = new System.Windows.Forms.TextBox();
			this.chHeelWoord = new System.Windows.Forms.CheckBox();
			this.chHoofdKlein = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rbOmlaag = new System.Windows.Forms.RadioButton();
			this.rbOmhoog = new System.Windows.Forms.RadioButton();
			this.btZoek = new System.Windows.Forms.Button();
			this.btAnnuleren = new System.Windows.Forms.Button();
			this.btVlgZoeken = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Zoeken naar";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbZoek
			// 
			this.tbZoek.Location = new System.Drawing.Point(80, 8);
			this.tbZoek.Name = "tbZoek";
			this.tbZoek.Size = new System.Drawing.Size(224, 20);
			this.tbZoek.TabIndex = 1;
			this.tbZoek.Text = "";
			// 
			// chHeelWoord
			// 
			this.chHeelWoord.Location = new System.Drawing.Point(8, 48);
			this.chHeelWoord.Name = "chHeelWoord";
			this.chHeelWoord.TabIndex = 2;
			this.chHeelWoord.Text = "Heel &woord:";
			this.chHeelWoord.CheckedChanged += new System.EventHandler(this.ZoekTekstFocus);
			// 
			// chHoofdKlein
			// 
			this.chHoofdKlein.Location = new System.Drawing.Point(8, 72);
			this.chHoofdKlein.Name = "chHoofdKlein";
			this.chHoofdKlein.Size = new System.Drawing.Size(128, 24);
			this.chHoofdKlein.TabIndex = 3;
			this.chHoofdKlein.Text = "Hoofd-/kleine letters:";
			this.chHoofdKlein.CheckedChanged += new System.EventHandler(this.ZoekTekstFocus);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.rbOmlaag,
																					this.rbOmhoog});
			this.groupBox1.Location = new System.Drawing.Point(136, 48);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(168, 48);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Richting";
			// 
			// rbOmlaag
			// 
			this.rbOmlaag.Checked = true;
			this.rbOmlaag.Location = new System.Drawing.Point(88, 24);
			this.rbOmlaag.Name = "rbOmlaag";
			this.rbOmlaag.Size = new System.Drawing.Size(72, 16);
			this.rbOmlaag.TabIndex = 1;
			this.rbOmlaag.TabStop = true;
			this.rbOmlaag.Text = "Omlaag";
			this.rbOmlaag.CheckedChanged += new System.EventHandler(this.ZoekTekstFocus);
			// 
			// rbOmhoog
			// 
			this.rbOmhoog.Location = new System.Drawing.Point(8, 24);
			this.rbOmhoog.Name = "rbOmhoog";
			this.rbOmhoog.Size = new System.Drawing.Size(72, 16);
			this.rbOmhoog.TabIndex = 0;
			this.rbOmhoog.Text = "Omhoog";
			this.rbOmhoog.CheckedChanged += new System.EventHandler(this.ZoekTekstFocus);
			// 
			// btZoek
			// 
			this.btZoek.Location = new System.Drawing.Point(312, 8);
			this.btZoek.Name = "btZoek";
			this.btZoek.Size = new System.Drawing.Size(120, 24);
			this.btZoek.TabIndex = 5;
			this.btZoek.Text = "Zoeken";
			this.btZoek.Click += new System.EventHandler(this.btZoek_Click);
			// 
			// btAnnuleren
			// 
			this.btAnnuleren.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btAnnuleren.Location = new System.Drawing.Point(312, 72);
			this.btAnnuleren.Name = "btAnnuleren";
			this.btAnnuleren.Size = new System.Drawing.Size(120, 24);
			this.btAnnuleren.TabIndex = 6;
			this.btAnnuleren.Text = "Annuleren";
			// 
			// btVlgZoeken
			// 
			this.btVlgZoeken.Location = new System.Drawing.Point(312, 40);
			this.btVlgZoeken.Name = "btVlgZoeken";
			this.btVlgZoeken.Size = new System.Drawing.Size(120, 24);
			this.btVlgZoeken.TabIndex = 7;
			this.btVlgZoeken.Text = "Volgende zoeken";
			this.btVlgZoeken.Click += new System.EventHandler(this.btZoek_Click);
			// 
			// Zoek
			// 
			this.AcceptButton = this.btZoek;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btAnnuleren;
			this.ClientSize = new System.Drawing.Size(442, 103);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btVlgZoeken,
																		  this.btAnnuleren,
																		  this.btZoek,
																		  this.groupBox1,
																		  this.chHoofdKlein,
																		  this.chHeelWoord,
																		  this.tbZoek,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Zoek";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Zoek";
			this.Activated += new System.EventHandler(this.Zoek_Activated);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// Returns the character offset of the match in tekst, or -1 when nothing matches.
		/// </summary>
		private int ZoekTekst(string tekst)
		{
			if (chHeelWoord.Checked)
			{
				int j = 0;
				string[] hel = tekst.Split(delimiter);
				foreach (string w in hel)
				{
					if (chHoofdKlein.Checked && w == ZoekString ||
						(!chHoofdKlein.Checked && w.ToUpper() == ZoekString.ToUpper()))
					{
						return j;
					}
					// j adds each word's length plus 1 for the single delimiter that split it off,
					// so it always holds the next word's start. In "12,50 EUR" a search for "EUR"
					// returns 6, and empty entries from adjacent delimiters still add their 1.
					j += (w.Length+1);
				}
				return -1;
			}
			else
			{
				if (chHoofdKlein.Checked)
					return tekst.IndexOf(ZoekString);
				else
					return tekst.ToUpper().IndexOf(ZoekString.ToUpper());
			}
		}

		private void VlgRij()
		{
			// The loop in btZoek_Click checks the bounds before each move.
			if (rbOmlaag.Checked)
			{
				form1.dataGrid1.CurrentRowIndex += 1;
			}
			else
			{
				form1.dataGrid1.CurrentRowIndex -= 1;
			}
		}

		public void btZoek_Click(object sender, System.EventArgs e)
		{
			// Both buttons share this handler, and sender tells a new search apart from a
			// continued one.
			ZoekString = tbZoek.Text;

			if (ZoekString=="")
			{
				form1.tlFindNext.Enabled = false;
				form1.miFindNext.Enabled = false;
				return;
			}
			else
			{
				form1.tlFindNext.Enabled = true;
				form1.miFindNext.Enabled = true;
			}

			string[] colNames;
			// The names follow the first table style's column order, so index i serves both
			// colNames and GridColumnStyles.
			colNames = new string[form1.dataGrid1.TableStyles[0].GridColumnStyles.Count];
			int ki = 0;
			foreach(DataGridColumnStyle dgcc in form1.dataGrid1.TableStyles[0].GridColumnStyles)
			{
				colNames[ki++] = dgcc.MappingName;
			}

			// A new search tests its start row before moving, but not when the list is empty.
			bool opStart = (sender == this.btZoek && form1.dgCMbet.Count > 0);
			// The row position is saved so it can be restored when nothing is found.
			int previousPosition = form1.dgCMbet.Position;
			if (sender == this.btZoek)
			{
				form1.dataGrid1.CurrentRowIndex = (rbOmlaag.Checked)?0:(form1.dataSet11.Betalingen.Rows.Count -1);
			}

			int st, j;
			string fmt, strVal;
			IFormatProvider fp;
			Type t;

			try 
			{
				st = 0;
				j = -1;

				// The row is advanced before it is tested, so a continued search never finds the
				// current row again; a new search tests its first row too. Going down, the loop
				// stops at the last row; going up, it stops at row 0.
				while (opStart || (rbOmlaag.Checked && form1.dataGrid1.CurrentRowIndex < form1.dgCMbet.Count - 1) ||
					  (rbOmhoog.Checked && form1.dataGrid1.CurrentRowIndex > 0))
				{
					if (!opStart)
						VlgRij();
					opStart = false;

					for (int i=0; i < colNames.Length; i++)
					{
						// The AfBij column is never searched; i skips straight past it.
						if (colNames[i]=="AfBij")
						{
							i++;
						}

						try // Col might not exist or be text!
						{
							fmt = ((DataGridTextBoxColumn)form1.dataGrid1.TableStyles[0].GridColumnStyles[i]).Format;
							fp = ((DataGridTextBoxColumn)form1.dataGrid1.TableStyles[0].GridColumnStyles[i]).FormatInfo;
							t = ((DataRowView)form1.dgCMbet.Current).Row[colNames[i]].GetType();
							object val = Convert.ChangeType(((DataRowView)form1.dgCMbet.Current).Row[colNames[i]],t);
							strVal = ((DataRowView)form1.dgCMbet.Current).Row[colNames[i]].ToString();
							// Dates and decimals are formatted with the column's Format and
							// FormatInfo, so the search matches what the grid shows; other types
							// use ToString.
							if (t==typeof(DateTime))
							{
								strVal = ((DateTime)val).ToString(fmt,fp);
							}
							if (t==typeof(decimal))
							{
								strVal = ((decimal)val).ToString(fmt,fp);
							}
							// st is kept as the offset at which the matched text is selected
							// later.
							if ((st = ZoekTekst(strVal)) >=0)
							{
								j = i;
								break;
							}
						}
						catch
						{
						}
					}

					if (j >=0 )
					{
						break;
					}
				}
				
				if (j >=0 )
				{
					// BeginEdit loads the cell into the column's TextBox before the match range is
					// selected in it.
					form1.dataGrid1.BeginEdit(form1.dataGrid1.TableStyles[0].GridColumnStyles[j],form1.dataGrid1.CurrentRowIndex);
					form1.dataGrid1.CurrentCell = new DataGridCell(form1.dgCMbet.Position,j);
					TextBox tb = ((DataGridTextBoxColumn)form1.dataGrid1.TableStyles[0].GridColumnStyles[j]).TextBox;
					tb.HideSelection = false;
					tb.Select(st,ZoekString.Length);
					tb.ScrollToCaret();
				}
				else
				{
					// On a miss the grid goes back to the row it was on before the search.
					form1.dgCMbet.Position = previousPosition;
					MessageBox.Show(this,"\""+ZoekString+"\" niet gevonden...",Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				}
			} 
			catch 
			{
			}
		}

		private void Zoek_Activated(object sender, System.EventArgs e)
		{
			// The previous search text is restored each time the dialog becomes active.
			tbZoek.Text = ZoekString;
			tbZoek.Focus();
		}

		private void ZoekTekstFocus(object sender, System.EventArgs e)
		{
			// Changing an option sends the focus back to the search text.
			tbZoek.Focus();
		}
	}
}
