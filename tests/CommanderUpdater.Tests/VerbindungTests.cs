using System.IO;
using System.IO.Ports;
using FTD2XX_NET;
using Xunit;
using static CommanderUpdater.Tests.Hilfen;

namespace CommanderUpdater.Tests
{
    public class VerbindungTests
    {
        [Fact]
        public void NachrichtUeberComPortWirdBestaetigt()
        {
            using (var kabel = new Kabel("COM5"))
            {
                var fenster = NeuesFenster();
                var port = Feld<SerialPort>(fenster, "comPort");
                port.PortName = "COM5";
                port.Open();
                Assert.Equal(0u, Rufe(fenster, "sendeNachrichtAnCommander", new byte[] { 0x55, 0x48, 4, 0 }, 4u, 5u, 8u));
                port.Close();
                Assert.Contains("Typ 0x48 Laenge 4: 55 48 04", kabel.Empfangen);
            }
        }

        [Fact]
        public void NachrichtUeberFtdiWirdBestaetigt()
        {
            using (var kabel = new Kabel("ftdi"))
            {
                System.Environment.SetEnvironmentVariable("FTDI_GERAETE", "FT4711=" + Path.GetFullPath("ftdi"));
                var fenster = NeuesFenster();
                var ftdi = Feld<FTDI>(fenster, "myFTDIDevices");
                Assert.Equal(FTDI.FT_STATUS.FT_OK, ftdi.OpenBySerialNumber("FT4711"));
                Assert.Equal(0u, Rufe(fenster, "sendeNachrichtAnCommanderDLL", new byte[] { 0x55, 0x55, 4, 0 }, 4u, 5u, 10u));
                ftdi.Close();
                // The variable is cleared before the assertion, so a failed check does not leave
                // it set for later tests.
                System.Environment.SetEnvironmentVariable("FTDI_GERAETE", null);
                Assert.Contains("Typ 0x55 Laenge 4: 55 55 04", kabel.Empfangen);
            }
        }

        [Fact]
        public void SchweigendesGeraetFuehrtZumTimeout()
        {
            using (new Kabel("COM6", mitGeraet: false))
            {
                var fenster = NeuesFenster();
                var port = Feld<SerialPort>(fenster, "comPort");
                port.PortName = "COM6";
                port.Open();
                // With nothing on the other end, the COM path returns 1 and writes the timeout
                // text to the log.
                Assert.Equal(1u, Rufe(fenster, "sendeNachrichtAnCommander", new byte[] { 0x55, 0x48, 4, 0 }, 4u, 5u, 1u));
                port.Close();
                Assert.Contains("Timeout beim Warten auf die Antwort.", Protokoll());
            }
            // Over FTDI the timeout's log entry reads past a 4-byte message; the message still ends.
            using (new Kabel("ftdi", mitGeraet: false))
            using (Wache())
            {
                System.Environment.SetEnvironmentVariable("FTDI_GERAETE", "FT4711=" + Path.GetFullPath("ftdi"));
                var fenster = NeuesFenster();
                var ftdi = Feld<FTDI>(fenster, "myFTDIDevices");
                Assert.Equal(FTDI.FT_STATUS.FT_OK, ftdi.OpenBySerialNumber("FT4711"));
                // The FTDI path returns 200 on the same silence. Wache ends the run if the call
                // hangs instead.
                Assert.Equal(200u, Rufe(fenster, "sendeNachrichtAnCommanderDLL", new byte[] { 0x55, 0x55, 4, 0 }, 4u, 5u, 1u));
                ftdi.Close();
                System.Environment.SetEnvironmentVariable("FTDI_GERAETE", null);
            }
        }
    }
}
