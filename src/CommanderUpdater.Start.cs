/*
 * Builds the updater window, finds a Commander and drives its update. On a normal start a one-shot
 * timer loads the three update files, then asks COM1 to COM50 and each listed FTDI device for the
 * identification reply; the first device of each kind that answers fills the serial and version
 * labels from letzteAntwort and enables its programming buttons. comPortCommander and
 * ftdiSerienNummer keep the search results and decide which start buttons appear. The full USB
 * update needs all three files and programs track, touch and main controller in that order,
 * stopping at the first failure. Protokoll.txt logs the results until the quit button closes it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FTD2XX_NET;

namespace Commander_Updater
{
    /// <summary>
    /// Start des Programms: Konstanten, Felder, CRC-Berechnung und die Ereignisse der
    /// Steuerelemente, die der Designer verbindet.
    /// </summary>
    public partial class CommanderUpdater : Form
    {
        #region Konstanten
        // Takte des Antwort-Timeouts je Einheit von intervallTimeout
        const uint TIMEOUT_FAKTOR = 8;
        const uint SENDE_FEHLER_KEINE_VERSUCHE_MEHR = 202;
        const uint SENDE_STATUS_SENDEFEHLER = 300;
        const uint SENDE_STATUS_VERBINDUNG_ZUM_GERAET_NEU_OEFFNEN = 301;
        const uint SENDE_STATUS_VERBINDUNG_NACH_ABBRUCH_ERNEUERN = 302;
        /// <summary>
        /// Ports are probed from COM1 up to and including COM50; a port that is missing or busy is
        /// skipped.
        /// </summary>
        const int COMPORTS_ANZAHL_DURCHSUCHEN = 50;
        const int ANZAHL_PROGRAMMIER_ZEILEN_AVR = 10000;
        // Bytes einer Zeile für Gleis- und Touchcontroller
        const int AVR_LAENGE_ZEILE = 50;
        const int ANZAHL_PROGRAMMIER_ZEILEN_FUJITSU = 400000;
        // 6 zusammengefasste 16-Byte-Zeilen vom Typ 0x45: 3 Kopf + 4 Adresse + 96 Daten + 1 CRC
        const int FUJITSU_LAENGE_ZEILE = 104;
        // Kennung abfragen: Antwort mit Seriennummer (4 Byte) und drei Softwareversionen (je 2 Byte)
        const byte NACHRICHT_KENNUNG_ABFRAGEN = 0x41;
        /// <summary>
        /// 15 bytes are the ten data bytes named above plus five more; commanderKennungAnzeigen
        /// reads the data from index 4 to 13.
        /// </summary>
        const uint LAENGE_ANTWORT_KENNUNG = 15;

        // Sektoren des internen Flash (0x80000 .. 0xFFFFF)
        static readonly long[] INTERNES_FLASH = { 0x80000, 0xA0000, 0xC0000, 0xE0000, 0xF0000, 0xF8000 };
        /// <summary>
        /// Must equal INTERNES_FLASH.Length. The array lists only sector starts, so the last sector
        /// runs to 0xFFFFF: the sizes are 128 KB three times, then 64 KB, 32 KB and 32 KB.
        /// </summary>
        const int ANZAHL_SEKTOREN_INTERNES_FLASH = 6;
        // Externes Flash 0x01000000 .. 0x013FFFFF in Sektoren zu 64 KByte, ein Eintrag mehr als Sektoren
        const int ANZAHL_SEKTOREN_EXTERNES_FLASH = 64;
        /// <summary>
        /// 65 entries so that entry n+1 bounds sector n: entry 0 is 0x01000000, entry 1 is
        /// 0x01010000, and entry 64 is 0x01400000, one past EXTERNES_FLASH_END_ADRESSE.
        /// </summary>
        static readonly long[] EXTERNES_FLASH_SEKTOR_START_ADRESSE =
            Enumerable.Range(0, ANZAHL_SEKTOREN_EXTERNES_FLASH + 1).Select(n => 0x01000000L + n * 0x10000L).ToArray();
        const long EXTERNES_FLASH_END_ADRESSE = 0x013FFFFF;
        /// <summary>
        /// The four areas below tile the external flash without gap or overlap: the editors take 16
        /// sectors, LOKBILDER 32, GBS_SYMBOLE 8 and TEXTE 8, which together make the 64 sectors.
        /// </summary>
        const long ENDADRESSE_EDITOREN = 0x010FFFFF;
        const long STARTADRESSE_LOKBILDER = 0x01100000;
        const long ENDADRESSE_LOKBILDER = 0x012FFFFF;
        const long STARTADRESSE_GBS_SYMBOLE = 0x01300000;
        const long ENDADRESSE_GBS_SYMBOLE = 0x0137FFFF;
        const long STARTADRESSE_TEXTE = 0x01380000;
        const long ENDADRESSE_TEXTE = 0x013FFFFF;

        // CRC-8, Polynom 0x07
        static readonly byte[] tabCRC8 =
        {
            0x00, 0x07, 0x0E, 0x09, 0x1C, 0x1B, 0x12, 0x15, 0x38, 0x3F, 0x36, 0x31, 0x24, 0x23, 0x2A, 0x2D,
            0x70, 0x77, 0x7E, 0x79, 0x6C, 0x6B, 0x62, 0x65, 0x48, 0x4F, 0x46, 0x41, 0x54, 0x53, 0x5A, 0x5D,
            0xE0, 0xE7, 0xEE, 0xE9, 0xFC, 0xFB, 0xF2, 0xF5, 0xD8, 0xDF, 0xD6, 0xD1, 0xC4, 0xC3, 0xCA, 0xCD,
            0x90, 0x97, 0x9E, 0x99, 0x8C, 0x8B, 0x82, 0x85, 0xA8, 0xAF, 0xA6, 0xA1, 0xB4, 0xB3, 0xBA, 0xBD,
            0xC7, 0xC0, 0xC9, 0xCE, 0xDB, 0xDC, 0xD5, 0xD2, 0xFF, 0xF8, 0xF1, 0xF6, 0xE3, 0xE4, 0xED, 0xEA,
            0xB7, 0xB0, 0xB9, 0xBE, 0xAB, 0xAC, 0xA5, 0xA2, 0x8F, 0x88, 0x81, 0x86, 0x93, 0x94, 0x9D, 0x9A,
            0x27, 0x20, 0x29, 0x2E, 0x3B, 0x3C, 0x35, 0x32, 0x1F, 0x18, 0x11, 0x16, 0x03, 0x04, 0x0D, 0x0A,
            0x57, 0x50, 0x59, 0x5E, 0x4B, 0x4C, 0x45, 0x42, 0x6F, 0x68, 0x61, 0x66, 0x73, 0x74, 0x7D, 0x7A,
            0x89, 0x8E, 0x87, 0x80, 0x95, 0x92, 0x9B, 0x9C, 0xB1, 0xB6, 0xBF, 0xB8, 0xAD, 0xAA, 0xA3, 0xA4,
            0xF9, 0xFE, 0xF7, 0xF0, 0xE5, 0xE2, 0xEB, 0xEC, 0xC1, 0xC6, 0xCF, 0xC8, 0xDD, 0xDA, 0xD3, 0xD4,
            0x69, 0x6E, 0x67, 0x60, 0x75, 0x72, 0x7B, 0x7C, 0x51, 0x56, 0x5F, 0x58, 0x4D, 0x4A, 0x43, 0x44,
            0x19, 0x1E, 0x17, 0x10, 0x05, 0x02, 0x0B, 0x0C, 0x21, 0x26, 0x2F, 0x28, 0x3D, 0x3A, 0x33, 0x34,
            0x4E, 0x49, 0x40, 0x47, 0x52, 0x55, 0x5C, 0x5B, 0x76, 0x71, 0x78, 0x7F, 0x6A, 0x6D, 0x64, 0x63,
            0x3E, 0x39, 0x30, 0x37, 0x22, 0x25, 0x2C, 0x2B, 0x06, 0x01, 0x08, 0x0F, 0x1A, 0x1D, 0x14, 0x13,
            0xAE, 0xA9, 0xA0, 0xA7, 0xB2, 0xB5, 0xBC, 0xBB, 0x96, 0x91, 0x98, 0x9F, 0x8A, 0x8D, 0x84, 0x83,
            0xDE, 0xD9, 0xD0, 0xD7, 0xC2, 0xC5, 0xCC, 0xCB, 0xE6, 0xE1, 0xE8, 0xEF, 0xFA, 0xFD, 0xF4, 0xF3
        };
        #endregion

        #region Felder
        /// <summary>
        /// Opened in the constructor and flushed after each entry, so every line reaches the file
        /// at once; only cmdBeenden_Click closes it.
        /// </summary>
        StreamWriter protokoll;
        Texte myTexte;
        frmFehlerprotokoll myFehlerprotokoll;
        /// <summary>
        /// One FTDI object serves the whole form; the USB search leaves the device that answered
        /// open on it.
        /// </summary>
        FTDI myFTDIDevices;
        FTDI.FT_STATUS ftdiStatus;
        /// <summary>
        /// Empty means no USB device answered; the start logic tests it to decide whether the USB
        /// update button appears.
        /// </summary>
        string ftdiSerienNummer = "";
        /// <summary>
        /// 0 means no COM port answered; otherwise it holds the n of COMn.
        /// </summary>
        int comPortCommander = 0;

        /// <summary>
        /// Sized from the constants: 10000 × 50 = 500,000 bytes for each AVR controller and 400000
        /// × 104 = 41,600,000 bytes for the main controller, allocated with every form.
        /// </summary>
        byte[,] programmierDateiGleiscontroller = new byte[ANZAHL_PROGRAMMIER_ZEILEN_AVR, AVR_LAENGE_ZEILE];
        byte[,] programmierDateiTouchcontroller = new byte[ANZAHL_PROGRAMMIER_ZEILEN_AVR, AVR_LAENGE_ZEILE];
        byte[,] programmierDateiHauptcontroller = new byte[ANZAHL_PROGRAMMIER_ZEILEN_FUJITSU, FUJITSU_LAENGE_ZEILE];
        /// <summary>
        /// Set by the file loaders; cmdStarteUpdate_Click refuses to start unless all three are
        /// true.
        /// </summary>
        bool updateDateiGleiscontrollerVorhanden = false;
        bool updateDateiTouchcontrollerVorhanden = false;
        bool updateDateiHauptcontrollerVorhanden = false;
        long anzahlZuProgrammierendeZeilenTouchcontroller = 0;

        /// <summary>
        /// Shared with tmrAntwortTimeout_Tick, which counts zaehlerTimeoutAntwort up to
        /// zeitTimeoutAntwort and then raises this flag.
        /// </summary>
        bool flagAntwortTimeout = false;
        long zaehlerTimeoutAntwort = 0;
        long zeitTimeoutAntwort = 0;
        // Die zuletzt gültige Antwort des Commanders
        byte[] letzteAntwort = new byte[260];
        #endregion

        public CommanderUpdater()
        {
            InitializeComponent();
            // A StreamWriter given only a path overwrites an existing file, so each run starts a
            // fresh log next to the executable.
            protokoll = new StreamWriter(Application.StartupPath + "\\Protokoll.txt");
            myTexte = new Texte();
            myFehlerprotokoll = new frmFehlerprotokoll();
            myFTDIDevices = new FTDI();

            // Profimodus: Bedienelemente rechts anzeigen, kein automatischer Start
            if (Array.IndexOf(Environment.GetCommandLineArgs(), "/profi") > 0)
            {
                // GetCommandLineArgs puts the program path at index 0, hence the test for > 0:
                // /profi must be a real argument. With tmrStarten off nothing is loaded or
                // searched by itself, and every control, including those the designer hid, is
                // shown.
                tmrStarten.Enabled = false;
                this.ClientSize = new Size(1095, 455);
                foreach (Control steuerelement in this.Controls)
                {
                    steuerelement.Visible = true;
                }
            }
        }

        /// <summary>
        /// Berechnet die CRC-8 über die ersten laenge Bytes.
        /// </summary>
        byte CRC_BERECHNEN_BYTE(byte[] daten, long laenge)
        {
            // Table-driven CRC-8: each byte is XORed into the running value, and the result
            // indexes the table in place of eight shift steps. Start value 0 and no final XOR, so
            // laenge 0 returns 0; a laenge beyond daten.Length throws IndexOutOfRangeException.
            byte crc = 0;
            for (long i = 0; i < laenge; i++)
            {
                crc = tabCRC8[crc ^ daten[i]];
            }
            return crc;
        }

        private void tmrAntwortTimeout_Tick(object sender, EventArgs e)
        {
            // Once the count reaches the limit, the flag is raised and the timer stops itself, so
            // the flag is set once per start of the timer and stays set until other code clears
            // it.
            zaehlerTimeoutAntwort++;
            if (zaehlerTimeoutAntwort >= zeitTimeoutAntwort)
            {
                flagAntwortTimeout = true;
                tmrAntwortTimeout.Enabled = false;
            }
        }

        private void tmrMachWas_Tick(object sender, EventArgs e)
        {
            // One-shot timer: the handler does nothing but stop it.
            tmrMachWas.Enabled = false;
        }

        /// <summary>
        /// Automatischer Start: Update-Dateien konvertieren und prüfen, Commander suchen.
        /// </summary>
        private void tmrStarten_Tick(object sender, EventArgs e)
        {
            // Stopped first so the automatic start runs only once per form.
            tmrStarten.Enabled = false;
            if (gleisDateiKonvertieren())
            {
                gleiscontrollerDateiOeffnen(false);
            }
            if (touchDateiKonvertieren())
            {
                touchcontrollerDateiOeffnen(false);
            }
            if (hauptcontrollerDateiKonvertieren())
            {
                // Opening with false reads the file name from this text box, so the converted
                // file's path has to be set first.
                txtDateinameHauptcontroller.Text = Application.StartupPath + "\\COMMANDER3.TEMP";
                hauptcontrollerDateiOeffnen(false);
            }
            // The COM search runs first, and the USB search always runs after it, so buttons of
            // both kinds can appear.
            cmdCommanderSuchen_Click(sender, e);
            cmdCommanderSuchenDLL_Click(sender, e);

            cmdCommanderUpdateStarten.Visible = (comPortCommander != 0);
            cmdStarteUpdate.Visible = !ftdiSerienNummer.Equals("");
            // The warning appears only when neither search found a device.
            if (comPortCommander == 0 && ftdiSerienNummer.Equals(""))
            {
                MessageBox.Show(myTexte.getTextHinweisKeinCommanderGefunden(), myTexte.getTextFehler(), MessageBoxButtons.OK);
            }
            cmdBeenden.Visible = true;
        }

        /// <summary>
        /// Zeigt Seriennummer und Softwareversionen aus der letzten Antwort auf die Kennungsabfrage an.
        /// </summary>
        private void commanderKennungAnzeigen()
        {
            // Bytes 4 to 7 form the serial number, most significant first: 0x00, 0x01, 0x02, 0x03
            // gives 0x00010203 = 66051. Each version is shown as two decimal bytes, for example 1
            // and 12 as "1.12".
            lblSeriennummer.Text = ((uint)letzteAntwort[4] << 24 | (uint)letzteAntwort[5] << 16 | (uint)letzteAntwort[6] << 8 | letzteAntwort[7]).ToString();
            lblSoftwareversion.Text = letzteAntwort[8] + "." + letzteAntwort[9];
            lblSoftwareversionGleiscontroller.Text = letzteAntwort[10] + "." + letzteAntwort[11];
            lblSoftwareversionTouchcontroller.Text = letzteAntwort[12] + "." + letzteAntwort[13];
        }

        private void cmdCommanderSuchen_Click(object sender, EventArgs e)
        {
            byte[] nachricht = new byte[260];

            // Cleared before the search, so a failed search leaves 0 and hides the COM update
            // button.
            comPortCommander = 0;
            if (comPort.IsOpen)
            {
                comPort.Close();
            }
            // The loop condition ends the search at the first port that answers.
            for (int port = 1; port <= COMPORTS_ANZAHL_DURCHSUCHEN && comPortCommander == 0; port++)
            {
                try
                {
                    comPort.PortName = "COM" + port;
                    comPort.Open();
                }
                catch (Exception)
                {
                    // A port that cannot be opened is skipped without being logged.
                    continue;
                }
                protokoll.WriteLine("Suche Commander an COM" + port + "...");
                protokoll.Flush();
                // Only bytes 0 to 2 are set here; the length byte 4 matches the send count passed
                // below. The arguments 4 and LAENGE_ANTWORT_KENNUNG are the sent and the expected
                // reply lengths, and a result of 0 counts as found.
                nachricht[0] = 0x55;
                nachricht[1] = NACHRICHT_KENNUNG_ABFRAGEN;
                nachricht[2] = 4;
                if (sendeNachrichtAnCommander(nachricht, 4, LAENGE_ANTWORT_KENNUNG, 1) == 0)
                {
                    comPortCommander = port;
                    commanderKennungAnzeigen();
                    cmdGleiscontrollerProgrammieren.Enabled = true;
                    cmdTouchcontrollerProgrammieren.Enabled = true;
                    cmdHauptcontrollerProgrammieren.Enabled = true;
                    protokoll.WriteLine("Commander an COM" + port + " gefunden.");
                    protokoll.Flush();
                }
                // Die Programmierfunktionen öffnen den Port selbst.
                comPort.Close();
            }
        }

        private void cmdCommanderSuchenDLL_Click(object sender, EventArgs e)
        {
            byte[] nachricht = new byte[260];
            uint anzahlGeraete = 0;

            ftdiSerienNummer = "";
            // On a driver error or with no devices the method returns with ftdiSerienNummer empty.
            ftdiStatus = myFTDIDevices.GetNumberOfDevices(ref anzahlGeraete);
            if (ftdiStatus != FTDI.FT_STATUS.FT_OK || anzahlGeraete == 0)
            {
                return;
            }
            FTDI.FT_DEVICE_INFO_NODE[] geraete = new FTDI.FT_DEVICE_INFO_NODE[anzahlGeraete];
            ftdiStatus = myFTDIDevices.GetDeviceList(geraete);
            if (ftdiStatus != FTDI.FT_STATUS.FT_OK)
            {
                return;
            }
            foreach (FTDI.FT_DEVICE_INFO_NODE geraet in geraete)
            {
                // A device that cannot be opened is skipped.
                if (myFTDIDevices.OpenBySerialNumber(geraet.SerialNumber) != FTDI.FT_STATUS.FT_OK)
                {
                    continue;
                }
                // 115200 baud, 8 data bits, one stop bit and no parity (0 and 0 in the driver's
                // encoding), with a 500 ms read timeout.
                myFTDIDevices.SetBaudRate(115200u);
                myFTDIDevices.SetDataCharacteristics(8, 0, 0);
                myFTDIDevices.SetTimeouts(500u, 0u);
                myFTDIDevices.SetLatency(2);
                // sendeNachrichtAnCommanderDLL öffnet bei Verbindungsfehlern über diese Seriennummer neu.
                ftdiSerienNummer = geraet.SerialNumber;
                nachricht[0] = 0x55;
                nachricht[1] = NACHRICHT_KENNUNG_ABFRAGEN;
                nachricht[2] = 4;
                if (sendeNachrichtAnCommanderDLL(nachricht, 4, LAENGE_ANTWORT_KENNUNG, 1) == 0)
                {
                    commanderKennungAnzeigen();
                    cmdGleiscontrollerProgrammierenDLL.Enabled = true;
                    cmdTouchcontrollerProgrammierenDLL.Enabled = true;
                    cmdHauptcontrollerProgrammierenDLL.Enabled = true;
                    protokoll.WriteLine("Commander über USB gefunden, Seriennummer " + ftdiSerienNummer + ".");
                    protokoll.Flush();
                    return;
                }
                // On no answer the serial is cleared and the device closed before the next one is
                // tried; on success the return above leaves it open.
                ftdiSerienNummer = "";
                myFTDIDevices.Close();
            }
        }

        // -------------------------------------------
        // - Commander update starten (komplett) DLL -
        // -------------------------------------------
        private void cmdStarteUpdate_Click(object sender, EventArgs e)
        {
            // The order here is the order of programming: track, touch, then main controller.
            Func<UInt32>[] controllerProgrammieren = { gleisControllerProgrammierenDll, touchControllerProgrammierenDll, hauptControllerProgrammierenDll };

            cmdBeenden.Visible = false;
            cmdStarteUpdate.Visible = false;
            myFehlerprotokoll.Show();
            // Lets the hidden buttons and the error log window paint before the long programming
            // calls hold the UI thread.
            Application.DoEvents();

            // Nothing is sent unless all three files are loaded; the start button stays hidden, so
            // the only way on is to quit and restart, as the message says.
            if (!updateDateiGleiscontrollerVorhanden || !updateDateiTouchcontrollerVorhanden || !updateDateiHauptcontrollerVorhanden)
            {
                cmdBeenden.Visible = true;
                this.Enabled = false;
                MessageBox.Show("Es wurden nicht alle Update Dateien geladen.\n\rBitte starten Sie das Updateprogramm erneut.", "Fehler...", MessageBoxButtons.OK);
                protokoll.WriteLine("Es wurden nicht alle Update Dateien geladen");
                protokoll.Flush();
                this.Enabled = true;
                return;
            }

            protokoll.WriteLine("Commander Update gestartet");
            protokoll.Flush();

            for (int controller = 0; controller < controllerProgrammieren.Length; controller++)
            {
                // Any result other than 0 stops the loop, and the controllers after it are not
                // programmed.
                if (controllerProgrammieren[controller]() != 0)
                {
                    // The number is 1-based: a failure on the touch controller, index 1, reads "2
                    // / 3".
                    string meldung = "Fehler beim Programmieren des Controllers " + (controller + 1) + " / 3.\r\nDas Update wurde abgebrochen.";
                    protokoll.WriteLine(meldung);
                    protokoll.Flush();
                    this.Enabled = false;
                    MessageBox.Show(meldung + "\n\rBitte starten Sie das Update erneut.", "Fehler...", MessageBoxButtons.OK);
                    this.Enabled = true;
                    cmdStarteUpdate.Visible = true;
                    cmdBeenden.Visible = true;
                    return;
                }
            }

            protokoll.WriteLine("Das Update war erfolgreich.");
            protokoll.Flush();
            pgbFortschritt.Value = 0;
            lblProgrammierSchritt.Text = "";
            this.Enabled = false;
            MessageBox.Show("Das Update wurde erfolgreich auf den Commander aufgespielt.", "Fertig...", MessageBoxButtons.OK);
            this.Enabled = true;
            cmdBeenden.Visible = true;
            cmdBeenden.Enabled = true;
        }

        private void cmdGleiscontrollerDateiOeffnen_Click(object sender, EventArgs e)
        {
            // true here, while the automatic start passes false. On success the COM button follows
            // the COM search. The USB button is only switched off when no USB device was found and
            // is otherwise left as the search set it.
            if (this.gleiscontrollerDateiOeffnen(true) == true)
            {
                cmdGleiscontrollerProgrammieren.Enabled = (comPortCommander != 0);
                if (ftdiSerienNummer.Equals(""))
                {
                    cmdGleiscontrollerProgrammierenDLL.Enabled = false;
                }
            }
            else
            {
                cmdGleiscontrollerProgrammieren.Enabled = false;
                cmdGleiscontrollerProgrammierenDLL.Enabled = false;
                MessageBox.Show("Die Updatedatei enthält Fehler. Bitte laden Sie das Update erneut herunter und versuchen es dann noch einmal.", "Fehler...", MessageBoxButtons.OK);
            }
        }

        private void cmdGleiscontrollerProgrammierenDLL_Click(object sender, EventArgs e)
        {
            // A result of 0 means success, as in cmdStarteUpdate_Click.
            if (gleisControllerProgrammierenDll() == 0)
            {
                MessageBox.Show("Der Gleiscontroller wurde erfolgreich programmiert", "Gleiscontroller", MessageBoxButtons.OK);
            }
            else
            {
                MessageBox.Show("Beim Programmieren des Gleiscontrollers sind Fehler aufgetreten", "Fehler", MessageBoxButtons.OK);
            }
        }

        private void cmdTouchcontrollerProgrammierenDLL_Click(object sender, EventArgs e)
        {
            // The main controller's USB button stays disabled until the touch programming returns,
            // whatever its result.
            this.cmdHauptcontrollerProgrammierenDLL.Enabled = false;
            if (touchControllerProgrammierenDll() == 0)
            {
                MessageBox.Show("Der Touchcontroller wurde erfolgreich programmiert", "Touchcontroller", MessageBoxButtons.OK);
            }
            else
            {
                MessageBox.Show("Beim Programmieren des Touchcontrollers sind Fehler aufgetreten", "Fehler", MessageBoxButtons.OK);
            }
            this.cmdHauptcontrollerProgrammierenDLL.Enabled = true;
        }

        private void cmdHauptcontrollerProgrammierenDLL_Click(object sender, EventArgs e)
        {
            // Disabled during the call and enabled again afterwards, whether it succeeded or not.
            cmdHauptcontrollerProgrammierenDLL.Enabled = false;
            if (hauptControllerProgrammierenDll() == 0)
            {
                MessageBox.Show("Der Hauptcontroller wurde erfolgreich programmiert", "Hauptcontroller", MessageBoxButtons.OK);
            }
            else
            {
                MessageBox.Show("Beim Programmieren des Hauptcontrollers sind Fehler aufgetreten", "Fehler", MessageBoxButtons.OK);
            }
            cmdHauptcontrollerProgrammierenDLL.Enabled = true;
        }

        private void cmdBeenden_Click(object sender, EventArgs e)
        {
            // The log is flushed and closed before the window closes; nothing may write to
            // protokoll after this point.
            protokoll.Flush();
            protokoll.Close();
            this.Close();
        }
    }
}
