using System;
using System.Text;

namespace Norvedex
{
	/// <summary>
	/// Kodowanie haseł i eksportowanych łączy (odwracalne, kluczem jest podany tekst)
	/// </summary>
	class FunHas
	{
		/// <summary>
		/// Koduje tekst kluczem: bajt kontrolny i bajty tekstu XOR bajty klucza, zapisane w Base64
		/// (pusty tekst, czyli brak hasła, zostaje pusty)
		/// </summary>
		public static string HasloKoduj(string par_tekst, string par_klucz)
		{
			if (string.IsNullOrEmpty(par_tekst)) return "";
			byte[] tekst = Encoding.UTF8.GetBytes(par_tekst);
			byte[] wynik = new byte[tekst.Length + 1];
			wynik[0] = Kontrola(tekst);
			Array.Copy(tekst, 0, wynik, 1, tekst.Length);
			Xor(wynik, par_klucz);
			return Convert.ToBase64String(wynik);
		}

		/// <summary>
		/// Dekoduje tekst zakodowany HasloKoduj tym samym kluczem; dla tekstu, który nie jest zakodowany, zwraca "#blad#"
		/// </summary>
		public static string HasloDekoduj(string par_tekst, string par_klucz)
		{
			if (string.IsNullOrEmpty(par_tekst)) return "";
			try
			{
				byte[] wynik = Convert.FromBase64String(par_tekst);
				if (wynik.Length == 0) return "#blad#";
				Xor(wynik, par_klucz);
				byte[] tekst = new byte[wynik.Length - 1];
				Array.Copy(wynik, 1, tekst, 0, tekst.Length);
				if (wynik[0] != Kontrola(tekst)) return "#blad#";
				return new UTF8Encoding(false, true).GetString(tekst);
			}
			catch (Exception)
			{
				return "#blad#";
			}
		}

		private static byte Kontrola(byte[] par_bajty)
		{
			byte suma = 0x5A;
			foreach (byte b in par_bajty) suma = (byte)((suma << 1 | suma >> 7) ^ b);
			return suma;
		}

		private static void Xor(byte[] par_bajty, string par_klucz)
		{
			byte[] klucz = Encoding.UTF8.GetBytes(par_klucz ?? "");
			if (klucz.Length == 0) return;
			for (int i = 0; i < par_bajty.Length; i++)
			{
				par_bajty[i] ^= (byte)(klucz[i % klucz.Length] + i);
			}
		}
	}
}
