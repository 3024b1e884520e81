using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using Commander_Updater;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CommanderUpdater.Tests
{
    /// <summary>
    /// Reaches the form's private members, closes message boxes and file dialogs the way a user
    /// would, and writes update files into the program folder.
    /// </summary>
    static class Hilfen
    {
        const BindingFlags Alle = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static object Rufe(object ziel, string methode, params object[] argumente)
        {
            try
            {
                return ziel.GetType().GetMethod(methode, Alle).Invoke(ziel, argumente);
            }
            catch (TargetInvocationException fehler)
            {
                throw fehler.InnerException;
            }
        }

        public static T Feld<T>(object ziel, string name)
        {
            return (T)ziel.GetType().GetField(name, Alle).GetValue(ziel);
        }

        public static void Setze(object ziel, string name, object wert)
        {
            ziel.GetType().GetField(name, Alle).SetValue(ziel, wert);
        }

        public static void Klicke(Commander_Updater.CommanderUpdater fenster, string handler)
        {
            Rufe(fenster, handler, fenster, EventArgs.Empty);
        }

        static Commander_Updater.CommanderUpdater letztesFenster;

        /// <summary>
        /// The form as the program builds it, with the automatic start-up held back. The form of
        /// the test before is closed first, so its log file is free again.
        /// </summary>
        public static Commander_Updater.CommanderUpdater NeuesFenster()
        {
            if (letztesFenster != null)
            {
                Feld<StreamWriter>(letztesFenster, "protokoll").Dispose();
                letztesFenster.Dispose();
            }
            var fenster = letztesFenster = new Commander_Updater.CommanderUpdater();
            Feld<Timer>(fenster, "tmrStarten").Enabled = false;
            fenster.Show();
            Application.DoEvents();
            return fenster;
        }

        public static string Programmordner
        {
            get { return Application.StartupPath; }
        }

        /// <summary>
        /// Ends the test run if the test is still going after the given time: a hang in the
        /// program's loops then fails the run instead of holding it up.
        /// </summary>
        public static IDisposable Wache(int sekunden = 120)
        {
            return new System.Threading.Timer(z => { Console.Error.WriteLine("Test haengt nach " + sekunden + " s"); Environment.Exit(1); }, null, sekunden * 1000, Timeout.Infinite);
        }

        public static string Protokoll()
        {
            using (var leser = new StreamReader(new FileStream(Path.Combine(Programmordner, "Protokoll.txt"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return leser.ReadToEnd();
        }

        /// <summary>
        /// Answers every message box with OK and keeps its text; a file dialog gets the name
        /// given in Dateiname typed in and Open pressed.
        /// </summary>
        public sealed class Dialoge : IDisposable
        {
            readonly Timer timer = new Timer { Interval = 100 };
            public readonly List<string> Texte = new List<string>();
            public string Dateiname;

            public Dialoge()
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form offen in Application.OpenForms.Cast<Form>().ToList())
                    {
                        string typ = offen.GetType().Name;
                        if (typ == "MessageBoxForm")
                        {
                            Texte.Add((string)offen.GetType().GetField("msgbox_text", Alle).GetValue(offen));
                            offen.Close();
                        }
                        else if (typ == "DialogForm" && Dateiname != null)
                        {
                            foreach (FileDialog dialog in DialogeIn(offen))
                            {
                                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Alle).GetValue(dialog)).Text = Dateiname;
                                ((Button)typeof(FileDialog).GetField("openSaveButton", Alle).GetValue(dialog)).PerformClick();
                            }
                        }
                    }
                };
                timer.Start();
            }

            static IEnumerable<FileDialog> DialogeIn(Form form)
            {
                foreach (FieldInfo feld in form.GetType().GetFields(Alle))
                    if (feld.GetValue(form) is FileDialog dialog)
                        yield return dialog;
            }

            public void Dispose()
            {
                timer.Dispose();
            }
        }

        // ---- Update files ----

        static readonly byte[] tabelle = Enumerable.Range(0, 256).Select(i =>
        {
            int crc = i;
            for (int bit = 0; bit < 8; bit++)
                crc = (crc & 0x80) != 0 ? ((crc << 1) ^ 0x07) & 0xFF : (crc << 1) & 0xFF;
            return (byte)crc;
        }).ToArray();

        /// <summary>
        /// Encodes text lines as the converters decode them: one leading character, then per
        /// record a header character, the decimal record number and ':', the length, one spare
        /// byte, the text XORed with the table entry that the number selects, and three fillers.
        /// Numbers start at 32: the keys of 32 to 47 have bit 7 set, so the file holds bytes of
        /// 0x80 and above, as real update files do.
        /// </summary>
        public static void SchreibeVcu(string name, IEnumerable<string> zeilen)
        {
            var text = new StringBuilder("X");
            int nummer = 32;
            foreach (string zeile in zeilen)
            {
                byte schluessel = tabelle[(nummer >> 8) ^ (nummer & 0xFF)];
                text.Append('#').Append(nummer).Append(':').Append((char)zeile.Length).Append(' ');
                foreach (char zeichen in zeile)
                    text.Append((char)(zeichen ^ schluessel));
                text.Append("zzz");
                nummer++;
            }
            File.WriteAllBytes(Path.Combine(Programmordner, name), text.ToString().Select(zeichen => (byte)zeichen).ToArray());
        }

        public static byte Crc(byte[] daten, int laenge)
        {
            byte crc = 0;
            for (int i = 0; i < laenge; i++)
                crc = tabelle[crc ^ daten[i]];
            return crc;
        }

        public static string IntelHex(int adresse, byte[] daten, int typ = 0)
        {
            var bytes = new List<byte> { (byte)daten.Length, (byte)(adresse >> 8), (byte)adresse, (byte)typ };
            bytes.AddRange(daten);
            bytes.Add((byte)(-bytes.Sum(b => b)));
            return ":" + BitConverter.ToString(bytes.ToArray()).Replace("-", "");
        }

        public static string SRecord(string art, long adresse, byte[] daten)
        {
            int adressBytes = art == "S2" ? 3 : art == "S3" || art == "S7" ? 4 : 2;
            var bytes = new List<byte> { (byte)(daten.Length + adressBytes + 1) };
            for (int i = adressBytes - 1; i >= 0; i--)
                bytes.Add((byte)(adresse >> (8 * i)));
            bytes.AddRange(daten);
            bytes.Add((byte)~bytes.Sum(b => b));
            return art + BitConverter.ToString(bytes.ToArray()).Replace("-", "");
        }

        public static byte[] Daten(int start, int anzahl)
        {
            return Enumerable.Range(start, anzahl).Select(i => (byte)i).ToArray();
        }

        public static readonly string[] Gleisdatei =
        {
            IntelHex(0x0000, Daten(0x00, 16)), IntelHex(0x0010, Daten(0x10, 16)), IntelHex(0, new byte[0], 1)
        };

        public static readonly string[] Touchdatei =
        {
            IntelHex(0x0000, Daten(0x40, 16)), IntelHex(0x0010, Daten(0x50, 3)), IntelHex(0, new byte[0], 1)
        };

        // One S2 record for the internal flash, eight consecutive S3 records for the external one.
        public static readonly string[] Hauptdatei = new[] { SRecord("S0", 0, Encoding.ASCII.GetBytes("COMMANDER")), SRecord("S2", 0x0F0000, Daten(0, 16)) }
            .Concat(Enumerable.Range(0, 8).Select(i => SRecord("S3", 0x01000000 + 16 * i, Daten(i, 16))))
            .Concat(new[] { SRecord("S7", 0, new byte[0]) }).ToArray();

        public static void SchreibeUpdateDateien()
        {
            SchreibeVcu("COMMANDER1.VCU", Gleisdatei);
            SchreibeVcu("COMMANDER2.VCU", Touchdatei);
            SchreibeVcu("COMMANDER3.VCU", Hauptdatei);
        }

        public static void LoescheUpdateDateien()
        {
            foreach (string datei in Directory.GetFiles(Programmordner, "COMMANDER*.*"))
                File.Delete(datei);
        }
    }

    /// <summary>
    /// A socat pseudo-terminal pair: one end linked in the working folder under the name the
    /// program or the FTDI stand-in opens, the other given to the device stand-in, if started.
    /// </summary>
    sealed class Kabel : IDisposable
    {
        readonly Process socat, geraet;
        readonly StringBuilder empfangen = new StringBuilder();
        readonly string programmSeite, geraeteSeite;

        public Kabel(string programmSeite, bool mitGeraet = true)
        {
            this.programmSeite = Path.GetFullPath(programmSeite);
            geraeteSeite = this.programmSeite + ".geraet";
            socat = Process.Start(new ProcessStartInfo("socat",
                "PTY,link=" + this.programmSeite + ",raw,echo=0 PTY,link=" + geraeteSeite + ",raw,echo=0") { UseShellExecute = false });
            for (int i = 0; i < 100 && !(File.Exists(this.programmSeite) && File.Exists(geraeteSeite)); i++)
                Thread.Sleep(50);
            if (!mitGeraet)
                return;
            var start = new ProcessStartInfo("mono", "Geraet.exe " + geraeteSeite + " 4711 2.31 1.7 1.12")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            geraet = Process.Start(start);
            geraet.OutputDataReceived += (s, e) => { lock (empfangen) empfangen.AppendLine(e.Data); };
            geraet.BeginOutputReadLine();
            for (int i = 0; i < 200; i++)
            {
                lock (empfangen) if (empfangen.ToString().Contains("bereit")) break;
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// The test itself answers on the device's end: every frame with a 5-byte reply whose
        /// status is status(type), or whose CRC is wrong where that gives -1.
        /// </summary>
        public Kabel(string programmSeite, Func<byte, int> status) : this(programmSeite, false)
        {
            new Thread(() =>
            {
                try
                {
                    using (var ein = new FileStream(geraeteSeite, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
                    using (var aus = new FileStream(geraeteSeite, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
                    {
                        var rahmen = new byte[256];
                        Func<byte> lies = () => { int zeichen = ein.ReadByte(); if (zeichen < 0) throw new IOException(); return (byte)zeichen; };
                        while (true)
                        {
                            if ((rahmen[0] = lies()) != 0x55)
                                continue;
                            rahmen[1] = lies();
                            rahmen[2] = lies();
                            for (int i = 3; i < rahmen[2]; i++)
                                rahmen[i] = lies();
                            lock (empfangen) empfangen.AppendLine("Typ 0x" + rahmen[1].ToString("X2"));
                            int wert = status(rahmen[1]);
                            var antwort = new byte[] { 0x55, rahmen[1], 5, (byte)Math.Max(wert, 0), 0 };
                            antwort[4] = (byte)(Hilfen.Crc(antwort, 4) ^ (wert < 0 ? 0xFF : 0));
                            aus.Write(antwort, 0, 5);
                            aus.Flush();
                        }
                    }
                }
                catch (IOException)
                {
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// The lines the device stand-in printed, one per frame; read after a pause, as the last
        /// line can reach the test after the reply does.
        /// </summary>
        public string Empfangen
        {
            get { Thread.Sleep(300); lock (empfangen) return empfangen.ToString(); }
        }

        public List<string> Typen()
        {
            return Empfangen.Split('\n').Where(z => z.StartsWith("Typ ")).Select(z => z.Substring(4, 4)).ToList();
        }

        public void Dispose()
        {
            foreach (Process prozess in new[] { geraet, socat })
                if (prozess != null && !prozess.HasExited)
                {
                    prozess.Kill();
                    prozess.WaitForExit();
                }
            File.Delete(programmSeite);
            File.Delete(geraeteSeite);
        }
    }
}
