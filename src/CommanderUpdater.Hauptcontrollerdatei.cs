using System;
using System.IO;
using System.IO.Ports;
using System.Timers;
using System.Windows.Forms;

using FTD2XX_NET;

namespace Commander_Updater
{
    public partial class CommanderUpdater : System.Windows.Forms.Form
    {
        /// <summary>
        /// Loads the main-controller S-record file into programmierDateiHauptcontroller, then packs
        /// runs of consecutive 16-byte data records into longer command rows. It returns false on
        /// an empty file name, a missing file, a read error, or a checksum or address error,
        /// which stops the read loop. updateDateiHauptcontrollerVorhanden becomes true only on the
        /// final success path.
        /// </summary>
        private bool hauptcontrollerDateiOeffnen(bool dateiWaehlen)
        {
            int i = 0, e = 0, pruefsumme = 0, hex_wert = 0, programmier_zeile = 0;
            long adresse = 0, me_chip_akt_sector = 0;
            char[] s_record = new char[FUJITSU_LAENGE_ZEILE];
            bool alles_ok = true;
            long programmier_byte_ptr = 0;
            string zeile;
            uint sektor_alt = 0, sektor_neu = 0;

            // Adresse und Datenlänge der Zeilen e bis e + 5 beim Zusammenfassen
            long adresse0 = 0, datenLaenge0 = 0;
            long adresse1 = 0, datenLaenge1 = 0;
            long adresse2 = 0, datenLaenge2 = 0;
            long adresse3 = 0, datenLaenge3 = 0;
            long adresse4 = 0, datenLaenge4 = 0;
            long adresse5 = 0, datenLaenge5 = 0;

            byte[,] fujitsu_generierte_7_bloecke_datei = new byte[ANZAHL_PROGRAMMIER_ZEILEN_FUJITSU, FUJITSU_LAENGE_ZEILE];  // Erst mal die neue Datei generieren ..

            long laenge_datei, geleistete_arbeit, zaehler = 0;

            updateDateiHauptcontrollerVorhanden = false;

            if (dateiWaehlen == true)
            {
                // Standardordner
                ofdDateiWaehlen.InitialDirectory = "\\Desktop\\Eigene Dateien\\";
                ofdDateiWaehlen.FileName = "";

                // Set filter options and filter index.
                ofdDateiWaehlen.Filter = "Commander Update Dateien (*.VCU)|*.VCU|Softune S-Records (*.MHX)|*.MHX|Alle Dateien (*.*)|*.*";
                ofdDateiWaehlen.FilterIndex = 3;
                ofdDateiWaehlen.RestoreDirectory = true;
                this.Enabled = false;
                ofdDateiWaehlen.ShowDialog();
                txtDateinameHauptcontroller.Text = ofdDateiWaehlen.FileName;
            }

            else
            {
                protokoll.WriteLine("Analysiere Commander3.VCU");
                ofdDateiWaehlen.FileName = txtDateinameHauptcontroller.Text;
            }

            lblProgrammierSchritt.Text = "Analysiere Update Datei 3 / 3...";

            if (ofdDateiWaehlen.FileName == "")
            {
                this.Enabled = true;
                protokoll.WriteLine("Datei nicht vorhanden");
                protokoll.Flush();
                lblProgrammierSchritt.Text = "Update Datei 3/3 Name ist nicht Ok.";
                return false;
            }

            if (ofdDateiWaehlen.CheckFileExists == false)
            {
                protokoll.WriteLine("Datei ist nicht vorhanden");
                protokoll.Flush();
                lblProgrammierSchritt.Text = "Update Datei 3/3 nicht gefunden.";
                this.Enabled = false;
                return false;
            }

            pgbFortschritt.Visible = true;
            pgbFortschritt.Minimum = 0;
            pgbFortschritt.Value = 0;
            pgbFortschritt.Maximum = 10000;

            // Platz für das geänderte Update im Programmierbuffer freimachen ..
            for (e = 0; e < ANZAHL_PROGRAMMIER_ZEILEN_FUJITSU; e++)
            {
                programmierDateiHauptcontroller[e, 0] = 0x4b;   // Die Datei ist ein Array von 16-Byte-Blöcken ..
                fujitsu_generierte_7_bloecke_datei[e, 0] = 0x4b;   // Die Datei ist ein Array von 16-Byte-Blöcken ..
                programmierDateiHauptcontroller[e, 1] = 0x00;   // .. der programmierte Bereich beginnt mit NULL
                fujitsu_generierte_7_bloecke_datei[e, 1] = 0x00;   // .. der programmierte Bereich beginnt mit NULL
                programmierDateiHauptcontroller[e, 2] = 0x00;   // .. der programmierte Bereich beginnt mit NULL
                fujitsu_generierte_7_bloecke_datei[e, 2] = 0x00;   // .. der programmierte Bereich beginnt mit NULL
            }

            this.Refresh();
            // Jetzt gehts ernsthaft los .. 
            try
            {
                using (StreamReader objReader = new StreamReader(ofdDateiWaehlen.FileName))
                {

                // Die Zeile einlesen, so lang die Datei läuft und es keinen Stop durch einen Fehler gibt ..
                laenge_datei = new FileInfo(ofdDateiWaehlen.FileName).Length;
                geleistete_arbeit = 0;
                // The loop stops at end of file or at the first line that clears alles_ok. Lines
                // already converted stay in the buffer, and reading does not resume after a failed
                // line.
                while (((zeile = objReader.ReadLine()) != null) && (alles_ok != false))
                {
                    System.Windows.Forms.Application.DoEvents();
                    zaehler++;
                    geleistete_arbeit += zeile.Length;
                    if (((zaehler) % 1000) == 1)
                    {

                        // geleistete_arbeit counts characters without line breaks, so the bar
                        // stays slightly below full until the end. Example: 9,800 characters read
                        // out of a 10,000-byte file gives a value of 9800. Updating only every
                        // 1000th line keeps the redraw cost low.
                        pgbFortschritt.Value = (int)((double)geleistete_arbeit / (double)laenge_datei * 10000);
                        pgbFortschritt.Refresh();
                        System.Windows.Forms.Application.DoEvents();
                    }

                    // Lines shorter than three characters are replaced by a fixed S0 header line.
                    // That line passes the prefix test and the checksum and carries no address, so
                    // it changes nothing in the buffer.
                    if (zeile.Length < 3)                        // Wird die Datei unter Windows bearbeitet wird oft zuallerletzt \t hinzugefügt
                        zeile = "S00C0000434F4D4D414E4445525D";     // Diese Zeile wird nicht wirklich benötigt, dwird aber von commander nicvh abgelehnt ;-)

                    // S1, S5 and S9 lines and any other text fail this test and are skipped
                    // without an error. S0, S7 and S8 lines are still checksummed, but they reach
                    // neither the S2 branch nor the S3 branch, so no row is written for them.
                    if ((zeile.StartsWith("S0") == true) || (zeile.StartsWith("S2") == true) || (zeile.StartsWith("S3") == true) || (zeile.StartsWith("S7") == true) || (zeile.StartsWith("S8") == true))
                    {
                        s_record = zeile.ToCharArray(0, zeile.Length);  // Die gelesene Zeile in ein charackter Array ziehen
                        pruefsumme = 0;                      // Pruefsumme als 32 Bit Integer um ein Gefühl für die Zahlengröße zu bekommen
                        // Den Wert von Position 2 bis "Laenge Zeile minus 1" addieren, da das alte SRECORD Problem da war, dass der Wert 2 Bytes später als Value aufgetreten ist .. (weil 16 Bit)
                        for (i = 2; i < zeile.Length - 3; i += 2)           // 3 = Prüfsumme, wird hier nicht berücksichtigt, da der Wert rückwärts übernommen wird.
                        {
                            hex_wert = asciiToHex(s_record[i].ToString()) * 16;                   // Den (Hi) Hexberreich nach Dezimal umwandeln
                            hex_wert = hex_wert + (asciiToHex(s_record[i + 1].ToString()));          // Und den (Low) Hexberreich nach Dezimal umwandeln und zum Hberreich saddieren
                            pruefsumme += hex_wert;
                        }
                        // och die Überlaufbits wegschneiden. Das angehängte ... 11_1111_1111 schneidet alle Bits bis zur 9. von rechts ab ..
                        pruefsumme = pruefsumme & 255;
                        hex_wert = asciiToHex(s_record[zeile.Length - 2].ToString()) * 16;// Prüfsumme der gelesenen Zeile (akt. Position minus 2 (eg. die letzen beiden Zeichen in der Zeile) aietern
                        hex_wert += (asciiToHex(s_record[zeile.Length - 1].ToString()));  // Und den (Low) Hexberreich nach Dezimal umwandeln und zum Hberreich saddieren (akt. Position - 1)
                        // An S-record checksum is the ones' complement of the low byte of the sum,
                        // so XOR with 0xff turns the stored value back into the sum. Example: a
                        // sum of 0x3C2 masks to 0xC2, which requires a stored checksum of 0x3D.
                        if (pruefsumme != (hex_wert ^ 0xff))
                            alles_ok = false;      // Prüfung ob es in der Zeile einen Fehler vermutlich durch Übertagungsfehler gab, true = keinen Fehler gefunden ..

                        // Jetzt wird die Adresse für das Zielerichtige speichern im Flashspeicher bestimmt!!!
                        adresse = 0;
                        // Die Daten für den internen Flash werden
                        if (zeile.StartsWith("S2") == true)
                        {
                            // Adresse wird berechnet und dann kommt alles was bisher gemacht wurde von "if (zeile.StartsWith("S1") == true) && ..." bis jetzt
                            adresse = asciiToHex(s_record[4].ToString()) * 16;
                            adresse = adresse + asciiToHex(s_record[5].ToString());
                            adresse = adresse * 256 + asciiToHex(s_record[6].ToString()) * 16;
                            adresse = adresse + asciiToHex(s_record[7].ToString());
                            adresse = adresse * 256 + asciiToHex(s_record[8].ToString()) * 16;
                            adresse = adresse + asciiToHex(s_record[9].ToString());

                            // Jetzt mal testen ob dieser Bereich ins Update darf ..
                            if (chbInternesFlashKeinUpdate.Checked == false)
                            {
                                adresse = 0;
                                zeile = "";
                            }

                            else
                            {
                                // The first row written for internal flash gets two setup rows in
                                // front: a 0x46 row and a 0x4c row. Their address bytes are taken
                                // from i, which at this point still holds the end index of the
                                // checksum loop, and from INTERNES_FLASH[4].
                                if (programmier_zeile == 0)
                                {
                                    programmierDateiHauptcontroller[programmier_zeile, 0] = 0x55;   // 0x55 is at the beginning of all command sequences
                                                                                                    // I/F CE  -  Configure Erease ..
                                    programmierDateiHauptcontroller[programmier_zeile, 1] = 0x46;
                                    programmierDateiHauptcontroller[programmier_zeile, 2] = 0x07;   // Enthält auch nur 7 Byte im Commando
                                    programmierDateiHauptcontroller[programmier_zeile, 3] = (byte)((0x00080000 + (i * 32) & 0x00ff0000) / 65536);
                                    programmierDateiHauptcontroller[programmier_zeile, 4] = (byte)((0x00080000 + (i * 32) & 0x0000ff00) / 256);
                                    programmierDateiHauptcontroller[programmier_zeile, 5] = (byte)(0x00080000 + (i * 32) & 0x000000ff);
                                    programmier_zeile++;

                                    // I/F CL  -  Configure Locktype ..
                                    for (e = 0; e < 1; e++)
                                    {
                                        programmierDateiHauptcontroller[programmier_zeile, 0] = 0x55;
                                        programmierDateiHauptcontroller[programmier_zeile, 1] = 0x4c;
                                        programmierDateiHauptcontroller[programmier_zeile, 2] = 0x07;
                                        programmierDateiHauptcontroller[programmier_zeile, 3] = (byte)((INTERNES_FLASH[4 - e] & 0x00ff0000) / 65536);
                                        programmierDateiHauptcontroller[programmier_zeile, 4] = (byte)((INTERNES_FLASH[4 - e] & 0x0000ff00) / 256);
                                        programmierDateiHauptcontroller[programmier_zeile, 5] = (byte)(INTERNES_FLASH[4 - e] & 0x000000ff);
                                        programmier_zeile++;
                                    }
                                }

                                // Now the programming can start ..
                                // Bytes ..
                                programmier_zeile++;
                                programmierDateiHauptcontroller[programmier_zeile - 1, 0] = 0x55;   // 0x55 is at the beginning of all command sequences
                                programmierDateiHauptcontroller[programmier_zeile - 1, 1] = 0x44;
                                programmier_byte_ptr = 2;
                                // Den Wert von Position 2 bis "Laenge Zeile minus 1" addieren, da das alte SRECORD Problem da war, dass der Wert 2 Bytes später als Value aufgetreten ist .. (weil 16 Bit)
                                for (i = 2; i < (zeile.Length - 3); i += 2)         // se_line.Length-3, da es sich ja um eine gültige Zeile handelt und am zeilenende ein CrLf ist ..
                                {
                                    programmierDateiHauptcontroller[programmier_zeile - 1, programmier_byte_ptr] = (byte)(asciiToHex(s_record[i].ToString()) * 16 + (asciiToHex(s_record[i + 1].ToString())));

                                    programmier_byte_ptr++;
                                }
                                // programmier_byte_ptr has already moved one past the last byte,
                                // so the stored length is ptr + 1. For a 0x44 row an even length
                                // is made odd by appending 0xff. For 0x45 rows the padding works
                                // the other way.
                                programmierDateiHauptcontroller[programmier_zeile - 1, 2] = (byte)(programmier_byte_ptr + 1);     // 3 Eigentlicher Anfangsoverhead - 1 Prüfbyte d.h. letzten Wert zeigen ..
                                if (programmierDateiHauptcontroller[programmier_zeile - 1, 2] % 2 == 0)
                                {
                                    programmierDateiHauptcontroller[programmier_zeile - 1, 2]++;
                                    programmierDateiHauptcontroller[programmier_zeile - 1, programmier_byte_ptr] = 0xff;
                                }
                            }
                        } // if (zeile.StartsWith("S2") == true)

                        // An S3 line has a 32-bit address in characters 4 to 11, so it gets one
                        // more byte of address than S2.
                        if (zeile.StartsWith("S3") == true)
                        {
                            adresse = asciiToHex(s_record[4].ToString()) * 16;
                            adresse = adresse + asciiToHex(s_record[5].ToString());
                            adresse = adresse * 256 + asciiToHex(s_record[6].ToString()) * 16;
                            adresse = adresse + asciiToHex(s_record[7].ToString());
                            adresse = adresse * 256 + asciiToHex(s_record[8].ToString()) * 16;
                            adresse = adresse + asciiToHex(s_record[9].ToString());
                            adresse = adresse * 256 + asciiToHex(s_record[10].ToString()) * 16;
                            adresse = adresse + asciiToHex(s_record[11].ToString());

                            // Jetzt mal testen ob dieser Bereich ins Update darf ..
                            if (chbExternesFlashKeinUpdate.Checked == false)
                            {
                                adresse = 0;
                                zeile = "";
                            }

                            else if ((chbEditorenKeinUpdate.Checked == false) && (adresse >= 0x01000000) && (adresse <= ENDADRESSE_EDITOREN))
                            {
                                adresse = 0;
                                zeile = "";
                            }

                            else if (((chbLokbilderKeinUpdate.Checked == false) && (adresse >= STARTADRESSE_LOKBILDER) && (adresse <= ENDADRESSE_LOKBILDER))
                                || ((chbGBSSymboleKeinUpdate.Checked == false) && (adresse >= STARTADRESSE_GBS_SYMBOLE) && (adresse <= ENDADRESSE_GBS_SYMBOLE))
                                || ((chbTexteKeinUpdate.Checked == false) && (adresse >= STARTADRESSE_TEXTE) && (adresse <= ENDADRESSE_TEXTE)))
                            {
                                adresse = 0;
                                zeile = "";
                            }

                            else
                            {
                                // Sektor auf dem die Adresse liegt bestimmen, da nur 2 Bytes je Kommando geschrieben werden .. 2-Byte write cycle -> 4 Byte Bus command to Program one Word

                                i = 0;
                                // Finds the sector that contains the address. The test reads
                                // EXTERNES_FLASH_SEKTOR_START_ADRESSE[i + 1], so that table needs
                                // one entry past ANZAHL_SEKTOREN_EXTERNES_FLASH. Setting i to the
                                // count ends the search at the first hit.
                                while (i < ANZAHL_SEKTOREN_EXTERNES_FLASH)
                                {
                                    if ((adresse >= (EXTERNES_FLASH_SEKTOR_START_ADRESSE[i])) && (adresse < (EXTERNES_FLASH_SEKTOR_START_ADRESSE[i + 1])))
                                    {
                                        sektor_neu = (uint)i;
                                        // This takes the start of the previous sector
                                        // (sektor_alt), not the new one, plus 0x10. The 0x4d row
                                        // written below therefore names the sector that has just
                                        // been finished.
                                        me_chip_akt_sector = (EXTERNES_FLASH_SEKTOR_START_ADRESSE[sektor_alt]) + 0x0010;
                                        i = ANZAHL_SEKTOREN_EXTERNES_FLASH;
                                    }
                                    i++;
                                }

                                // On the first data row there is no earlier sector yet, so no 0x4d
                                // row is inserted in front of it.
                                if (programmier_zeile == 0)
                                    sektor_alt = sektor_neu;

                                // A sector change inserts one 0x4d row with a 4-byte big-endian
                                // address before the next data row. Example: 0x01020010 gives the
                                // bytes 01 02 00 10.
                                if ((sektor_neu != sektor_alt) && (programmier_zeile != 0))
                                {
                                    programmierDateiHauptcontroller[programmier_zeile, 0] = 0x55;   // 0x55 is at the beginning of all command sequences
                                                                                                    // internal scrambling rom command "config bootsector start"         
                                    programmierDateiHauptcontroller[programmier_zeile, 1] = 0x4d;
                                    programmierDateiHauptcontroller[programmier_zeile, 2] = 0x08;   // Enthält auch nur 8 Byte im Commando
                                                                                                    // .. Adresse des Sektors in den geprüft werden soll ..
                                    programmierDateiHauptcontroller[programmier_zeile, 3] = (byte)((me_chip_akt_sector & 0xff000000) / 16777216);
                                    programmierDateiHauptcontroller[programmier_zeile, 4] = (byte)((me_chip_akt_sector & 0x00ff0000) / 65536);
                                    programmierDateiHauptcontroller[programmier_zeile, 5] = (byte)((me_chip_akt_sector & 0x0000ff00) / 256);
                                    programmierDateiHauptcontroller[programmier_zeile, 6] = (byte)(me_chip_akt_sector & 0x000000ff);
                                    programmier_zeile++;
                                    sektor_alt = sektor_neu;
                                }

                                // Flash Programmierung (freier Bereich) requested!

                                // Now the programming can start ..
                                // Bytes ..
                                programmier_zeile++;
                                programmierDateiHauptcontroller[programmier_zeile - 1, 0] = 0x55;   // 0x55 is at the beginning of all command sequences
                                programmierDateiHauptcontroller[programmier_zeile - 1, 1] = 0x45;
                                programmier_byte_ptr = 2;
                                // Den Wert von Position 2 bis "Laenge Zeile minus 1" addieren, da das alte SRECORD Problem da war, dass der Wert 2 Bytes später als Value aufgetreten ist .. (weil 16 Bit)
                                for (i = 2; i < (zeile.Length - 3); i += 2)         // se_line.Length-3, da es sich ja um eine gültige Zeile handelt und am zeilenende ein CrLf ist ..
                                {
                                    programmierDateiHauptcontroller[programmier_zeile - 1, programmier_byte_ptr] = (byte)(asciiToHex(s_record[i].ToString()) * 16 + (asciiToHex(s_record[i + 1].ToString())));

                                    programmier_byte_ptr++;
                                }
                                programmierDateiHauptcontroller[programmier_zeile - 1, 2] = (byte)(programmier_byte_ptr + 1);     // 3 Eigentlicher Anfangsoverhead - 1 Prüfbyte d.h. letzten Wert zeigen ..
                                // 0x45 rows are padded to an even length, the opposite of the odd
                                // padding used for 0x44 rows.
                                if (programmierDateiHauptcontroller[programmier_zeile - 1, 2] % 2 == 1)
                                {
                                    programmierDateiHauptcontroller[programmier_zeile - 1, 2]++;
                                    programmierDateiHauptcontroller[programmier_zeile - 1, programmier_byte_ptr] = 0xff;
                                }
                            }
                        } // if (zeile.StartsWith("S3") == true)

                        // Only lines that were kept reach this check. An address inside
                        // 0x80000..0xFFFFF or 0x1000000..EXTERNES_FLASH_END_ADRESSE passes;
                        // anything else fails the file and ends the read loop.
                        if (adresse != 0)
                        {
                            //  Nochmal abfragen und prüfen ob noch OK ..
                            //  *******************************************************************************************************************************************
                            //  eigentlich komisch, wenn der ganze externe Flash geprüft wird, die Sektorstartadressen im internen Flash beginnen. Naja kann aber nicht schaden :)
                            if ((adresse < 0x00080000) || (adresse > 0x000fffff))            //   524288 ..  1048575 innerhalb der 1M große EME in der SH
                                                                                             //   *******************************************************************************************************************************************
                                {
                                if ((adresse < 0x01000000) || (adresse > EXTERNES_FLASH_END_ADRESSE))  // 16777216 .. 20971519 im externen Flash
                                {
                                    alles_ok = false;
                                    protokoll.WriteLine("Datei nicht OK, falschen Datensatz gefunden.");
                                    protokoll.Flush();
                                    lblProgrammierSchritt.Text = "Update Datei 3/3 ist nicht Ok.";
                                }
                            }
                        }
                    }
                }
                }
            }
            catch (Exception e1)
            {
                lblSchritt.Text = "Die Datei konnte nicht gelesen werden:" + e1.Message + ".";
                protokoll.WriteLine("Die Datei konnte nicht gelesen werden: " + e1.Message + ".");
                protokoll.Flush();
                lblProgrammierSchritt.Text = "Update Datei 3/3 konnte nicht gelesen werden.";
                this.Enabled = true;
                this.Refresh();
                return false;
            }

            if (alles_ok == false)
            {
                lblProgrammierSchritt.Text = "Update Datei 3/3 ist nicht Ok.";
                this.Enabled = true;
                return false;
            }

            // After reading, one more 0x4d row is added for the sector of the last 0x45 row. Its
            // address is rebuilt from bytes 3 to 6 of that row. Without a 0x45 row none is added.
            e = programmier_zeile - 1;
            while ((e >= 0) && (programmierDateiHauptcontroller[e, 1] != 0x45))
                e--;
            if ((chbExternesFlashKeinUpdate.Checked == true) && (e >= 0))
            {
                // erste Adresse herausfinden, im externer Speicher alle Daten ersetzt, nur beginnend bei der ersten, weil kein PAGE-Show Command für Adressen direkt vorher gibt, die Adresse um 0x10 inkrementiert wird ..
                adresse = programmierDateiHauptcontroller[e, 3];
                adresse = adresse * 256 + programmierDateiHauptcontroller[e, 4];
                adresse = adresse * 256 + programmierDateiHauptcontroller[e, 5];
                adresse = adresse * 256 + programmierDateiHauptcontroller[e, 6];

                i = 0;
                while (i < ANZAHL_SEKTOREN_EXTERNES_FLASH)
                {
                    if ((adresse >= (EXTERNES_FLASH_SEKTOR_START_ADRESSE[i])) && (adresse < (EXTERNES_FLASH_SEKTOR_START_ADRESSE[i + 1])))
                    {
                        sektor_neu = (uint)i;
                        me_chip_akt_sector = (EXTERNES_FLASH_SEKTOR_START_ADRESSE[i]) + 0x0010;
                        i = ANZAHL_SEKTOREN_EXTERNES_FLASH;
                    }
                    i++;
                }

                programmierDateiHauptcontroller[programmier_zeile, 0] = 0x55;   // 0x55 is at the beginning of all command sequences
                                                                                // internal scrambling rom command "config bootsector start"         
                programmierDateiHauptcontroller[programmier_zeile, 1] = 0x4d;
                programmierDateiHauptcontroller[programmier_zeile, 2] = 0x08;   // Enthält auch nur 8 Byte im Commando
                                                                                // .. Adresse des Sektors in den geprüft werden soll ..
                programmierDateiHauptcontroller[programmier_zeile, 3] = (byte)((me_chip_akt_sector & 0xff000000) / 16777216);
                programmierDateiHauptcontroller[programmier_zeile, 4] = (byte)((me_chip_akt_sector & 0x00ff0000) / 65536);
                programmierDateiHauptcontroller[programmier_zeile, 5] = (byte)((me_chip_akt_sector & 0x0000ff00) / 256);
                programmierDateiHauptcontroller[programmier_zeile, 6] = (byte)(me_chip_akt_sector & 0x000000ff);
                programmier_zeile++;
            }



            long ausgabeZeile = 0;

            // The merge pass reads up to five rows ahead of row e. Rows that are not 0x44 or 0x45
            // leave their address and length at 0, so they never match a chain and are copied one
            // to one.
            for (e = 0; e < ANZAHL_PROGRAMMIER_ZEILEN_FUJITSU; e++)
            {
                adresse0 = 0; datenLaenge0 = 0;
                adresse1 = 0; datenLaenge1 = 0;
                adresse2 = 0; datenLaenge2 = 0;
                adresse3 = 0; datenLaenge3 = 0;
                adresse4 = 0; datenLaenge4 = 0;
                adresse5 = 0; datenLaenge5 = 0;

                if (programmierDateiHauptcontroller[e, 1] == 0x44)
                {
                    adresse0 = programmierDateiHauptcontroller[e, 3];
                    adresse0 = (adresse0 * 256 + programmierDateiHauptcontroller[e, 4]);
                    adresse0 = (adresse0 * 256 + programmierDateiHauptcontroller[e, 5]);
                    // Payload length of a 0x44 row is length - 7: the row length minus the 3
                    // header bytes, the 3 address bytes and the 1 trailing byte. Example: a full
                    // 16-byte record gives a length of 0x17 (23) and 23 - 7 = 16.
                    datenLaenge0 = programmierDateiHauptcontroller[e, 2] - 3 - 1 - 3;
                }

                if (programmierDateiHauptcontroller[e, 1] == 0x45)
                {
                    adresse0 = programmierDateiHauptcontroller[e, 3];
                    adresse0 = (adresse0 * 256 + programmierDateiHauptcontroller[e, 4]);
                    adresse0 = (adresse0 * 256 + programmierDateiHauptcontroller[e, 5]);
                    adresse0 = (adresse0 * 256 + programmierDateiHauptcontroller[e, 6]);
                    // A 0x45 row has 4 address bytes, so its payload length is length - 8.
                    // Example: 0x18 (24) - 8 = 16.
                    datenLaenge0 = programmierDateiHauptcontroller[e, 2] - 3 - 1 - 4;
                }

                if (e + 1 < ANZAHL_PROGRAMMIER_ZEILEN_FUJITSU)
                {
                    if (programmierDateiHauptcontroller[e + 1, 1] == 0x44)
                    {
                        adresse1 = programmierDateiHauptcontroller[e + 1, 3];
                        adresse1 = (adresse1 * 256 + programmierDateiHauptcontroller[e + 1, 4]);
                        adresse1 = (adresse1 * 256 + programmierDateiHauptcontroller[e + 1, 5]);
                        datenLaenge1 = programmierDateiHauptcontroller[e + 1, 2] - 3 - 1 - 3;
                    }

                    if (programmierDateiHauptcontroller[e + 1, 1] == 0x45)
                    {
                        adresse1 = programmierDateiHauptcontroller[e + 1, 3];
                        adresse1 = (adresse1 * 256 + programmierDateiHauptcontroller[e + 1, 4]);
                        adresse1 = (adresse1 * 256 + programmierDateiHauptcontroller[e + 1, 5]);
                        adresse1 = (adresse1 * 256 + programmierDateiHauptcontroller[e + 1, 6]);
                        datenLaenge1 = programmierDateiHauptcontroller[e + 1, 2] - 3 - 1 - 4;
                    }

                }

                if (e + 2 < ANZAHL_PROGRAMMIER_ZEILEN_FUJITSU)
                {
                    if (programmierDateiHauptcontroller[e + 2, 1] == 0x44)
                    {
                        adresse2 = programmierDateiHauptcontroller[e + 2, 3];
                        adresse2 = (adresse2 * 256 + programmierDateiHauptcontroller[e + 2, 4]);
                        adresse2 = (adresse2 * 256 + programmierDateiHauptcontroller[e + 2, 5]);
                        datenLaenge2 = programmierDateiHauptcontroller[e + 2, 2] - 3 - 1 - 3;
                    }

                    if (programmierDateiHauptcontroller[e + 2, 1] == 0x45)
                    {
                        adresse2 = programmierDateiHauptcontroller[e + 2, 3];
                        adresse2 = (adresse2 * 256 + programmierDateiHauptcontroller[e + 2, 4]);
                        adresse2 = (adresse2 * 256 + programmierDateiHauptcontroller[e + 2, 5]);
                        adresse2 = (adresse2 * 256 + programmierDateiHauptcontroller[e + 2, 6]);
                        datenLaenge2 = programmierDateiHauptcontroller[e + 2, 2] - 3 - 1 - 4;
                    }
                }

                if (e + 3 < ANZAHL_PROGRAMMIER_ZEILEN_FUJITSU)
                {
                    if (programmierDateiHauptcontroller[e + 3, 1] == 0x44)
                    {
                        adresse3 = programmierDateiHauptcontroller[e + 3, 3];
                        adresse3 = (adresse3 * 256 + programmierDateiHauptcontroller[e + 3, 4]);
                        adresse3 = (adresse3 * 256 + programmierDateiHauptcontroller[e + 3, 5]);
                        datenLaenge3 = programmierDateiHauptcontroller[e + 3, 2] - 3 - 1 - 3;
                    }

                    if (programmierDateiHauptcontroller[e + 3, 1] == 0x45)
                    {
                        adresse3 = programmierDateiHauptcontroller[e + 3, 3];
                        adresse3 = (adresse3 * 256 + programmierDateiHauptcontroller[e + 3, 4]);
                        adresse3 = (adresse3 * 256 + programmierDateiHauptcontroller[e + 3, 5]);
                        adresse3 = (adresse3 * 256 + programmierDateiHauptcontroller[e + 3, 6]);
                        datenLaenge3 = programmierDateiHauptcontroller[e + 3, 2] - 3 - 1 - 4;
                    }

                }

                if (e + 4 < ANZAHL_PROGRAMMIER_ZEILEN_FUJITSU)
                {
                    if (programmierDateiHauptcontroller[e + 4, 1] == 0x44)
                    {
                        adresse4 = programmierDateiHauptcontroller[e + 4, 3];
                        adresse4 = (adresse4 * 256 + programmierDateiHauptcontroller[e + 4, 4]);
                        adresse4 = (adresse4 * 256 + programmierDateiHauptcontroller[e + 4, 5]);
                        datenLaenge4 = programmierDateiHauptcontroller[e + 4, 2] - 3 - 1 - 3;
                    }

                    if (programmierDateiHauptcontroller[e + 4, 1] == 0x45)
                    {
                        adresse4 = programmierDateiHauptcontroller[e + 4, 3];
                        adresse4 = (adresse4 * 256 + programmierDateiHauptcontroller[e + 4, 4]);
                        adresse4 = (adresse4 * 256 + programmierDateiHauptcontroller[e + 4, 5]);
                        adresse4 = (adresse4 * 256 + programmierDateiHauptcontroller[e + 4, 6]);
                        datenLaenge4 = programmierDateiHauptcontroller[e + 4, 2] - 3 - 1 - 4;
                    }
                }

                if (e + 5 < ANZAHL_PROGRAMMIER_ZEILEN_FUJITSU)
                {
                    if (programmierDateiHauptcontroller[e + 5, 1] == 0x44)
                    {
                        adresse5 = programmierDateiHauptcontroller[e + 5, 3];
                        adresse5 = (adresse5 * 256 + programmierDateiHauptcontroller[e + 5, 4]);
                        adresse5 = (adresse5 * 256 + programmierDateiHauptcontroller[e + 5, 5]);
                        datenLaenge5 = programmierDateiHauptcontroller[e + 5, 2] - 3 - 1 - 3;
                    }

                    if (programmierDateiHauptcontroller[e + 5, 1] == 0x45)
                    {
                        adresse5 = programmierDateiHauptcontroller[e + 5, 3];
                        adresse5 = (adresse5 * 256 + programmierDateiHauptcontroller[e + 5, 4]);
                        adresse5 = (adresse5 * 256 + programmierDateiHauptcontroller[e + 5, 5]);
                        adresse5 = (adresse5 * 256 + programmierDateiHauptcontroller[e + 5, 6]);
                        datenLaenge5 = programmierDateiHauptcontroller[e + 5, 2] - 3 - 1 - 4;
                    }
                }

                // Jetzt mal sehen, ob noch mehr beschrieben wird und dann jeweilsd verschoneln ..


                for (i = 0; i < FUJITSU_LAENGE_ZEILE; i++)
                {
                    // Row e is copied to the output first. Any following rows are then appended to
                    // its payload and its length byte at index 2 grows to match.
                    fujitsu_generierte_7_bloecke_datei[ausgabeZeile, i] = programmierDateiHauptcontroller[e, i];
                }


                // Two rows are merged when the next address follows exactly 16 bytes on and the
                // row after that does not follow on. The "!=" on the next address makes the cases
                // exclusive, so each chain length from 2 to 6 is handled by exactly one block.
                if (((adresse0 + 0x0010) == adresse1) &&
                    ((adresse0 + 0x0020) != adresse2) &&
                    (datenLaenge0 == 0x010))
                {

                    // Das erst Datenpaket ist vollständig
                    if (programmierDateiHauptcontroller[e, 1] == 0x44)
                    {
                        // Die nachfolgenden 16 Datenbytes übernehmen
                        for (i = 0; i < datenLaenge1; i++)
                        {
                            // Appended bytes start right after the first 16 payload bytes: 16 + 3
                            // + 3 = 22 for a 0x44 row. They come from position 6 of the next row,
                            // which skips its header and 3 address bytes.
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 3 + i] = programmierDateiHauptcontroller[e + 1, 6 + i];
                            // ..  to the block description ..
                        }
                        // The byte addition wraps at 256. Only chains of at most six 16-byte rows
                        // are merged, so the length stays far below that.
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge1;
                        // Jetzt noch die Zeilennummer inkrementieren, damit der Rest wieder passt ..
                        e++;
                    }

                    else if (programmierDateiHauptcontroller[e, 1] == 0x45)
                    {
                        // Die nachfolgenden 16 Datenbytes übernehmen
                        for (i = 0; i < datenLaenge1; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 4 + i] = programmierDateiHauptcontroller[e + 1, 7 + i];
                            // ..  to the block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge1;
                        // Jetzt noch die Zeilennummer inkrementieren, damit der Rest wieder passt ..
                        e++;
                    }

                }

                // Three consecutive 16-byte rows. The first two must be full, and the third is
                // taken with its own length, which can be shorter.
                if ((adresse0 + 0x0010) == adresse1 &&
                    (adresse0 + 0x0020) == adresse2 &&
                    (adresse0 + 0x0030) != adresse3 &&
                    (datenLaenge0 == 0x010) &&
                    (datenLaenge1 == 0x010))
                {
                    // Die Daten für einen 16-Byte-Datenbereich !

                    if (programmierDateiHauptcontroller[e, 1] == 0x44)
                    {
                        // Die nachfolgenden 16 Datenbytes übernehmen
                        for (i = 0; i < datenLaenge1; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 3 + i] = programmierDateiHauptcontroller[e + 1, 6 + i];
                            // ..  tp ibe block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge1;
                        // Die nachfolgenden 16 Datenbytes übernehmen
                        for (i = 0; i < datenLaenge2; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 3 + datenLaenge1 + i] = programmierDateiHauptcontroller[e + 2, 6 + i];
                            // ..  to the block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge2;
                        // Jetzt noch die Zeilennummer inkrementieren, damit der Rest wieder passt ..
                        e += 2;
                    }

                    else if (programmierDateiHauptcontroller[e, 1] == 0x45)
                    {
                        // Die nachfolgenden 16 Datenbytes übernehmen
                        for (i = 0; i < datenLaenge1; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 4 + i] = programmierDateiHauptcontroller[e + 1, 7 + i];
                            // ..  to the block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge1;

                        for (i = 0; i < datenLaenge2; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 4 + datenLaenge1 + i] = programmierDateiHauptcontroller[e + 2, 7 + i];
                            // ..  to the block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge2;
                        // Jetzt noch die Zeilennummer inkrementieren, damit der Rest wieder passt ..
                        e += 2;
                    }

                }


                if ((adresse0 + 0x0010) == adresse1 &&
                     (adresse0 + 0x0020) == adresse2 &&       // Muster -2 -4 -6
                     (adresse0 + 0x0030) == adresse3 &&       // Muster -4 -8 -12
                     (adresse0 + 0x0040) != adresse4 &&       // Muster -6 -12 -24
                     (datenLaenge0 == 0x010) &&
                     (datenLaenge1 == 0x010) &&
                     (datenLaenge2 == 0x010)
                     )
                {
                    // Die Daten für einen 16-Byte-Datenbereich !

                    if (programmierDateiHauptcontroller[e, 1] == 0x44)
                    {
                        // Die nachfolgenden 16 Datenbytes übernehmen
                        for (i = 0; i < datenLaenge1; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 3 + i] = programmierDateiHauptcontroller[e + 1, 6 + i];
                            // ..  tp ibe block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge1;
                        // Die nachfolgenden 16 Datenbytes übernehmen
                        for (i = 0; i < datenLaenge2; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 3 + datenLaenge1 + i] = programmierDateiHauptcontroller[e + 2, 6 + i];
                            // ..  to the block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge2;
                        // Die nachfolgenden 16 Datenbytes übernehmen
                        for (i = 0; i < datenLaenge3; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 3 + datenLaenge1 + datenLaenge2 + i] = programmierDateiHauptcontroller[e + 3, 6 + i];
                            // ..  to the block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge3;
                        // Jetzt noch die Zeilennummer inkrementieren, damit der Rest wieder passt ..
                        e += 3;
                    }

                    else if (programmierDateiHauptcontroller[e, 1] == 0x45)
                    {
                        // Die nachfolgenden 16 Datenbytes übernehmen
                        for (i = 0; i < datenLaenge1; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 4 + i] = programmierDateiHauptcontroller[e + 1, 7 + i];
                            // ..  to the block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge1;

                        for (i = 0; i < datenLaenge2; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 4 + datenLaenge1 + i] = programmierDateiHauptcontroller[e + 2, 7 + i];
                            // ..  to the block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge2;

                        for (i = 0; i < datenLaenge3; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 4 + datenLaenge1 + datenLaenge2 + i] = programmierDateiHauptcontroller[e + 3, 7 + i];
                            // ..  to the block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge3;
                        // Jetzt noch die Zeilennummer inkrementieren, damit der Rest wieder passt ..
                        e += 3;
                    }
                }

                if ((adresse0 + 0x0010) == adresse1 &&
                    (adresse0 + 0x0020) == adresse2 &&
                    (adresse0 + 0x0030) == adresse3 &&
                    (adresse0 + 0x0040) == adresse4 &&
                    (adresse0 + 0x0050) != adresse5 &&
                    (datenLaenge0 == 0x010) &&
                    (datenLaenge1 == 0x010) &&
                    (datenLaenge2 == 0x010) &&
                    (datenLaenge3 == 0x010))
                {
                    // Die Daten für einen 16-Byte-Datenbereich !

                    if (programmierDateiHauptcontroller[e, 1] == 0x44)
                    {
                        // Die nachfolgenden 16 Datenbytes übernehmen
                        for (i = 0; i < datenLaenge1; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 3 + i] = programmierDateiHauptcontroller[e + 1, 6 + i];
                            // ..  tp ibe block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge1;
                        // Die nachfolgenden 16 Datenbytes übernehmen
                        for (i = 0; i < datenLaenge2; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 3 + datenLaenge1 + i] = programmierDateiHauptcontroller[e + 2, 6 + i];
                            // ..  to the block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge2;
                        // Die nachfolgenden 16 Datenbytes übernehmen
                        for (i = 0; i < datenLaenge3; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 3 + datenLaenge1 + datenLaenge2 + i] = programmierDateiHauptcontroller[e + 3, 6 + i];
                            // ..  to the block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge3;
                        // Die nachfolgenden 16 Datenbytes übernehmen
                        for (i = 0; i < datenLaenge4; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 3 + datenLaenge1 + datenLaenge2 + datenLaenge3 + i] = programmierDateiHauptcontroller[e + 4, 6 + i];
                            // ..  to the block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge4;
                        // Jetzt noch die Zeilennummer inkrementieren, damit der Rest wieder passt ..
                        e += 4;
                    }

                    else if (programmierDateiHauptcontroller[e, 1] == 0x45)
                    {
                        // Die nachfolgenden 16 Datenbytes übernehmen
                        for (i = 0; i < datenLaenge1; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 4 + i] = programmierDateiHauptcontroller[e + 1, 7 + i];
                            // ..  to the block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge1;

                        for (i = 0; i < datenLaenge2; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 4 + datenLaenge1 + i] = programmierDateiHauptcontroller[e + 2, 7 + i];
                            // ..  to the block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge2;

                        for (i = 0; i < datenLaenge3; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 4 + datenLaenge1 + datenLaenge2 + i] = programmierDateiHauptcontroller[e + 3, 7 + i];
                            // ..  to the block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge3;

                        for (i = 0; i < datenLaenge4; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 4 + datenLaenge1 + datenLaenge2 + datenLaenge3 + i] = programmierDateiHauptcontroller[e + 4, 7 + i];
                            // ..  to the block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge4;
                        // Jetzt noch die Zeilennummer inkrementieren, damit der Rest wieder passt ..
                        e += 4;
                    }
                }

                // Six consecutive rows is the longest chain. A seventh contiguous row starts a new
                // output row on the next turn of the loop.
                if ((adresse0 + 0x0010) == adresse1 &&
                        (adresse0 + 0x0020) == adresse2 &&
                        (adresse0 + 0x0030) == adresse3 &&
                        (adresse0 + 0x0040) == adresse4 &&
                        (adresse0 + 0x0050) == adresse5 &&
                        (datenLaenge0 == 0x010) &&
                        (datenLaenge1 == 0x010) &&
                        (datenLaenge2 == 0x010) &&
                        (datenLaenge3 == 0x010) &&
                        (datenLaenge4 == 0x010))
                {
                    // Die Daten für einen 16-Byte-Datenbereich !

                    if (programmierDateiHauptcontroller[e, 1] == 0x44)
                    {
                        // Die nachfolgenden 16 Datenbytes übernehmen
                        for (i = 0; i < datenLaenge1; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 3 + i] = programmierDateiHauptcontroller[e + 1, 6 + i];
                            // ..  tp ibe block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge1;
                        // Die nachfolgenden 16 Datenbytes übernehmen
                        for (i = 0; i < datenLaenge2; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 3 + datenLaenge1 + i] = programmierDateiHauptcontroller[e + 2, 6 + i];
                            // ..  to the block description ..
                        }
                        // This is the same length update as the "+=" form used above, written with
                        // an explicit cast.
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] = (byte)(fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] + datenLaenge2);
                        // Die nachfolgenden 16 Datenbytes übernehmen
                        for (i = 0; i < datenLaenge3; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 3 + datenLaenge1 + datenLaenge2 + i] = programmierDateiHauptcontroller[e + 3, 6 + i];
                            // ..  to the block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] = (byte)(fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] + datenLaenge3);
                        // Die nachfolgenden 16 Datenbytes übernehmen
                        for (i = 0; i < datenLaenge4; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 3 + datenLaenge1 + datenLaenge2 + datenLaenge3 + i] = programmierDateiHauptcontroller[e + 4, 6 + i];
                            // ..  to the block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] = (byte)(fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] + datenLaenge4);
                        // Die nachfolgenden 16 Datenbytes übernehmen
                        for (i = 0; i < datenLaenge5; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 3 + datenLaenge1 + datenLaenge2 + datenLaenge3 + datenLaenge4 + i] = programmierDateiHauptcontroller[e + 5, 6 + i];
                            // ..  to the block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] = (byte)(fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] + datenLaenge5);
                        // Jetzt noch die Zeilennummer inkrementieren, damit der Rest wieder passt ..
                        e += 5;
                    }

                    else if (programmierDateiHauptcontroller[e, 1] == 0x45)
                    {
                        // Die nachfolgenden 16 Datenbytes übernehmen
                        for (i = 0; i < datenLaenge1; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 4 + i] = programmierDateiHauptcontroller[e + 1, 7 + i];
                            // ..  to the block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge1;

                        for (i = 0; i < datenLaenge2; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 4 + datenLaenge1 + i] = programmierDateiHauptcontroller[e + 2, 7 + i];
                            // ..  to the block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge2;

                        for (i = 0; i < datenLaenge3; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 4 + datenLaenge1 + datenLaenge2 + i] = programmierDateiHauptcontroller[e + 3, 7 + i];
                            // ..  to the block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge3;

                        for (i = 0; i < datenLaenge4; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 4 + datenLaenge1 + datenLaenge2 + datenLaenge3 + i] = programmierDateiHauptcontroller[e + 4, 7 + i];
                            // ..  to the block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge4;

                        for (i = 0; i < datenLaenge5; i++)
                        {
                            fujitsu_generierte_7_bloecke_datei[ausgabeZeile, datenLaenge0 + 3 + 4 + datenLaenge1 + datenLaenge2 + datenLaenge3 + datenLaenge4 + i] = programmierDateiHauptcontroller[e + 5, 7 + i];
                            // ..  to the block description ..
                        }
                        fujitsu_generierte_7_bloecke_datei[ausgabeZeile, 2] += (byte)datenLaenge5;
                        // Jetzt noch die Zeilennummer inkrementieren, damit der Rest wieder passt ..
                        e += 5;
                    }
                }

                // Merged rows leave fewer output rows than input rows. The remaining rows of the
                // local buffer keep the 0x4b marker set at the start of the method.
                ausgabeZeile++;
            }


            // Den kompletten Datenbereich für's flashen überschreiben ..
            for (e = 0; e < ANZAHL_PROGRAMMIER_ZEILEN_FUJITSU; e++)
            {
                programmierDateiHauptcontroller[e, 0] = 0x4b;   // Die Datei ist ein Array von 16-Byte-Blöcken ..
                for (i = 0; i < FUJITSU_LAENGE_ZEILE; i++)
                {
                    programmierDateiHauptcontroller[e, i] = fujitsu_generierte_7_bloecke_datei[e, i];
                }
            }

            pgbFortschritt.Value = pgbFortschritt.Maximum;
            protokoll.WriteLine("Die Datei wurde erfolgreich eingelesen.");
            protokoll.Flush();
            updateDateiHauptcontrollerVorhanden = true;
            lblProgrammierSchritt.Text = "Update Datei 3/3 ist Ok.";
            this.Enabled = true;
            return true;
        }
    }
}
