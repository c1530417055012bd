/*
 * Drives an embedded web browser through an online account site: it logs on with saved or typed
 * credentials, opens the account overview, requests a CSV download for each account in a selection
 * list after the first, and imports the CSV files written during the run into the owning Form1.
 * Work runs on two paths that share DlStat. On the UI thread, axWB_DocumentComplete fills in and
 * submits each loaded page. On a background thread started by btDownload_Click, tm_Tick polls
 * every 500 ms for new dialog windows and presses their buttons. The two paths coordinate through
 * DlStat, m_bWaitComplete and the allDone event, and the run ends once gestopt is set.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices ;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32 ;
using SHDocVw;
using mshtml;
namespace giro {
	/// <summary>
	/// Holds the credentials, the browser control and the state machine for one download-and-import
	/// run; the Form1 passed in supplies the last known date per account and performs the import.
	/// </summary>
	public class ImporteerOnline : System.Windows.Forms.Form {
		/// <summary>
		/// Window class name of standard Windows dialog boxes, used to find the download, save and
		/// completion dialogs.
		/// </summary>
		private const string DIALOGCLASS = "#32770";
		private const uint WM_COMMAND	= 0x0111;
		private const uint WM_KEYDOWN	= 0x0100;
		private const uint WM_KEYUP		= 0x0101;
		private const uint WM_CHAR		= 0x0102;
		private const uint BM_SETSTATE	= 0x00F3;
		private const uint BM_CLICK		= 0x00F5;
		/// <summary>
		/// The order of the members matters: axWB_DocumentComplete tests DlStat &gt;= CSV, so CSV
		/// and every stage after it share that branch.
		/// </summary>
		private enum TodoStatus {
			Logon,
			RekOverzicht,
			Raadplegen,
			Downloaden,
			CSV,
			CSVBestandDownloaden,
			CSVBestandOpslaan,
			CSVBestandDownloadSluiten,
			Klaar
		}

		System.Windows.Forms.TextBox tbUser;
		System.Windows.Forms.TextBox tbPw;
		System.Windows.Forms.Label laUser;
		System.Windows.Forms.Label laPw;
		System.Windows.Forms.Button btDownload;
		AxSHDocVw.AxWebBrowser axWB;
		System.Windows.Forms.Label label1;
		/// <summary>
		/// Written both by the UI thread and by the polling thread in tm_Tick.
		/// </summary>
		TodoStatus DlStat;
		/// <summary>
		/// Index of the last account option handled; it starts at 0 and is advanced before use, so
		/// option 0 is never selected.
		/// </summary>
		int Listboxitem;
		/// <summary>
		/// Dialog handles already open before the run, which tm_Tick leaves alone.
		/// </summary>
		System.Collections.ArrayList dialogs;
		/// <summary>
		/// ZetDownloadSluitenTerug writes this back to the registry only when it is not empty.
		/// </summary>
		string SavDownloadSluiten;
		string DownloadPad;
		const int totalblz_max =40;
		/// <summary>
		/// Cutoff ten minutes before the click; CSV files written after it are treated as files
		/// from this run.
		/// </summary>
		System.DateTime now;
		Form1 form1;
		private System.Windows.Forms.Label laPWOpslaan;
		private System.Windows.Forms.CheckBox cbOpslaan;
		Thread runThread;	
		/// <summary>
		/// Counts DocumentComplete events; the count is only shown in label1.
		/// </summary>
		int blz = 0;
		/// <summary>
		/// Ends the Run loop and makes axWB_DocumentComplete ignore further pages.
		/// </summary>
		bool gestopt = false;
		System.TimeSpan tenminutes = new System.TimeSpan(0,10,0);
		private System.Windows.Forms.CheckBox cbLeaveCSV;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Set before each Navigate; tm_Tick clears it once the browser reports READYSTATE_COMPLETE
		/// and then pumps messages.
		/// </summary>
		bool m_bWaitComplete = false;
		/// <summary>
		/// Set by tm_Tick when the download-complete dialog is closed; axWB_DocumentComplete waits
		/// on it before moving to the next account.
		/// </summary>
		public static ManualResetEvent allDone = new ManualResetEvent(false);
		/// <summary>
		/// Static guard that makes a tick return at once while another tick is still running.
		/// </summary>
		static bool Bezig = false;

		[DllImport("user32.dll")]
		private static extern int FindWindow(string lpClassName,string lpWindowName);

		[DllImport("user32.dll")]
		private static extern int FindWindowEx(int hwndParent,int hwndChildAfter,string lpszClass,string lpszWindow);

		[DllImport("user32.dll")]
		private static extern int SendMessage(int hWnd,uint Msg,uint wParam,System.IntPtr lParam);

		[DllImport("user32.dll")]
		private static extern int SendDlgItemMessage(int hDlg,int nIDDlgItem,uint Msg,uint wParam,int lParam);

		[DllImport("user32.dll")]
		private static extern int GetDlgCtrlID(int hwndCtl);

		[DllImport("user32.dll")]
		public static extern void GetWindowText(int hWnd, System.Text.StringBuilder s, int nMaxCount);

		[DllImport("user32.dll")]
		private static extern bool SetWindowText(IntPtr hWnd, string lpString);

		/// <summary>
		/// RegisterWindowMessage defines a new window message that is guaranteed to be unique throughout the system. The message value can be used when sending registered or unregistered messages.
		/// </summary>
		/// <param name="lpString">[in] Null-terminated message string.</param>
		/// <returns>If the function succeeds, the return value is a message identifier in the range 0xC000 through 0xFFFF. If the function fails, the return value is zero. To get extended error information, use the GetLastError function. </returns>
		[DllImport("user32.dll", SetLastError=true, CharSet = CharSet.Auto)]
		private static extern uint RegisterWindowMessage(string lpString);



		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Restores the user name and password from HKCU\software\girotelling. The password value
		/// is either a byte array protected with DPAPI for the current user or an older string
		/// stored in XOR form.
		/// </summary>
		public ImporteerOnline(Form1 form) {
			form1 = form;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			axWB.Silent = false;

			RegistryKey rksub = Registry.CurrentUser;
			rksub = rksub.CreateSubKey("software\\girotelling");
			tbUser.Text = (string) rksub.GetValue("user");	
			// The XOR key is the sum of the user name's character codes modulo 256; for "ab", 97 +
			// 98 = 195.
			char [] cR = tbUser.Text.ToCharArray();
			int iTot = 0;
			foreach (char c in cR) iTot += Convert.ToInt16(c) ;
			iTot %= 256;

			object opgeslagen = rksub.GetValue("pw");
			string PW = opgeslagen as string;
			cbOpslaan.Checked = false;
			cbLeaveCSV.Checked = false;
			// If decryption fails, for example under another Windows account, the password stays
			// blank and the box stays unchecked.
			if (opgeslagen is byte[]) {
				try {
					PW = System.Text.Encoding.UTF8.GetString(
						ProtectedData.Unprotect((byte[]) opgeslagen, null, DataProtectionScope.CurrentUser));
				}
				catch (CryptographicException) {
					PW = null;
				}
				if (PW != null && PW != "") {
					tbPw.Text = PW;
					cbOpslaan.Checked = true;
				}
			}
			else if (PW != null && PW != "") {
				// Each character is XORed with iTot; with iTot 195, 'x' (120) becomes 120 ^ 195 =
				// 187.
				cR = PW.ToCharArray();
				PW = "";
				for (int x = 0; x < cR.Length ; x++) {
					PW += Convert.ToString( Convert.ToChar( Convert.ToInt16(cR[x]) ^ iTot));
				}
				if (PW != "") {
					tbPw.Text = PW;
					cbOpslaan.Checked = true;
				}
			}
			rksub.Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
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
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImporteerOnline));
			this.tbUser = new System.Windows.Forms.TextBox();
			this.tbPw = new System.Windows.Forms.TextBox();
			this.laUser = new System.Windows.Forms.Label();
			this.laPw = new System.Windows.Forms.Label();
			this.btDownload = new System.Windows.Forms.Button();
			this.axWB = new AxSHDocVw.AxWebBrowser();
			this.label1 = new System.Windows.Forms.Label();
			this.laPWOpslaan = new System.Windows.Forms.Label();
			this.cbOpslaan = new System.Windows.Forms.CheckBox();
			this.cbLeaveCSV = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.axWB)).BeginInit();
			this.SuspendLayout();
			// 
			// tbUser
			// 
			this.tbUser.Location = new System.Drawing.Point(112, 9);
			this.tbUser.Name = "tbUser";
			this.tbUser.Size = new System.Drawing.Size(96, 20);
			this.tbUser.TabIndex = 0;
			// 
			// tbPw
			// 
			this.tbPw.Location = new System.Drawing.Point(112, 33);
			this.tbPw.Name = "tbPw";
			this.tbPw.PasswordChar = '*';
			this.tbPw.Size = new System.Drawing.Size(96, 20);
			this.tbPw.TabIndex = 1;
			// 
			// laUser
			// 
			this.laUser.Location = new System.Drawing.Point(8, 9);
			this.laUser.Name = "laUser";
			this.laUser.Size = new System.Drawing.Size(100, 20);
			this.laUser.TabIndex = 2;
			this.laUser.Text = "Gebruikersnaam:";
			this.laUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// laPw
			// 
			this.laPw.Location = new System.Drawing.Point(8, 33);
			this.laPw.Name = "laPw";
			this.laPw.Size = new System.Drawing.Size(100, 20);
			this.laPw.TabIndex = 3;
			this.laPw.Text = "Wachtwoord:";
			this.laPw.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btDownload
			// 
			this.btDownload.Location = new System.Drawing.Point(8, 129);
			this.btDownload.Name = "btDownload";
			this.btDownload.Size = new System.Drawing.Size(200, 24);
			this.btDownload.TabIndex = 4;
			this.btDownload.Text = "Login en download";
			this.btDownload.Click += new System.EventHandler(this.btDownload_Click);
			// 
			// axWB
			// 
			this.axWB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.axWB.Enabled = true;
			this.axWB.Location = new System.Drawing.Point(216, 0);
			this.axWB.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWB.OcxState")));
			this.axWB.Size = new System.Drawing.Size(525, 512);
			this.axWB.TabIndex = 5;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 169);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 172);
			this.label1.TabIndex = 6;
			// 
			// laPWOpslaan
			// 
			this.laPWOpslaan.Location = new System.Drawing.Point(8, 57);
			this.laPWOpslaan.Name = "laPWOpslaan";
			this.laPWOpslaan.Size = new System.Drawing.Size(100, 20);
			this.laPWOpslaan.TabIndex = 7;
			this.laPWOpslaan.Text = "Opslaan:";
			this.laPWOpslaan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbOpslaan
			// 
			this.cbOpslaan.Location = new System.Drawing.Point(112, 57);
			this.cbOpslaan.Name = "cbOpslaan";
			this.cbOpslaan.Size = new System.Drawing.Size(24, 24);
			this.cbOpslaan.TabIndex = 8;
			// 
			// cbLeaveCSV
			// 
			this.cbLeaveCSV.Location = new System.Drawing.Point(112, 81);
			this.cbLeaveCSV.Name = "cbLeaveCSV";
			this.cbLeaveCSV.Size = new System.Drawing.Size(24, 24);
			this.cbLeaveCSV.TabIndex = 10;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 81);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 20);
			this.label2.TabIndex = 9;
			this.label2.Text = "CSV\'s laten staan";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ImporteerOnline
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(215, 343);
			this.Controls.Add(this.cbLeaveCSV);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cbOpslaan);
			this.Controls.Add(this.laPWOpslaan);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.axWB);
			this.Controls.Add(this.btDownload);
			this.Controls.Add(this.laPw);
			this.Controls.Add(this.laUser);
			this.Controls.Add(this.tbPw);
			this.Controls.Add(this.tbUser);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "ImporteerOnline";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "ImporteerOnline";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImporteerOnline_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.axWB)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Saves or clears the credentials, checks the browser's download folder for leftover CSV
		/// files, records which dialogs are already open, and then starts the polling thread and
		/// the logon navigation.
		/// </summary>
		private void btDownload_Click(object sender, System.EventArgs e) {
			string PW = "";
			RegistryKey rksub = Registry.CurrentUser;
			rksub = rksub.CreateSubKey("software\\girotelling");
			// A saved password is always written DPAPI-protected as binary, which replaces any
			// older string form.
			if (cbOpslaan.Checked) {
				rksub.SetValue("user",tbUser.Text);	

				PW = tbPw.Text;
				byte[] beveiligd = ProtectedData.Protect(
					System.Text.Encoding.UTF8.GetBytes(PW), null, DataProtectionScope.CurrentUser);
				rksub.SetValue("pw", beveiligd, RegistryValueKind.Binary);
			}
			else {
				rksub.DeleteValue("user",false);	
				rksub.DeleteValue("pw", false);	
			}
			rksub.Close();
			
			try {
				SavDownloadSluiten = "";
				rksub = Registry.CurrentUser;
				// OpenSubKey returns null when the key is missing; the resulting exception lands
				// in the catch below and stops the run.
				rksub = rksub.OpenSubKey("Software\\Microsoft\\Internet Explorer", true);
				DownloadPad = (string)rksub.GetValue("Download Directory");
				// An empty or missing folder defaults to C:\, and that default is also written
				// back to the same value.
				if (DownloadPad == null || DownloadPad.Length == 0) {
					DownloadPad = "C:\\";
					rksub.SetValue("Download Directory", DownloadPad);
				}
				rksub.Close();
			}
			catch {
				MessageBox.Show("Je moet ooit iets gedownload en opgeslagen hebben in Internet Explorer");
				return;
			}
			now = DateTime.Now.Subtract(tenminutes);

			var aDi = new DirectoryInfo(DownloadPad);
			FileInfo[] allCSV;
			// A download folder that cannot be read stops the run with a message.
			try {
				allCSV = aDi.GetFiles("*.csv");
			}
			catch (Exception er) {
				MessageBox.Show(this, "De downloadmap "+DownloadPad+" is niet te lezen:\n"+er.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// A recent CSV file left over from before would be imported as if it came from this
			// run, so the user must either allow its deletion or cancel the whole run.
			foreach (FileInfo fBestand in allCSV) {
				if (fBestand.LastWriteTime > now) {
					if (MessageBox.Show(this, 
						"File "+fBestand.FullName+" staat er nog, kan ik die deleten?\nZonee, dan importeer ik voor de zekerheid verder niks.", 
						System.Reflection.Assembly.GetExecutingAssembly().GetName().ToString(),
						MessageBoxButtons.YesNo) == DialogResult.Yes) {
						fBestand.Delete();
					}
					else 
						return;
				}
			}
			int i = 0;

			try {
				dialogs = new System.Collections.ArrayList();
				// Snapshot of the open dialogs, so tm_Tick reacts only to dialogs that appear
				// after this point.
				i = FindWindowEx(0, 0, DIALOGCLASS, null);
				while (i != 0) {
					dialogs.Add(i);
					i = FindWindowEx(0, i, DIALOGCLASS, null);
				}
				// State is reset before the thread starts, because Run loops only while gestopt is
				// false.
				gestopt = false;
				DlStat = TodoStatus.Logon;
				Listboxitem = 0;
				runThread = new Thread(new ThreadStart(Run));
				runThread.Start();

				// A later click subscribes once more only after the earlier one is taken off.
				axWB.DocumentComplete -= new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(axWB_DocumentComplete);
				axWB.DocumentComplete += new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(axWB_DocumentComplete);
				m_bWaitComplete = true;

				axWB.Navigate("https://mijn.ing.nl");
			}
			catch {}
		}
		
		/// <summary>
		/// Runs for every completed page. When DlStat is at CSV or later, it first looks for the
		/// account select element and handles the download form. It then acts on the Logon,
		/// RekOverzicht or Raadplegen stage once the document is interactive or complete.
		/// </summary>
		private void axWB_DocumentComplete(object sender, AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent ex) {
			blz++;
			mshtml.IHTMLDocument2 doc = (mshtml.IHTMLDocument2)axWB.Document;
			if (sender != null) label1.Text = 
				"Blz:" + blz.ToString() + "\nURL=\"" + axWB.LocationURL + "\"\nName=\"" + axWB.LocationName + "\"";
			if (gestopt) {
				return;
			}
			
			bool bLoaded = (axWB.ReadyState == SHDocVw.tagREADYSTATE.READYSTATE_COMPLETE) || (axWB.ReadyState == SHDocVw.tagREADYSTATE.READYSTATE_INTERACTIVE);
			if (DlStat >= TodoStatus.CSV) {
				try {
					HTMLDocumentClass FrameDoc = (HTMLDocumentClass)doc;
					for (int i2 = 0; i2 < FrameDoc.all.length; i2++) {
						mshtml.IHTMLElement elm = null;
						if (FrameDoc.all.item(i2, 0) != null) elm = (mshtml.IHTMLElement)FrameDoc.all.item(i2, 0);
						else continue;
						if (elm.tagName == "SELECT" && elm.id == "rekeningselectie" && DlStat >= TodoStatus.CSV) {
							// In the CSV stage, or when the page shows the no-transactions text,
							// the next account is handled at once. In the later stages it first
							// waits for the dialog sequence in tm_Tick to finish.
							if (DlStat == ImporteerOnline.TodoStatus.CSV || FrameDoc.body.innerHTML.IndexOf("geen mutaties voor de gekozen periode") >= 0) {
								allDone.Reset();
								VerwerkDownloadScherm(FrameDoc,elm);
							}
							else {
								// The wait times out after 10 s and then continues regardless,
								// followed by a further 1 s pause.
								allDone.WaitOne(10000, false);
								System.Threading.Thread.Sleep(1000);
								allDone.Reset();
								VerwerkDownloadScherm(FrameDoc,elm);
							}
							break;
						}
					}
				}
				catch {}
			}
			if (bLoaded) {
				// Inputs are matched by tab index 1, 2 and 4 or by their input type and caption.
				// Clicking the logon control advances to RekOverzicht, and the loop still visits
				// the remaining elements.
				if (DlStat == TodoStatus.Logon) {
					label1.Text = "Invullen van usercode en wachtwoord (blz = "+blz.ToString()+").";
					foreach (object o in ((HTMLDocumentClass)axWB.Document).all) {
						if (o.GetType() == typeof(HTMLInputElementClass)) {
							HTMLInputElementClass ie = (HTMLInputElementClass)o;
							if (ie.tabIndex == 1 
								|| (ie.tagName.ToUpper() == "INPUT" && ie.type.ToLower() == "text")) 
								ie.value = tbUser.Text;
							else if (ie.tabIndex == 2
								|| (ie.tagName.ToUpper() == "INPUT" && ie.type.ToLower() == "password"))
								ie.value = tbPw.Text;
							else if (ie.tabIndex == 4
								|| (ie.value.ToLower() == "inloggen" && ie.tagName.ToUpper() == "INPUT"
									&& (ie.type.ToLower() == "submit" || ie.type.ToLower() == "button"))) {
								ie.click();
								DlStat = TodoStatus.RekOverzicht;
								continue;
							}
						}
						else if (o.GetType() == typeof(HTMLButtonElementClass)) {
							HTMLButtonElementClass ie = (HTMLButtonElementClass)o;
							if (ie.tabIndex == 4) {
								ie.click();
								DlStat = TodoStatus.RekOverzicht;
								continue;
							}
						}
					}
				}
				else if (DlStat == TodoStatus.RekOverzicht) {
					m_bWaitComplete = true;
					// Milliseconds since 1970: FILETIME counts 100 ns ticks from 1601, the
					// constant is the tick offset between 1601 and 1970, and dividing by 10000
					// turns ticks into milliseconds. The value changes on every call.
					long l = (DateTime.Now.ToFileTimeUtc() - 116444736000000000L) / 10000L;
					axWB.Navigate("https://mijn.ing.nl/mpb/girordpl/girorekeningraadplegeninit.do?seqts="+l.ToString());
					DlStat = TodoStatus.Raadplegen;
				}
				else if (DlStat == TodoStatus.Raadplegen) {
					// Clicks the first anchor whose text is exactly "Downloaden" and moves to the
					// CSV stage.
					foreach (object item in ((HTMLDocumentClass)axWB.Document).all) {
						if (item.GetType() == typeof(HTMLAnchorElementClass)) {
							HTMLAnchorElementClass anchor = (HTMLAnchorElementClass)item;
							if (anchor.innerText != null && anchor.innerText.Equals("Downloaden")) {
								anchor.click();
								DlStat = TodoStatus.CSV;
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Either submits the download form for the next account or, when no options remain, logs
		/// out, imports the new CSV files and closes the form.
		/// </summary>
		private void VerwerkDownloadScherm(HTMLDocumentClass FrameDoc, IHTMLElement elm) {
			int i2;
			HTMLSelectElementClass elSel = (HTMLSelectElementClass)elm;
				// With 3 options, Listboxitem goes 0 to 1, then 1 to 2, and at 2 the test 2 < 2
				// fails, so options 1 and 2 are downloaded.
				if (Listboxitem < elSel.IHTMLSelectElement_get_length()-1) {
					elSel.IHTMLSelectElement_set_selectedIndex(Listboxitem = Listboxitem + 1);
					string sItem = elSel.IHTMLSelectElement_get_value();
					// Walks the sibling nodes to find the option whose value matches. A sibling
					// that is not an option element is skipped by stepping two nodes ahead.
					mshtml.HTMLOptionElementClass item = (mshtml.HTMLOptionElementClass)((HTMLSelectElementClass)elSel.options).firstChild.nextSibling;
					while (item != null) {
						if ((string)item.value == sItem) {
							sItem = item.outerText ;
							break;
						}
						if (item.nextSibling.GetType() == typeof(mshtml.HTMLOptionElementClass)) {
							item = (mshtml.HTMLOptionElementClass)item.nextSibling;
						}
						else {
							item = (mshtml.HTMLOptionElementClass)item.nextSibling.nextSibling;
						}
					}
					// Keeps the text before " - ", so "1234567 - Naam" becomes "1234567" before it
					// is passed to Form1.ConvertReknr.
					i2 = sItem.IndexOf(" - ");
					if (i2 >= 0) sItem = sItem.Substring(0,i2).Trim();
					sItem = Form1.ConvertReknr(sItem);

					// Without an entry in form1.RekDat, the period starts three years back. The
					// end date is yesterday, and both dates are written day-month-year.
					System.DateTime vanaf = DateTime.Now.AddYears(-3);
					foreach (string s in form1.RekDat.Keys) {
						if (s == sItem) {
							vanaf = (System.DateTime) form1.RekDat[s];
							break;
						}
					}
					((HTMLInputElementClass)FrameDoc.all.item("datumvan",0)).value 
						= vanaf.ToString("dd-MM-yyyy");
					((HTMLInputElementClass)FrameDoc.all.item("datumtot",0)).value 
						= (DateTime.Now - new System.TimeSpan(1,0,0,0)).ToString("dd-MM-yyyy");
					((HTMLFormElementClass)FrameDoc.forms.item(0, 0)).action = "downloadcheck.do";
					((HTMLSelectElementClass)FrameDoc.all.item("formaat",0)).IHTMLSelectElement_set_selectedIndex(0);
					// Set before the submit so that tm_Tick is ready for the file download dialog
					// it causes.
					DlStat = TodoStatus.CSVBestandDownloaden;
					((HTMLFormElementClass)FrameDoc.forms.item(0, 0)).submit();
				}
				else {
					// No options left, so the run ends here.
					DlStat = TodoStatus.Klaar;
					gestopt = true;
					m_bWaitComplete = true;
					axWB.Navigate("https://mijn.ing.nl/internetbankieren/SesamLogoutServlet");
					ZetDownloadSluitenTerug();
					try {
						var aDi = new DirectoryInfo(DownloadPad);
						var allCSV = aDi.GetFiles("*.csv");
						foreach (FileInfo fBestand in allCSV) {
							// Each file is passed to form1.Import and then Import is called with
							// null; it is deleted afterwards unless cbLeaveCSV is checked.
							if (fBestand.LastWriteTime > now) {
								// A file that fails is reported and kept; the others are still
								// imported.
								try {
									form1.Import(fBestand.FullName);
									form1.Import(null);
									if (!cbLeaveCSV.Checked) fBestand.Delete();
								}
								catch (Exception er) {
									MessageBox.Show(this, "Importeren van "+fBestand.FullName+" is mislukt:\n"+er.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}
							}
						}
					}
					catch {}
					this.Close();
				}
		}

		/// <summary>
		/// Writes the saved NotifyDownloadComplete value back to the browser settings; any error is
		/// ignored.
		/// </summary>
		private void ZetDownloadSluitenTerug() {
			try {
				if (SavDownloadSluiten != "") {
					RegistryKey rksub = Registry.CurrentUser;
					rksub = rksub.OpenSubKey("Software\\Microsoft\\Internet Explorer\\Main", true);
					rksub.SetValue("NotifyDownloadComplete", SavDownloadSluiten);
				}
			}
			catch {}
		}

		/// <summary>
		/// Background loop that calls tm_Tick every 500 ms until gestopt is set.
		/// </summary>
		public void Run() {
			while(!gestopt) {
				tm_Tick( this);
				Thread.Sleep(500);
			}
		}

		/// <summary>
		/// One polling step with the form passed as an object. It pumps messages when a navigation
		/// has finished. It then handles each new dialog whose title and DlStat stage match: "file
		/// download" presses Save, "save as" confirms, and "download complete" closes the dialog
		/// and returns to the account page. Finally it sends messages to browser windows it finds.
		/// </summary>
		private static void tm_Tick(object timerarg) {
			if (!Bezig) { 
				Bezig = true; 
				try { 
					ImporteerOnline iOn = (ImporteerOnline) timerarg;
					if (iOn.m_bWaitComplete) {
						if (iOn.axWB.ReadyState == SHDocVw.tagREADYSTATE.READYSTATE_COMPLETE) {
							iOn.m_bWaitComplete = false;
							System.Windows.Forms.Application.DoEvents();
						}
					}
					int idlg = FindWindowEx(0, 0, DIALOGCLASS, null);
					System.Text.StringBuilder szTitle = new System.Text.StringBuilder(256);
					while (idlg != 0) {
						if (!iOn.dialogs.Contains(idlg)) {
							GetWindowText(idlg, szTitle, 256);
							if ((szTitle.ToString().ToLower() == "bestand downloaden" || szTitle.ToString().ToLower() == "file download")
									&& iOn.DlStat == TodoStatus.CSVBestandDownloaden) {
								int stBtn = FindWindowEx(idlg, 0, "Button", "bestand downloaden");
								if (stBtn == 0) {
									stBtn = FindWindowEx(idlg, 0, "Button", "&Save");	//eng
								}
								if (stBtn != 0) {
									// Keeps pressing while a Save button can still be found, with
									// 100 ms between attempts.
									while (stBtn != 0) {
										uint idBtn = (uint) GetDlgCtrlID(stBtn);
										SendMessage(idlg, WM_COMMAND, idBtn, System.IntPtr.Zero);
										stBtn = FindWindowEx(idlg, 0, "Button", "&Save");	//eng
										iOn.DlStat = TodoStatus.CSVBestandOpslaan;
										System.Threading.Thread.Sleep(100);
									}
								}
								else {
									stBtn = FindWindowEx(idlg, 0, "Button", "O&pslaan");	//nl
									if (stBtn == 0) {
										stBtn = FindWindowEx(idlg, 0, "Button", "&Opslaan");
									}
									if (stBtn != 0) {
										while (stBtn != 0) {
											uint idBtn = (uint) GetDlgCtrlID(stBtn);
											SendMessage(idlg, WM_COMMAND, idBtn, System.IntPtr.Zero);
											stBtn = FindWindowEx(idlg, 0, "Button", "O&pslaan");	//nl
											if (stBtn == 0) {
												stBtn = FindWindowEx(idlg, 0, "Button", "&Opslaan");
											}
											System.Threading.Thread.Sleep(100);
										}
										iOn.DlStat = TodoStatus.CSVBestandOpslaan;
									}
								}
							}
							else if ((szTitle.ToString().ToLower() == "save as" || szTitle.ToString().ToLower() == "opslaan als")
									&& iOn.DlStat == TodoStatus.CSVBestandOpslaan) {
								System.Threading.Thread.Sleep(100);
								// Command id 1 is the standard IDOK, which confirms the save
								// dialog.
								SendMessage(idlg, WM_COMMAND, 1, System.IntPtr.Zero);
								iOn.DlStat = TodoStatus.CSVBestandDownloadSluiten;
							}
							else if ((szTitle.ToString().ToLower() == "download complete" || szTitle.ToString().ToLower() == "het downloaden is voltooid")
									&& iOn.DlStat == TodoStatus.CSVBestandDownloadSluiten) {
								System.Threading.Thread.Sleep(100);
								// Command id 2 is the standard IDCANCEL, which closes the
								// completion dialog. The signal on allDone releases the wait in
								// axWB_DocumentComplete, and the reload returns to the Raadplegen
								// stage for the next account.
								SendMessage(idlg, WM_COMMAND, 2, System.IntPtr.Zero);
								iOn.DlStat = TodoStatus.CSV;
								allDone.Set();
								iOn.m_bWaitComplete = true;
								long l = (DateTime.Now.ToFileTimeUtc() - 116444736000000000L) / 10000L;
								iOn.axWB.Navigate("https://mijn.ing.nl/mpb/girordpl/girorekeningraadplegeninit.do?seqts="+l.ToString());
								iOn.DlStat = TodoStatus.Raadplegen;
							}
						}
						idlg = FindWindowEx(0, idlg, DIALOGCLASS, null);
					}
				
					// When no browser server window is found, the HTML dialog frame gets the same
					// command, and its inner window receives a key down, a character and a key up
					// for Enter (13).
					idlg = FindWindowEx(0, 0, "Internet Explorer_Server", null);
					if (idlg != 0) {
						SendMessage(idlg, WM_COMMAND, 6, System.IntPtr.Zero);
					}
					else {
						idlg = FindWindowEx(0, 0, "Internet Explorer_TridentDlgFrame", null);
						if (idlg != 0) {
							SendMessage(idlg, WM_COMMAND, 6, System.IntPtr.Zero);
							int j = FindWindowEx(idlg, 0, "Internet Explorer_Server", null);
							if (j != 0) {
								SendMessage(j, WM_KEYDOWN, 13, (System.IntPtr) 28);
								SendMessage(j, WM_CHAR, 13, System.IntPtr.Zero);
								SendMessage(j, WM_KEYUP, 13, (System.IntPtr) 28);
							}
						}
					}
				}
				catch {}
				finally { 
					// Cleared in finally so that an exception does not block every later tick.
					Bezig = false;
				}
			}
		}

		/// <summary>
		/// Restores the browser setting whenever the form closes.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
			ZetDownloadSluitenTerug();
			base.OnClosing (e);
		}

		/// <summary>
		/// Stops the polling loop and the browser before the form closes.
		/// </summary>
		private void ImporteerOnline_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
			gestopt = true;
			axWB.Stop();
			axWB.Dispose();
		}

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e) {
		
		}
		
	}
}
