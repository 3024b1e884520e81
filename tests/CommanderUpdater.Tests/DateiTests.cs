/*
 * Checks file loading and COM programming on the updater form through shared helpers. Files with a
 * wrong Intel HEX or S-record checksum, or with an S3 address outside both flashes, are refused
 * and clear the loaded flag. The main controller rows end with a sector row. Locked update files
 * make each converter report an error, and a loaded main file goes out over a COM port as a fixed
 * sequence of frame types. Files are written to the program folder under the names the form reads
 * itself.
 */
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static CommanderUpdater.Tests.Hilfen;

namespace CommanderUpdater.Tests
{
    public class DateiTests
    {
        /// <summary>
        /// Does what the automatic start does: it sets the text box to the file's path and opens
        /// with false.
        /// </summary>
        static bool HauptdateiLesen(Commander_Updater.CommanderUpdater fenster, string[] zeilen)
        {
            string datei = Path.Combine(Programmordner, "COMMANDER3.TEMP");
            File.WriteAllLines(datei, zeilen);
            Feld<TextBox>(fenster, "txtDateinameHauptcontroller").Text = datei;
            return (bool)Rufe(fenster, "hauptcontrollerDateiOeffnen", false);
        }

        [Fact]
        public void DateienMitFalscherPruefsummeOderAdresseWerdenAbgelehnt()
        {
            var fenster = NeuesFenster();
            // Keeps the first 41 characters of the second line and ends it with "00".
            string falscheIntelHex = Gleisdatei[1].Substring(0, 41) + "00";
            File.WriteAllLines(Path.Combine(Programmordner, "COMMANDER1.TEMP"), new[] { Gleisdatei[0], falscheIntelHex });
            Assert.False((bool)Rufe(fenster, "gleiscontrollerDateiOeffnen", false));
            Assert.False(Feld<bool>(fenster, "updateDateiGleiscontrollerVorhanden"));

            // Replaces the last two hex digits, the record's checksum, with "00".
            string falscheSRecord = Hauptdatei[3].Substring(0, Hauptdatei[3].Length - 2) + "00";
            Assert.False(HauptdateiLesen(fenster, Hauptdatei.Take(3).Concat(new[] { falscheSRecord }).ToArray()));
            Assert.False(Feld<bool>(fenster, "updateDateiHauptcontrollerVorhanden"));

            // An S3 address outside the internal and the external flash.
            Assert.False(HauptdateiLesen(fenster, new[] { SRecord("S3", 0x02000000, Daten(0, 16)) }));
            Assert.False(Feld<bool>(fenster, "updateDateiHauptcontrollerVorhanden"));
            // A refused file must not leave the window disabled.
            Assert.True(fenster.Enabled);

            // After three refusals a valid file is accepted again, so the flag is set anew on each
            // load.
            Assert.True(HauptdateiLesen(fenster, Hauptdatei));
            Assert.True(Feld<bool>(fenster, "updateDateiHauptcontrollerVorhanden"));
        }

        [Fact]
        public void SektorzeileAmEndeNenntDenSektorDerLetztenExternenZeile()
        {
            var fenster = NeuesFenster();
            // Fetched before both loads, so the later assertions rely on the loader writing into
            // this same array.
            var haupt = Feld<byte[,]>(fenster, "programmierDateiHauptcontroller");
            // An S3 row in the second sector, then an S2 row for the internal flash.
            Assert.True(HauptdateiLesen(fenster, new[] { SRecord("S3", 0x01010000, Daten(0, 16)), Hauptdatei[1] }));
            // Per FUJITSU_LAENGE_ZEILE's layout, index 1 lies in the 3-byte head and indices 3 to
            // 6 form the 4-byte address field of a row.
            Assert.Equal(new byte[] { 0x45, 0x44, 0x4D }, new[] { haupt[0, 1], haupt[1, 1], haupt[2, 1] });
            Assert.Equal(new byte[] { 0x01, 0x01, 0x00, 0x10 }, new[] { haupt[2, 3], haupt[2, 4], haupt[2, 5], haupt[2, 6] });

            // Nothing to flash: no rows, and no sector row either.
            Assert.True(HauptdateiLesen(fenster, new[] { Hauptdatei.First(), Hauptdatei.Last() }));
            Assert.Equal(0x4B, haupt[0, 0]);
        }

        [Fact]
        public void GesperrteDateienWerdenAlsFehlerGemeldet()
        {
            SchreibeUpdateDateien();
            using (var dialoge = new Dialoge())
            {
                var fenster = NeuesFenster();
                string[] wandler = { "gleisDateiKonvertieren", "touchDateiKonvertieren", "hauptcontrollerDateiKonvertieren" };
                for (int datei = 1; datei <= 3; datei++)
                    using (Gesperrt("COMMANDER" + datei + ".VCU"))
                        Assert.False((bool)Rufe(fenster, wandler[datei - 1]));
                // Each locked file leads to exactly one message dialog.
                Assert.Equal(3, dialoge.Texte.Count);

                // Chosen by hand: the form is usable again after the error.
                string hand = Path.Combine(Programmordner, "haupt.mhx");
                File.WriteAllLines(hand, Hauptdatei);
                dialoge.Dateiname = hand;
                using (Gesperrt("haupt.mhx"))
                    Klicke(fenster, "cmdHauptcontrollerDateiOeffnen_Click");
                // A hand-chosen file that cannot be read clears the flag, leaves the window usable
                // and shows the same error text as the track controller's open button.
                Assert.False(Feld<bool>(fenster, "updateDateiHauptcontrollerVorhanden"));
                Assert.True(fenster.Enabled);
                Assert.Equal("Die Updatedatei enthält Fehler. Bitte laden Sie das Update erneut herunter und versuchen es dann noch einmal.", dialoge.Texte.Last());
            }
        }

        static FileStream Gesperrt(string name)
        {
            // FileShare.None makes every other open of the file fail until this stream is
            // disposed.
            return new FileStream(Path.Combine(Programmordner, name), FileMode.Open, FileAccess.ReadWrite, FileShare.None);
        }

        [Fact]
        public void HauptcontrollerMitInternemFlashWirdUeberComPortProgrammiert()
        {
            using (var kabel = new Kabel("COM4"))
            {
                var fenster = NeuesFenster();
                Assert.True(HauptdateiLesen(fenster, Hauptdatei));
                // No search has run, so comPortCommander is 0; the port name is set by hand, and
                // the programming method opens comPort itself.
                Feld<SerialPort>(fenster, "comPort").PortName = "COM4";
                Assert.Equal(0u, Rufe(fenster, "hauptControllerProgrammieren"));
                // A file without rows: nothing is sent.
                Assert.True(HauptdateiLesen(fenster, new[] { Hauptdatei.First(), Hauptdatei.Last() }));
                Assert.Equal(0u, Rufe(fenster, "hauptControllerProgrammieren"));
                Feld<SerialPort>(fenster, "comPort").Close();
                // All six frames come from the first run, since the file without rows sends none.
                Assert.Equal(new[] { "0x4D", "0x45", "0x45", "0x44", "0x4C", "0x46" }, kabel.Typen());
            }
        }
    }
}
