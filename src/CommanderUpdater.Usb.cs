/*
 * Decodes the third update file into a temporary text file and exchanges framed messages with the
 * device over an FTDI USB link. Both methods belong to the updater form and report to the user
 * through its label, progress bar and message boxes. The decoder also writes to the protokoll log,
 * while the sender logs through myFehlerprotokoll. The sender runs a state machine on the form's
 * myFTDIDevices, ftdiStatus and reply-timeout fields, resending after timeouts and reopening the
 * device by serial number after transfer errors. It copies each accepted reply into letzteAntwort.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using FTD2XX_NET;

namespace Commander_Updater
{
    public partial class CommanderUpdater : Form
    {
        /// <summary>
        /// Decodes COMMANDER3.VCU line by line into COMMANDER3.TEMP. Each record is a header ending
        /// in ':', a length byte, one skipped byte, and the data characters. Any existing temp file
        /// is deleted first, and the method returns false when the source is missing, the old temp
        /// file cannot be deleted, or reading or decoding fails.
        /// </summary>
        private bool hauptcontrollerDateiKonvertieren()
        {
            ushort zeilenNummer = 0;
            long zeilenZaehler = 0L;
            long datenLaenge = 0L;
            long datenZaehler = 0L;
            // zustand lives outside both loops and each finished record sets it back to 1, so
            // every outer pass starts by reading a header. State 1 reads the header, state 2 the
            // length byte and state 3 the data.
            long zustand = 1L;
            string updateDatei = System.Windows.Forms.Application.StartupPath + "\\" + "COMMANDER3.VCU";
            string tempDatei = System.Windows.Forms.Application.StartupPath + "\\" + "COMMANDER3.TEMP";
            lblSchritt.Text = "Lade Updatedatei 3 von 3...";
            pgbFortschritt.Minimum = 0;
            // Value is later computed as position * 10000 / dateiLaenge, so a full pass lands near
            // 10000. The extra 100 leaves room for position running slightly past the file length.
            pgbFortschritt.Maximum = 10100;
            pgbFortschritt.Value = 0;
            pgbFortschritt.Visible = true;
            protokoll.WriteLine("-----------------------------------------");
            protokoll.WriteLine("Lade Updatedatei 3 von 3...");
            protokoll.Flush();
            // The source is checked before anything is deleted, so an existing TEMP file stays
            // untouched when COMMANDER3.VCU is missing.
            if (!new FileInfo(updateDatei).Exists)
            {
                MessageBox.Show("Die Updatedatei COMMANDER3.VCU wurde nicht gefunden. Bitte entpacken oder laden Sie das Archiv neu.",
                    "Fehler...", MessageBoxButtons.OK);
                protokoll.WriteLine("Die Updatedatei COMMANDER3.VCU wurde nicht gefunden");
                protokoll.Flush();
                return false;
            }
            if (new FileInfo(tempDatei).Exists)
            {
                // A failed delete, for example on a locked file, returns false before any decoding
                // starts.
                try { File.Delete(tempDatei); }
                catch (Exception)
                {
                    MessageBox.Show("Fehler beim Löschen der temporären Dateien", "Fehler...", MessageBoxButtons.OK);
                    protokoll.WriteLine("Fehler beim löschen der temporären Dateien");
                    protokoll.Flush();
                    return false;
                }
            }
            try
            {
                // Latin-1 liest jedes Byte als ein Zeichen, auch die verschlüsselten Bytes ab 0x80.
                using (StreamReader streamReader = new StreamReader(updateDatei, System.Text.Encoding.GetEncoding(28591), false))
                using (StreamWriter streamWriter = new StreamWriter(tempDatei))
                {
                    zeilenZaehler = 0L;
                    zeilenNummer = 0;
                    long position = 0L;
                    string kopfText = "";
                    string datenText = "";
                    // This first character is consumed before the loop and position is not
                    // advanced for it. It never becomes part of kopfText, and position stays one
                    // behind the characters actually read.
                    byte zeichen = (byte)streamReader.Read();
                    // With Latin-1 each byte is one character, so the character count in position
                    // can be compared with the byte length of the file.
                    long dateiLaenge = new FileInfo(updateDatei).Length;
                    while (position < dateiLaenge)
                    {
                        bool zeileLesen = true;
                        // Every header starts with this "?", which the number parser below skips
                        // together with the first header character.
                        kopfText = "?";
                        while (zeileLesen && position < dateiLaenge)
                        {
                            switch (zustand)
                            {
                                // Header characters are collected until ':' (58). datenLaenge is
                                // cleared on each one, so a file that ends inside a header leaves
                                // it at 0 and the record is skipped below.
                                case 1L:
                                    zeichen = (byte)streamReader.Read();
                                    position++;
                                    kopfText += (char)zeichen;
                                    datenLaenge = 0L;
                                    if (zeichen == 58)
                                        zustand = 2L;
                                    break;
                                // A zero length byte pushes position past the end, which stops
                                // both loops. Otherwise, for example, a length byte of 16 gives
                                // datenLaenge 19, and the second read below discards one byte.
                                case 2L:
                                    zeichen = (byte)streamReader.Read();
                                    position++;
                                    if (zeichen == 0)
                                        position = dateiLaenge + 1L;
                                    datenLaenge = zeichen + 3;
                                    zustand = 3L;
                                    datenText = "";
                                    zeichen = (byte)streamReader.Read();
                                    position++;
                                    break;
                                // datenZaehler is reset only when a record is complete, so it
                                // counts data characters across passes of the inner loop.
                                case 3L:
                                    zeichen = (byte)streamReader.Read();
                                    position++;
                                    datenText += (char)zeichen;
                                    datenZaehler++;
                                    if (datenZaehler >= datenLaenge)
                                    {
                                        zeileLesen = false;
                                        zustand = 1L;
                                        datenZaehler = 0L;
                                    }
                                    break;
                            }
                        }
                        // The bar moves only once per 256 records, on the record whose counter
                        // modulo 256 equals ANZAHL_SEKTOREN_INTERNES_FLASH. With position 5000 in
                        // a 20000-byte file the value is 2500. If that constant were 256 or more,
                        // the bar would never move.
                        if (zeilenZaehler % 256L == ANZAHL_SEKTOREN_INTERNES_FLASH)
                        {
                            pgbFortschritt.Value = (int)(position * 10000L / dateiLaenge);
                            pgbFortschritt.Refresh();
                        }
                        zeilenZaehler++;
                        // After a zero length byte datenLaenge is still 3, so this block runs with
                        // an empty datenText and writes an empty line.
                        if (datenLaenge != 0L)
                        {
                            // DoEvents lets the form handle queued events once per record, so
                            // other UI handlers can run while this method is still decoding.
                            Application.DoEvents();
                            string nummerText = kopfText;
                            // The substring starts after "?" and the first header character and
                            // runs through ':'. For kopfText "?A57:", IndexOf(':') is 4 and
                            // Substring(2, 3) gives "57:".
                            nummerText = nummerText.Substring(2, nummerText.IndexOf(':') - 1);
                            zeilenNummer = 0;
                            // The loop stops before the trailing ':' and adds each character minus
                            // '0' as one decimal digit, so "57:" gives 57. The ushort cast wraps
                            // numbers above 65535.
                            for (int index = 0; index < nummerText.Length - 1; index++)
                            {
                                zeilenNummer = (ushort)(zeilenNummer * 10 + nummerText.ToCharArray()[index] - 48);
                            }
                            // The key index is the high byte XOR the low byte of the record
                            // number. For 313 (0x0139) that is 0x01 ^ 0x39 = 0x38, so tabCRC8[56]
                            // is used.
                            byte schluesselHigh = (byte)((zeilenNummer & 0xFF00) / 256);
                            byte schluesselLow = (byte)(zeilenNummer & 0xFF);
                            schluesselHigh ^= schluesselLow;
                            char[] datenZeichen = datenText.ToCharArray();
                            string ausgabe = "";
                            // The last three characters of datenText are not decoded. Every other
                            // character of the record is XORed with the same table entry.
                            for (int index = 0; index < datenText.Length - 3; index++)
                            {
                                // Latin-1 keeps each character at 0xFF or below, so the XOR result
                                // fits the byte cast without loss.
                                zeichen = (byte)(datenZeichen[index] ^ tabCRC8[schluesselHigh]);
                                ausgabe += (char)zeichen;
                            }
                            // WriteLine appends a line break, so each record becomes one line of
                            // TEMP in file order.
                            streamWriter.WriteLine(ausgabe);
                        }
                    }
                }
            }
            catch (IOException ex2)
            {
                // The using blocks have disposed both streams before this catch runs, so TEMP may
                // stay partly written while the method returns false.
                lblSchritt.Text = "Fehler " + ex2.Message;
                MessageBox.Show("Fehler beim Lesen der Updatedatei COMMANDER3.VCU. Fehlerbeschreibung: " + ex2.Message, "Fehler...", MessageBoxButtons.OK);
                protokoll.WriteLine("Fehler biem Lesen der Updatedatei COMMANDER3.VCU: " + ex2.Message + ".");
                protokoll.Flush();
                return false;
            }
            catch (Exception ex3)
            {
                // Any exception other than an IOException, raised while reading, parsing or
                // decoding, ends up here with the same cleanup and a false result.
                lblSchritt.Text = "Fehler " + ex3.Message;
                MessageBox.Show("Fehler beim Einlesen der Updatedatei 3. Fehlerbeschreibung: " + ex3.Message, "Fehler...", MessageBoxButtons.OK);
                protokoll.WriteLine("Fehler beim Einlesen der Updatedatei 3:" + ex3.Message + ".");
                protokoll.Flush();
                return false;
            }
            lblSchritt.Text = "Fujitsu EINLESEN";
            protokoll.WriteLine("Lesen der Updatedatei COMMANDER3.VCU fertig.");
            protokoll.WriteLine("-----------------------------------------");
            protokoll.Flush();
            lblSchritt.Text = "FERTIG";
            return true;
        }

        /// <summary>
        /// Sends one framed message to the device and waits for its reply, driven by a state
        /// machine that runs until the state is 1000. The result is the reply's fourth byte on
        /// success. Otherwise it is 1 for a timeout after all retries, 3 for a wrong reply length,
        /// 5 for a wrong reply checksum, 4 for a wrong reply type, 200 for an exception in a state,
        /// and 201 when the connection could not be restored.
        /// </summary>
        private uint sendeNachrichtAnCommanderDLL(byte[] nachricht, uint laengeDerNachricht, uint laengeDerAntwort, uint intervallTimeout)
        {
            // sendeStatus holds the current state and 1000 ends the loop. Every state that sets
            // 1000 first puts the return value into ergebnis.
            uint sendeStatus = 1u;
            uint ergebnis = 0u;
            // Each read is capped at 260 bytes. Any bytes beyond that stay in the driver's receive
            // buffer until the next purge.
            byte[] antwort = new byte[260];
            uint anzahlPuffer = 0u;
            byte crc = 0;
            uint wiederholungen = 8;
            int laengeSenden = 0;
            uint gesendeteBytes = 0u;
            uint verfuegbareBytes = 0u;
            // SENDEFEHLER sets this to 20 attempts for the first reconnect phase, and the first
            // phase resets it to 15 for the second phase.
            int verbindungsVersuche = 0;
            uint wartezeit = 0u;
            while (sendeStatus != 1000u)
            {
                try
                {
                    // DoEvents runs once per state step, so the form keeps handling events during
                    // long waits and reconnects.
                    Application.DoEvents();
                    switch (sendeStatus)
                    {
                        case 1u:
                            // Byte 2 is the total message length. For nachricht[2] = 8,
                            // CRC_BERECHNEN_BYTE(nachricht, 7) is stored at nachricht[7]. The
                            // caller's array is changed in place and recomputed on every resend.
                            nachricht[nachricht[2] - 1] = CRC_BERECHNEN_BYTE(nachricht, nachricht[2] - 1);
                            tmrAntwortTimeout.Enabled = false;
                            // In FTD2XX_NET purge mask 1 is FT_PURGE_RX, so stale received bytes
                            // are dropped and cannot be counted toward this reply.
                            ftdiStatus = myFTDIDevices.Purge(1u);
                            sendeStatus = 2u;
                            break;
                        case 2u:
                            {
                                laengeSenden = nachricht[2];
                                ftdiStatus = myFTDIDevices.Write(nachricht, laengeSenden, ref gesendeteBytes);
                                // A short write, such as 5 of 8 bytes, is treated the same as a
                                // failed write.
                                if (ftdiStatus != FTDI.FT_STATUS.FT_OK || laengeSenden != gesendeteBytes)
                                {
                                    myFehlerprotokoll.FehlerEintragen("Fehler beim Senden einer Nachricht: " +
                                                                     ftdiStatus + " " + laengeSenden.ToString() +
                                                                     "/" + gesendeteBytes.ToString());
                                    ftdiStatus = myFTDIDevices.ResetDevice();
                                    myFehlerprotokoll.FehlerEintragen("Reset auf das Device ausführen... Status: " +
                                                                     ftdiStatus);
                                    sendeStatus = SENDE_STATUS_SENDEFEHLER;
                                }
                                else
                                {
                                    // State 100 reads flagAntwortTimeout, so it is cleared here
                                    // before the timer restarts. Otherwise a flag left from an
                                    // earlier message could end this wait at once.
                                    // zeitTimeoutAntwort is twice intervallTimeout, for example
                                    // 100 for 50.
                                    flagAntwortTimeout = false;
                                    zaehlerTimeoutAntwort = 0L;
                                    zeitTimeoutAntwort = intervallTimeout * 2u;
                                    tmrAntwortTimeout.Enabled = true;
                                    sendeStatus = 100u;
                                }
                                break;
                            }
                        case 100u:
                            {
                                verfuegbareBytes = 0u;
                                // Each pass sleeps about 1 ms, so one poll round lasts up to
                                // intervallTimeout * TIMEOUT_FAKTOR ms. If neither
                                // enough bytes nor the timeout flag appears, the state stays 100
                                // and another round starts.
                                for (wartezeit = 0u;
                                    wartezeit < intervallTimeout * TIMEOUT_FAKTOR && verfuegbareBytes < laengeDerAntwort;
                                    wartezeit++)
                                {
                                    Thread.Sleep(1);
                                    ftdiStatus = myFTDIDevices.GetRxBytesAvailable(ref verfuegbareBytes);
                                }
                                // ftdiStatus here comes from the last GetRxBytesAvailable call in
                                // the loop.
                                if (ftdiStatus != FTDI.FT_STATUS.FT_OK)
                                {
                                    sendeStatus = SENDE_STATUS_SENDEFEHLER;
                                    break;
                                }
                                // Enough received bytes win over the timeout flag when both hold
                                // at the same time.
                                if (verfuegbareBytes >= laengeDerAntwort)
                                    sendeStatus = 101u;
                                else if (flagAntwortTimeout)
                                    sendeStatus = 200u;
                                break;
                            }
                        case 101u:
                            {
                                // If 300 bytes are waiting, only 260 are read. Extra bytes beyond
                                // laengeDerAntwort are read and ignored.
                                anzahlPuffer = verfuegbareBytes;
                                if (anzahlPuffer > antwort.Length)
                                    anzahlPuffer = (uint)antwort.Length;
                                ftdiStatus = myFTDIDevices.Read(antwort, anzahlPuffer, ref verfuegbareBytes);
                                // Byte 2 of the reply must equal the expected length. For
                                // laengeDerAntwort 6, antwort[2] must be 6 and the check byte sits
                                // at antwort[5].
                                if (laengeDerAntwort != antwort[2])
                                {
                                    myFehlerprotokoll.FehlerEintragen("Länge der Antwort falsch");
                                    ergebnis = 3u;
                                    sendeStatus = 1000u;
                                    break;
                                }
                                crc = CRC_BERECHNEN_BYTE(antwort, antwort[2] - 1);
                                if (crc != antwort[antwort[2] - 1])
                                {
                                    myFehlerprotokoll.FehlerEintragen("CRC der Antwort falsch");
                                    ergebnis = 5u;
                                    sendeStatus = 1000u;
                                    break;
                                }
                                // Byte 1 of the reply must echo the request's byte 1 or be 'C'
                                // (0x43).
                                if (antwort[1] != nachricht[1] && antwort[1] != 'C')
                                {
                                    myFehlerprotokoll.FehlerEintragen("Typ der Antwort falsch");
                                    ergebnis = 4u;
                                    sendeStatus = 1000u;
                                    break;
                                }
                                // Exactly laengeDerAntwort bytes go to the letzteAntwort field,
                                // which must be at least that long.
                                Array.Copy(antwort, letzteAntwort, laengeDerAntwort);
                                ergebnis = antwort[3];
                                sendeStatus = 1000u;
                                break;
                            }
                        case 200u:
                            myFehlerprotokoll.FehlerEintragen("---------------------------------");
                            // Logging reads nachricht[3] to nachricht[5]. A message shorter than 6
                            // bytes throws here, and the catch turns that into result 200.
                            myFehlerprotokoll.FehlerEintragen("Timeout beim Übertragen der Nachricht Op: " +
                                                             nachricht[1].ToString() + " P1: " +
                                                             nachricht[3].ToString() + " P2: " +
                                                             nachricht[4].ToString() + " P3: " +
                                                             nachricht[5].ToString());
                            myFehlerprotokoll.FehlerEintragen("---------------------------------");
                            ergebnis = 1u;
                            // The receive buffer is purged again so that a partial reply is not
                            // mixed into the answer to the resend.
                            ftdiStatus = myFTDIDevices.Purge(1u);
                            if (ftdiStatus != FTDI.FT_STATUS.FT_OK)
                            {
                                sendeStatus = SENDE_STATUS_SENDEFEHLER;
                                break;
                            }
                            // wiederholungen starts at 8, so a message is sent at most that
                            // many times plus one. When retries run out,
                            // ergebnis stays 1.
                            if (wiederholungen <= 0u)
                            {
                                sendeStatus = 1000u;
                                break;
                            }
                            wiederholungen--;
                            // Going back to state 1 recomputes the check byte, purges, resends and
                            // restarts the timeout.
                            sendeStatus = 1u;
                            break;
                        case SENDE_STATUS_SENDEFEHLER:
                            myFehlerprotokoll.FehlerEintragen("---------------------------------");
                            // The 7000 ms here plus the 3000 ms at the start of the next state
                            // make up the ten seconds announced before the first reopen.
                            myFehlerprotokoll.FehlerEintragen("Pause bis zum Restart 10 Sekunden...");
                            Thread.Sleep(7000);
                            verbindungsVersuche = 20;
                            sendeStatus = SENDE_STATUS_VERBINDUNG_ZUM_GERAET_NEU_OEFFNEN;
                            break;
                        case SENDE_STATUS_VERBINDUNG_ZUM_GERAET_NEU_OEFFNEN:
                            {
                                // After 20 failed reopens, result 201 is set and the user is shown
                                // a blocking message. The second phase then gets 15 more attempts.
                                // In the worst case the sleeps alone add up to 7 + 20×3 + 3 + 15×3
                                // = 115 seconds.
                                if (verbindungsVersuche <= 0)
                                {
                                    sendeStatus = SENDE_STATUS_VERBINDUNG_NACH_ABBRUCH_ERNEUERN;
                                    // A later successful reopen leads through state 1 to a state
                                    // that sets ergebnis again, so 201 remains only if the second
                                    // phase also fails.
                                    ergebnis = 201u;
                                    myFehlerprotokoll.FehlerEintragen("Verbindung zum Commander verloren...");
                                    MessageBox.Show(myTexte.getHinweisUSBVerbindungErneuern(),
                                        myTexte.getTextFehler(), MessageBoxButtons.OK);
                                    verbindungsVersuche = 15;
                                    Thread.Sleep(3000);
                                    break;
                                }
                                // Each attempt waits 3 s. Any failing step resets the device,
                                // decrements the count and leaves the state unchanged, so the next
                                // pass repeats the whole sequence from the open call.
                                Thread.Sleep(3000);
                                myFehlerprotokoll.FehlerEintragen("Öffne Verbindung zum Gerät...");
                                ftdiStatus = myFTDIDevices.OpenBySerialNumber(ftdiSerienNummer);
                                if (ftdiStatus != FTDI.FT_STATUS.FT_OK)
                                {
                                    myFehlerprotokoll.FehlerEintragen("Verbindung konnte nicht korrekt geöffnet werden. Fehler: " + ftdiStatus);
                                    ftdiStatus = myFTDIDevices.ResetDevice();
                                    myFehlerprotokoll.FehlerEintragen("---------------------------------");
                                    myFehlerprotokoll.FehlerEintragen("Reset auf das Gerät ausführen... Status: " + ftdiStatus);
                                    verbindungsVersuche--;
                                    break;
                                }
                                myFehlerprotokoll.FehlerEintragen("Set Baudrate 115200 Bit/s...");
                                // The device is set to 115200 baud and to
                                // SetDataCharacteristics(8, 0, 0), which is 8 data bits, 1 stop
                                // bit and no parity in FTD2XX_NET. The read timeout is 500 ms, the
                                // write timeout 0 and the latency 2 ms.
                                ftdiStatus = myFTDIDevices.SetBaudRate(115200u);
                                if (ftdiStatus != FTDI.FT_STATUS.FT_OK)
                                {
                                    myFehlerprotokoll.FehlerEintragen("Fehler beim Setzen der Baudrate " + ftdiStatus);
                                    ftdiStatus = myFTDIDevices.ResetDevice();
                                    myFehlerprotokoll.FehlerEintragen("---------------------------------");
                                    myFehlerprotokoll.FehlerEintragen("Reset auf das Gerät ausführen... Status: " + ftdiStatus);
                                    verbindungsVersuche--;
                                    break;
                                }
                                myFehlerprotokoll.FehlerEintragen("Setze Datenformat 8N1...");
                                ftdiStatus = myFTDIDevices.SetDataCharacteristics(8, 0, 0);
                                if (ftdiStatus != FTDI.FT_STATUS.FT_OK)
                                {
                                    myFehlerprotokoll.FehlerEintragen("Fehler beim Setzen des Datenformates " + ftdiStatus);
                                    ftdiStatus = myFTDIDevices.ResetDevice();
                                    myFehlerprotokoll.FehlerEintragen("---------------------------------");
                                    myFehlerprotokoll.FehlerEintragen("Reset auf das Gerät ausführen... Status: " + ftdiStatus);
                                    verbindungsVersuche--;
                                    break;
                                }
                                myFehlerprotokoll.FehlerEintragen("Setze Lesetimeout 500ms...");
                                ftdiStatus = myFTDIDevices.SetTimeouts(500u, 0u);
                                if (ftdiStatus != FTDI.FT_STATUS.FT_OK)
                                {
                                    myFehlerprotokoll.FehlerEintragen("Fehler beim Setzen des Datenformates " + ftdiStatus);
                                    ftdiStatus = myFTDIDevices.ResetDevice();
                                    myFehlerprotokoll.FehlerEintragen("---------------------------------");
                                    myFehlerprotokoll.FehlerEintragen("Reset auf das Gerät ausführen... Status: " + ftdiStatus);
                                    verbindungsVersuche--;
                                    break;
                                }
                                myFehlerprotokoll.FehlerEintragen("Setze Latency 2 ms...");
                                ftdiStatus = myFTDIDevices.SetLatency(2);
                                if (ftdiStatus != FTDI.FT_STATUS.FT_OK)
                                {
                                    myFehlerprotokoll.FehlerEintragen("Fehler beim Setzen des Latency " + ftdiStatus);
                                    ftdiStatus = myFTDIDevices.ResetDevice();
                                    myFehlerprotokoll.FehlerEintragen("---------------------------------");
                                    myFehlerprotokoll.FehlerEintragen("Reset auf das Gerät ausführen... Status: " + ftdiStatus);
                                    verbindungsVersuche--;
                                    break;
                                }
                                myFehlerprotokoll.FehlerEintragen("Verbindung wieder hergestellt...");
                                myFehlerprotokoll.FehlerEintragen("---------------------------------");
                                // After a reopen, state 1 resends the whole message.
                                // wiederholungen is not reset, so timeouts from before the
                                // reconnect still count against the retry limit.
                                ftdiStatus = myFTDIDevices.Purge(1u);
                                sendeStatus = 1u;
                                break;
                            }
                        case SENDE_STATUS_VERBINDUNG_NACH_ABBRUCH_ERNEUERN:
                            {
                                // This is the final phase: once its 15 attempts run out, the loop
                                // ends and 201 is returned.
                                if (verbindungsVersuche <= 0)
                                {
                                    sendeStatus = 1000u;
                                    ergebnis = 201u;
                                    break;
                                }
                                // Same reopen and setup sequence as the first phase, with the same
                                // reset and decrement on each failing step.
                                Thread.Sleep(3000);
                                myFehlerprotokoll.FehlerEintragen("Öffne Verbindung zum Gerät...");
                                ftdiStatus = myFTDIDevices.OpenBySerialNumber(ftdiSerienNummer);
                                if (ftdiStatus != FTDI.FT_STATUS.FT_OK)
                                {
                                    myFehlerprotokoll.FehlerEintragen("Verbindung konnte nicht korrekt geöffnet werden. Fehler: " + ftdiStatus);
                                    ftdiStatus = myFTDIDevices.ResetDevice();
                                    myFehlerprotokoll.FehlerEintragen("---------------------------------");
                                    myFehlerprotokoll.FehlerEintragen("Reset auf das Gerät ausführen... Status: " + ftdiStatus);
                                    verbindungsVersuche--;
                                    break;
                                }
                                myFehlerprotokoll.FehlerEintragen("Set Baudrate 115200 Bit/s...");
                                ftdiStatus = myFTDIDevices.SetBaudRate(115200u);
                                if (ftdiStatus != FTDI.FT_STATUS.FT_OK)
                                {
                                    myFehlerprotokoll.FehlerEintragen("Fehler beim Setzen der Baudrate " + ftdiStatus);
                                    ftdiStatus = myFTDIDevices.ResetDevice();
                                    myFehlerprotokoll.FehlerEintragen("---------------------------------");
                                    myFehlerprotokoll.FehlerEintragen("Reset auf das Gerät ausführen... Status: " + ftdiStatus);
                                    verbindungsVersuche--;
                                    break;
                                }
                                myFehlerprotokoll.FehlerEintragen("Setze Datenformat 8N1...");
                                ftdiStatus = myFTDIDevices.SetDataCharacteristics(8, 0, 0);
                                if (ftdiStatus != FTDI.FT_STATUS.FT_OK)
                                {
                                    myFehlerprotokoll.FehlerEintragen("Fehler beim Setzen des Datenformates " + ftdiStatus);
                                    ftdiStatus = myFTDIDevices.ResetDevice();
                                    myFehlerprotokoll.FehlerEintragen("---------------------------------");
                                    myFehlerprotokoll.FehlerEintragen("Reset auf das Gerät ausführen... Status: " + ftdiStatus);
                                    verbindungsVersuche--;
                                    break;
                                }
                                myFehlerprotokoll.FehlerEintragen("Setze Lesetimeout 500ms...");
                                ftdiStatus = myFTDIDevices.SetTimeouts(500u, 0u);
                                if (ftdiStatus != FTDI.FT_STATUS.FT_OK)
                                {
                                    myFehlerprotokoll.FehlerEintragen("Fehler beim Setzen des Datenformates " + ftdiStatus);
                                    ftdiStatus = myFTDIDevices.ResetDevice();
                                    myFehlerprotokoll.FehlerEintragen("---------------------------------");
                                    myFehlerprotokoll.FehlerEintragen("Reset auf das Gerät ausführen... Status: " + ftdiStatus);
                                    verbindungsVersuche--;
                                    break;
                                }
                                myFehlerprotokoll.FehlerEintragen("Setze Latency 2 ms...");
                                ftdiStatus = myFTDIDevices.SetLatency(2);
                                if (ftdiStatus != FTDI.FT_STATUS.FT_OK)
                                {
                                    myFehlerprotokoll.FehlerEintragen("Fehler beim Setzen des Datenformates " + ftdiStatus);
                                    ftdiStatus = myFTDIDevices.ResetDevice();
                                    myFehlerprotokoll.FehlerEintragen("---------------------------------");
                                    myFehlerprotokoll.FehlerEintragen("Reset auf das Gerät ausführen... Status: " + ftdiStatus);
                                    verbindungsVersuche--;
                                    break;
                                }
                                myFehlerprotokoll.FehlerEintragen("Verbindung wieder hergestellt...");
                                myFehlerprotokoll.FehlerEintragen("---------------------------------");
                                ftdiStatus = myFTDIDevices.Purge(1u);
                                sendeStatus = 1u;
                                break;
                            }
                    }
                }
                catch (Exception ex)
                {
                    // An exception in a state is logged and ends the message with 200.
                    myFehlerprotokoll.FehlerEintragen("Programmfehler: " + ex.Message);
                    ergebnis = 200u;
                    sendeStatus = 1000u;
                }
            }
            // Every path to state 1000 sets ergebnis first, so the value returned is the one from
            // the last finished state.
            return ergebnis;
        }
    }
}
