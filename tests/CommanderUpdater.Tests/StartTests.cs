using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static CommanderUpdater.Tests.Hilfen;

namespace CommanderUpdater.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Copies the first anzahl columns of one row of a programming table, so the row can be
        /// compared with Assert.Equal as a sequence.
        /// </summary>
        static byte[] Zeile(byte[,] tabelle, int zeile, int anzahl)
        {
            return Enumerable.Range(0, anzahl).Select(spalte => tabelle[zeile, spalte]).ToArray();
        }

        [Fact]
        public void StartWandeltDateienUndFindetCommanderAmComPort()
        {
            SchreibeUpdateDateien();
            Environment.SetEnvironmentVariable("FTDI_GERAETE", null);
            using (var kabel = new Kabel("COM3"))
            using (var dialoge = new Dialoge())
            {
                var fenster = NeuesFenster();
                // The tick handler is invoked directly, as the timer would do, because
                // NeuesFenster disabled tmrStarten.
                Klicke(fenster, "tmrStarten_Tick");
                Assert.Empty(dialoge.Texte);
                // The readers have closed their files: each can be opened exclusively.
                foreach (string datei in new[] { "COMMANDER1.TEMP", "COMMANDER2.TEMP" })
                    new FileStream(Path.Combine(Programmordner, datei), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();

                Assert.True(Feld<bool>(fenster, "updateDateiGleiscontrollerVorhanden"));
                Assert.True(Feld<bool>(fenster, "updateDateiTouchcontrollerVorhanden"));
                Assert.True(Feld<bool>(fenster, "updateDateiHauptcontrollerVorhanden"));

                var gleis = Feld<byte[,]>(fenster, "programmierDateiGleiscontroller");
                // Row 1 comes from the second hex record: 'U', 'G', the length, the address 0x0010
                // high byte first, then 16 data bytes. The length 22 is one more than the 21 bytes
                // compared here.
                Assert.Equal(new byte[] { (byte)'U', (byte)'G', 22, 0x00, 0x10 }.Concat(Daten(0x10, 16)), Zeile(gleis, 1, 21));
                // The hex end record becomes row 2, which starts with 'K'.
                Assert.Equal((byte)'K', gleis[2, 0]);
                // 3 data bytes: length 9 made even with a 0xFF filler.
                var touch = Feld<byte[,]>(fenster, "programmierDateiTouchcontroller");
                Assert.Equal(new byte[] { (byte)'U', (byte)'T', 10, 0x00, 0x10, 0x50, 0x51, 0x52, 0xFF }, Zeile(touch, 1, 9));
                Assert.Equal((byte)'K', touch[2, 0]);

                // 0x46 and 0x4C set-up rows, the S2 row, six then two S3 rows merged, the sector row.
                var haupt = Feld<byte[,]>(fenster, "programmierDateiHauptcontroller");
                // Column 1 of rows 0 to 5 holds each row's type byte. Row 6, the sector row, has
                // its marker in column 0.
                Assert.Equal(new byte[] { 0x46, 0x4C, 0x44, 0x45, 0x45, 0x4D, 0x4B },
                    new[] { haupt[0, 1], haupt[1, 1], haupt[2, 1], haupt[3, 1], haupt[4, 1], haupt[5, 1], haupt[6, 0] });
                // The six S3 records at 0x01000000 to 0x01000050 merge into row 3 with 6 × 16 = 96
                // data bytes. The length is 104, which is 96 plus 7 header bytes plus one more.
                Assert.Equal(new byte[] { 0x55, 0x45, 104, 0x01, 0x00, 0x00, 0x00 }, Zeile(haupt, 3, 7));
                // Column 87 is data byte 80 = 5 × 16, the start of the sixth record, which holds
                // Daten(5, 16).
                Assert.Equal(Daten(5, 16), Enumerable.Range(87, 16).Select(spalte => haupt[3, spalte]));
                // The last two records start at 0x01000000 + 16 × 6 = 0x01000060. Their 32 bytes
                // give 7 + 32 + 1 = 40 as the length.
                Assert.Equal(new byte[] { 0x55, 0x45, 40, 0x01, 0x00, 0x00, 0x60 }, Zeile(haupt, 4, 7));
                Assert.Equal(new byte[] { 0x55, 0x4D, 8, 0x01, 0x00, 0x00, 0x10 }, Zeile(haupt, 5, 7));

                Assert.Equal(3, Feld<int>(fenster, "comPortCommander"));
                Assert.Equal("4711", Feld<Label>(fenster, "lblSeriennummer").Text);
                Assert.Equal("2.31", Feld<Label>(fenster, "lblSoftwareversion").Text);
                Assert.Equal("1.7", Feld<Label>(fenster, "lblSoftwareversionGleiscontroller").Text);
                Assert.Equal("1.12", Feld<Label>(fenster, "lblSoftwareversionTouchcontroller").Text);
                // When the Commander is found over a COM port, the COM update button is shown and
                // the FTDI one stays hidden.
                Assert.True(Feld<Button>(fenster, "cmdCommanderUpdateStarten").Visible);
                Assert.False(Feld<Button>(fenster, "cmdStarteUpdate").Visible);
                Assert.True(Feld<Button>(fenster, "cmdBeenden").Visible);
            }
        }

        [Fact]
        public void StartOhneDateienUndGeraetMeldetBeidesUndZeigtKeinenStartknopf()
        {
            LoescheUpdateDateien();
            Environment.SetEnvironmentVariable("FTDI_GERAETE", null);
            using (var dialoge = new Dialoge())
            {
                var fenster = NeuesFenster();
                Klicke(fenster, "tmrStarten_Tick");
                // With no files and no device, one message per missing file comes first, and the
                // failed connection is reported last.
                foreach (int datei in new[] { 1, 2, 3 })
                    Assert.Contains(dialoge.Texte, text => text.StartsWith("Die Updatedatei COMMANDER" + datei + ".VCU wurde nicht gefunden."));
                Assert.Equal("Es konnte keine Verbindung zum Commander hergestellt werden!", dialoge.Texte.Last());
                Assert.Equal(0, Feld<int>(fenster, "comPortCommander"));
                // The FTDI serial number stays an empty string when no FTDI device answered.
                Assert.Equal("", Feld<string>(fenster, "ftdiSerienNummer"));
                Assert.Equal("-.-", Feld<Label>(fenster, "lblSeriennummer").Text);
                // Neither update button appears, which leaves only Beenden.
                Assert.False(Feld<Button>(fenster, "cmdCommanderUpdateStarten").Visible);
                Assert.False(Feld<Button>(fenster, "cmdStarteUpdate").Visible);
                Assert.True(Feld<Button>(fenster, "cmdBeenden").Visible);
            }
        }
    }
}
