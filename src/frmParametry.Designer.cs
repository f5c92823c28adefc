namespace Export2WAPRO
{
	partial class frmParametry
	{
		/// <summary>
		/// Wymagana zmienna projektanta.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose (bool disposing)
		{
			if (disposing && ( components != null )) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent ()
		{
			this.label1 = new System.Windows.Forms.Label ();
			this.txtKatalog = new System.Windows.Forms.TextBox ();
			this.checkDetalistaPAi = new System.Windows.Forms.CheckBox ();
			this.checkDetalistaFS = new System.Windows.Forms.CheckBox ();
			this.checkPrzedrostekSGT = new System.Windows.Forms.CheckBox ();
			this.cmdZapisz = new System.Windows.Forms.Button ();
			this.cmdAnuluj = new System.Windows.Forms.Button ();
			this.SuspendLayout ();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point (12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size (93, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Katalog eksportu:";
			// 
			// txtKatalog
			// 
			this.txtKatalog.Location = new System.Drawing.Point (111, 12);
			this.txtKatalog.Name = "txtKatalog";
			this.txtKatalog.Size = new System.Drawing.Size (361, 20);
			this.txtKatalog.TabIndex = 1;
			// 
			// checkDetalistaPAi
			// 
			this.checkDetalistaPAi.AutoSize = true;
			this.checkDetalistaPAi.Location = new System.Drawing.Point (15, 45);
			this.checkDetalistaPAi.Name = "checkDetalistaPAi";
			this.checkDetalistaPAi.Size = new System.Drawing.Size (300, 17);
			this.checkDetalistaPAi.TabIndex = 2;
			this.checkDetalistaPAi.Text = "Paragony imienne eksportuj na kontrahenta Detalista";
			this.checkDetalistaPAi.UseVisualStyleBackColor = true;
			// 
			// checkDetalistaFS
			// 
			this.checkDetalistaFS.AutoSize = true;
			this.checkDetalistaFS.Location = new System.Drawing.Point (15, 68);
			this.checkDetalistaFS.Name = "checkDetalistaFS";
			this.checkDetalistaFS.Size = new System.Drawing.Size (300, 17);
			this.checkDetalistaFS.TabIndex = 3;
			this.checkDetalistaFS.Text = "Faktury dla osób fizycznych eksportuj na kontrahenta Detalista";
			this.checkDetalistaFS.UseVisualStyleBackColor = true;
			// 
			// checkPrzedrostekSGT
			// 
			this.checkPrzedrostekSGT.AutoSize = true;
			this.checkPrzedrostekSGT.Location = new System.Drawing.Point (15, 91);
			this.checkPrzedrostekSGT.Name = "checkPrzedrostekSGT";
			this.checkPrzedrostekSGT.Size = new System.Drawing.Size (300, 17);
			this.checkPrzedrostekSGT.TabIndex = 4;
			this.checkPrzedrostekSGT.Text = "Usuń przedrostek (symbol) z numerów dokumentów";
			this.checkPrzedrostekSGT.UseVisualStyleBackColor = true;
			// 
			// cmdZapisz
			// 
			this.cmdZapisz.Location = new System.Drawing.Point (316, 124);
			this.cmdZapisz.Name = "cmdZapisz";
			this.cmdZapisz.Size = new System.Drawing.Size (75, 23);
			this.cmdZapisz.TabIndex = 5;
			this.cmdZapisz.Text = "Zapisz";
			this.cmdZapisz.UseVisualStyleBackColor = true;
			this.cmdZapisz.Click += new System.EventHandler (this.cmdZapisz_Click);
			// 
			// cmdAnuluj
			// 
			this.cmdAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdAnuluj.Location = new System.Drawing.Point (397, 124);
			this.cmdAnuluj.Name = "cmdAnuluj";
			this.cmdAnuluj.Size = new System.Drawing.Size (75, 23);
			this.cmdAnuluj.TabIndex = 6;
			this.cmdAnuluj.Text = "Anuluj";
			this.cmdAnuluj.UseVisualStyleBackColor = true;
			// 
			// frmParametry
			// 
			this.AcceptButton = this.cmdZapisz;
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdAnuluj;
			this.ClientSize = new System.Drawing.Size (484, 159);
			this.Controls.Add (this.label1);
			this.Controls.Add (this.txtKatalog);
			this.Controls.Add (this.checkDetalistaPAi);
			this.Controls.Add (this.checkDetalistaFS);
			this.Controls.Add (this.checkPrzedrostekSGT);
			this.Controls.Add (this.cmdZapisz);
			this.Controls.Add (this.cmdAnuluj);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmParametry";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Parametry";
			this.ResumeLayout (false);
			this.PerformLayout ();

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtKatalog;
		private System.Windows.Forms.CheckBox checkDetalistaPAi;
		private System.Windows.Forms.CheckBox checkDetalistaFS;
		private System.Windows.Forms.CheckBox checkPrzedrostekSGT;
		private System.Windows.Forms.Button cmdZapisz;
		private System.Windows.Forms.Button cmdAnuluj;
	}
}
