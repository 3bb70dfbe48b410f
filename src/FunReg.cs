using System;
using Microsoft.Win32;

namespace Norvedex
{
	/// <summary>
	/// Odczyt i zapis ustawień programu oraz łączy do baz danych w rejestrze (HKEY_CURRENT_USER)
	/// </summary>
	class FunReg
	{
		/// <summary>
		/// Odczytuje wartość z klucza programu
		/// </summary>
		public static string ProgKeyRead(string par_nazwa, string par_domyslna)
		{
			return ProgSubKeyRead("", par_nazwa, par_domyslna);
		}

		/// <summary>
		/// Zapisuje wartość w kluczu programu
		/// </summary>
		public static void ProgKeySave(string par_nazwa, string par_wartosc)
		{
			ProgSubKeySave("", par_nazwa, par_wartosc);
		}

		/// <summary>
		/// Odczytuje wartość z podklucza programu ("" = klucz programu)
		/// </summary>
		public static string ProgSubKeyRead(string par_podklucz, string par_nazwa, string par_domyslna)
		{
			using (RegistryKey klucz = Registry.CurrentUser.OpenSubKey(Sciezka(par_podklucz)))
			{
				if (klucz == null) return par_domyslna;
				object wartosc = klucz.GetValue(par_nazwa);
				return (wartosc == null) ? par_domyslna : wartosc.ToString();
			}
		}

		/// <summary>
		/// Zapisuje wartość w podkluczu programu ("" = klucz programu)
		/// </summary>
		public static void ProgSubKeySave(string par_podklucz, string par_nazwa, string par_wartosc)
		{
			using (RegistryKey klucz = Registry.CurrentUser.CreateSubKey(Sciezka(par_podklucz)))
			{
				klucz.SetValue(par_nazwa, par_wartosc ?? "");
			}
		}

		private static string Sciezka(string par_podklucz)
		{
			return (par_podklucz.Length == 0) ? ParProg.KluczProgramu : ParProg.KluczProgramu + "\\" + par_podklucz;
		}

		/// <summary>
		/// Zwraca nazwy zapisanych łączy do baz danych
		/// </summary>
		public static bool BaseKeyEnum(ref string[] par_nazwy)
		{
			using (RegistryKey klucz = Registry.CurrentUser.OpenSubKey(ParProg.KluczBazy))
			{
				if (klucz == null) return false;
				par_nazwy = klucz.GetSubKeyNames();
				// nazwa łącza w pisowni użytkownika (rejestr Mono zapisuje klucze małymi literami)
				for (int i = 0; i < par_nazwy.Length; i++)
				{
					using (RegistryKey lacze = klucz.OpenSubKey(par_nazwy[i]))
					{
						par_nazwy[i] = (string)lacze.GetValue("Nazwa", par_nazwy[i]);
					}
				}
				Array.Sort(par_nazwy);
				return par_nazwy.Length > 0;
			}
		}

		/// <summary>
		/// Odczytuje rodzaj, lokalizację, nazwę bazy, login i hasło łącza
		/// </summary>
		public static bool BaseKeyReadLogin(string par_nazwa, ref string par_rodzaj, ref string par_lokalizacja, ref string par_baza, ref string par_login, ref string par_haslo)
		{
			if (string.IsNullOrEmpty(par_nazwa)) return false;
			using (RegistryKey klucz = Registry.CurrentUser.OpenSubKey(ParProg.KluczBazy + "\\" + par_nazwa))
			{
				if (klucz == null) return false;
				par_rodzaj = (string)klucz.GetValue("Rodzaj", "");
				par_lokalizacja = (string)klucz.GetValue("Lokalizacja", "");
				par_baza = (string)klucz.GetValue("Baza", "");
				par_login = (string)klucz.GetValue("Login", "");
				par_haslo = (string)klucz.GetValue("Haslo", "");
				return true;
			}
		}

		/// <summary>
		/// Zapisuje łącze do bazy danych
		/// </summary>
		public static bool BaseKeySaveLogin(string par_nazwa, string par_rodzaj, string par_lokalizacja, string par_baza, string par_login, string par_haslo)
		{
			if (string.IsNullOrEmpty(par_nazwa)) return false;
			using (RegistryKey klucz = Registry.CurrentUser.CreateSubKey(ParProg.KluczBazy + "\\" + par_nazwa))
			{
				klucz.SetValue("Nazwa", par_nazwa);
				klucz.SetValue("Rodzaj", par_rodzaj ?? "");
				klucz.SetValue("Lokalizacja", par_lokalizacja ?? "");
				klucz.SetValue("Baza", par_baza ?? "");
				klucz.SetValue("Login", par_login ?? "");
				klucz.SetValue("Haslo", par_haslo ?? "");
			}
			return true;
		}

		/// <summary>
		/// Zmienia nazwę łącza (przenosi wartości do nowego klucza)
		/// </summary>
		public static void BaseKeyRename(string par_stara, string par_nowa)
		{
			string rodzaj = "", lokalizacja = "", baza = "", login = "", haslo = "";
			if (BaseKeyReadLogin(par_stara, ref rodzaj, ref lokalizacja, ref baza, ref login, ref haslo))
			{
				// klucze rejestru nie rozróżniają wielkości liter: przy zmianie samej pisowni to ten sam klucz
				if (BaseKeySaveLogin(par_nowa, rodzaj, lokalizacja, baza, login, haslo) && !string.Equals(par_stara, par_nowa, StringComparison.OrdinalIgnoreCase))
				{
					BaseKeyDelete(par_stara);
				}
			}
		}

		/// <summary>
		/// Usuwa łącze do bazy danych
		/// </summary>
		public static bool BaseKeyDelete(string par_nazwa)
		{
			if (string.IsNullOrEmpty(par_nazwa)) return false;
			using (RegistryKey klucz = Registry.CurrentUser.OpenSubKey(ParProg.KluczBazy, true))
			{
				if (klucz == null || klucz.OpenSubKey(par_nazwa) == null) return false;
				klucz.DeleteSubKeyTree(par_nazwa);
				return true;
			}
		}
	}
}
