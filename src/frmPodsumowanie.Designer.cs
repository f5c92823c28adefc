namespace Export2WAPRO
{
	partial class frmPodsumowanie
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
			this.rtbPodsumowanie = new System.Windows.Forms.RichTextBox ();
			this.cmdZamknij = new System.Windows.Forms.Button ();
			this.SuspendLayout ();
			// 
			// rtbPodsumowanie
			// 
			this.rtbPodsumowanie.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
						| System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.rtbPodsumowanie.Font = new System.Drawing.Font ("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 238 ) ));
			this.rtbPodsumowanie.Location = new System.Drawing.Point (5, 5);
			this.rtbPodsumowanie.Name = "rtbPodsumowanie";
			this.rtbPodsumowanie.ReadOnly = true;
			this.rtbPodsumowanie.Size = new System.Drawing.Size (774, 510);
			this.rtbPodsumowanie.TabIndex = 0;
			this.rtbPodsumowanie.Text = "";
			// 
			// cmdZamknij
			// 
			this.cmdZamknij.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.cmdZamknij.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdZamknij.Location = new System.Drawing.Point (704, 521);
			this.cmdZamknij.Name = "cmdZamknij";
			this.cmdZamknij.Size = new System.Drawing.Size (75, 23);
			this.cmdZamknij.TabIndex = 1;
			this.cmdZamknij.Text = "Zamknij";
			this.cmdZamknij.UseVisualStyleBackColor = true;
			// 
			// frmPodsumowanie
			// 
			this.AcceptButton = this.cmdZamknij;
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdZamknij;
			this.ClientSize = new System.Drawing.Size (784, 549);
			this.Controls.Add (this.rtbPodsumowanie);
			this.Controls.Add (this.cmdZamknij);
			this.Name = "frmPodsumowanie";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Podsumowanie";
			this.ResumeLayout (false);

		}

		#endregion

		private System.Windows.Forms.RichTextBox rtbPodsumowanie;
		private System.Windows.Forms.Button cmdZamknij;
	}
}
