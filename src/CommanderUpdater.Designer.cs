namespace Commander_Updater
{
    partial class CommanderUpdater
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Commander_Updater.CommanderUpdater));
            this.cmdCommanderSuchen = new System.Windows.Forms.Button();
            this.cmdBeenden = new System.Windows.Forms.Button();
            this.tmrAntwortTimeout = new System.Windows.Forms.Timer(this.components);
            this.comPort = new System.IO.Ports.SerialPort(this.components);
            this.grpCommanderInfos = new System.Windows.Forms.GroupBox();
            this.lblSoftwareversionTouchcontroller = new System.Windows.Forms.Label();
            this.lblBeschriftSoftwareversionTouchcontroller = new System.Windows.Forms.Label();
            this.lblSoftwareversionGleiscontroller = new System.Windows.Forms.Label();
            this.lblBeschriftungSoftwareVersionGleiscontroller = new System.Windows.Forms.Label();
            this.lblSoftwareversion = new System.Windows.Forms.Label();
            this.lblSeriennummer = new System.Windows.Forms.Label();
            this.lblBeschriftungSoftwareversion = new System.Windows.Forms.Label();
            this.lblBschriftungSeriennummer = new System.Windows.Forms.Label();
            this.tmrStarten = new System.Windows.Forms.Timer(this.components);
            this.cmdGleiscontrollerDateiOeffnen = new System.Windows.Forms.Button();
            this.cmdTouchcontrollerDateiOeffnen = new System.Windows.Forms.Button();
            this.cmdHauptcontrollerDateiOeffnen = new System.Windows.Forms.Button();
            this.txtDateinameGleiscontroller = new System.Windows.Forms.TextBox();
            this.txtDateinameTouchcontroller = new System.Windows.Forms.TextBox();
            this.txtDateinameHauptcontroller = new System.Windows.Forms.TextBox();
            this.ofdDateiWaehlen = new System.Windows.Forms.OpenFileDialog();
            this.lblSchritt = new System.Windows.Forms.Label();
            this.lblProgrammierSchritt = new System.Windows.Forms.Label();
            this.pgbFortschritt = new System.Windows.Forms.ProgressBar();
            this.chbInternesFlashKeinUpdate = new System.Windows.Forms.CheckBox();
            this.cmdGleiscontrollerProgrammieren = new System.Windows.Forms.Button();
            this.cmdTouchcontrollerProgrammieren = new System.Windows.Forms.Button();
            this.cmdHauptcontrollerProgrammieren = new System.Windows.Forms.Button();
            this.chbExternesFlashKeinUpdate = new System.Windows.Forms.CheckBox();
            this.chbGBSSymboleKeinUpdate = new System.Windows.Forms.CheckBox();
            this.chbTexteKeinUpdate = new System.Windows.Forms.CheckBox();
            this.chbLokbilderKeinUpdate = new System.Windows.Forms.CheckBox();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.cmdCommanderUpdateStarten = new System.Windows.Forms.Button();
            this.tmrMachWas = new System.Windows.Forms.Timer(this.components);
            this.chbEditorenKeinUpdate = new System.Windows.Forms.CheckBox();
            this.lblBeschriftungBereiche = new System.Windows.Forms.Label();
            this.cmdStarteUpdate = new System.Windows.Forms.Button();
            this.cmdHauptcontrollerProgrammierenDLL = new System.Windows.Forms.Button();
            this.cmdTouchcontrollerProgrammierenDLL = new System.Windows.Forms.Button();
            this.cmdGleiscontrollerProgrammierenDLL = new System.Windows.Forms.Button();
            this.cmdCommanderSuchenDLL = new System.Windows.Forms.Button();
            this.grpCommanderInfos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCommanderSuchen
            // 
            this.cmdCommanderSuchen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdCommanderSuchen.Location = new System.Drawing.Point(597, 286);
            this.cmdCommanderSuchen.Margin = new System.Windows.Forms.Padding(4);
            this.cmdCommanderSuchen.Name = "cmdCommanderSuchen";
            this.cmdCommanderSuchen.Size = new System.Drawing.Size(237, 38);
            this.cmdCommanderSuchen.TabIndex = 0;
            this.cmdCommanderSuchen.Text = "Commander suchen";
            this.cmdCommanderSuchen.UseVisualStyleBackColor = true;
            this.cmdCommanderSuchen.Visible = false;
            this.cmdCommanderSuchen.Click += new System.EventHandler(this.cmdCommanderSuchen_Click);
            // 
            // cmdBeenden
            // 
            this.cmdBeenden.Location = new System.Drawing.Point(16, 405);
            this.cmdBeenden.Margin = new System.Windows.Forms.Padding(4);
            this.cmdBeenden.Name = "cmdBeenden";
            this.cmdBeenden.Size = new System.Drawing.Size(408, 38);
            this.cmdBeenden.TabIndex = 1;
            this.cmdBeenden.Text = "Programm beenden";
            this.cmdBeenden.UseVisualStyleBackColor = true;
            this.cmdBeenden.Visible = false;
            this.cmdBeenden.Click += new System.EventHandler(this.cmdBeenden_Click);
            // 
            // tmrAntwortTimeout
            // 
            this.tmrAntwortTimeout.Interval = 500;
            this.tmrAntwortTimeout.Tick += new System.EventHandler(this.tmrAntwortTimeout_Tick);
            // 
            // comPort
            // 
            this.comPort.BaudRate = 115200;
            this.comPort.ReadBufferSize = 1024;
            this.comPort.WriteBufferSize = 1024;
            // 
            // grpCommanderInfos
            // 
            this.grpCommanderInfos.Controls.Add(this.lblSoftwareversionTouchcontroller);
            this.grpCommanderInfos.Controls.Add(this.lblBeschriftSoftwareversionTouchcontroller);
            this.grpCommanderInfos.Controls.Add(this.lblSoftwareversionGleiscontroller);
            this.grpCommanderInfos.Controls.Add(this.lblBeschriftungSoftwareVersionGleiscontroller);
            this.grpCommanderInfos.Controls.Add(this.lblSoftwareversion);
            this.grpCommanderInfos.Controls.Add(this.lblSeriennummer);
            this.grpCommanderInfos.Controls.Add(this.lblBeschriftungSoftwareversion);
            this.grpCommanderInfos.Controls.Add(this.lblBschriftungSeriennummer);
            this.grpCommanderInfos.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpCommanderInfos.Location = new System.Drawing.Point(16, 196);
            this.grpCommanderInfos.Margin = new System.Windows.Forms.Padding(4);
            this.grpCommanderInfos.Name = "grpCommanderInfos";
            this.grpCommanderInfos.Padding = new System.Windows.Forms.Padding(4);
            this.grpCommanderInfos.Size = new System.Drawing.Size(405, 94);
            this.grpCommanderInfos.TabIndex = 2;
            this.grpCommanderInfos.TabStop = false;
            this.grpCommanderInfos.Text = "Commander:";
            // 
            // lblSoftwareversionTouchcontroller
            // 
            this.lblSoftwareversionTouchcontroller.AutoSize = true;
            this.lblSoftwareversionTouchcontroller.Location = new System.Drawing.Point(235, 127);
            this.lblSoftwareversionTouchcontroller.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSoftwareversionTouchcontroller.Name = "lblSoftwareversionTouchcontroller";
            this.lblSoftwareversionTouchcontroller.Size = new System.Drawing.Size(23, 20);
            this.lblSoftwareversionTouchcontroller.TabIndex = 9;
            this.lblSoftwareversionTouchcontroller.Text = "-.-";
            // 
            // lblBeschriftSoftwareversionTouchcontroller
            // 
            this.lblBeschriftSoftwareversionTouchcontroller.AutoSize = true;
            this.lblBeschriftSoftwareversionTouchcontroller.Location = new System.Drawing.Point(8, 127);
            this.lblBeschriftSoftwareversionTouchcontroller.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBeschriftSoftwareversionTouchcontroller.Name = "lblBeschriftSoftwareversionTouchcontroller";
            this.lblBeschriftSoftwareversionTouchcontroller.Size = new System.Drawing.Size(240, 20);
            this.lblBeschriftSoftwareversionTouchcontroller.TabIndex = 8;
            this.lblBeschriftSoftwareversionTouchcontroller.Text = "Softwareversion Touchcontroller:";
            // 
            // lblSoftwareversionGleiscontroller
            // 
            this.lblSoftwareversionGleiscontroller.AutoSize = true;
            this.lblSoftwareversionGleiscontroller.Location = new System.Drawing.Point(235, 99);
            this.lblSoftwareversionGleiscontroller.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSoftwareversionGleiscontroller.Name = "lblSoftwareversionGleiscontroller";
            this.lblSoftwareversionGleiscontroller.Size = new System.Drawing.Size(23, 20);
            this.lblSoftwareversionGleiscontroller.TabIndex = 7;
            this.lblSoftwareversionGleiscontroller.Text = "-.-";
            // 
            // lblBeschriftungSoftwareVersionGleiscontroller
            // 
            this.lblBeschriftungSoftwareVersionGleiscontroller.AutoSize = true;
            this.lblBeschriftungSoftwareVersionGleiscontroller.Location = new System.Drawing.Point(8, 99);
            this.lblBeschriftungSoftwareVersionGleiscontroller.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBeschriftungSoftwareVersionGleiscontroller.Name = "lblBeschriftungSoftwareVersionGleiscontroller";
            this.lblBeschriftungSoftwareVersionGleiscontroller.Size = new System.Drawing.Size(232, 20);
            this.lblBeschriftungSoftwareVersionGleiscontroller.TabIndex = 6;
            this.lblBeschriftungSoftwareVersionGleiscontroller.Text = "Softwareversion Gleiscontroller:";
            // 
            // lblSoftwareversion
            // 
            this.lblSoftwareversion.AutoSize = true;
            this.lblSoftwareversion.Location = new System.Drawing.Point(176, 69);
            this.lblSoftwareversion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSoftwareversion.Name = "lblSoftwareversion";
            this.lblSoftwareversion.Size = new System.Drawing.Size(23, 20);
            this.lblSoftwareversion.TabIndex = 5;
            this.lblSoftwareversion.Text = "-.-";
            // 
            // lblSeriennummer
            // 
            this.lblSeriennummer.AutoSize = true;
            this.lblSeriennummer.Location = new System.Drawing.Point(176, 37);
            this.lblSeriennummer.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSeriennummer.Name = "lblSeriennummer";
            this.lblSeriennummer.Size = new System.Drawing.Size(23, 20);
            this.lblSeriennummer.TabIndex = 3;
            this.lblSeriennummer.Text = "-.-";
            // 
            // lblBeschriftungSoftwareversion
            // 
            this.lblBeschriftungSoftwareversion.AutoSize = true;
            this.lblBeschriftungSoftwareversion.Location = new System.Drawing.Point(8, 69);
            this.lblBeschriftungSoftwareversion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBeschriftungSoftwareversion.Name = "lblBeschriftungSoftwareversion";
            this.lblBeschriftungSoftwareversion.Size = new System.Drawing.Size(127, 20);
            this.lblBeschriftungSoftwareversion.TabIndex = 4;
            this.lblBeschriftungSoftwareversion.Text = "Softwareversion:";
            // 
            // lblBschriftungSeriennummer
            // 
            this.lblBschriftungSeriennummer.AutoSize = true;
            this.lblBschriftungSeriennummer.Location = new System.Drawing.Point(8, 37);
            this.lblBschriftungSeriennummer.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBschriftungSeriennummer.Name = "lblBschriftungSeriennummer";
            this.lblBschriftungSeriennummer.Size = new System.Drawing.Size(117, 20);
            this.lblBschriftungSeriennummer.TabIndex = 3;
            this.lblBschriftungSeriennummer.Text = "Seriennummer:";
            // 
            // tmrStarten
            // 
            this.tmrStarten.Enabled = true;
            this.tmrStarten.Interval = 500;
            this.tmrStarten.Tick += new System.EventHandler(this.tmrStarten_Tick);
            // 
            // cmdGleiscontrollerDateiOeffnen
            // 
            this.cmdGleiscontrollerDateiOeffnen.Location = new System.Drawing.Point(448, 12);
            this.cmdGleiscontrollerDateiOeffnen.Name = "cmdGleiscontrollerDateiOeffnen";
            this.cmdGleiscontrollerDateiOeffnen.Size = new System.Drawing.Size(208, 34);
            this.cmdGleiscontrollerDateiOeffnen.TabIndex = 3;
            this.cmdGleiscontrollerDateiOeffnen.Text = "Gleiscontroller Datei öffnen";
            this.cmdGleiscontrollerDateiOeffnen.UseVisualStyleBackColor = true;
            this.cmdGleiscontrollerDateiOeffnen.Visible = false;
            this.cmdGleiscontrollerDateiOeffnen.Click += new System.EventHandler(this.cmdGleiscontrollerDateiOeffnen_Click);
            // 
            // cmdTouchcontrollerDateiOeffnen
            // 
            this.cmdTouchcontrollerDateiOeffnen.Location = new System.Drawing.Point(448, 52);
            this.cmdTouchcontrollerDateiOeffnen.Name = "cmdTouchcontrollerDateiOeffnen";
            this.cmdTouchcontrollerDateiOeffnen.Size = new System.Drawing.Size(208, 34);
            this.cmdTouchcontrollerDateiOeffnen.TabIndex = 4;
            this.cmdTouchcontrollerDateiOeffnen.Text = "Touchontroller Datei öffnen";
            this.cmdTouchcontrollerDateiOeffnen.UseVisualStyleBackColor = true;
            this.cmdTouchcontrollerDateiOeffnen.Visible = false;
            this.cmdTouchcontrollerDateiOeffnen.Click += new System.EventHandler(this.cmdTouchcontrollerDateiOeffnen_Click);
            // 
            // cmdHauptcontrollerDateiOeffnen
            // 
            this.cmdHauptcontrollerDateiOeffnen.Location = new System.Drawing.Point(448, 92);
            this.cmdHauptcontrollerDateiOeffnen.Name = "cmdHauptcontrollerDateiOeffnen";
            this.cmdHauptcontrollerDateiOeffnen.Size = new System.Drawing.Size(208, 34);
            this.cmdHauptcontrollerDateiOeffnen.TabIndex = 5;
            this.cmdHauptcontrollerDateiOeffnen.Text = "Hauptcontroller Datei öffnen";
            this.cmdHauptcontrollerDateiOeffnen.UseVisualStyleBackColor = true;
            this.cmdHauptcontrollerDateiOeffnen.Visible = false;
            this.cmdHauptcontrollerDateiOeffnen.Click += new System.EventHandler(this.cmdHauptcontrollerDateiOeffnen_Click);
            // 
            // txtDateinameGleiscontroller
            // 
            this.txtDateinameGleiscontroller.Location = new System.Drawing.Point(662, 18);
            this.txtDateinameGleiscontroller.Name = "txtDateinameGleiscontroller";
            this.txtDateinameGleiscontroller.Size = new System.Drawing.Size(404, 23);
            this.txtDateinameGleiscontroller.TabIndex = 6;
            this.txtDateinameGleiscontroller.Visible = false;
            // 
            // txtDateinameTouchcontroller
            // 
            this.txtDateinameTouchcontroller.Location = new System.Drawing.Point(662, 58);
            this.txtDateinameTouchcontroller.Name = "txtDateinameTouchcontroller";
            this.txtDateinameTouchcontroller.Size = new System.Drawing.Size(404, 23);
            this.txtDateinameTouchcontroller.TabIndex = 7;
            this.txtDateinameTouchcontroller.Visible = false;
            // 
            // txtDateinameHauptcontroller
            // 
            this.txtDateinameHauptcontroller.Location = new System.Drawing.Point(662, 98);
            this.txtDateinameHauptcontroller.Name = "txtDateinameHauptcontroller";
            this.txtDateinameHauptcontroller.Size = new System.Drawing.Size(404, 23);
            this.txtDateinameHauptcontroller.TabIndex = 8;
            this.txtDateinameHauptcontroller.Visible = false;
            // 
            // lblSchritt
            // 
            this.lblSchritt.AutoSize = true;
            this.lblSchritt.Location = new System.Drawing.Point(736, 217);
            this.lblSchritt.Name = "lblSchritt";
            this.lblSchritt.Size = new System.Drawing.Size(46, 17);
            this.lblSchritt.TabIndex = 9;
            this.lblSchritt.Text = "label1";
            // 
            // lblProgrammierSchritt
            // 
            this.lblProgrammierSchritt.AutoSize = true;
            this.lblProgrammierSchritt.Location = new System.Drawing.Point(13, 176);
            this.lblProgrammierSchritt.Name = "lblProgrammierSchritt";
            this.lblProgrammierSchritt.Size = new System.Drawing.Size(503, 17);
            this.lblProgrammierSchritt.TabIndex = 10;
            this.lblProgrammierSchritt.Text = "---------------------------------------------------------------------------------" +
    "------------------";
            // 
            // pgbFortschritt
            // 
            this.pgbFortschritt.BackColor = System.Drawing.Color.Green;
            this.pgbFortschritt.ForeColor = System.Drawing.Color.White;
            this.pgbFortschritt.Location = new System.Drawing.Point(16, 138);
            this.pgbFortschritt.Name = "pgbFortschritt";
            this.pgbFortschritt.Size = new System.Drawing.Size(408, 28);
            this.pgbFortschritt.Step = 1;
            this.pgbFortschritt.TabIndex = 11;
            // 
            // chbInternesFlashKeinUpdate
            // 
            this.chbInternesFlashKeinUpdate.AutoSize = true;
            this.chbInternesFlashKeinUpdate.Checked = true;
            this.chbInternesFlashKeinUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbInternesFlashKeinUpdate.Location = new System.Drawing.Point(451, 167);
            this.chbInternesFlashKeinUpdate.Name = "chbInternesFlashKeinUpdate";
            this.chbInternesFlashKeinUpdate.Size = new System.Drawing.Size(116, 21);
            this.chbInternesFlashKeinUpdate.TabIndex = 12;
            this.chbInternesFlashKeinUpdate.Text = "internes Flash";
            this.chbInternesFlashKeinUpdate.UseVisualStyleBackColor = true;
            this.chbInternesFlashKeinUpdate.Visible = false;
            // 
            // cmdGleiscontrollerProgrammieren
            // 
            this.cmdGleiscontrollerProgrammieren.Enabled = false;
            this.cmdGleiscontrollerProgrammieren.Location = new System.Drawing.Point(597, 331);
            this.cmdGleiscontrollerProgrammieren.Name = "cmdGleiscontrollerProgrammieren";
            this.cmdGleiscontrollerProgrammieren.Size = new System.Drawing.Size(237, 34);
            this.cmdGleiscontrollerProgrammieren.TabIndex = 13;
            this.cmdGleiscontrollerProgrammieren.Text = "Gleiscontroller programmieren";
            this.cmdGleiscontrollerProgrammieren.UseVisualStyleBackColor = true;
            this.cmdGleiscontrollerProgrammieren.Visible = false;
            this.cmdGleiscontrollerProgrammieren.Click += new System.EventHandler(this.cmdGleiscontrollerProgrammieren_Click);
            // 
            // cmdTouchcontrollerProgrammieren
            // 
            this.cmdTouchcontrollerProgrammieren.Enabled = false;
            this.cmdTouchcontrollerProgrammieren.Location = new System.Drawing.Point(597, 371);
            this.cmdTouchcontrollerProgrammieren.Name = "cmdTouchcontrollerProgrammieren";
            this.cmdTouchcontrollerProgrammieren.Size = new System.Drawing.Size(237, 34);
            this.cmdTouchcontrollerProgrammieren.TabIndex = 14;
            this.cmdTouchcontrollerProgrammieren.Text = "Touchcontroller programmieren";
            this.cmdTouchcontrollerProgrammieren.UseVisualStyleBackColor = true;
            this.cmdTouchcontrollerProgrammieren.Visible = false;
            this.cmdTouchcontrollerProgrammieren.Click += new System.EventHandler(this.cmdTouchcontrollerProgrammieren_Click);
            // 
            // cmdHauptcontrollerProgrammieren
            // 
            this.cmdHauptcontrollerProgrammieren.Enabled = false;
            this.cmdHauptcontrollerProgrammieren.Location = new System.Drawing.Point(599, 411);
            this.cmdHauptcontrollerProgrammieren.Name = "cmdHauptcontrollerProgrammieren";
            this.cmdHauptcontrollerProgrammieren.Size = new System.Drawing.Size(237, 34);
            this.cmdHauptcontrollerProgrammieren.TabIndex = 15;
            this.cmdHauptcontrollerProgrammieren.Text = "Hauptcontroller programmieren";
            this.cmdHauptcontrollerProgrammieren.UseVisualStyleBackColor = true;
            this.cmdHauptcontrollerProgrammieren.Visible = false;
            this.cmdHauptcontrollerProgrammieren.Click += new System.EventHandler(this.cmdHauptcontrollerProgrammieren_Click);
            // 
            // chbExternesFlashKeinUpdate
            // 
            this.chbExternesFlashKeinUpdate.AutoSize = true;
            this.chbExternesFlashKeinUpdate.Checked = true;
            this.chbExternesFlashKeinUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbExternesFlashKeinUpdate.Location = new System.Drawing.Point(451, 193);
            this.chbExternesFlashKeinUpdate.Name = "chbExternesFlashKeinUpdate";
            this.chbExternesFlashKeinUpdate.Size = new System.Drawing.Size(119, 21);
            this.chbExternesFlashKeinUpdate.TabIndex = 18;
            this.chbExternesFlashKeinUpdate.Text = "externes Flash";
            this.chbExternesFlashKeinUpdate.UseVisualStyleBackColor = true;
            this.chbExternesFlashKeinUpdate.Visible = false;
            // 
            // chbGBSSymboleKeinUpdate
            // 
            this.chbGBSSymboleKeinUpdate.AutoSize = true;
            this.chbGBSSymboleKeinUpdate.Checked = true;
            this.chbGBSSymboleKeinUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbGBSSymboleKeinUpdate.Location = new System.Drawing.Point(469, 247);
            this.chbGBSSymboleKeinUpdate.Name = "chbGBSSymboleKeinUpdate";
            this.chbGBSSymboleKeinUpdate.Size = new System.Drawing.Size(115, 21);
            this.chbGBSSymboleKeinUpdate.TabIndex = 19;
            this.chbGBSSymboleKeinUpdate.Text = "GBS-Symbole";
            this.chbGBSSymboleKeinUpdate.UseVisualStyleBackColor = true;
            this.chbGBSSymboleKeinUpdate.Visible = false;
            // 
            // chbTexteKeinUpdate
            // 
            this.chbTexteKeinUpdate.AutoSize = true;
            this.chbTexteKeinUpdate.Checked = true;
            this.chbTexteKeinUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbTexteKeinUpdate.Location = new System.Drawing.Point(469, 272);
            this.chbTexteKeinUpdate.Name = "chbTexteKeinUpdate";
            this.chbTexteKeinUpdate.Size = new System.Drawing.Size(62, 21);
            this.chbTexteKeinUpdate.TabIndex = 20;
            this.chbTexteKeinUpdate.Text = "Texte";
            this.chbTexteKeinUpdate.UseVisualStyleBackColor = true;
            this.chbTexteKeinUpdate.Visible = false;
            // 
            // chbLokbilderKeinUpdate
            // 
            this.chbLokbilderKeinUpdate.AutoSize = true;
            this.chbLokbilderKeinUpdate.Checked = true;
            this.chbLokbilderKeinUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbLokbilderKeinUpdate.Location = new System.Drawing.Point(469, 300);
            this.chbLokbilderKeinUpdate.Name = "chbLokbilderKeinUpdate";
            this.chbLokbilderKeinUpdate.Size = new System.Drawing.Size(85, 21);
            this.chbLokbilderKeinUpdate.TabIndex = 21;
            this.chbLokbilderKeinUpdate.Text = "Lokbilder";
            this.chbLokbilderKeinUpdate.UseVisualStyleBackColor = true;
            this.chbLokbilderKeinUpdate.Visible = false;
            // 
            // picLogo
            // 
            this.picLogo.Image = ((System.Drawing.Image)(resources.GetObject("picLogo.Image")));
            this.picLogo.InitialImage = null;
            this.picLogo.Location = new System.Drawing.Point(16, 12);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(126, 113);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogo.TabIndex = 22;
            this.picLogo.TabStop = false;
            // 
            // cmdCommanderUpdateStarten
            // 
            this.cmdCommanderUpdateStarten.BackColor = System.Drawing.Color.Green;
            this.cmdCommanderUpdateStarten.ForeColor = System.Drawing.Color.White;
            this.cmdCommanderUpdateStarten.Location = new System.Drawing.Point(16, 317);
            this.cmdCommanderUpdateStarten.Margin = new System.Windows.Forms.Padding(4);
            this.cmdCommanderUpdateStarten.Name = "cmdCommanderUpdateStarten";
            this.cmdCommanderUpdateStarten.Size = new System.Drawing.Size(408, 38);
            this.cmdCommanderUpdateStarten.TabIndex = 23;
            this.cmdCommanderUpdateStarten.Text = "Commander Update starten Com-Port";
            this.cmdCommanderUpdateStarten.UseVisualStyleBackColor = false;
            this.cmdCommanderUpdateStarten.Visible = false;
            this.cmdCommanderUpdateStarten.Click += new System.EventHandler(this.cmdCommanderUpdateStarten_Click);
            // 
            // tmrMachWas
            // 
            this.tmrMachWas.Enabled = true;
            this.tmrMachWas.Tick += new System.EventHandler(this.tmrMachWas_Tick);
            // 
            // chbEditorenKeinUpdate
            // 
            this.chbEditorenKeinUpdate.AutoSize = true;
            this.chbEditorenKeinUpdate.Checked = true;
            this.chbEditorenKeinUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbEditorenKeinUpdate.Location = new System.Drawing.Point(469, 216);
            this.chbEditorenKeinUpdate.Name = "chbEditorenKeinUpdate";
            this.chbEditorenKeinUpdate.Size = new System.Drawing.Size(80, 21);
            this.chbEditorenKeinUpdate.TabIndex = 24;
            this.chbEditorenKeinUpdate.Text = "Editoren";
            this.chbEditorenKeinUpdate.UseVisualStyleBackColor = true;
            this.chbEditorenKeinUpdate.Visible = false;
            // 
            // lblBeschriftungBereiche
            // 
            this.lblBeschriftungBereiche.AutoSize = true;
            this.lblBeschriftungBereiche.Location = new System.Drawing.Point(448, 148);
            this.lblBeschriftungBereiche.Name = "lblBeschriftungBereiche";
            this.lblBeschriftungBereiche.Size = new System.Drawing.Size(413, 17);
            this.lblBeschriftungBereiche.TabIndex = 25;
            this.lblBeschriftungBereiche.Text = "Nicht zuerneuernde Bereiche vor dem Datei öffnen deaktivieren!";
            // 
            // cmdStarteUpdate
            // 
            this.cmdStarteUpdate.BackColor = System.Drawing.Color.Green;
            this.cmdStarteUpdate.ForeColor = System.Drawing.Color.White;
            this.cmdStarteUpdate.Location = new System.Drawing.Point(16, 359);
            this.cmdStarteUpdate.Margin = new System.Windows.Forms.Padding(4);
            this.cmdStarteUpdate.Name = "cmdStarteUpdate";
            this.cmdStarteUpdate.Size = new System.Drawing.Size(408, 38);
            this.cmdStarteUpdate.TabIndex = 26;
            this.cmdStarteUpdate.Text = "Commander Update starten";
            this.cmdStarteUpdate.UseVisualStyleBackColor = false;
            this.cmdStarteUpdate.Visible = false;
            this.cmdStarteUpdate.Click += new System.EventHandler(this.cmdStarteUpdate_Click);
            // 
            // cmdHauptcontrollerProgrammierenDLL
            // 
            this.cmdHauptcontrollerProgrammierenDLL.Enabled = false;
            this.cmdHauptcontrollerProgrammierenDLL.Location = new System.Drawing.Point(842, 411);
            this.cmdHauptcontrollerProgrammierenDLL.Name = "cmdHauptcontrollerProgrammierenDLL";
            this.cmdHauptcontrollerProgrammierenDLL.Size = new System.Drawing.Size(237, 34);
            this.cmdHauptcontrollerProgrammierenDLL.TabIndex = 30;
            this.cmdHauptcontrollerProgrammierenDLL.Text = "Hauptcontroller programmieren DLL";
            this.cmdHauptcontrollerProgrammierenDLL.UseVisualStyleBackColor = true;
            this.cmdHauptcontrollerProgrammierenDLL.Visible = false;
            this.cmdHauptcontrollerProgrammierenDLL.Click += new System.EventHandler(this.cmdHauptcontrollerProgrammierenDLL_Click);
            // 
            // cmdTouchcontrollerProgrammierenDLL
            // 
            this.cmdTouchcontrollerProgrammierenDLL.Enabled = false;
            this.cmdTouchcontrollerProgrammierenDLL.Location = new System.Drawing.Point(842, 371);
            this.cmdTouchcontrollerProgrammierenDLL.Name = "cmdTouchcontrollerProgrammierenDLL";
            this.cmdTouchcontrollerProgrammierenDLL.Size = new System.Drawing.Size(237, 34);
            this.cmdTouchcontrollerProgrammierenDLL.TabIndex = 29;
            this.cmdTouchcontrollerProgrammierenDLL.Text = "Touchcontroller programmieren DLL";
            this.cmdTouchcontrollerProgrammierenDLL.UseVisualStyleBackColor = true;
            this.cmdTouchcontrollerProgrammierenDLL.Visible = false;
            this.cmdTouchcontrollerProgrammierenDLL.Click += new System.EventHandler(this.cmdTouchcontrollerProgrammierenDLL_Click);
            // 
            // cmdGleiscontrollerProgrammierenDLL
            // 
            this.cmdGleiscontrollerProgrammierenDLL.Enabled = false;
            this.cmdGleiscontrollerProgrammierenDLL.Location = new System.Drawing.Point(842, 331);
            this.cmdGleiscontrollerProgrammierenDLL.Name = "cmdGleiscontrollerProgrammierenDLL";
            this.cmdGleiscontrollerProgrammierenDLL.Size = new System.Drawing.Size(237, 34);
            this.cmdGleiscontrollerProgrammierenDLL.TabIndex = 28;
            this.cmdGleiscontrollerProgrammierenDLL.Text = "Gleiscontroller programmieren DLL";
            this.cmdGleiscontrollerProgrammierenDLL.UseVisualStyleBackColor = true;
            this.cmdGleiscontrollerProgrammierenDLL.Visible = false;
            this.cmdGleiscontrollerProgrammierenDLL.Click += new System.EventHandler(this.cmdGleiscontrollerProgrammierenDLL_Click);
            // 
            // cmdCommanderSuchenDLL
            // 
            this.cmdCommanderSuchenDLL.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdCommanderSuchenDLL.Location = new System.Drawing.Point(842, 286);
            this.cmdCommanderSuchenDLL.Margin = new System.Windows.Forms.Padding(4);
            this.cmdCommanderSuchenDLL.Name = "cmdCommanderSuchenDLL";
            this.cmdCommanderSuchenDLL.Size = new System.Drawing.Size(237, 38);
            this.cmdCommanderSuchenDLL.TabIndex = 27;
            this.cmdCommanderSuchenDLL.Text = "Commander suchen DLL";
            this.cmdCommanderSuchenDLL.UseVisualStyleBackColor = true;
            this.cmdCommanderSuchenDLL.Visible = false;
            this.cmdCommanderSuchenDLL.Click += new System.EventHandler(this.cmdCommanderSuchenDLL_Click);
            // 
            // CommanderUpdater
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(439, 455);
            this.Controls.Add(this.cmdHauptcontrollerProgrammierenDLL);
            this.Controls.Add(this.cmdTouchcontrollerProgrammierenDLL);
            this.Controls.Add(this.cmdGleiscontrollerProgrammierenDLL);
            this.Controls.Add(this.cmdCommanderSuchenDLL);
            this.Controls.Add(this.cmdStarteUpdate);
            this.Controls.Add(this.lblBeschriftungBereiche);
            this.Controls.Add(this.chbEditorenKeinUpdate);
            this.Controls.Add(this.cmdCommanderUpdateStarten);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.chbLokbilderKeinUpdate);
            this.Controls.Add(this.chbTexteKeinUpdate);
            this.Controls.Add(this.chbGBSSymboleKeinUpdate);
            this.Controls.Add(this.chbExternesFlashKeinUpdate);
            this.Controls.Add(this.cmdHauptcontrollerProgrammieren);
            this.Controls.Add(this.cmdTouchcontrollerProgrammieren);
            this.Controls.Add(this.cmdGleiscontrollerProgrammieren);
            this.Controls.Add(this.chbInternesFlashKeinUpdate);
            this.Controls.Add(this.pgbFortschritt);
            this.Controls.Add(this.lblProgrammierSchritt);
            this.Controls.Add(this.lblSchritt);
            this.Controls.Add(this.txtDateinameHauptcontroller);
            this.Controls.Add(this.txtDateinameTouchcontroller);
            this.Controls.Add(this.txtDateinameGleiscontroller);
            this.Controls.Add(this.cmdHauptcontrollerDateiOeffnen);
            this.Controls.Add(this.cmdTouchcontrollerDateiOeffnen);
            this.Controls.Add(this.cmdGleiscontrollerDateiOeffnen);
            this.Controls.Add(this.grpCommanderInfos);
            this.Controls.Add(this.cmdBeenden);
            this.Controls.Add(this.cmdCommanderSuchen);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommanderUpdater";
            this.Text = "Commander Updater";
            this.grpCommanderInfos.ResumeLayout(false);
            this.grpCommanderInfos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button cmdCommanderSuchen;
        private System.Windows.Forms.Button cmdBeenden;
        private System.Windows.Forms.Timer tmrAntwortTimeout;
        private System.IO.Ports.SerialPort comPort;
        private System.Windows.Forms.GroupBox grpCommanderInfos;
        private System.Windows.Forms.Label lblSoftwareversionTouchcontroller;
        private System.Windows.Forms.Label lblBeschriftSoftwareversionTouchcontroller;
        private System.Windows.Forms.Label lblSoftwareversionGleiscontroller;
        private System.Windows.Forms.Label lblBeschriftungSoftwareVersionGleiscontroller;
        private System.Windows.Forms.Label lblSoftwareversion;
        private System.Windows.Forms.Label lblSeriennummer;
        private System.Windows.Forms.Label lblBeschriftungSoftwareversion;
        private System.Windows.Forms.Label lblBschriftungSeriennummer;
        private System.Windows.Forms.Timer tmrStarten;
        private System.Windows.Forms.Button cmdGleiscontrollerDateiOeffnen;
        private System.Windows.Forms.Button cmdTouchcontrollerDateiOeffnen;
        private System.Windows.Forms.Button cmdHauptcontrollerDateiOeffnen;
        private System.Windows.Forms.TextBox txtDateinameGleiscontroller;
        private System.Windows.Forms.TextBox txtDateinameTouchcontroller;
        private System.Windows.Forms.TextBox txtDateinameHauptcontroller;
        private System.Windows.Forms.OpenFileDialog ofdDateiWaehlen;
        private System.Windows.Forms.Label lblSchritt;
        private System.Windows.Forms.Label lblProgrammierSchritt;
        private System.Windows.Forms.ProgressBar pgbFortschritt;
        private System.Windows.Forms.CheckBox chbInternesFlashKeinUpdate;
        private System.Windows.Forms.Button cmdGleiscontrollerProgrammieren;
        private System.Windows.Forms.Button cmdTouchcontrollerProgrammieren;
        private System.Windows.Forms.Button cmdHauptcontrollerProgrammieren;
        private System.Windows.Forms.CheckBox chbExternesFlashKeinUpdate;
        private System.Windows.Forms.CheckBox chbGBSSymboleKeinUpdate;
        private System.Windows.Forms.CheckBox chbTexteKeinUpdate;
        private System.Windows.Forms.CheckBox chbLokbilderKeinUpdate;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.Button cmdCommanderUpdateStarten;
        private System.Windows.Forms.Timer tmrMachWas;
        private System.Windows.Forms.CheckBox chbEditorenKeinUpdate;
        private System.Windows.Forms.Label lblBeschriftungBereiche;
        private System.Windows.Forms.Button cmdStarteUpdate;
        private System.Windows.Forms.Button cmdHauptcontrollerProgrammierenDLL;
        private System.Windows.Forms.Button cmdTouchcontrollerProgrammierenDLL;
        private System.Windows.Forms.Button cmdGleiscontrollerProgrammierenDLL;
        private System.Windows.Forms.Button cmdCommanderSuchenDLL;
    }
}
