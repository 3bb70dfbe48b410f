using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Norvedex;
using Xunit;

namespace Kontroler.Tests
{
    /// <summary>
    /// Starts the update / NIP registry stand-in (stubs/update/server.py) on a free port of
    /// 127.0.0.1 with a folder of answer files, and points the program's settings at it.
    /// </summary>
    public class SerwerUpdate : IDisposable
    {
        /// <summary>
        /// A GUID in the name gives each fixture its own folder.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "kontroler-upd-" + Guid.NewGuid().ToString("N"));
        public readonly string Adres;
        readonly Process proc;

        public SerwerUpdate()
        {
            Directory.CreateDirectory(Folder);
            // The NIP answers as tab-separated lines: a header naming the fields, then one known
            // company.
            File.WriteAllText(Path.Combine(Folder, "nip.txt"),
                "NIP\tNazwa\tKodPocztowy\tMiejscowosc\tUlica\tNrDomu\tNrLokalu\n" +
                "1234563218\tFirma Testowa Sp. z o.o.\t00-950\tWarszawa\tDługa\t5\t3\n");
            // Climbs parent folders from the test output until it reaches the one that holds
            // stubs/update/server.py.
            string skrypt = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(skrypt, "stubs", "update", "server.py")))
                skrypt = Path.GetDirectoryName(skrypt.TrimEnd('/'));
            // Port 0 lets the system pick a free port; the listener is stopped at once so the
            // Python server can bind it.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            proc = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(skrypt, "stubs", "update", "server.py") + "\" " + port + " \"" + Folder + "\"") { UseShellExecute = false });
            Adres = "http://127.0.0.1:" + port;
            // Tries to connect up to 50 times, 100 ms apart, which is about five seconds; if every
            // try fails the loop just ends, without throwing.
            for (int i = 0; i < 50; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) break; }
                catch (SocketException) { System.Threading.Thread.Sleep(100); }
            }
            Environment.SetEnvironmentVariable("KONTROLER_UPDATE_URL", Adres + "/download/update");
            Environment.SetEnvironmentVariable("KONTROLER_GETDATE_URL", Adres + "/getdate.php");
            Environment.SetEnvironmentVariable("KONTROLER_NIP_URL", Adres + "/nip");
            // Ends with a separator because the tests build file paths by appending a name
            // straight to FolderTemp.
            ParProg.FolderTemp = Folder + Path.DirectorySeparatorChar + "tmp" + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(ParProg.FolderTemp);
        }

        public void Dispose()
        {
            // Kill errors, such as a process that has already exited, are ignored.
            try { proc.Kill(); } catch { }
        }
    }

    /// <summary>
    /// xUnit creates one SerwerUpdate before the first test of this class and disposes it after the
    /// last, so every test shares the same server and folder.
    /// </summary>
    public class UpdateTests : IClassFixture<SerwerUpdate>
    {
        readonly SerwerUpdate serwer;

        public UpdateTests(SerwerUpdate s)
        {
            serwer = s;
        }

        // The version the program reports (Application.ProductVersion seen from the program's
        // assembly: its AssemblyVersion), e.g. 12.0.0.0.
        static string Wersja()
        {
            return typeof(FunUpdate).Assembly.GetName().Version.ToString();
        }

        // Newer version than the running one, e.g. 12.0.0.0 -> 12.0.0.1.
        static string Nowsza()
        {
            string[] w = Wersja().Split('.');
            // Only the last part is raised, parsed as an integer.
            w[w.Length - 1] = (Convert.ToInt32(w[w.Length - 1]) + 1).ToString();
            return string.Join(".", w);
        }

        [Fact]
        public void WymaganyUpdate_NowszaWersja_ZadaAktualizacji()
        {
            // The update description goes straight into the temp folder, with AktWersja one step
            // above the running version and a low MinWersja.
            File.WriteAllText(ParProg.FolderTemp + ParProg.UpdatePlikInf, "[Wersja]\r\nAktWersja=" + Nowsza() + "\r\nMinWersja=1.0.0\r\n");
            string wersja, rodzaj;

            Assert.True(FunUpdate.WymaganyUpdate(null, false, out wersja, out rodzaj));
            Assert.Equal(Nowsza(), wersja);
            Assert.Equal("update", rodzaj);
        }

        [Fact]
        public void WymaganyUpdate_TaSamaWersja_BezAktualizacji()
        {
            File.WriteAllText(ParProg.FolderTemp + ParProg.UpdatePlikInf, "[Wersja]\r\nAktWersja=" + Wersja() + "\r\nMinWersja=1.0.0\r\n");
            string wersja, rodzaj;

            Assert.False(FunUpdate.WymaganyUpdate(null, false, out wersja, out rodzaj));
            // With no newer version the kind comes back empty.
            Assert.Equal("", rodzaj);
        }

        [Fact]
        public void Asysta_DataSerweraPrzedKoncemAsysty_PozwalaNaAktualizacje()
        {
            File.WriteAllText(Path.Combine(serwer.Folder, "getdate.php"), DateTime.Today.ToString("yyyy-MM-dd"));

            Assert.True(FunUpdate.Asysta(null, DateTime.Today.AddDays(1)));
        }

        [Fact]
        public void UpdateAuto_BezZapisanegoOkresu_DzienPoSprawdzeniuNieSprawdza()
        {
            // Removes any saved "Update co dni" period, and passing false means a missing value is
            // not an error.
            using (Microsoft.Win32.RegistryKey klucz = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(ParProg.KluczProgramu))
                klucz.DeleteValue("Update co dni", false);
            FunReg.ProgKeySave("Update auto", "1");
            FunReg.ProgKeySave("Update data", DateTime.Now.AddDays(-1).ToString());
            FunUpdate.Odczyt();
            // Auto update is switched back off in the registry once Odczyt has read it, so later
            // runs start with it off.
            FunReg.ProgKeySave("Update auto", "0");

            // a due check would go on through the main window (none here)
            Assert.False((bool)typeof(Program).GetMethod("UpdateAuto", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, new object[] { null }));
        }

        [Fact]
        public void NIP_ZnanyNumer_WypelniaDaneKontrahenta()
        {
            string xml;

            // The number is given with dashes and a country code, yet it matches the plain
            // 1234563218 line in nip.txt.
            Assert.True(FunNIP.NIP_Odczyt_GUSVIES("PL", "123-456-32-18", out xml));
            Assert.Equal("Firma Testowa Sp. z o.o.", FunNIP.XMLParametrOdczyt("Nazwa", xml));
            Assert.Equal("00-950", FunNIP.XMLParametrOdczyt("KodPocztowy", xml));
            Assert.Equal("Warszawa", FunNIP.XMLParametrOdczyt("Miejscowosc", xml));
            Assert.Equal("Długa", FunNIP.XMLParametrOdczyt("Ulica", xml));
            Assert.Equal("3", FunNIP.XMLParametrOdczyt("NrLokalu", xml));
        }

        [Fact]
        public void NIP_NieznanyNumer_NieZmieniaDanych()
        {
            string xml;

            // For a number missing from nip.txt, the lookup fails and Nazwa reads as empty.
            Assert.False(FunNIP.NIP_Odczyt_GUSVIES("PL", "9999999999", out xml));
            Assert.Equal("", FunNIP.XMLParametrOdczyt("Nazwa", xml));
        }
    }
}
