/*
 * Turns Intel-hex update files into tables of command rows and sends the touch-controller table to
 * the device row by row. The readers check each ':' line's checksum with asciiToHex and copy each
 * type 00 data record into one row of a shared two-dimensional byte table. Each row holds a
 * two-letter tag, a length byte, two address bytes and the data, and every row not filled is
 * marked with 'K' in column 0. The two sending state machines walk programmierDateiTouchcontroller
 * from row 0 up to the first 'K' row, between a 'U','U' enable message and a 'U','V' end message,
 * resending rows and restarting whole runs on failure, so a reader must fill the table before
 * either sender runs. Readers and senders share the progress bar, the step labels and the
 * protokoll log.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Timers;
using FTD2XX_NET;

namespace Commander_Updater
{
    public partial class CommanderUpdater : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds a full touch-controller command table from an Intel-hex file: row 0 is an 'L','T'
        /// start record, each data line becomes an 'S','T' row, then a 'P','T' record follows, plus
        /// an 'R','C' record when the file came from the dialog. A bad checksum or a line without
        /// ':' only clears inOrdnung and ends reading. The trailing records are still written after
        /// the stored rows even when the result is false, and updateDateiTouchcontrollerVorhanden
        /// mirrors the result.
        /// </summary>
        private bool TouchcontrollerDateiEinlesen(bool dateiWaehlen) 
        {
            // zeile is reused: first as the row index for the 'K' fill, then as the character
            // index inside each line.
            int zeile = 0;
            int checkSumme = 0;
            int checkSummeGelesen = 0;
            char[] puffer = new char[100];
            bool inOrdnung = true;

            // Counts the rows written so far, so row programmierZeile - 1 is the one just filled
            // and programmierZeile itself is the next free row.
            long programmierZeile = 0;
            string lesePuffer;

            // Stays 0 and is written as the fifth byte of both the start record and the 'P','T'
            // record.
            byte messageType = 0;

            if (dateiWaehlen == true)
            {
                this.ofdDateiWaehlen.InitialDirectory = @"\Desktop\Eigene Dateien\";
                this.ofdDateiWaehlen.FileName = "";
                this.ofdDateiWaehlen.Filter = "Commander Update Dateien (*.VCU)|*.VCU|Alle Dateien (*.*)|*.*";
                // FilterIndex is 1-based, so 2 preselects the second entry, all files.
                this.ofdDateiWaehlen.FilterIndex = 2;
                this.ofdDateiWaehlen.RestoreDirectory = true;
                // The form stays disabled until one of the two returns below sets Enabled back to
                // true.
                this.Enabled = false;
                ofdDateiWaehlen.ShowDialog();

                // The chosen name is copied into the text box, so a later call with dateiWaehlen
                // false reads the same file again.
                this.txtDateinameTouchcontroller.Text = ofdDateiWaehlen.FileName;

            }
            else
            {
                // Without the dialog the name comes from the text box, and only this path logs the
                // start of the analysis.
                ofdDateiWaehlen.FileName = txtDateinameTouchcontroller.Text;
                this.protokoll.WriteLine("Analysiere Updatedatei Commander2.VCU...");
                this.protokoll.Flush();
            }

            // A cancelled dialog or an empty text box leaves the name empty, so nothing is parsed
            // and the table is left as it was.
            if(ofdDateiWaehlen.FileName=="")
            {
                this.Enabled = true;
                this.protokoll.WriteLine("Datei Commander2 nicht gefunden.");
                this.protokoll.Flush();
                return false;
            }

            // 76 84 = Type Programm Start
            //  2     = Data bytes + 
            //  1     = Message Type 
            // xx xx   xx
            programmierDateiTouchcontroller[0, 0] = (byte)'L';
            programmierDateiTouchcontroller[0, 1] = (byte)'T';
            // Columns 2 and 3 of the start record hold 2 and 1, and with 'L','T' and messageType
            // the record fills columns 0 to 4.
            programmierDateiTouchcontroller[0, 2] = 2;
            programmierDateiTouchcontroller[0, 3] = 1;
            // programmierZeile becomes 1 here, so the first data row lands in row 1, right after
            // the start record.
            programmierZeile += 1;
            programmierDateiTouchcontroller[0, 4] = messageType;

            this.lblSchritt.Text = "Analysiere Update-Datei...";

            this.pgbFortschritt.Visible = true;
            this.pgbFortschritt.Minimum = 0;
            this.pgbFortschritt.Value = 0;
            // 65535 holds only until the file is opened; there Maximum becomes the file length in
            // bytes.
            this.pgbFortschritt.Maximum = 65535;

            // Every row after the start record gets 'K' in column 0. The senders stop at the first
            // 'K' row, so rows left from an earlier, longer file are never sent again.
            for (zeile = 1; zeile < ANZAHL_PROGRAMMIER_ZEILEN_AVR; zeile++)
            {
                programmierDateiTouchcontroller[zeile, 0] = (byte)'K';    // NOP - No Operation

            }
            this.Refresh();
            // CheckFileExists is a dialog setting, not a test of the file; when it is false no
            // line is read and inOrdnung stays true.
            if (ofdDateiWaehlen.CheckFileExists)
            {
                try
                {
                    // The using block closes the reader on every exit, including the exception
                    // path caught below.
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(ofdDateiWaehlen.FileName))
                    {
                        this.pgbFortschritt.Maximum = (int)(new System.IO.FileInfo(ofdDateiWaehlen.FileName).Length);
                        // Reading stops at end of file or right after the first line that clears
                        // inOrdnung.
                        while ((lesePuffer = sr.ReadLine()) != null && inOrdnung != false)
                        {
                            // Keeps the form repainting between lines, since this loop runs on the
                            // UI thread.
                            Application.DoEvents();
                            // Kein Fehler durch leere am Ende erzeugen.
                            if (lesePuffer.Length < 3) lesePuffer = ":        ";
                            // Datei in Ordnung, erstmal auf jeden Fall in den Buffer einlesen
                            if (lesePuffer.StartsWith(":") == true)
                            {
                                // A blank or short line was replaced by ':' and eight spaces.
                                // asciiToHex reads each space as 0, so the sum is 0, and 0 ^ 0xFF
                                // + 1 = 0x100 masks to 0. The read checksum from the last two
                                // spaces is also 0, and the type characters are spaces, so the
                                // line passes and stores nothing.
                                puffer = lesePuffer.ToCharArray(0, lesePuffer.Length);
                                checkSumme = 0;
                                // Eine Zeile Checksumme rechnen
                                for (zeile = 1; zeile < lesePuffer.Length - 2; zeile += 2)
                                {
                                    // Each pair of hex characters from index 1 up to, but not
                                    // including, the last two is one byte; the last pair is the
                                    // checksum and is left out of the sum.
                                    checkSummeGelesen = asciiToHex(puffer[zeile].ToString()) * 16 + asciiToHex(puffer[zeile + 1].ToString());
                                    checkSumme += checkSummeGelesen;
                                }
                                checkSumme &= 0x000000FF;           // Die letzten 8 Bit behalten.
                                checkSumme = checkSumme ^ 0xFF;     // 2er Komplement bilden = Komplement + 1
                                checkSumme += 1;
                                checkSumme &= 0x00FF;               // Die letzten 8 Bit sind bedeutend.

                                // Checksume gerechnet Checksumme gelesen vergleichen
                                checkSummeGelesen = asciiToHex(puffer[lesePuffer.Length - 2].ToString()) * 16 + asciiToHex(puffer[lesePuffer.Length - 1].ToString());
                                // Example: ':00000001FF' sums 00+00+00+01 = 1, 1 ^ 0xFF = 0xFE,
                                // plus 1 is 0xFF, which equals the read pair FF, so the line is
                                // accepted.
                                if (checkSumme != checkSummeGelesen)
                                {
                                    // A mismatch only marks the file. This same line is still
                                    // stored below, and the loop then ends before the next line.
                                    inOrdnung = false;
                                }
                                // Nur Datenzeilen speichern. In den ersten 2 Stellen steht die Bytezahl in HEX.
                                if (puffer[7] == '0' && puffer[8] == '0')
                                {
                                    // With this checkbox set, data lines are still
                                    // checksum-checked but not stored, so the table holds only the
                                    // start and trailing records.
                                    if (chbInternesFlashKeinUpdate.Checked == true)
                                    {
                                        // Emptying lesePuffer also makes the progress step below
                                        // add 0 for this line.
                                        lesePuffer = "";        // Wenn interne Flash nicht mit geschrieben werden soll, keine Daten speichern.
                                    }
                                    else
                                    {
                                        // The row index is advanced first, so the record goes into
                                        // row programmierZeile - 1, right after the start record
                                        // or the previous data row.
                                        programmierZeile += 1;
                                        programmierDateiTouchcontroller[programmierZeile - 1, 0] = (byte)'S';
                                        programmierDateiTouchcontroller[programmierZeile - 1, 1] = (byte)'T';
                                        // Column 2 is the data byte count from characters 1 and 2,
                                        // plus 3. For ':0400100001020304E2' that is 4 + 3 = 7.
                                        programmierDateiTouchcontroller[programmierZeile - 1, 2] = (byte)((asciiToHex(puffer[1].ToString()) * 16 + asciiToHex(puffer[2].ToString())) + 3);
                                        // stelle is the next free column of the row, starting
                                        // after the tag and length byte.
                                        long stelle = 3;
                                        // Characters 3-4 and 5-6 are the two address bytes, high
                                        // byte first, going to columns 3 and 4; the example gives
                                        // 0x00 and 0x10.
                                        for (zeile = 3; zeile <= 6; zeile += 2)
                                        {
                                            programmierDateiTouchcontroller[programmierZeile - 1, stelle] =
                                                (byte)(asciiToHex(puffer[zeile].ToString()) * 16 + asciiToHex(puffer[zeile + 1].ToString()));
                                            stelle++;
                                        }
                                        // Data starts at character 9, after the type pair, and the
                                        // bound Length - 3 stops before the checksum pair. The
                                        // 19-character example copies characters 9 to 16 as 01 02
                                        // 03 04 into columns 5 to 8, leaving stelle at 9.
                                        for (zeile = 9; zeile < lesePuffer.Length - 3; zeile += 2)
                                        {
                                            programmierDateiTouchcontroller[programmierZeile - 1, stelle] =
                                                (byte)(asciiToHex(puffer[zeile].ToString()) * 16 + asciiToHex(puffer[zeile + 1].ToString()));
                                            stelle++;
                                        }
                                        // An even length byte is raised by one and 0xFF goes into
                                        // the next free column, so here the length byte always
                                        // ends odd. With 3 data bytes, 6 becomes 7 plus one pad
                                        // byte; the example's 7 is left as it is.
                                        if (programmierDateiTouchcontroller[programmierZeile - 1, 2] % 2 == 0)
                                        {
                                            programmierDateiTouchcontroller[programmierZeile - 1, 2]++;
                                            programmierDateiTouchcontroller[programmierZeile - 1, stelle] = 0xFF;
                                        }
                                    }
                                }
                                // Progress grows by the line's character count without its line
                                // ending, which keeps Value under the file-length Maximum.
                                this.pgbFortschritt.Value = (this.pgbFortschritt.Value + lesePuffer.Length);
                                this.pgbFortschritt.Refresh();
                            }
                            else
                            {
                                // A line that does not start with ':' fails the whole file, and
                                // reading ends after this pass.
                                inOrdnung = false;
                                this.protokoll.WriteLine("Updatedatei nicht OK, falschen Datensatz gefunden.");
                                this.protokoll.Flush();
                            }
                        }
                        // Fills the bar whatever the outcome, including an early stop.
                        this.pgbFortschritt.Value = this.pgbFortschritt.Maximum;
                    }
                }
                catch (Exception err)
                {
                    // Any exception while opening or reading the file lands here and marks the
                    // file as not OK.
                    this.lblSchritt.Text = "Die Datei konnte nicht gelesen werden:" + err.Message + ".";
                    this.protokoll.WriteLine("Fehler Datei konnte nicht gelesen werden: " + err.Message + ".");
                    this.protokoll.Flush();
                    this.Refresh();
                    inOrdnung = false;
                }
            }
            if (inOrdnung == true)
            {
                this.lblSchritt.Text = "Analysiere Update-Datei... Ergebnis: OK";
                this.lblSchritt.Refresh();
                // The flag follows inOrdnung only; the table below is completed either way.
                updateDateiTouchcontrollerVorhanden = true;
                this.protokoll.WriteLine("Updatedatei Commander2.VCU ist OK.");
                this.protokoll.Flush();
            }
            else
            {
                this.lblSchritt.Text = "Analysiere Update-Datei... Ergebnis: nicht OK";
                this.lblSchritt.Refresh();

                updateDateiTouchcontrollerVorhanden = false;
                this.protokoll.WriteLine("Updatedatei Commander2.VCU ist nicht OK.");
                this.protokoll.Flush();
            }

            // The count is taken before the trailing records are added, plus 10. For a start
            // record and 100 data rows, programmierZeile is 101 and the count is 111.
            anzahlZuProgrammierendeZeilenTouchcontroller = programmierZeile + 10;
            // The 'P','T' record uses the start record's layout and takes the first free row,
            // replacing that row's 'K'. The senders stop at the row after it unless 'R','C' is
            // added.
            programmierDateiTouchcontroller[programmierZeile, 0] = (byte)'P';
            programmierDateiTouchcontroller[programmierZeile, 1] = (byte)'T';
            programmierDateiTouchcontroller[programmierZeile, 2] = 2;
            programmierDateiTouchcontroller[programmierZeile, 3] = 1;
            programmierZeile += 1;
            programmierDateiTouchcontroller[programmierZeile - 1, 4] = messageType;
            // With dateiWaehlen false the table ends after 'P','T'; only the dialog path appends
            // this record.
            if(dateiWaehlen == true)
            {
                programmierZeile += 1;
                // The 'R','C' record has length byte 1 and a single value 2 in column 3.
                programmierDateiTouchcontroller[programmierZeile -1, 0] = (byte)'R';
                programmierDateiTouchcontroller[programmierZeile -1, 1] = (byte)'C';
                programmierDateiTouchcontroller[programmierZeile -1, 2] = 1;
                programmierDateiTouchcontroller[programmierZeile -1, 3] = 2;
            }
            // Re-enables the form on the normal exit, including when the file was not readable or
            // not OK.
            this.Enabled = true;
            // fertig
            return inOrdnung;
        }

        /// <summary>
        /// Loads the file chosen in the dialog through touchcontrollerDateiOeffnen, which writes
        /// only 'U','T' data rows with no start or end records, then sets the two programming
        /// buttons from the result.
        /// </summary>
        private void cmdTouchcontrollerDateiOeffnen_Click(object sender, EventArgs e)
        {
            if (this.touchcontrollerDateiOeffnen(true) == true)
            {
                // The serial-port programming button stays disabled while comPortCommander is 0.
                if (comPortCommander != 0)
                {
                    cmdTouchcontrollerProgrammieren.Enabled = true;
                }
                else
                {
                    cmdTouchcontrollerProgrammieren.Enabled = false;
                }                
                // The DLL button is only switched off here, when ftdiSerienNummer is empty. On
                // success with a serial number set it keeps whatever state it had.
                if (ftdiSerienNummer.Equals(""))
                {
                    cmdTouchcontrollerProgrammierenDLL.Enabled = false;
                }
            }
            else
            {
                // Any failure, including a cancelled dialog, disables both buttons and shows the
                // same message asking for a fresh download.
                cmdTouchcontrollerProgrammieren.Enabled = false;
                cmdTouchcontrollerProgrammierenDLL.Enabled = false;
                MessageBox.Show("Die Updatedatei enthält Fehler. Bitte laden Sie das Update erneut herunter und versuchen es dann noch einmal.", "Fehler...", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Reads an Intel-hex file into programmierDateiTouchcontroller, one 'U','T' record per
        /// data line from row 0 on, with no start or end record. With dateiWaehlen false the file
        /// is COMMANDER2.TEMP in the start-up folder. Returns false on the first bad line or if the
        /// file cannot be opened. Every return path re-enables the form and closes the file.
        /// </summary>
        private bool touchcontrollerDateiOeffnen(bool dateiWaehlen)
        {
            uint zeile = 0;
            uint hexBlock = 0;
            int checkSumme = 0;
            int checkSummeGelesen = 0;
            char[] puffer = new char[100];
            bool inOrdnung = true;
            long programmierZeile = 0;
            string lesePuffer;

            string dateiName = "";
            // Cleared before anything else, so the flag is true only after a fully read file, at
            // the final return.
            this.updateDateiTouchcontrollerVorhanden = false;
            if (dateiWaehlen == true)
            {
                ofdDateiWaehlen.InitialDirectory = "F\\Commander\\";
                ofdDateiWaehlen.FileName = "";
                ofdDateiWaehlen.Filter = "Commander Update Dateien (*.VCU)|*.VCU|Intel Hex Dateien (*.HEX)|*.HEX|Alle Dateien (*.*)|*.*";
                // The 1-based index 3 preselects all files.
                ofdDateiWaehlen.FilterIndex = 3;
                ofdDateiWaehlen.RestoreDirectory = true;

                this.Enabled = false;
                ofdDateiWaehlen.ShowDialog();

                this.txtDateinameTouchcontroller.Text = ofdDateiWaehlen.FileName;
                // dateiName is taken from the text box just filled from the dialog, so both hold
                // the same path.
                dateiName = this.txtDateinameTouchcontroller.Text;
                this.protokoll.WriteLine("Touchcontrollerdatei: " + this.txtDateinameTouchcontroller.Text);
                this.protokoll.Flush();
            }
            else
            {
                // Without the dialog the file is always COMMANDER2.TEMP in the program's start-up
                // folder, although the log text names Commander2.VCU.
                this.ofdDateiWaehlen.FileName = Application.StartupPath + "\\COMMANDER2.TEMP";
                dateiName = Application.StartupPath + "\\COMMANDER2.TEMP";
                this.protokoll.WriteLine("Analysiere Updatedatei Commander2.VCU...");
                this.protokoll.Flush();
            }
            this.lblProgrammierSchritt.Text = "Analysiere Update Datei 2 / 3...";
            if(ofdDateiWaehlen.FileName=="")
            {
                // keine Datei gewaehlt
                this.Enabled = true;
                this.protokoll.WriteLine("Fehler: keine Datei ausgewählt.");
                this.protokoll.Flush();
                return false;
            }
            // This tests the dialog's setting, not the file; a missing file is caught when the
            // reader is opened below.
            if (this.ofdDateiWaehlen.CheckFileExists == false)
            {
                // keine Datei gewaehlt
                this.Enabled = true;
                this.protokoll.WriteLine("Fehler: Datei nicht gefunden.");
                this.protokoll.Flush();
                return false;
            }
            this.pgbFortschritt.Visible = true;
            this.pgbFortschritt.Minimum = 0;
            this.pgbFortschritt.Value = 0;
            this.pgbFortschritt.Maximum = 65535;

            // All rows, row 0 included, are reset to 'K', because this reader writes no start
            // record and data begins at row 0.
            for (zeile = 0; zeile < ANZAHL_PROGRAMMIER_ZEILEN_AVR; zeile++)
            {
                programmierDateiTouchcontroller[zeile, 0] = (byte)'K';    // NOP - No Operation
            }
            this.Refresh();
            StreamReader inputStream;
            try
            {
                // Only opening and the size lookup are inside the try; the reader is not in a
                // using block, so each later return closes it itself.
                inputStream = new System.IO.StreamReader(dateiName);
                this.pgbFortschritt.Maximum = (int)(new System.IO.FileInfo(dateiName).Length);
            }
            catch (System.IO.IOException e)
            {
                // A missing file raises FileNotFoundException, which is an IOException and is
                // logged here.
                this.protokoll.WriteLine("IO Fehler beim Öffnen der Datei: " + e.Message);
                this.protokoll.Flush();
                this.Enabled = true;
                return false;
            }
            catch (Exception e)
            {
                this.protokoll.WriteLine("Fehler beim Öffnen der Datei: " + e.Message);
                this.protokoll.Flush();
                this.Enabled = true;
                return false;
            }
            // Reading ends at end of file or at the first bad line, which returns at once.
            while ((lesePuffer = inputStream.ReadLine()) != null && inOrdnung != false)
            {
                Application.DoEvents();
                // Kein Fehler durch leere am Ende erzeugen.
                if (lesePuffer.Length < 3) lesePuffer = ":        ";
                // Datei in Ordnung, erstmal auf jeden Fall in den Buffer einlesen
                if (lesePuffer.StartsWith(":") == true)
                {
                    // Same padding, pair summing and two's-complement check as in
                    // TouchcontrollerDateiEinlesen.
                    puffer = lesePuffer.ToCharArray(0, lesePuffer.Length);
                    checkSumme = 0;
                    // Eine Zeile Checksumme rechnen
                    for (zeile = 1; zeile < lesePuffer.Length - 2; zeile += 2)
                    {
                        checkSummeGelesen = asciiToHex(puffer[zeile].ToString()) * 16 + asciiToHex(puffer[zeile + 1].ToString());
                        checkSumme += checkSummeGelesen;
                    }
                    checkSumme &= 0x000000FF;           // Die letzten 8 Bit behalten.
                    checkSumme = checkSumme ^ 0xFF;     // 2er Komplement bilden = Komplement + 1
                    checkSumme += 1;
                    checkSumme &= 0x00FF;               // Die letzten 8 Bit sind bedeutend.

                    //Checksume gerechnet Checksumme gelesen vergleichen
                    checkSummeGelesen = asciiToHex(puffer[lesePuffer.Length - 2].ToString()) * 16 + asciiToHex(puffer[lesePuffer.Length - 1].ToString());
                    // A mismatch returns at once, keeping the rows already written; every row
                    // after them is still 'K'.
                    if (checkSumme != checkSummeGelesen)
                    {
                        // Checksumme ungleich
                        this.protokoll.WriteLine("Falscher Checksumme in Zeile " + programmierZeile.ToString() + " gefunden.");
                        // The number logged above is programmierZeile, the count of data rows
                        // stored so far, not the file's line number.
                        this.Enabled = true;
                        inputStream.Close();
                        return false;
                    }
                    // Nur Datenzeilen speichern. In den ersten 2 Stellen steht die Bytezahl in HEX.
                    if (puffer[7] == '0' && puffer[8] == '0')
                    {
                        // Data rows start at row 0 and carry 'U','T' as their tag.
                        programmierDateiTouchcontroller[programmierZeile, 0] = (byte)'U';
                        programmierDateiTouchcontroller[programmierZeile, 1] = (byte)'T';
                        // The length byte is the data count plus 6, so the example line
                        // ':0400100001020304E2' gives 4 + 6 = 10.
                        programmierDateiTouchcontroller[programmierZeile, 2] = (byte)((asciiToHex(puffer[1].ToString()) * 16 + asciiToHex(puffer[2].ToString())) + 6);
                        // hexBlock is the next free column: address bytes go to columns 3 and 4,
                        // and data follows from column 5.
                        hexBlock = 3;
                        for (zeile = 3; zeile <= 6; zeile += 2)
                        {
                            programmierDateiTouchcontroller[programmierZeile, hexBlock] = 
                                (byte)(asciiToHex(puffer[zeile].ToString()) * 16 + asciiToHex(puffer[zeile + 1].ToString()));
                                hexBlock++;
                        }
                        // The data bytes are copied the same way as in
                        // TouchcontrollerDateiEinlesen, stopping before the checksum pair.
                        for (zeile = 9; zeile < lesePuffer.Length - 3; zeile += 2)
                        {
                            programmierDateiTouchcontroller[programmierZeile, hexBlock] =
                                (byte)(asciiToHex(puffer[zeile].ToString()) * 16 + asciiToHex(puffer[zeile + 1].ToString()));
                            hexBlock++;
                        }
                        // Here an odd length byte is raised by one with a 0xFF pad, so it always
                        // ends even. With 3 data bytes, 9 becomes 10 with the pad after the data,
                        // while the example's 10 stays.
                        if (programmierDateiTouchcontroller[programmierZeile, 2] % 2 == 1)
                        {
                            programmierDateiTouchcontroller[programmierZeile, 2]++;
                            programmierDateiTouchcontroller[programmierZeile, hexBlock] = 0xFF;
                        }
                        // The index advances after the row is filled, so it ends equal to the
                        // number of data rows.
                        programmierZeile += 1;
                    }
                    this.pgbFortschritt.Value = this.pgbFortschritt.Value + lesePuffer.Length;
                    this.pgbFortschritt.Refresh();
                }
                else
                {
                    // Kein Beginn einer Datenzeile gefunden
                    this.protokoll.WriteLine("Updatedatei nicht OK, falschen Datensatz gefunden.");
                    this.protokoll.Flush();
                    // A line without ':' ends the read at once with false, leaving the rows
                    // written so far in the table.
                    this.Enabled = true;
                    inputStream.Close();
                    return false;
                }
            }
            // Normal end of file: closes the reader, fills the bar and marks the update file as
            // present.
            inputStream.Close();
            this.pgbFortschritt.Value = this.pgbFortschritt.Maximum;
            this.Enabled = true;
            this.lblProgrammierSchritt.Text = "Analysiere Update Datei 2... Ergebnis OK";
            updateDateiTouchcontrollerVorhanden = true;
            return true;
        }

        /// <summary>
        /// Same reader as touchcontrollerDateiOeffnen, but it writes 'U','G' records into
        /// programmierDateiGleiscontroller, from COMMANDER1.TEMP when no dialog is used. Both share
        /// the checksum, layout and padding rules.
        /// </summary>
        private bool gleiscontrollerDateiOeffnen(bool dateiWaehlen)
        {
            uint zeile = 0;
            uint hexBlock = 0;
            int checkSumme = 0;
            int checkSummeGelesen = 0;
            char[] puffer = new char[100];
            bool inOrdnung = true;
            long programmierZeile = 0;
            string lesePuffer;

            string dateiName = "";
            // Cleared first, so it is set only by the successful return at the end.
            this.updateDateiGleiscontrollerVorhanden = false;
            if (dateiWaehlen == true)
            {
                ofdDateiWaehlen.InitialDirectory = "F\\Commander\\";
                ofdDateiWaehlen.FileName = "";
                ofdDateiWaehlen.Filter = "Commander Update Dateien (*.VCU)|*.VCU|Intel Hex Dateien (*.HEX)|*.HEX|Alle Dateien (*.*)|*.*";
                ofdDateiWaehlen.FilterIndex = 3;
                ofdDateiWaehlen.RestoreDirectory = true;

                this.Enabled = false;
                ofdDateiWaehlen.ShowDialog();

                this.txtDateinameGleiscontroller.Text = ofdDateiWaehlen.FileName;
                dateiName = this.txtDateinameGleiscontroller.Text;
                this.protokoll.WriteLine("Gleiscontrollerdatei: " + this.txtDateinameGleiscontroller.Text);
                this.protokoll.Flush();
            }
            else
            {
                // Without the dialog the file is always COMMANDER1.TEMP in the start-up folder.
                this.ofdDateiWaehlen.FileName = System.Windows.Forms.Application.StartupPath + "\\COMMANDER1.TEMP";
                dateiName = System.Windows.Forms.Application.StartupPath + "\\COMMANDER1.TEMP";
                this.protokoll.WriteLine("Analysiere Updatedatei Commander1.VCU...");
                this.protokoll.Flush();
            }
            this.lblProgrammierSchritt.Text = "Analysiere Update Datei 1 / 3...";
            if(ofdDateiWaehlen.FileName=="")
            {
                // keine Datei gewaehlt
                this.Enabled = true;
                this.protokoll.WriteLine("Fehler: keine Datei ausgewählt.");
                this.protokoll.Flush();
                return false;
            }
            if (this.ofdDateiWaehlen.CheckFileExists == false)
            {
                // keine Datei gewaehlt
                this.Enabled = true;
                this.protokoll.WriteLine("Fehler: Datei nicht gefunden.");
                this.protokoll.Flush();
                return false;
            }
            this.pgbFortschritt.Visible = true;
            this.pgbFortschritt.Minimum = 0;
            this.pgbFortschritt.Value = 0;
            this.pgbFortschritt.Maximum = 65535;

            // Every row of programmierDateiGleiscontroller is reset to 'K', so the first unused
            // row marks the end of the data.
            for (zeile = 0; zeile < ANZAHL_PROGRAMMIER_ZEILEN_AVR; zeile++)
            {
                programmierDateiGleiscontroller[zeile, 0] = (byte)'K';    // NOP - No Operation
            }
            this.Refresh();
            StreamReader inputStream;
            try
            {
                // As in touchcontrollerDateiOeffnen, only opening and the size lookup are guarded,
                // and each return closes the reader itself.
                inputStream = new System.IO.StreamReader(dateiName);
                this.pgbFortschritt.Maximum = (int)(new System.IO.FileInfo(dateiName).Length);
            }
            catch (System.IO.IOException e)
            {
                this.protokoll.WriteLine("IO Fehler beim Öffnen der Datei: " + e.Message);
                this.protokoll.Flush();
                this.Enabled = true;
                return false;
            }
            catch (Exception e)
            {
                this.protokoll.WriteLine("Fehler beim Öffnen der Datei: " + e.Message);
                this.protokoll.Flush();
                this.Enabled = true;
                return false;
            }
            while ((lesePuffer = inputStream.ReadLine()) != null && inOrdnung != false)
            {
                Application.DoEvents();
                // Kein Fehler durch leere am Ende erzeugen.
                if (lesePuffer.Length < 3) lesePuffer = ":        ";
                // Datei in Ordnung, erstmal auf jeden Fall in den Buffer einlesen
                if (lesePuffer.StartsWith(":") == true)
                {
                    puffer = lesePuffer.ToCharArray(0, lesePuffer.Length);
                    checkSumme = 0;
                    // Eine Zeile Checksumme rechnen
                    for (zeile = 1; zeile < lesePuffer.Length - 2; zeile += 2)
                    {
                        checkSummeGelesen = asciiToHex(puffer[zeile].ToString()) * 16 + asciiToHex(puffer[zeile + 1].ToString());
                        checkSumme += checkSummeGelesen;
                    }
                    checkSumme &= 0x000000FF;           // Die letzten 8 Bit behalten.
                    checkSumme = checkSumme ^ 0xFF;     // 2er Komplement bilden = Komplement + 1
                    checkSumme += 1;
                    checkSumme &= 0x00FF;               // Die letzten 8 Bit sind bedeutend.

                    //Checksume gerechnet Checksumme gelesen vergleichen
                    checkSummeGelesen = asciiToHex(puffer[lesePuffer.Length - 2].ToString()) * 16 + asciiToHex(puffer[lesePuffer.Length - 1].ToString());
                    // A mismatch returns false at once; the rows already written stay in
                    // programmierDateiGleiscontroller.
                    if (checkSumme != checkSummeGelesen)
                    {
                        // Checksumme ungleich
                        this.protokoll.WriteLine("Falscher Checksumme in Zeile " + programmierZeile.ToString() + " gefunden.");
                        this.Enabled = true;
                        inputStream.Close();
                        return false;
                    }
                    // Nur Datenzeilen speichern. In den ersten 2 Stellen steht die Bytezahl in HEX.
                    if (puffer[7] == '0' && puffer[8] == '0')
                    {
                        // Rows here carry the tag 'U','G'; the rest of the row layout matches the
                        // touch-controller reader.
                        programmierDateiGleiscontroller[programmierZeile, 0] = (byte)'U';
                        programmierDateiGleiscontroller[programmierZeile, 1] = (byte)'G';
                        programmierDateiGleiscontroller[programmierZeile, 2] = (byte)((asciiToHex(puffer[1].ToString()) * 16 + asciiToHex(puffer[2].ToString())) + 6);
                        hexBlock = 3;
                        for (zeile = 3; zeile <= 6; zeile += 2)
                        {
                            programmierDateiGleiscontroller[programmierZeile, hexBlock] = 
                                (byte)(asciiToHex(puffer[zeile].ToString()) * 16 + asciiToHex(puffer[zeile + 1].ToString()));
                                hexBlock++;
                        }
                        for (zeile = 9; zeile < lesePuffer.Length - 3; zeile += 2)
                        {
                            programmierDateiGleiscontroller[programmierZeile, hexBlock] =
                                (byte)(asciiToHex(puffer[zeile].ToString()) * 16 + asciiToHex(puffer[zeile + 1].ToString()));
                            hexBlock++;
                        }
                        // An odd length byte gets one 0xFF pad and is raised to the next even
                        // value.
                        if (programmierDateiGleiscontroller[programmierZeile, 2] % 2 == 1)
                        {
                            programmierDateiGleiscontroller[programmierZeile, 2]++;
                            programmierDateiGleiscontroller[programmierZeile, hexBlock] = 0xFF;
                        }
                        programmierZeile += 1;
                    }
                    this.pgbFortschritt.Value = this.pgbFortschritt.Value + lesePuffer.Length;
                    this.pgbFortschritt.Refresh();
                }
                else
                {
                    // Kein Beginn einer Datenzeile gefunden
                    this.protokoll.WriteLine("Updatedatei nicht OK, falschen Datensatz gefunden.");
                    this.protokoll.Flush();
                    this.Enabled = true;
                    inputStream.Close();
                    return false;
                }
            }
            inputStream.Close();
            this.pgbFortschritt.Value = this.pgbFortschritt.Maximum;
            this.Enabled = true;
            this.lblProgrammierSchritt.Text = "Analysiere Update Datei 1... Ergebnis OK";
            // Set only here, after the whole file was read without error.
            updateDateiGleiscontrollerVorhanden = true;
            return true;
        }

        /// <summary>
        /// Returns the value 0 to 15 of the first character of zeile as an uppercase hex digit; for
        /// example, "B" gives 0x0B. Only zeile[0] is read, and an empty string throws. Any other
        /// character, including a lowercase digit or a padding space, gives 0 rather than an error.
        /// </summary>
        private byte asciiToHex(string zeile)
        {
            switch (zeile[0])
            {
           
                    case '0': return 0x0;
                    case '1': return 0x01;
                    case '2': return 0x02;
                    case '3': return 0x03;
                    case '4': return 0x04;
                    case '5': return 0x05;
                    case '6': return 0x06;
                    case '7': return 0x07;
                    case '8': return 0x08;
                    case '9': return 0x09;
                    case 'A': return 0x0A;
                    case 'B': return 0x0B;
                    case 'C': return 0x0C;
                    case 'D': return 0x0D;
                    case 'E': return 0x0E;
                    case 'F': return 0x0F;
           

            }
            // Reached for every character outside 0-9 and A-F.
            return 0x00;
        }

        /// <summary>
        /// Sends programmierDateiTouchcontroller over comPort as a state machine: 1 opens the port
        /// and counts attempts, 100 sends the 'U','U' enable, 200 fetches row i, 201 sends it, 300
        /// sends the 'U','V' end message, and 1000 ends the loop. Rows go out from row 0 up to the
        /// first 'K' row. It returns 0 on success, 201 for an IOException or 200 for any other
        /// exception while opening the port, and 202 when the attempts run out.
        /// </summary>
        private uint touchControllerProgrammieren() 
        {
            uint status = 1;
            uint i = 0;
            // Counts entries into state 1 for the whole call. Starting at 3, the first two entries
            // leave 2 and 1 and go on, and the third leaves 0 and returns 202, so at most two full
            // passes run.
            int anzahl = 3;
            // Limits sends of one row or of the end message. It drops 3, 2, 1, 0, so a third
            // failed send in a row forces a restart at state 1.
            int anzahlWiederholungen = 3;
            uint ret = 0;
        
            // Outgoing message buffer reused for every row; the enable and end messages overwrite
            // only its first three bytes.
            byte[] zeile = new byte[260];

            uint j = 0;

            // Each pass handles one state and pumps the message queue, so the form stays
            // responsive while sending.
            while (status != 1000)
            {
                Application.DoEvents();
                switch (status)
                {
                case 1:
                    anzahl--;
                    // Versuche 3 bis Abbruch möglich
                    i = 0;
                    // Every entry into state 1, restarts included, begins again at row 0 with a
                    // new enable message.
                    this.lblProgrammierSchritt.Text = "Lösche Controller 2 / 3...";
                    this.lblProgrammierSchritt.Refresh();
                    // The bar runs from 0 to 10000 and is scaled by the row index in state 201.
                    this.pgbFortschritt.Value = 0;
                    this.pgbFortschritt.Maximum = 10000;
                    try
                    {
                        // The port is opened only if it is closed, so restarts reuse a port that
                        // is already open.
                        if (this.comPort.IsOpen == false)
                        {
                            this.comPort.Open();
                        }
                    }
                    catch (System.IO.IOException e)
                    {
                        this.protokoll.WriteLine("IO Fehler beim öffnen des Comport: " + e.Message);
                        this.protokoll.Flush();

                        status = 1000; // Programmiervorgaeng abbrechen
                        return 201;
                    }
                    catch (Exception e)
                    {
                        this.protokoll.WriteLine("Fehler beim öffnen des Comport: " + e.Message);
                        this.protokoll.Flush();

                        status = 1000; // Programmiervorgaeng abbrechen
                        return 200;
                    }
                    // Proceeds only while attempts remain, as counted at the top of this state.
                    if (anzahl > 0)
                    {
                        status = 100;  // Weiter bei ProgrammEnable senden
                    }
                    else
                    {
                        status = 1000; // Programmiervorgaeng abbrechen
                        return 202;
                    }
                    break;

                case 100:
                    zeile[0] = (byte)'U';
                    zeile[1] = (byte)'U';
                    zeile[2] = 4;
                    ret = this.sendeNachrichtAnCommander(zeile, 4, 5, 10);
                    // Only 0 counts as a granted enable; any other result is logged and sends the
                    // machine back to state 1.
                    switch (ret)
                    {
                        case 0:
                            status = 200;
                            this.lblProgrammierSchritt.Text = "Progammiere Controller 2 / 3...";
                            this.lblProgrammierSchritt.Refresh();
                            break;
                        default:
                            this.protokoll.WriteLine("Fehler beim setzen des Program Enable: " + ret);
                            this.protokoll.Flush();
                            // anzahl was already lowered in state 1, so the return to state 1
                            // decides whether another pass may run.
                            if (anzahl > 0)
                            {
                                status = 1;
                                break;
                            }
                            else
                            {
                                status = 1000;
                                return 202;

                            }
                    }

                    break;

                case 200:
                    // A 'K' in column 0 marks the first unused row, so this is the end of the
                    // data. With an all-'K' table, only the enable and end messages are sent.
                    if (programmierDateiTouchcontroller[i, 0] == 'K')
                    {
                        status = 300;
                        break;
                    }
                    status = 201;
                    // Copies AVR_LAENGE_ZEILE bytes of row i into the buffer; the send in state
                    // 201 uses the row's own length byte from column 2.
                    for (j = 0; j < AVR_LAENGE_ZEILE; j++)
                    {
                        zeile[j] = programmierDateiTouchcontroller[i, j];

                    }

                    break;

                case 201:
                    ret = this.sendeNachrichtAnCommander(zeile, zeile[2], 5, 3);
                    // The counter drops on every send, whether it succeeds or fails; success
                    // restores it below.
                    anzahlWiederholungen--;
                    switch (ret)
                    {
                        case 0:
                            // Success moves on to the next row and restores the three sends for
                            // it.
                            i++;
                            anzahlWiederholungen = 3;
                            if ((i % 10) == 0)
                            {
                                // Progress is the share of all ANZAHL_PROGRAMMIER_ZEILEN_AVR table
                                // rows, refreshed every 10th row. With a short file the bar stays
                                // low until it is set to Maximum at the end.
                                this.pgbFortschritt.Value = (int)((i * 10000) / ANZAHL_PROGRAMMIER_ZEILEN_AVR);
                                this.pgbFortschritt.Refresh();
                            }
                            status = 200;
                            break;
                        case 1:     // CRC Fehler.
                        case 5:     // CRC Fehler.
                            // Going back to state 200 with i unchanged copies the same row again
                            // and resends it.
                            if (anzahlWiederholungen > 0)
                            {
                                status = 200;
                                break;
                            }
                            else
                            {
                                // After the third failed send of a row, the whole run restarts
                                // from state 1 and row 0.
                                status = 1;
                                anzahlWiederholungen = 3;
                            }
                            break;
                        default:
                            // Any other result restarts the run at once, without using the
                            // remaining sends for the row.
                            this.protokoll.WriteLine("Fehler beim Übertragen der Daten: " + ret);
                            this.protokoll.Flush();
                            status = 1;
                            anzahlWiederholungen = 3;
                            break;
                    }
                    break;

                case 300:
                    // The end message uses the same three-byte form as the enable message, with
                    // 'V' as the second letter.
                    zeile[0] = (byte)'U';
                    zeile[1] = (byte)'V';
                    zeile[2] = 4;
                    ret = this.sendeNachrichtAnCommander(zeile, 4, 5, 10);
                    // Wie bei einer Zeile: drei Sendungen, dann Neustart über Zustand 1.
                    anzahlWiederholungen--;
                    switch (ret)
                    {
                        case 0:
                            // Only a successful end message leaves the loop.
                            status = 1000;
                            break;
                        case 1:
                            if (anzahlWiederholungen > 0)
                            {
                                // Row i still starts with 'K', so state 200 passes straight back
                                // to 300 and the end message is sent again, three times in all.
                                status = 200;
                                break;
                            }
                            else
                            {
                                status = 1;
                                anzahlWiederholungen = 3;
                            }
                            break;
                        // Code 5 is handled exactly like code 1.
                        case 5:
                            if (anzahlWiederholungen > 0)
                            {
                                status = 200;
                                break;
                            }
                            else
                            {
                                status = 1;
                                anzahlWiederholungen = 3;
                            }
                            break;
                        default:
                            // Any other result logs the code and restarts the run from state 1.
                            this.protokoll.WriteLine("Fehler beim Programmieren Ende: " + ret);
                            this.protokoll.Flush();
                            status = 1;
                            break;
                    }
                    break;

                }
            }
            // Reached only after state 300 succeeds; every failure path has already returned.
            this.lblProgrammierSchritt.Text = "Programmiere Controller 2 / 3... Fertig";
            this.lblProgrammierSchritt.Refresh();
            this.pgbFortschritt.Value = this.pgbFortschritt.Maximum;
            
            return 0;
        }

        /// <summary>
        /// Same state machine and table as touchControllerProgrammieren, but each message goes
        /// through sendeNachrichtAnCommanderDLL and state 1 opens no port. It can therefore return
        /// only 0 on success or 202 when the attempts run out.
        /// </summary>
        private uint touchControllerProgrammierenDll()
        {
            
            uint status = 1;
            uint i = 0;
            int anzahl = 3;
            int anzahlWiederholungen = 3;
            uint ret = 0;
        
            byte[] zeile = new byte[260];

            uint j = 0;

            while (status != 1000)
            {
                Application.DoEvents();
                switch (status)
                {
                case 1:
                    // As in the serial variant, the third entry into this state ends the call with
                    // 202.
                    anzahl--;
                    // Versuche 3 bis Abbruch möglich
                    i = 0;
                    this.lblProgrammierSchritt.Text = "Lösche Controller 2 / 3...";
                    this.lblProgrammierSchritt.Refresh();
                    // Each restart resets the bar to 0 on a 0 to 10000 scale.
                    this.pgbFortschritt.Value = 0;
                    this.pgbFortschritt.Maximum = 10000;
                    if (anzahl > 0)
                    {
                        status = 100;  // Weiter bei ProgrammEnable senden
                    }
                    else
                    {
                        status = 1000; // Programmiervorgaeng abbrechen
                        return 202;
                    }
                    break;

                case 100:
                    zeile[0] = (byte)'U';
                    zeile[1] = (byte)'U';
                    zeile[2] = 4;

                    // Same enable message and arguments as the serial variant, sent through the
                    // DLL path.
                    ret = this.sendeNachrichtAnCommanderDLL(zeile, 4, 5, 10);
                    switch (ret)
                    {
                        case 0:
                            status = 200;
                            this.lblProgrammierSchritt.Text = "Progammiere Controller 2 / 3...";
                            this.lblProgrammierSchritt.Refresh();
                            break;
                        default:
                            // A refused enable is logged with its code before the run returns to
                            // state 1.
                            this.protokoll.WriteLine("Fehler beim setzen des Program Enable: " + ret);
                            this.protokoll.Flush();
                            if (anzahl > 0)
                            {
                                status = 1;
                                break;
                            }
                            else
                            {
                                status = 1000;
                                return 202;

                            }
                    }

                    break;

                case 200:
                    // The first 'K' row ends the data and leads to the end message.
                    if (programmierDateiTouchcontroller[i, 0] == 'K')
                    {
                        status = 300;
                        break;
                    }
                    status = 201;
                    for (j = 0; j < AVR_LAENGE_ZEILE; j++)
                    {
                        zeile[j] = programmierDateiTouchcontroller[i, j];

                    }
                    break;

                case 201:

                    // The row's length byte from column 2 sets how much of the buffer is sent.
                    ret = this.sendeNachrichtAnCommanderDLL(zeile, zeile[2], 5, 3);
                    anzahlWiederholungen--;
                    switch (ret)
                    {
                        case 0:
                            i++;
                            anzahlWiederholungen = 3;
                            if ((i % 10) == 0)
                            {
                                // Progress is scaled to the full table size, as in the serial
                                // variant.
                                this.pgbFortschritt.Value = (int)((i * 10000) / ANZAHL_PROGRAMMIER_ZEILEN_AVR);
                                this.pgbFortschritt.Refresh();
                            }
                            status = 200;
                            break;
                        case 1:     // CRC Fehler.
                        case 5:     // CRC Fehler.
                            if (anzahlWiederholungen > 0)
                            {
                                status = 200;
                                break;
                            }
                            else
                            {
                                // Three failed sends of one row restart the whole run from row 0.
                                status = 1;
                                anzahlWiederholungen = 3;
                            }
                            break;
                        default:
                            this.protokoll.WriteLine("Fehler beim Übertragen der Daten: " + ret);
                            this.protokoll.Flush();
                            status = 1;
                            anzahlWiederholungen = 3;
                            break;
                    }
                    break;

                case 300:
                    zeile[0] = (byte)'U';
                    zeile[1] = (byte)'V';
                    zeile[2] = 4;       // Paketlänge
                    // A failed end message returns to state 200, which passes straight back here
                    // because row i still starts with 'K'.
                    ret = this.sendeNachrichtAnCommanderDLL(zeile, 4, 5, 10);
                    // Wie bei einer Zeile: drei Sendungen, dann Neustart über Zustand 1.
                    anzahlWiederholungen--;
                    switch (ret)
                    {
                        case 0:
                            // Only this result ends the loop and leads to the finished label and
                            // return 0.
                            status = 1000;
                            break;
                        case 1:
                            if (anzahlWiederholungen > 0)
                            {
                                status = 200;
                                break;
                            }
                            else
                            {
                                status = 1;
                                anzahlWiederholungen = 3;
                            }
                            break;
                        case 5:
                            if (anzahlWiederholungen > 0)
                            {
                                status = 200;
                                break;
                            }
                            else
                            {
                                status = 1;
                                anzahlWiederholungen = 3;
                            }
                            break;
                        default:
                            this.protokoll.WriteLine("Fehler beim Programmieren Ende: " + ret);
                            this.protokoll.Flush();
                            status = 1;
                            break;
                    }
                    break;
                }
            }
            // Reached only after a successful end message.
            this.lblProgrammierSchritt.Text = "Programmiere Controller 2 / 3... Fertig";
            this.lblProgrammierSchritt.Refresh();
            this.pgbFortschritt.Value = this.pgbFortschritt.Maximum;
            
            return 0;
            
        }


    }
}
