/*
 * Shows a fixed dialog with the program's name and version, read from the application when the
 * form is built; its OK button closes it with DialogResult.OK. The labels get their text only
 * after InitializeComponent has created them.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace giro
{
	/// <summary>
	/// The Info dialog: the program's name and version.
	/// </summary>
	public class About : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbNaam;
		private System.Windows.Forms.Label lbVersie;
		private System.Windows.Forms.Button btOK;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public About()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// ProductName and ProductVersion come from the application's assembly attributes.
			lbNaam.Text = Application.ProductName;
			lbVersie.Text = "Versie " + Application.ProductVersion;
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
			this.lbNaam = new System.Windows.Forms.Label();
			this.lbVersie = new System.Windows.Forms.Label();
			this.btOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbNaam
			// 
			this.lbNaam.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbNaam.Location = new System.Drawing.Point(8, 16);
			this.lbNaam.Name = "lbNaam";
			this.lbNaam.Size = new System.Drawing.Size(216, 24);
			this.lbNaam.TabIndex = 0;
			this.lbNaam.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbVersie
			// 
			this.lbVersie.Location = new System.Drawing.Point(8, 48);
			this.lbVersie.Name = "lbVersie";
			this.lbVersie.Size = new System.Drawing.Size(216, 16);
			this.lbVersie.TabIndex = 1;
			this.lbVersie.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btOK
			// 
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Location = new System.Drawing.Point(80, 80);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(72, 24);
			this.btOK.TabIndex = 2;
			this.btOK.Text = "OK";
			// 
			// About
			// 
			this.AcceptButton = this.btOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(232, 117);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btOK,
																		  this.lbVersie,
																		  this.lbNaam});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Info";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
