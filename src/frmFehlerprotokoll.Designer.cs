namespace Commander_Updater
{
    partial class frmFehlerprotokoll
    {
        /// <summary>
        /// Vom Formular-Designer benötigte Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFehlerprotokoll));
            this.txtFehlerausgabe = new System.Windows.Forms.TextBox();
            this.cmdLoescheFehler = new System.Windows.Forms.Button();
            this.cmdSchliessen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtFehlerausgabe
            // 
            this.txtFehlerausgabe.Location = new System.Drawing.Point(16, 12);
            this.txtFehlerausgabe.Multiline = true;
            this.txtFehlerausgabe.Name = "txtFehlerausgabe";
            this.txtFehlerausgabe.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtFehlerausgabe.Size = new System.Drawing.Size(717, 384);
            this.txtFehlerausgabe.TabIndex = 0;
            // 
            // cmdLoescheFehler
            // 
            this.cmdLoescheFehler.Location = new System.Drawing.Point(12, 402);
            this.cmdLoescheFehler.Name = "cmdLoescheFehler";
            this.cmdLoescheFehler.Size = new System.Drawing.Size(194, 26);
            this.cmdLoescheFehler.TabIndex = 1;
            this.cmdLoescheFehler.Text = "Lösche Protokoll";
            this.cmdLoescheFehler.UseVisualStyleBackColor = true;
            this.cmdLoescheFehler.Click += new System.EventHandler(this.cmdLoescheFehler_Click);
            // 
            // cmdSchliessen
            // 
            this.cmdSchliessen.Location = new System.Drawing.Point(539, 402);
            this.cmdSchliessen.Name = "cmdSchliessen";
            this.cmdSchliessen.Size = new System.Drawing.Size(194, 26);
            this.cmdSchliessen.TabIndex = 2;
            this.cmdSchliessen.Text = "Schließe Protokoll";
            this.cmdSchliessen.UseVisualStyleBackColor = true;
            this.cmdSchliessen.Click += new System.EventHandler(this.cmdSchliessen_Click);
            // 
            // frmFehlerprotokoll
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 440);
            this.ControlBox = false;
            this.Controls.Add(this.cmdSchliessen);
            this.Controls.Add(this.cmdLoescheFehler);
            this.Controls.Add(this.txtFehlerausgabe);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmFehlerprotokoll";
            this.Text = "Fehlerprotokoll";
            this.Load += new System.EventHandler(this.frmFehlerprotokoll_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtFehlerausgabe;
        private System.Windows.Forms.Button cmdLoescheFehler;
        private System.Windows.Forms.Button cmdSchliessen;
    }
}
