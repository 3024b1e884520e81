// Stand-in for FTD2XX_NET, FTDI's managed wrapper of its USB driver, which no package
// registry serves. It offers only the members the updater calls and presents serial
// devices (ttys) as FTDI devices. Which devices exist comes from the environment variable
// FTDI_GERAETE: "SERIENNUMMER=/pfad/zum/tty;SERIENNUMMER2=/pfad/zum/tty2". Open, read,
// write, purge and the line settings act on that tty through System.IO.Ports.
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS
        {
            FT_OK,
            FT_INVALID_HANDLE,
            FT_DEVICE_NOT_FOUND,
            FT_DEVICE_NOT_OPENED,
            FT_IO_ERROR,
            FT_INVALID_PARAMETER
        }

        public class FT_DEVICE_INFO_NODE
        {
            public string SerialNumber;
            public string Description;
        }

        SerialPort geraet;

        static List<KeyValuePair<string, string>> Geraete()
        {
            var liste = new List<KeyValuePair<string, string>>();
            foreach (string eintrag in (Environment.GetEnvironmentVariable("FTDI_GERAETE") ?? "").Split(';'))
            {
                int trenner = eintrag.IndexOf('=');
                if (trenner > 0)
                    liste.Add(new KeyValuePair<string, string>(eintrag.Substring(0, trenner), eintrag.Substring(trenner + 1)));
            }
            return liste;
        }

        public FT_STATUS GetNumberOfDevices(ref uint anzahl)
        {
            anzahl = (uint)Geraete().Count;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] liste)
        {
            var geraete = Geraete();
            if (liste.Length < geraete.Count)
                return FT_STATUS.FT_INVALID_PARAMETER;
            for (int i = 0; i < geraete.Count; i++)
                liste[i] = new FT_DEVICE_INFO_NODE { SerialNumber = geraete[i].Key, Description = geraete[i].Value };
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenBySerialNumber(string seriennummer)
        {
            Close();
            foreach (var eintrag in Geraete())
            {
                if (eintrag.Key != seriennummer)
                    continue;
                try
                {
                    geraet = new SerialPort(eintrag.Value);
                    geraet.Open();
                    return FT_STATUS.FT_OK;
                }
                catch (Exception)
                {
                    geraet = null;
                    return FT_STATUS.FT_IO_ERROR;
                }
            }
            return FT_STATUS.FT_DEVICE_NOT_FOUND;
        }

        public FT_STATUS Close()
        {
            if (geraet == null)
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            geraet.Close();
            geraet = null;
            return FT_STATUS.FT_OK;
        }

        // Runs one action on the open tty and maps its failure to a status.
        FT_STATUS Ausfuehren(Action aktion)
        {
            if (geraet == null || !geraet.IsOpen)
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            try
            {
                aktion();
                return FT_STATUS.FT_OK;
            }
            catch (Exception)
            {
                return FT_STATUS.FT_IO_ERROR;
            }
        }

        public FT_STATUS SetBaudRate(uint baudrate)
        {
            return Ausfuehren(() => geraet.BaudRate = (int)baudrate);
        }

        // Data bits 7 or 8; stop bits 0 = one, 2 = two; parity 0 none, 1 odd, 2 even, 3 mark, 4 space.
        public FT_STATUS SetDataCharacteristics(byte datenBits, byte stopBits, byte paritaet)
        {
            return Ausfuehren(() =>
            {
                geraet.DataBits = datenBits;
                geraet.StopBits = stopBits == 2 ? StopBits.Two : StopBits.One;
                geraet.Parity = (Parity)paritaet;
            });
        }

        public FT_STATUS SetTimeouts(uint leseTimeout, uint schreibTimeout)
        {
            return Ausfuehren(() =>
            {
                geraet.ReadTimeout = leseTimeout == 0 ? SerialPort.InfiniteTimeout : (int)leseTimeout;
                geraet.WriteTimeout = schreibTimeout == 0 ? SerialPort.InfiniteTimeout : (int)schreibTimeout;
            });
        }

        // A tty has no latency timer: the value is accepted on an open device.
        public FT_STATUS SetLatency(byte latenz)
        {
            return Ausfuehren(() => { });
        }

        // Bit 0 purges the receive buffer, bit 1 the transmit buffer.
        public FT_STATUS Purge(uint maske)
        {
            return Ausfuehren(() =>
            {
                if ((maske & 1) != 0) geraet.DiscardInBuffer();
                if ((maske & 2) != 0) geraet.DiscardOutBuffer();
            });
        }

        public FT_STATUS ResetDevice()
        {
            return Purge(3);
        }

        public FT_STATUS GetRxBytesAvailable(ref uint anzahl)
        {
            uint verfuegbar = 0;
            FT_STATUS status = Ausfuehren(() => verfuegbar = (uint)geraet.BytesToRead);
            anzahl = verfuegbar;
            return status;
        }

        public FT_STATUS Write(byte[] daten, int anzahl, ref uint geschrieben)
        {
            geschrieben = 0;
            FT_STATUS status = Ausfuehren(() => geraet.Write(daten, 0, anzahl));
            if (status == FT_STATUS.FT_OK)
                geschrieben = (uint)anzahl;
            return status;
        }

        // Reads until the count is reached or the read timeout ends; like the driver, a timeout
        // is no error and returns the bytes read so far.
        public FT_STATUS Read(byte[] daten, uint anzahl, ref uint gelesen)
        {
            uint bisher = 0;
            FT_STATUS status = Ausfuehren(() =>
            {
                try
                {
                    while (bisher < anzahl)
                        bisher += (uint)geraet.Read(daten, (int)bisher, (int)(anzahl - bisher));
                }
                catch (TimeoutException)
                {
                }
            });
            gelesen = bisher;
            return status;
        }
    }
}
