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
            string falscheIntelHex = Gleisdatei[1].Substring(0, 41) + "00";
            File.WriteAllLines(Path.Combine(Programmordner, "COMMANDER1.TEMP"), new[] { Gleisdatei[0], falscheIntelHex });
            Assert.False((bool)Rufe(fenster, "gleiscontrollerDateiOeffnen", false));
            Assert.False(Feld<bool>(fenster, "updateDateiGleiscontrollerVorhanden"));

            string falscheSRecord = Hauptdatei[3].Substring(0, Hauptdatei[3].Length - 2) + "00";
            Assert.False(HauptdateiLesen(fenster, Hauptdatei.Take(3).Concat(new[] { falscheSRecord }).ToArray()));
            Assert.False(Feld<bool>(fenster, "updateDateiHauptcontrollerVorhanden"));

            // An S3 address outside the internal and the external flash.
            Assert.False(HauptdateiLesen(fenster, new[] { SRecord("S3", 0x02000000, Daten(0, 16)) }));
            Assert.False(Feld<bool>(fenster, "updateDateiHauptcontrollerVorhanden"));
            Assert.True(fenster.Enabled);

            Assert.True(HauptdateiLesen(fenster, Hauptdatei));
            Assert.True(Feld<bool>(fenster, "updateDateiHauptcontrollerVorhanden"));
        }

        [Fact]
        public void HauptcontrollerMitInternemFlashWirdUeberComPortProgrammiert()
        {
            using (var kabel = new Kabel("COM4"))
            {
                var fenster = NeuesFenster();
                Assert.True(HauptdateiLesen(fenster, Hauptdatei));
                Feld<SerialPort>(fenster, "comPort").PortName = "COM4";
                Assert.Equal(0u, Rufe(fenster, "hauptControllerProgrammieren"));
                Feld<SerialPort>(fenster, "comPort").Close();
                Assert.Equal(new[] { "0x4D", "0x45", "0x45", "0x44", "0x4C", "0x46" }, kabel.Typen());
            }
        }
    }
}
