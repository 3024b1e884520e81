using System;
using System.Windows.Forms;
using Commander_Updater;
using Xunit;
using static CommanderUpdater.Tests.Hilfen;

namespace CommanderUpdater.Tests
{
    public class FensterTests
    {
        [Fact]
        public void TexteSindDeutschEnglischUndFallenAufDeutschZurueck()
        {
            Type typ = typeof(frmFehlerprotokoll).Assembly.GetType("Commander_Updater.Texte");
            object texte = Activator.CreateInstance(typ);
            Assert.Equal("Fehler...", Rufe(texte, "getTextFehler"));
            Rufe(texte, "setzeSprache", 1);
            Assert.Equal("Error...", Rufe(texte, "getTextFehler"));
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
                Assert.Equal("\r\nTimeout\r\nCRC der Antwort falsch", ausgabe.Text);
                protokoll.LoescheProtokoll();
                Assert.Equal("", ausgabe.Text);
            }
        }

        [Fact]
        public void NachrichtUeberComPortWirdBestaetigt()
        {
            using (var kabel = new Kabel("COM5"))
            {
                var fenster = NeuesFenster();
                var port = Feld<System.IO.Ports.SerialPort>(fenster, "comPort");
                port.PortName = "COM5";
                port.Open();
                byte[] nachricht = { 0x55, 0x48, 4, 0 };
                Assert.Equal(0u, Rufe(fenster, "sendeNachrichtAnCommander", nachricht, 4u, 5u, 8u));
                port.Close();
                Schliessen(fenster);
                Assert.Contains("Typ 0x48 Laenge 4: 55 48 04", kabel.Empfangen);
            }
        }
    }
}
