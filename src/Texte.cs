/*
 * Supplies the backup tool's user-facing strings in the language chosen for an instance. These
 * cover dialog captions, menu labels, progress texts for loading, saving, backing up and sending
 * each data part, step counters and error and success messages. One integer field holds the
 * language: the constructors and setzeSprache write it, and each getter switches on it at call
 * time. A language change therefore affects texts fetched afterwards, but not strings already
 * handed out. Only the English code has its own branch; every other value, valid or not, lands in
 * a default branch that returns German. A few getters ignore the language and return one fixed
 * string.
 */
using System;

namespace Commander_Updater
{
    /// <summary>
    /// Text provider with state: callers keep an instance and ask it for each label or message when
    /// they need one. The class is not static, so two instances can hold different languages at the
    /// same time without affecting each other.
    /// </summary>
    class Texte
    {
        #region Konstanten
        /// <summary>
        /// Language codes are plain ints from 0 to 6, accepted by setzeSprache. German being 0
        /// matters because it is the value the parameterless constructor sets and the fallback for
        /// any unknown code.
        /// </summary>
        public const int SPRACHE_DEUTSCH = 0;
        /// <summary>
        /// This is the only code that any getter tests for: a getter returns its English text
        /// exactly when the stored value equals 1, and German for every other stored value.
        /// </summary>
        public const int SPRACHE_ENGLISCH = 1;
        /// <summary>
        /// French through Norwegian (codes 2 to 6) are accepted and stored by setzeSprache, but no
        /// getter has a case for them. They reach the default branches and therefore produce the
        /// German texts.
        /// </summary>
        public const int SPRACHE_FRANZOESISCH = 2;
        public const int SPRACHE_NIEDERLAENDISCH = 3;
        public const int SPRACHE_SCHWEDISCH = 4;
        public const int SPRACHE_SPANISCH = 5;
        public const int SPRACHE_NORWEGISCH = 6;
        #endregion

        #region private Felder
        /// <summary>
        /// Current language code, read by every localized getter on each call. Only the
        /// constructors and setzeSprache write it. It can hold any int the second constructor was
        /// given, including values outside 0 to 6.
        /// </summary>
        int aktuelleSprache;
        #endregion

        #region Konstruktoren
        /// <summary>
        /// Starts in German. This matches what setzeSprache stores when it receives an unknown
        /// code, so a fresh instance and a reset one behave alike.
        /// </summary>
        public Texte()
        {
            aktuelleSprache = SPRACHE_DEUTSCH;
        }

        /// <summary>
        /// Stores the code without the range check that setzeSprache applies. For example, new
        /// Texte(9) keeps 9. Because 9 is not 1, every getter still returns German, so the visible
        /// result matches setzeSprache(9), which would store 0 instead.
        /// </summary>
        public Texte(int sprache)
        {
            aktuelleSprache = sprache;
        }
        #endregion

        #region Methoden

        #region Set-Methoden
        /// <summary>
        /// Switches the language for all later getter calls on this instance. Texts that were
        /// already returned and put on screen are not updated by this call; callers must fetch them
        /// again to relabel anything.
        /// </summary>
        public void setzeSprache(int sprache)
        {
            // The seven cases map each known code onto itself; any other int, negative or above 6,
            // goes to default. Example: setzeSprache(4) stores 4, while setzeSprache(12) or
            // setzeSprache(-1) stores 0.
            switch (sprache)
            {
                case SPRACHE_DEUTSCH:
                case SPRACHE_ENGLISCH:
                case SPRACHE_FRANZOESISCH:
                case SPRACHE_NIEDERLAENDISCH:
                case SPRACHE_SCHWEDISCH:
                case SPRACHE_SPANISCH:
                case SPRACHE_NORWEGISCH:
                    this.aktuelleSprache = sprache;
                    break;
                default:
                    // An unknown code resets the language to German instead of keeping the
                    // previous one. So after English was selected, passing a bad value switches
                    // all later texts back to German.
                    this.aktuelleSprache = SPRACHE_DEUTSCH;
                    break;
            }
        }
        #endregion

        #region Get-Methoden

        #region Dialoge, Fehlermeldungen, Hinweismeldungen und Warnungen
        /// <summary>
        /// Short heading ending in three dots. Like every localized getter below, it uses a two-way
        /// switch: case 1 returns English, and the default branch returns German for all other
        /// codes.
        /// </summary>
        public String getTextFehler()
        {
            // The field is read fresh on each call with no caching, so the result always reflects
            // the latest setzeSprache call on this instance.
            switch (this.aktuelleSprache)
            {
                case SPRACHE_ENGLISCH:
                    return "Error...";
                default:
                    return "Fehler...";
            }
        }

        /// <summary>
        /// Warning heading built the same way as getTextFehler, with the same three-dot ending in
        /// both languages.
        /// </summary>
        public String getTextWarnung()
        {
            switch (this.aktuelleSprache)
            {
                case SPRACHE_ENGLISCH:
                    return "Warning...";
                default:
                    return "Warnung...";
            }
        }

        /// <summary>
        /// Gibt den Text für den Hinweis an, dass die Datensicherung nicht ausgeführt
        /// werden kann, da sich der Commander nicht im Menü Datensicherung befindet
        /// zurück.
        /// </summary>
        /// <returns>String Hinweistext</returns>
        public String getTextHinweisCommanderFalscherModus()
        {
            // Message lines are separated by \n\r. The doubled separator leaves an empty line
            // between the statement that the device is in the wrong menu and the instruction to
            // switch menus and start again.
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "The program could find a Commander. But the Commander is not in the back up menu!\n\r" +
                           "\n\r" +
                           "Go to the back up menu and restart the back up again.";
                default:
                    return "Es wurde ein Commander gefunden. Aber der Commander befindet sich nicht Back Up-Menü!\n\r" +
                           "\n\r" +
                           "Wechseln Sie in das Menü Datensicherung auf dem Commander und starten Sie die Datensicherung erneut.";
            }
        }

        /// <summary>
        /// Gibt den Text für den Hinweis, dass kein Commander gefunden wurde zurück.
        /// </summary>
        /// <returns>String Text</returns>
        public String getTextHinweisKeinCommanderGefunden()
        {
            // One-sentence message with no line breaks. Unlike the wrong-menu hint above, it only
            // reports the failed connection and gives no next step.
            switch (this.aktuelleSprache)
            {
                case SPRACHE_ENGLISCH:
                    return "The program could not open a connection to a Commander.";
                default:
                    return "Es konnte keine Verbindung zum Commander hergestellt werden!";
            }
        }
        #endregion

        #region allgemeine Programmtexte

        /// <summary>
        /// Most labels in this region are short phrases without trailing dots or line breaks, so
        /// callers can place them on controls as they are.
        /// </summary>
        public String getTextDatensicherungStarten()
        {
            switch (this.aktuelleSprache)
            {
                case SPRACHE_ENGLISCH:
                    return "starting data back up";
                default:
                    return "Datensicherung starten";
            }
        }

        /// <summary>
        /// Directory-selection label; English on code 1, German otherwise.
        /// </summary>
        public String getTextVerzeichnisWaehlen()
        {
            switch (this.aktuelleSprache)
            {
                case SPRACHE_ENGLISCH:
                    return "choose directory";
                default:
                    return "Verzeichnis wählen";
            }
        }

        /// <summary>
        /// The German text ends in a colon and the English one does not. A caller that appends a
        /// file name therefore gets a different separator in each language.
        /// </summary>
        public String getTextBackUpDatei()
        {
            switch (this.aktuelleSprache)
            {
                case SPRACHE_ENGLISCH:
                    return "back up file";
                default:
                    return "Back Up Datei:";
            }
        }

        /// <summary>
        /// Both variants end in a colon, so the label can stand directly in front of a path shown
        /// after it.
        /// </summary>
        public String getTextBackUpVerzeichnis()
        {
            switch (this.aktuelleSprache)
            {
                case SPRACHE_ENGLISCH:
                    return "back up directory:";
                default:
                    return "Back Up Verzeichnis:";
            }
        }

        /// <summary>
        /// Label for restoring backup data; same two-way switch as the other labels.
        /// </summary>
        public String getTextDatenZurueckspielen()
        {
            switch (this.aktuelleSprache)
            {
                case SPRACHE_ENGLISCH:
                    return "restore back up data";
                default:
                    return "Daten zurückspielen";
            }           
        }

        /// <summary>
        /// The ampersand is part of the returned text. A control that treats &amp; as an access-key
        /// marker takes the letter after it: the leading E in English and the second e in German.
        /// </summary>
        public String getTextBeenden()
        {
            switch (this.aktuelleSprache)
            {
                case SPRACHE_ENGLISCH:
                    return "&Exit";
                default:
                    return "Be&enden";
            }     
        }

        /// <summary>
        /// Marked letter differs per language: L in English and S in German. An access key derived
        /// from this text therefore changes when the language changes.
        /// </summary>
        public String getTextSprache()
        {
            switch (this.aktuelleSprache)
            {
                case SPRACHE_ENGLISCH:
                    return "&Language";
                default:
                    return "&Sprache";
            }      
        }

        /// <summary>
        /// Language-neutral: there is no switch, so the same arrow text is returned whatever
        /// aktuelleSprache holds.
        /// </summary>
        public String getTextCommanderAufPc()
        {
            return "Commander => PC";
        }

        /// <summary>
        /// Reverse direction of getTextCommanderAufPc, and equally independent of the language.
        /// </summary>
        public String getTextPCAufCommander()
        {
            return "PC => Commander";
        }

        public String getTextInfo()
        {
            switch (this.aktuelleSprache)
            {
                case SPRACHE_ENGLISCH:
                    return "&About";
                default:
                    return "&Info";
            }           
        }

        /// <summary>
        /// Reads aktuelleSprache without this. and uses the qualified constant
        /// Texte.SPRACHE_ENGLISCH. Both refer to the same field and value as the other getters, so
        /// the behaviour is identical.
        /// </summary>
        public string getTextProfiEinstellungen()
        {
            switch (aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Advanced settings";
                default:
                    return "Erweiterte Einstellungen";
            }
        }

        /// <summary>
        /// Heading for the mode choice; it pairs with getTextStandardModus and getTextProfiModus,
        /// which supply the two options.
        /// </summary>
        public string getTextModus()
        {
            switch (aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Mode";
                default:
                    return "Modus";
            }
        }

        /// <summary>
        /// First of the two mode names; its counterpart getTextProfiModus sits at the end of this
        /// region.
        /// </summary>
        public string getTextStandardModus()
        {
            switch (aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Standard mode";
                default:
                    return "Standardmodus";
            }
        }

        /// <summary>
        /// Short form without trailing dots. getTextSpeicherBackUpDatei further down returns a
        /// longer progress text for a similar step; they are separate methods and callers choose
        /// one.
        /// </summary>
        public String getTextSpeichereBackUpDatei()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving back up file";
                default:
                    return "Speichere Back Up Datei";
            }   
        }

        /// <summary>
        /// First of a family of save-failure messages. All share the same opening line and use a
        /// middle line that names the part that failed. English ends in 'Error:' with no break,
        /// while German ends in 'Fehler:' followed by \n\r. Any detail appended by a caller follows
        /// on the same line in English and on a new line in German.
        /// </summary>
        public String getHinweisFehlerSpeichernBackUpDateiBeschreibung()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "There was an error saving the back up file.\n\r" +
                           "The desciprtion could not be saved.\n\r" +
                           "Error:";
                default:
                    return "Es ist ein Fehler beim Speichern der Back Up Datei aufgetreten.\n\r" +
                           "Die Beschreibung konnte nicht gespeichert werden.\n\r" +
                           "Fehler:\n\r";
            }
        }

        /// <summary>
        /// Same three-line layout as the description message; only the middle line changes, here
        /// naming a single locomotive.
        /// </summary>
        public String getHinweisFehlerSpeichernBackUpDateiLok()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "There was an error saving the back up file.\n\r" +
                           "A loco could not be saved.\n\r" +
                           "Error:";
                default:
                    return "Es ist ein Fehler beim Speichern der Back Up Datei aufgetreten.\n\r" +
                           "Eine Lokomotive konnte nicht gespeichert werden.\n\r" +
                           "Fehler:\n\r";
            }
        }

        /// <summary>
        /// Middle line names a locomotive picture; the first and last lines match the rest of the
        /// family.
        /// </summary>
        public String getHinweisFehlerSpeichernBackUpDateiLokBilder()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "There was an error saving the back up file.\n\r" +
                           "A loco picture could not be saved.\n\r" +
                           "Error:";
                default:
                    return "Es ist ein Fehler beim Speichern der Back Up Datei aufgetreten.\n\r" +
                           "Ein Lokbild konnte nicht gespeichert werden.\n\r" +
                           "Fehler:\n\r";
            }
        }

        /// <summary>
        /// The English middle line names a switch or signal, while the German names only the
        /// switch. Each language is returned exactly as written, with no shared wording.
        /// </summary>
        public String getHinweisFehlerSpeichernBackUpDateiWeiche()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "There was an error saving the back up file.\n\r" +
                           "A switch or signal could not be saved.\n\r" +
                           "Error:";
                default:
                    return "Es ist ein Fehler beim Speichern der Back Up Datei aufgetreten.\n\r" +
                           "Eine Weiche konnte nicht gespeichert werden.\n\r" +
                           "Fehler:\n\r";
            }
        }

        /// <summary>
        /// Middle line names a track diagram; layout and closing error label as in the family
        /// above.
        /// </summary>
        public String getHinweisFehlerSpeichernBackUpDateiGleisplan()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "There was an error saving the back up file.\n\r" +
                           "A track diagram could not be saved.\n\r" +
                           "Error:";
                default:
                    return "Es ist ein Fehler beim Speichern der Back Up Datei aufgetreten.\n\r" +
                           "Ein Gleisplan konnte nicht gespeichert werden.\n\r" +
                           "Fehler:\n\r";
            }
        }

        /// <summary>
        /// Middle line names a route; otherwise identical to its neighbours.
        /// </summary>
        public String getHinweisFehlerSpeichernBackUpDateiFahrstrasse()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "There was an error saving the back up file.\n\r" +
                           "A route could not be saved.\n\r" +
                           "Error:";
                default:
                    return "Es ist ein Fehler beim Speichern der Back Up Datei aufgetreten.\n\r" +
                           "Eine Fahrstrasse konnte nicht gespeichert werden.\n\r" +
                           "Fehler:\n\r";
            }
        }

        /// <summary>
        /// Middle line names the illumination of a route; otherwise identical to its neighbours.
        /// </summary>
        public String getHinweisFehlerSpeichernBackUpDateiFahrstrassenAusleuchtung()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "There was an error saving the back up file.\n\r" +
                           "A illumination of a route could not be saved.\n\r" +
                           "Error:";
                default:
                    return "Es ist ein Fehler beim Speichern der Back Up Datei aufgetreten.\n\r" +
                           "Die Ausleuchtung einer Fahrstrasse konnte nicht gespeichert werden.\n\r" +
                           "Fehler:\n\r";
            }
        }

        /// <summary>
        /// Middle line names a feedback contact; same opening and closing lines as the rest of the
        /// family.
        /// </summary>
        public String getHinweisFehlerSpeichernBackUpDateiRueckmeldung()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "There was an error saving the back up file.\n\r" +
                           "A feedback contact could not be saved.\n\r" +
                           "Error:";
                default:
                    return "Es ist ein Fehler beim Speichern der Back Up Datei aufgetreten.\n\r" +
                           "Ein Rückmeldekontatk konnte nicht gespeichert werden.\n\r" +
                           "Fehler:\n\r";
            }
        }

        /// <summary>
        /// Middle line names the system settings. The German verb is plural here because the
        /// subject is plural.
        /// </summary>
        public String getHinweisFehlerSpeichernBackUpDateiSystemEinstellungen()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "There was an error saving the back up file.\n\r" +
                           "Tje system configuration could not be saved.\n\r" +
                           "Error:";
                default:
                    return "Es ist ein Fehler beim Speichern der Back Up Datei aufgetreten.\n\r" +
                           "Die Systemeinstellungen konnten nicht gespeichert werden.\n\r" +
                           "Fehler:\n\r";
            }
        }

        /// <summary>
        /// Middle line names a locomotive list.
        /// </summary>
        public String getHinweisFehlerSpeichernBackUpDateiLokListen()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "There was an error saving the back up file.\n\r" +
                           "A loco list could not be saved.\n\r" +
                           "Error:";
                default:
                    return "Es ist ein Fehler beim Speichern der Back Up Datei aufgetreten.\n\r" +
                           "Eine Lokliste konnte nicht gespeichert werden.\n\r" +
                           "Fehler:\n\r";
            }
        }

        /// <summary>
        /// LSB is kept as-is in both languages; only the surrounding words are translated.
        /// </summary>
        public String getHinweisFehlerSpeichernBackUpDateiLSBKonfiguration()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "There was an error saving the back up file.\n\r" +
                           "The LSB configuration could not be saved.\n\r" +
                           "Error:";
                default:
                    return "Es ist ein Fehler beim Speichern der Back Up Datei aufgetreten.\n\r" +
                           "Die LSB-Konfiguration konnte nicht gespeichert werden.\n\r" +
                           "Fehler:\n\r";
            }
        }

        /// <summary>
        /// Counterpart of the LSB message, with HSB in the middle line.
        /// </summary>
        public String getHinweisFehlerSpeichernBackUpDateiHSBKonfiguration()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "There was an error saving the back up file.\n\r" +
                           "The HSB configuration could not be saved.\n\r" +
                           "Error:";
                default:
                    return "Es ist ein Fehler beim Speichern der Back Up Datei aufgetreten.\n\r" +
                           "Die HSB-Konfiguration konnte nicht gespeichert werden.\n\r" +
                           "Fehler:\n\r";
            }
        }

        /// <summary>
        /// Two-line form with no middle line naming a data part. It keeps the same break difference
        /// at the error label as the family above.
        /// </summary>
        public String getHinweisFehlerSpeichernBackUpDatei()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "There was an error saving the back up file.\n\r" +
                           "Error:";
                default:
                    return "Es ist ein Fehler beim Speichern der Back Up Datei aufgetreten.\n\r" +
                           "Fehler:\n\r";
            }
        }

        /// <summary>
        /// Second mode name, paired with getTextStandardModus under the getTextModus heading.
        /// </summary>
        public String getTextProfiModus()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Advanced mode";
                default:
                    return "Profimodus";
            }
        }
        #endregion

        /// <summary>
        /// Loading progress text; the trailing dots appear in both languages.
        /// </summary>
        public String getTextLadeBackUpDatei()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Loading back up file...";
                default:
                    return "Lade Back Up Datei...";
            }    
        }

        

        /// <summary>
        /// The English text is identical to
        /// getHinweisFehlerSicherungsdateiKonnteNichtGelesenWerden; only the German wording
        /// differs. Unlike the save-failure messages, both languages end with a break after the
        /// error label.
        /// </summary>
        public String getHinweisFehlerLesenDesBackUps()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "The back up file could not be read correctly.\n\r" +
                           "Error:\n\r";
                default:
                    return "Beim Lesen der Back Up Datei sind Fehler aufgetreten.\n\r" +
                           "Fehler:\n\r";
            }   
        }

        

        /// <summary>
        /// Loading text for the LSB configuration; getTextLadeHSBKonfiguration mirrors it for HSB.
        /// </summary>
        public String getTextLadeLSBKonfiguration()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Loading LSB configuration...";
                default:
                    return "Lade LSB-konfiguration...";
            } 
        }

        /// <summary>
        /// HSB counterpart of the LSB loading text, with the same structure.
        /// </summary>
        public String getTextLadeHSBKonfiguration()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Loading HSB configuration...";
                default:
                    return "Lade HSB-konfiguration...";
            } 
        }

        /// <summary>
        /// Loading text for locomotive pictures, in the same style as the other loading texts.
        /// </summary>
        public String getTextLadeLokbilder()
        {
             switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Loading loco pictures...";
                default:
                    return "Lade Lokbilder...";
            } 
        }

        /// <summary>
        /// Start of the Uebertrage progress texts, one per data part, each ending in three dots.
        /// Parallel Speichere and Sichere families below cover the same parts, so a new data part
        /// usually needs a text in each family that callers show.
        /// </summary>
        public String getTextUebertrageLokomotiven()
        {
          switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Sending loco data...";
                default:
                    return "Übertrage Lokomotiven...";
            } 
        }

        /// <summary>
        /// Sending text for switches; the English wording is singular while the German is plural.
        /// </summary>
        public String getTextUebertrageWeichen()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Sending switch...";
                default:
                    return "Übertrage Weichen...";
            } 
        }

        /// <summary>
        /// Sending text for track diagrams.
        /// </summary>
        public String getTextUebertrageGleisplaene()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Sending track diagrams...";
                default:
                    return "Übertrage Gleispläne...";
            } 
        }

        /// <summary>
        /// Sending text for routes.
        /// </summary>
        public String getTextUebertrageFahrstrassen()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Sending route data...";
                default:
                    return "Übertrage Fahrstrassen...";
            } 
        }

        /// <summary>
        /// Sending text for route illumination.
        /// </summary>
        public String getTextUebertrageAusleuchtungFahrstrassen()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Sending route illumination...";
                default:
                    return "Übertrage Fahrstrassenausleuchtung...";
            } 
        }

        /// <summary>
        /// Sending text for feedback data.
        /// </summary>
        public String getTextUebertrageRueckmeldung()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Sending feedback data...";
                default:
                    return "Übertrage Rückmeldung...";
            }         
        }

        /// <summary>
        /// Sending text for locomotive pictures.
        /// </summary>
        public String getTextUebertrageLokbilder()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Sending loco pictures...";
                default:
                    return "Übertrage Lokbilder...";
            }           
        }

        /// <summary>
        /// Sending text for the system settings.
        /// </summary>
        public String getTextUebertrageSystemeinstellungen()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Sending system configuration...";
                default:
                    return "Übertrage Systemeinstellungen...";
            }       
        }

        /// <summary>
        /// Sending text for the LSB configuration, with LSB unchanged in both languages.
        /// </summary>
        public String getTextUebertrageLSBKonfiguration()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Sending LSB configuration...";
                default:
                    return "Übertrage LSB-Konfiguration...";
            }       
        }

        /// <summary>
        /// HSB counterpart of getTextUebertrageLSBKonfiguration.
        /// </summary>
        public String getTextUebertrageHSBKonfiguration()
        {
           switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Sending HSB configuration...";
                default:
                    return "Übertrage HSB-Konfiguration...";
            }        
        }

        /// <summary>
        /// Sending text for locomotive lists; it completes the Uebertrage family.
        /// </summary>
        public String getTextUebertrageLoklisten()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Sending loco lists...";
                default:
                    return "Übertrage Loklisten...";
            }              
        }

        /// <summary>
        /// Start of the Speichere progress texts, which parallel the Uebertrage family part by
        /// part.
        /// </summary>
        public String getTextSpeichereLokomotiven()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving locos...";
                default:
                    return "Speichere Lokomotiven...";
            }             
        }

        /// <summary>
        /// Saving text for switches.
        /// </summary>
        public String getTextSpeichereWeichen()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving switches...";
                default:
                    return "Speichere Weichen...";
            }               
        }

        /// <summary>
        /// Saving text for track diagrams. The English text equals the one from
        /// getTextSichereGleisplaene, but the German text does not.
        /// </summary>
        public String getTextSpeichereGleisplaene()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving track diagrams...";
                default:
                    return "Speichere Gleispläne...";
            }          
        }

        /// <summary>
        /// Saving text for routes.
        /// </summary>
        public String getTextSpeichereFahrstrassen()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving routes...";
                default:
                    return "Speichere Fahrstrassen...";
            }       
        }

        /// <summary>
        /// Singular form. getTextSpeichereFahrstrassenAusleuchtungen below is a separate method
        /// with its own wording for the same part.
        /// </summary>
        public String getTextSpeichereFahrstrassenAusleuchtung()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving illumination of the routes...";
                default:
                    return "Speichere Ausleuchtung der Fahrstrassen...";
            }        
        }

        /// <summary>
        /// Saving text for locomotive pictures.
        /// </summary>
        public String getTextSpeichereLokbilder()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving loco pictures...";
                default:
                    return "Speichere Lokbilder...";
            }    
        }

        /// <summary>
        /// Saving text for the LSB configuration.
        /// </summary>
        public String getTextSpeichereLSBKonfiguration()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving LSB configuration...";
                default:
                    return "Speichere LSB-Konfiguration...";
            }      
        }

        /// <summary>
        /// Saving text for the HSB configuration.
        /// </summary>
        public String getTextSpeichereHSBKonfiguration()
        {
           switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving HSB configuration...";
                default:
                    return "Speichere HSB-Konfiguration...";
            }        
        }

        /// <summary>
        /// Saving text for the system settings.
        /// </summary>
        public String getTextSpeichereSystemeinstellungen()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving system configuration...";
                default:
                    return "Speichere Systemeinstellungen...";
            }            
        }

        /// <summary>
        /// Progress text for the closing step of a backup;
        /// getHinweisFehlerSpeichernDatensicherungAbschliessen is the matching failure message.
        /// </summary>
        public String getTextDatensicherungAbschliessen()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Finishing back up...";
                default:
                    return "Datensicherung abschliessen...";
            }         
        }

        /// <summary>
        /// The method name contains ü. The German text is the same as the one from
        /// getTextSpeichereRueckmeldung, so either method gives the same German label.
        /// </summary>
        public String getTextSpeichereRückmeldung()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving feedback data...";
                default:
                    return "Speichere Rückmeldung...";
            }        
        }

        /// <summary>
        /// Plural counterpart of getTextSpeichereFahrstrassenAusleuchtung, with its own separate
        /// wording in both languages.
        /// </summary>
        public String getTextSpeichereFahrstrassenAusleuchtungen()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving route illuminations...";
                default:
                    return "Speichere Fahrstrassenausleuchtungen...";
            }          
        }

        /// <summary>
        /// Saving text for locomotive lists.
        /// </summary>
        public String getTextSpeichereLoklisten()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving loco lists...";
                default:
                    return "Speichere Loklisten...";
            }           
        }

        /// <summary>
        /// ASCII-named variant of getTextSpeichereRückmeldung; the German texts of the two methods
        /// are identical.
        /// </summary>
        public String getTextSpeichereRueckmeldung()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving feedbakc data...";
                default:
                    return "Speichere Rückmeldung...";
            }           
        }

        /// <summary>
        /// Start of the abort-message family. Each has three lines: the failing part, a note that
        /// the transfer stopped, and a request to restart. Unlike the save-failure messages above,
        /// these end in a full sentence rather than an error label.
        /// </summary>
        public String getHinweisFehlerSpeichernLokomotiven()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Error while saving the locomotives.\n\r" +
                           "The back up was abroted.\n\r" +
                           "Please restart the back up again.";
                default:
                    return "Fehler beim Speichern der Lokomotiven.\n\r" +
                           "Die Übertragung wurde abgeborchen.\n\r" +
                           "Bitte starten Sie das Back Up erneut.";
            }         
        }

        /// <summary>
        /// Abort message for switches, in the same three-line layout.
        /// </summary>
        public String getHinweisFehlerSpeichernWeichen()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Error while saving the switches.\n\r" +
                           "The back up was abroted.\n\r" +
                           "Please restart the back up again.";
                default:
                    return "Fehler beim Speichern der Weichen.\n\r" +
                           "Die Übertragung wurde abgeborchen.\n\r" +
                           "Bitte starten Sie das Back Up erneut.";
            } 
        }

        /// <summary>
        /// Abort message for track diagrams.
        /// </summary>
        public String getHinweisFehlerSpeichernGleisplaene()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Error while saving the track diagrams.\n\r" +
                           "The back up was abroted.\n\r" +
                           "Please restart the back up again.";
                default:
                    return "Fehler beim Speichern der Gleispläne.\n\r" +
                           "Die Übertragung wurde abgeborchen.\n\r" +
                           "Bitte starten Sie das Back Up erneut.";
            } 
        }

        /// <summary>
        /// Abort message for feedback data.
        /// </summary>
        public String getHinweisFehlerSpeichernRueckmdelung()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Error while saving the feedback data.\n\r" +
                           "The back up was abroted.\n\r" +
                           "Please restart the back up again.";
                default:
                    return "Fehler beim Speichern der Rückmeldung.\n\r" +
                           "Die Übertragung wurde abgeborchen.\n\r" +
                           "Bitte starten Sie das Back Up erneut.";
            } 
        }

        /// <summary>
        /// Abort message for routes.
        /// </summary>
        public String getHinweisFehlerSpeichernFahrstrassen()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Error while saving the route data.\n\r" +
                           "The back up was abroted.\n\r" +
                           "Please restart the back up again.";
                default:
                    return "Fehler beim Speichern der Fahrstrassen.\n\r" +
                           "Die Übertragung wurde abgeborchen.\n\r" +
                           "Bitte starten Sie das Back Up erneut.";
            }      
        }

        /// <summary>
        /// Abort message for route illumination.
        /// </summary>
        public String getHinweisFehlerSpeichernFahrstrassenausleuchtung()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Error while saving the route illuminations.\n\r" +
                           "The back up was abroted.\n\r" +
                           "Please restart the back up again.";
                default:
                    return "Fehler beim Speichern der Fahrstrassenausleuchtung.\n\r" +
                           "Die Übertragung wurde abgeborchen.\n\r" +
                           "Bitte starten Sie das Back Up erneut.";
            }     
        }
        
        /// <summary>
        /// Abort message for the LSB configuration.
        /// </summary>
        public String getHinweisFehlerSpeichernLSBKonfiguration()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Error while saving the LSB configuration.\n\r" +
                           "The back up was abroted.\n\r" +
                           "Please restart the back up again.";
                default:
                    return "Fehler beim Speichern der LSB Konfiguration.\n\r" +
                           "Die Übertragung wurde abgeborchen.\n\r" +
                           "Bitte starten Sie das Back Up erneut.";
            } 
        }

        /// <summary>
        /// Abort message for the HSB configuration.
        /// </summary>
        public String getHinweisFehlerSpeichernHSBKonfiguration()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Error while saving the HSB configuration.\n\r" +
                           "The back up was abroted.\n\r" +
                           "Please restart the back up again.";
                default:
                    return "Fehler beim Speichern der HSB Konfiguration.\n\r" +
                           "Die Übertragung wurde abgeborchen.\n\r" +
                           "Bitte starten Sie das Back Up erneut.";
            } 
        }

        /// <summary>
        /// Abort message for the system settings.
        /// </summary>
        public String getHinweisFehlerSpeichernSystemeinstellungen()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Error while saving the system configuraion.\n\r" +
                           "The back up was abroted.\n\r" +
                           "Please restart the back up again.";
                default:
                    return "Fehler beim Speichern der Systemeinstellungen.\n\r" +
                           "Die Übertragung wurde abgeborchen.\n\r" +
                           "Bitte starten Sie das Back Up erneut.";
            } 
        }

        /// <summary>
        /// Abort message for locomotive pictures.
        /// </summary>
        public String getHinweisFehlerSpeichernLokbilder()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Error while saving the loco pictures.\n\r" +
                           "The back up was abroted.\n\r" +
                           "Please restart the back up again.";
                default:
                    return "Fehler beim Speichern der Lokbilder.\n\r" +
                           "Die Übertragung wurde abgeborchen.\n\r" +
                           "Bitte starten Sie das Back Up erneut.";
            } 
        }

        /// <summary>
        /// Abort message for locomotive lists.
        /// </summary>
        public String getHinweisFehlerSpeichernLoklisten()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Error while saving the loco lists.\n\r" +
                           "The back up was abroted.\n\r" +
                           "Please restart the back up again.";
                default:
                    return "Fehler beim Speichern der Loklisten.\n\r" +
                           "Die Übertragung wurde abgeborchen.\n\r" +
                           "Bitte starten Sie das Back Up erneut.";
            } 
        }

        /// <summary>
        /// Last of the abort family. It names the closing step instead of a data part, with the
        /// same second and third lines.
        /// </summary>
        public String getHinweisFehlerSpeichernDatensicherungAbschliessen()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Error while finishing the back up.\n\r" +
                           "The back up was abroted.\n\r" +
                           "Please restart the back up again.";
                default:
                    return "Fehler beim Speichern Abschließen der Datensicherung.\n\r" +
                           "Die Übertragung wurde abgeborchen.\n\r" +
                           "Bitte starten Sie das Back Up erneut.";
            } 
        }

        /// <summary>
        /// Read-failure message that ends with a break after the error label in both languages, so
        /// text appended after it starts on a new line.
        /// </summary>
        public String getHinweisFehlerSicherungsdateiKonnteNichtGelesenWerden()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "The back up file could not be read correctly.\n\r" +
                           "Error:\n\r";
                default:
                    return "Die Back Up Datei konnte nicht korrekt gelesen werden.\n\r" +
                           "Fehler:\n\r";
            } 
        }

        /// <summary>
        /// Progress text shown while looking for the device.
        /// </summary>
        public String getTextSucheCommander()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Searching Commander...";
                default:
                    return "Suche Commander...";
            } 
        }

        /// <summary>
        /// Phrased as a yes/no question about overwriting an existing backup file.
        /// </summary>
        public String getHinweisBackUpExistiertSchon()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "The back up file allready exists. Should it be overwritten?";
                default:
                    return "Die Back Up Datei existiert schon. Soll Sie überschrieben werden?";
            } 
        }

        /// <summary>
        /// Returns the same two texts as getTextStarteDatensicherung; the two methods are
        /// interchangeable in output.
        /// </summary>
        public String getTextBackUpExistiertSchon()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Starting data back up...";
                default:
                    return "Starte Datensicherung...";
            } 
        }

        /// <summary>
        /// Start of the Sichere progress texts, a third parallel family alongside Uebertrage and
        /// Speichere.
        /// </summary>
        public String getTextSichereLokomotiven()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving loco data...";
                default:
                    return "Sichere Lokomotivdaten...";
            }               
        }

        /// <summary>
        /// Backup text for switch data.
        /// </summary>
        public String getTextSichereWeichen()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving switch data...";
                default:
                    return "Sichere Weichen...";
            }              
        }

        /// <summary>
        /// Backup text for track diagrams.
        /// </summary>
        public String getTextSichereGleisplaene()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving track diagrams...";
                default:
                    return "Sichere Gleispläne...";
            }            
        }

        /// <summary>
        /// Backup text for locomotive lists.
        /// </summary>
        public String getTextSichereLokListen()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving loco lists...";
                default:
                    return "Sichere Loklisten...";
            }          
        }

        /// <summary>
        /// Backup text for feedback data.
        /// </summary>
        public String getTextSichereRueckmeldung()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving feedback data...";
                default:
                    return "Sichere Rückmeldung...";
            }       
        }

        /// <summary>
        /// Backup text for route data.
        /// </summary>
        public String getTextSichereFahrstrassendaten()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving route data...";
                default:
                    return "Sichere Fahrstrassendaten...";
            }          
        }

        /// <summary>
        /// Four-line instruction ending in a request to confirm with OK. The button name is quoted
        /// with escaped double quotes inside the literal. The ten-second wait appears in both
        /// languages, so changing it means editing both strings.
        /// </summary>
        public String getHinweisUSBVerbindungErneuern()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "The USB-connection to the commander was lost.\n\r" +
                           "Please unplug the Commander from the pc.\r\n" +
                           "Then wait 10 seconds and reconnect the usb-wire.\r\n" +
                           "After that click on the \"OK\" button.";
                default:
                    return "Die USB-Verbindung zum Commander wurde unterbrochen.\r\n" +
                           "Bitte ziehen Sie den USB-Stecker vom PC ab.\r\n" +
                           "Warten Sie dann etwa 10 Sekunden und verbinden ihn wiedern.\r\n" +
                           "Bestätigen Sie anschließend mit der \"OK\"-Taste.";
            }   
        }

        /// <summary>
        /// Backup text for route illumination data.
        /// </summary>
        public String getTextSichereAusleuchtedatenFahrstrassen()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving route illumination data...";
                default:
                    return "Sichere Ausleuchtedaten der Fahrstrassen...";
            }         
        }

        /// <summary>
        /// Backup text for locomotive pictures.
        /// </summary>
        public String getTextSichereLokbilder()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving loco pictures...";
                default:
                    return "Sichere Lokbilder...";
            }       
        }

        /// <summary>
        /// Backup text for the system configuration.
        /// </summary>
        public String getTextSichereSystemkonfiguration()
        {
            
             switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving system configuration...";
                default:
                    return "Sichere Systemkonfiguration...";
            }    
        }

        /// <summary>
        /// Backup text for the LSB configuration.
        /// </summary>
        public String getTextSichereLSBKonfiguration()
        {
           
             switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving LSB configuration...";
                default:
                    return "Sichere LSB-Konfiguration...";
            }    
        }

        /// <summary>
        /// Backup text for the HSB configuration.
        /// </summary>
        public String getTextSichereHSBKonfiguration()
        {
             switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving HSB configuration...";
                default:
                    return "Sichere HSB-Konfiguration...";
            }    
        }

        /// <summary>
        /// Start-of-backup text; it is also returned unchanged by getTextBackUpExistiertSchon.
        /// </summary>
        public String getTextStarteDatensicherung()
        {
             switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Starting data back up...";
                default:
                    return "Starte Datensicherung...";
            }    
        }

        /// <summary>
        /// Longer progress text for saving the backup file, separate from
        /// getTextSpeichereBackUpDatei.
        /// </summary>
        public String getTextSpeicherBackUpDatei()
        {
             switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Saving the back up file...";
                default:
                    return "Speichere die Back Up Datei...";
            }    
        }

        /// <summary>
        /// Start of the transfer-failure family. Each has four lines: the data part, that the
        /// backup was stopped, a request to check the USB link, and a request to restart. The
        /// German version splits the last sentence across lines at a different point than the
        /// English.
        /// </summary>
        public String getHinweisFehlerUebertragenLokdaten()
        {
            
             switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "There was an error while transfering the loco data.\n\r" +
                           "The back up procedure was abroted.\r\n" +
                           "Please check the USB connection to the Commander\n\r" +
                           "and restart the back up procedure again.";
                default:
                    return "Es sind Fehler beim Übertragen der Lokdaten aufgetreten!\n\r" +
                           "Die Datensicherung wurde angehalten\n\r" +
                           "Bitte überprüfen Sie die USB-Verbindung zum Commander und\n\r" +
                           "starten anschließend die Datensicherung erneut.";
            }    
        }

        /// <summary>
        /// Transfer failure for locomotive lists, in the same four-line layout.
        /// </summary>
        public String getHinweisFehlerUebertragenLoklisten()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "There was an error while transfering the loco lists.\n\r" +
                           "The back up procedure was abroted.\r\n" +
                           "Please check the USB connection to the Commander\n\r" +
                           "and restart the back up procedure again.";
                default:
                    return "Es sind Fehler beim Übertragen der Loklisten aufgetreten!\n\r" +
                           "Die Datensicherung wurde angehalten\n\r" +
                           "Bitte überprüfen Sie die USB-Verbindung zum Commander und\n\r" +
                           "starten anschließend die Datensicherung erneut.";
            }  
        }

        /// <summary>
        /// Transfer failure for switch and signal data; the German text names only the switches.
        /// </summary>
        public String getHinweisFehlerUebertragenWeichendaten()
        {
             switch (this.aktuelleSprache)
            {
                 case Texte.SPRACHE_ENGLISCH:
                    return "There was an error while transfering the sitch and signal data.\n\r" +
                           "The back up procedure was abroted.\r\n" +
                           "Please check the USB connection to the Commander\n\r" +
                           "and restart the back up procedure again.";
                default:
                    return "Es sind Fehler beim Übertragen der Weichendaten aufgetreten!\n\r" +
                           "Die Datensicherung wurde angehalten\n\r" +
                           "Bitte überprüfen Sie die USB-Verbindung zum Commander und\n\r" +
                           "starten anschließend die Datensicherung erneut.";
            }                    
        }

        /// <summary>
        /// Transfer failure for locomotive pictures.
        /// </summary>
        public String getHinweisFehlerUebertragenLokbilder()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "There was an error while transfering the loco pictures.\n\r" +
                           "The back up procedure was abroted.\r\n" +
                           "Please check the USB connection to the Commander\n\r" +
                           "and restart the back up procedure again.";
                default:
                    return "Es sind Fehler beim Übertragen der Lokbilder aufgetreten!\n\r" +
                           "Die Datensicherung wurde angehalten\n\r" +
                           "Bitte überprüfen Sie die USB-Verbindung zum Commander und\n\r" +
                           "starten anschließend die Datensicherung erneut.";
            }  
        }

        /// <summary>
        /// Transfer failure for track diagrams.
        /// </summary>
        public String getHinweisFehlerUebertragenGleisplaene()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "There was an error while transfering the track diagrams.\n\r" +
                           "The back up procedure was abroted.\r\n" +
                           "Please check the USB connection to the Commander\n\r" +
                           "and restart the back up procedure again.";
                default:
                    return "Es sind Fehler beim Übertragen der Gleispläne aufgetreten!\n\r" +
                           "Die Datensicherung wurde angehalten\n\r" +
                           "Bitte überprüfen Sie die USB-Verbindung zum Commander und\n\r" +
                           "starten anschließend die Datensicherung erneut.";
            }  
        }

        /// <summary>
        /// Transfer failure for routes.
        /// </summary>
        public String getHinweisFehlerUebertragenFahrstrassen()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "There was an error while transfering the route data.\n\r" +
                           "The back up procedure was abroted.\r\n" +
                           "Please check the USB connection to the Commander\n\r" +
                           "and restart the back up procedure again.";
                default:
                    return "Es sind Fehler beim Übertragen der Fahrstrassen aufgetreten!\n\r" +
                           "Die Datensicherung wurde angehalten\n\r" +
                           "Bitte überprüfen Sie die USB-Verbindung zum Commander und\n\r" +
                           "starten anschließend die Datensicherung erneut.";
            }  
        }

        /// <summary>
        /// Transfer failure for route illumination data.
        /// </summary>
        public String getHinweisFehlerUebertragenAusleuchtungFahrstrassen()
        {
             switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "There was an error while transfering the route illumination data.\n\r" +
                           "The back up procedure was abroted.\r\n" +
                           "Please check the USB connection to the Commander\n\r" +
                           "and restart the back up procedure again.";
                default:
                    return "Es sind Fehler beim Übertragen der Ausleuchtedaten der Fahrstrassen aufgetreten!\n\r" +
                           "Die Datensicherung wurde angehalten\n\r" +
                           "Bitte überprüfen Sie die USB-Verbindung zum Commander und\n\r" +
                           "starten anschließend die Datensicherung erneut.";
            }     
        }

        /// <summary>
        /// Transfer failure for feedback data.
        /// </summary>
        public String getHinweisFehlerUebertragenRueckmeldung()
        {
             switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "There was an error while transfering the feedback data.\n\r" +
                           "The back up procedure was abroted.\r\n" +
                           "Please check the USB connection to the Commander\n\r" +
                           "and restart the back up procedure again.";
                default:
                    return "Es sind Fehler beim Übertragen der Rückmeldung aufgetreten!\n\r" +
                           "Die Datensicherung wurde angehalten\n\r" +
                           "Bitte überprüfen Sie die USB-Verbindung zum Commander und\n\r" +
                           "starten anschließend die Datensicherung erneut.";
            }   
        }

        /// <summary>
        /// Transfer failure for the LSB configuration.
        /// </summary>
        public String getHinweisFehlerUebertragenLSBKonfiguration()
        {
            switch (this.aktuelleSprache)
            {
                 case Texte.SPRACHE_ENGLISCH:
                    return "There was an error while transfering the LSB configuration data.\n\r" +
                           "The back up procedure was abroted.\r\n" +
                           "Please check the USB connection to the Commander\n\r" +
                           "and restart the back up procedure again.";
                default:
                    return "Es sind Fehler beim Übertragen der LSB Konfiguration aufgetreten!\n\r" +
                           "Die Datensicherung wurde angehalten\n\r" +
                           "Bitte überprüfen Sie die USB-Verbindung zum Commander und\n\r" +
                           "starten anschließend die Datensicherung erneut.";
            }    
        }

        /// <summary>
        /// Transfer failure for the HSB configuration.
        /// </summary>
        public String getHinweisFehlerUebertragenHSBKonfiguration()
        {
             switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "There was an error while transfering the HSB configuration data.\n\r" +
                           "The back up procedure was abroted.\r\n" +
                           "Please check the USB connection to the Commander\n\r" +
                           "and restart the back up procedure again.";
                default:
                    return "Es sind Fehler beim Übertragen der HSB Konfiguration aufgetreten!\n\r" +
                           "Die Datensicherung wurde angehalten\n\r" +
                           "Bitte überprüfen Sie die USB-Verbindung zum Commander und\n\r" +
                           "starten anschließend die Datensicherung erneut.";
            }     
        }

        /// <summary>
        /// Transfer failure for the system settings; it is the last part-specific entry in this
        /// family.
        /// </summary>
        public String getHinweisFehlerUebertragenSystemeinstellungen()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "There was an error while transfering the system configuration.\n\r" +
                           "The back up procedure was abroted.\r\n" +
                           "Please check the USB connection to the Commander\n\r" +
                           "and restart the back up procedure again.";
                default:
                    return "Es sind Fehler beim Übertragen der Systemeinstellungen aufgetreten!\n\r" +
                           "Die Datensicherung wurde angehalten\n\r" +
                           "Bitte überprüfen Sie die USB-Verbindung zum Commander und\n\r" +
                           "starten anschließend die Datensicherung erneut.";
            }   
        }


        /// <summary>
        /// Prefix labels that end in a colon and a space, so a value can follow directly. For
        /// example, appending a version string gives 'Softwareversion: ' followed by that string.
        /// </summary>
        public String getTextSoftwareversion()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "software version: ";
                default:
                    return "Softwareversion: ";
            }  
        }

        /// <summary>
        /// Same colon-and-space prefix form, for the protocol version.
        /// </summary>
        public String getTextProtokollversion()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "protocol version: ";
                default:
                    return "Protokollversion: ";
            } 
        }

        /// <summary>
        /// Same prefix form, for the serial port name.
        /// </summary>
        public String getTextComPort()
        {
             switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "com port: ";
                default:
                    return "Com-Port: ";
            } 
        }

        /// <summary>
        /// Two lines: the selected file is missing, then a request to choose another file.
        /// </summary>
        public String getHinweisDateiExistiertNicht()
        {
             switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "The choosen back up file does not exsist.\n\r" +
                           "Please choose another file for the back up.";
                default:
                    return "Die ausgewählte Back Up Datei existiert nicht.\n\r" +
                           "Bitte wählen Sie eine andere Datei aus.";
            } 
        }

        /// <summary>
        /// Ends with a break after the error label in both languages, like the read-failure
        /// messages.
        /// </summary>
        public String getHinweisFehlerDateiOeffnen()
        {

            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "There was an error while opening the back up file.\n\r" +
                           "Error:\n\r";
                default:
                    return "Es sind Fehler beim Öffnen der Back Up Datei aufgetreten.\n\r" +
                           "Fehler:\n\r";
            }

            
        }

         /// <summary>
         /// Counterpart of getHinweisFehlerDateiOeffnen for closing the file, with the same
         /// trailing break.
         /// </summary>
         public String getHinweisFehlerSchliessenBackUpDatei()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "There was an error while closing the back up file.\n\r" +
                           "Error:\n\r";
                default:
                    return "Es sind Fehler beim Schließen der Back Up Datei aufgetreten.\n\r" +
                           "Fehler:\n\r";
            }

        }

         /// <summary>
         /// Success message after sending a backup to the device. It states that the device
         /// switches off and may be started again as usual.
         /// </summary>
         public String getHinweisBackUpErfolgreichAnCommanderGesendet()
         {
             switch (this.aktuelleSprache)
         {
             case Texte.SPRACHE_ENGLISCH:
                return "The back up was successfully stored in the Commander.\n\r" +
                       "The Commander powers down now.\n\r" +
                       "You can restart the Commander as usual now.";
             default:
                return "Das Back Up wurde erfolgreich an den Commander übertragen.\n\r" +
                       "Er schaltet sich nun aus.\n\r" +
                       "Sie können den Commander danach wie gewohnt wieder starten.";
         }
         }

         /// <summary>
         /// Prefix with colon and space for a serial number, like the version labels.
         /// </summary>
         public String getTextSeriennummer()
         {
             switch (this.aktuelleSprache)
             {
                 case Texte.SPRACHE_ENGLISCH:
                     return "Serialnumber: ";
                     default:
                     return "Seriennummer: ";
             }
         }

         /// <summary>
         /// Fourteen step prefixes follow, one method per step. Each has the total of 14 fixed in
         /// its text and a trailing space before the step description. A different step count needs
         /// new or changed methods, because there is no parameterized variant. Example: this prefix
         /// concatenated with getTextUebertrageWeichen() in German gives 'Schritt 1 von 14:
         /// Übertrage Weichen...'.
         /// </summary>
         public String getTextSchritt1von14()
         {
             switch (this.aktuelleSprache)
             {
                 case Texte.SPRACHE_ENGLISCH:
                     return "Step 1 of 14: ";
                 default:
                     return "Schritt 1 von 14: ";
             }
         }

         /// <summary>
         /// Step 2 prefix; same form and trailing space as step 1.
         /// </summary>
         public String getTextSchritt2von14()
         {
             switch (this.aktuelleSprache)
             {
                 case Texte.SPRACHE_ENGLISCH:
                     return "Step 2 of 14: ";
                 default:
                     return "Schritt 2 von 14: ";
             }
         }

         /// <summary>
         /// Step 3 prefix.
         /// </summary>
         public String getTextSchritt3von14()
         {
             switch (this.aktuelleSprache)
             {
                 case Texte.SPRACHE_ENGLISCH:
                     return "Step 3 of 14: ";
                 default:
                     return "Schritt 3 von 14: ";
             }
         }

         /// <summary>
         /// Step 4 prefix.
         /// </summary>
         public String getTextSchritt4von14()
         {
             switch (this.aktuelleSprache)
             {
                 case Texte.SPRACHE_ENGLISCH:
                     return "Step 4 of 14: ";
                 default:
                     return "Schritt 4 von 14: ";
             }
         }

         /// <summary>
         /// Step 5 prefix.
         /// </summary>
         public String getTextSchritt5von14()
         {
             switch (this.aktuelleSprache)
             {
                 case Texte.SPRACHE_ENGLISCH:
                     return "Step 5 of 14: ";
                 default:
                     return "Schritt 5 von 14: ";
             }
         }

         /// <summary>
         /// Step 6 prefix.
         /// </summary>
         public String getTextSchritt6von14()
         {
             switch (this.aktuelleSprache)
             {
                 case Texte.SPRACHE_ENGLISCH:
                     return "Step 6 of 14: ";
                 default:
                     return "Schritt 6 von 14: ";
             }
         }

         /// <summary>
         /// Step 7 prefix.
         /// </summary>
         public String getTextSchritt7von14()
         {
             switch (this.aktuelleSprache)
             {
                 case Texte.SPRACHE_ENGLISCH:
                     return "Step 7 of 14: ";
                 default:
                     return "Schritt 7 von 14: ";
             }
         }

         /// <summary>
         /// Step 8 prefix.
         /// </summary>
         public String getTextSchritt8von14()
         {
             switch (this.aktuelleSprache)
             {
                 case Texte.SPRACHE_ENGLISCH:
                     return "Step 8 of 14: ";
                 default:
                     return "Schritt 8 von 14: ";
             }
         }

         /// <summary>
         /// Step 9 prefix.
         /// </summary>
         public String getTextSchritt9von14()
         {
             switch (this.aktuelleSprache)
             {
                 case Texte.SPRACHE_ENGLISCH:
                     return "Step 9 of 14: ";
                 default:
                     return "Schritt 9 von 14: ";
             }
         }

         /// <summary>
         /// Step 10 prefix; two-digit step numbers make the text one character longer.
         /// </summary>
         public String getTextSchritt10von14()
         {
             switch (this.aktuelleSprache)
             {
                 case Texte.SPRACHE_ENGLISCH:
                     return "Step 10 of 14: ";
                 default:
                     return "Schritt 10 von 14: ";
             }
         }

         /// <summary>
         /// Step 11 prefix.
         /// </summary>
         public String getTextSchritt11von14()
         {
             switch (this.aktuelleSprache)
             {
                 case Texte.SPRACHE_ENGLISCH:
                     return "Step 11 of 14: ";
                 default:
                     return "Schritt 11 von 14: ";
             }
         }

         /// <summary>
         /// Step 12 prefix.
         /// </summary>
         public String getTextSchritt12von14()
         {
             switch (this.aktuelleSprache)
             {
                 case Texte.SPRACHE_ENGLISCH:
                     return "Step 12 of 14: ";
                 default:
                     return "Schritt 12 von 14: ";
             }
         }

         /// <summary>
         /// Step 13 prefix.
         /// </summary>
         public String getTextSchritt13von14()
         {
             switch (this.aktuelleSprache)
             {
                 case Texte.SPRACHE_ENGLISCH:
                     return "Step 13 of 14: ";
                 default:
                     return "Schritt 13 von 14: ";
             }
         }

         /// <summary>
         /// Final step prefix; numerator and total are both 14.
         /// </summary>
         public String getTextSchritt14von14()
         {
             switch (this.aktuelleSprache)
             {
                 case Texte.SPRACHE_ENGLISCH:
                     return "Step 14 of 14: ";
                 default:
                     return "Schritt 14 von 14: ";
             }
         }

         /// <summary>
         /// Prefix for the overall progress display, ending in colon and space.
         /// </summary>
         public String getTextGesamtfortschritt()
         {
             switch (this.aktuelleSprache)
             {
                 case Texte.SPRACHE_ENGLISCH:
                     return "Total progress: ";
                 default:
                     return "Gesamtfortschritt: ";
             }
         }

         /// <summary>
         /// Both branches return the same text, so the language has no visible effect on this
         /// label.
         /// </summary>
         public String getTextBackUp()
         {
             switch (this.aktuelleSprache)
             {
                 case Texte.SPRACHE_ENGLISCH:
                     return "Back Up...";
                 default:
                     return "Back Up...";
             }
         }

         /// <summary>
         /// Prefix for the data model version, in the same colon-and-space form as the other
         /// version labels.
         /// </summary>
         public String getTextDatenModellVersion()
         {
             switch (this.aktuelleSprache)
             {
                 case Texte.SPRACHE_ENGLISCH:
                     return "Data modell version: ";
                 default:
                     return "Datenmodellversion: ";
             }
         }

         /// <summary>
         /// Each language places its line break at a fixed point inside the sentence, so the
         /// message always shows on two lines.
         /// </summary>
         public String getHinweisBackUpErfolgreich()
         {
             switch (this.aktuelleSprache)
             {
                 case Texte.SPRACHE_ENGLISCH:
                     return "The back up progress was successful. The \n\rdata are stored on the PC.";
                 default:
                     return "Das Back Up war erfolgreich. Die Daten\n\rwurden auf dem PC gesichert.";
             }
         }

         /// <summary>
         /// Warning about a data-model mismatch that ends in a question, with an empty line before
         /// it. The German question asks whether to apply the backup anyway.
         /// </summary>
         public String getHinweisDatenModellFalsch()
         {
             switch (this.aktuelleSprache)
             {
                 case Texte.SPRACHE_ENGLISCH:
                     return "The connected Commander uses a different data modell than the back up file includes.\n\rThis can cause error in the Commander software.\n\r\n\rDo you want to copy the back up file?";
                 default:
                     return "Der verbundene Commander nutzt ein anderes Datenmodell als die Back Up Datei beinhaltet.\n\rDie kann zu Funktionseinschränkungen führen.\n\r\n\rWollen Sie das Back Up dennoch aufspielen?";
             }
         }

         /// <summary>
         /// Same layout and closing question as getHinweisDatenModellFalsch, but for a
         /// software-version mismatch.
         /// </summary>
         public String getHinweisSoftwareVerssionFalsch()
         {
             switch (this.aktuelleSprache)
             {
                 case Texte.SPRACHE_ENGLISCH:
                     return "The connected Commander uses a different software version than the back up file includes.\n\rThis can cause error in the Commander software.\n\r\n\rDo you want to copy the back up file?";
                 default:
                     return "Der verbundene Commander nutzt eine andere Softwareversion als die Back Up Datei beinhaltet.\n\rDie kann zu Funktionseinschränkungen führen.\n\r\n\rWollen Sie das Back Up dennoch aufspielen?";
             }
         }

         /// <summary>
         /// Ends in a colon with no trailing space, unlike the version and serial-number prefixes,
         /// so a caller must add its own separator.
         /// </summary>
         public String getTextErstelltAm()
         {
             switch (this.aktuelleSprache)
             {
                 case Texte.SPRACHE_ENGLISCH:
                     return "created at:";
                 default:
                     return "erstellt am:";
             }
         }

         /// <summary>
         /// General transfer failure with the same four-line layout as the part-specific family,
         /// but without naming a data part.
         /// </summary>
         public String getHinweisFehlerFertig()
         {
             switch (this.aktuelleSprache)
             {
                 case Texte.SPRACHE_ENGLISCH:
                     return "There was an error while transfering data.\n\r" +
                            "The back up procedure was abroted.\r\n" +
                            "Please check the USB connection to the Commander\n\r" +
                            "and restart the back up procedure again.";
                 default:
                     return "Es sind Fehler beim Übertragen der Daten aufgetreten!\n\r" +
                            "Die Datensicherung wurde angehalten\n\r" +
                            "Bitte überprüfen Sie die USB-Verbindung zum Commander und\n\r" +
                            "starten anschließend die Datensicherung erneut.";
             }
         }

        #endregion


         /// <summary>
         /// Fixed application name with no switch, identical in every language.
         /// </summary>
         public String getTextApplikationsName()
         {
             return "Belvivo Commander Back Up";
         }

        #endregion

        /// <summary>
        /// Both branches return the same text, so the stored language does not affect the result.
        /// </summary>
        public String getHinweisCopyright()
        {
            switch (this.aktuelleSprache)
            {
                case Texte.SPRACHE_ENGLISCH:
                    return "Copyright (C) 2008, garvenix.tec";
                default:
                    return "Copyright (C) 2008, garvenix.tec";
            }
        }

    }
}
