/*
 * Checks the main form's first layout, its closing, the language texts and the error log window,
 * reaching private members by reflection through Hilfen. Each form comes from NeuesFenster, which
 * first closes the form of the test before and then stops the start-up timer, so only what a test
 * calls by hand runs. Protokoll reads the log file that the form writes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Commander_Updater;
using Xunit;
using static CommanderUpdater.Tests.Hilfen;

namespace CommanderUpdater.Tests
{
    public class FensterTests
    {
        [Fact]
        public void FensterZeigtLogoFortschrittUndGruppeUndOeffnetSeinProtokoll()
        {
            var fenster = NeuesFenster();
            Assert.True(fenster.Visible);
            Assert.Equal(new Size(16, 16), Feld<PictureBox>(fenster, "picLogo").Image.Size);
            Assert.True(Feld<ProgressBar>(fenster, "pgbFortschritt").Visible);
            Assert.Equal("Commander:", Feld<GroupBox>(fenster, "grpCommanderInfos").Text);
            // The log is empty because start-up is held back, so nothing has been written yet.
            Assert.Equal("", Protokoll());
        }

        [Fact]
        public void BeendenSchliesstFensterUndProtokoll()
        {
            var fenster = NeuesFenster();
            // The result is not checked. The call only has to leave its "Analysiere ..." line in
            // the log before the form is closed.
            Rufe(fenster, "gleiscontrollerDateiOeffnen", false);
            Klicke(fenster, "cmdBeenden_Click");
            // Beenden disposes the form rather than hiding it.
            Assert.True(fenster.IsDisposed);
            Assert.Contains("Analysiere Updatedatei Commander1.VCU...", Protokoll());
            // Closed: the file can be opened exclusively again.
            new FileStream(Path.Combine(Programmordner, "Protokoll.txt"), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        [Fact]
        public void TexteSindDeutschEnglischUndFallenAufDeutschZurueck()
        {
            // Texte is not public, so it is found by name in the program's assembly and built with
            // its parameterless constructor.
            Type typ = typeof(frmFehlerprotokoll).Assembly.GetType("Commander_Updater.Texte");
            object texte = Activator.CreateInstance(typ);
            Assert.Equal("Fehler...", Rufe(texte, "getTextFehler"));
            Rufe(texte, "setzeSprache", typ.GetField("SPRACHE_ENGLISCH").GetValue(null));
            Assert.Equal("Error...", Rufe(texte, "getTextFehler"));
            // 99 is no known language, so the texts fall back to German instead of staying
            // English.
            Rufe(texte, "setzeSprache", 99);
            Assert.Equal("Fehler...", Rufe(texte, "getTextFehler"));
        }

        [Fact]
        public void FehlerprotokollSammeltEintraegeUndLoeschtSie()
        {
            using (var protokoll = new frmFehlerprotokoll())
            {
                protokoll.FehlerEintragen("Timeout");
                protokoll.FehlerEintragen("CRC der Antwort falsch");
                TextBox ausgabe = Feld<TextBox>(protokoll, "txtFehlerausgabe");
                // Each entry is preceded by a CRLF, so the text starts with one and has none at
                // the end.
                Assert.Equal("\r\nTimeout\r\nCRC der Antwort falsch", ausgabe.Text);
                protokoll.LoescheProtokoll();
                Assert.Equal("", ausgabe.Text);
            }
        }
    }
}
