using System;
using System.IO;
using System.Windows.Forms;
using Norvedex;
using Xunit;

namespace Kontroler.Tests
{
    public class BazaTests
    {
        static string NowaBazaSvr(out string nazwa)
        {
            Environment.SetEnvironmentVariable("KONTROLER_SQL_FOLDER", Path.Combine(Path.GetTempPath(), "kontroler-test-sql"));
            nazwa = "kt" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string blad;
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
            Assert.False(FunBaza.UserLogin("admin", "", ref blad_haslo));
            Assert.True(FunBaza.UserLogin("admin", "", ref blad_haslo));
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
            Assert.ThrowsAny<Exception>(() => { FunBaza.ExistsEX("SELECT * FROM db_users", FunBaza.UtworzParConStr("svr", "SERWER-OBCY\\SQLEXPRESS", "baza", "sa", "")); });
        }

        [Fact]
        public void Parametry_ZapisIOdczyt()
        {
            TestBaza.Nowa();

            Assert.Equal("domyślna", FunBaza.ParametrRejOdczyt("TestParametr", "Test", "Parametr testu", "domyślna"));
            Assert.True(FunBaza.ParametrZapisz("TestParametr", "O'Neil ąęł"));
            Assert.Equal("O'Neil ąęł", FunBaza.ParametrOdczyt("TestParametr", ""));
            Assert.Equal("brak", FunBaza.ParametrOdczyt("NieMaTakiego", "brak"));
        }

        [Fact]
        public void Plik_ZapisIOdczytZBazy()
        {
            TestBaza.Nowa();
            byte[] dane = new byte[70000];
            new Random(5).NextBytes(dane);
            string plik = Path.Combine(TestBaza.Folder, "zalacznik.bin");
            File.WriteAllBytes(plik, dane);
            Assert.True(FunBaza.ExecuteNonQuery("INSERT INTO db_images (img_id, nazwa) VALUES ('LOGO', 'logo')"));

            Assert.True(FunBaza.PlikToDatabaseEx("UPDATE db_images SET obraz = @img WHERE img_id = 'LOGO'", plik, "sdf", TestBaza.Folder, "test.sdf", "", ""));
            Stream s = FunBaza.PlikFromDatabaseEX("SELECT obraz FROM db_images WHERE img_id = 'logo'", "sdf", TestBaza.Folder, "test.sdf", "", "");

            Assert.Equal(dane, ((MemoryStream)s).ToArray());
        }

        [Fact]
        public void Plik_ZapisIOdczytZBazySvr()
        {
            string nazwa;
            NowaBazaSvr(out nazwa);
            string plik = Path.GetTempFileName();
            File.WriteAllBytes(plik, new byte[] { 0, 1, 2, 255, 0 });
            Assert.Equal(1, FunBaza.ExecuteNonQueryEX("INSERT INTO db_images (img_id) VALUES ('A')", FunBaza.UtworzParConStr("svr", "localhost\\SQLEXPRESS", nazwa, "sa", "")));

            Assert.True(FunBaza.PlikToDatabaseEx("UPDATE db_images SET obraz = @img WHERE img_id = 'A'", plik, "svr", "localhost\\SQLEXPRESS", nazwa, "sa", ""));
            Stream s = FunBaza.PlikFromDatabaseEX("SELECT obraz FROM db_images WHERE img_id = 'A'", "svr", "localhost\\SQLEXPRESS", nazwa, "sa", "");

            Assert.Equal(new byte[] { 0, 1, 2, 255, 0 }, ((MemoryStream)s).ToArray());
        }

        [Fact]
        public void Tlumaczenie_PlusTekstILiczby()
        {
            TestBaza.Nowa();

            Assert.Equal("Administrator / ADM", FunBaza.ExecuteSelectStr("SELECT nazwa + ' / ' + symbol FROM db_users WHERE user_id = 1", ""));
            Assert.Equal(3, FunBaza.ExecuteSelectInt("SELECT user_id + 2 FROM db_users WHERE login = 'ADMIN'", 0, -1));
            Assert.Equal(" / Administrator", ParBaza.UserNazwaGrupa);
            Assert.True(FunBaza.Exists("SELECT user_id FROM db_users WHERE cast(user_id as nvarchar(5)) + 'e' IN ('1e', '2e')"));
            Assert.Equal(1, FunBaza.ExecuteSelectInt("SELECT count(*) FROM db_users WHERE nazwa + symbol LIKE '%ator%adm%'", 0, -1));
        }

        [Fact]
        public void Tlumaczenie_TopDatyKonwersjeIlosc()
        {
            TestBaza.Nowa();
            Assert.True(FunBaza.ExecuteNonQuery("INSERT INTO db_login (komp_name, data, liczba) VALUES ('K1', '2026-03-05T10:20:30', 1)"));
            Assert.True(FunBaza.ExecuteNonQuery("INSERT INTO db_login (komp_name, data, liczba) VALUES ('K2', '2025-11-30T08:00:00', 2)"));

            Assert.Equal("K2", FunBaza.ExecuteSelectStr("SELECT TOP 1 komp_name FROM db_login ORDER BY data", ""));
            Assert.Equal(3, FunBaza.ExecuteSelectInt("SELECT DATEPART(month, data) FROM db_login WHERE komp_name = 'k1'", 0, -1));
            Assert.Equal("20260305", FunBaza.ExecuteSelectStr("SELECT CONVERT(nvarchar(8), data, 112) FROM db_login WHERE komp_name = 'K1'", ""));
            Assert.Equal(95, FunBaza.ExecuteSelectInt("SELECT DATEDIFF(DAY, '2025-11-30T00:00:00', data) FROM db_login WHERE komp_name = 'K1'", 0, -1));
            Assert.Equal(new DateTime(2026, 3, 5, 10, 20, 30), FunBaza.ExecuteSelectDate("SELECT max(data) FROM db_login", DateTime.MinValue));
            Assert.Equal(DateTime.Now.Year, FunBaza.ExecuteSelectInt("SELECT DATEPART(year, GETDATE())", 0, -1));

            // the code unboxes count(*) directly: (int)
            var dr = FunBaza.ExecuteReader("SELECT count(*) FROM db_login");
            Assert.True(dr.Read());
            Assert.IsType<int>(dr[0]);
            Assert.Equal(2, (int)dr[0]);
            dr.Close();
        }

        [Fact]
        public void AktualizacjaStruktury_BiezacaBazaPodnosiWersje()
        {
            TestBaza.Nowa();
            Assert.True(FunBaza.ParametrZapisz("BazaWersja", "8"));

            using (Form f = new Form())
                Assert.True(FunBaza.AktualizacjaStruktury(f));

            Assert.Equal("10", FunBaza.ParametrOdczyt("BazaWersja", ""));
        }

        [Fact]
        public void AktualizacjaStruktury_KomendyDdl()
        {
            // the DDL of the upgrade steps, on a database of the older shape
            TestBaza.Nowa();
            string con = ParBaza.BazaConStr;
            FunBaza.ExecuteNonQueryEX("ALTER TABLE db_users_dostep ALTER COLUMN dostep NVARCHAR(100)", con);
            Assert.True(FunBaza.Exists("SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'db_users_dostep' AND COLUMN_NAME = 'dostep' AND CHARACTER_MAXIMUM_LENGTH = 100 "));
            FunBaza.ExecuteNonQueryEX("ALTER TABLE db_users_dostep ALTER COLUMN dostep NVARCHAR(1000)", con);
            Assert.False(FunBaza.Exists("SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'db_users_dostep' AND COLUMN_NAME = 'dostep' AND CHARACTER_MAXIMUM_LENGTH = 100 "));
            Assert.Equal("edycja", FunBaza.ExecuteSelectStr("SELECT uprawnienia FROM db_users_dostep WHERE user_id = 1", ""));

            FunBaza.ExecuteNonQueryEX("DROP TABLE slo_formy_platnosci", con);
            FunBaza.ExecuteNonQueryEX("CREATE TABLE slo_formy_platnosci (plat_id smallint NOT NULL, nazwa nvarchar(20) NOT NULL, dni smallint NULL DEFAULT 0, opis nvarchar(100) NULL ) ", con);
            FunBaza.ExecuteNonQueryEX("ALTER TABLE slo_formy_platnosci ADD CONSTRAINT PK_slo_formy_platnosci PRIMARY KEY (plat_id) ", con);
            FunBaza.ExecuteNonQueryEX("INSERT INTO slo_formy_platnosci (plat_id, nazwa) VALUES (1, 'gotówka')", con);
            Assert.ThrowsAny<Exception>(() => { FunBaza.ExecuteNonQueryEX("INSERT INTO slo_formy_platnosci (plat_id, nazwa) VALUES (1, 'przelew')", con); });

            FunBaza.ExecuteNonQueryEX("ALTER TABLE zak_dokumenty ADD pbn_id bigint, rach_id2 int ", con);
            Assert.True(FunBaza.Exists("SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'zak_dokumenty' AND COLUMN_NAME = 'rach_id2' "));
            FunBaza.ExecuteNonQueryEX("ALTER TABLE zak_dokumenty DROP COLUMN pbn_id ", con);
            Assert.False(FunBaza.Exists("SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'zak_dokumenty' AND COLUMN_NAME = 'pbn_id' "));

            FunBaza.ExecuteNonQueryEX("DROP INDEX zak_konta.U1_zak_konta ", con);
            Assert.False(FunBaza.Exists("SELECT * FROM INFORMATION_SCHEMA.INDEXES WHERE INDEX_NAME = 'U1_zak_konta' "));
        }
    }
}
