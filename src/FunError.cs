using System;
using System.Windows.Forms;

namespace Norvedex
{
	/// <summary>
	/// Obsługa błędów programu
	/// </summary>
	class FunError
	{
		/// <summary>
		/// Pokazuje użytkownikowi opis błędu, komunikat wyjątku i polecenie (SQL), przy którym wystąpił
		/// </summary>
		public static void ErrorHandler(Exception ex, string par_opis, string par_sql)
		{
			string tekst = par_opis + "\n\n" + ex.Message;
			if (!string.IsNullOrEmpty(par_sql))
			{
				tekst += "\n\n" + par_sql;
			}
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			MessageBox.Show(tekst, "Błąd programu", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
