using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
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
                // Start-up finds the device through the FTDI list, so the FTDI update button is
                // shown instead of the COM one.
                Klicke(fenster, "tmrStarten_Tick");
                Assert.Equal("FT4711", Feld<string>(fenster, "ftdiSerienNummer"));
                Assert.True(Feld<Button>(fenster, "cmdStarteUpdate").Visible);
                Assert.False(Feld<Button>(fenster, "cmdCommanderUpdateStarten").Visible);

                // The whole update runs inside this call: exactly one message, the success text,
                // must come out of it.
                Klicke(fenster, "cmdStarteUpdate_Click");
                Assert.Equal(new[] { "Das Update wurde erfolgreich auf den Commander aufgespielt." }, dialoge.Texte);
                // Identification; track controller enable, rows, end; touch controller enable, rows,
                // end; main controller rows from the highest down.
                Assert.Equal(new[] { "0x41", "0x48", "0x47", "0x47", "0x49", "0x55", "0x54", "0x54", "0x56",
                                     "0x4D", "0x45", "0x45", "0x44", "0x4C", "0x46" }, kabel.Typen());
                // The error log window is left open after a finished update.
                Assert.True(Feld<Form>(fenster, "myFehlerprotokoll").Visible);
                Assert.True(Feld<Button>(fenster, "cmdBeenden").Visible);
            }
        }

        [Fact]
        public void UpdateOhneAlleDateienWirdAbgelehnt()
        {
            using (var dialoge = new Dialoge())
            {
                // No start-up step ran on this form, so the update is refused.
                var fenster = NeuesFenster();
                Klicke(fenster, "cmdStarteUpdate_Click");
                Assert.Equal(new[] { "Es wurden nicht alle Update Dateien geladen.\n\rBitte starten Sie das Updateprogramm erneut." }, dialoge.Texte);
                Assert.True(Feld<Button>(fenster, "cmdBeenden").Visible);
            }
        }

        [Fact]
        public void AbgebrochenesUpdateLaesstNeuStartenUndBeenden()
        {
            // The device refuses the track controller's program enable.
            using (var kabel = new Kabel("COM7", typ => typ == 0x48 ? 1 : 0))
            using (var dialoge = new Dialoge())
            using (Wache())
            {
                // The three presence flags are set by hand instead of loading files. The refusal
                // of 0x48 stops the update at the first of three controllers.
                var fenster = NeuesFenster();
                foreach (string datei in new[] { "Gleiscontroller", "Touchcontroller", "Hauptcontroller" })
                    Setze(fenster, "updateDatei" + datei + "Vorhanden", true);
                // The port is named after the COM7 link. Closing it afterwards frees the link for
                // the FTDI attempt below, which uses the same pseudo-terminal.
                Feld<SerialPort>(fenster, "comPort").PortName = "COM7";
                Klicke(fenster, "cmdCommanderUpdateStarten_Click");
                Feld<SerialPort>(fenster, "comPort").Close();
                // A failure shows one message and leaves the COM update button available for
                // another try.
                Assert.StartsWith("Fehler beim Programmieren des Controllers 1 / 3.", dialoge.Texte.Single());
                Assert.True(Feld<Button>(fenster, "cmdCommanderUpdateStarten").Visible);
                Assert.True(Feld<Button>(fenster, "cmdBeenden").Visible);

                // The FTDI list now points at the COM7 link, so the DLL path meets the same
                // refusal. The device is opened by serial number before the click and closed after
                // it.
                Environment.SetEnvironmentVariable("FTDI_GERAETE", "FT4711=" + Path.GetFullPath("COM7"));
                Feld<FTD2XX_NET.FTDI>(fenster, "myFTDIDevices").OpenBySerialNumber("FT4711");
                Klicke(fenster, "cmdStarteUpdate_Click");
                Feld<FTD2XX_NET.FTDI>(fenster, "myFTDIDevices").Close();
                Assert.StartsWith("Fehler beim Programmieren des Controllers 1 / 3.", dialoge.Texte.Last());
                Assert.True(Feld<Button>(fenster, "cmdStarteUpdate").Visible);
                Assert.True(Feld<Button>(fenster, "cmdBeenden").Visible);
            }
        }

        [Fact]
        public void AbgelehnteEndnachrichtWirdNachDreiSendungenAufgegeben()
        {
            // The end messages of the track (0x49) and touch controller (0x56) get a wrong CRC
            // over COM, and the status 1 over FTDI.
            int endeStatus = -1;
            // The TEMP files are written directly as plain hex lines, skipping the VCU decoding,
            // for the open methods called with false below.
            File.WriteAllLines(Path.Combine(Programmordner, "COMMANDER1.TEMP"), Gleisdatei);
            File.WriteAllLines(Path.Combine(Programmordner, "COMMANDER2.TEMP"), Touchdatei);
            using (var kabel = new Kabel("COM7", typ => typ == 0x49 || typ == 0x56 ? endeStatus : 0))
            using (Wache())
            {
                var fenster = NeuesFenster();
                Assert.True((bool)Rufe(fenster, "gleiscontrollerDateiOeffnen", false));
                Assert.True((bool)Rufe(fenster, "touchcontrollerDateiOeffnen", false));
                // Counts how often one frame type has reached the device over this cable so far;
                // the count includes earlier calls.
                Func<string, int> anzahl = typ => kabel.Typen().Count(t => t == typ);

                Feld<SerialPort>(fenster, "comPort").PortName = "COM7";
                // Over COM, a wrong CRC makes the track end frame go out 9 times and the touch end
                // frame 6 times before 202 is returned.
                Assert.Equal(202u, Rufe(fenster, "gleisControllerProgrammieren"));
                Assert.Equal(9, anzahl("0x49"));
                Assert.Equal(202u, Rufe(fenster, "touchControllerProgrammieren"));
                Assert.Equal(6, anzahl("0x56"));
                Feld<SerialPort>(fenster, "comPort").Close();

                // From here on the reply has a valid CRC but status 1. The counts keep growing
                // from the COM totals, so 9 + 3 means three more track end frames over FTDI.
                endeStatus = 1;
                Environment.SetEnvironmentVariable("FTDI_GERAETE", "FT4711=" + Path.GetFullPath("COM7"));
                Feld<FTD2XX_NET.FTDI>(fenster, "myFTDIDevices").OpenBySerialNumber("FT4711");
                Assert.Equal(202u, Rufe(fenster, "gleisControllerProgrammierenDll"));
                Assert.Equal(9 + 3, anzahl("0x49"));
                Assert.Equal(202u, Rufe(fenster, "touchControllerProgrammierenDll"));
                // 6 + 6 means six more touch end frames over FTDI.
                Assert.Equal(6 + 6, anzahl("0x56"));
                Feld<FTD2XX_NET.FTDI>(fenster, "myFTDIDevices").Close();
            }
        }

        [Fact]
        public void EinzelnerControllerWirdUeberFtdiProgrammiert()
        {
            // Only the touch controller's file is prepared. Its DLL button is enabled once that
            // file is loaded and the device is found over FTDI.
            File.WriteAllLines(Path.Combine(Programmordner, "COMMANDER2.TEMP"), Touchdatei);
            using (var kabel = new Kabel("ftdi"))
            using (var dialoge = new Dialoge())
            {
                var fenster = NeuesFenster();
                Assert.True((bool)Rufe(fenster, "touchcontrollerDateiOeffnen", false));
                // The FTDI search sends the identification frame 0x41, which comes first in the
                // list below.
                Klicke(fenster, "cmdCommanderSuchenDLL_Click");
                Assert.True(Feld<Button>(fenster, "cmdTouchcontrollerProgrammierenDLL").Enabled);
                Klicke(fenster, "cmdTouchcontrollerProgrammierenDLL_Click");
                Assert.Equal(new[] { "Der Touchcontroller wurde erfolgreich programmiert" }, dialoge.Texte);
                // The touch controller sends the same run of frames as in the full update: enable
                // 0x55, two data rows 0x54, end 0x56.
                Assert.Equal(new[] { "0x41", "0x55", "0x54", "0x54", "0x56" }, kabel.Typen());
            }
        }

        [Fact]
        public void GleiscontrollerDateiWirdVonHandGewaehlt()
        {
            // kaputt.hex keeps the first 41 characters, ':' plus 20 bytes as 40 hex digits, and
            // puts 00 in place of the checksum. The checksum then no longer matches, and the file
            // has no end record.
            string gut = Path.Combine(Programmordner, "gleis.hex"), schlecht = Path.Combine(Programmordner, "kaputt.hex");
            File.WriteAllLines(gut, Gleisdatei);
            File.WriteAllLines(schlecht, new[] { Gleisdatei[0].Substring(0, 41) + "00" });
            // Dialoge types gut into the file dialog and presses Open.
            using (var dialoge = new Dialoge { Dateiname = gut })
            {
                var fenster = NeuesFenster();
                // Setting a COM port number enables the COM programming button, while the DLL one
                // stays disabled.
                Setze(fenster, "comPortCommander", 3);
                Klicke(fenster, "cmdGleiscontrollerDateiOeffnen_Click");
                Assert.Equal(gut, Feld<TextBox>(fenster, "txtDateinameGleiscontroller").Text);
                Assert.True(Feld<bool>(fenster, "updateDateiGleiscontrollerVorhanden"));
                Assert.True(Feld<Button>(fenster, "cmdGleiscontrollerProgrammieren").Enabled);
                Assert.False(Feld<Button>(fenster, "cmdGleiscontrollerProgrammierenDLL").Enabled);
                // The form is enabled again once the dialog has closed.
                Assert.True(fenster.Enabled);
                Assert.Empty(dialoge.Texte);

                dialoge.Dateiname = schlecht;
                Klicke(fenster, "cmdGleiscontrollerDateiOeffnen_Click");
                // Loading the damaged file clears the flag set by the good one and disables the
                // button again.
                Assert.False(Feld<bool>(fenster, "updateDateiGleiscontrollerVorhanden"));
                Assert.False(Feld<Button>(fenster, "cmdGleiscontrollerProgrammieren").Enabled);
                Assert.Equal(new[] { "Die Updatedatei enthält Fehler. Bitte laden Sie das Update erneut herunter und versuchen es dann noch einmal." }, dialoge.Texte);
            }
        }
    }
}
