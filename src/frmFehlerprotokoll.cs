/*
 * Shows an error log in a read-and-scroll text box; callers append entries with FehlerEintragen
 * and clear them with LoescheProtokoll or the clear button.
 */
using System;
using System.Windows.Forms;

namespace Commander_Updater
{
    public partial class frmFehlerprotokoll : Form
    {
        public frmFehlerprotokoll() {
            InitializeComponent();
        }

        private void frmFehlerprotokoll_Load( object sender, EventArgs e ) {

        }

        public void LoescheProtokoll() {
            txtFehlerausgabe.Text = "";
        }
        /// <summary>
        /// Zeigt den Text im Fehlerausgabefenster an.
        /// </summary>
        public void FehlerEintragen( String fehlerText ) {
            // The line break comes before each entry, so the first entry follows an empty line.
            txtFehlerausgabe.AppendText( "\r\n" + fehlerText );
        }

        public void ZeigeSchliessenKnopfAn() {
            cmdSchliessen.Visible = true;
        }

        private void cmdLoescheFehler_Click( object sender, EventArgs e ) {
            this.LoescheProtokoll();
        }





        private void cmdSchliessen_Click( object sender, EventArgs e ) {
            // Hiding instead of closing keeps the form and its log usable for later entries.
            this.Visible = false;
        }
    }
}
