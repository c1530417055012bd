/*
 * A fixed dialog that shows three totals, with "af", "bij" and overall text in right-aligned
 * labels. Its OK button is the accept button and closes the form with DialogResult.OK.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace giro
{
	/// <summary>
	/// Summary description for Totaal.
	/// </summary>
	public class Totaal : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// The value labels are public because the form computes nothing itself, so the caller must
		/// fill their Text before showing it.
		/// </summary>
		public System.Windows.Forms.Label lbAf;
		public System.Windows.Forms.Label lbBij;
		public System.Windows.Forms.Label lbTot;
		private System.Windows.Forms.Button btOK;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Totaal()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Totaal));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lbAf = new System.Windows.Forms.Label();
			this.lbBij = new System.Windows.Forms.Label();
			this.lbTot = new System.Windows.Forms.Label();
			this.btOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Totaal af:";
			// 
			// label2
			// 
			this.label2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "Totaal bij:";
			// 
			// label3
			// 
			this.label3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label3.Location = new System.Drawing.Point(8, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "Totaal:";
			// 
			// lbAf
			// 
			this.lbAf.Location = new System.Drawing.Point(72, 16);
			this.lbAf.Name = "lbAf";
			this.lbAf.Size = new System.Drawing.Size(104, 16);
			this.lbAf.TabIndex = 4;
			this.lbAf.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbBij
			// 
			this.lbBij.Location = new System.Drawing.Point(72, 40);
			this.lbBij.Name = "lbBij";
			this.lbBij.Size = new System.Drawing.Size(104, 16);
			this.lbBij.TabIndex = 5;
			this.lbBij.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbTot
			// 
			this.lbTot.Location = new System.Drawing.Point(72, 64);
			this.lbTot.Name = "lbTot";
			this.lbTot.Size = new System.Drawing.Size(104, 16);
			this.lbTot.TabIndex = 6;
			this.lbTot.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btOK
			// 
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Location = new System.Drawing.Point(60, 96);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(72, 24);
			this.btOK.TabIndex = 7;
			this.btOK.Text = "OK";
			// 
			// Totaal
			// 
			this.AcceptButton = this.btOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(192, 133);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btOK,
																		  this.lbTot,
																		  this.lbBij,
																		  this.lbAf,
																		  this.label3,
																		  this.label2,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Totaal";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Totaal";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
