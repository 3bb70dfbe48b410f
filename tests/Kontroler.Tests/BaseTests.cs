/*
 * Tests two things through their real callers: database connection entries kept under a per-user
 * registry key, and password encoding at login. The first test points the program's static key
 * paths at a fresh, randomly named key and writes two entries. It then checks them through the
 * dlgBazy list, through building a connection string, and through rename, selection and delete,
 * and in finally it removes the key tree and restores the original paths. The second test writes
 * admin's password straight into db_users and checks which typed passwords UserLogin accepts.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Norvedex;
using Xunit;

namespace Kontroler.Tests
{
    /// <summary>
    /// Łącza do baz w rejestrze (FunReg) i kodowanie haseł (FunHas) przez ich wywołujących
    /// </summary>
    public class BaseTests
    {
        /// <summary>
        /// Reads the dialog's non-public lstBazy field by reflection. If the field is renamed,
        /// GetField returns null and GetValue throws NullReferenceException; if its type changes,
        /// the cast throws.
        /// </summary>
        static ListView ListaLaczy(dlgBazy okno)
        {
            return (ListView)typeof(dlgBazy).GetField("lstBazy", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(okno);
        }

        [Fact]
        public void Lacze_ZapisanePokazaneOtwarteZmienioneUsuniete()
        {
            // Both key paths are static members of ParProg, so they are saved here and restored in
            // finally. Left changed, they would redirect the registry access of every later test
            // in the process.
            string klucz = ParProg.KluczProgramu, kluczBazy = ParProg.KluczBazy;
            // The "N" format gives 32 hex digits without dashes, so each run gets its own key
            // under HKEY_CURRENT_USER and cannot see entries left by another run.
            ParProg.KluczProgramu = @"Software\Kontroler test " + Guid.NewGuid().ToString("N");
            // Placing the base key under the program key lets the single DeleteSubKeyTree in
            // finally remove both.
            ParProg.KluczBazy = ParProg.KluczProgramu + @"\Bazy danych";
            try
            {
                // The last argument is the stored password. For this sdf entry it later appears
                // verbatim in the connection string, semicolon included.
                Assert.True(FunReg.BaseKeySaveLogin("Biuro", "sdf", "/tmp/dane", "biuro.sdf", "", "x;y"));
                Assert.True(FunReg.BaseKeySaveLogin("Centrala", "svr", "localhost\\SQLEXPRESS", "firma", "sa", "haslo"));
                using (dlgBazy f = new dlgBazy("Centrala"))
                {
                    f.Show();
                    ListView lista = ListaLaczy(f);
                    // Two entries are expected, Biuro first and Centrala second. Local (sdf)
                    // entries show as "lokalna" and server entries as "sieciowa", with the path in
                    // column 2 and the database name in column 3.
                    Assert.Equal(2, lista.Items.Count);
                    Assert.Equal("Biuro", lista.Items[0].Text);
                    Assert.Equal("lokalna", lista.Items[0].SubItems[1].Text);
                    Assert.Equal("/tmp/dane", lista.Items[0].SubItems[2].Text);
                    Assert.Equal("sieciowa", lista.Items[1].SubItems[1].Text);
                    Assert.Equal("firma", lista.Items[1].SubItems[3].Text);
                }

                // Fills the ParBaza statics from the registry entry. The folder and the file name
                // are joined with a backslash, giving /tmp/dane\biuro.sdf.
                Assert.True(FunBaza.UtworzRegConStr("Biuro"));
                Assert.Equal("biuro.sdf", ParBaza.BazaNazwa);
                Assert.Contains("Data Source=/tmp/dane\\biuro.sdf;SSCE:Database Password=x;y;", ParBaza.BazaConStr);

                // After the rename the old name no longer resolves (UtworzRegConStr returns
                // false), while the new name keeps the stored type sdf.
                FunReg.BaseKeyRename("Biuro", "Oddział");
                Assert.False(FunBaza.UtworzRegConStr("Biuro"));
                Assert.True(FunBaza.UtworzRegConStr("Oddział"));
                Assert.Equal("sdf", ParBaza.BazaRodzaj);

                // zmiana samej pisowni nazwy nie gubi łącza
                FunReg.BaseKeyRename("Oddział", "ODDZIAŁ");
                using (dlgBazy f = new dlgBazy(""))
                {
                    f.Show();
                    // The renamed entry is expected at index 1, after Centrala, with its new
                    // letter case shown.
                    Assert.Equal("ODDZIAŁ", ListaLaczy(f).Items[1].Text);
                }

                // The selected connection is stored with the old spelling, while the entry is now
                // named ODDZIAŁ. OdczytStart must return the stored text unchanged.
                FunReg.ProgKeySave("Baza danych", "Oddział");
                ParBaza.OdczytStart();
                Assert.Equal("Oddział", ParBaza.BazaPolaczenie);

                // The delete by the old spelling finds ODDZIAŁ and returns true. A second delete
                // of the same name returns false, and only Centrala is left.
                Assert.True(FunReg.BaseKeyDelete("Oddział"));
                Assert.False(FunReg.BaseKeyDelete("Oddział"));
                using (dlgBazy f = new dlgBazy(""))
                {
                    f.Show();
                    Assert.Single(ListaLaczy(f).Items);
                }
            }
            finally
            {
                // Passing false stops DeleteSubKeyTree from throwing when the key is missing, so
                // the static paths are restored even if the test failed before writing anything.
                Registry.CurrentUser.DeleteSubKeyTree(ParProg.KluczProgramu, false);
                ParProg.KluczProgramu = klucz;
                ParProg.KluczBazy = kluczBazy;
            }
        }

        [Fact]
        public void Haslo_KodowaneLoginem_NiezakodowaneOdrzucone()
        {
            TestBaza.Nowa();
            // hasło zapisane tak jak dlgUsers: zakodowane kluczem = login
            FunBaza.ExecuteNonQuery("UPDATE db_users SET haslo = '" + FunHas.HasloKoduj("Zażółć·1~", "admin") + "' WHERE login = 'admin'");
            bool blad_haslo = false;
            // The same text under the same login key matches. Changing only the case of the first
            // letter fails and sets blad_haslo, so the comparison is case-sensitive.
            Assert.True(FunBaza.UserLogin("admin", "Zażółć·1~", ref blad_haslo));
            Assert.False(FunBaza.UserLogin("admin", "zażółć·1~", ref blad_haslo));
            Assert.True(blad_haslo);

            // hasło zakodowane innym loginem nie pasuje
            FunBaza.ExecuteNonQuery("UPDATE db_users SET haslo = '" + FunHas.HasloKoduj("Zażółć·1~", "ewa") + "' WHERE login = 'admin'");
            // The encoding depends on the login used as its key, so the same password encoded
            // under another login does not match admin's.
            Assert.False(FunBaza.UserLogin("admin", "Zażółć·1~", ref blad_haslo));

            // hasło zapisane otwartym tekstem nie jest przyjmowane, także wpisane jako "#blad#"
            foreach (string otwarte in new[] { "tajne", "abcd" })
            {
                // A plain-text value in the column is refused even when typed exactly. Typing
                // "#blad#" does not match it either.
                FunBaza.ExecuteNonQuery("UPDATE db_users SET haslo = '" + otwarte + "' WHERE login = 'admin'");
                Assert.False(FunBaza.UserLogin("admin", otwarte, ref blad_haslo));
                Assert.False(FunBaza.UserLogin("admin", "#blad#", ref blad_haslo));
            }
        }
    }
}
