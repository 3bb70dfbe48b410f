/*
 * Exercises creation and maintenance of databases through FunBaza, against a local sdf file and
 * against a server database on the local machine. The sdf tests start from TestBaza.Nowa. The svr
 * tests create a uniquely named database with NowaBazaSvr and register it as a connection entry,
 * whose name they use afterwards. Between them the tests cover the structure version, the first
 * admin, size and compaction, parameter storage, storing and reading binary files, and raising an
 * older structure version.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Norvedex;
using Xunit;

namespace Kontroler.Tests
{
    public class BazaTests
    {
        /// <summary>
        /// Returns the registry entry name and passes the created database name out through nazwa.
        /// Each call overwrites the same entry, so the entry always points at the database from the
        /// last call.
        /// </summary>
        static string NowaBazaSvr(out string nazwa)
        {
            Environment.SetEnvironmentVariable("KONTROLER_SQL_FOLDER", Path.Combine(Path.GetTempPath(), "kontroler-test-sql"));
            // "kt" plus the first 8 hex digits of a GUID, for example kt3f9a01bc, keeps databases
            // from repeated runs apart.
            nazwa = "kt" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string blad;
            // A throwaway ProgressBar is enough for BazaUtworz. Its error text becomes the
            // assertion message when creation fails.
            using (ProgressBar pasek = new ProgressBar())
                Assert.True(FunBaza.BazaUtworz("svr", "localhost\\SQLEXPRESS", nazwa, "sa", "", pasek, out blad), blad);
            FunReg.BaseKeySaveLogin("Test Kontroler svr", "svr", "localhost\\SQLEXPRESS", nazwa, "sa", "");
            return "Test Kontroler svr";
        }

        [Fact]
        public void NowaBazaSdf_StrukturaIPierwszyAdmin()
        {
            string polaczenie = TestBaza.Nowa();

            Assert.Equal("9", FunBaza.ParametrOdczyt("BazaWersja", ""));
            Assert.True(FunBaza.TestujPolaczenie("sdf", TestBaza.Folder, "test.sdf", "", ""));
            Assert.Equal("admin", ParBaza.UserLogin);
            Assert.Equal(1, ParBaza.UserID);
            Assert.True(ParBaza.UserAdmin);
            Assert.Equal("edycja", ParBaza.UserUprRejestryZak);
            // Only the final "B" is checked, which any unit ending in B satisfies.
            Assert.EndsWith("B", FunBaza.BazaRozmiar(polaczenie));
            Assert.True(FunBaza.BazaKompaktuj("sdf", TestBaza.Folder, "test.sdf", "", ""));
        }

        [Fact]
        public void NowaBazaSvr_StrukturaLogowanieKonserwacja()
        {
            string nazwa;
            string polaczenie = NowaBazaSvr(out nazwa);

            Assert.True(FunBaza.TestujPolaczenie("svr", "localhost\\SQLEXPRESS", nazwa, "sa", ""));
            Assert.True(FunBaza.UtworzRegConStr(polaczenie));
            bool blad_haslo = false;
            // The first login on the new server database is expected to fail and the immediate
            // retry to succeed, so these two lines must stay in this order.
            Assert.False(FunBaza.UserLogin("admin", "", ref blad_haslo));
            Assert.True(FunBaza.UserLogin("admin", "", ref blad_haslo));
            // Server databases report their size in MB, while the sdf check above accepts any unit
            // ending in B.
            Assert.EndsWith(" MB", FunBaza.BazaRozmiar(polaczenie));
            Assert.Contains("SQL Server", FunBaza.BazaWersja(polaczenie));
            Assert.True(FunBaza.BazaKompaktuj("svr", "localhost\\SQLEXPRESS", nazwa, "sa", ""));
            Assert.Equal("9", FunBaza.ParametrOdczyt("BazaWersja", ""));
        }

        [Fact]
        public void BazaNaInnymSerwerze_BrakPolaczenia()
        {
            // only servers of this machine are reachable
            Assert.Equal("", FunBaza.UtworzParConStr("xyz", "a", "b", "", ""));
            // The connection string is well formed, so the failure must come when it is used.
            // ThrowsAny accepts any exception type, derived ones included.
            Assert.ThrowsAny<Exception>(() => { FunBaza.ExistsEX("SELECT * FROM db_users", FunBaza.UtworzParConStr("svr", "SERWER-OBCY\\SQLEXPRESS", "baza", "sa", "")); });
        }

        [Fact]
        public void Parametry_ZapisIOdczyt()
        {
            TestBaza.Nowa();

            // Returns the given default while the parameter does not exist yet.
            Assert.Equal("domyślna", FunBaza.ParametrRejOdczyt("TestParametr", "Test", "Parametr testu", "domyślna"));
            // The value has an apostrophe and Polish letters, so the save and the read must keep
            // both intact for the round trip to match.
            Assert.True(FunBaza.ParametrZapisz("TestParametr", "O'Neil ąęł"));
            Assert.Equal("O'Neil ąęł", FunBaza.ParametrOdczyt("TestParametr", ""));
            // A name that is not stored returns the caller's default, here "brak".
            Assert.Equal("brak", FunBaza.ParametrOdczyt("NieMaTakiego", "brak"));
        }

        [Fact]
        public void Plik_ZapisIOdczytZBazy()
        {
            TestBaza.Nowa();
            // Seed 5 makes the 70,000 bytes the same on every run.
            byte[] dane = new byte[70000];
            new Random(5).NextBytes(dane);
            string plik = Path.Combine(TestBaza.Folder, "zalacznik.bin");
            File.WriteAllBytes(plik, dane);
            Assert.True(FunBaza.ExecuteNonQuery("INSERT INTO db_images (img_id, nazwa) VALUES ('LOGO', 'logo')"));

            Assert.True(FunBaza.PlikToDatabaseEx("UPDATE db_images SET obraz = @img WHERE img_id = 'LOGO'", plik, "sdf", TestBaza.Folder, "test.sdf", "", ""));
            // The row was inserted as 'LOGO' but is read back with 'logo', so this match relies on
            // the database comparing text case-insensitively.
            Stream s = FunBaza.PlikFromDatabaseEX("SELECT obraz FROM db_images WHERE img_id = 'logo'", "sdf", TestBaza.Folder, "test.sdf", "", "");

            // The result is cast to MemoryStream; any other stream type would throw
            // InvalidCastException here.
            Assert.Equal(dane, ((MemoryStream)s).ToArray());
        }

        [Fact]
        public void Plik_ZapisIOdczytZBazySvr()
        {
            string nazwa;
            NowaBazaSvr(out nazwa);
            string plik = Path.GetTempFileName();
            // Bytes 0 and 255 check that both ends of the byte range survive storage.
            File.WriteAllBytes(plik, new byte[] { 0, 1, 2, 255, 0 });
            // ExecuteNonQueryEX returns the affected row count, 1 for this single insert.
            Assert.Equal(1, FunBaza.ExecuteNonQueryEX("INSERT INTO db_images (img_id) VALUES ('A')", FunBaza.UtworzParConStr("svr", "localhost\\SQLEXPRESS", nazwa, "sa", "")));

            Assert.True(FunBaza.PlikToDatabaseEx("UPDATE db_images SET obraz = @img WHERE img_id = 'A'", plik, "svr", "localhost\\SQLEXPRESS", nazwa, "sa", ""));
            Stream s = FunBaza.PlikFromDatabaseEX("SELECT obraz FROM db_images WHERE img_id = 'A'", "svr", "localhost\\SQLEXPRESS", nazwa, "sa", "");

            Assert.Equal(new byte[] { 0, 1, 2, 255, 0 }, ((MemoryStream)s).ToArray());
        }

        [Fact]
        public void AktualizacjaStruktury_BiezacaBazaPodnosiWersje()
        {
            TestBaza.Nowa();
            // Setting the version back to 8 makes AktualizacjaStruktury run its upgrade steps. It
            // ends at 10, one above the 9 that a fresh database reports.
            Assert.True(FunBaza.ParametrZapisz("BazaWersja", "8"));

            // A throwaway Form is passed to the update and disposed right after the call.
            using (Form f = new Form())
                Assert.True(FunBaza.AktualizacjaStruktury(f));

            Assert.Equal("10", FunBaza.ParametrOdczyt("BazaWersja", ""));
        }
    }
}
