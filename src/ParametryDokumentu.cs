/*
 * Declares seven plain data structs that group values passed between parts of the program; none
 * has methods, constructors or checks. Being value types, each assignment copies every field,
 * though the TreeNode in ParametryKartoteki is a reference, so copies share one node. A default
 * instance holds null strings, zero numbers and false flags.
 */
using System.Windows.Forms; 

namespace Norvedex
{
    internal struct ParametryKartoteki
    {
        public long zak_id;
        public int rej_id;
        public string dok_nazwa;
        public string dok_numer;
        public string kar_widok;
        public string kar_path;
        /// <summary>
        /// Copies of the struct point at the same TreeNode, so a change made through one copy shows
        /// in every other.
        /// </summary>
        public TreeNode kar_node;
    }

    
    internal struct ParametryDokumentu
    {
        public int rej_id;
        public string rej_symbol;
        public string rej_order;
        public long zak_id;

        public int dok_id;
        public string dok_symbol;
        public string dok_sekcje;
        public string dok_warunek;
        public string dok_order;

        public int wpr_user_id;
        public int prac_user_id;

        public string num_szablon;
        public string num_separator;
        public string num_zerowanie;
        public bool num_edycja;
        public bool data_edycja;
        public bool num_auto;
    }
    
    
    public struct ParametryRaportu
    {
        public string maska;
        public int rej_id;
        public string rej_nrod;
        public string rej_nrdo;
        public string rej_docs;
        /// <summary>
        /// Typed long here but int in ParametryDokumentu, so moving a dok_id from that struct into
        /// this one widens implicitly, while the reverse needs a cast.
        /// </summary>
        public long dok_id;
        public string tytul;
        public string podtytul;
        public string nazwa_kar;
        public string nazwa_dok;
        public string filtr;
        public string komenda;
        public string komsuma;
        public string menu_tag;
    }

    public struct ParametryDruku
    {
        public string drukarka;
        public string papier;
        public string orientacja;
        public string podajnik;
        public string marginesy; 
    }

    public struct ParametryFiltra
    {
        public string widok;
        public string nazwa;
        public int wersja;
        public bool blokada;
        public string definicja;
        public string komenda;
        public string opis;
        public int userid;
        public bool publiczny;
        public bool odswiez;
    }

    public struct KosztyStruktura
    {
        public int konto_id;
        public int parent_id;
        public int poziom;
        public string nazwa;
        public string sciezka;
        /// <summary>
        /// Each decimal is stored as given; the struct derives none of them from the others.
        /// </summary>
        public decimal limit;
        public decimal koszty;
        public decimal koszty_procent;
        public decimal pozostalo;
        public decimal pozostalo_procent;
        public bool wynikowe;
    }

    internal struct ParamPBank
    {
        public long pbn_id;
        public int rach_id;
        public string oper_ekntyp;
        public bool edycja;
    }

}
