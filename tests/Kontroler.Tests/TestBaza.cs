using System;
using System.Data.OleDb;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Norvedex;
using Xunit;

// The program keeps its connection and user in static fields (ParBaza), so tests that use a
// database must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Kontroler.Tests
{
    /// <summary>
    /// A fresh "sdf" database made by the program itself, linked and logged into as the start does
    /// </summary>
    public static class TestBaza
    {
        /// <summary>Name of the database link the tests use (registry, like a user's link)</summary>
        public const string Polaczenie = "Test Kontroler";

        /// <summary>Folder of the last database made by Nowa()</summary>
        public static string Folder = "";

        static TestBaza()
        {
            // BazaStruktura reads Application.StartupPath\ParProg.PlikBazy; under the test host the
            // start folder is the host's, so the name leads from there to the script copied
            // beside the tests.
            string skrypt = Path.Combine(Path.GetDirectoryName(new Uri(typeof(TestBaza).Assembly.CodeBase).LocalPath), "kontroler.sqlce");
            string start = Path.GetFullPath(Application.StartupPath.Replace('\\', '/')).TrimEnd('/');
            string wstecz = "";
            for (int i = 0; i < start.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Length; i++) wstecz += "../";
            ParProg.PlikBazy = wstecz + skrypt.TrimStart('/');
        }

        /// <summary>
        /// Creates a new database (FunBaza.BazaUtworz + BazaStruktura with kontroler.sqlce), saves
        /// its link, connects (FunBaza.UtworzRegConStr) and logs the first admin in
        /// (FunBaza.UserLogin, ParBaza.OdczytUser, ParBaza.OdczytRaport). Returns the link name.
        /// </summary>
        public static string Nowa()
        {
            Folder = Path.Combine(Path.GetTempPath(), "kontroler-test-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(Folder);
            string blad;
            using (ProgressBar pasek = new ProgressBar())
            {
                if (!FunBaza.BazaUtworz("sdf", Folder, "test.sdf", "", "", pasek, out blad))
                    throw new Exception("BazaUtworz: " + blad);
            }
            FunReg.BaseKeySaveLogin(Polaczenie, "sdf", Folder, "test.sdf", "", "");
            if (!FunBaza.UtworzRegConStr(Polaczenie))
                throw new Exception("UtworzRegConStr: " + Polaczenie);

            // the first login on an empty user table creates the admin, the second one signs in
            bool blad_haslo = false;
            if (!FunBaza.UserLogin("admin", "", ref blad_haslo) && !FunBaza.UserLogin("admin", "", ref blad_haslo))
                throw new Exception("UserLogin admin");
            ParBaza.OdczytUser(ParBaza.UserLogin);
            ParBaza.OdczytRaport();
            return Polaczenie;
        }

        /// <summary>Runs SQL with "?" parameters on the current database</summary>
        public static void Sql(string sql, params object[] wartosci)
        {
            using (var con = new OleDbConnection(ParBaza.BazaConStr))
            {
                con.Open();
                using (OleDbCommand cmd = Komenda(con, sql, wartosci)) cmd.ExecuteNonQuery();
            }
        }

        /// <summary>The first value of a query with "?" parameters on the current database</summary>
        public static object Wartosc(string sql, params object[] wartosci)
        {
            using (var con = new OleDbConnection(ParBaza.BazaConStr))
            {
                con.Open();
                using (OleDbCommand cmd = Komenda(con, sql, wartosci)) return cmd.ExecuteScalar();
            }
        }

        static OleDbCommand Komenda(OleDbConnection con, string sql, object[] wartosci)
        {
            var cmd = new OleDbCommand(sql, con);
            foreach (object w in wartosci) cmd.Parameters.AddWithValue("?", w ?? DBNull.Value);
            return cmd;
        }

        /// <summary>Calls a form's method (handlers are private), passing on its own exception</summary>
        public static object Wywolaj(object o, string nazwa, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethod(nazwa, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try { return m.Invoke(o, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>A form's private field (its controls)</summary>
        public static T Pole<T>(object o, string nazwa)
        {
            return (T)o.GetType().GetField(nazwa, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }
    }
}
