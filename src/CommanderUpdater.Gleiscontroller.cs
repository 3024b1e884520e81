/*
 * Sends framed commands to a controller over a serial port, checks each reply, and drives a
 * line-by-line programming run on top of that. sendeNachrichtAnCommander builds and sends one
 * frame, then polls for the reply inside a step loop that calls Application.DoEvents. It validates
 * the reply and turns it into a numeric status. gleisControllerProgrammieren and its DLL twin run
 * their own step loops: Program Enable, then every data row of programmierDateiGleiscontroller,
 * then an end message, with nested retry counters. They share comPort, the protokoll log, the
 * timeout flag and counters, letzteAntwort, and the progress label and bar. The button handlers
 * start these runs and show the resulting status.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

using FTD2XX_NET;


namespace Commander_Updater
{
	public partial class CommanderUpdater : System.Windows.Forms.Form
	{
		/// <summary>
		/// A frame starts with 0x55, byte 1 is its type and byte 2 its total length, and the CRC
		/// sits in the last byte. Returns 0 on success, 1 on timeout, 3 for a wrong length, 4 for a
		/// wrong type, 5 for a bad reply CRC, and 200 or 201 on port errors. Any other value is the
		/// status byte from the reply, with 1 mapped to 2.
		/// </summary>
		UInt32 sendeNachrichtAnCommander(Byte[] nachricht, UInt32 laengeDerNachricht, UInt32 laengeDerAntwort, UInt32 intervallTimeout)
		{
			UInt32 i;
			UInt32 antwortStatus = 0;
			UInt32 ReceiveBytes;
			Byte[] receiveNachricht = new Byte[260];
			UInt32 buchs;
			Byte CRC;

			
			// Step loop: i holds the next step and 1000 ends it. A case that sets i and breaks
			// runs the new step on the next pass.
			for(i = 1; i != 1000;)
			{
				// Lets queued window events run on every pass, since step 100 can spin here until
				// the reply or the timeout arrives.
				Application.DoEvents();
				switch(i)
				{
					case 1:
						// The caller fills only bytes 0 to 2. For length 4, the CRC over bytes
						// 0..2 is written into index 3, so the same buffer can be resent after a
						// retry.
						nachricht[nachricht[2] - 1] = CRC_BERECHNEN_BYTE(nachricht, nachricht[2] - 1);
						tmrAntwortTimeout.Enabled = false;
						try {comPort.DiscardInBuffer();}
						catch(UnauthorizedAccessException ex)
						{
							protokoll.WriteLine("ComPort-Feler: " + ex.Message + ".");
							protokoll.Flush();
							// Access denied on the port leads to the recovery path in steps
							// 300/301 instead of a send.
							i = 300;
							break;
						}
						catch(Exception ex)
						{
							protokoll.WriteLine("Fehler lösche Eingangspuffer: " + ex.Message + ".");
							protokoll.Flush();
						}

						i = 2;
						break;
						
					case 2:	// Nachricht senden
						try {
							// The byte count comes from the frame's own length byte.
							comPort.Write(nachricht, 0, (int)nachricht[2]);
						}
						catch(System.IO.IOException ex)
						{
							protokoll.WriteLine("IO Fehler beim Senden der Nachricht: " + ex.Message);
							protokoll.Flush();
							antwortStatus = 201;
							i = 1000;
							break;
						}
						catch(UnauthorizedAccessException ex)
						{
							protokoll.WriteLine("ComPort-Feler: " + ex.Message + ".");
							protokoll.Flush();
							i = 300;
							break;
						}
						catch(Exception ex)
						{
							protokoll.WriteLine("Fehler beim Senden der Nachricht: " + ex.Message);
							protokoll.Flush();
							antwortStatus = 200;
							i = 1000;
							break;
						}
						
						// The flag and counter are cleared before the timer is enabled, so an
						// earlier timeout cannot end this wait at once. The wait is
						// intervallTimeout times TIMEOUT_FAKTOR; callers pass 8 for control frames
						// and 3 for data rows.
						flagAntwortTimeout = false;
						this.zaehlerTimeoutAntwort = 0;
						this.zeitTimeoutAntwort = intervallTimeout * TIMEOUT_FAKTOR;
						tmrAntwortTimeout.Enabled = true;
						i = 100;
						break;
					

					case 100:
						try {
							// Nothing is read until at least the full expected reply length is
							// buffered.
							if(comPort.BytesToRead >= laengeDerAntwort)
							{
								i = 101;
							}
						}
						catch(System.IO.IOException ex)
						{
							protokoll.WriteLine("IO Fehler beim Warten auf die Antwort: " + ex.Message);
							protokoll.Flush();
							antwortStatus = 201;
							i = 1000;
							break;
						}
						catch(UnauthorizedAccessException ex)
						{
							protokoll.WriteLine("ComPort-Feler: " + ex.Message + ".");
							protokoll.Flush();
							i = 300;
							break;
						}
						catch(Exception ex)
						{
							protokoll.WriteLine("Fehler beim Warten auf die Antwort: " + ex.Message);
							protokoll.Flush();
							antwortStatus = 200;
							i = 1000;
							break;
						}
						
						// This check runs after the byte count check, so a set timeout flag sends
						// the run to step 200 even when enough bytes arrived in the same pass.
						if(flagAntwortTimeout)
						{
							i = 200;
						}
						break;
						
					case 101:
						try {
							// Reads everything buffered, capped at the 260-byte array. Bytes past
							// the expected length are read here but are not checked or copied.
							ReceiveBytes = (uint)comPort.BytesToRead;
							if(ReceiveBytes > (uint)receiveNachricht.Length)
							{
								ReceiveBytes = (uint)receiveNachricht.Length;
							}
							
							for(buchs = 0; buchs < ReceiveBytes; buchs++)
							{
								receiveNachricht[buchs] = (Byte)comPort.ReadByte();
							}
						}
						catch(System.IO.IOException ex)
						{
							protokoll.WriteLine("IO Fehler beim Einlesen der Antwort: " + ex.Message);
							protokoll.Flush();
							antwortStatus = 201;
							i = 1000;
							break;
						}
						catch(UnauthorizedAccessException ex)
						{
							protokoll.WriteLine("ComPort-Feler: " + ex.Message + ".");
							protokoll.Flush();
							i = 300;
							break;
						}
						catch(Exception ex)
						{
							protokoll.WriteLine("Fehler beim Einlesen der Antwort: " + ex.Message);
							protokoll.Flush();
							antwortStatus = 200;
							i = 1000;
							break;
						}

						// Byte 2 of the reply must equal the expected length, for example 5 for
						// the replies to control frames.
						if(laengeDerAntwort != receiveNachricht[2])
						{
							protokoll.WriteLine("Fehler Länge in der Antwort flasch");
							protokoll.Flush();
							antwortStatus = 3;
							i = 1000;
						}
						else
						{
							// For a 5-byte reply, the CRC over bytes 0..3 is compared with byte 4.
							CRC = CRC_BERECHNEN_BYTE(receiveNachricht, receiveNachricht[2] - 1);
							if(CRC != receiveNachricht[receiveNachricht[2] - 1])
							{
								protokoll.WriteLine("Fehler CRC in der Antwort flasch");
								protokoll.Flush();
								antwortStatus = 5;
								i = 1000;
							}
							else {
								// The reply type must echo the request type or be 67; anything
								// else gives status 4.
								if((receiveNachricht[1] != nachricht[1]) && 
								   (receiveNachricht[1] != 67))
								{
									protokoll.WriteLine("Fehler Typ der Antwort flasch");
									protokoll.Flush();
									antwortStatus = 4;
									i = 1000;
								}
								else
								{
									// Copies exactly the expected length into letzteAntwort, which
									// keeps the last valid reply after this method returns.
									Array.Copy(receiveNachricht, letzteAntwort, laengeDerAntwort);
									// Byte 3 of the reply carries the device status. 1 becomes 2,
									// keeping 1 for a timeout here; other nonzero values such as
									// 100..103 pass through unchanged.
									switch(receiveNachricht[3])
									{
										case 0:
											antwortStatus = 0;
											break;
										case 1:
											antwortStatus = 2;
											break;
										default:
											antwortStatus = receiveNachricht[3];
											break;
									}
									i = 1000;
								}
							}
						}
						
						break;
						
						
					case 200:
						// The input buffer is cleared on timeout so late bytes are not read as
						// part of the next reply.
						antwortStatus = 1;
						try {comPort.DiscardInBuffer();}
						catch(UnauthorizedAccessException ex)
						{
							protokoll.WriteLine("ComPort-Fehler: " + ex.Message + ".");
							protokoll.Flush();
							i = 300;
							break;
						}
						catch(Exception)
						{
						}
						protokoll.WriteLine("Timeout beim Warten auf die Antwort.");
						protokoll.Flush();
						i = 1000;
						break;
						
					case 300:
						// Recovery re-arms the timeout and waits one full period in step 301
						// before reopening the port.
						flagAntwortTimeout = false;
						zaehlerTimeoutAntwort = 0;
						zeitTimeoutAntwort = intervallTimeout * TIMEOUT_FAKTOR;
						tmrAntwortTimeout.Enabled = true;
						i = 301;
						break;
						
					case 301:
						if(flagAntwortTimeout)
						{
							// A successful open still returns 201, and access denied also gives
							// 201; other failures give 200. In every case the frame was not
							// answered and the caller has to resend.
							try { comPort.Open();
								if(this.comPort.IsOpen)
								{
									i = 1000;
									antwortStatus = 201;
								}
							}
							catch(System.UnauthorizedAccessException)
							{
								antwortStatus = 201;
							}
							catch(Exception)
							{
								antwortStatus = 200;
							}
							i = 1000;
						}
						break;
				}
			}
			return antwortStatus;
		}


		void cmdGleiscontrollerProgrammEnable_Click(object sender, System.EventArgs e)
		{
			Byte[] nachricht = new Byte[100];
			
			nachricht[0] = 0x55;
			nachricht[1] = 0x68;
		}
		

		/// <summary>
		/// Opens the port if needed and sends a 4-byte frame of type 0x55. It then shows a message
		/// box for any nonzero status.
		/// </summary>
		void cmdTouchcontrollerProgramEnable_Click(object sender, System.EventArgs e)
		{
			Byte[] nachricht = new Byte[10];
			UInt32 status;
			
			if(comPort.IsOpen == false)
			{
				comPort.Open();
			}

			nachricht[0] = 0x55;
			nachricht[1] = 0x55;
			nachricht[2] = 4;
			
			// Expects a reply one byte longer than the request: 4 + 1 = 5, holding type, length,
			// status and CRC.
			status = sendeNachrichtAnCommander(nachricht, 4, 
			                             (uint)(nachricht[2] + 1), 8);

			// Codes 100..103 reach this switch as raw reply status bytes. Code 2 is a status byte
			// of 1 from the device.
			switch(status)
			{
				case 1:
					MessageBox.Show("Fehler Timeout eingetreten", "Fehler", MessageBoxButtons.OK);
					break;
				case 2:
					MessageBox.Show("Fehler CRC auf dem Hinweg war falsch", "Fehler", MessageBoxButtons.OK);
					break;
				case 5:
					MessageBox.Show("Fehler CRC auf dem Rückweg war falsch", "Fehler", MessageBoxButtons.OK);
					break;
				case 3:
					MessageBox.Show("Fehler die Antwort hatte die falsche Länge", "Fehler", MessageBoxButtons.OK);
					break;						
					
				case 100:
					MessageBox.Show("Fehler Program Enable Timeout ist eingetreten", "Fehler", MessageBoxButtons.OK);
					break;	
				case 101:
					MessageBox.Show("Fehler AVR Löschen Timeout ist eingetreten", "Fehler", MessageBoxButtons.OK);
					break;	
				case 102:
					MessageBox.Show("Fehler Avr Fuses schreiben Timeout ist eingetreten", "Fehler", MessageBoxButtons.OK);
					break;	
				case 103:
					MessageBox.Show("Fehler AVR Fuses verify", "Fehler", MessageBoxButtons.OK);
					break;	
				case 0:
					break;
					
					
				default:
					MessageBox.Show("Unbekannter Fehler, Fehlernummer: " + status.ToString(), "Fehler", MessageBoxButtons.OK);
					break;
			}
			
			
		}
		
		void cmdTouchcontrollerProgrammieren_Click(object sender, System.EventArgs e)
		{
			UInt32 status;
			
			// The main controller button is disabled while programming and enabled again after it.
			this.cmdHauptcontrollerProgrammieren.Enabled = false;
			// Only a status of 0 counts as success.
			status = this.touchControllerProgrammieren();
			if(status == 0)
			{
				MessageBox.Show("Der Touchcontroller wurde erfolgreich programmiert", "Touchcontroller", MessageBoxButtons.OK);
			}
			else
			{
				MessageBox.Show("Beim Programmieren des Touchcontrollers sind Fehler aufgetreten", "Fehler", MessageBoxButtons.OK);
			}
			this.cmdHauptcontrollerProgrammieren.Enabled = true;
		}
		
		void cmdGleiscontrollerProgrammieren_Click(object sender, System.EventArgs e)
		{
			UInt32 status;
		
			status = gleisControllerProgrammieren();
			if(status == 0)
			{
				MessageBox.Show("Der Gleiscontroller wurde erfolgreich programmiert", "Gleiscontroller", MessageBoxButtons.OK);
			}
			else
			{
				MessageBox.Show("Beim Programmieren des Gleiscontrollers sind Fehler aufgetreten", "Fehler", MessageBoxButtons.OK);
			}
		}
		
		/// <summary>
		/// Programs the controller from programmierDateiGleiscontroller over comPort and returns 0
		/// on success. It returns SENDE_FEHLER_KEINE_VERSUCHE_MEHR when the retries run out, or
		/// 201/200 if opening the port fails.
		/// </summary>
		UInt32 gleisControllerProgrammieren()
		{
			UInt32 antwortStatus = 0;
			UInt32 zaehler;
			UInt32 i = 1;
			// Both counters start at 3. Step 1 decrements the Program Enable counter on entry, so
			// the passes see 2, 1 and 0, and a fourth entry returns.
			int anzahlWiederholungProgEnable = 3;
			int anzahlWiederholungDatenUebertragen = 3;
			UInt32 programmierzeile = 0;
			Byte[] nachricht = new Byte[260];

			
			for(i = 1; i != 1000;)
			{
				Application.DoEvents();
				switch(i)
				{
					case 1:
						// Every restart through step 1 uses up one Program Enable attempt,
						// including restarts caused by failed data lines; with none left the run
						// ends.
						anzahlWiederholungProgEnable--;
						if(anzahlWiederholungProgEnable < 0)
						{
							return SENDE_FEHLER_KEINE_VERSUCHE_MEHR;
						}
						// Every attempt restarts from the first data row with fresh data retries.
						anzahlWiederholungDatenUebertragen = 3;
						programmierzeile = 0;
						
						lblProgrammierSchritt.Text = "Lösche Controller 1 / 3...";
						lblProgrammierSchritt.Refresh();
						pgbFortschritt.Value = 0;
						pgbFortschritt.Maximum = 10000;
						try 
						{
							// Port open errors return straight away and use no retry.
							if(comPort.IsOpen == false)
							{
								comPort.Open();
							}
						}
						catch(System.IO.IOException ex)
						{
							protokoll.WriteLine("IO Fehler beim öffnen des Comport: " + ex.Message);
							protokoll.Flush();
							i = 1000;
							return 201;
						}
						catch(Exception ex)
						{
							protokoll.WriteLine("Fehler beim öffnen des Comport: " + ex.Message);
							protokoll.Flush();
							i = 1000;
							return 200;
						}


						
						i = 100;
						break;
						
					case 100:
						// Program Enable frame, answered by a 5-byte reply.
						nachricht[0] = 0x55;
						nachricht[1] = 0x48; // Program Enable
						nachricht[2] = 4;
						
						antwortStatus = sendeNachrichtAnCommander(nachricht, 4, 
						                                          (uint)(nachricht[2] + 1), 8);
						if(antwortStatus == 0)
						{
							i = 200;
							lblProgrammierSchritt.Text = "Progammiere Controller 1 / 3...";
							lblProgrammierSchritt.Refresh();
						}
						else
						{
							protokoll.WriteLine("Fehler beim setzen des Program Enable: " + antwortStatus.ToString());
							protokoll.Flush();
							// A remaining count of 0 means the pass that just failed was the last
							// one.
							if(anzahlWiederholungProgEnable > 0)
							{
								i = 1;
							}
							else
							{
								i = 1000;
								return SENDE_FEHLER_KEINE_VERSUCHE_MEHR;
							}
						}
						break;
						
					case 200:
						// A row whose first byte is 75 marks the end of the data and leads to the
						// end message in step 300. The data phase ends only through this row.
						if(programmierDateiGleiscontroller[programmierzeile, 0] == 75)
						{
							i = 300;
							break;
						}
						else
						{
							i = 201;
						}
						
						
						// Each row is copied in full, AVR_LAENGE_ZEILE bytes, but its byte 2
						// decides how many bytes are sent. A retry passes through step 200 again
						// and recopies the row.
						for(zaehler = 0; zaehler < AVR_LAENGE_ZEILE; zaehler++)
						{
							nachricht[zaehler] = programmierDateiGleiscontroller[programmierzeile, zaehler];
						}
						break;

					case 201:
						// The counter drops before each send, so each row gets three sends. After
						// the third failure it is 0 and the run restarts at step 1 if Program
						// Enable attempts remain.
						anzahlWiederholungDatenUebertragen--;
						// Data rows wait with the shorter interval 3 and expect a 5-byte reply.
						antwortStatus = sendeNachrichtAnCommander(nachricht, nachricht[2], 5, 3);
						switch(antwortStatus)
						{
							case 0:
								programmierzeile++;
								anzahlWiederholungDatenUebertragen = 3;
								// The progress bar is refreshed only every 8 lines to keep
								// redraws cheap. It runs on a 0 to 10000 scale, so a line count
								// of half ANZAHL_PROGRAMMIER_ZEILEN_AVR shows 5000.
								if((programmierzeile % 8) == 0)
								{
									pgbFortschritt.Value = (int)(programmierzeile * 10000 / ANZAHL_PROGRAMMIER_ZEILEN_AVR);
									pgbFortschritt.Refresh();
								}
								i = 200;
								break;

							// A bad reply CRC or a timeout resends the same row while data retries
							// remain.
							case 5:
								if(anzahlWiederholungDatenUebertragen <= 0)
								{
									if(anzahlWiederholungProgEnable > 0)
									{
										i = 1;
									}
									else
									{
										i = 1000;
										return SENDE_FEHLER_KEINE_VERSUCHE_MEHR;
									}
								}
								else
								{
									i = 200;
								}
								break;

							case 1:
								if(anzahlWiederholungDatenUebertragen <= 0)
								{
									if(anzahlWiederholungProgEnable > 0)
									{
										i = 1;
									}
									else
									{
										i = 1000;
										return SENDE_FEHLER_KEINE_VERSUCHE_MEHR;
									}
								}
								else
								{
									i = 200;
								}
								break;

							// Any other error restarts at step 1, which checks the remaining
							// attempts.
							default:
								protokoll.WriteLine("Fehler beim Übertragen der Daten: " + antwortStatus.ToString());
								protokoll.Flush();
								i = 1;
								break;
						}

						break;
						
						
					// End message of type 0x49. On status 5 with retries left, i stays 300, so the
					// message is sent again on the next pass.
					case 300:
						nachricht[0] = 0x55;
						nachricht[1] = 0x49;
						nachricht[2] = 4;
						antwortStatus = sendeNachrichtAnCommander(nachricht, 4, 
						                                         (uint)(nachricht[2] + 1), 8);
						switch(antwortStatus)
						{
							case 0:
								i = 1000;
								break;
							// A CRC error on the end message resends it, three sends in all, then
							// the run starts over at step 1.
							case 5:
								anzahlWiederholungDatenUebertragen--;
								if(anzahlWiederholungDatenUebertragen <= 0)
								{
									i = 1;
								}
								break;
							default:
								protokoll.WriteLine("Fehler beim Programmieren Ende: " + antwortStatus.ToString());
								protokoll.Flush();
								i = 1;
								break;
						}
						break;
						
				}
			}
			// Reached only after the end message was acknowledged with status 0.
			lblProgrammierSchritt.Text = "Programmiere Controller 1 / 3... Fertig";
			lblProgrammierSchritt.Refresh();
			pgbFortschritt.Value = pgbFortschritt.Maximum;
			return 0;
		}
		
		/// <summary>
		/// The same step sequence, retry counts and return codes as gleisControllerProgrammieren,
		/// but sent through sendeNachrichtAnCommanderDLL. It opens no serial port itself.
		/// </summary>
		UInt32 gleisControllerProgrammierenDll()
		{
			UInt32 antwortStatus = 0;
			UInt32 zaehler;
			UInt32 i = 1;
			int anzahlWiederholungProgEnable = 3;
			int anzahlWiederholungDatenUebertragen = 3;
			UInt32 programmierzeile = 0;
			Byte[] nachricht = new Byte[260];
			
			
			for(i = 1; i != 1000;)
			{
				Application.DoEvents();
				switch(i)
				{
					case 1:
						anzahlWiederholungProgEnable--;
						if(anzahlWiederholungProgEnable < 0)
						{
							return SENDE_FEHLER_KEINE_VERSUCHE_MEHR;
						}
						anzahlWiederholungDatenUebertragen = 3;
						programmierzeile = 0;
						
						lblProgrammierSchritt.Text = "Lösche Controller 1 / 3...";
						lblProgrammierSchritt.Refresh();
						pgbFortschritt.Value = 0;
						pgbFortschritt.Maximum = 10000;

						i = 100;
						break;
						
					case 100:
						nachricht[0] = 0x55;
						nachricht[1] = 0x48; // Program Enable
						nachricht[2] = 4;
						
						antwortStatus = sendeNachrichtAnCommanderDLL(nachricht, 4, 
						                                          (uint)(nachricht[2] + 1), 8);
						if(antwortStatus == 0)
						{
							i = 200;
							lblProgrammierSchritt.Text = "Progammiere Controller 1 / 3...";
							lblProgrammierSchritt.Refresh();
						}
						else
						{
							protokoll.WriteLine("Fehler beim setzen des Program Enable: " + antwortStatus.ToString());
							protokoll.Flush();
							if(anzahlWiederholungProgEnable > 0)
							{
								i = 1;
							}
							else
							{
								i = 1000;
								return SENDE_FEHLER_KEINE_VERSUCHE_MEHR;
							}
						}
						break;
						
					case 200:
						if(programmierDateiGleiscontroller[programmierzeile, 0] == 75)
						{
							i = 300;
							break;
						}
						else
						{
							i = 201;
						}
						
						
						for(zaehler = 0; zaehler < AVR_LAENGE_ZEILE; zaehler++)
						{
							nachricht[zaehler] = programmierDateiGleiscontroller[programmierzeile, zaehler];
						}
						break;

					case 201:
						anzahlWiederholungDatenUebertragen--;
						antwortStatus = sendeNachrichtAnCommanderDLL(nachricht, nachricht[2], 5, 3);
						switch(antwortStatus)
						{
							case 0:
								programmierzeile++;
								anzahlWiederholungDatenUebertragen = 3;
								if((programmierzeile % 8) == 0)
								{
									pgbFortschritt.Value = (int)(programmierzeile * 10000 / ANZAHL_PROGRAMMIER_ZEILEN_AVR);
									pgbFortschritt.Refresh();
								}
								i = 200;
								break;

							case 5:
								if(anzahlWiederholungDatenUebertragen <= 0)
								{
									if(anzahlWiederholungProgEnable > 0)
									{
										i = 1;
									}
									else
									{
										i = 1000;
										return SENDE_FEHLER_KEINE_VERSUCHE_MEHR;
									}
								}
								else
								{
									i = 200;
								}
								break;

							case 1:
								if(anzahlWiederholungDatenUebertragen <= 0)
								{
									if(anzahlWiederholungProgEnable > 0)
									{
										i = 1;
									}
									else
									{
										i = 1000;
										return SENDE_FEHLER_KEINE_VERSUCHE_MEHR;
									}
								}
								else
								{
									i = 200;
								}
								break;

							default:
								protokoll.WriteLine("Fehler beim Übertragen der Daten: " + antwortStatus.ToString());
								protokoll.Flush();
								i = 1;
								break;
						}

						break;
						
						
					case 300:
						nachricht[0] = 0x55;
						nachricht[1] = 0x49;
						nachricht[2] = 4;
						antwortStatus = sendeNachrichtAnCommanderDLL(nachricht, 4, 
						                                         (uint)(nachricht[2] + 1), 8);
						switch(antwortStatus)
						{
							case 0:
								i = 1000;
								break;
							case 5:
								anzahlWiederholungDatenUebertragen--;
								if(anzahlWiederholungDatenUebertragen <= 0)
								{
									i = 1;
								}
								break;
							default:
								protokoll.WriteLine("Fehler beim Programmieren Ende: " + antwortStatus.ToString());
								protokoll.Flush();
								i = 1;
								break;
						}
						break;
						
				}
			}
			lblProgrammierSchritt.Text = "Programmiere Controller 1 / 3... Fertig";
			lblProgrammierSchritt.Refresh();
			pgbFortschritt.Value = pgbFortschritt.Maximum;
			return 0;
		}
		
	
		/// <summary>
		/// Loads the update file. On success it only disables buttons: serial programming when
		/// comPortCommander is 0, and DLL programming when ftdiSerienNummer is empty. It never
		/// enables a button here.
		/// </summary>
		void cmdHauptcontrollerDateiOeffnen_Click(object sender, System.EventArgs e)
		{
			if(hauptcontrollerDateiOeffnen(true) == true)
			{
				if(comPortCommander == 0)
				{
					this.cmdHauptcontrollerProgrammieren.Enabled = false;
				}
				if(ftdiSerienNummer.Equals(""))
				{
					this.cmdHauptcontrollerProgrammierenDLL.Enabled = false;
				}
			}
			else
			{
				// On a failed load, both programming buttons are disabled before the message
				// appears.
				this.cmdHauptcontrollerProgrammieren.Enabled = false;
				this.cmdHauptcontrollerProgrammierenDLL.Enabled = false;
				MessageBox.Show("Die Updatedatei enthält Fehler. Bitte laden Sie das Update erneut herunter und versuchen es dann noch einmal.", "Fehler...", MessageBoxButtons.OK);	
			}
			
		}
	}
	
}
