/*
 * Runs the main window of a payments ledger. It loads the Betalingen and Rubriek tables from
 * giro.mdb through two OleDb adapters into a typed DataSet, shows them in one DataGrid with a
 * table style for each table, and writes changes back to the database. Edits and CSV imports pass
 * through Betalingen_RowChanged, which assigns Volgnr, recomputes running balances through
 * UpdateSaldo, and only raises flags for BijwerkenBetalingen and FillRekCombobox. The static
 * Application_Idle handler then performs the database update, refills the account combo box and
 * runs any pending Import, in that order. Filtering combines the account combo box with three
 * Selectie dialogs into one RowFilter, and column widths, window state and icon size are kept in
 * named tables inside giro.cfg.
 */
namespace giro
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing.Printing;
	
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Combo box entry that stands for every account. ZetFilter and cbRek_SelectedIndexChanged
		/// add no account condition when it is chosen.
		/// </summary>
		public const String ALLE = "Alle";
		/// <summary>
		/// Name of the payments table in the DataSet. It is used by the adapter's table mapping, by
		/// the table style's MappingName and by the Fill and Update calls.
		/// </summary>
		private const String BETALINGEN = "Betalingen";
		public const String RUBRIEK = "Rubriek";
		/// <summary>
		/// Floor in pixels that Form1_SizeChanged and CorrigeerColumnWidth keep when they shrink a
		/// column.
		/// </summary>
		private const int MinimumColumnWidth = 50;
		/// <summary>
		/// The one instance Main creates. The static Application_Idle handler reaches the form
		/// through it.
		/// </summary>
		private static Form1 F1;
		/// <summary>
		/// Maps an account number, as a string, to the latest Datum found for it. FillRekCombobox
		/// rebuilds it, Import skips rows that are not newer than this date, and after an import
		/// the balances of each listed account are recomputed.
		/// </summary>
		public Hashtable RekDat = new Hashtable(5);
		/// <summary>
		/// While false, Form1_SizeChanged does nothing. LeesCfg and Import clear it so that window
		/// and grid resizes they cause do not move the Mededelingen width.
		/// </summary>
		private bool SizeChangedDoen = true;
		/// <summary>
		/// Usable grid width (grid width minus scrollbar) at the last resize. Zero means it has not
		/// been taken yet, and the next resize takes it without changing any column.
		/// </summary>
		private int VrgDatagridWidth = 0;
		/// <summary>
		/// Pixels that Mededelingen would have dropped below MinimumColumnWidth. They are paid back
		/// before the column grows again, so shrinking and then regrowing the window restores the
		/// old width.
		/// </summary>
		private int MededelingenStyleWidthNeg = 0;
		/// <summary>
		/// While false, Betalingen_RowChanged skips Volgnr, balance and combo work. Bulk operations
		/// and UpdateSaldo's own Saldo writes turn it off.
		/// </summary>
		private bool Betalingen_RowChangedDoen = true;
		/// <summary>
		/// Reentry guard for UpdateSaldo.
		/// </summary>
		private bool UpdateSaldoBezig = false;
		/// <summary>
		/// Set while ProcessCmdKey hands a Delete key to the grid, so the grid's nested call back
		/// into this form goes to the base handling.
		/// </summary>
		private bool DeleteRubriekBezig = false;
		/// <summary>
		/// Set by BijwerkenBetalingen(false) and consumed by the idle call, so many row changes
		/// lead to one adapter Update.
		/// </summary>
		private bool BijwerkenBetalingenNodig = false;
		/// <summary>
		/// Same two-phase flag for FillRekCombobox.
		/// </summary>
		private bool FillRekComboboxNodig = false;
		/// <summary>
		/// A non-empty value means an import is queued or running. Import(name) sets it and the
		/// idle Import(null) processes it and clears it.
		/// </summary>
		private string ImportFileName = "";
		/// <summary>
		/// Rows pending at the start of an adapter Update. Together with BijGewerkteBetalingen it
		/// gives the progress text in the status bar.
		/// </summary>
		private int BijTeWerkenBetalingen = 0;
		private int BijGewerkteBetalingen = 0;
		/// <summary>
		/// Set while code itself changes column widths, so Style_WidthChanged does not redistribute
		/// space in response.
		/// </summary>
		private bool Style_WidthChangedBezig = false; 
		private System.Data.OleDb.OleDbDataAdapter oleDBdaBetalingen;
		private System.Data.OleDb.OleDbDataAdapter oleDBdaRubriek;
		public System.Windows.Forms.DataGrid dataGrid1;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand1;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand1;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand1;
		private System.Data.OleDb.OleDbCommand oleDbDeleteCommand1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand2;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand2;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand2;
		private System.Data.OleDb.OleDbCommand oleDbDeleteCommand2;
		public DataSet1 dataSet11;
		/// <summary>
		/// Currency managers of the two tables. Their List is the DataView whose RowFilter and Sort
		/// decide what the grid shows, printing and totals use, and which row is current.
		/// </summary>
		public System.Windows.Forms.CurrencyManager dgCMbet;
		public System.Windows.Forms.CurrencyManager dgCMrub;
		private System.Windows.Forms.DataGridTableStyle BetalingenTableStyle;
		public System.Windows.Forms.DataGridTextBoxColumn RekeningStyle;
		public System.Windows.Forms.DataGridTextBoxColumn DatumStyle;
		public System.Windows.Forms.DataGridTextBoxColumn CodeStyle;
		public System.Windows.Forms.DataGridTextBoxColumn NaamStyle;
		public System.Windows.Forms.DataGridTextBoxColumn BedragStyle;
		public DataGridComboBoxColumn.DataGridComboBoxColumnStyle AfBijStyle;
		public System.Windows.Forms.DataGridTextBoxColumn SaldoStyle;
		public System.Windows.Forms.DataGridTextBoxColumn TegenrekeningStyle;
		public DataGridComboBoxColumn.DataGridComboBoxColumnStyle RubriekStyle;
		public System.Windows.Forms.DataGridTextBoxColumn MededelingenStyle;
		public System.Windows.Forms.ComboBox cbRek;
		private System.Windows.Forms.OpenFileDialog fd;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DataGridTableStyle RubriekenTableStyle;
		private System.Windows.Forms.DataGridTextBoxColumn RubriekenStyle;
		/// <summary>
		/// Rubriek rows sorted by name. This view feeds the drop-down of the Rubriek column.
		/// </summary>
		public DataView dvRubriek;
		/// <summary>
		/// Three independent filter dialogs. ZetFilter ORs their conditions together.
		/// </summary>
		private Selectie selectie1;
		private Selectie selectie2;
		private Selectie selectie3;
		private Zoek zoek1;
		private MenuIcon MenuIcon1 = new MenuIcon();
		private ImageList imageList16x16 = new ImageList();
		private ImageList imageList32x32 = new ImageList();
		private System.Windows.Forms.ContextMenu cmIconSize;
		private System.Windows.Forms.ContextMenu cmSelectie;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem miBestand;
		private System.Windows.Forms.MenuItem miBewerken;
		private System.Windows.Forms.MenuItem miBeeld;
		private System.Windows.Forms.MenuItem miImport;
		private System.Windows.Forms.MenuItem miImportIE;
		private System.Windows.Forms.MenuItem miPrintPreview;
		private System.Windows.Forms.MenuItem miPrint;
		private System.Windows.Forms.MenuItem miSep1;
		private System.Windows.Forms.MenuItem miExit;
		private System.Windows.Forms.MenuItem miRubrieken;
		private System.Windows.Forms.MenuItem miUpdate;
		private System.Windows.Forms.MenuItem miDelAll;
		private System.Windows.Forms.MenuItem miFind;
		public System.Windows.Forms.MenuItem miFindNext;
		private System.Windows.Forms.MenuItem miKolom;
		private System.Windows.Forms.MenuItem miSortering;
		private System.Windows.Forms.MenuItem miSelectie;
		private System.Windows.Forms.MenuItem miSelectie1;
		private System.Windows.Forms.MenuItem miSelectie2;
		private System.Windows.Forms.MenuItem miSelectie3;
		private System.Windows.Forms.MenuItem miResetAllSel;
		private System.Windows.Forms.MenuItem miOptellen;
		private System.Windows.Forms.MenuItem miCmSel1;
		private System.Windows.Forms.MenuItem miCmSel2;
		private System.Windows.Forms.MenuItem miCmSel3;
		private System.Windows.Forms.MenuItem miCmSelResetAll;
		private PrintDialog PrintDialog1 = null;
		private PrintPreviewDialog PrintPreviewDialog1 = null;
		private PrintDocument PrintDocument1 = null;
		private System.Windows.Forms.MenuItem miCmSmallIcon;
		private System.Windows.Forms.MenuItem miCmBigIcon;
		private System.Windows.Forms.MenuItem miBigIcon;
		private System.Windows.Forms.MenuItem miIcons;
		private System.Windows.Forms.MenuItem miSmallIcon;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton tlImport;
		private System.Windows.Forms.ToolBarButton tlImportIE;
		private System.Windows.Forms.ToolBarButton tlPrint;
		private System.Windows.Forms.ToolBarButton tlPrintPreview;
		private System.Windows.Forms.ToolBarButton tlSelectie;
		private System.Windows.Forms.ToolBarButton tlSep1;
		private System.Windows.Forms.ToolBarButton tlSep2;
		private System.Windows.Forms.ToolBarButton tlFind;
		public System.Windows.Forms.ToolBarButton tlFindNext;
		private System.Windows.Forms.ToolBarButton tlExit;
		private System.Windows.Forms.ToolBarButton tlBeheerRubrieken;
		private System.Windows.Forms.ToolBarButton tlReadOnly;
		private System.Windows.Forms.ToolBarButton tlDelAll;
		private System.Windows.Forms.ToolBarButton tlStdBreedte;
		private System.Windows.Forms.ToolBarButton tlSort;
		private System.Windows.Forms.ToolBarButton tlSom;
		private System.Windows.Forms.ToolTip toolTipShowAlways;
		private System.Windows.Forms.ContextMenu cmDataGridUpdate;
		private System.Windows.Forms.ContextMenu cmDataGridReadOnly;
		private System.Windows.Forms.MenuItem miToon1;
		private System.Windows.Forms.MenuItem miToon2;
		private System.Windows.Forms.MenuItem miInfo;
		private System.Windows.Forms.MenuItem miDelRij;
		private System.Windows.Forms.ToolBarButton tlIconSize;
		private System.Windows.Forms.ToolBarButton tlSep3;
		private System.Windows.Forms.ToolBarButton tlSep4;
		private System.Windows.Forms.ToolBarButton tlSep5;
		private System.Windows.Forms.ToolBarButton tlSep6;
		public string curdir;
		/// <summary>
		/// The edit mode the user asked for. dataGrid1.ReadOnly can differ from it for a while, for
		/// example for the Rubriek cell or during an import.
		/// </summary>
		private bool dataGrid1ReadOnly = true;
		private RegelDetail regeldetail1 = new RegelDetail();
		private Sortering sortering1 = new Sortering();
		/// <summary>
		/// Width of the grid's vertical scrollbar while it is visible, otherwise 0. It is
		/// subtracted in every width calculation and saved in giro.cfg as VrgW.
		/// </summary>
		private int CurVscrollbarWidth = 0;
		/// <summary>
		/// Text listing the latest imported date for each account. It is built by FillRekCombobox
		/// and shown in the status bar when the pointer is over the import item or button.
		/// </summary>
		private string ImportToolTip = "";
		/// <summary>
		/// Page of the print job being produced. PrintDoc resets it and each PrintPage call adds
		/// one.
		/// </summary>
		private int PrintBlz;
		private System.Windows.Forms.MenuItem miStdKolom;
		private System.Windows.Forms.MenuItem miKlmSav1;
		private System.Windows.Forms.MenuItem miKlmRes1;
		private System.Windows.Forms.MenuItem miKlmRes2;
		private System.Windows.Forms.MenuItem miKlmRes3;
		private System.Windows.Forms.MenuItem miKlmSav2;
		private System.Windows.Forms.MenuItem miKlmSav3;
		private System.Windows.Forms.ContextMenu cmKolom;
		private System.Windows.Forms.MenuItem micmStdKolom;
		private System.Windows.Forms.MenuItem micmKlmSav1;
		private System.Windows.Forms.MenuItem micmKlmRes1;
		private System.Windows.Forms.MenuItem micmKlmSav2;
		private System.Windows.Forms.MenuItem micmKlmRes2;
		private System.Windows.Forms.MenuItem micmKlmSav3;
		private System.Windows.Forms.MenuItem micmKlmRes3;
		/// <summary>
		/// Enabled state of "find next", kept while Beheer rubrieken disables it and restored on
		/// return.
		/// </summary>
		private bool savFindNextEnabled = false;

		/// <summary>
		/// Works out the data directory, loads both tables and then wires views, bindings and
		/// events. Event handlers are attached only after Fill, so loading the data triggers no
		/// Volgnr or balance work.
		/// </summary>
		public Form1()
		{
			curdir = Environment.CurrentDirectory;
			OperatingSystem osInfo = Environment.OSVersion;
			// On Windows versions with major number above 5 the data lives in a girotelling folder
			// under CommonApplicationData. A giro.mdb in the working directory is moved there
			// once, and only when the target has no database yet.
			if(osInfo.Version.Major > 5) 
			{
				string Winaam = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)+"\\girotelling";
				if (!System.IO.Directory.Exists(Winaam))
					System.IO.Directory.CreateDirectory(Winaam);
				string fName = curdir+"\\giro.mdb";
				string WinfName = Winaam+"\\giro.mdb";
				if(System.IO.File.Exists(fName) && !System.IO.File.Exists(WinfName))
				{
					System.IO.File.Move(fName,WinfName);
					// The cfg goes along when there is one and the target has none yet.
					if (System.IO.File.Exists(curdir+"\\giro.cfg") && !System.IO.File.Exists(Winaam+"\\giro.cfg"))
						System.IO.File.Move(curdir+"\\giro.cfg",Winaam+"\\giro.cfg");
				}
				curdir = Winaam;
			}

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// The field already starts true, so the branch that uses dgCMbet (still unset here) is
			// skipped and only the grid's ReadOnly is set.
			setDataGrid1ReadOnly(true);
			
			selectie1 = new Selectie(this);
			selectie1.Text = "Selectie 1";
			selectie2 = new Selectie(this);
			selectie2.Text = "Selectie 2";
			selectie3 = new Selectie(this);
			selectie3.Text = "Selectie 3";
			zoek1 = new Zoek(this);
			// Swaps the fixed path stored in the connection-string resource for giro.mdb in
			// curdir. If the resource does not hold exactly that quoted path, the string stays as
			// it is.
			oleDbConnection1.ConnectionString = oleDbConnection1.ConnectionString.Replace(@"""D:\src\csharp\giro\giro.mdb""","\""+curdir+@"\giro.mdb""");
			this.Text = Application.ProductName;
			// Repeats until loading succeeds. On an error the user may create an empty database
			// and the loop tries again, and "No" leaves the loop with whatever was loaded. An
			// error while creating the file is shown and the loop asks again.
			while (true)
			{
				try
				{
					oleDBdaRubriek.Fill(dataSet11,RUBRIEK);
					oleDBdaBetalingen.Fill(dataSet11,BETALINGEN);
					// A blank rubriek row must always exist, so the Rubriek drop-down offers an
					// empty choice and rows with Rubriek "" still match a category.
					if (dataSet11.Rubriek.FindByrubriek("") == null)
					{
						dataSet11.Rubriek.AddRubriekRow("");
					}
				}
				catch (System.Exception er)
				{
					try
					{
						if (MessageBox.Show(this,er.Message+"\nZal ik een leeg bestand aanmaken?",Application.ProductName,MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.Yes)
						{
							// FileMode.CreateNew throws when giro.mdb already exists, so an
							// existing but unreadable file is not overwritten. The error is shown
							// and the loop asks again.
							System.IO.FileStream fs = new System.IO.FileStream(curdir+"\\giro.mdb", System.IO.FileMode.CreateNew, System.IO.FileAccess.Write, System.IO.FileShare.None, 1024, false);
							System.IO.BinaryWriter w = new System.IO.BinaryWriter(fs);
							System.IO.BinaryReader r = new System.IO.BinaryReader(GetType().Module.Assembly.GetManifestResourceStream("giro.giro LEEG.mdb")); 
							Byte[] buffer=new byte[1024];
							// Save the blob to a file in 1KB chunks
							int bytesRead;
							// Copies the embedded empty database 1 KB at a time until Read returns
							// 0.
							while((bytesRead = r.Read(buffer, 0, 1024)) != 0)
							{
								// Write the chunk to the file
								w.Write(buffer,0,bytesRead);
							}
							w.Close();
							r.Close();
							fs.Close();
						}
						else
						{
							break;
						}
					}
					catch (System.Exception er2)
					{
						MessageBox.Show(this,er2.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
					continue;
				}
				break;
			}
			AfBijStyle.FillCombo("Af","Bij");
			// A width change on any column calls Style_WidthChanged, which hands the space left
			// over to Mededelingen.
			foreach(DataGridColumnStyle dgc in dataGrid1.TableStyles[0].GridColumnStyles)
			{
				dgc.WidthChanged += new EventHandler(Style_WidthChanged);
			}
			// Finds the grid's vertical scrollbar among its child controls by type name. Its
			// visibility changes keep CurVscrollbarWidth current.
			foreach(Control c in dataGrid1.Controls)
			{
				if (c.GetType().Name == typeof(VScrollBar).Name)
				{
					c.VisibleChanged += new EventHandler(DataGridVScrollbar_VisibleChanged);
					break;
				}
			}
			dvRubriek = new DataView(dataSet11.Rubriek,"",RUBRIEK,DataViewRowState.CurrentRows);
			RubriekStyle.ComboBox.DataSource = dvRubriek;
			RubriekStyle.ComboBox.DisplayMember = RUBRIEK;
			RubriekStyle.ComboBox.ValueMember = RUBRIEK;
			// These are the same managers the grid uses when it is bound to these tables. Sort and
			// filter set on their views therefore show up in the grid.
			dgCMbet = (System.Windows.Forms.CurrencyManager)(this.BindingContext[dataSet11.Betalingen]);
			dgCMrub = (System.Windows.Forms.CurrencyManager)(this.BindingContext[dataSet11.Rubriek]);
			dataGrid1.ReadOnlyChanged += new System.EventHandler(dataGrid1_ReadOnlyChanged);
			((System.Data.DataView)dgCMrub.List).Sort = RUBRIEK;
			// With a null sender only the sort from sortering1 is applied, and no dialog is shown.
			miSortering_Click(null,null);
			// The designer starts both items checked. Clearing them here puts the form in the
			// payments view with editing off, matching dataGrid1ReadOnly.
			miRubrieken.Checked = false;
			miUpdate.Checked = false;
			dgCMbet.CurrentChanged += new System.EventHandler(dgCMbet_CurrentChanged);
			dgCMrub.CurrentChanged += new System.EventHandler(dgCMrub_CurrentChanged);
			dataSet11.Betalingen.RowChanged += new System.Data.DataRowChangeEventHandler(this.Betalingen_RowChanged);
			// Deletes go to the same handler, which branches on e.Action.
			dataSet11.Betalingen.RowDeleted += new System.Data.DataRowChangeEventHandler(this.Betalingen_RowChanged);
			dataSet11.Betalingen.RowChanging += new System.Data.DataRowChangeEventHandler(this.Betalingen_RowChanging);
			dataSet11.Rubriek.RowChanging += new System.Data.DataRowChangeEventHandler(this.Rubriek_RowChanging);
			// A delete raises RowDeleting, not RowChanging, so the refusal is hooked there too.
			dataSet11.Rubriek.RowDeleting += new System.Data.DataRowChangeEventHandler(this.Rubriek_RowChanging);
			// The call with false raises the flag and the call with true then fills the combo box
			// at once, before the form is shown. The idle path only acts on a raised flag, so both
			// calls are needed.
			FillRekCombobox(false);
			FillRekCombobox(true);
			// The default Volgnr marks a row as not yet numbered, and Betalingen_RowChanged
			// replaces it with the first free number. The other defaults keep
			// Betalingen_RowChanging from refusing a new row that has no amount or counter
			// account.
			dataSet11.Betalingen.VolgnrColumn.DefaultValue = "255";
			dataSet11.Betalingen.TegenrekeningColumn.DefaultValue = "0";
			dataSet11.Betalingen.BedragColumn.DefaultValue = "0,00";
			dataSet11.Betalingen.AfBijColumn.DefaultValue = false;
            MenuIcon1.Init(toolBar1, imageList16x16, imageList32x32);
			MenuIcon1.Add(miExit,			"giro.ico.Exit.ico",		2);
			MenuIcon1.Add(miImport,			"giro.ico.Import.ico",		2);
			MenuIcon1.Add(miImportIE,		"giro.ico.Importie.ico",	2);
			MenuIcon1.Add(miPrintPreview,	"giro.ico.printpreview.ico",3);
			MenuIcon1.Add(miPrint,			"giro.ico.print.ico",		3);
			MenuIcon1.Add(miRubrieken,		"giro.ico.BeheerRubrieken.ico",	4);
			MenuIcon1.Add(miUpdate,			"giro.ico.Bewerken.ico",	4);
			MenuIcon1.Add(miDelAll,			"giro.ico.trash.ico",		4);
			MenuIcon1.Add(miFind,			"giro.ico.Find.ico",		5);
			MenuIcon1.Add(miFindNext,		"giro.ico.FindNext.ico",	5);
			MenuIcon1.Add(miKolom,			"giro.ico.stdBreedte.ico",	6);
			MenuIcon1.Add(miSelectie,		"giro.ico.Selectie.ico",	6);
			MenuIcon1.Add(miSortering,		"giro.ico.Sort.ico",		6);
			MenuIcon1.Add(miOptellen,		"giro.ico.Optellen.ico",	6);
			MenuIcon1.Add(miIcons,			"giro.ico.IconSize.ico",	6);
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.oleDBdaBetalingen = new System.Data.OleDb.OleDbDataAdapter();
			this.oleDbDeleteCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbInsertCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbSelectCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbUpdateCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDBdaRubriek = new System.Data.OleDb.OleDbDataAdapter();
			this.oleDbDeleteCommand2 = new System.Data.OleDb.OleDbCommand();
			this.oleDbInsertCommand2 = new System.Data.OleDb.OleDbCommand();
			this.oleDbSelectCommand2 = new System.Data.OleDb.OleDbCommand();
			this.oleDbUpdateCommand2 = new System.Data.OleDb.OleDbCommand();
			this.cbRek = new System.Windows.Forms.ComboBox();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.miBestand = new System.Windows.Forms.MenuItem();
			this.miImport = new System.Windows.Forms.MenuItem();
			this.miImportIE = new System.Windows.Forms.MenuItem();
			this.miPrintPreview = new System.Windows.Forms.MenuItem();
			this.miPrint = new System.Windows.Forms.MenuItem();
			this.miSep1 = new System.Windows.Forms.MenuItem();
			this.miExit = new System.Windows.Forms.MenuItem();
			this.miBewerken = new System.Windows.Forms.MenuItem();
			this.miRubrieken = new System.Windows.Forms.MenuItem();
			this.miUpdate = new System.Windows.Forms.MenuItem();
			this.miDelAll = new System.Windows.Forms.MenuItem();
			this.miFind = new System.Windows.Forms.MenuItem();
			this.miFindNext = new System.Windows.Forms.MenuItem();
			this.miBeeld = new System.Windows.Forms.MenuItem();
			this.miKolom = new System.Windows.Forms.MenuItem();
			this.miStdKolom = new System.Windows.Forms.MenuItem();
			this.miKlmSav1 = new System.Windows.Forms.MenuItem();
			this.miKlmRes1 = new System.Windows.Forms.MenuItem();
			this.miKlmSav2 = new System.Windows.Forms.MenuItem();
			this.miKlmRes2 = new System.Windows.Forms.MenuItem();
			this.miKlmSav3 = new System.Windows.Forms.MenuItem();
			this.miKlmRes3 = new System.Windows.Forms.MenuItem();
			this.miSelectie = new System.Windows.Forms.MenuItem();
			this.miSelectie1 = new System.Windows.Forms.MenuItem();
			this.miSelectie2 = new System.Windows.Forms.MenuItem();
			this.miSelectie3 = new System.Windows.Forms.MenuItem();
			this.miResetAllSel = new System.Windows.Forms.MenuItem();
			this.miSortering = new System.Windows.Forms.MenuItem();
			this.miOptellen = new System.Windows.Forms.MenuItem();
			this.miIcons = new System.Windows.Forms.MenuItem();
			this.miBigIcon = new System.Windows.Forms.MenuItem();
			this.miSmallIcon = new System.Windows.Forms.MenuItem();
			this.miInfo = new System.Windows.Forms.MenuItem();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.tlSep1 = new System.Windows.Forms.ToolBarButton();
			this.tlSep2 = new System.Windows.Forms.ToolBarButton();
			this.tlExit = new System.Windows.Forms.ToolBarButton();
			this.tlImport = new System.Windows.Forms.ToolBarButton();
			this.tlImportIE = new System.Windows.Forms.ToolBarButton();
			this.tlSep3 = new System.Windows.Forms.ToolBarButton();
			this.tlPrintPreview = new System.Windows.Forms.ToolBarButton();
			this.tlPrint = new System.Windows.Forms.ToolBarButton();
			this.tlSep4 = new System.Windows.Forms.ToolBarButton();
			this.tlBeheerRubrieken = new System.Windows.Forms.ToolBarButton();
			this.tlReadOnly = new System.Windows.Forms.ToolBarButton();
			this.tlDelAll = new System.Windows.Forms.ToolBarButton();
			this.tlSep5 = new System.Windows.Forms.ToolBarButton();
			this.tlFind = new System.Windows.Forms.ToolBarButton();
			this.tlFindNext = new System.Windows.Forms.ToolBarButton();
			this.tlSep6 = new System.Windows.Forms.ToolBarButton();
			this.tlStdBreedte = new System.Windows.Forms.ToolBarButton();
			this.tlSelectie = new System.Windows.Forms.ToolBarButton();
			this.cmSelectie = new System.Windows.Forms.ContextMenu();
			this.miCmSel1 = new System.Windows.Forms.MenuItem();
			this.miCmSel2 = new System.Windows.Forms.MenuItem();
			this.miCmSel3 = new System.Windows.Forms.MenuItem();
			this.miCmSelResetAll = new System.Windows.Forms.MenuItem();
			this.tlSort = new System.Windows.Forms.ToolBarButton();
			this.tlSom = new System.Windows.Forms.ToolBarButton();
			this.tlIconSize = new System.Windows.Forms.ToolBarButton();
			this.cmIconSize = new System.Windows.Forms.ContextMenu();
			this.miCmBigIcon = new System.Windows.Forms.MenuItem();
			this.miCmSmallIcon = new System.Windows.Forms.MenuItem();
			this.toolTipShowAlways = new System.Windows.Forms.ToolTip(this.components);
			this.cmDataGridUpdate = new System.Windows.Forms.ContextMenu();
			this.miDelRij = new System.Windows.Forms.MenuItem();
			this.miToon2 = new System.Windows.Forms.MenuItem();
			this.cmDataGridReadOnly = new System.Windows.Forms.ContextMenu();
			this.miToon1 = new System.Windows.Forms.MenuItem();
			this.cmKolom = new System.Windows.Forms.ContextMenu();
			this.micmStdKolom = new System.Windows.Forms.MenuItem();
			this.micmKlmSav1 = new System.Windows.Forms.MenuItem();
			this.micmKlmRes1 = new System.Windows.Forms.MenuItem();
			this.micmKlmSav2 = new System.Windows.Forms.MenuItem();
			this.micmKlmRes2 = new System.Windows.Forms.MenuItem();
			this.micmKlmSav3 = new System.Windows.Forms.MenuItem();
			this.micmKlmRes3 = new System.Windows.Forms.MenuItem();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dataSet11 = new giro.DataSet1();
			this.BetalingenTableStyle = new System.Windows.Forms.DataGridTableStyle();
			this.RekeningStyle = new System.Windows.Forms.DataGridTextBoxColumn();
			this.DatumStyle = new System.Windows.Forms.DataGridTextBoxColumn();
			this.CodeStyle = new System.Windows.Forms.DataGridTextBoxColumn();
			this.NaamStyle = new System.Windows.Forms.DataGridTextBoxColumn();
			this.BedragStyle = new System.Windows.Forms.DataGridTextBoxColumn();
			this.AfBijStyle = new DataGridComboBoxColumn.DataGridComboBoxColumnStyle();
			this.SaldoStyle = new System.Windows.Forms.DataGridTextBoxColumn();
			this.TegenrekeningStyle = new System.Windows.Forms.DataGridTextBoxColumn();
			this.RubriekStyle = new DataGridComboBoxColumn.DataGridComboBoxColumnStyle();
			this.MededelingenStyle = new System.Windows.Forms.DataGridTextBoxColumn();
			this.RubriekenTableStyle = new System.Windows.Forms.DataGridTableStyle();
			this.RubriekenStyle = new System.Windows.Forms.DataGridTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSet11)).BeginInit();
			this.SuspendLayout();
			// 
			// oleDBdaBetalingen
			// 
			this.oleDBdaBetalingen.DeleteCommand = this.oleDbDeleteCommand1;
			this.oleDBdaBetalingen.InsertCommand = this.oleDbInsertCommand1;
			this.oleDBdaBetalingen.SelectCommand = this.oleDbSelectCommand1;
			this.oleDBdaBetalingen.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																										 new System.Data.Common.DataTableMapping("Table", giro.Form1.BETALINGEN, new System.Data.Common.DataColumnMapping[] {
																																																								 new System.Data.Common.DataColumnMapping("AfBij", "AfBij"),
																																																								 new System.Data.Common.DataColumnMapping("Bedrag", "Bedrag"),
																																																								 new System.Data.Common.DataColumnMapping("Code", "Code"),
																																																								 new System.Data.Common.DataColumnMapping("Datum", "Datum"),
																																																								 new System.Data.Common.DataColumnMapping("Mededelingen", "Mededelingen"),
																																																								 new System.Data.Common.DataColumnMapping("Naam", "Naam"),
																																																								 new System.Data.Common.DataColumnMapping("Rekening", "Rekening"),
																																																								 new System.Data.Common.DataColumnMapping(giro.Form1.RUBRIEK, giro.Form1.RUBRIEK),
																																																								 new System.Data.Common.DataColumnMapping("Saldo", "Saldo"),
																																																								 new System.Data.Common.DataColumnMapping("Tegenrekening", "Tegenrekening"),
																																																								 new System.Data.Common.DataColumnMapping("Volgnr", "Volgnr")})});
			this.oleDBdaBetalingen.UpdateCommand = this.oleDbUpdateCommand1;
			// 
			// oleDbDeleteCommand1
			// 
			this.oleDbDeleteCommand1.CommandText = resources.GetString("oleDbDeleteCommand1.CommandText");
			this.oleDbDeleteCommand1.Connection = this.oleDbConnection1;
			this.oleDbDeleteCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
																									 new System.Data.OleDb.OleDbParameter("Original_Datum", System.Data.OleDb.OleDbType.DBDate, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Datum", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Rekening", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Rekening", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Volgnr", System.Data.OleDb.OleDbType.UnsignedTinyInt, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Volgnr", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_AfBij", System.Data.OleDb.OleDbType.Boolean, 2, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "AfBij", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Bedrag", System.Data.OleDb.OleDbType.Currency, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Bedrag", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Code", System.Data.OleDb.OleDbType.VarWChar, 2, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Code", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Code1", System.Data.OleDb.OleDbType.VarWChar, 2, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Code", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Mededelingen", System.Data.OleDb.OleDbType.VarWChar, 255, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Mededelingen", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Mededelingen1", System.Data.OleDb.OleDbType.VarWChar, 255, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Mededelingen", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Naam", System.Data.OleDb.OleDbType.VarWChar, 32, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Naam", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Naam1", System.Data.OleDb.OleDbType.VarWChar, 32, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Naam", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Rubriek", System.Data.OleDb.OleDbType.VarWChar, 30, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), RUBRIEK, System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Rubriek1", System.Data.OleDb.OleDbType.VarWChar, 30, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), RUBRIEK, System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Saldo", System.Data.OleDb.OleDbType.Currency, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Saldo", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Saldo1", System.Data.OleDb.OleDbType.Currency, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Saldo", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_TegenRekening", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Tegenrekening", System.Data.DataRowVersion.Original, null)});
			// 
			// oleDbConnection1
			// 
			this.oleDbConnection1.ConnectionString = resources.GetString("oleDbConnection1.ConnectionString");
			// 
			// oleDbInsertCommand1
			// 
			this.oleDbInsertCommand1.CommandText = @"INSERT INTO Betalingen(AfBij, Bedrag, Code, Datum, Mededelingen, Naam, Rekening, Rubriek, Saldo, Tegenrekening, Volgnr) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
			this.oleDbInsertCommand1.Connection = this.oleDbConnection1;
			this.oleDbInsertCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
																									 new System.Data.OleDb.OleDbParameter("AfBij", System.Data.OleDb.OleDbType.Boolean, 2, "AfBij"),
																									 new System.Data.OleDb.OleDbParameter("Bedrag", System.Data.OleDb.OleDbType.Currency, 0, "Bedrag"),
																									 new System.Data.OleDb.OleDbParameter("Code", System.Data.OleDb.OleDbType.VarWChar, 2, "Code"),
																									 new System.Data.OleDb.OleDbParameter("Datum", System.Data.OleDb.OleDbType.DBDate, 0, "Datum"),
																									 new System.Data.OleDb.OleDbParameter("Mededelingen", System.Data.OleDb.OleDbType.VarWChar, 255, "Mededelingen"),
																									 new System.Data.OleDb.OleDbParameter("Naam", System.Data.OleDb.OleDbType.VarWChar, 32, "Naam"),
																									 new System.Data.OleDb.OleDbParameter("Rekening", System.Data.OleDb.OleDbType.Integer, 0, "Rekening"),
																									 new System.Data.OleDb.OleDbParameter(RUBRIEK, System.Data.OleDb.OleDbType.VarWChar, 30, RUBRIEK),
																									 new System.Data.OleDb.OleDbParameter("Saldo", System.Data.OleDb.OleDbType.Currency, 0, "Saldo"),
																									 new System.Data.OleDb.OleDbParameter("Tegenrekening", System.Data.OleDb.OleDbType.Integer, 0, "Tegenrekening"),
																									 new System.Data.OleDb.OleDbParameter("Volgnr", System.Data.OleDb.OleDbType.UnsignedTinyInt, 0, "Volgnr")});
			// 
			// oleDbSelectCommand1
			// 
			this.oleDbSelectCommand1.CommandText = "SELECT AfBij, Bedrag, Code, Datum, Mededelingen, Naam, Rekening, Rubriek, Saldo, " +
				"Tegenrekening, Volgnr FROM Betalingen";
			this.oleDbSelectCommand1.Connection = this.oleDbConnection1;
			// 
			// oleDbUpdateCommand1
			// 
			this.oleDbUpdateCommand1.CommandText = resources.GetString("oleDbUpdateCommand1.CommandText");
			this.oleDbUpdateCommand1.Connection = this.oleDbConnection1;
			this.oleDbUpdateCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
																									 new System.Data.OleDb.OleDbParameter("AfBij", System.Data.OleDb.OleDbType.Boolean, 2, "AfBij"),
																									 new System.Data.OleDb.OleDbParameter("Bedrag", System.Data.OleDb.OleDbType.Currency, 0, "Bedrag"),
																									 new System.Data.OleDb.OleDbParameter("Code", System.Data.OleDb.OleDbType.VarWChar, 2, "Code"),
																									 new System.Data.OleDb.OleDbParameter("Datum", System.Data.OleDb.OleDbType.DBDate, 0, "Datum"),
																									 new System.Data.OleDb.OleDbParameter("Mededelingen", System.Data.OleDb.OleDbType.VarWChar, 255, "Mededelingen"),
																									 new System.Data.OleDb.OleDbParameter("Naam", System.Data.OleDb.OleDbType.VarWChar, 32, "Naam"),
																									 new System.Data.OleDb.OleDbParameter("Rekening", System.Data.OleDb.OleDbType.Integer, 0, "Rekening"),
																									 new System.Data.OleDb.OleDbParameter(RUBRIEK, System.Data.OleDb.OleDbType.VarWChar, 30, RUBRIEK),
																									 new System.Data.OleDb.OleDbParameter("Saldo", System.Data.OleDb.OleDbType.Currency, 0, "Saldo"),
																									 new System.Data.OleDb.OleDbParameter("Tegenrekening", System.Data.OleDb.OleDbType.Integer, 0, "Tegenrekening"),
																									 new System.Data.OleDb.OleDbParameter("Volgnr", System.Data.OleDb.OleDbType.UnsignedTinyInt, 0, "Volgnr"),
																									 new System.Data.OleDb.OleDbParameter("Original_Datum", System.Data.OleDb.OleDbType.DBDate, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Datum", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Rekening", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Rekening", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Volgnr", System.Data.OleDb.OleDbType.UnsignedTinyInt, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Volgnr", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_AfBij", System.Data.OleDb.OleDbType.Boolean, 2, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "AfBij", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Bedrag", System.Data.OleDb.OleDbType.Currency, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Bedrag", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Code", System.Data.OleDb.OleDbType.VarWChar, 2, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Code", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Code1", System.Data.OleDb.OleDbType.VarWChar, 2, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Code", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Mededelingen", System.Data.OleDb.OleDbType.VarWChar, 255, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Mededelingen", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Mededelingen1", System.Data.OleDb.OleDbType.VarWChar, 255, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Mededelingen", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Naam", System.Data.OleDb.OleDbType.VarWChar, 32, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Naam", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Naam1", System.Data.OleDb.OleDbType.VarWChar, 32, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Naam", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Rubriek", System.Data.OleDb.OleDbType.VarWChar, 30, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), RUBRIEK, System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Rubriek1", System.Data.OleDb.OleDbType.VarWChar, 30, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), RUBRIEK, System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Saldo", System.Data.OleDb.OleDbType.Currency, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Saldo", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_Saldo1", System.Data.OleDb.OleDbType.Currency, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Saldo", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_TegenRekening", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Tegenrekening", System.Data.DataRowVersion.Original, null)});
			// 
			// oleDBdaRubriek
			// 
			this.oleDBdaRubriek.DeleteCommand = this.oleDbDeleteCommand2;
			this.oleDBdaRubriek.InsertCommand = this.oleDbInsertCommand2;
			this.oleDBdaRubriek.SelectCommand = this.oleDbSelectCommand2;
			this.oleDBdaRubriek.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																									 new System.Data.Common.DataTableMapping("Table", giro.Form1.RUBRIEK, new System.Data.Common.DataColumnMapping[] {
																																																					new System.Data.Common.DataColumnMapping("rubriek", "rubriek")})});
			this.oleDBdaRubriek.UpdateCommand = this.oleDbUpdateCommand2;
			// 
			// oleDbDeleteCommand2
			// 
			this.oleDbDeleteCommand2.CommandText = "DELETE FROM Rubriek WHERE (rubriek = ?)";
			this.oleDbDeleteCommand2.Connection = this.oleDbConnection1;
			this.oleDbDeleteCommand2.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
																									 new System.Data.OleDb.OleDbParameter("Original_rubriek", System.Data.OleDb.OleDbType.VarWChar, 30, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "rubriek", System.Data.DataRowVersion.Original, null)});
			// 
			// oleDbInsertCommand2
			// 
			this.oleDbInsertCommand2.CommandText = "INSERT INTO Rubriek(rubriek) VALUES (?)";
			this.oleDbInsertCommand2.Connection = this.oleDbConnection1;
			this.oleDbInsertCommand2.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
																									 new System.Data.OleDb.OleDbParameter("rubriek", System.Data.OleDb.OleDbType.VarWChar, 30, "rubriek")});
			// 
			// oleDbSelectCommand2
			// 
			this.oleDbSelectCommand2.CommandText = "SELECT rubriek FROM Rubriek";
			this.oleDbSelectCommand2.Connection = this.oleDbConnection1;
			// 
			// oleDbUpdateCommand2
			// 
			this.oleDbUpdateCommand2.CommandText = "UPDATE Rubriek SET rubriek = ? WHERE (rubriek = ?)";
			this.oleDbUpdateCommand2.Connection = this.oleDbConnection1;
			this.oleDbUpdateCommand2.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
																									 new System.Data.OleDb.OleDbParameter("rubriek", System.Data.OleDb.OleDbType.VarWChar, 30, "rubriek"),
																									 new System.Data.OleDb.OleDbParameter("Original_rubriek", System.Data.OleDb.OleDbType.VarWChar, 30, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "rubriek", System.Data.DataRowVersion.Original, null)});
			// 
			// cbRek
			// 
			this.cbRek.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cbRek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbRek.Location = new System.Drawing.Point(768, 3);
			this.cbRek.Name = "cbRek";
			this.cbRek.Size = new System.Drawing.Size(176, 23);
			this.cbRek.TabIndex = 0;
			this.cbRek.SelectedIndexChanged += new System.EventHandler(this.cbRek_SelectedIndexChanged);
			// 
			// statusBar1
			// 
			this.statusBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.statusBar1.Dock = System.Windows.Forms.DockStyle.None;
			this.statusBar1.Location = new System.Drawing.Point(0, 296);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Size = new System.Drawing.Size(952, 24);
			this.statusBar1.TabIndex = 3;
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.miBestand,
																					  this.miBewerken,
																					  this.miBeeld,
																					  this.miInfo});
			// 
			// miBestand
			// 
			this.miBestand.Index = 0;
			this.miBestand.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.miImport,
																					  this.miImportIE,
																					  this.miPrintPreview,
																					  this.miPrint,
																					  this.miSep1,
																					  this.miExit});
			this.miBestand.Text = "&Bestand";
			this.miBestand.Select += new System.EventHandler(this.dataGrid1_Leave);
			// 
			// miImport
			// 
			this.miImport.DefaultItem = true;
			this.miImport.Index = 0;
			this.miImport.Text = "&Importeer CSV";
			this.miImport.Select += new System.EventHandler(this.miImport_Select);
			this.miImport.Click += new System.EventHandler(this.miImport_Click);
			// 
			// miImportIE
			// 
			this.miImportIE.Index = 1;
			this.miImportIE.Text = "Importeer &Online";
			this.miImportIE.Click += new System.EventHandler(this.miImportIE_Click);
			// 
			// miPrintPreview
			// 
			this.miPrintPreview.Index = 2;
			this.miPrintPreview.Text = "Afdruk&voorbeeld";
			this.miPrintPreview.Click += new System.EventHandler(this.miPrintPreview_Click);
			// 
			// miPrint
			// 
			this.miPrint.Index = 3;
			this.miPrint.Text = "&Afdrukken";
			this.miPrint.Click += new System.EventHandler(this.miPrint_Click);
			// 
			// miSep1
			// 
			this.miSep1.Index = 4;
			this.miSep1.Text = "-";
			// 
			// miExit
			// 
			this.miExit.Index = 5;
			this.miExit.Shortcut = System.Windows.Forms.Shortcut.AltF4;
			this.miExit.Text = "E&xit";
			this.miExit.Select += new System.EventHandler(this.miExit_Select);
			this.miExit.Click += new System.EventHandler(this.miExit_Click);
			// 
			// miBewerken
			// 
			this.miBewerken.Index = 1;
			this.miBewerken.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.miRubrieken,
																					   this.miUpdate,
																					   this.miDelAll,
																					   this.miFind,
																					   this.miFindNext});
			this.miBewerken.Text = "Be&werken";
			this.miBewerken.Select += new System.EventHandler(this.dataGrid1_Leave);
			// 
			// miRubrieken
			// 
			this.miRubrieken.Checked = true;
			this.miRubrieken.Index = 0;
			this.miRubrieken.Text = "Beheer &rubrieken";
			this.miRubrieken.Click += new System.EventHandler(this.miRubrieken_CheckedChanged);
			// 
			// miUpdate
			// 
			this.miUpdate.Checked = true;
			this.miUpdate.Index = 1;
			this.miUpdate.Text = "&Gegevens wijzigen";
			this.miUpdate.Click += new System.EventHandler(this.miReadOnly_CheckedChanged);
			// 
			// miDelAll
			// 
			this.miDelAll.Index = 2;
			this.miDelAll.Text = "&Alles verwijderen";
			this.miDelAll.Click += new System.EventHandler(this.miDelAll_Click);
			// 
			// miFind
			// 
			this.miFind.Index = 3;
			this.miFind.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
			this.miFind.Text = "&Zoeken";
			this.miFind.Click += new System.EventHandler(this.miFind_click);
			// 
			// miFindNext
			// 
			this.miFindNext.Enabled = false;
			this.miFindNext.Index = 4;
			this.miFindNext.Shortcut = System.Windows.Forms.Shortcut.F3;
			this.miFindNext.Text = "Zoek &volgende";
			this.miFindNext.Click += new System.EventHandler(this.miFindNext_Click);
			// 
			// miBeeld
			// 
			this.miBeeld.Index = 2;
			this.miBeeld.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.miKolom,
																					this.miSelectie,
																					this.miSortering,
																					this.miOptellen,
																					this.miIcons});
			this.miBeeld.Text = "Beel&d";
			this.miBeeld.Select += new System.EventHandler(this.dataGrid1_Leave);
			// 
			// miKolom
			// 
			this.miKolom.Index = 0;
			this.miKolom.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.miStdKolom,
																					this.miKlmSav1,
																					this.miKlmRes1,
																					this.miKlmSav2,
																					this.miKlmRes2,
																					this.miKlmSav3,
																					this.miKlmRes3});
			this.miKolom.Text = "&Kolombreedte";
			this.miKolom.Click += new System.EventHandler(this.miStdKolom_Click);
			// 
			// miStdKolom
			// 
			this.miStdKolom.Index = 0;
			this.miStdKolom.Text = "Standaard kolombreedte";
			this.miStdKolom.Click += new System.EventHandler(this.miStdKolom_Click);
			// 
			// miKlmSav1
			// 
			this.miKlmSav1.Index = 1;
			this.miKlmSav1.Text = "Bewaar kolominstellingen 1";
			this.miKlmSav1.Click += new System.EventHandler(this.micmKlmSav1_Click);
			// 
			// miKlmRes1
			// 
			this.miKlmRes1.Index = 2;
			this.miKlmRes1.Text = "Haal kolominstellingen 1 terug";
			this.miKlmRes1.Click += new System.EventHandler(this.micmKlmRes1_Click);
			// 
			// miKlmSav2
			// 
			this.miKlmSav2.Index = 3;
			this.miKlmSav2.Text = "Bewaar kolominstellingen 2";
			this.miKlmSav2.Click += new System.EventHandler(this.micmKlmSav2_Click);
			// 
			// miKlmRes2
			// 
			this.miKlmRes2.Index = 4;
			this.miKlmRes2.Text = "Haal kolominstellingen 2 terug";
			this.miKlmRes2.Click += new System.EventHandler(this.micmKlmRes2_Click);
			// 
			// miKlmSav3
			// 
			this.miKlmSav3.Index = 5;
			this.miKlmSav3.Text = "Bewaar kolominstellingen 3";
			this.miKlmSav3.Click += new System.EventHandler(this.micmKlmSav3_Click);
			// 
			// miKlmRes3
			// 
			this.miKlmRes3.Index = 6;
			this.miKlmRes3.Text = "Haal kolominstellingen 3 terug";
			this.miKlmRes3.Click += new System.EventHandler(this.micmKlmRes3_Click);
			// 
			// miSelectie
			// 
			this.miSelectie.Index = 1;
			this.miSelectie.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.miSelectie1,
																					   this.miSelectie2,
																					   this.miSelectie3,
																					   this.miResetAllSel});
			this.miSelectie.Text = "Se&lectie";
			// 
			// miSelectie1
			// 
			this.miSelectie1.Index = 0;
			this.miSelectie1.Text = "Selectie &1";
			this.miSelectie1.Click += new System.EventHandler(this.miSelectie1_Click);
			// 
			// miSelectie2
			// 
			this.miSelectie2.Index = 1;
			this.miSelectie2.Text = "Selectie &2";
			this.miSelectie2.Click += new System.EventHandler(this.miSelectie2_Click);
			// 
			// miSelectie3
			// 
			this.miSelectie3.Index = 2;
			this.miSelectie3.Text = "Selectie &3";
			this.miSelectie3.Click += new System.EventHandler(this.miSelectie3_Click);
			// 
			// miResetAllSel
			// 
			this.miResetAllSel.Index = 3;
			this.miResetAllSel.Text = "Reset alle Selecties";
			this.miResetAllSel.Click += new System.EventHandler(this.miResetAll_Click);
			// 
			// miSortering
			// 
			this.miSortering.Index = 2;
			this.miSortering.Text = "&Sortering";
			this.miSortering.Click += new System.EventHandler(this.miSortering_Click);
			// 
			// miOptellen
			// 
			this.miOptellen.Index = 3;
			this.miOptellen.Text = "&Optellen";
			this.miOptellen.Click += new System.EventHandler(this.miOptellen_Click);
			// 
			// miIcons
			// 
			this.miIcons.Index = 4;
			this.miIcons.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.miBigIcon,
																					this.miSmallIcon});
			this.miIcons.Text = "&Knoppenbalk";
			// 
			// miBigIcon
			// 
			this.miBigIcon.Index = 0;
			this.miBigIcon.RadioCheck = true;
			this.miBigIcon.Text = "Grote pictogrammen";
			this.miBigIcon.Click += new System.EventHandler(this.miBigIcon_Click);
			// 
			// miSmallIcon
			// 
			this.miSmallIcon.Checked = true;
			this.miSmallIcon.Index = 1;
			this.miSmallIcon.RadioCheck = true;
			this.miSmallIcon.Text = "Kleine pictogrammen";
			this.miSmallIcon.Click += new System.EventHandler(this.miSmallIcon_Click);
			// 
			// miInfo
			// 
			this.miInfo.Index = 3;
			this.miInfo.Text = "&Info";
			this.miInfo.Click += new System.EventHandler(this.miInfo_Click);
			// 
			// toolBar1
			// 
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.tlSep1,
																						this.tlSep2,
																						this.tlExit,
																						this.tlImport,
																						this.tlImportIE,
																						this.tlSep3,
																						this.tlPrintPreview,
																						this.tlPrint,
																						this.tlSep4,
																						this.tlBeheerRubrieken,
																						this.tlReadOnly,
																						this.tlDelAll,
																						this.tlSep5,
																						this.tlFind,
																						this.tlFindNext,
																						this.tlSep6,
																						this.tlStdBreedte,
																						this.tlSelectie,
																						this.tlSort,
																						this.tlSom,
																						this.tlIconSize});
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(952, 28);
			this.toolBar1.TabIndex = 11;
			this.toolBar1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.toolBar1_MouseMove);
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			this.toolBar1.ButtonDropDown += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonDropDown);
			// 
			// tlSep1
			// 
			this.tlSep1.Name = "tlSep1";
			this.tlSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tlSep2
			// 
			this.tlSep2.Name = "tlSep2";
			this.tlSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tlExit
			// 
			this.tlExit.ImageIndex = 0;
			this.tlExit.Name = "tlExit";
			this.tlExit.ToolTipText = "Sluit het programma af. Alle wijzigingen zijn al opgeslagen.";
			// 
			// tlImport
			// 
			this.tlImport.ImageIndex = 0;
			this.tlImport.Name = "tlImport";
			this.tlImport.ToolTipText = "Importeer CSV-bestanden uit \'GiroTel\' en van \'Mijn Postbank\' IN CSV FORMAAT.";
			// 
			// tlImportIE
			// 
			this.tlImportIE.ImageIndex = 0;
			this.tlImportIE.Name = "tlImportIE";
			this.tlImportIE.ToolTipText = "Importeer CSV-bestanden rechtstreeks vanaf het internet";
			// 
			// tlSep3
			// 
			this.tlSep3.Name = "tlSep3";
			this.tlSep3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tlPrintPreview
			// 
			this.tlPrintPreview.ImageIndex = 0;
			this.tlPrintPreview.Name = "tlPrintPreview";
			this.tlPrintPreview.ToolTipText = "Afdrukvoorbeeld zodat u weet wat er op de printer zou verschijnen";
			// 
			// tlPrint
			// 
			this.tlPrint.ImageIndex = 0;
			this.tlPrint.Name = "tlPrint";
			this.tlPrint.ToolTipText = "Afdrukken van de gegevens op de printer, zoals die nu op het scherm staan";
			// 
			// tlSep4
			// 
			this.tlSep4.Name = "tlSep4";
			this.tlSep4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tlBeheerRubrieken
			// 
			this.tlBeheerRubrieken.ImageIndex = 0;
			this.tlBeheerRubrieken.Name = "tlBeheerRubrieken";
			this.tlBeheerRubrieken.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.tlBeheerRubrieken.ToolTipText = "Wisselen tussen het beheer van de rubriek en het rekeningoverzicht.";
			// 
			// tlReadOnly
			// 
			this.tlReadOnly.ImageIndex = 0;
			this.tlReadOnly.Name = "tlReadOnly";
			this.tlReadOnly.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.tlReadOnly.ToolTipText = "Wijzigingen aanbrengen. Deze knop is om wijzigingen per ongeluk te voorkomen.";
			// 
			// tlDelAll
			// 
			this.tlDelAll.ImageIndex = 0;
			this.tlDelAll.Name = "tlDelAll";
			this.tlDelAll.ToolTipText = "Verwijder alle regels en rubrieken. Daarna moet er weer geïmporteerd worden.";
			// 
			// tlSep5
			// 
			this.tlSep5.Name = "tlSep5";
			this.tlSep5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tlFind
			// 
			this.tlFind.Name = "tlFind";
			this.tlFind.ToolTipText = "Zoeken naar een tekst in een willekeurig veld.";
			// 
			// tlFindNext
			// 
			this.tlFindNext.Enabled = false;
			this.tlFindNext.Name = "tlFindNext";
			this.tlFindNext.ToolTipText = "Verder zoeken met de eerder opgegeven tekst.";
			// 
			// tlSep6
			// 
			this.tlSep6.Name = "tlSep6";
			this.tlSep6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tlStdBreedte
			// 
			this.tlStdBreedte.DropDownMenu = this.cmKolom;
			this.tlStdBreedte.ImageIndex = 0;
			this.tlStdBreedte.Name = "tlStdBreedte";
			this.tlStdBreedte.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tlStdBreedte.ToolTipText = "Standaard kolombreedte. De indeling terugbrengen naar de standaard.";
			// 
			// tlSelectie
			// 
			this.tlSelectie.DropDownMenu = this.cmSelectie;
			this.tlSelectie.ImageIndex = 0;
			this.tlSelectie.Name = "tlSelectie";
			this.tlSelectie.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tlSelectie.ToolTipText = "Maximaal 3 selecties. Het resultaat van de selecties bij elkaar wordt getoond.";
			// 
			// cmSelectie
			// 
			this.cmSelectie.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.miCmSel1,
																					   this.miCmSel2,
																					   this.miCmSel3,
																					   this.miCmSelResetAll});
			// 
			// miCmSel1
			// 
			this.miCmSel1.Index = 0;
			this.miCmSel1.Text = "Selectie &1";
			this.miCmSel1.Click += new System.EventHandler(this.miSelectie1_Click);
			// 
			// miCmSel2
			// 
			this.miCmSel2.Index = 1;
			this.miCmSel2.Text = "Selectie &2";
			this.miCmSel2.Click += new System.EventHandler(this.miSelectie2_Click);
			// 
			// miCmSel3
			// 
			this.miCmSel3.Index = 2;
			this.miCmSel3.Text = "Selectie &3";
			this.miCmSel3.Click += new System.EventHandler(this.miSelectie3_Click);
			// 
			// miCmSelResetAll
			// 
			this.miCmSelResetAll.Index = 3;
			this.miCmSelResetAll.Text = "&Reset alle Selecties";
			this.miCmSelResetAll.Click += new System.EventHandler(this.miResetAll_Click);
			// 
			// tlSort
			// 
			this.tlSort.ImageIndex = 0;
			this.tlSort.Name = "tlSort";
			this.tlSort.ToolTipText = "Sorteer het rekeningoverzicht zoals gewenst.";
			// 
			// tlSom
			// 
			this.tlSom.ImageIndex = 0;
			this.tlSom.Name = "tlSom";
			this.tlSom.ToolTipText = "Bepaal de som van de nu getoonde regels.";
			// 
			// tlIconSize
			// 
			this.tlIconSize.DropDownMenu = this.cmIconSize;
			this.tlIconSize.ImageIndex = 0;
			this.tlIconSize.Name = "tlIconSize";
			this.tlIconSize.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tlIconSize.ToolTipText = "Deze knoppen in het groot of in het klein.";
			// 
			// cmIconSize
			// 
			this.cmIconSize.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.miCmBigIcon,
																					   this.miCmSmallIcon});
			// 
			// miCmBigIcon
			// 
			this.miCmBigIcon.Index = 0;
			this.miCmBigIcon.RadioCheck = true;
			this.miCmBigIcon.Text = "Grote pictogrammen";
			this.miCmBigIcon.Click += new System.EventHandler(this.miBigIcon_Click);
			// 
			// miCmSmallIcon
			// 
			this.miCmSmallIcon.Checked = true;
			this.miCmSmallIcon.Index = 1;
			this.miCmSmallIcon.RadioCheck = true;
			this.miCmSmallIcon.Text = "Kleine pictogrammen";
			this.miCmSmallIcon.Click += new System.EventHandler(this.miSmallIcon_Click);
			// 
			// cmDataGridUpdate
			// 
			this.cmDataGridUpdate.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.miDelRij,
																							 this.miToon2});
			// 
			// miDelRij
			// 
			this.miDelRij.Index = 0;
			this.miDelRij.Text = "Rij &verwijderen";
			this.miDelRij.Click += new System.EventHandler(this.miDelRij_Click);
			// 
			// miToon2
			// 
			this.miToon2.Index = 1;
			this.miToon2.Text = "&Toon regel";
			this.miToon2.Click += new System.EventHandler(this.miToon_Click);
			// 
			// cmDataGridReadOnly
			// 
			this.cmDataGridReadOnly.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							   this.miToon1});
			// 
			// miToon1
			// 
			this.miToon1.Index = 0;
			this.miToon1.Text = "&Toon regel";
			this.miToon1.Click += new System.EventHandler(this.miToon_Click);
			// 
			// cmKolom
			// 
			this.cmKolom.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.micmStdKolom,
																					this.micmKlmSav1,
																					this.micmKlmRes1,
																					this.micmKlmSav2,
																					this.micmKlmRes2,
																					this.micmKlmSav3,
																					this.micmKlmRes3});
			// 
			// micmStdKolom
			// 
			this.micmStdKolom.Index = 0;
			this.micmStdKolom.Text = "Standaard kolombreedte";
			this.micmStdKolom.Click += new System.EventHandler(this.miStdKolom_Click);
			// 
			// micmKlmSav1
			// 
			this.micmKlmSav1.Index = 1;
			this.micmKlmSav1.Text = "Bewaar kolominstellingen 1";
			this.micmKlmSav1.Click += new System.EventHandler(this.micmKlmSav1_Click);
			// 
			// micmKlmRes1
			// 
			this.micmKlmRes1.Index = 2;
			this.micmKlmRes1.Text = "Haal kolominstellingen 1 terug";
			this.micmKlmRes1.Click += new System.EventHandler(this.micmKlmRes1_Click);
			// 
			// micmKlmSav2
			// 
			this.micmKlmSav2.Index = 3;
			this.micmKlmSav2.Text = "Bewaar kolominstellingen 2";
			this.micmKlmSav2.Click += new System.EventHandler(this.micmKlmSav2_Click);
			// 
			// micmKlmRes2
			// 
			this.micmKlmRes2.Index = 4;
			this.micmKlmRes2.Text = "Haal kolominstellingen 2 terug";
			this.micmKlmRes2.Click += new System.EventHandler(this.micmKlmRes2_Click);
			// 
			// micmKlmSav3
			// 
			this.micmKlmSav3.Index = 5;
			this.micmKlmSav3.Text = "Bewaar kolominstellingen 3";
			this.micmKlmSav3.Click += new System.EventHandler(this.micmKlmSav3_Click);
			// 
			// micmKlmRes3
			// 
			this.micmKlmRes3.Index = 6;
			this.micmKlmRes3.Text = "Haal kolominstellingen 3 terug";
			this.micmKlmRes3.Click += new System.EventHandler(this.micmKlmRes3_Click);
			// 
			// dataGrid1
			// 
			this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.DataSource = this.dataSet11.Betalingen;
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(8, 32);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(936, 264);
			this.dataGrid1.TabIndex = 10;
			this.dataGrid1.StyleChanged += new System.EventHandler(this.dataGrid1_StyleChanged);
			this.dataGrid1.Scroll += new System.EventHandler(this.dataGrid1_Scroll);
			this.dataGrid1.SizeChanged += new System.EventHandler(this.dataGrid1_SizeChanged);
			this.dataGrid1.DoubleClick += new System.EventHandler(this.dataGrid1_DoubleClick);
			this.dataGrid1.Leave += new System.EventHandler(this.dataGrid1_Leave);
			this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
			this.dataGrid1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGrid1_MouseMove);
			this.dataGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGrid1_MouseDown);
			this.dataGrid1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGrid1_KeyDown);
			// 
			// dataSet11
			// 
			this.dataSet11.DataSetName = "DataSet1";
			this.dataSet11.Locale = new System.Globalization.CultureInfo("nl-NL");
			this.dataSet11.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// BetalingenTableStyle
			// 
			this.BetalingenTableStyle.DataGrid = this.dataGrid1;
			this.BetalingenTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																													this.RekeningStyle,
																													this.DatumStyle,
																													this.CodeStyle,
																													this.NaamStyle,
																													this.BedragStyle,
																													this.AfBijStyle,
																													this.SaldoStyle,
																													this.TegenrekeningStyle,
																													this.RubriekStyle,
																													this.MededelingenStyle});
			this.BetalingenTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.BetalingenTableStyle.MappingName = BETALINGEN;
			// 
			// RekeningStyle
			// 
			this.RekeningStyle.Format = "";
			this.RekeningStyle.FormatInfo = null;
			this.RekeningStyle.HeaderText = "Rekening";
			this.RekeningStyle.MappingName = "Rekening";
			this.RekeningStyle.NullText = "";
			this.RekeningStyle.ReadOnly = true;
			this.RekeningStyle.Width = 75;
			// 
			// DatumStyle
			// 
			this.DatumStyle.Format = "dd-MM-yyyy";
			this.DatumStyle.FormatInfo = null;
			this.DatumStyle.HeaderText = "Datum";
			this.DatumStyle.MappingName = "Datum";
			this.DatumStyle.NullText = "";
			this.DatumStyle.ReadOnly = true;
			this.DatumStyle.Width = 75;
			// 
			// CodeStyle
			// 
			this.CodeStyle.Format = "";
			this.CodeStyle.FormatInfo = null;
			this.CodeStyle.HeaderText = "Code";
			this.CodeStyle.MappingName = "Code";
			this.CodeStyle.NullText = "";
			this.CodeStyle.Width = 40;
			// 
			// NaamStyle
			// 
			this.NaamStyle.Format = "";
			this.NaamStyle.FormatInfo = null;
			this.NaamStyle.HeaderText = "Naam";
			this.NaamStyle.MappingName = "Naam";
			this.NaamStyle.NullText = "";
			this.NaamStyle.Width = 150;
			// 
			// BedragStyle
			// 
			this.BedragStyle.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.BedragStyle.Format = "c";
			this.BedragStyle.FormatInfo = null;
			this.BedragStyle.HeaderText = "Bedrag";
			this.BedragStyle.MappingName = "Bedrag";
			this.BedragStyle.NullText = "";
			this.BedragStyle.Width = 75;
			// 
			// AfBijStyle
			// 
			this.AfBijStyle.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.AfBijStyle.Format = "";
			this.AfBijStyle.FormatInfo = null;
			this.AfBijStyle.HeaderText = "Af Bij";
			this.AfBijStyle.MappingName = "AfBij";
			this.AfBijStyle.NullText = "";
			this.AfBijStyle.Width = 40;
			// 
			// SaldoStyle
			// 
			this.SaldoStyle.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.SaldoStyle.Format = "c";
			this.SaldoStyle.FormatInfo = null;
			this.SaldoStyle.HeaderText = "Saldo";
			this.SaldoStyle.MappingName = "Saldo";
			this.SaldoStyle.NullText = "";
			this.SaldoStyle.Width = 75;
			// 
			// TegenrekeningStyle
			// 
			this.TegenrekeningStyle.Format = "";
			this.TegenrekeningStyle.FormatInfo = null;
			this.TegenrekeningStyle.HeaderText = "Tegenrekening";
			this.TegenrekeningStyle.MappingName = "Tegenrekening";
			this.TegenrekeningStyle.NullText = "";
			this.TegenrekeningStyle.Width = 90;
			// 
			// RubriekStyle
			// 
			this.RubriekStyle.Format = "";
			this.RubriekStyle.FormatInfo = null;
			this.RubriekStyle.HeaderText = RUBRIEK;
			this.RubriekStyle.MappingName = RUBRIEK;
			this.RubriekStyle.NullText = "";
			this.RubriekStyle.Width = 75;
			// 
			// MededelingenStyle
			// 
			this.MededelingenStyle.Format = "";
			this.MededelingenStyle.FormatInfo = null;
			this.MededelingenStyle.HeaderText = "Mededelingen";
			this.MededelingenStyle.MappingName = "Mededelingen";
			this.MededelingenStyle.NullText = "";
			this.MededelingenStyle.Width = 202;
			// 
			// RubriekenTableStyle
			// 
			this.RubriekenTableStyle.DataGrid = this.dataGrid1;
			this.RubriekenTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												   this.RubriekenStyle});
			this.RubriekenTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.RubriekenTableStyle.MappingName = RUBRIEK;
			this.RubriekenTableStyle.RowHeaderWidth = 30;
			// 
			// RubriekenStyle
			// 
			this.RubriekenStyle.Format = "";
			this.RubriekenStyle.FormatInfo = null;
			this.RubriekenStyle.HeaderText = RUBRIEK;
			this.RubriekenStyle.MappingName = "rubriek";
			this.RubriekenStyle.NullText = "";
			this.RubriekenStyle.Width = 400;
			// Added once both table styles have their MappingName: Mono refuses two table styles
			// with the same name, and an empty one counts.
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.BetalingenTableStyle,
																								  this.RubriekenTableStyle});
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(952, 321);
			this.Controls.Add(this.cbRek);
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.dataGrid1);
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.Text = "GiroTelling";
			this.SizeChanged += new System.EventHandler(this.Form1_SizeChanged);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
			this.Load += new System.EventHandler(this.Form1_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSet11)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Applies the first row of one named table (cfg, cfg1, cfg2 or cfg3) from giro.cfg: column
		/// widths, window state and size, scrollbar width, icon size and selected account. A
		/// missing file, table or column, or a bad value, ends reading at that point without a
		/// message and keeps what was already applied.
		/// </summary>
		private void LeesCfg(string cfg)
		{
			// Keeps Style_WidthChanged from redistributing space while the saved widths are put
			// back one by one.
			Style_WidthChangedBezig = true;
			System.Data.DataSet ds = new System.Data.DataSet("giro");
			try
			{
				ds.ReadXml(curdir+"\\giro.cfg");
				if (ds.Tables.Contains(cfg))
				{
					System.Data.DataTable cf = ds.Tables[cfg];
					RekeningStyle.Width			= Convert.ToInt32(cf.Rows[0]["Rekening"]);
					DatumStyle.Width			= Convert.ToInt32(cf.Rows[0]["Datum"]);
					CodeStyle.Width				= Convert.ToInt32(cf.Rows[0]["Code"]);
					NaamStyle.Width				= Convert.ToInt32(cf.Rows[0]["Naam"]);
					BedragStyle.Width			= Convert.ToInt32(cf.Rows[0]["Bedrag"]);
					AfBijStyle.Width			= Convert.ToInt32(cf.Rows[0]["AfBij"]);
					SaldoStyle.Width			= Convert.ToInt32(cf.Rows[0]["Saldo"]);
					TegenrekeningStyle.Width	= Convert.ToInt32(cf.Rows[0]["Tegenrekening"]);
					RubriekStyle.Width			= Convert.ToInt32(cf.Rows[0][RUBRIEK]);
					MededelingenStyle.Width		= Convert.ToInt32(cf.Rows[0]["Mededelingen"]);
					// Off so that the window resize below does not shift the Mededelingen width
					// that was just loaded.
					SizeChangedDoen = false;
					WindowState = (FormWindowState)Convert.ToInt32(cf.Rows[0]["State"]);
					// Height and width are applied only to a normal window. A maximized or
					// minimized state takes its size from the system.
					if (WindowState == FormWindowState.Normal)
					{ 
						this.Height					= Convert.ToInt32(cf.Rows[0]["PosH"]);
						this.Width					= Convert.ToInt32(cf.Rows[0]["PosW"]);
					}
					CurVscrollbarWidth			= Convert.ToInt32(cf.Rows[0]["VrgW"]);
					// Only a saved true changes the toolbar. A saved false leaves the icon size as
					// it is.
					if (Convert.ToBoolean(cf.Rows[0]["Icons"]))
					{
						miBigIcon_Click(null,null);
					}
					cbRek.SelectedItem			= (string) cf.Rows[0]["SelRek"];
				}
			} 
			catch  
			{
			}
			SizeChangedDoen = true;
			Style_WidthChangedBezig = false;
			// Runs the resize logic once with the guards restored, so Mededelingen catches up with
			// any grid width change that happened while resizing was off.
			Form1_SizeChanged(null,null);
		}

		/// <summary>
		/// Reads the existing giro.cfg first, so the other named tables survive, then replaces the
		/// rows of the named table with one row of current settings and writes the whole DataSet
		/// back. Any error is ignored, so closing the form never fails over the cfg file.
		/// </summary>
		private void SchrijfCfg(string cfg) 
		{
			System.Data.DataSet ds = new System.Data.DataSet("giro");
			try
			{
				if (System.IO.File.Exists(curdir+"\\giro.cfg"))
					ds.ReadXml(curdir+"\\giro.cfg");
				System.Data.DataTable cf = null;
				// The table is created with typed columns on its first save. The column order must
				// match the value array added below.
				if (!ds.Tables.Contains(cfg)) 
				{
					ds.Tables.Add(cfg);
					cf = ds.Tables[cfg];
					cf.Columns.Add("Rekening"		,typeof(int));
					cf.Columns.Add("Datum"			,typeof(int));
					cf.Columns.Add("Code"			,typeof(int));
					cf.Columns.Add("Naam"			,typeof(int));
					cf.Columns.Add("Bedrag"			,typeof(int));
					cf.Columns.Add("AfBij"			,typeof(int));
					cf.Columns.Add("Saldo"			,typeof(int));
					cf.Columns.Add("Tegenrekening"	,typeof(int));
					cf.Columns.Add(RUBRIEK			,typeof(int));
					cf.Columns.Add("Mededelingen"	,typeof(int));
					cf.Columns.Add("PosH"			,typeof(int));
					cf.Columns.Add("PosW"			,typeof(int));
					cf.Columns.Add("State"			,typeof(int));
					cf.Columns.Add("VrgW"			,typeof(int));
					cf.Columns.Add("SelRek"			,typeof(string));
					cf.Columns.Add("Icons"			,typeof(bool));
				}
				else
					cf = ds.Tables[cfg];
				// Each named table holds exactly one row.
				cf.Rows.Clear();
				cf.Rows.Add(new object[] {
											RekeningStyle.Width
											,DatumStyle.Width
											,CodeStyle.Width
											,NaamStyle.Width
											,BedragStyle.Width
											,AfBijStyle.Width
											,SaldoStyle.Width
											,TegenrekeningStyle.Width
											,RubriekStyle.Width
											,MededelingenStyle.Width
											,this.Height
											,this.Width
											,(int)WindowState
											,CurVscrollbarWidth
											,(cbRek.SelectedItem != null)?cbRek.SelectedItem:""
											,miBigIcon.Checked
										 });
				ds.WriteXml(curdir+"\\giro.cfg");
			} 
			catch
			{
			}
		}

		/// <summary>
		/// Sets formats and editability as the current cell moves in the payments view. In edit
		/// mode the Bedrag (4) and Saldo (6) cells show "N2" with no group separator, so the text
		/// can be edited and parsed back; elsewhere they show currency. For example, 1234.5 shows
		/// as 1234,50 under a Dutch culture instead of a currency string with a thousands
		/// separator.
		/// </summary>
		private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
		{
			if (!miRubrieken.Checked)
			{
				// This is the user's chosen mode, not the grid's current ReadOnly, which this
				// method itself changes.
				bool dg1ro = getDataGrid1ReadOnly();
				if (!dg1ro && dataGrid1.CurrentCell.ColumnNumber == 4)
				{
					// The culture copy is made only once and then kept on the column style.
					if (BedragStyle.FormatInfo == null)
					{
						System.Globalization.NumberFormatInfo bf = (System.Globalization.NumberFormatInfo)System.Globalization.NumberFormatInfo.CurrentInfo.Clone();
						bf.NumberGroupSeparator = "";
						BedragStyle.FormatInfo = bf;
					}
					BedragStyle.Format = "N2";
				}
				else 
				{
					BedragStyle.Format = "C";
				}
				if (!dg1ro && dataGrid1.CurrentCell.ColumnNumber == 6)
				{
					if (SaldoStyle.FormatInfo == null)
					{
						System.Globalization.NumberFormatInfo bf = (System.Globalization.NumberFormatInfo)System.Globalization.NumberFormatInfo.CurrentInfo.Clone();
						bf.NumberGroupSeparator = "";
						SaldoStyle.FormatInfo = bf;
					}
					SaldoStyle.Format = "N2";
				}
				else 
				{
					SaldoStyle.Format = "C";
				}
				// The Rubriek cell (column 8) of an existing row stays editable in read-only mode,
				// so categories can be assigned without unlocking the other fields. The new-entry
				// row follows the chosen mode.
				if ((dataGrid1.CurrentCell.ColumnNumber == 8 && !((DataRowView)dgCMbet.Current).IsNew) || !dg1ro)
				{
					dataGrid1.ReadOnly = false;
				}
				else 
				{
					dataGrid1.ReadOnly = dg1ro;
				}
			}
			else
				dataGrid1.ReadOnly = false;
		}

		/// <summary>
		/// Net effect on a new row: Rekening and Datum are editable and Saldo is locked. On an
		/// existing row the reverse holds: Rekening and Datum are locked and Saldo can be typed
		/// over. The chained assignment sets all three and the next line overrides Saldo.
		/// </summary>
		private void dgCMbet_CurrentChanged(object sender, System.EventArgs e)
		{
			try 
			{
				if (((DataRowView)dgCMbet.Current).IsNew) 
				{
					SaldoStyle.ReadOnly = RekeningStyle.ReadOnly = DatumStyle.ReadOnly = false;
					SaldoStyle.ReadOnly = true;
				}
				else 
				{
					SaldoStyle.ReadOnly = RekeningStyle.ReadOnly = DatumStyle.ReadOnly = true;
					SaldoStyle.ReadOnly = false;
				}
			}
			catch
			{
				SaldoStyle.ReadOnly = RekeningStyle.ReadOnly = DatumStyle.ReadOnly = false;
				SaldoStyle.ReadOnly = true;
			}
		}

		/// <summary>
		/// Locks a category cell when it is the blank category or when any payment uses it.
		/// Rubriek_RowChanging reads the same flag to refuse deleting that row.
		/// </summary>
		private void dgCMrub_CurrentChanged(object sender, System.EventArgs e)
		{
			try 
			{
				if (!((DataRowView)dgCMrub.Current).IsNew) 
				{
					String rub = ((DataRowView)dgCMrub.Current).Row.ItemArray[0].ToString().Trim();
					// Single quotes are doubled for the filter expression, so a category named
					// d'Arc is looked up as 'd''Arc'.
					RubriekenStyle.ReadOnly = (rub == "" || dataSet11.Betalingen.Select(RUBRIEK+" = '"+rub.Replace("'","''")+"'").Length > 0);
				}
				else 
				{
					RubriekenStyle.ReadOnly = false;
				}
			}
			catch
			{
				RubriekenStyle.ReadOnly = false;
			}
		}

		/// <summary>
		/// The layout of giro.cfg is read once the form's load-time scaling is done, so that it
		/// keeps the saved size.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			LeesCfg("cfg");
		}

		/// <summary>
		/// The call with false raises the flag, so the call with true writes the payments now
		/// instead of at a later idle. Then categories and the default layout are saved.
		/// </summary>
		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.BijwerkenBetalingen(false);
			this.BijwerkenBetalingen(true);
			oleDBdaRubriek.Update(dataSet11);
			SchrijfCfg("cfg");
		}

		/// <summary>
		/// Takes up to verdeel pixels from one column without going below MinimumColumnWidth, and
		/// lowers verdeel by what it took. Width 202 with verdeel 100 gives 102 and verdeel 0;
		/// width 120 with verdeel 100 gives 50 and verdeel 30. Columns already at 50 or less are
		/// left alone.
		/// </summary>
		private void CorrigeerColumnWidth(DataGridColumnStyle dgc, ref int verdeel)
		{
			if (dgc.Width > MinimumColumnWidth)
			{
				int verschil = dgc.Width-MinimumColumnWidth;
				if (verschil > verdeel) 
				{
					dgc.Width -= verdeel;
					verdeel = 0;
				}
				else 
				{
					verdeel -= verschil;
					dgc.Width = MinimumColumnWidth;
				}
			}
		}

		/// <summary>
		/// Sums Af and Bij over the rows that pass the current RowFilter and shows both totals and
		/// Bij minus Af in the Totaal dialog. The view's Sort does not affect the totals.
		/// </summary>
		private void miOptellen_Click(object sender, System.EventArgs e)
		{
			decimal Af = 0;
			decimal Bij = 0;
			DataSet1.BetalingenRow[] dbr = (DataSet1.BetalingenRow[])(dataSet11.Betalingen.Select(((DataView)dgCMbet.List).RowFilter));
			foreach (DataSet1.BetalingenRow r in dbr)
			{
				// Each amount is rounded to two decimals through an en-US "N2" string before it is
				// added. For example, 1234.567 becomes "1,234.57" and is parsed back as 1234.57.
				System.IFormatProvider enUS = new System.Globalization.CultureInfo("en-US");
				String sBedrag = r.Bedrag.ToString("N2",enUS);
				decimal dBedrag = Convert.ToDecimal(sBedrag,enUS);
				if (r.AfBij)
					Bij += dBedrag;
				else 
					Af += dBedrag;
			}
			Totaal frTot = new Totaal();
			frTot.lbAf.Text = Af.ToString("c");
			frTot.lbBij.Text = Bij.ToString("c");
			frTot.lbTot.Text = (Bij-Af).ToString("c");
			frTot.ShowDialog(this);
		}

		/// <summary>
		/// Builds the view's RowFilter from the account choice and the three selections. Account
		/// 123 with selections 1 and 3 gives "Rekening = '123' AND ((s1) OR (s3))"; without an
		/// account it gives "(s1) OR (s3)"; with neither it gives "", which shows every row.
		/// </summary>
		private void ZetFilter()
		{
			string filter = "";
			bool nwfilt = true;
			bool AND = false;
			// No account condition is added when nothing is selected, when the blank entry is
			// selected, or when ALLE is selected.
			if (cbRek.SelectedIndex != -1 && (string) cbRek.SelectedItem != "" && cbRek.Text != ALLE )
			{
				filter = "Rekening = '"+cbRek.Text+"'";
				AND = true;
			}
			string s;
			s = selectie1.MaakFilter();
			if (s != "")
			{
				if (AND)
					filter += " AND (";
				AND = false;
				if (!nwfilt)
					filter += " OR ";
				nwfilt = false;
				filter += "("+s+")"; 
			}
			s = selectie2.MaakFilter();
			if (s != "")
			{
				if (AND)
					filter += " AND (";
				AND = false;
				if (!nwfilt)
					filter += " OR ";
				nwfilt = false;
				filter += "("+s+")"; 
			}
			s = selectie3.MaakFilter();
			if (s != "")
			{
				if (AND)
					filter += " AND (";
				AND = false;
				if (!nwfilt)
					filter += " OR ";
				nwfilt = false;
				filter += "("+s+")"; 
			}
			// The account holds for every selection: the parenthesis opened after it closes
			// behind the last selection.
			if (!nwfilt && filter.StartsWith("Rekening"))
				filter += ")";
			// Mono's read-only DataGrid fails when its list goes from no rows to some, and then
			// shows none and takes no clicks. Unbound while the filter changes, it is bound anew
			// to the rows the filter shows.
			bool leeg = dgCMbet.Count == 0 && dataGrid1.DataSource == dataSet11.Betalingen;
			if (leeg)
				dataGrid1.DataSource = null;
			((DataView)dgCMbet.List).RowFilter = filter;
			if (leeg)
				dataGrid1.DataSource = dataSet11.Betalingen;
		}

		/// <summary>
		/// Passes the chosen account to selectie1, or "" for none or ALLE, and refilters.
		/// </summary>
		private void cbRek_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			selectie1.Rekening = "";
			if (cbRek.SelectedIndex != -1 && (string) cbRek.SelectedItem != "")
			{
				if (cbRek.Text != ALLE)
				{
					selectie1.Rekening = cbRek.Text;
				}
			}
			ZetFilter();
		}

		private void miExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void miImport_Select(object sender, System.EventArgs e)
		{
			statusBar1.Text = ImportToolTip;
		}

		private void miExit_Select(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Switching from edit mode to read-only first hides open cell editors, and moves off the
		/// new-entry row when other rows exist, before the grid is locked. Other switches only set
		/// the flag and the grid.
		/// </summary>
		private void setDataGrid1ReadOnly(bool Value)
		{
			if (dataGrid1ReadOnly != Value && Value != false)
			{
				if (this.dataGrid1.CurrentCell.ColumnNumber > 0)
				{
					dataGrid1_Leave(null, null);
				}
				// Moving off the new-entry row lets the grid drop that row when nothing was
				// typed in it, as it does when the user leaves it.
				if (dgCMbet.Count > 1 && ((DataRowView)dgCMbet.Current).IsNew)
				{
					dataGrid1.CurrentRowIndex = dgCMbet.Count - 2;
				}
			}
			dataGrid1ReadOnly = Value;
			dataGrid1.ReadOnly = dataGrid1ReadOnly;
		}

		private bool getDataGrid1ReadOnly()
		{
			return(dataGrid1ReadOnly);
		}
		
		/// <summary>
		/// A checked miUpdate means editing is on, so its old state is exactly the read-only value
		/// to apply before the check is flipped. The cell handler then recomputes formats and the
		/// grid's ReadOnly.
		/// </summary>
		private void miReadOnly_CheckedChanged(object sender, System.EventArgs e)
		{
			setDataGrid1ReadOnly(miUpdate.Checked);
			miUpdate.Checked = !miUpdate.Checked;
			tlReadOnly.Pushed = miUpdate.Checked;
			dataGrid1_CurrentCellChanged(sender,e);
		}

		/// <summary>
		/// Toggles between the payments view and category management. Leaving saves the categories,
		/// rebinds the grid to Betalingen, restores the chosen edit mode and the column locks, and
		/// catches up on resizes skipped meanwhile. Entering disables printing, searching and the
		/// edit toggle, remembers the find-next state and binds the grid to Rubriek.
		/// </summary>
		private void miRubrieken_CheckedChanged(object sender, System.EventArgs e)
		{
			if (miRubrieken.Checked) 
			{
				miRubrieken.Checked = false;
				miUpdate.Enabled = true;
				tlReadOnly.Enabled = true;
				miPrint.Enabled = true;
				tlPrint.Enabled = true;
				miPrintPreview.Enabled = true;
				tlPrintPreview.Enabled = true;
				miFind.Enabled = true;
				tlFind.Enabled = true;
				miFindNext.Enabled = tlFindNext.Enabled = savFindNextEnabled;
				tlBeheerRubrieken.Pushed = false;
				// Category edits are written to the database before the payments view returns. The
				// Rubriek drop-down reads the same table through dvRubriek.
				oleDBdaRubriek.Update(dataSet11);
				RubriekenStyle.ReadOnly = false;
				dataGrid1.DataSource = dataSet11.Betalingen;
				setDataGrid1ReadOnly(!miUpdate.Checked);
				RekeningStyle.ReadOnly = true;
				DatumStyle.ReadOnly = true;
				dgCMbet_CurrentChanged(null,null);
				Form1_SizeChanged(null,null);
			}
			else 
			{
				miRubrieken.Checked = true;
				miUpdate.Enabled = false;
				tlReadOnly.Enabled = false;
				miPrint.Enabled = false;
				tlPrint.Enabled = false;
				miPrintPreview.Enabled = false;
				tlPrintPreview.Enabled = false;
				miFind.Enabled = false;
				tlFind.Enabled = false;
				savFindNextEnabled = miFindNext.Enabled;
				miFindNext.Enabled = false;
				tlFindNext.Enabled = false;
				tlBeheerRubrieken.Pushed = true;
				setDataGrid1ReadOnly(false);
				RekeningStyle.ReadOnly = false;
				DatumStyle.ReadOnly = false;
				SaldoStyle.ReadOnly = false;
				// The grid picks RubriekenTableStyle because its MappingName matches this table.
				dataGrid1.DataSource = dataSet11.Rubriek;
				dgCMrub_CurrentChanged(null,null);
			}
			dataGrid1.Refresh();
		}

		private void miFind_click(object sender, System.EventArgs e)
		{
			dataGrid1_Leave(sender,e);
			zoek1.ShowDialog();
		}

		private void miFindNext_Click(object sender, System.EventArgs e)
		{
			zoek1.btZoek_Click(null,null);
		}

		/// <summary>
		/// After confirmation, empties the DataSet and deletes every row of both database tables
		/// with direct SQL. DataSet.Clear removes rows without marking them deleted, so an adapter
		/// Update would not delete them. The blank category is then added again and saved.
		/// </summary>
		private void miDelAll_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show("Weet u zeker dat u alle rijen en alle rubrieken wilt verwijderen?",Application.ProductName,MessageBoxButtons.OKCancel,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button2) == DialogResult.OK)
			{
				this.Betalingen_RowChangedDoen = false;
				dataSet11.Clear();
				OleDbCommand cmd = new OleDbCommand("Delete * from Betalingen",oleDbConnection1);
				// The connection is opened only if it was closed, and it is restored to that state
				// afterwards.
				ConnectionState oldcs = oleDbConnection1.State;
				if (oldcs == System.Data.ConnectionState.Closed)
				{
					oleDbConnection1.Open();
				}
				int i = cmd.ExecuteNonQuery();
				statusBar1.Text = i.ToString()+" rijen verwijderd.";
				OleDbCommand cmd2 = new OleDbCommand("Delete * from Rubriek",oleDbConnection1);
				cmd2.ExecuteNonQuery();
				dataSet11.Rubriek.AddRubriekRow("");
				oleDBdaRubriek.Update(dataSet11);
				if (oldcs == System.Data.ConnectionState.Closed)
				{
					oleDbConnection1.Close();
				}
				this.Betalingen_RowChangedDoen = true;
				this.FillRekCombobox(false);
				Form1_SizeChanged(null,null);
			}
		}

		/// <summary>
		/// Restores the default column widths, widens the window to the virtual screen width and
		/// moves it to the left edge. The difference from 960 goes to Mededelingen, or is taken
		/// back from Mededelingen and then Naam. With a form 160 pixels narrower than 960 and no
		/// scrollbar, Mededelingen goes from 202 to 50 (152 taken) and Naam from 150 to 142.
		/// </summary>
		private void miStdKolom_Click(object sender, System.EventArgs e)
		{
			this.Width = 1160;
			this.Width = System.Windows.Forms.SystemInformation.VirtualScreen.Width;
			int verschil = this.Width - 960;
			dataGrid1.Width = 936;
			RekeningStyle.Width = 75;
			DatumStyle.Width = 75;
			CodeStyle.Width = 40;
			NaamStyle.Width = 150;
			BedragStyle.Width = 75;
			AfBijStyle.Width = 40;
			SaldoStyle.Width = 75;
			TegenrekeningStyle.Width = 90;
			RubriekStyle.Width = 75;
			MededelingenStyle.Width = 202 - CurVscrollbarWidth;
			dataGrid1.Width += verschil;
			if (verschil > 0)
			{
				MededelingenStyle.Width += verschil;
			} 
			else 
			{
				verschil *= -1;
				if (verschil > 0)
				{
					CorrigeerColumnWidth(MededelingenStyle,ref verschil);
				}
				if (verschil > 0)
				{
					CorrigeerColumnWidth(NaamStyle,ref verschil);
				}
			}
			Location = new Point(0,Location.Y);
		}

		/// <summary>
		/// From a menu or button the dialog opens with the current sort. In every case the view's
		/// Sort is then set to the string sortering1 builds.
		/// </summary>
		private void miSortering_Click(object sender, System.EventArgs e)
		{
			if (sender != null)
			{
				sortering1.InitVelden(((DataView)dgCMbet.List).Sort);
			  	sortering1.ShowDialog(this);
			}
			((DataView)dgCMbet.List).Sort = sortering1.MaakSortering();
		}

		private void miSelectie1_Click(object sender, System.EventArgs e)
		{
			selectieClick(selectie1);
		}

		private void miSelectie2_Click(object sender, System.EventArgs e)
		{
			selectieClick(selectie2);
		}

		private void miSelectie3_Click(object sender, System.EventArgs e)
		{
			selectieClick(selectie3);
		}

		/// <summary>
		/// Refilters after the dialog, whatever result it returns.
		/// </summary>
		private void selectieClick(Selectie sel)
		{
			sel.ShowDialog(this);
			ZetFilter();
		}

		/// <summary>
		/// Only queues the file. Import(name) stores the name, and the next idle call runs
		/// Import(null), which does the work. A second request is refused while one is still
		/// pending.
		/// </summary>
		private void miImport_Click(object sender, System.EventArgs e)
		{
			if (ImportFileName != "")
			{
					MessageBox.Show(this,"Importeren is nog bezig",Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
			else 
			{
				fd = new OpenFileDialog();
				if (fd.ShowDialog() == DialogResult.OK)
				{
					Import(fd.FileName);
				}
			}
		}

		/// <summary>
		/// With a name it only records the file. With null at idle it parses the CSV and adds new
		/// payments. During parsing the grid is unbound and read-only and RowChanged work is off;
		/// afterwards balances are recomputed, categories are saved, the database write is
		/// scheduled and the grid is rebound.
		/// </summary>
		public void Import(string filename) 
		{
			if (filename != null)
			{
				ImportFileName = filename;
			}
			else
			{
				if (ImportFileName != "") 
				{
					int regnr = 0;
					int toevoeg = 0;
					SizeChangedDoen = false;
					bool dg1ro = dataGrid1.ReadOnly;
					dataGrid1.ReadOnly = true;
					Object dg1ds = dataGrid1.DataSource;
					dataGrid1.DataSource = null;
					this.Betalingen_RowChangedDoen = false;
					try
					{
						// FileShare.ReadWrite lets a file that another program still has open be
						// read.
						using (System.IO.StreamReader sr = new System.IO.StreamReader(new System.IO.FileStream(ImportFileName,System.IO.FileMode.Open,System.IO.FileAccess.Read,System.IO.FileShare.ReadWrite)))
						{
							String line;
							String combiline="";
							// A record may have up to 30 fields. More would raise an error that
							// the outer catch reports with the line number.
							String[] velden = new String[30];
							int i;
							int veld = 0;
							bool tru = false;
							bool eerste = true;
							bool cref = false;
							while ((line=sr.ReadLine()) != null)
							{
								++regnr;
								// Only the first line is checked for the header. A header marks
								// the format that has Af/Bij as words, and the header line itself
								// is not parsed.
								if (eerste && line.StartsWith("\"Datum\""))
								{
									tru = true;
								}
								else
								{
									// A quoted field with no closing quote continues on the next
									// line. The unfinished text is kept in combiline and put in
									// front of the next line, without the line break.
									line = combiline+line;
									combiline = "";
									while (true)
									{
										// A quoted field runs to the next quote, and the rest
										// after the following comma is kept. From
										// "\"Jansen\",12,x" this takes Jansen and keeps "12,x".
										if (line.StartsWith("\""))
										{
											i = line.Substring(1).IndexOf('\"');
											if (i>=0) 
											{
												velden[veld] = line.Substring(1,i);
												line = line.Substring(i+2);
												i = line.IndexOf(',');
												if (i>=0)
												{
													line = line.Substring(i+1);
												}
											}
											else 
											{
												combiline = line;
												line = "";
												break;
											}
										}
										else
										{
											// An unquoted field runs to the next comma, and the
											// last field takes the rest of the line.
											i = line.IndexOf(',');
											if (i>=0)
											{
												velden[veld] = line.Substring(0,i);
												line = line.Substring(i+1);
											}
											else
											{
												velden[veld] = line;
												line = "";
											}
										}
										++veld;
										// An empty remainder ends the record. A trailing comma
										// therefore adds no empty last field.
										if (line == "") 
										{
											// Accepts a header-format record with at least 9
											// fields. Without a header it needs at least 11 fields
											// and either a currency code in field 8 with A or B in
											// field 9, or EUR in field 11 with A or B in field 8.
											// Other lines are counted but not added.
											if ((tru && veld >= 9) || (!tru && 
												veld >= 11 && (
												(velden[8]=="EUR" || velden[8]=="NLG") && 
												(velden[9]=="A" || velden[9]=="B") 
												||
												velden[11]=="EUR" && 
												(velden[8]=="A" || velden[8]=="B")))) 
											{
												DataSet1.BetalingenRow r = dataSet11.Betalingen.NewBetalingenRow();
												if (tru) 
												{
													// Header-format fields: 0 date, 1 name, 2 account, 3
													// counter account, 4 code, 5 Af/Bij, 6 amount in the
													// current culture, 8 message.
													r.AfBij = velden[5]=="Bij";
													r.Bedrag = Convert.ToDecimal(velden[6]);
													r.Code = velden[4];
													r.Datum = System.DateTime.ParseExact(velden[0],new string[] { "dd-MM-yyyy","yyyyMMdd","ddMMyyyy","yyyy-MM-dd"},new System.Globalization.CultureInfo("nl-NL",true),System.Globalization.DateTimeStyles.NoCurrentDateDefault);
													r.Mededelingen = velden[8];
													r.Naam = velden[1];
													// After ConvertReknr, a number longer than 10 digits
													// keeps its last 10. If that does not fit an int,
													// the last 9 are used, otherwise 0. For example,
													// 9876543210 exceeds Int32.MaxValue and becomes
													// 876543210.
													String reknr = ConvertReknr(velden[2]);
													int lreknr = reknr.Length;
													try 
													{
														if (lreknr > 10) 
															r.Rekening = Convert.ToInt32(reknr.Substring(lreknr-10)); 
														else
															r.Rekening = Convert.ToInt32(reknr);
													}
													catch
													{
														try 
														{
															r.Rekening = Convert.ToInt32(reknr.Substring(lreknr-9)); 
														}
														catch
														{
															r.Rekening = 0;
														}
													}
													r.Rubriek = "";
													reknr = ConvertReknr(velden[3]);
													lreknr = reknr.Length;
													if (reknr != "")
													{
														try 
														{
															if (lreknr > 10) 
																r.Tegenrekening = Convert.ToInt32(reknr.Substring(lreknr-10)); 
															else
																r.Tegenrekening = Convert.ToInt32(reknr);
														}
														catch
														{
															try 
															{
																r.Tegenrekening = Convert.ToInt32(reknr.Substring(lreknr-9)); 
															}
															catch
															{
																r.Tegenrekening = 0;
															}
														}
													}
													else 
													{
														r.Tegenrekening = 0;
													}
												}
												else
												{
													// When field 8 holds the currency, Af/Bij is in
													// field 9 and fields 11 to 15 make up the message.
													// Otherwise Af/Bij is in field 8 and the message is
													// field 10. The amount in field 7 uses a dot for
													// decimals, and amounts marked NLG are divided by
													// the factor shown.
													cref = velden[8]=="EUR" || velden[8]=="NLG";
													r.AfBij = velden[cref?9:8]=="B";
													r.Bedrag = Convert.ToDecimal(velden[7],new System.Globalization.CultureInfo("en-US"));
													if (velden[8]=="NLG") 
													{
														r.Bedrag /= 2.20371M;
													}
													r.Code = velden[2];
													r.Datum = System.DateTime.ParseExact(velden[1],"yyyyMMdd",new System.Globalization.CultureInfo("nl-NL",true));
													if (cref) 
													{
														r.Mededelingen = velden[11]+" "+velden[12]+" "+velden[13]+" "+velden[14]+" "+velden[15];
													}
													else 
													{
														r.Mededelingen = velden[10];
													}
													r.Naam = velden[5];
													try
													{
														// An account field with one leading non-digit
														// character is parsed again without it.
														r.Rekening = Convert.ToInt32(velden[0]);
													}
													catch
													{
														r.Rekening = Convert.ToInt32(velden[0].Substring(1));
													}
													r.Rubriek = velden[6];
													if (velden[4] != "")
													{
														try
														{
															r.Tegenrekening = Convert.ToInt32(velden[4]);
														}
														catch
														{
															r.Tegenrekening = Convert.ToInt32(velden[4].Substring(1));
														}
													}
													else 
													{
														r.Tegenrekening = 0;
													}
												}
												// RekDat holds each account's latest date from
												// before the import. A row is added only for an
												// unknown account or a strictly later date, so rows
												// on the last known day are skipped.
												if (!RekDat.ContainsKey(r.Rekening.ToString()) || (DateTime)RekDat[r.Rekening.ToString()] < r.Datum) 
												{
													try 
													{
														if (dataSet11.Rubriek.FindByrubriek(r.Rubriek) == null)
														{
															dataSet11.Rubriek.AddRubriekRow(r.Rubriek); 
														}
														// Takes the first Volgnr from 1 that is still free
														// for this date and account.
														r.Volgnr = 1;
														while (dataSet11.Betalingen.FindByDatumRekeningVolgnr(r.Datum, r.Rekening, r.Volgnr) != null)
														{
															r.Volgnr += 1;
														}
														// A row refused by a constraint or by
														// Betalingen_RowChanging is skipped without a
														// message.
														dataSet11.Betalingen.AddBetalingenRow(r); 
														toevoeg++;
													}
													catch 
													{
													}
												}
											}
											// Fields are cleared so a short record does not
											// inherit values from the previous one.
											for (i = 0; i < veld; ++i) velden[i] = "";
											veld = 0;
											break;
										}
									}
								}
								statusBar1.Text = String.Format("{0} regels verwerkt, {1} toegevoegd",regnr,toevoeg);
								eerste = false;
							}
						}
					} 
					catch (System.Exception e) 
					{
						// Cleared before the message, so the idle handler does not start this
						// import again while the message waits.
						this.ImportFileName = "";
						MessageBox.Show(this,"Regel:"+regnr+"  Error:"+e.Message, Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
					finally
					{
						this.ImportFileName = "";
						// For each account known before the import, calling UpdateSaldo with
						// volgnr 0 takes the balance of the last row on the old last date and
						// carries it forward through every later row.
						foreach(Object o in RekDat.Keys) 
						{
							UpdateSaldo(Convert.ToInt32((string) o),(DateTime)RekDat[o],0,false,null);
						}
						oleDBdaRubriek.Update(dataSet11);
						this.BijwerkenBetalingen(false);
						dataGrid1.DataSource = dg1ds;
						FillRekCombobox(false);
						dataGrid1.ReadOnly = dg1ro;
						SizeChangedDoen = true;
						Form1_SizeChanged(null,null);
						this.Betalingen_RowChangedDoen = true;
					}
				}
			}
		}

		/// <summary>
		/// If the string is longer than 9 characters and starts with a non-digit, the first 9
		/// characters are dropped and spaces removed; leading zeros are then stripped. "AB12CDEF0
		/// 0123 4567" gives "1234567", "0012345" gives "12345", and all zeros give "". A null input
		/// comes back as null.
		/// </summary>
		public static string ConvertReknr(string sOldReknr) 
		{
			string sNewReknr = sOldReknr;
			try
			{
				if (sNewReknr.Length > 9 && (sNewReknr[0] < '0' || sNewReknr[0] > '9'))
				{
					sNewReknr = sNewReknr.Substring(9).Replace(" ","");
				}
			}
			catch
			{
			}
			try
			{
				while (sNewReknr.StartsWith("0"))
				{
					sNewReknr = sNewReknr.Substring(1);
				}
			}
			catch 
			{
			}
			return sNewReknr;
		}

		private void miSmallIcon_Click(object sender, System.EventArgs e)
		{
			// The grid moves only when the size changes.
			if (toolBar1.ImageList == imageList16x16)
				return;
			toolBar1.ImageList = imageList16x16;
			this.miBigIcon.Checked		= false;
			this.miSmallIcon.Checked	= true;
			this.miCmBigIcon.Checked	= false;
			this.miCmSmallIcon.Checked	= true;
			// Large icons make the toolbar 16 pixels taller, so the grid moves up or down by that
			// amount and its height changes to match.
			this.dataGrid1.Top			-= 16;
			this.dataGrid1.Height		+= 16;
		}

		private void miBigIcon_Click(object sender, System.EventArgs e)
		{
			if (toolBar1.ImageList == imageList32x32)
				return;
			toolBar1.ImageList = imageList32x32;
			this.miBigIcon.Checked		= true;
			this.miSmallIcon.Checked	= false;
			this.miCmBigIcon.Checked	= true;
			this.miCmSmallIcon.Checked	= false;
			this.dataGrid1.Top			+= 16;
			this.dataGrid1.Height		-= 16;
		}

		/// <summary>
		/// Last mouse-down point in the grid. DoubleClick hit-tests it to find the row.
		/// </summary>
		private Point mousedown;

		/// <summary>
		/// A right click on a row header in the payments view remembers that row and shows the menu
		/// for the current mode: delete plus show in edit mode, show only when read-only.
		/// </summary>
		private void dataGrid1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			mousedown = new Point(e.X,e.Y);
			if (!miRubrieken.Checked && e.Button == MouseButtons.Right) 
			{
				DataGrid.HitTestInfo hi = dataGrid1.HitTest(mousedown);
				if (hi.Row < dgCMbet.Count && hi.Type == DataGrid.HitTestType.RowHeader)
				{
					this.selectedrij = hi.Row;
					if (miUpdate.Checked)
					{
						cmDataGridUpdate.Show(dataGrid1,mousedown); 
					}
					else
					{
						cmDataGridReadOnly.Show(dataGrid1,mousedown); 
					}
				}
			}
		}

		private void dataGrid1_DoubleClick(object sender, System.EventArgs e)
		{
			if (!miRubrieken.Checked)
			{
				DataGrid.HitTestInfo hi = dataGrid1.HitTest(mousedown);
				this.ToonRegel(hi.Row);
			}
		}

		private void dataGrid1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (!miRubrieken.Checked)
			{
				switch(e.KeyData)
				{
					// Enter opens the detail dialog for the current row.
					case Keys.Return:
						this.ToonRegel(this.dgCMbet.Position);
						break;
				}
			}
		}

		/// <summary>
		/// Mono's DataGrid deletes the selected rows for the Delete key while the message loop
		/// pre-processes the key, where nothing catches the refusal of Rubriek_RowChanging, so it
		/// would end giro. In Beheer rubrieken the grid's key handling is therefore run from here,
		/// and a refusal is shown as a message.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Delete && miRubrieken.Checked && !DeleteRubriekBezig && dataGrid1.ContainsFocus)
			{
				// The grid first asks this form again; the flag passes that call on.
				DeleteRubriekBezig = true;
				try
				{
					// The grid handles the key itself. A refused delete raises the exception from
					// Rubriek_RowChanging, which is caught here.
					return dataGrid1.PreProcessMessage(ref msg);
				}
				catch (Exception e)
				{
					MessageBox.Show(this,e.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return true;
				}
				finally
				{
					DeleteRubriekBezig = false;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Deletes all selected rows, or the right-clicked row when none are selected. Indices are
		/// collected from high to low, so each delete leaves the indices still to be deleted
		/// unchanged. Each delete raises RowDeleted, which recomputes balances.
		/// </summary>
		private void miDelRij_Click(object sender, System.EventArgs e)
		{
			bool verwijderd = false;
			System.Collections.ArrayList del = new System.Collections.ArrayList();
			// After Enter on the last row the grid stands on its new-entry row. Its own move to the
			// clicked row drops that row when nothing was typed in it; the delete would move the
			// current row without the grid and leave the row behind.
			if (((DataRowView)dgCMbet.Current).IsNew)
			{
				dataGrid1.CurrentRowIndex = this.selectedrij;
			}
			for (int i = dgCMbet.Count-1; i >= 0; --i)
			{
				if (dataGrid1.IsSelected(i))
				{
					del.Add(i);
				}
			}
			foreach(int i in del)
			{
				((DataView)dgCMbet.List).Delete(i);
				verwijderd = true;
			}
			if (!verwijderd)
			{
				((DataView)dgCMbet.List).Delete(this.selectedrij);
			}
		}

		private void miToon_Click(object sender, System.EventArgs e)
		{
			this.ToonRegel(this.selectedrij);
		}

		private void miInfo_Click(object sender, System.EventArgs e)
		{
			About aboutform = new About();
			aboutform.ShowDialog();
		}

		/// <summary>
		/// Fills the detail dialog from the grid cells of a row, using the column order of
		/// BetalingenTableStyle (0 to 9). A row outside the list, such as -1 from a hit outside the
		/// rows, is ignored.
		/// </summary>
		private void ToonRegel(int rownr)
		{
			if (rownr >= 0 && rownr < this.dgCMbet.Count)
			{
				this.regeldetail1.lbRekening.Text		= dataGrid1[rownr,0].ToString();
				this.regeldetail1.lbDatum.Text			= ((DateTime)dataGrid1[rownr,1]).ToString("dd-MM-yyyy");
				this.regeldetail1.lCode.Text			= dataGrid1[rownr,2].ToString();
				this.regeldetail1.lbNaam.Text			= dataGrid1[rownr,3].ToString();
				this.regeldetail1.lbBedrag.Text			= ((decimal)dataGrid1[rownr,4]).ToString("c");
				this.regeldetail1.lbAfBij.Text			= dataGrid1[rownr,5].ToString();
				// A row without a balance shows an empty Saldo.
				this.regeldetail1.lbSaldo.Text			= ((dataGrid1[rownr,6] == System.DBNull.Value)?"":((decimal)dataGrid1[rownr,6]).ToString("c"));
				this.regeldetail1.lbnTegenrekening.Text	= dataGrid1[rownr,7].ToString();
				this.regeldetail1.lbRubriek.Text		= dataGrid1[rownr,8].ToString();
				// Padding with 128 spaces makes the four 32-character slices always valid. Message
				// text beyond 128 characters is not shown.
				string m = dataGrid1[rownr,9].ToString()+new string(' ',128);
				this.regeldetail1.lbMededelingen1.Text	= m.Substring(0,32);
				this.regeldetail1.lbMededelingen2.Text	= m.Substring(32,32);
				this.regeldetail1.lbMededelingen3.Text	= m.Substring(64,32);
				this.regeldetail1.lbMededelingen4.Text	= m.Substring(96,32);
				this.regeldetail1.ShowDialog();
			}
		}

		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Open cell editors are hidden before any toolbar action, so none stays over the grid
			// while a dialog or mode switch runs.
			dataGrid1_Leave(sender,e);
			if (e.Button == tlExit)
			{
				miExit_Click(sender,e);
			}
			else if (e.Button == tlImport)
			{
				miImport_Click(sender,e);
			}
			else if (e.Button == tlImportIE)
			{
				miImportIE_Click(sender,e);
			}
			else if (e.Button == tlPrintPreview)
			{
				miPrintPreview_Click(sender,e);
			}
			else if (e.Button == tlPrint)
			{
				miPrint_Click(sender,e);
			}
			else if (e.Button == tlBeheerRubrieken)
			{
				miRubrieken_CheckedChanged(sender,e);
			}
			else if (e.Button == tlReadOnly)
			{
				miReadOnly_CheckedChanged(sender,e);
			}
			else if (e.Button == tlDelAll)
			{
				miDelAll_Click(sender,e);
			}
			else if (e.Button == tlFind)
			{
				miFind_click(sender,e);
			}
			else if (e.Button == tlFindNext)
			{
				miFindNext_Click(sender,e);
			}
			else if (e.Button == tlStdBreedte)
			{
				miStdKolom_Click(sender,e);
			}
			else if (e.Button == tlSelectie)
			{
				// The button's main part opens Selectie 1. The other selections are in its
				// drop-down menu.
				miSelectie1_Click(sender,e);
			}
			else if (e.Button == tlSort)
			{
				miSortering_Click(sender,e);
			}
			else if (e.Button == tlSom)
			{
				miOptellen_Click(sender,e);
			}
			else if (e.Button == tlIconSize)
			{
				if (toolBar1.ImageList == this.imageList16x16)
				{
					this.miBigIcon_Click(sender,e);
				}
				else
				{
					this.miSmallIcon_Click(sender,e);
				}
			}
		}

		private void toolBar1_ButtonDropDown(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			dataGrid1_Leave(sender,e);
		}

		/// <summary>
		/// Adds up the widths of the buttons left of the import button to find its horizontal span.
		/// The import dates are shown in the status bar while the pointer is in that span, and the
		/// text is cleared elsewhere.
		/// </summary>
		private void toolBar1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point dlgp  = toolBar1.PointToClient(Control.MousePosition);
			int sep1	= tlSep1.Rectangle.Width;
			int sep2	= sep1 + tlSep1.Rectangle.Width;
			int exitk	= sep2 + tlExit.Rectangle.Width;
			int importk	= exitk + tlImport.Rectangle.Width;
			if (exitk <= dlgp.X && dlgp.X < importk)
			{
				miImport_Select(sender,e);
			}
			else 
			{
				statusBar1.Text = "";
			}
		}

		/// <summary>
		/// When a 17-pixel scrollbar appears, CurVscrollbarWidth becomes 17, and the resize logic
		/// sees 17 fewer usable pixels and takes them from Mededelingen.
		/// </summary>
		private void DataGridVScrollbar_VisibleChanged(object sender, System.EventArgs e)
		{
			CurVscrollbarWidth = ((VScrollBar)sender).Visible?((VScrollBar)sender).Width:0;
			Form1_SizeChanged(null,null);
		}

		/// <summary>
		/// Lets Mededelingen absorb every change in usable grid width, in the payments view only.
		/// Going from 900 to 1000 usable pixels adds 100. Mededelingen at 80 shrinking by 60 stops
		/// at 50 with 30 owed; a later growth of 40 gives 90, repays the 30 and ends at 60.
		/// </summary>
		private void Form1_SizeChanged(object sender, System.EventArgs e)
		{
			if (SizeChangedDoen && !miRubrieken.Checked)
			{
				if (VrgDatagridWidth == 0)
				{
					VrgDatagridWidth = dataGrid1.Width - CurVscrollbarWidth;
				}
				int verschil = dataGrid1.Width - CurVscrollbarWidth - VrgDatagridWidth;
				MededelingenStyle.Width += verschil;
				VrgDatagridWidth += verschil;
				if (MededelingenStyle.Width < MinimumColumnWidth)
				{
					MededelingenStyleWidthNeg -= MededelingenStyle.Width - MinimumColumnWidth;
					MededelingenStyle.Width = MinimumColumnWidth;
				}
				else
				{
					if (MededelingenStyleWidthNeg > 0)
					{
						if (MededelingenStyle.Width - MinimumColumnWidth >= MededelingenStyleWidthNeg)
						{
							MededelingenStyle.Width -= MededelingenStyleWidthNeg;
							MededelingenStyleWidthNeg = 0;
						}
						else
						{
							MededelingenStyleWidthNeg -= MededelingenStyle.Width - MinimumColumnWidth;
							MededelingenStyle.Width = MinimumColumnWidth;
						}
					}
				}
			}
		}

		/// <summary>
		/// After a column is resized, any width left free in the grid goes to Mededelingen, so the
		/// columns fill the grid. Free width is grid width minus row header, scrollbar, both
		/// borders and every column. For example, 936 - 35 - 0 - 2*2 = 897, and columns summing to
		/// 857 leave 40 for Mededelingen. When the columns are too wide nothing is changed.
		/// </summary>
		private void Style_WidthChanged(object sender, System.EventArgs e)
		{
			if (!Style_WidthChangedBezig)
			{
				// Set before changing Mededelingen, because that change raises WidthChanged again.
				Style_WidthChangedBezig = true;
				int border;
				switch (dataGrid1.BorderStyle)
				{
					case BorderStyle.Fixed3D:
						border = System.Windows.Forms.SystemInformation.Border3DSize.Width;
						break;
					case BorderStyle.FixedSingle:
						border = System.Windows.Forms.SystemInformation.BorderSize.Width;
						break;
					default:
						border=0;
						break;
				}
				int rest = dataGrid1.Width-dataGrid1.RowHeaderWidth-CurVscrollbarWidth-2*border;
				foreach(DataGridColumnStyle dgc in this.dataGrid1.TableStyles[0].GridColumnStyles)
				{
					rest -= dgc.Width;
				}
				if (rest > 0)
				{
					MededelingenStyle.Width += rest;
				}
				Style_WidthChangedBezig = false;
			}
		}

		/// <summary>
		/// Two-phase like BijwerkenBetalingen. The idle pass rebuilds the account list, RekDat and
		/// the import text from all rows, newest first, so the first row seen for an account
		/// carries its latest date. It then restores the previous choice, refilters, and fills
		/// ImportToolTip.
		/// </summary>
		private void FillRekCombobox(bool FromIdle)
		{
			if (!FromIdle) 
			{
				FillRekComboboxNodig = true;
			} 
			else 
			{
				if (FillRekComboboxNodig)
				{
					FillRekComboboxNodig = false;
					String sel = cbRek.Text;
					cbRek.Items.Clear();
					RekDat.Clear();
					// Accounts are sorted as strings, so "123" comes before "45". Sorting is
					// switched off before ALLE is inserted, so that entry stays at the top.
					cbRek.Sorted = true;
					DataSet1.BetalingenRow[] r = (DataSet1.BetalingenRow[])dataSet11.Betalingen.Select("","Datum DESC, Rekening",System.Data.DataViewRowState.CurrentRows);
					ImportToolTip = "Importeren vanaf";
					foreach (DataSet1.BetalingenRow row in r)
					{
						if (row.Rekening.GetType() == typeof(int))
						{
							string rs = row.Rekening.ToString();
							if (RekDat.ContainsKey(rs))
							{
								if ((DateTime)RekDat[rs] < row.Datum) 
								{
									RekDat.Remove(rs);
									RekDat.Add(rs,row.Datum);
								}
							}
							else 
							{
								RekDat.Add(row.Rekening.ToString(),row.Datum);
								cbRek.Items.Add(row.Rekening.ToString());
								if (RekDat.Count > 1) 
								{
									ImportToolTip += ", ";
								}
								ImportToolTip += " "+row.Datum.ToShortDateString()+" voor "+row.Rekening.ToString();
							}
						}
					}
					if (RekDat.Count > 1) 
					{
						cbRek.Sorted = false;
						cbRek.Items.Insert(0,ALLE);
					}
					if (RekDat.Count == 0)
					{
						ImportToolTip = "";
					}
					else
					{
						ImportToolTip += ".";
					}
					// Keeps the earlier account if it still exists. Otherwise it picks ALLE when
					// there are several accounts, or the only account.
					if (RekDat.ContainsKey(sel)) 
					{
						cbRek.SelectedItem = sel;
					}
					else 
					{
						if (RekDat.Count > 1) 
						{
							cbRek.SelectedItem = ALLE;
						}
						else if (cbRek.Items.Count > 0)
						{
							cbRek.SelectedIndex = 0;
						}
					}
					// Called directly so the filter is rebuilt even when the selected index did
					// not change.
					cbRek_SelectedIndexChanged(null,null);
				}
			}
		}

		/// <summary>
		/// Hides the grid's text editor when it holds text, and both drop-down editors. Menus,
		/// toolbar actions and search call it so no editor floats over the grid while they run.
		/// </summary>
		private void dataGrid1_Leave(object sender, System.EventArgs e)
		{
			foreach (Control c in dataGrid1.Controls)
			{
				if (c.GetType() == typeof(DataGridTextBox))
				{
					if (c.Text != "")
					{
						c.Visible = false;
					}
				}
			}
			HideComboBoxes();
		}

		private void HideComboBoxes()
		{
			RubriekStyle.ComboBox.Hide();
			AfBijStyle.ComboBox.Hide();
		}

		/// <summary>
		/// Cell whose tooltip is showing; -1 means none.
		/// </summary>
		private Int32 hitRow = -1;
		private Int32 hitCol = -1;
		/// <summary>
		/// Row taken from the last right click on a row header, used by the context menu items.
		/// </summary>
		private Int32 selectedrij = -1;

		/// <summary>
		/// Shows a cell's full text as a tooltip only when the text is wider than the cell. Work is
		/// repeated only when the pointer reaches a different cell from the one whose tooltip is
		/// showing.
		/// </summary>
		private void dataGrid1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DataGrid.HitTestInfo tthit =  dataGrid1.HitTest(new Point(e.X,e.Y));
			if (miRubrieken.Checked)
			{
				toolTip1.Active = false;
			}
			else 
			{
				if (tthit.Row < dgCMbet.Count && tthit.Type == DataGrid.HitTestType.Cell && (tthit.Row != hitRow || tthit.Column != hitCol))
				{
					if (toolTip1 != null && toolTip1.Active)
					{
						toolTip1.Active = false;
					}
					String ttformat		 = ((DataGridTextBoxColumn)dataGrid1.TableStyles[0].GridColumnStyles[tthit.Column]).Format;
					System.IFormatProvider ttformatprov	 = ((DataGridTextBoxColumn)dataGrid1.TableStyles[0].GridColumnStyles[tthit.Column]).FormatInfo;
					String tt			 = dataGrid1[tthit.Row,tthit.Column].ToString();
					try
					{
						Type dgctype	 = dataGrid1[tthit.Row,tthit.Column].GetType();
						object dgc		 = Convert.ChangeType(dataGrid1[tthit.Row,tthit.Column],dgctype);
						// Dates and amounts are formatted with the column's own Format and
						// FormatInfo, so the tooltip reads like the cell.
						if (dgctype == typeof(DateTime))
						{
							tt = ((DateTime)dgc).ToString(ttformat,ttformatprov);
						}
						if (dgctype == typeof(decimal))
						{
							tt = ((decimal)dgc).ToString(ttformat,ttformatprov);
						}
					} catch {}
					Rectangle ttrect	 = dataGrid1.GetCellBounds(tthit.Row,tthit.Column);
					SizeF ttsf;
					Graphics hGraphics   = Graphics.FromHwnd(this.Handle);
					ttsf = hGraphics.MeasureString(tt,dataGrid1.Font);
					hGraphics.Dispose();
			
					if (tt != "" && ttrect.Width < ttsf.Width) 
					{
						hitRow = tthit.Row;
						hitCol = tthit.Column;
						toolTip1.SetToolTip(dataGrid1,tt.Trim());
						toolTip1.Active = true;
					}
					else
					{
						hitRow = -1;
						hitCol = -1;
					}
				}
			}
		}

		/// <summary>
		/// Recomputes Saldo for one account. Rows are ordered by Datum ascending and, within a day,
		/// by Volgnr descending, and each Saldo is the balance after that row. Without
		/// OokNaarVerleden the pass starts from the balance of the row before position (datum,
		/// volgnr) and walks forward from there. With it, a typed Saldo on that row also rewrites
		/// every earlier row.
		/// </summary>
		private void UpdateSaldo(int rekening, DateTime datum, byte volgnr, bool OokNaarVerleden, DataSet1.BetalingenRow AddedRow)
		{
			if (!UpdateSaldoBezig)
			{
				// UpdateSaldo's own Saldo writes raise RowChanged. Turning the handler off keeps
				// them from starting new balance passes.
				this.Betalingen_RowChangedDoen = false;
				UpdateSaldoBezig = true;
				try
				{
					string sdatum = datum.Date.ToString("d");
					DataSet1.BetalingenRow[] r;
					decimal Saldo	 = 0;
					decimal vSaldo	 = 0;
					if (OokNaarVerleden)
					{
						r = (DataSet1.BetalingenRow[])(dataSet11.Betalingen.Select("Rekening = "+rekening.ToString()+" AND Datum = '"+sdatum+"' "+" AND Volgnr = '"+volgnr+"'","Datum DESC, Volgnr",System.Data.DataViewRowState.ModifiedCurrent));
						if (r.Length > 0)
						{
							if (!r[0].IsSaldoNull())
							{
								Saldo	 = r[0].Saldo;
								// vSaldo is the balance before the edited row. Saldo 500 on a Bij
								// row of 50 gives 450. That goes to the preceding row, and if that
								// row is Af 30 the one before it gets 480.
								vSaldo	 = r[0].Saldo - (r[0].AfBij?r[0].Bedrag:-r[0].Bedrag);
							}
						}
						r = (DataSet1.BetalingenRow[])(dataSet11.Betalingen.Select("Rekening = "+rekening.ToString()+" AND (Datum < '"+sdatum+"' "+" OR (Datum = '"+sdatum+"' AND Volgnr > '"+volgnr+"'))","Datum DESC, Volgnr"));
						foreach (DataSet1.BetalingenRow dbr in r)
						{
							dbr.Saldo	 = vSaldo;
							vSaldo		-= (dbr.AfBij?dbr.Bedrag:-dbr.Bedrag);
						}
						// After the backward pass the forward pass starts at the row following the
						// edited one, building on its typed Saldo.
						--volgnr;
					}
					else 
					{
						r = (DataSet1.BetalingenRow[])(dataSet11.Betalingen.Select("Rekening = "+rekening.ToString()+" AND (Datum < '"+sdatum+"' "+" OR (Datum = '"+sdatum+"' AND Volgnr > '"+volgnr+"'))","Datum DESC, Volgnr"));
						if (r.Length > 0 && !r[0].IsSaldoNull())
						{
							Saldo = r[0].Saldo;
						}
					}
					// Forward pass: every later row, plus earlier-volgnr rows of the same day,
					// gets preceding balance plus or minus Bedrag. An added row is already in the
					// table, so this pass counts its Bedrag too.
					r = (DataSet1.BetalingenRow[])(dataSet11.Betalingen.Select("Rekening = "+rekening.ToString()+" AND (Datum > '"+sdatum+"' "+" OR (Datum = '"+sdatum+"' AND Volgnr <= '"+volgnr+"'))","Datum, Volgnr DESC"));
					foreach (DataSet1.BetalingenRow dbr in r)
					{
						// Forward pass: a balance of 100 followed by Bij 20 and Af 5 gives 120 and
						// then 115.
						Saldo	+= (dbr.AfBij?dbr.Bedrag:-dbr.Bedrag);
						dbr.Saldo = Saldo;
					}
				} 
				catch
				{
				}
				finally
				{
					// Balance changes are written to the database at the next idle, and the guards
					// are released even when a step throws.
					BijwerkenBetalingen(false);
					UpdateSaldoBezig = false;
					Betalingen_RowChangedDoen = true;
				}
			}
		}

		/// <summary>
		/// With false it only raises the flag. At idle it counts added, deleted and modified rows
		/// for the progress text and writes Betalingen through the adapter. Each row the adapter
		/// accepts raises a Commit that Betalingen_RowChanged counts.
		/// </summary>
		private void BijwerkenBetalingen(bool FromIdle)
		{
			if (!FromIdle) 
			{
				BijwerkenBetalingenNodig = true;
			} 
			else 
			{
				if (BijwerkenBetalingenNodig)
				{
					BijwerkenBetalingenNodig = false;
					BijGewerkteBetalingen = 0;
					BijTeWerkenBetalingen = dataSet11.Betalingen.Select("","",System.Data.DataViewRowState.Added).Length + dataSet11.Betalingen.Select("","",System.Data.DataViewRowState.Deleted).Length + dataSet11.Betalingen.Select("","",System.Data.DataViewRowState.ModifiedCurrent).Length;
					oleDBdaBetalingen.Update(dataSet11,BETALINGEN);
				}
			}
		}

		/// <summary>
		/// Throwing cancels the delete. The flag describes the current category row, which is the
		/// one the grid deletes, as set by dgCMrub_CurrentChanged.
		/// </summary>
		private void Rubriek_RowChanging(object sender, System.Data.DataRowChangeEventArgs e)
		{
			if (e.Action == System.Data.DataRowAction.Delete && RubriekenStyle.ReadOnly)
			{
				throw(new Exception("Deze rubriek wordt nog gebruikt, en kan daarom niet verwijderd worden."));
			}
		}

		/// <summary>
		/// Throwing cancels adding or changing a payment without an amount or a counter account.
		/// Grid entry reports the error, and Import skips the row.
		/// </summary>
		private void Betalingen_RowChanging(object sender, System.Data.DataRowChangeEventArgs e)
		{
			if (e.Action == System.Data.DataRowAction.Add || e.Action == System.Data.DataRowAction.Change)
			{
				DataSet1.BetalingenRow r = (DataSet1.BetalingenRow)e.Row;
				if (r.IsBedragNull())
				{
					throw new Exception("Bedrag moet ingevuld zijn.\n"); 
				}
				if (r.IsTegenrekeningNull())
				{
					throw new Exception("Tegenrekening moet ingevuld zijn.\n"); 
				}
			}
		}

		/// <summary>
		/// Keeps payments consistent after a change. A row still at the default Volgnr gets the
		/// first free number, and balances are recomputed for adds, deletes and changes. Every add,
		/// change or delete also asks for a combo box refill. Commits only count progress, whether
		/// or not the rest is switched off.
		/// </summary>
		private void Betalingen_RowChanged(object sender, System.Data.DataRowChangeEventArgs e)
		{
			if (e.Action != DataRowAction.Commit && Betalingen_RowChangedDoen)
			{
				DataSet1.BetalingenRow r = (DataSet1.BetalingenRow)e.Row;
				if (e.Action == DataRowAction.Add || e.Action == DataRowAction.Change)
				{
					if (r.Volgnr == (byte)dataSet11.Betalingen.VolgnrColumn.DefaultValue)
					{
						byte i = 1;
						while (dataSet11.Betalingen.FindByDatumRekeningVolgnr(r.Datum, r.Rekening, i) != null) i++;
						r.Volgnr = i;
					}
				}
				if (e.Action == DataRowAction.Delete)
				{
					// A deleted row has only Original values, so the balance pass starts from
					// where the row used to be.
					int rekening = (int)e.Row["Rekening",System.Data.DataRowVersion.Original];
					DateTime datum = (DateTime)e.Row["Datum",System.Data.DataRowVersion.Original];
					byte volgnr = (byte)e.Row["Volgnr",System.Data.DataRowVersion.Original];
					UpdateSaldo( rekening, datum, volgnr, false,null);
				}
				if (e.Action == DataRowAction.Add) 
				{
					int rekening = (int)e.Row["Rekening",System.Data.DataRowVersion.Current];
					DateTime datum = (DateTime)e.Row["Datum",System.Data.DataRowVersion.Current];
					byte volgnr = (byte)e.Row["Volgnr",System.Data.DataRowVersion.Current];
					UpdateSaldo( rekening, datum, volgnr, false,r);
				}
				if (e.Action == DataRowAction.Change) 
				{
					// Compares against the Original version, the values as of the last accept, to
					// decide whether balances need work at all.
					decimal Saldo = new decimal(0);
					if (!e.Row.IsNull(dataSet11.Betalingen.SaldoColumn,System.Data.DataRowVersion.Original))
					{
						Saldo = (decimal)e.Row["Saldo",System.Data.DataRowVersion.Original];
					}
					decimal Saldo2 = new decimal(0);
					if (!e.Row.IsNull(dataSet11.Betalingen.SaldoColumn,System.Data.DataRowVersion.Current))
					{
						Saldo2 = (decimal)e.Row["Saldo",System.Data.DataRowVersion.Current];
					}
					decimal Bedrag = new decimal(0);
					if (!e.Row.IsNull(dataSet11.Betalingen.BedragColumn,System.Data.DataRowVersion.Original))
					{
						Bedrag = (decimal)e.Row["Bedrag",System.Data.DataRowVersion.Original];
					}
					decimal Bedrag2 = new decimal(0);
					if (!e.Row.IsNull(dataSet11.Betalingen.BedragColumn,System.Data.DataRowVersion.Current))
					{
						Bedrag2 = (decimal)e.Row["Bedrag",System.Data.DataRowVersion.Current];
					}
					bool AfBij = false;
					if (!e.Row.IsNull(dataSet11.Betalingen.AfBijColumn,System.Data.DataRowVersion.Original))
					{
						AfBij = (bool)e.Row["AfBij",System.Data.DataRowVersion.Original];
					}
					bool AfBij2 = false;
					if (!e.Row.IsNull(dataSet11.Betalingen.AfBijColumn,System.Data.DataRowVersion.Current))
					{
						AfBij2 = (bool)e.Row["AfBij",System.Data.DataRowVersion.Current];
					}
					if (Saldo2 != Saldo || Bedrag2 != Bedrag || AfBij2 != AfBij)
					{
						int rekening = (int)e.Row["Rekening",System.Data.DataRowVersion.Current];
						DateTime datum = (DateTime)e.Row["Datum",System.Data.DataRowVersion.Current];
						byte volgnr = (byte)e.Row["Volgnr",System.Data.DataRowVersion.Current];
						// A typed Saldo is spread backward and forward. A changed amount or Af/Bij
						// is spread forward only.
						if (Saldo2 != Saldo) 
						{
							UpdateSaldo( rekening, datum, volgnr, true ,null);
						}
						else 
						{
							UpdateSaldo( rekening, datum, volgnr, false ,null);
						}
					}
				}
				if (e.Action == DataRowAction.Change || e.Action == DataRowAction.Add || e.Action == DataRowAction.Delete)
				{
					try
					{
						this.FillRekCombobox(false);
					} 
					catch 
					{
					}
				}
			}
			if (e.Action == DataRowAction.Commit)
			{
				++BijGewerkteBetalingen;
				statusBar1.Text = BijGewerkteBetalingen.ToString()+" van de "+BijTeWerkenBetalingen.ToString()+" bij te werken betalingen verwerkt.";
			}
		}

		[STAThread]
		static void Main() 
		{
			try 
			{
				F1 = new Form1();
				// The idle handler is attached before Run, so queued database writes, refills and
				// imports run from the first idle. A failure in the constructor or during Run is
				// shown in a message box.
				Application.Idle += new System.EventHandler(Application_Idle);
				Application.Run(F1);
			} 
			catch (System.Exception e)
			{
				MessageBox.Show(e.Message,e.Source,MessageBoxButtons.OK);
			}
		}

		/// <summary>
		/// Order: write pending payments, refill the account list, then run a queued import. Each
		/// call does nothing unless its flag or file name is set, and an import schedules its own
		/// write for the next idle.
		/// </summary>
		private static void Application_Idle(Object sender, System.EventArgs e) 
		{
			F1.BijwerkenBetalingen(true);
			F1.FillRekCombobox(true);
			F1.Import(null);
		}

		private void miImportIE_Click(object sender, System.EventArgs e)
		{
			ImporteerOnline imp = new ImporteerOnline(this);
			imp.ShowDialog(this);
			imp.Dispose();
		}

		/// <summary>
		/// Printing walks the grid's current row through every row, so the position is saved before
		/// and restored after.
		/// </summary>
		private void miPrint_Click(object sender, System.EventArgs e)
		{
			if (PrintDialog1 == null) 
			{
				PrintDialog1 = new PrintDialog();
			}
			PrintDialog1.Document = PrintDoc();
			if (PrintDialog1.ShowDialog() == DialogResult.OK)
			{
				PrintDialog1.Document.DefaultPageSettings.Landscape = true;
				int pos = dgCMbet.Position;
				PrintDialog1.Document.Print();
				dgCMbet.Position = pos;
			}
		}

		private void miPrintPreview_Click(object sender, System.EventArgs e)
		{
			// Saved because building the preview moves the current row through the whole list.
			int pos = dgCMbet.Position;
			if (PrintPreviewDialog1 == null) 
			{
				PrintPreviewDialog1 = new PrintPreviewDialog();
			}
			PrintPreviewDialog1.Icon = this.Icon;	
			PrintPreviewDialog1.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			PrintPreviewDialog1.Document = PrintDoc();
			// Mono's preview leaves its own print controller on the document, so a later
			// Afdrukken would print into a preview again; the document gets its own back.
			PrintController controller = PrintPreviewDialog1.Document.PrintController;
			PrintPreviewDialog1.ShowDialog();
			PrintPreviewDialog1.Document.PrintController = controller;
			dgCMbet.Position = pos;
		}

		/// <summary>
		/// One PrintDocument is made on first use, landscape, with the page handler attached.
		/// PrintBlz is reset on each call so every print or preview starts at page 1.
		/// </summary>
		private PrintDocument PrintDoc()
		{
			if (PrintDocument1 == null) 
			{
				PrintDocument1 = new PrintDocument();
				PrintDocument1.DefaultPageSettings.Landscape = true;
				PrintDocument1.PrintPage += new PrintPageEventHandler(this.myDocument_PrintPage);
			}
			PrintBlz = 0;
			return PrintDocument1;
		}

		/// <summary>
		/// Each call lays out all rows again from the top and counts pages, but draws only on page
		/// PrintBlz. When the layout moves past that page it sets HasMorePages. Column headers are
		/// the mapping names, AfBij prints as Bij or Af, and a cell that fails to format is left
		/// empty.
		/// </summary>
		private void myDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			float fKol;
			float fTop;
			float fHMax;
			System.Drawing.SizeF sMeet;
			RectangleF sMerkBaar= new RectangleF(0,0,10,10);
			System.Drawing.Font font = new Font("arial",8);
			// Under Mono a printer clips text in a rectangle of its measured size away entirely, so
			// the text is not clipped.
			System.Drawing.StringFormat sfDruk = new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericDefault);
			sfDruk.FormatFlags |= System.Drawing.StringFormatFlags.NoClip;
			e.PageSettings.Landscape = true;
			string[] columns = new string[dataGrid1.TableStyles[0].GridColumnStyles.Count];
			int[] columnXWidth = new int[columns.Length];
			int iTeller = 0;
			int iRijTeller = 0;
			fTop = 0;
			++PrintBlz;
			foreach(DataGridColumnStyle dgc in dataGrid1.TableStyles[0].GridColumnStyles)
			{
				columns[iTeller] = dgc.MappingName;
				// Columns 5 pixels wide or narrower are treated as hidden and are neither measured
				// nor printed.
				columnXWidth[iTeller]= dgc.Width>5?dgc.Width:0;
				fTop += columnXWidth[iTeller++];
			}
			// Widths are scaled so the visible columns fill the margin width. With columns summing
			// to 800 and a margin width of 1000 the factor is 1.25, so Naam at 150 becomes 187
			// after truncation.
			fTop = e.MarginBounds.Width/fTop;
			iTeller = 0;
			for (; iTeller < columnXWidth.Length; iTeller++)
			{
				columnXWidth[iTeller] = (int)(columnXWidth[iTeller] * fTop);
			}
			fTop = e.MarginBounds.Top;
			int iRij = -1;
			try
			{
				while (iRij < (dgCMbet.Count-1))
				{
						// Each page starts with a header row, and reaching a page past the wanted
						// one means more pages follow.
						if (fTop == e.MarginBounds.Top)
						{
							++iRijTeller;
							if (iRijTeller > this.PrintBlz)
							{
								e.HasMorePages = true;
								break;
							}

							fKol = e.MarginBounds.Left;
							fHMax = 0;
							iTeller = 0;
							for (; iTeller < columns.Length; iTeller++)
							{
								if (columnXWidth[iTeller] > 0)
								{
									sMeet = e.Graphics.MeasureString(columns[iTeller],font,columnXWidth[iTeller],System.Drawing.StringFormat.GenericDefault);
									sMerkBaar.X = fKol;
									fKol += columnXWidth[iTeller];
									sMerkBaar.Y = fTop;
									sMerkBaar.Width = columnXWidth[iTeller];
									sMerkBaar.Height = sMeet.Height;
									if (iRijTeller == this.PrintBlz)
									{
										e.Graphics.DrawString(columns[iTeller],font,Brushes.Black,sMerkBaar,sfDruk);
									}
									if (sMeet.Height > fHMax)
									{
										fHMax = sMeet.Height;
									}
								}
							}
							fTop += fHMax;
						}
						// Moving the grid's current row makes dgCMbet.Current the row to print, in
						// view order.
						dataGrid1.CurrentRowIndex = ++iRij;
						fHMax = 0;
						fKol = e.MarginBounds.Left;
						iTeller = 0;
						for (; iTeller < columns.Length; iTeller++)
						{
							if (columnXWidth[iTeller] > 0)
							{
								try
								{
									string ttformat		 = ((DataGridTextBoxColumn)dataGrid1.TableStyles[0].GridColumnStyles[iTeller]).Format;
									System.IFormatProvider ttformatprov	 = ((DataGridTextBoxColumn)dataGrid1.TableStyles[0].GridColumnStyles[iTeller]).FormatInfo;
									Type dgctype	 = ((DataRowView)dgCMbet.Current).Row[columns[iTeller]].GetType();
									object dgc		 = Convert.ChangeType(((DataRowView)dgCMbet.Current).Row[columns[iTeller]],dgctype);
									string tt;
									if (columns[iTeller] == "AfBij") 
									{
										tt = ((bool)((DataRowView)dgCMbet.Current).Row[columns[iTeller]])?"Bij":"Af";
									} 
									else 
									{
										tt = ((DataRowView)dgCMbet.Current).Row[columns[iTeller]].ToString();
										if (dgctype == typeof(DateTime))
										{
											tt = ((DateTime)dgc).ToString(ttformat,ttformatprov);
										}
										if (dgctype == typeof(decimal))
										{
											tt = ((decimal)dgc).ToString(ttformat,ttformatprov);
										}
									}
									sMeet = e.Graphics.MeasureString(tt,font,columnXWidth[iTeller],System.Drawing.StringFormat.GenericDefault);
									sMerkBaar.X = fKol;
									fKol += columnXWidth[iTeller];
									sMerkBaar.Y = fTop;
									sMerkBaar.Width = columnXWidth[iTeller];
									sMerkBaar.Height = sMeet.Height;
									if (iRijTeller == this.PrintBlz)
									{
										e.Graphics.DrawString(tt,font,Brushes.Black,sMerkBaar,sfDruk);
									}
									if (sMeet.Height > fHMax)
									{
										fHMax = sMeet.Height;
									}
								} catch {}
							}
						}
						fTop += fHMax;
						// A row that runs past the bottom margin is still drawn on this page, and
						// the next row starts a new page.
						if (fTop > e.MarginBounds.Bottom)
						{
							fTop = e.MarginBounds.Top;
						}
					}
			}
			catch 
			{
			}
		}

		private void dataGrid1_Scroll(object sender, System.EventArgs e)
		{
			// The drop-down editors are hidden whenever the grid scrolls, resizes or changes
			// style, so none stays where its cell used to be.
			this.HideComboBoxes();
		}

		private void dataGrid1_SizeChanged(object sender, System.EventArgs e)
		{
			this.HideComboBoxes();
		}

		/// <summary>
		/// Mono's DataGrid keeps its rows when ReadOnly changes, so the row for a new entry took
		/// the place of the last payment. Refreshing the shown list lays the rows out again.
		/// </summary>
		private void dataGrid1_ReadOnlyChanged(object sender, System.EventArgs e)
		{
			if (dataGrid1.DataSource != null)
			{
				((CurrencyManager)BindingContext[dataGrid1.DataSource]).Refresh();
			}
		}

		private void dataGrid1_StyleChanged(object sender, System.EventArgs e)
		{
			this.HideComboBoxes();
		}

		/// <summary>
		/// Clears all three selections and refilters, leaving only the account condition.
		/// </summary>
		private void miResetAll_Click(object sender, System.EventArgs e)
		{
			this.selectie1.Reset();
			this.selectie2.Reset();
			this.selectie3.Reset();
			this.ZetFilter();
		}

		/// <summary>
		/// The three numbered layouts are extra tables in giro.cfg beside "cfg", which is read at
		/// load and written at close.
		/// </summary>
		private void micmKlmSav1_Click(object sender, System.EventArgs e)
		{
			SchrijfCfg("cfg1");
		}

		private void micmKlmRes1_Click(object sender, System.EventArgs e)
		{
			LeesCfg("cfg1");
		}

		private void micmKlmSav2_Click(object sender, System.EventArgs e)
		{
			SchrijfCfg("cfg2");
		}

		private void micmKlmRes2_Click(object sender, System.EventArgs e)
		{
			LeesCfg("cfg2");
		}

		private void micmKlmSav3_Click(object sender, System.EventArgs e)
		{
			SchrijfCfg("cfg3");
		}

		private void micmKlmRes3_Click(object sender, System.EventArgs e)
		{
			LeesCfg("cfg3");
		}
 
	}
}
