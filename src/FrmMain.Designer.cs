namespace Export2WAPRO
{
	partial class frmMain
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (frmMain));
			this.lWait = new System.Windows.Forms.Label ();
			this.panelWait = new System.Windows.Forms.Panel ();
			this.myProgressBar = new System.Windows.Forms.ProgressBar ();
			this.cmdExportDef = new System.Windows.Forms.Button ();
			this.listDokumenty = new System.Windows.Forms.CheckedListBox ();
			this.label3 = new System.Windows.Forms.Label ();
			this.dtpDataOd = new System.Windows.Forms.DateTimePicker ();
			this.dtpDataDo = new System.Windows.Forms.DateTimePicker ();
			this.label4 = new System.Windows.Forms.Label ();
			this.label6 = new System.Windows.Forms.Label ();
			this.cmdParameters = new System.Windows.Forms.Button ();
			this.listMagazyny = new System.Windows.Forms.CheckedListBox ();
			this.listKasy = new System.Windows.Forms.CheckedListBox ();
			this.label7 = new System.Windows.Forms.Label ();
			this.label8 = new System.Windows.Forms.Label ();
			this.cmdDokumentyZaznacz = new System.Windows.Forms.Button ();
			this.cmdDokumentyOdznacz = new System.Windows.Forms.Button ();
			this.cmdMagazynyOdznacz = new System.Windows.Forms.Button ();
			this.cmdMagazynyZaznacz = new System.Windows.Forms.Button ();
			this.cmdKasyOdznacz = new System.Windows.Forms.Button ();
			this.cmdKasyZaznacz = new System.Windows.Forms.Button ();
			this.cmdRachunkiOdznacz = new System.Windows.Forms.Button ();
			this.cmdRachunkiZaznacz = new System.Windows.Forms.Button ();
			this.label1 = new System.Windows.Forms.Label ();
			this.listRachunki = new System.Windows.Forms.CheckedListBox ();
			this.checkExported = new System.Windows.Forms.CheckBox ();
			this.label2 = new System.Windows.Forms.Label ();
			this.rbSourceSGT = new System.Windows.Forms.RadioButton ();
			this.rbSourceFile = new System.Windows.Forms.RadioButton ();
			this.label5 = new System.Windows.Forms.Label ();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog ();
			this.lWaitGUI = new System.Windows.Forms.Label ();
			this.panelWait.SuspendLayout ();
			this.SuspendLayout ();
			// 
			// lWait
			// 
			this.lWait.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lWait.Dock = System.Windows.Forms.DockStyle.Top;
			this.lWait.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lWait.Font = new System.Drawing.Font ("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 238 ) ));
			this.lWait.Location = new System.Drawing.Point (0, 0);
			this.lWait.Name = "lWait";
			this.lWait.Size = new System.Drawing.Size (1102, 33);
			this.lWait.TabIndex = 0;
			this.lWait.Text = "Proszę czekać ...";
			this.lWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelWait
			// 
			this.panelWait.Controls.Add (this.lWait);
			this.panelWait.Controls.Add (this.myProgressBar);
			this.panelWait.Location = new System.Drawing.Point (5, 502);
			this.panelWait.Name = "panelWait";
			this.panelWait.Size = new System.Drawing.Size (1102, 52);
			this.panelWait.TabIndex = 4;
			this.panelWait.Visible = false;
			// 
			// myProgressBar
			// 
			this.myProgressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.myProgressBar.Location = new System.Drawing.Point (0, 33);
			this.myProgressBar.Name = "myProgressBar";
			this.myProgressBar.Size = new System.Drawing.Size (1102, 19);
			this.myProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.myProgressBar.TabIndex = 1;
			this.myProgressBar.Visible = false;
			// 
			// cmdExportDef
			// 
			this.cmdExportDef.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdExportDef.Font = new System.Drawing.Font ("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 238 ) ));
			this.cmdExportDef.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdExportDef.Location = new System.Drawing.Point (744, 467);
			this.cmdExportDef.Name = "cmdExportDef";
			this.cmdExportDef.Size = new System.Drawing.Size (238, 31);
			this.cmdExportDef.TabIndex = 5;
			this.cmdExportDef.Text = "Eksport";
			this.cmdExportDef.UseVisualStyleBackColor = true;
			this.cmdExportDef.Click += new System.EventHandler (this.cmdExportDef_Click);
			// 
			// listDokumenty
			// 
			this.listDokumenty.CheckOnClick = true;
			this.listDokumenty.FormattingEnabled = true;
			this.listDokumenty.Location = new System.Drawing.Point (5, 57);
			this.listDokumenty.Name = "listDokumenty";
			this.listDokumenty.Size = new System.Drawing.Size (271, 364);
			this.listDokumenty.TabIndex = 0;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point (2, 38);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size (64, 13);
			this.label3.TabIndex = 11;
			this.label3.Text = "Dokumenty:";
			// 
			// dtpDataOd
			// 
			this.dtpDataOd.CustomFormat = "yyyy-MM-dd";
			this.dtpDataOd.Font = new System.Drawing.Font ("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 238 ) ));
			this.dtpDataOd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpDataOd.Location = new System.Drawing.Point (80, 467);
			this.dtpDataOd.Name = "dtpDataOd";
			this.dtpDataOd.Size = new System.Drawing.Size (114, 26);
			this.dtpDataOd.TabIndex = 3;
			// 
			// dtpDataDo
			// 
			this.dtpDataDo.CustomFormat = "yyyy-MM-dd";
			this.dtpDataDo.Font = new System.Drawing.Font ("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 238 ) ));
			this.dtpDataDo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpDataDo.Location = new System.Drawing.Point (239, 467);
			this.dtpDataDo.Name = "dtpDataDo";
			this.dtpDataDo.Size = new System.Drawing.Size (114, 26);
			this.dtpDataDo.TabIndex = 4;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font ("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 238 ) ));
			this.label4.Location = new System.Drawing.Point (1, 469);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size (73, 20);
			this.label4.TabIndex = 14;
			this.label4.Text = "Okres od";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font ("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 238 ) ));
			this.label6.Location = new System.Drawing.Point (203, 469);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size (27, 20);
			this.label6.TabIndex = 16;
			this.label6.Text = "do";
			// 
			// cmdParameters
			// 
			this.cmdParameters.Location = new System.Drawing.Point (1028, 471);
			this.cmdParameters.Name = "cmdParameters";
			this.cmdParameters.Size = new System.Drawing.Size (79, 24);
			this.cmdParameters.TabIndex = 17;
			this.cmdParameters.Text = "Parametry";
			this.cmdParameters.UseVisualStyleBackColor = true;
			this.cmdParameters.Click += new System.EventHandler (this.cmdParameters_Click);
			// 
			// listMagazyny
			// 
			this.listMagazyny.CheckOnClick = true;
			this.listMagazyny.FormattingEnabled = true;
			this.listMagazyny.Location = new System.Drawing.Point (282, 57);
			this.listMagazyny.Name = "listMagazyny";
			this.listMagazyny.Size = new System.Drawing.Size (271, 364);
			this.listMagazyny.TabIndex = 18;
			// 
			// listKasy
			// 
			this.listKasy.CheckOnClick = true;
			this.listKasy.FormattingEnabled = true;
			this.listKasy.Location = new System.Drawing.Point (559, 57);
			this.listKasy.Name = "listKasy";
			this.listKasy.Size = new System.Drawing.Size (271, 364);
			this.listKasy.TabIndex = 19;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point (279, 38);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size (58, 13);
			this.label7.TabIndex = 20;
			this.label7.Text = "Magazyny:";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point (556, 38);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size (33, 13);
			this.label8.TabIndex = 21;
			this.label8.Text = "Kasy:";
			// 
			// cmdDokumentyZaznacz
			// 
			this.cmdDokumentyZaznacz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdDokumentyZaznacz.Location = new System.Drawing.Point (23, 425);
			this.cmdDokumentyZaznacz.Name = "cmdDokumentyZaznacz";
			this.cmdDokumentyZaznacz.Size = new System.Drawing.Size (106, 24);
			this.cmdDokumentyZaznacz.TabIndex = 22;
			this.cmdDokumentyZaznacz.Text = "Zaznacz wszystko";
			this.cmdDokumentyZaznacz.UseVisualStyleBackColor = true;
			this.cmdDokumentyZaznacz.Click += new System.EventHandler (this.cmdDokumentyZaznacz_Click);
			// 
			// cmdDokumentyOdznacz
			// 
			this.cmdDokumentyOdznacz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdDokumentyOdznacz.Location = new System.Drawing.Point (135, 425);
			this.cmdDokumentyOdznacz.Name = "cmdDokumentyOdznacz";
			this.cmdDokumentyOdznacz.Size = new System.Drawing.Size (110, 24);
			this.cmdDokumentyOdznacz.TabIndex = 23;
			this.cmdDokumentyOdznacz.Text = "Odznacz wszystko";
			this.cmdDokumentyOdznacz.UseVisualStyleBackColor = true;
			this.cmdDokumentyOdznacz.Click += new System.EventHandler (this.cmdDokumentyOdznacz_Click);
			// 
			// cmdMagazynyOdznacz
			// 
			this.cmdMagazynyOdznacz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdMagazynyOdznacz.Location = new System.Drawing.Point (417, 425);
			this.cmdMagazynyOdznacz.Name = "cmdMagazynyOdznacz";
			this.cmdMagazynyOdznacz.Size = new System.Drawing.Size (110, 24);
			this.cmdMagazynyOdznacz.TabIndex = 25;
			this.cmdMagazynyOdznacz.Text = "Odznacz wszystko";
			this.cmdMagazynyOdznacz.UseVisualStyleBackColor = true;
			this.cmdMagazynyOdznacz.Click += new System.EventHandler (this.cmdMagazynyOdznacz_Click);
			// 
			// cmdMagazynyZaznacz
			// 
			this.cmdMagazynyZaznacz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdMagazynyZaznacz.Location = new System.Drawing.Point (305, 425);
			this.cmdMagazynyZaznacz.Name = "cmdMagazynyZaznacz";
			this.cmdMagazynyZaznacz.Size = new System.Drawing.Size (106, 24);
			this.cmdMagazynyZaznacz.TabIndex = 24;
			this.cmdMagazynyZaznacz.Text = "Zaznacz wszystko";
			this.cmdMagazynyZaznacz.UseVisualStyleBackColor = true;
			this.cmdMagazynyZaznacz.Click += new System.EventHandler (this.cmdMagazynyZaznacz_Click);
			// 
			// cmdKasyOdznacz
			// 
			this.cmdKasyOdznacz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdKasyOdznacz.Location = new System.Drawing.Point (698, 425);
			this.cmdKasyOdznacz.Name = "cmdKasyOdznacz";
			this.cmdKasyOdznacz.Size = new System.Drawing.Size (110, 24);
			this.cmdKasyOdznacz.TabIndex = 27;
			this.cmdKasyOdznacz.Text = "Odznacz wszystko";
			this.cmdKasyOdznacz.UseVisualStyleBackColor = true;
			this.cmdKasyOdznacz.Click += new System.EventHandler (this.cmdKasyOdznacz_Click);
			// 
			// cmdKasyZaznacz
			// 
			this.cmdKasyZaznacz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdKasyZaznacz.Location = new System.Drawing.Point (586, 425);
			this.cmdKasyZaznacz.Name = "cmdKasyZaznacz";
			this.cmdKasyZaznacz.Size = new System.Drawing.Size (106, 24);
			this.cmdKasyZaznacz.TabIndex = 26;
			this.cmdKasyZaznacz.Text = "Zaznacz wszystko";
			this.cmdKasyZaznacz.UseVisualStyleBackColor = true;
			this.cmdKasyZaznacz.Click += new System.EventHandler (this.cmdKasyZaznacz_Click);
			// 
			// cmdRachunkiOdznacz
			// 
			this.cmdRachunkiOdznacz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdRachunkiOdznacz.Location = new System.Drawing.Point (975, 425);
			this.cmdRachunkiOdznacz.Name = "cmdRachunkiOdznacz";
			this.cmdRachunkiOdznacz.Size = new System.Drawing.Size (110, 24);
			this.cmdRachunkiOdznacz.TabIndex = 31;
			this.cmdRachunkiOdznacz.Text = "Odznacz wszystko";
			this.cmdRachunkiOdznacz.UseVisualStyleBackColor = true;
			this.cmdRachunkiOdznacz.Click += new System.EventHandler (this.cmdRachunkiOdznacz_Click);
			// 
			// cmdRachunkiZaznacz
			// 
			this.cmdRachunkiZaznacz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdRachunkiZaznacz.Location = new System.Drawing.Point (863, 425);
			this.cmdRachunkiZaznacz.Name = "cmdRachunkiZaznacz";
			this.cmdRachunkiZaznacz.Size = new System.Drawing.Size (106, 24);
			this.cmdRachunkiZaznacz.TabIndex = 30;
			this.cmdRachunkiZaznacz.Text = "Zaznacz wszystko";
			this.cmdRachunkiZaznacz.UseVisualStyleBackColor = true;
			this.cmdRachunkiZaznacz.Click += new System.EventHandler (this.cmdRachunkiZaznacz_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point (833, 38);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size (103, 13);
			this.label1.TabIndex = 29;
			this.label1.Text = "Rachunki bankowe:";
			// 
			// listRachunki
			// 
			this.listRachunki.CheckOnClick = true;
			this.listRachunki.FormattingEnabled = true;
			this.listRachunki.Location = new System.Drawing.Point (836, 57);
			this.listRachunki.Name = "listRachunki";
			this.listRachunki.Size = new System.Drawing.Size (271, 364);
			this.listRachunki.TabIndex = 28;
			// 
			// checkExported
			// 
			this.checkExported.AutoSize = true;
			this.checkExported.Location = new System.Drawing.Point (394, 473);
			this.checkExported.Name = "checkExported";
			this.checkExported.Size = new System.Drawing.Size (298, 17);
			this.checkExported.TabIndex = 32;
			this.checkExported.Text = "Czy uwzględniać dokumenty wcześniej wyeksportowane?";
			this.checkExported.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point (2, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size (80, 13);
			this.label2.TabIndex = 33;
			this.label2.Text = "Źródło danych:";
			// 
			// rbSourceSGT
			// 
			this.rbSourceSGT.AutoSize = true;
			this.rbSourceSGT.Checked = true;
			this.rbSourceSGT.Location = new System.Drawing.Point (96, 7);
			this.rbSourceSGT.Name = "rbSourceSGT";
			this.rbSourceSGT.Size = new System.Drawing.Size (79, 17);
			this.rbSourceSGT.TabIndex = 34;
			this.rbSourceSGT.TabStop = true;
			this.rbSourceSGT.Text = "Subiekt GT";
			this.rbSourceSGT.UseVisualStyleBackColor = true;
			this.rbSourceSGT.CheckedChanged += new System.EventHandler (this.rbSourceSGT_CheckedChanged);
			// 
			// rbSourceFile
			// 
			this.rbSourceFile.AutoSize = true;
			this.rbSourceFile.Location = new System.Drawing.Point (181, 7);
			this.rbSourceFile.Name = "rbSourceFile";
			this.rbSourceFile.Size = new System.Drawing.Size (41, 17);
			this.rbSourceFile.TabIndex = 35;
			this.rbSourceFile.Text = "plik";
			this.rbSourceFile.UseVisualStyleBackColor = true;
			this.rbSourceFile.CheckedChanged += new System.EventHandler (this.rbSourceFile_CheckedChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point (2, 25);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size (1081, 13);
			this.label5.TabIndex = 36;
			this.label5.Text = resources.GetString ("label5.Text");
			// 
			// openFileDialog
			// 
			this.openFileDialog.Filter = "Pliki z danymi|*.xlsx";
			this.openFileDialog.Title = "Wskaż plik z danymi";
			// 
			// lWaitGUI
			// 
			this.lWaitGUI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lWaitGUI.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lWaitGUI.Font = new System.Drawing.Font ("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 238 ) ));
			this.lWaitGUI.Location = new System.Drawing.Point (471, 187);
			this.lWaitGUI.Name = "lWaitGUI";
			this.lWaitGUI.Size = new System.Drawing.Size (166, 33);
			this.lWaitGUI.TabIndex = 37;
			this.lWaitGUI.Text = "Proszę czekać ...";
			this.lWaitGUI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lWaitGUI.Visible = false;
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size (1112, 502);
			this.Controls.Add (this.lWaitGUI);
			this.Controls.Add (this.label1);
			this.Controls.Add (this.label8);
			this.Controls.Add (this.label7);
			this.Controls.Add (this.label3);
			this.Controls.Add (this.label5);
			this.Controls.Add (this.rbSourceFile);
			this.Controls.Add (this.rbSourceSGT);
			this.Controls.Add (this.label2);
			this.Controls.Add (this.checkExported);
			this.Controls.Add (this.cmdRachunkiOdznacz);
			this.Controls.Add (this.cmdRachunkiZaznacz);
			this.Controls.Add (this.listRachunki);
			this.Controls.Add (this.cmdKasyOdznacz);
			this.Controls.Add (this.cmdKasyZaznacz);
			this.Controls.Add (this.cmdMagazynyOdznacz);
			this.Controls.Add (this.cmdMagazynyZaznacz);
			this.Controls.Add (this.cmdDokumentyOdznacz);
			this.Controls.Add (this.cmdDokumentyZaznacz);
			this.Controls.Add (this.listKasy);
			this.Controls.Add (this.listMagazyny);
			this.Controls.Add (this.cmdParameters);
			this.Controls.Add (this.label6);
			this.Controls.Add (this.label4);
			this.Controls.Add (this.dtpDataDo);
			this.Controls.Add (this.dtpDataOd);
			this.Controls.Add (this.listDokumenty);
			this.Controls.Add (this.cmdExportDef);
			this.Controls.Add (this.panelWait);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject ("$this.Icon") ) );
			this.MaximizeBox = false;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Eksport danych do systemu WAPRO";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler (this.FrmMainFormClosed);
			this.Load += new System.EventHandler (this.FrmMainLoad);
			this.panelWait.ResumeLayout (false);
			this.ResumeLayout (false);
			this.PerformLayout ();

		}

		#endregion

		private System.Windows.Forms.Panel panelWait;
		private System.Windows.Forms.ProgressBar myProgressBar;
		private System.Windows.Forms.Label lWait;
		private System.Windows.Forms.Button cmdExportDef;
		private System.Windows.Forms.CheckedListBox listDokumenty;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker dtpDataOd;
		private System.Windows.Forms.DateTimePicker dtpDataDo;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button cmdParameters;
		private System.Windows.Forms.CheckedListBox listMagazyny;
		private System.Windows.Forms.CheckedListBox listKasy;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button cmdDokumentyZaznacz;
		private System.Windows.Forms.Button cmdDokumentyOdznacz;
		private System.Windows.Forms.Button cmdMagazynyOdznacz;
		private System.Windows.Forms.Button cmdMagazynyZaznacz;
		private System.Windows.Forms.Button cmdKasyOdznacz;
		private System.Windows.Forms.Button cmdKasyZaznacz;
		private System.Windows.Forms.Button cmdRachunkiOdznacz;
		private System.Windows.Forms.Button cmdRachunkiZaznacz;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckedListBox listRachunki;
		private System.Windows.Forms.CheckBox checkExported;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton rbSourceSGT;
		private System.Windows.Forms.RadioButton rbSourceFile;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.Label lWaitGUI;
	}
}
