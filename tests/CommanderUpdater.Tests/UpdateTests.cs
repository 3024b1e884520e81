using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using Xunit;
using static CommanderUpdater.Tests.Hilfen;

namespace CommanderUpdater.Tests
{
    public class UpdateTests : IDisposable
    {
        public UpdateTests()
        {
            Environment.SetEnvironmentVariable("FTDI_GERAETE", "FT4711=" + Path.GetFullPath("ftdi"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("FTDI_GERAETE", null);
        }

        [Fact]
        public void UpdateUeberFtdiProgrammiertAlleDreiControllerDerReiheNach()
        {
            SchreibeUpdateDateien();
            using (var kabel = new Kabel("ftdi"))
            using (var dialoge = new Dialoge())
            {
                var fenster = NeuesFenster();
                Klicke(fenster, "tmrStarten_Tick");
                Assert.Equal("FT4711", Feld<string>(fenster, "ftdiSerienNummer"));
                Assert.True(Feld<Button>(fenster, "cmdStarteUpdate").Visible);
                Assert.False(Feld<Button>(fenster, "cmdCommanderUpdateStarten").Visible);

                Klicke(fenster, "cmdStarteUpdate_Click");
                Assert.Equal(new[] { "Das Update wurde erfolgreich auf den Commander aufgespielt." }, dialoge.Texte);
                // Identification; track controller enable, rows, end; touch controller enable, rows,
                // end; main controller rows from the highest down.
                Assert.Equal(new[] { "0x41", "0x48", "0x47", "0x47", "0x49", "0x55", "0x54", "0x54", "0x56",
                                     "0x4D", "0x45", "0x45", "0x44", "0x4C", "0x46" }, kabel.Typen());
                Assert.True(Feld<Form>(fenster, "myFehlerprotokoll").Visible);
                Assert.True(Feld<Button>(fenster, "cmdBeenden").Visible);
            }
        }

        [Fact]
        public void UpdateOhneAlleDateienWirdAbgelehnt()
        {
            using (var dialoge = new Dialoge())
            {
                var fenster = NeuesFenster();
                Klicke(fenster, "cmdStarteUpdate_Click");
                Assert.Equal(new[] { "Es wurden nicht alle Update Dateien geladen.\n\rBitte starten Sie das Updateprogramm erneut." }, dialoge.Texte);
                Assert.True(Feld<Button>(fenster, "cmdBeenden").Visible);
            }
        }

        [Fact]
        public void EinzelnerControllerWirdUeberFtdiProgrammiert()
        {
            File.WriteAllLines(Path.Combine(Programmordner, "COMMANDER2.TEMP"), Touchdatei);
            using (var kabel = new Kabel("ftdi"))
            using (var dialoge = new Dialoge())
            {
                var fenster = NeuesFenster();
                Assert.True((bool)Rufe(fenster, "touchcontrollerDateiOeffnen", false));
                Klicke(fenster, "cmdCommanderSuchenDLL_Click");
                Assert.True(Feld<Button>(fenster, "cmdTouchcontrollerProgrammierenDLL").Enabled);
                Klicke(fenster, "cmdTouchcontrollerProgrammierenDLL_Click");
                Assert.Equal(new[] { "Der Touchcontroller wurde erfolgreich programmiert" }, dialoge.Texte);
                Assert.Equal(new[] { "0x41", "0x55", "0x54", "0x54", "0x56" }, kabel.Typen());
            }
        }

        [Fact]
        public void GleiscontrollerDateiWirdVonHandGewaehlt()
        {
            string gut = Path.Combine(Programmordner, "gleis.hex"), schlecht = Path.Combine(Programmordner, "kaputt.hex");
            File.WriteAllLines(gut, Gleisdatei);
            File.WriteAllLines(schlecht, new[] { Gleisdatei[0].Substring(0, 41) + "00" });
            using (var dialoge = new Dialoge { Dateiname = gut })
            {
                var fenster = NeuesFenster();
                Setze(fenster, "comPortCommander", 3);
                Klicke(fenster, "cmdGleiscontrollerDateiOeffnen_Click");
                Assert.Equal(gut, Feld<TextBox>(fenster, "txtDateinameGleiscontroller").Text);
                Assert.True(Feld<bool>(fenster, "updateDateiGleiscontrollerVorhanden"));
                Assert.True(Feld<Button>(fenster, "cmdGleiscontrollerProgrammieren").Enabled);
                Assert.False(Feld<Button>(fenster, "cmdGleiscontrollerProgrammierenDLL").Enabled);
                Assert.True(fenster.Enabled);
                Assert.Empty(dialoge.Texte);

                dialoge.Dateiname = schlecht;
                Klicke(fenster, "cmdGleiscontrollerDateiOeffnen_Click");
                Assert.False(Feld<bool>(fenster, "updateDateiGleiscontrollerVorhanden"));
                Assert.False(Feld<Button>(fenster, "cmdGleiscontrollerProgrammieren").Enabled);
                Assert.Equal(new[] { "Die Updatedatei enthält Fehler. Bitte laden Sie das Update erneut herunter und versuchen es dann noch einmal." }, dialoge.Texte);
            }
        }
    }
}
