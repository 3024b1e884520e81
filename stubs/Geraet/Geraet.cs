// Stand-in for the Commander device (the model-railway control unit), which can't be had
// here. It opens the tty named on its command line (one end of a socat pseudo-terminal
// pair), reads the updater's frames and answers each one:
//   frame: 0x55, type, total length n, ..., CRC-8 (polynomial 0x07) over the first n-1 bytes
//   reply: 0x55, type, 5, status (0: CRC right, 1: CRC wrong), CRC
// The identification request (type 0x41) is answered with 15 bytes: 0x55, 0x41, 15, status,
// the serial number (4 bytes, most significant first), the versions of the main, track and
// touch controller (major, minor byte each) and the CRC; all taken from the command line.
// Each frame received is printed as one line: type, length and bytes in hex.
using System;
using System.IO;
using System.Linq;

namespace Geraet
{
    static class Programm
    {
        const byte KENNUNG_ABFRAGEN = 0x41;

        static byte Crc8(byte[] daten, int laenge)
        {
            byte crc = 0;
            for (int i = 0; i < laenge; i++)
            {
                crc ^= daten[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (byte)((crc & 0x80) != 0 ? (crc << 1) ^ 0x07 : crc << 1);
            }
            return crc;
        }

        static byte[] Version(string text)
        {
            string[] teile = text.Split('.');
            return new[] { byte.Parse(teile[0]), byte.Parse(teile.Length > 1 ? teile[1] : "0") };
        }

        static int Main(string[] args)
        {
            if (args.Length != 5)
            {
                Console.Error.WriteLine("Aufruf: Geraet.exe <tty> <Seriennummer> <Version Hauptcontroller> <Version Gleiscontroller> <Version Touchcontroller>");
                return 2;
            }
            uint seriennummer = uint.Parse(args[1]);
            byte[] kennung = BitConverter.GetBytes(seriennummer).Reverse()
                .Concat(Version(args[2])).Concat(Version(args[3])).Concat(Version(args[4])).ToArray();

            // Separate streams: Mono's FileStream would write its read buffer back out before a reply.
            using (var tty = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
            using (var ausgang = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
            {
                byte[] rahmen = new byte[256];
                Console.WriteLine("Geraet bereit an " + args[0]);
                while (true)
                {
                    int zeichen = Lesen(tty);
                    if (zeichen < 0)
                        return 0;
                    if (zeichen != 0x55)
                        continue;
                    rahmen[0] = 0x55;
                    if (!Lesen(tty, rahmen, 1, 2))
                        return 0;
                    int laenge = rahmen[2];
                    if (laenge < 4 || !Lesen(tty, rahmen, 3, laenge - 3))
                        continue;
                    Console.WriteLine("Typ 0x{0:X2} Laenge {1}: {2}", rahmen[1], laenge,
                        BitConverter.ToString(rahmen, 0, laenge).Replace('-', ' '));

                    byte status = (byte)(Crc8(rahmen, laenge - 1) == rahmen[laenge - 1] ? 0 : 1);
                    byte[] antwort = new byte[] { 0x55, rahmen[1], 5, status }
                        .Concat(rahmen[1] == KENNUNG_ABFRAGEN ? kennung : new byte[0]).Concat(new byte[1]).ToArray();
                    antwort[2] = (byte)antwort.Length;
                    antwort[antwort.Length - 1] = Crc8(antwort, antwort.Length - 1);
                    ausgang.Write(antwort, 0, antwort.Length);
                    ausgang.Flush();
                }
            }
        }

        // -1 once the other end of the cable is gone.
        static int Lesen(Stream tty)
        {
            try
            {
                return tty.ReadByte();
            }
            catch (IOException)
            {
                return -1;
            }
        }

        static bool Lesen(Stream tty, byte[] puffer, int start, int anzahl)
        {
            for (int i = start; i < start + anzahl; i++)
            {
                int zeichen = Lesen(tty);
                if (zeichen < 0)
                    return false;
                puffer[i] = (byte)zeichen;
            }
            return true;
        }
    }
}
