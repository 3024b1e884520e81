/*
 * Programs controller 3 from the rows of programmierDateiHauptcontroller, runs the complete
 * three-controller update from the form, and decodes the update files COMMANDER1.VCU and
 * COMMANDER2.VCU into text files. Both programming methods run the same state machine: a scan
 * finds the used rows, each row is copied into a buffer and sent according to its type byte, and a
 * failed row is sent up to three times. After that, sending restarts at the nearest address row
 * above it, with a restart budget that is renewed when an address row brings a new address. The
 * two methods differ in their send routine, and the COM variant opens comPort first. The update
 * button calls the three controller methods in the order 1, 2, 3 and stops at the first nonzero
 * result, while the converters read a file as Latin-1, split it into records of header text ending
 * in ':', a length byte and data, and XOR the kept data bytes with a tabCRC8 entry chosen from the
 * record number.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Commander_Updater
{
    /// <summary>
    /// Zusammenfassung für CommanderUpdater.
    /// </summary>
    public partial class CommanderUpdater : System.Windows.Forms.Form
    {
        // Progammieren des 3. Controller über die .dll Datei
        // --------------------------------------------------
        UInt32 hauptControllerProgrammierenDll()
        {
            // The loop runs states 1, 100 and 103 until zustand is 1000. State 1 counts the used
            // rows and prepares the progress bar, 100 loads the next row downward, and 103 sends
            // it and picks the next state from the result. No port is opened here; every send goes
            // through sendeNachrichtAnCommanderDLL. The result is 0 once row 0 has been handled,
            // or SENDE_FEHLER_KEINE_VERSUCHE_MEHR when a row keeps failing after its sends and
            // restarts are used up.
            uint zustand = 1;

            Int32 zeile = ANZAHL_PROGRAMMIER_ZEILEN_FUJITSU;
            UInt32 ergebnis;
            UInt32 zaehler = 0;
            // Restart budget. It starts at 5, but case 100 sets it to 3 as soon as an address row
            // carries an address other than adresseCodeAlt. adresseCodeAlt starts at 0, so from
            // the first address row with a nonzero address on, the budget is 3.
            Int32 neustartVersuche = 5;
            // Sends allowed for one row before a restart is tried; only a successful send sets it
            // back to 3.
            Int32 sendeVersuche = 3;

            // adresseCode is decoded from the row being loaded; adresseCodeAlt holds the address
            // of the last address row that was sent without error. Both start at 0.
            UInt64 adresseCode = 0;
            UInt64 adresseCodeAlt = 0;
            // One row copied out of programmierDateiHauptcontroller. The send in state 103 takes
            // its type from byte 1 and its length argument from byte 2 of this buffer, while the
            // address bookkeeping reads the array directly.
            Byte[] nachrichtBuffer = new Byte[FUJITSU_LAENGE_ZEILE];
            // Number of used rows found by the scan; it is the divisor of the progress value.
            UInt64 anzahlZeilen = 0;

            while (zustand != 1000)
            {
                switch (zustand)
                {
                    // Eine neue Firmware programmieren und Speicher (FLASH-ROM) löschen
                    // ----
                    case 1:
                        // The scan and the countdown work the same way as in
                        // hauptControllerProgrammieren. Rows with 0x4B in column 0 at the top are
                        // skipped; without a used row nothing is sent.
                        zeile = ANZAHL_PROGRAMMIER_ZEILEN_FUJITSU - 1;
                        while ((zeile >= 0) && (programmierDateiHauptcontroller[zeile, 0] == 0x4B))
                            zeile--;
                        zeile = zeile + 1;

                        // The bar runs from 0 to 10000, so one step is a ten-thousandth of the
                        // used rows.
                        pgbFortschritt.Value = 0;
                        pgbFortschritt.Maximum = 10000;
                        // If the scan finds no used row, anzahlZeilen is 0. Case 100 then ends the
                        // loop on its first pass, before any division by it.
                        anzahlZeilen = (UInt64)zeile;



                        lblProgrammierSchritt.Text = "Programmiere Controller 3 / 3...";
                        zustand = 100;
                        break;

                    // Eine Zeile aus der Sendedatei lesen und die Fortschrittsanzeige rollen
                    case 100:
                        // Because the counter is decremented before use, state 1 leaves zeile one
                        // past the last used row and a restart adds 1 after its scan.
                        zeile--;
                        if (zeile < 0)
                        {
                            zustand = 1000;
                        }
                        else
                        {
                            // The bar is updated only on rows whose index leaves remainder 1
                            // modulo 250. With 1000 used rows these are 751, 501, 251 and 1,
                            // giving (1000 - 751) * 10000 / 1000 = 2490, then 4990, 7490 and 9990.
                            // Values of 0, or of 10000 and above, are not written.
                            if (zeile % 250 == 1)
                            {
                                if ((((Int64)anzahlZeilen - zeile) * 10000) / (Int64)anzahlZeilen > 0 && (((Int64)anzahlZeilen - zeile) * 10000) / (Int64)anzahlZeilen < pgbFortschritt.Maximum)
                                    pgbFortschritt.Value = (Int32)((((Int64)anzahlZeilen - zeile) * 10000) / (Int64)anzahlZeilen);
                                // Refresh repaints the bar at once; the loop does not return to
                                // the message loop while it runs.
                                pgbFortschritt.Refresh();
                            }
                            // Always copies FUJITSU_LAENGE_ZEILE bytes, whatever length byte 2
                            // names.
                            for (zaehler = 0; zaehler < FUJITSU_LAENGE_ZEILE; zaehler++)
                            {
                                nachrichtBuffer[zaehler] = programmierDateiHauptcontroller[zeile, zaehler];
                            }
                            // Auf Adreßsprung testen? 0 oder größer 0x10000
                            if (programmierDateiHauptcontroller[zeile, 1] == 0x4D || programmierDateiHauptcontroller[zeile, 1] == 0x4C)
                            {
                                // A 0x4D row carries a four-byte address in columns 3 to 6, high
                                // byte first, and a 0x4C row carries three bytes in columns 3 to
                                // 5. For example, 0x00 0x01 0x80 0x00 in a 0x4D row gives 0x18000,
                                // and 0x01 0x80 0x00 in a 0x4C row gives the same value.
                                if (programmierDateiHauptcontroller[zeile, 1] == 0x4D)
                                {
                                    adresseCode = programmierDateiHauptcontroller[zeile, 3];
                                    adresseCode = (adresseCode * 0x100) + programmierDateiHauptcontroller[zeile, 4];
                                    adresseCode = (adresseCode * 0x100) + programmierDateiHauptcontroller[zeile, 5];
                                    adresseCode = (adresseCode * 0x100) + programmierDateiHauptcontroller[zeile, 6];
                                }
                                else
                                {
                                    adresseCode = programmierDateiHauptcontroller[zeile, 3];
                                    adresseCode = (adresseCode * 0x100) + programmierDateiHauptcontroller[zeile, 4];
                                    adresseCode = (adresseCode * 0x100) + programmierDateiHauptcontroller[zeile, 5];
                                }
                                // The budget is renewed only when the address differs from the
                                // last one sent without error. When a restart reloads the row
                                // whose address was last sent without error, the reduced budget
                                // stays.
                                if (adresseCode != adresseCodeAlt)
                                    neustartVersuche = 3;
                            }
                            // Address rows and data rows both go on to state 103; only the
                            // bookkeeping above depends on the type.
                            zustand = 103;
                        }
                        break;

                    // Die aktuelle Zeile der Programmierdatei in die Aktuelle Position im FLASH-ROM schreiben
                    case 103:
                        ergebnis = 0;
                        // Only types 0x46, 0x44, 0x4C, 0x45 and 0x4D are sent. A row of any other
                        // type in column 1 leaves ergebnis at 0 and is then handled below like a
                        // successful send. Every send passes the buffer, byte 2 of the row and 5;
                        // the last argument is 180 for 0x46 and 0x4C rows and 3 for the others.
                        switch (nachrichtBuffer[1])
                        {

                            // Schreibe Code in das FLASH
                            // -------------------------------
                            case 0x46:
                                ergebnis = sendeNachrichtAnCommanderDLL(nachrichtBuffer, nachrichtBuffer[2], 5, 180);
                                break;

                            // Diesen Teil sollte der COMMANDER nicht mehr erhalten
                            case 0x44:
                                ergebnis = sendeNachrichtAnCommanderDLL(nachrichtBuffer, nachrichtBuffer[2], 5, 3);
                                break;

                            // Code im Bereitsch FIRMWARE ( 0xXX 0xX78000 bis 0xX7FFFF ) in das Flash programmieren
                            case 0x4C:
                                ergebnis = sendeNachrichtAnCommanderDLL(nachrichtBuffer, nachrichtBuffer[2], 5, 180);
                                break;

                            // Diesen Teil sollte der COMMANDER nicht mehr erhalten
                            case 0x45:
                                ergebnis = sendeNachrichtAnCommanderDLL(nachrichtBuffer, nachrichtBuffer[2], 5, 3);
                                break;

                            case 0x4D:
                                ergebnis = sendeNachrichtAnCommanderDLL(nachrichtBuffer, nachrichtBuffer[2], 5, 3);
                                break;
                        }


                        // Ergebnis verarbeiten
                        // --------------------
                        if (ergebnis != 0)
                        {
                            // Sendefehler
                            // -----------
                            protokoll.WriteLine("Fehler beim prorgrammieren des Speichern: Fehlernummer " + ergebnis.ToString() + ", Zeile: " + zeile.ToString() + ".");
                            protokoll.Flush();
                            // A failed send uses up one of the three sends of this row. While some
                            // are left, zustand stays 103 and the unchanged buffer goes out again
                            // on the next pass of the loop.
                            sendeVersuche--;
                            if (sendeVersuche > 0)
                            {
                                // er zeile nocheinmal und überspringe die Adresse nicht
                                // -----------------------------------------------------
                                protokoll.WriteLine("Nachricht Zeile " + zeile.ToString() + " neusenden.");
                                protokoll.Flush();
                            }
                            else
                            {
                                if (neustartVersuche > 0)
                                {
                                    // The restart scan walks to higher indices, back toward rows
                                    // already sent. It stops at the first 0x4D row, at the first
                                    // 0x4C row whose column 3 equals bits 16 to 23 of
                                    // INTERNES_FLASH[5], or at index
                                    // ANZAHL_PROGRAMMIER_ZEILEN_FUJITSU - 2. The failing row
                                    // itself is checked first, so a failing address row restarts
                                    // at itself.
                                    while ((programmierDateiHauptcontroller[zeile, 1] != 0x4C || programmierDateiHauptcontroller[zeile, 3] != (byte)((INTERNES_FLASH[5] & 0xFF0000) >> 16)) && programmierDateiHauptcontroller[zeile, 1] != 0x4D && zeile < ANZAHL_PROGRAMMIER_ZEILEN_FUJITSU - 2)
                                        zeile++;
                                    protokoll.WriteLine("Neustart ab Zeile: " + zeile.ToString() + ".");
                                    protokoll.Flush();
                                    // Case 100 decrements before loading, so this increment makes
                                    // the found row the next one sent.
                                    zeile++;
                                    neustartVersuche--;
                                    zustand = 100;
                                }
                                else
                                {
                                    // Fehler beim Beschreiben des Speichers (Zeile : .....)
                                    // ----------------------------------
                                    protokoll.WriteLine("Fehler beim Programmieren des Speichers.");
                                    protokoll.Flush();
                                    zustand = 1000;
                                    // Returning here skips the final return 0, so the caller gets
                                    // the failure code.
                                    return SENDE_FEHLER_KEINE_VERSUCHE_MEHR;
                                }
                            }
                        }
                        else
                        {
                            // Only rows of type 0x4D or 0x4C update adresseCodeAlt, decoded the
                            // same way as adresseCode in case 100.
                            if (programmierDateiHauptcontroller[zeile, 1] == 0x4D || programmierDateiHauptcontroller[zeile, 1] == 0x4C)
                            {
                                if (programmierDateiHauptcontroller[zeile, 1] == 0x4D)
                                {
                                    // This records the last address sent without error, which case
                                    // 100 compares against.
                                    adresseCodeAlt = programmierDateiHauptcontroller[zeile, 3];
                                    adresseCodeAlt = (adresseCodeAlt * 0x100) + programmierDateiHauptcontroller[zeile, 4];
                                    adresseCodeAlt = (adresseCodeAlt * 0x100) + programmierDateiHauptcontroller[zeile, 5];
                                    adresseCodeAlt = (adresseCodeAlt * 0x100) + programmierDateiHauptcontroller[zeile, 6];
                                }
                                else
                                {
                                    adresseCodeAlt = programmierDateiHauptcontroller[zeile, 3];
                                    adresseCodeAlt = (adresseCodeAlt * 0x100) + programmierDateiHauptcontroller[zeile, 4];
                                    adresseCodeAlt = (adresseCodeAlt * 0x100) + programmierDateiHauptcontroller[zeile, 5];
                                }
                            }
                            // After a success, the next row gets a fresh three sends.
                            sendeVersuche = 3;
                            zustand = 100;
                        }
                        break;

                    // Die Routine verlassen.
                    // ----------------------
                    case 1000:
                        {
                            break;
                        }
                }
            }
            // Reached only after case 100 has counted zeile below 0.
            return 0;
        }


        // Hauptcontroller programmieren über die COM-Schnittstelle
        // --------------------------------------------------------
        private UInt32 hauptControllerProgrammieren()
        {
            // Runs the same state machine as hauptControllerProgrammierenDll, but state 1 also
            // opens comPort and the rows go out through sendeNachrichtAnCommander. Besides 0 and
            // SENDE_FEHLER_KEINE_VERSUCHE_MEHR, it can return 201 or 200 when the port cannot be
            // opened, and in that case no row is sent.
            uint zustand = 1;

            Int32 zeile = ANZAHL_PROGRAMMIER_ZEILEN_FUJITSU;
            UInt32 ergebnis;
            UInt32 zaehler = 0;
            // Starts at 5; case 100 renews it as described there.
            Int32 neustartVersuche = 5;
            Int32 sendeVersuche = 3;

            UInt64 adresseCode = 0;
            UInt64 adresseCodeAlt = 0;
            // Holds the row being sent; the address checks in state 103 read
            // programmierDateiHauptcontroller[zeile, ...] instead of this copy.
            Byte[] nachrichtBuffer = new Byte[FUJITSU_LAENGE_ZEILE];
            UInt64 anzahlZeilen = 0;

            while (zustand != 1000)
            {
                switch (zustand)
                {
                    // Eine neue Firmware programmieren und Speicher (FLASH-ROM) löschen
                    // ----
                    case 1:
                        // Rows are sent from the highest used index down to 0. This scan finds
                        // where the used part ends: trailing rows with 0x4B in column 0 are
                        // counted as unused. For example, if rows 0 to 999 are used and every row
                        // from 1000 on holds 0x4B, zeile becomes 1000 and rows 999 down to 0 are
                        // sent. If every row holds 0x4B, zeile becomes 0 and nothing is sent.
                        zeile = ANZAHL_PROGRAMMIER_ZEILEN_FUJITSU - 1;
                        while ((zeile >= 0) && (programmierDateiHauptcontroller[zeile, 0] == 0x4B))
                            zeile--;
                        zeile = zeile + 1;

                        pgbFortschritt.Value = 0;
                        pgbFortschritt.Maximum = 10000;
                        // anzahlZeilen can be 0; case 100 then ends at once without dividing.
                        anzahlZeilen = (UInt64)zeile;

                        lblProgrammierSchritt.Text = "Programmiere Controller 3 / 3...";

                        // The port is opened only if it is not open yet, so a port that is already
                        // open is used as it is. This method never closes it.
                        try
                        {
                            if (!comPort.IsOpen)
                            {
                                // The bar and the label are already set when this runs, so a
                                // failed open leaves the bar at 0 with the controller 3 text
                                // shown.
                                comPort.Open();
                            }
                        }
                        catch (System.IO.IOException e)
                        {
                            // An IOException ends the method with 201 before any row is read.
                            protokoll.WriteLine("IO Fehler beim öffnen des Comport: " + e.Message);
                            protokoll.Flush();
                            zustand = 1000;
                            return 201;
                        }
                        catch (UnauthorizedAccessException e)
                        {
                            // A port in use by another program: nothing can be sent, 200.
                            protokoll.WriteLine("ComPort-Fehler: " + e.Message + ".");
                            protokoll.Flush();
                            zustand = 1000;
                            return 200;
                        }
                        catch (Exception e)
                        {
                            // Any other exception from opening ends with 200, the same code as
                            // UnauthorizedAccessException.
                            protokoll.WriteLine("Fehler beim öffnen des Comport: " + e.Message);
                            protokoll.Flush();
                            zustand = 1000;
                            return 200;
                        }
                        // Reached only when the port is open.
                        zustand = 100;
                        break;

                    // Eine Zeile aus der Sendedatei lesen und die Fortschrittsanzeige rollen
                    case 100:
                        zeile--;
                        if (zeile < 0)
                        {
                            zustand = 1000;
                        }
                        else
                        {
                            // The progress arithmetic is done in Int64, so the product with 10000
                            // cannot overflow for any Int32 row count. With 600 used rows, the
                            // updates fall on rows 501, 251 and 1, giving (600 - 501) * 10000 /
                            // 600 = 1650, then 5816 and 9983.
                            if (zeile % 250 == 1)
                            {
                                if ((((Int64)anzahlZeilen - zeile) * 10000) / (Int64)anzahlZeilen > 0 && (((Int64)anzahlZeilen - zeile) * 10000) / (Int64)anzahlZeilen < pgbFortschritt.Maximum)
                                    pgbFortschritt.Value = (Int32)((((Int64)anzahlZeilen - zeile) * 10000) / (Int64)anzahlZeilen);
                                pgbFortschritt.Refresh();
                            }
                            for (zaehler = 0; zaehler < FUJITSU_LAENGE_ZEILE; zaehler++)
                            {
                                nachrichtBuffer[zaehler] = programmierDateiHauptcontroller[zeile, zaehler];
                            }
                            // Auf Adreßsprung testen? 0 oder größer 0x10000
                            if (programmierDateiHauptcontroller[zeile, 1] == 0x4D || programmierDateiHauptcontroller[zeile, 1] == 0x4C)
                            {
                                // For a 0x4D row with 0x12 0x34 0x56 0x78 in columns 3 to 6, the
                                // result is 0x12345678. A 0x4C row with 0x12 0x34 0x56 in columns
                                // 3 to 5 gives 0x123456.
                                if (programmierDateiHauptcontroller[zeile, 1] == 0x4D)
                                {
                                    adresseCode = programmierDateiHauptcontroller[zeile, 3];
                                    adresseCode = (adresseCode * 0x100) + programmierDateiHauptcontroller[zeile, 4];
                                    adresseCode = (adresseCode * 0x100) + programmierDateiHauptcontroller[zeile, 5];
                                    adresseCode = (adresseCode * 0x100) + programmierDateiHauptcontroller[zeile, 6];
                                }
                                else
                                {
                                    adresseCode = programmierDateiHauptcontroller[zeile, 3];
                                    adresseCode = (adresseCode * 0x100) + programmierDateiHauptcontroller[zeile, 4];
                                    adresseCode = (adresseCode * 0x100) + programmierDateiHauptcontroller[zeile, 5];
                                }
                                // neustartVersuche counts the block restarts. A row carrying an address
                                // different from the last one sent without error gets a new budget
                                // of 3, so the limit applies per address and not to the whole
                                // file.
                                if (adresseCode != adresseCodeAlt)
                                    neustartVersuche = 3;
                            }
                            zustand = 103;
                        }
                        break;

                    // Die aktuelle Zeile der Programmierdatei in die Aktuelle Position im FLASH-ROM schreiben
                    case 103:
                        ergebnis = 0;
                        // Unknown types are not sent and count as success, as in the DLL variant.
                        // 0x46 and 0x4C rows pass 180 as the last argument, and the others pass 3.
                        switch (nachrichtBuffer[1])
                        {

                            // Schreibe Code in das FLASH
                            // -------------------------------
                            case 0x46:
                                ergebnis = sendeNachrichtAnCommander(nachrichtBuffer, nachrichtBuffer[2], 5, 180);
                                break;

                            // Diesen Teil sollte der COMMANDER nicht mehr erhalten
                            case 0x44:
                                ergebnis = sendeNachrichtAnCommander(nachrichtBuffer, nachrichtBuffer[2], 5, 3);
                                break;

                            // Code im Bereitsch FIRMWARE ( 0xXX 0xX78000 bis 0xX7FFFF ) in das Flash programmieren
                            case 0x4C:
                                ergebnis = sendeNachrichtAnCommander(nachrichtBuffer, nachrichtBuffer[2], 5, 180);
                                break;

                            // Diesen Teil sollte der COMMANDER nicht mehr erhalten
                            case 0x45:
                                ergebnis = sendeNachrichtAnCommander(nachrichtBuffer, nachrichtBuffer[2], 5, 3);
                                break;

                            case 0x4D:
                                ergebnis = sendeNachrichtAnCommander(nachrichtBuffer, nachrichtBuffer[2], 5, 3);
                                break;
                        }


                        // Ergebnis verarbeiten
                        // --------------------
                        if (ergebnis != 0)
                        {
                            // Sendefehler
                            // -----------
                            protokoll.WriteLine("Fehler beim prorgrammieren des Speichern: Fehlernummer " + ergebnis.ToString() + ", Zeile: " + zeile.ToString() + ".");
                            protokoll.Flush();
                            // sendeVersuche allows three sends of the same line. zustand stays at
                            // 103 and nachrichtBuffer is unchanged, so the identical line is sent
                            // again.
                            sendeVersuche--;
                            if (sendeVersuche > 0)
                            {
                                // er zeile nocheinmal und überspringe die Adresse nicht
                                // -----------------------------------------------------
                                protokoll.WriteLine("Nachricht Zeile " + zeile.ToString() + " neusenden.");
                                protokoll.Flush();
                            }
                            else
                            {
                                // sendeVersuche is not reset on this path. So after a restart, the
                                // next failed line comes straight back here instead of being
                                // resent, until a line succeeds and sets it back to 3.
                                if (neustartVersuche > 0)
                                {
                                    // Rows are sent from high to low indices, so this scan moves
                                    // back toward rows already sent. For example, if row 500 fails
                                    // its three sends and the nearest matching row above it is the
                                    // 0x4D row 503, the scan stops at 503, zeile becomes 504, and
                                    // case 100 resends from 503 downward. A 0x4C row matches only
                                    // when its column 3 equals bits 16 to 23 of INTERNES_FLASH[5].
                                    // The scan never goes past ANZAHL_PROGRAMMIER_ZEILEN_FUJITSU -
                                    // 2, so zeile + 1 stays a valid index.
                                    while ((programmierDateiHauptcontroller[zeile, 1] != 0x4C || programmierDateiHauptcontroller[zeile, 3] != (byte)((INTERNES_FLASH[5] & 0xFF0000) >> 16)) && programmierDateiHauptcontroller[zeile, 1] != 0x4D && zeile < ANZAHL_PROGRAMMIER_ZEILEN_FUJITSU - 2)
                                        zeile++;
                                    protokoll.WriteLine("Neustart ab Zeile: " + zeile.ToString() + ".");
                                    protokoll.Flush();
                                    zeile++;
                                    // If the restart reaches an address row with a new address,
                                    // case 100 sets the budget back to 3. A restart at the address
                                    // last sent without error keeps the decremented count, so once
                                    // it reaches 0 the next row that fails its sends ends the
                                    // method.
                                    neustartVersuche--;
                                    zustand = 100;
                                }
                                else
                                {
                                    // Fehler beim Beschreiben des Speichers (Zeile : .....)
                                    // ----------------------------------
                                    protokoll.WriteLine("Fehler beim Programmieren des Speichers.");
                                    protokoll.Flush();
                                    zustand = 1000;
                                    // The return skips return 0, so both click handlers treat this
                                    // as a failure.
                                    return SENDE_FEHLER_KEINE_VERSUCHE_MEHR;
                                }
                            }
                        }
                        else
                        {
                            if (programmierDateiHauptcontroller[zeile, 1] == 0x4D || programmierDateiHauptcontroller[zeile, 1] == 0x4C)
                            {
                                if (programmierDateiHauptcontroller[zeile, 1] == 0x4D)
                                {
                                    // The address is recorded only after a row of type 0x4D or
                                    // 0x4C was sent without error. Case 100 compares against it,
                                    // so a failed row never counts as the current address.
                                    adresseCodeAlt = programmierDateiHauptcontroller[zeile, 3];
                                    adresseCodeAlt = (adresseCodeAlt * 0x100) + programmierDateiHauptcontroller[zeile, 4];
                                    adresseCodeAlt = (adresseCodeAlt * 0x100) + programmierDateiHauptcontroller[zeile, 5];
                                    adresseCodeAlt = (adresseCodeAlt * 0x100) + programmierDateiHauptcontroller[zeile, 6];
                                }
                                else
                                {
                                    adresseCodeAlt = programmierDateiHauptcontroller[zeile, 3];
                                    adresseCodeAlt = (adresseCodeAlt * 0x100) + programmierDateiHauptcontroller[zeile, 4];
                                    adresseCodeAlt = (adresseCodeAlt * 0x100) + programmierDateiHauptcontroller[zeile, 5];
                                }
                            }
                            sendeVersuche = 3;
                            zustand = 100;
                        }
                        break;

                    // Die Routine verlassen.
                    // ----------------------
                    case 1000:
                        {
                            break;
                        }
                }
            }
            // Also reached when the scan found no used row; the port is then opened but nothing is
            // sent.
            return 0;
        }

        // --- Programmierung starten ---
        private void cmdHauptcontrollerProgrammieren_Click(object sender, System.EventArgs e)
        {
            // Holds 0, 200, 201 or SENDE_FEHLER_KEINE_VERSUCHE_MEHR from the COM variant.
            UInt32 ergebnis = 0;

            // The button is disabled for the whole run and enabled again whatever the result.
            cmdHauptcontrollerProgrammieren.Enabled = false;
            ergebnis = hauptControllerProgrammieren();
            // Any nonzero value, including the port codes, gives the same error box; the detail is
            // only written to protokoll.
            if (ergebnis == 0)
            {
                MessageBox.Show("Der Hauptcontroller wurde erfolgreich programmiert", "Hauptcontroller", MessageBoxButtons.OK);
            }
            else
            {
                MessageBox.Show("Beim Programmieren des Hauptcontrollers sind Fehler aufgetreten", "Fehler", MessageBoxButtons.OK);
            }
            cmdHauptcontrollerProgrammieren.Enabled = true;
        }


        // -------------------------------------------
        // - Commander update starten (komplett)    -
        // -------------------------------------------
        private void cmdCommanderUpdateStarten_Click(object sender, System.EventArgs e)
        {
            UInt32 ergebnis = 0;

            // Gui konfigurieren
            cmdBeenden.Visible = false;
            // Both buttons are hidden while the update runs; each exit path below decides which of
            // them comes back.
            cmdCommanderUpdateStarten.Visible = false;
            // DoEvents handles pending messages, so the form can repaint with the buttons hidden
            // before the long steps start.
            Application.DoEvents();

            // Test ob alle Dateien geladen sind
            if (!updateDateiGleiscontrollerVorhanden || !updateDateiTouchcontrollerVorhanden || !updateDateiHauptcontrollerVorhanden)
            {
                cmdBeenden.Visible = true;
                // The form is disabled while the message box is open and enabled again after it
                // closes. Every message box in this handler is shown this way.
                this.Enabled = false;
                MessageBox.Show("Es wurden nicht alle Update Dateien geladen.\n\rBitte starten Sie das Updateprogramm erneut.", "Fehler...", MessageBoxButtons.OK);
                protokoll.WriteLine("Es wurden nicht alle Update Dateien geladen");
                protokoll.Flush();
                this.Enabled = true;
                return;
            }

            // Starten des Updats
            // ------------------
            protokoll.WriteLine("Commander Update gestartet");
            protokoll.Flush();

            // The controllers are programmed in a fixed order, 1 then 2 then 3. The first nonzero
            // result stops the update, so a later controller is never programmed after an earlier
            // one failed.
            ergebnis = gleisControllerProgrammieren();
            if (ergebnis != 0)
            {
                protokoll.WriteLine("Fehler beim Programmieren des Controllers 1 / 3.\r\nDas Update wurde abgebrochen.");
                protokoll.Flush();
                this.Enabled = false;
                MessageBox.Show("Fehler beim Programmieren des Controllers 1 / 3.\r\nDas Update wurde abgebrochen.\n\rBitte starten Sie das Update erneut.", "Fehler...", MessageBoxButtons.OK);
                this.Enabled = true;
                // After a failure both buttons come back, so the update can be started again,
                // beginning with controller 1.
                cmdCommanderUpdateStarten.Visible = true;
                cmdBeenden.Visible = true;
                return;
            }
            ergebnis = touchControllerProgrammieren();
            if (ergebnis != 0)
            {
                protokoll.WriteLine("Fehler beim Programmieren des Controllers 2 / 3.\r\nDas Update wurde abgebrochen.");
                protokoll.Flush();
                this.Enabled = false;
                MessageBox.Show("Fehler beim Programmieren des Controllers 2 / 3.\r\nDas Update wurde abgebrochen.\n\rBitte starten Sie das Update erneut.", "Fehler...", MessageBoxButtons.OK);
                this.Enabled = true;
                cmdCommanderUpdateStarten.Visible = true;
                cmdBeenden.Visible = true;
                return;
            }
            // Controller 3 is programmed through the COM variant, not through
            // hauptControllerProgrammierenDll.
            ergebnis = hauptControllerProgrammieren();
            if (ergebnis != 0)
            {
                protokoll.WriteLine("Fehler beim Programmieren des Controllers 3 / 3.\r\nDas Update wurde abgebrochen.");
                protokoll.Flush();
                this.Enabled = false;
                MessageBox.Show("Fehler beim Programmieren des Controllers 3 / 3.\r\nDas Update wurde abgebrochen.\n\rBitte starten Sie das Update erneut.", "Fehler...", MessageBoxButtons.OK);
                this.Enabled = true;
                cmdCommanderUpdateStarten.Visible = true;
                cmdBeenden.Visible = true;
                return;
            }


            // Programm Ok Vorbereiten
            protokoll.WriteLine("Das Update war erfolgreich.");
            protokoll.Flush();
            // On success the bar and the step label are cleared. Only cmdBeenden is shown and
            // enabled; the start button stays hidden.
            pgbFortschritt.Value = 0;
            lblProgrammierSchritt.Text = "";
            this.Enabled = false;
            MessageBox.Show("Das Update wurde erfolgreich auf den Commander aufgespielt.", "Fertig...", MessageBoxButtons.OK);
            this.Enabled = true;
            cmdBeenden.Visible = true;
            cmdBeenden.Enabled = true;
        }


        // +++ Unterprogramm +++
        // Lesen der Gleiscontroller Updatedatei (COMMANDER1.VCU) und Konvertieren in die Dateiformat des Controller.
        private Boolean gleisDateiKonvertieren()
        {
            // Reads COMMANDER1.VCU record by record and writes each decoded record as one text
            // line to COMMANDER1.TEMP. It returns false when the source file is missing, an old
            // temp file cannot be deleted, or reading or decoding fails; read errors are also
            // reported.
            UInt16 nummer = 0;
            // Counts records read, including those that are not decoded; it drives how often the
            // step label is updated.
            Int64 zeilenNummer = 0;
            String nummerAlsText;
            Int64 i = 0;
            Byte lowByte, highByte, tempByte, s_byte;
            Char[] charArrayZeile;
            String zeileOriginal = "";
            String zeileComplement = "";
            String zeileComplementText;
            Boolean weiterLesen;
            // laenge is the number of data characters of the current record, the length byte plus
            // 3. Case 1 sets it back to 0, so a stretch that ends before reaching its length byte
            // is not decoded.
            Int64 laenge = 0;
            // Counts the data characters of the current record and goes back to 0 when the record
            // is complete.
            Int64 zaehlerStart = 0;
            // Read state: 1 collects header characters up to ':', 2 reads the length byte and one
            // more byte, and any higher value collects data characters.
            Int64 regelung = 1;

            // Both paths are in the application's start directory; the source name is fixed.
            String Datei1 = Application.StartupPath + "\\COMMANDER1.VCU";
            String Datei1Temp = Application.StartupPath + "\\COMMANDER1.TEMP";

            // Laden Updatedatei 1
            lblSchritt.Text = "Lade Updatedatei 1 von 3...";

            pgbFortschritt.Minimum = 0;
            // A Maximum of 10100 lets the value go somewhat above 10000, as the byte count can
            // after a zero length byte.
            pgbFortschritt.Maximum = 10100;
            pgbFortschritt.Value = 0;
            pgbFortschritt.Visible = true;

            protokoll.WriteLine("-----------------------------------------");
            protokoll.WriteLine("Öffene Updatedatei COMMANDER1.VCU...");
            protokoll.Flush();

            //Dateien upopen und Prüfen
            System.IO.FileInfo fInfo = new System.IO.FileInfo(Datei1);
            System.IO.FileInfo fInfoOut = new System.IO.FileInfo(Datei1Temp);
            if (!fInfo.Exists)
            {
                MessageBox.Show("Die Updatedatei COMMANDER1.VCU wurde nicht gefunden. Bitte entpacken oder laden Sie das Archiv neu.", "Fehler...", MessageBoxButtons.OK);
                protokoll.WriteLine("Fehler Updatedatei COMMANDER1.VCU wurde nicht gefunden.");
                protokoll.Flush();
                return false;
            }
            // An existing COMMANDER1.TEMP is deleted before writing. If that fails, the method
            // returns false before the source file is opened.
            if (fInfoOut.Exists)
                try
                {
                    File.Delete(Datei1Temp);
                }
                catch (Exception e)
                {
                    MessageBox.Show("Fehler beim Löschen der temporären Dateien.", "Fehler...", MessageBoxButtons.OK);
                    protokoll.WriteLine("-Fehler beim Löschen der temporären Dateien: " + e.Message + ".");
                    protokoll.Flush();
                    return false;
                }

            // Lesen und Konvertieren der Datei...
            try
            {
                // Latin-1 liest jedes Byte als ein Zeichen, auch die verschlüsselten Bytes ab 0x80.
                using (StreamReader Datei1In = new StreamReader(Datei1, System.Text.Encoding.GetEncoding(28591), false))
                {
                    // Both streams are closed by their using blocks, also when an exception leaves
                    // for the catch below.
                    using (StreamWriter Datei1Out = new StreamWriter(Datei1Temp))
                    {
                        zeilenNummer = 0;
                        nummer = 0;
                        Int64 zaehlerGesamt = 0;
                        // One character is read and dropped before the loop. It is not counted in
                        // zaehlerGesamt, so the count stays one behind the reader position.
                        s_byte = (byte)Datei1In.Read();
                        // With Latin-1, each byte of the file is one character, so the byte length
                        // from FileInfo also counts characters.
                        Int64 Filelaenge = new System.IO.FileInfo(Datei1).Length;

                        while (zaehlerGesamt < Filelaenge)
                        {
                            weiterLesen = true;
                            // Each record's header text starts with '?', so the first character
                            // read lands at index 1.
                            zeileOriginal = "?";       // Infoline

                            while (weiterLesen && zaehlerGesamt < Filelaenge)
                            {
                                switch (regelung)
                                {
                                    case 1:
                                        s_byte = (byte)Datei1In.Read();
                                        zaehlerGesamt++;
                                        zeileOriginal = zeileOriginal + (char)s_byte;
                                        laenge = 0;
                                        // A ':' ends the header text. Everything read before it,
                                        // including characters left after the previous record,
                                        // becomes part of zeileOriginal.
                                        if (s_byte == 0x3A)
                                            regelung++;             // wait for Text line in the programfile
                                        break;
                                    case 2:
                                        s_byte = (byte)Datei1In.Read();               // whrite header
                                        zaehlerGesamt++;
                                        // A length byte of 0 pushes zaehlerGesamt past Filelaenge,
                                        // which ends both loops after this step. laenge still
                                        // becomes 3 and zeileComplement stays empty, so an empty
                                        // line is written for this record.
                                        if (s_byte == 0x00)
                                            zaehlerGesamt = Filelaenge + 1;
                                        // For example, a length byte of 0x10 gives laenge 19.
                                        laenge = s_byte + 0x03;                     // Get the got of the next data block
                                        regelung++;
                                        zeileComplement = "";
                                        // The byte after the length byte is read and counted but
                                        // not stored.
                                        s_byte = (byte)Datei1In.Read();
                                        zaehlerGesamt++;
                                        break;
                                    default:
                                        s_byte = (byte)Datei1In.Read();               // Write Text/data from file
                                        zaehlerGesamt++;
                                        zeileComplement = zeileComplement + (char)s_byte;
                                        zaehlerStart++;
                                        // The record ends after exactly laenge data characters.
                                        // regelung goes back to 1, so the next record starts with
                                        // its header text.
                                        if (zaehlerStart >= laenge)
                                        {
                                            weiterLesen = false;
                                            regelung = 1;
                                            zaehlerStart = 0;
                                        }
                                        break;
                                }
                            }
                            // With Filelaenge 1000 and 250 counted bytes, the bar shows 2500.
                            // After a zero length byte the count is Filelaenge + 2, for example
                            // 1002 * 10000 / 1000 = 10020 for 1000 bytes, which still fits under
                            // the Maximum of 10100.
                            pgbFortschritt.Value = (Int32)(zaehlerGesamt * 10000 / Filelaenge);
                            pgbFortschritt.Refresh();

                            // complement zeile
                            zeilenNummer = zeilenNummer + 1;
                            // Only a record that reached its length byte is decoded; a stretch
                            // that ends before that is counted in zeilenNummer but skipped.
                            if (laenge != 0)
                            {
                                // DoEvents once per decoded record lets the form handle pending
                                // messages while the file is converted.
                                Application.DoEvents();
                                nummerAlsText = zeileOriginal;
                                // zeileOriginal is '?' plus everything read up to and including
                                // ':'. Substring(2, IndexOf(':') - 1) skips the '?' and the
                                // character after it and ends at the ':', and the loop below then
                                // leaves out that ':'. For '?X123:' this gives '123:' and nummer
                                // 123.
                                nummerAlsText = nummerAlsText.Substring(2, nummerAlsText.IndexOf(':') - 1);
                                nummer = 0;
                                for (i = 0; i < nummerAlsText.Length - 1; i++)   // ":" am Ende nicht lesen
                                {
                                    // Each character is taken as a decimal digit by subtracting
                                    // 0x30. The cast to UInt16 keeps only the low 16 bits, so a
                                    // number above 65535 wraps, and a non-digit character is not
                                    // rejected but adds its code minus 0x30.
                                    nummer = (UInt16)((nummer * 10) + nummerAlsText.ToCharArray()[i] - 0x30);
                                }
                                // The table index is the XOR of the two bytes of nummer. For
                                // nummer 300 (0x012C) it is 0x01 ^ 0x2C = 0x2D, index 45; for any
                                // nummer below 256 it is nummer itself.
                                highByte = (Byte)((nummer & 0xFF00) / 0x100);
                                lowByte = (Byte)(nummer & 0xFF);
                                highByte = (Byte)(highByte ^ lowByte);
                                charArrayZeile = zeileComplement.ToCharArray();
                                zeileComplementText = "";
                                // Every data character except the last three is XORed with the
                                // same entry tabCRC8[highByte], and the last three are dropped.
                                // With a length byte of 0x10, 19 characters were read and 16 are
                                // written.
                                for (i = 0; i < zeileComplement.Length - 3; i++)
                                {
                                    tempByte = (Byte)(charArrayZeile[i] ^ tabCRC8[highByte]);
                                    zeileComplementText = zeileComplementText + (char)tempByte;
                                }
                                // One output line per decoded record, in the order the records
                                // appear in the source file.
                                Datei1Out.WriteLine(zeileComplementText);

                                // The step label shows the record number, the table index and the
                                // decoded text for records 128, 384, 640 and so on.
                                if (zeilenNummer % 0x100 == 0x80)
                                    lblSchritt.Text = nummer.ToString() + "-" + highByte.ToString() + "-" + zeileComplementText;
                            }
                        }
                    }
                }
            }
            catch (System.IO.IOException e)
            {
                // Read errors are shown in the label, in a message box and in protokoll, and the
                // method returns false. The partly written temp file is left in place.
                lblSchritt.Text = "Fehler " + e.Message;
                MessageBox.Show("Fehler beim Lesen der Updatedatei COMMANDER1.VCU. Fehlerbeschreibung: " + e.Message, "Fehler...", MessageBoxButtons.OK);
                protokoll.WriteLine("Fehler beim Lesen der Updatedatei COMMANDER1.VCU: " + e.Message + ".");
                protokoll.Flush();
                return false;
            }
            catch (Exception e)
            {
                // Any other exception also returns false after the same three reports.
                lblSchritt.Text = "Fehler " + e.Message;
                MessageBox.Show("Fehler beim Einlesen der Updatedatei COMMANDER1.VCU. Fehlerbeschreibung: " + e.Message, "Fehler...", MessageBoxButtons.OK);
                protokoll.WriteLine("Fehler beim Einlesen der Updatedatei 2." + e.Message + ".");
                protokoll.Flush();
                return false;
            }
            // Set only on success; every failure path returns before this line.
            lblSchritt.Text = "GLEIS EINLESEN";
            return true;
        }


        // +++ UnterProgramm +++
        // Lesen der Touchcontroller Updatedatei  (Comm0nder2.vcu) und Konvertieren in die Dateiformat des Controller.
        private Boolean touchDateiKonvertieren()
        {
            // Does the same conversion as gleisDateiKonvertieren, for COMMANDER2.VCU into
            // COMMANDER2.TEMP. It has the same return rule: false for a missing source file, a
            // temp file that cannot be deleted, or a read or decoding error.
            UInt16 nummer = 0;
            // Counts records and controls the label update, as in gleisDateiKonvertieren.
            Int64 zeilenNummer = 0;
            String nummerAlsText;
            Int64 i = 0;
            Byte lowByte, highByte, tempByte, s_byte;
            Char[] charArrayZeile;
            String zeileOriginal = "";
            String zeileComplement = "";
            String zeileComplementText;
            Boolean weiterLesen;
            Int64 laenge = 0;
            Int64 zaehlerStart = 0;
            // Read state with the same meaning as in gleisDateiKonvertieren: 1 for header text, 2
            // for the length byte, higher for data.
            Int64 regelung = 1;

            // Source and temp file names for the second update file, both in the start directory.
            String Datei2 = Application.StartupPath + "\\COMMANDER2.VCU";
            String Datei2Temp = Application.StartupPath + "\\COMMANDER2.TEMP";

            // Laden Updatedatei 2
            lblSchritt.Text = "Lade Updatedatei 2 / 3...";

            pgbFortschritt.Minimum = 0;
            // Same bar range as for file 1, so a count that passes the file length still fits.
            pgbFortschritt.Maximum = 10100;
            pgbFortschritt.Value = 0;
            pgbFortschritt.Visible = true;

            protokoll.WriteLine("Öffne Updatedatei 2 / 3");
            protokoll.Flush();

            System.IO.FileInfo fInfo = new System.IO.FileInfo(Datei2);
            System.IO.FileInfo fInfoOut = new System.IO.FileInfo(Datei2Temp);
            if (!fInfo.Exists)
            {
                MessageBox.Show("Die Updatedatei COMMANDER2.VCU wurde nicht gefunden. Bitte entpacken oder laden Sie das Archiv neu.", "Fehler...", MessageBoxButtons.OK);
                protokoll.WriteLine("Die Updatedatei COMMANDER2.VCU wurde nicht gefunden.");
                protokoll.Flush();
                return false;
            }
            // An old COMMANDER2.TEMP is deleted first, and a failure to delete stops the method
            // before reading.
            if (fInfoOut.Exists)
                try
                {
                    File.Delete(Datei2Temp);
                }
                catch (Exception)
                {
                    MessageBox.Show("Fehler beim Löschen der temporären Dateien.", "Fehler...", MessageBoxButtons.OK);
                    protokoll.WriteLine("Fehler beim Löschen der temporären Dateien.");
                    protokoll.Flush();
                    return false;
                }


            // Lesen und Konvertieren der Datei...
            try
            {
                // Latin-1 liest jedes Byte als ein Zeichen, auch die verschlüsselten Bytes ab 0x80.
                using (StreamReader Datei2In = new StreamReader(Datei2, System.Text.Encoding.GetEncoding(28591), false))
                {
                    using (StreamWriter Datei2Out = new StreamWriter(Datei2Temp))
                    {
                        zeilenNummer = 0;
                        nummer = 0;
                        Int64 zaehlerGesamt = 0;
                        // The first character is read and dropped without being counted, as for
                        // file 1.
                        s_byte = (byte)Datei2In.Read();
                        Int64 Filelaenge = new System.IO.FileInfo(Datei2).Length;

                        while (zaehlerGesamt < Filelaenge)
                        {
                            weiterLesen = true;
                            zeileOriginal = "?";       // Infoline

                            while (weiterLesen && zaehlerGesamt < Filelaenge)
                            {
                                switch (regelung)
                                {
                                    case 1:
                                        s_byte = (byte)Datei2In.Read();
                                        zaehlerGesamt++;
                                        zeileOriginal = zeileOriginal + (char)s_byte;
                                        laenge = 0;
                                        // The ':' ends the header text that holds the record
                                        // number.
                                        if (s_byte == 0x3A)
                                            regelung++;             // wait for Text line in the programfile
                                        break;
                                    case 2:
                                        s_byte = (byte)Datei2In.Read();               // whrite header
                                        zaehlerGesamt++;
                                        // A zero length byte ends reading after this step, and an
                                        // empty line is written for that record.
                                        if (s_byte == 0x00)
                                            zaehlerGesamt = Filelaenge + 1;
                                        // The length byte plus 3 data characters are read; the
                                        // byte after the length byte is skipped.
                                        laenge = s_byte + 0x03;                     // Get the got of the next data block
                                        regelung++;
                                        zeileComplement = "";
                                        s_byte = (byte)Datei2In.Read();
                                        zaehlerGesamt++;
                                        break;
                                    default:
                                        s_byte = (byte)Datei2In.Read();               // Write Text/data from file
                                        zaehlerGesamt++;
                                        zeileComplement = zeileComplement + (char)s_byte;
                                        zaehlerStart++;
                                        if (zaehlerStart >= laenge)
                                        {
                                            weiterLesen = false;
                                            regelung = 1;
                                            zaehlerStart = 0;
                                        }
                                        break;
                                }
                            }
                            // Same percentage rule as for file 1: counted bytes times 10000
                            // divided by the file length.
                            pgbFortschritt.Value = (Int32)(zaehlerGesamt * 10000 / Filelaenge);
                            pgbFortschritt.Refresh();

                            // complement zeile
                            zeilenNummer = zeilenNummer + 1;
                            if (laenge != 0)
                            {
                                Application.DoEvents();
                                nummerAlsText = zeileOriginal;
                                // Takes the digits between the second character and the ':' as the
                                // record number, for example 123 from '?X123:'.
                                nummerAlsText = nummerAlsText.Substring(2, nummerAlsText.IndexOf(':') - 1);
                                nummer = 0;
                                for (i = 0; i < nummerAlsText.Length - 1; i++)   // ":" am Ende nicht lesen
                                {
                                    nummer = (UInt16)((nummer * 10) + nummerAlsText.ToCharArray()[i] - 0x30);
                                }
                                // The table index is high byte XOR low byte of the record number,
                                // for example 45 for record 300.
                                highByte = (Byte)((nummer & 0xFF00) / 0x100);
                                lowByte = (Byte)(nummer & 0xFF);
                                highByte = (Byte)(highByte ^ lowByte);
                                charArrayZeile = zeileComplement.ToCharArray();
                                zeileComplementText = "";
                                for (i = 0; i < zeileComplement.Length - 3; i++)
                                {
                                    // All data characters but the last three are XORed with one
                                    // table entry, and the last three are dropped.
                                    tempByte = (Byte)(charArrayZeile[i] ^ tabCRC8[highByte]);
                                    zeileComplementText = zeileComplementText + (char)tempByte;
                                }
                                Datei2Out.WriteLine(zeileComplementText);

                                // The label shows number, index and decoded text every 256
                                // records, starting at record 128.
                                if (zeilenNummer % 0x100 == 0x80)
                                    lblSchritt.Text = nummer.ToString() + "-" + highByte.ToString() + "-" + zeileComplementText;
                            }
                        }
                    }
                }
            }
            catch (System.IO.IOException e)
            {
                // IO errors during reading end the method with false after the label, the message
                // box and the log entry.
                lblSchritt.Text = "Fehler " + e.Message;
                MessageBox.Show("Fehler beim Lesen der Updatedatei COMMANDER2.VCU. Fehlerbeschreibung: " + e.Message, "Fehler...", MessageBoxButtons.OK);
                protokoll.WriteLine("Fehler beim Leser der Updatedatei: " + e.Message + ".");
                protokoll.Flush();
                return false;
            }
            catch (Exception e)
            {
                lblSchritt.Text = "Fehler " + e.Message;
                MessageBox.Show("Fehler beim Einlesen der Updatedatei COMMANDER2.VCU. Fehlerbeschreibung: " + e.Message, "Fehler...", MessageBoxButtons.OK);
                protokoll.WriteLine("Fehler beim Einlesen der Updatedatei: " + e.Message + ".");
                protokoll.Flush();
                return false;
            }
            // Reached only when the whole file has been read without an exception.
            lblSchritt.Text = "TOUCH EINLESEN";
            return true;
        }
    }
}
