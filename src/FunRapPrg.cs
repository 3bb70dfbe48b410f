/*
 * Builds, for a report mask, the list of printable templates and the grid of editable report
 * options, then draws the chosen template on a print page with the FunRapSys drawing helpers.
 * Szablony fills a ListView whose rows keep the template code in Tag. Parametry fills a
 * DataGridView whose values the printing methods read back by key through
 * FunRapSys.ParametrOdczyt. Drukuj draws header and footer and routes on parrap.maska to one
 * Raport* method, and each of those threads a dalej flag through every drawing call, keeps a
 * running lp counter, builds columns with TabKolAdd and ends with a signature from DrukujElement.
 * They return !dalej, or false when the source reader has no row, and single-record layouts
 * re-query the database by parrap.dok_id while WyliczPole and RaportPole turn computed field names
 * and identifier lists into printable text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing.Printing;
using PdfSharp.Drawing;
using System.Drawing;
using System.IO;
using Norvedex;

namespace Norvedex
{
    /// <summary>
    /// Klasa zawiera funkcje obsługi raportów
    /// </summary>
    public static class FunRapPrg
    {
        /// <summary>
        /// Lista szablonów raportu
        /// </summary>
        public static void Szablony(ListView lista, string maska, ParametryRaportu par_rap)
        {
            // Czyszczenie listy szablodów
            lista.Items.Clear();

            // Raport dokumentów
            if (maska == "ZADOK" | maska == "RPZAK")
            {
                //Dodanie szablonów raportu
                DodajSzablon(lista, "Zakupy1", "Kartoteka", "L", "Rejestr, dane dokumentu, nazwa, adres kontrahenta, dotyczy, koszty");
                // DodajSzablon takes the list, the template code, the kind, the orientation letter
                // and the description, in that order. The code must equal one of the par_szablon
                // branches of the matching Raport* method, e.g. "Zakupy2" in RaportKartoteka; a
                // code with no branch prints only the title lines and the signature. Zakupy2
                // replaces the address column of Zakupy1 with the registration number and date.
                DodajSzablon(lista, "Zakupy2", "Kartoteka", "L", "Dane rejestracji, dokumentu, nazwa kontrahenta, dotyczy, koszty");
                // Zakupy3 keeps the registration data but replaces the single cost amount with
                // three amounts: net, VAT and gross.
                DodajSzablon(lista, "Zakupy3", "Kartoteka", "L", "Dane rejestracji, dokumentu, kontrahent, dotyczy, wartość netto, vat, brutto");
                // Zakupy4 joins the address column of Zakupy1 with all four amounts, which makes
                // it the widest of the list templates; it is marked "L" like the others.
                DodajSzablon(lista, "Zakupy4", "Kartoteka", "L", "Rejestr, dane dokumentu, nazwa, adres kontrahenta, dotyczy, koszty, netto, vat, brutto");
                // Only ZADOK gets the extra templates below; RPZAK stops at the four list
                // templates above, although both masks print through the same RaportKartoteka.
                if (maska == "ZADOK")
                {
                    // The string == comparison is ordinal and case-sensitive, so Zakupy5 is listed
                    // only when ProgramRodzaj is exactly "Premium". RaportKartoteka has a Zakupy5
                    // branch regardless, so this listing is what decides whether users can pick
                    // it.
                    if (ParProg.ProgramRodzaj == "Premium")
                        DodajSzablon(lista, "Zakupy5", "Kartoteka", "L", "Nazwa kontrahenta, Nr data dokumentu, kwota netto, vat, brutto, termin zapłaty, po terminie");

                    // Kind "Dokument" sends printing through RaportKartoteka straight to
                    // RaportDokument, which prints the single purchase document identified by
                    // parrap.dok_id instead of a table.
                    DodajSzablon(lista, "Dokument1", "Dokument", "P", "Dane dokumentu, dane parametryczne, koszty");
                }
            }
            // Raport kosztów
            else if (maska == "ZAKOS" | maska == "RPKOS")
            {
                //Dodanie szablonów raportu
                DodajSzablon(lista, "Koszty1", "Kartoteka", "L", "Rejestr, dane dokumentu, nazwa, adres kontrahenta, nazwa konta, koszty");
                // Koszty codes are matched by RaportKoszty. Its rows take the amount from the
                // reader field wartosc, not from dok_koszty as the purchase listings do.
                DodajSzablon(lista, "Koszty2", "Kartoteka", "L", "Dane rejestracji, dokumentu, nazwa kontrahenta, nazwa konta, koszty");
                // Koszty3 adds a quantity column (ilosc) after the amount; the description string
                // is shown to the user exactly as written.
                DodajSzablon(lista, "Koszty3", "Kartoteka", "L", "Rejezstr, dane dokumentu, kontrahent, nazwa konta, koszty, ilość");
                // Koszty4 is Koszty3 plus a unit price column (cena) in the same amount format.
                DodajSzablon(lista, "Koszty4", "Kartoteka", "L", "Rejezstr, dane dokumentu, kontrahent, nazwa konta, koszty, ilość, cena");
            }
            // Raport struktury limitów wydatków
            else if (maska == "STKOS" | maska == "RPSTR")
            {
                //Dodanie szablonów raportu
                DodajSzablon(lista, "Struktura1", "Struktura", "P", "Nazwa konta, limit, wydatkowano");
                // RaportStruktura accepts only the kind "Struktura"; any other kind under these
                // masks leaves the body empty. Struktura2 adds the spent percentage.
                DodajSzablon(lista, "Struktura2", "Struktura", "P", "Nazwa konta, limit, wydatkowano, procent");
                // Struktura3 adds the remaining amount (pozostalo) instead of a percentage.
                DodajSzablon(lista, "Struktura3", "Struktura", "P", "Nazwa konta, limit, wydatkowano, pozostało");
                // Struktura4 prints both percentages, read from the reader fields koszty_procent
                // and pozostalo_procent, and switches the amount columns to fixed widths.
                DodajSzablon(lista, "Struktura4", "Struktura", "P", "Nazwa konta, limit, wydatkowano, procent, pozostało, procent");
            }
            // Słownik kontrahentów
            else if (maska == "SWKON")
            {
                // Kontrahenci1 is portrait; both list templates are printed by RaportKontrahenci
                // from the reader the caller supplies.
                DodajSzablon(lista, "Kontrahenci1", "Kartoteka", "P", "Nr, Grupa, Nazwa adres kontrahenta");
                // Kontrahenci2 adds a remarks column and is marked landscape, narrowing the other
                // columns to make room.
                DodajSzablon(lista, "Kontrahenci2", "Kartoteka", "L", "Nr, Grupa, Nazwa adres kontrahenta, uwagi");
                // Dokument1 under SWKON prints one contractor sheet, reloaded by parrap.dok_id in
                // RaportKontrahenci.
                DodajSzablon(lista, "Dokument1", "Dokument", "P", "Informacja o kontrahencie");
                // Kind "Adres" prints an envelope; the same kind makes Parametry append the
                // envelope layout options after the mask-specific ones.
                DodajSzablon(lista, "Adres1", "Adres", "P", "Adres na kopercie");
            }
            // Słownik pracowników
            else if (maska == "SWPRA")
            {
                // Pracownicy1 is the only list template for SWPRA; RaportPracownicy matches it by
                // this exact code.
                DodajSzablon(lista, "Pracownicy1", "Kartoteka", "P", "Nr, Grupa, Nazwa (Nazwisko i imie), Pokój, Telefon, Komórka, Uwagi");
                // Dokument1 is reused as a code under several masks; the mask, not the code,
                // decides which method prints it.
                DodajSzablon(lista, "Dokument1", "Dokument", "P", "Informacja o pracowniku");
            }
            // Widoki danych parametrycznych Zakupy|Sprzedaz|Budżet|Wydatki|Projekt|Prywatne
            else if (maska == "widpar")
            {
                // The codes under widpar are matched by name in RaportParametry, so list order is
                // only display order and WidokParam4 can sit before WidokParam2.
                DodajSzablon(lista, "WidokParam1", "Kartoteka", "P", "Dane dokumentu, nazwa pola, wartość, wprowadził");
                // WidokParam4 adds the contractor name and drops the entering user's symbol.
                DodajSzablon(lista, "WidokParam4", "Kartoteka", "P", "Dane dokumentu, nazwa kontrahenta, nazwa pola, wartość");
                // WidokParam2 identifies each row by register entry instead of document.
                DodajSzablon(lista, "WidokParam2", "Kartoteka", "P", "Dane rejestracji, nazwa pola, wartość, wprowadził");
                // WidokParam3 prints register and document data together in paired cells.
                DodajSzablon(lista, "WidokParam3", "Kartoteka", "P", "Dane dokumentu, rejestracji, nazwa pola, wartość, wprowadził");
            }
            else if (maska == "widwpl")
            {   //Sprzedaz|Budżet
            // The same codes WidokParam1 and WidokParam2 are printed by RaportWplaty for this
            // mask, listing payments with amount, form and date.
            DodajSzablon(lista, "WidokParam1", "Kartoteka", "P", "Dane dokumentu, nazwa kontrahenta, kwota, data wpłaty");
            // WidokParam2 here adds the remarks column to WidokParam1.
            DodajSzablon(lista, "WidokParam2", "Kartoteka", "P", "Dane dokumentu, nazwa kontrahenta, kwota, data wpłaty, uwagi");
    }
            else if (maska == "widpoz")
            {   //Sprzedaz|Budżet|Wydatki
            // Under widpoz the codes go to RaportPozycje, which lists goods or service positions
            // with quantity and unit.
            DodajSzablon(lista, "WidokParam1", "Kartoteka", "P", "Dane dokumentu, nazwa towaru, usługi, ilość, jm, uwagi");
            // The second variant inserts the contractor name before the position name.
            DodajSzablon(lista, "WidokParam2", "Kartoteka", "P", "Dane dokumentu, nazwa kontrahenta, nazwa towaru, usługi, ilość, jm, uwagi");
    }
            else if (maska == "widsta")
            {//Sprzedaz|Budżet
            // Under widsta the codes go to RaportStawki, one row per VAT rate line with net, VAT
            // and gross.
            DodajSzablon(lista, "WidokParam1", "Kartoteka", "P", "Dane dokumentu, wartość netto, stawka vat, wartość brutto, uwagi");
            // The second variant adds the contractor name column.
            DodajSzablon(lista, "WidokParam2", "Kartoteka", "P", "Dane dokumentu, nazwa kontrahenta, wartość netto, stawka vat, wartość brutto, uwagi");
    }
            else if (maska == "widplk")
            {//Zakupy|Sprzedaz|Budżet|Wydatki|Projekt|Prywatne
            // Under widplk RaportPliki lists attached files; the three codes differ in how the
            // owning document is identified.
            DodajSzablon(lista, "WidokPliki1", "Kartoteka", "P", "Dane dokumentu, nazwa pliku, typ, dodał, data");
            // WidokPliki2 identifies the owner by register entry.
            DodajSzablon(lista, "WidokPliki2", "Kartoteka", "P", "Dane rejestracji, nazwa pliku, typ, dodał, data");
            // WidokPliki3 prints register and document data in paired cells.
            DodajSzablon(lista, "WidokPliki3", "Kartoteka", "P", "Dane dokumentu, rejestracji, nazwa pliku, typ, dodał, data");
    }
            else if (maska == "REJZAK")
            {
                // RaportRejestry does not test par_szablon, so this single code only labels the
                // row in the list.
                DodajSzablon(lista, "RejestryZak1", "Kartoteka", "P", "Nr, Grupa, Symbol, Nazwa, Szablon numeru, Zerowanie numeru");
            }
            else if (maska == "DOKZAK")
            {
                // RaportDokumenty likewise ignores the code; any value prints the same table.
                DodajSzablon(lista, "DokumentZak1", "Kartoteka", "P", "Nr, Grupa, Symbol, Nazwa, Rejestr");
            }
            else if (maska == "USERS")
            {
                // RaportUsers ignores the code as well.
                DodajSzablon(lista, "Użytkownicy1", "Kartoteka", "P", "Nr, Grupa, Login, Admin, Pokój, Telefon");
            }
            else if (maska == "GRPREJZAK")
            {
                // RaportGrupy prints one fixed two-column table whatever the code.
                DodajSzablon(lista, "GrupyRejKor1", "Kartoteka", "P", "Nr, Nazwa grupy");
            }
            else if (maska == "GRPUSERS")
            {
                // RaportGruUzyt ignores the code and prints number, symbol and name.
                DodajSzablon(lista, "GrupyUżytkow1", "Kartoteka", "P", "Nr, Nazwa grupy");
            }
            else if (maska == "STATREJ")
            {
                // Statistics templates print through RaportStatRejestr, whose period columns are
                // computed row by row in WyliczPole.
                DodajSzablon(lista, "StatystakaRej1", "Kartoteka", "L", "Grupa rejestrów, nazwa rejestru, liczba wprowadzonych dokumentów");
            }
            else if (maska == "STATDOK")
            {
                // Printed by RaportStatDokum with the "#stdok" computed fields.
                DodajSzablon(lista, "StatystakaDok", "Kartoteka", "L", "Nazwa rejestru, Nazwa dokumentu, liczba dokumentów");
            }
            else if (maska == "STATUSERS")
            {
                // Printed by RaportStatUsers with the "#stuser" computed fields.
                DodajSzablon(lista, "StatystakaUżyt", "Kartoteka", "L", "Grupa użytkowników, Nazwa użytkownika, liczba dokumentów");
            }
            // Pliki bankowe
            else if (maska == "PLBAN")
            {
                // PlikiBank1 is the code RaportPlikiBankowe checks before building its table.
                DodajSzablon(lista, "PlikiBank1", "Kartoteka", "P", "Nr, data pliku, rachunek, nazwa pliku, liczba i suma operacji, opis");
            }
            else if (maska.Substring(0, 4) == "GRAF")
            {
                // Reached by any mask starting with "GRAF" that matched nothing above;
                // Substring(0, 4) needs the mask to have at least four characters. Every such mask
                // gets the same single picture template.
                DodajSzablon(lista, "Plik1", "Grafika", "P", "Dane dokumentu, grafika");
            }
        }

        /// <summary>
        /// Dodanie szablonu do listy zdefinioanych szablonów
        /// </summary>
        private static void DodajSzablon(
            ListView lista,
            string par_maska,
            string par_rodzaj,
            string par_orientacja,
            string par_nazwa)
        {
            // Each row keeps the kind in Text, the description in the first subitem, the
            // orientation letter in the second subitem and the template code in Tag. The parameter
            // named par_maska receives codes such as "Zakupy1", not a mask.
            ListViewItem wiersz = new ListViewItem();
            // Tag is the only place the code is stored on the row, so the visible columns can
            // change without changing which branch prints.
            wiersz.Tag = par_maska;
            wiersz.Text = par_rodzaj;
            // The description is added before the orientation, the reverse of the parameter order,
            // so readers of the list must use subitem positions, not parameter order.
            wiersz.SubItems.Add(par_nazwa);
            wiersz.SubItems.Add(par_orientacja);
            // Rows are appended in call order, which becomes the order Szablony shows.
            lista.Items.Add(wiersz);
        }

        /// <summary>
        /// Lista i wartości parametrów raportu
        /// </summary>
        public static void Parametry(
            DataGridView grid,
            string maska,
            string rodzaj,
            string szablon,
            ParametryRaportu parrap,
            string par_drukarka)
        {
            // The grid is cleared on every call, so picking another template discards values
            // edited for the previous one.
            grid.Rows.Clear();

            // Raporty dokumentów zakupowych
            if (maska == "ZADOK")
            {
                //Parametry raportu dokumentu
                if (rodzaj == "Kartoteka")
                {
                    //Zakres drukowania Klawa|Zaznaczone
                    FunRapSys.ParamertDodaj(grid, maska, "@d.zak_id", "Zakres drukowania",
                        "Lista", "Kartoteka;Zaznaczone wiersze", "", "", parrap.rej_docs);
                    //Parametry podpis
                    FunRapSys.ParamertDodaj(grid, maska, "podpis", "Linia podpisu",
                        "Lista", "(brak);Utworzył;Udostępnił, Potwierdzam otrzymanie", "", "", "");
                }
                // This is a separate if rather than else-if; since rodzaj holds one value only one
                // of the kind blocks can match.
                if (rodzaj == "Dokument")
                {
                    //Parametry raportu dokumentu                    
                    FunRapSys.ParamertDodaj(grid, maska, "rejestr", "Drukuj sygnaturę rejestru",
                         "Tak/Nie", "", "Tak", "", "");
                    // Each Tak/Nie key here is read back by RaportDokument under the same name
                    // ("rejestr", "pola", "pozycje", "pliki", "plikigraf", "skala", "podpis"), so
                    // renaming a key breaks that link.
                    FunRapSys.ParamertDodaj(grid, maska, "pola", "Drukuj dane parametryczne",
                         "Tak/Nie", "", "Tak", "", "");
                    // "pozycje" enables the positions sub-table, whose names come from zak_konta.
                    FunRapSys.ParamertDodaj(grid, maska, "pozycje", "Drukuj pozycje dokumentu",
                         "Tak/Nie", "", "Tak", "", "");
                    // "pliki" enables the attachment table, whose size and user columns are
                    // computed through WyliczPole.
                    FunRapSys.ParamertDodaj(grid, maska, "pliki", "Drukuj tabelę załączników",
                         "Tak/Nie", "", "Tak", "", "");
                    // "plikigraf" prints image attachments one after another; the loop stops as
                    // soon as a drawing call clears dalej.
                    FunRapSys.ParamertDodaj(grid, maska, "plikigraf", "Drukuj załączone grafiki",
                         "Tak/Nie", "", "Tak", "", "");
                    // "skala" is the only Tak/Nie option here defaulting to Nie; Tak is turned
                    // into -1 and Nie into 0 before DrugujGrafike-style calls receive it.
                    FunRapSys.ParamertDodaj(grid, maska, "skala", "Zachowaj proporcje grafiki",
                         "Tak/Nie", "", "Nie", "", "");
                    // Choices are separated by semicolons; a comma inside a choice, as in
                    // "Wystawił, Potwierdzam odbiór", makes DrukujElement print two signature
                    // fields.
                    FunRapSys.ParamertDodaj(grid, maska, "podpis", "Linia podpisu",
                        "Lista", "(brak);Wystawił;Wystawił, Potwierdzam odbiór;Wystawił, Potwierdzam przyjęcie", "", "", "");
                }
                // Adresik na kopertę
                if (rodzaj == "Adres")
                {
                    // Zakres drukowania Zaznaczone|Wszystkie
                    FunRapSys.ParamertDodaj(grid, maska, "$d.zak_id", "Zakres drukowania",
                        "Lista", "Zaznaczone wiersze;Kartoteka", "", "", parrap.rej_docs);                   
                }
            }
            // Raport kosztów
            else if (maska == "ZAKOS")
            {
                //Parametry raportu dokumentu
                if (rodzaj == "Kartoteka")
                {
                    //Parametry podpis
                    FunRapSys.ParamertDodaj(grid, maska, "podpis", "Linia podpisu",
                        "Lista", "(brak);Utworzył;Udostępnił, Potwierdzam otrzymanie", "", "", "");
                }
            }
            // Raport struktury kosztów
            else if (maska == "STKOS")
            {
                //Parametry raportu dokumentu
                if (rodzaj == "Struktura")
                {
                    //Parametry podpis
                    FunRapSys.ParamertDodaj(grid, maska, "podpis", "Linia podpisu",
                        "Lista", "(brak);Utworzył;Udostępnił, Potwierdzam otrzymanie", "", "", "");
                }
            }
            // Parametry dokumentów
            else if (maska == "RPZAK")
            {
                // RPZAK offers document fields keyed with a leading "#"; the type strings such as
                // "Tekst[50]" or "Data" are passed to ParamertDodaj unchanged.
                FunRapSys.ParamertDodaj(grid, maska, "#r__nazwa", "Symbol rejestru", "Tekst[50]", "", "", "", "");
                // Register sequence number, entered as free text up to the stated length.
                FunRapSys.ParamertDodaj(grid, maska, "#rej_numer", "Lp. rejestru", "Tekst[50]", "", "", "", "");
                FunRapSys.ParamertDodaj(grid, maska, "#rej_data", "Data rejestracji", "Text[10]", "", "", "", "");
                // The "__" in keys such as sd__symbol follows the column aliases used in
                // RaportDokument's query (sd.symbol As sd__symbol).
                FunRapSys.ParamertDodaj(grid, maska, "#sd__symbol", "Symbol dokumentu", "Tekst[10]", "", "", "", "");
                FunRapSys.ParamertDodaj(grid, maska, "#dok_numer", "Numer dokumentu", "Tekst[50]", "", "", "", "");
                // The document date is the only field here typed "Data".
                FunRapSys.ParamertDodaj(grid, maska, "#dok_data", "Data dokumentu", "Data", "", "", "", "");
                FunRapSys.ParamertDodaj(grid, maska, "#dok_dotyczy", "Dotyczy", "Tekst[50]", "", "", "", "");
                FunRapSys.ParamertDodaj(grid, maska, "#dok_uwagi", "Uwagi", "Tekst[50]", "", "", "", "");
                // u0__symbol, do__symbol and u2__symbol match the aliases RaportDokument gives to
                // the entering user, the document supplier and the assigned user.
                FunRapSys.ParamertDodaj(grid, maska, "#u0__symbol", "Wprowadził (symbol)", "Tekst[10]", "", "", "", "");
                // Supplier symbol, the alias of slo_dostawcy_dokumentow.symbol in the document
                // query.
                FunRapSys.ParamertDodaj(grid, maska, "#do__symbol", "Dostawca (symbol)", "Tekst[10]", "", "", "", "");
                // Receiving user symbol, the alias of the second db_users join in the document
                // query.
                FunRapSys.ParamertDodaj(grid, maska, "#u2__symbol", "Odbiorca (symbol)", "Tekst[10]", "", "", "", "");
                // Most parameter sets end with this signature option, so DrukujElement finds
                // "podpis" for most templates.
                FunRapSys.ParamertDodaj(grid, maska, "podpis", "Linia podpisu",
                         "Lista", "(brak);Utworzył;Udostępnił, Potwierdzam otrzymanie", "", "", "");
            }
            // Raport kosztów
            else if (maska == "RPKOS")
            {
                // RPKOS repeats the RPZAK list key for key; a field added to one set is not added
                // to the other.
                FunRapSys.ParamertDodaj(grid, maska, "#r__nazwa", "Symbol rejestru", "Tekst[50]", "", "", "", "");
                FunRapSys.ParamertDodaj(grid, maska, "#rej_numer", "Lp. rejestru", "Tekst[50]", "", "", "", "");
                // Same registration date field as in the RPZAK set, with the same type string.
                FunRapSys.ParamertDodaj(grid, maska, "#rej_data", "Data rejestracji", "Text[10]", "", "", "", "");
                FunRapSys.ParamertDodaj(grid, maska, "#sd__symbol", "Symbol dokumentu", "Tekst[10]", "", "", "", "");
                FunRapSys.ParamertDodaj(grid, maska, "#dok_numer", "Numer dokumentu", "Tekst[50]", "", "", "", "");
                // Document date, again the only "Data" typed entry in this set.
                FunRapSys.ParamertDodaj(grid, maska, "#dok_data", "Data dokumentu", "Data", "", "", "", "");
                FunRapSys.ParamertDodaj(grid, maska, "#dok_dotyczy", "Dotyczy", "Tekst[50]", "", "", "", "");
                FunRapSys.ParamertDodaj(grid, maska, "#dok_uwagi", "Uwagi", "Tekst[50]", "", "", "", "");
                // The three symbol fields match the same query aliases as in the RPZAK set.
                FunRapSys.ParamertDodaj(grid, maska, "#u0__symbol", "Wprowadził (symbol)", "Tekst[10]", "", "", "", "");
                FunRapSys.ParamertDodaj(grid, maska, "#do__symbol", "Dostawca (symbol)", "Tekst[10]", "", "", "", "");
                FunRapSys.ParamertDodaj(grid, maska, "#u2__symbol", "Odbiorca (symbol)", "Tekst[10]", "", "", "", "");
                // Closing signature option, identical to the other sets.
                FunRapSys.ParamertDodaj(grid, maska, "podpis", "Linia podpisu",
                         "Lista", "(brak);Utworzył;Udostępnił, Potwierdzam otrzymanie", "", "", "");
            }
            // Parametry domyslne raportu struktury
            else if (maska == "RPSTR")
            {
                // TabFromSql returns the calculation period names sorted by name.
                string[] tab = FunBaza.TabFromSql("SELECT nazwa FROM slo_okresy_obliczeniowe ORDER BY nazwa ");
                // The loop starts at index 1, so tab[0] is never offered; each later name gets a
                // trailing semicolon, e.g. {t0, "A", "B"} yields "A;B;". With one element or none
                // the list is empty.
                String sss = ""; for (int k = 1; k < tab.Length; k++) sss = sss + tab[k] + ";";
                // The current value comes from parrap.rej_docs, the same field that seeds the
                // print-range options of other masks.
                FunRapSys.ParamertDodaj(grid, maska, "okres_odswiez", "Okres obliczeniowy",
                    "Lista", sss, "", "", parrap.rej_docs);

                // Summing of result accounts is offered as a two-item list rather than the Tak/Nie
                // type.
                FunRapSys.ParamertDodaj(grid, maska, "wynikowe", "Sumuj wynikowe",
                         "Lista", "Tak;Nie", "", "", "");
                // Signature option for the structure report, read by DrukujElement after the
                // table.
                FunRapSys.ParamertDodaj(grid, maska, "podpis", "Linia podpisu",
                         "Lista", "(brak);Utworzył;Udostępnił, Potwierdzam otrzymanie", "", "", "");
            }
            // Raporty kontrahentów
            else if (maska == "SWKON")
            {
                //Parametry raportu dokumentu (puste szablony)
                if (rodzaj == "Dokument")
                {
                    //Parametry podpis
                    FunRapSys.ParamertDodaj(grid, maska, "podpis", "Linia podpisu",
                         "Lista", "(brak);Utworzył;Udostępnił, Potwierdzam otrzymanie", "", "", "");
                }
                //Parametry raportu kartoteki
                else if (rodzaj == "Kartoteka")
                {
                    //Zakres drukowania Klawa|Zaznaczone
                    FunRapSys.ParamertDodaj(grid, maska, "@s.kon_id", "Zakres drukowania",
                        "Lista", "Kartoteka;Zaznaczone wiersze", "", "", parrap.rej_docs);
                    //Parametry podpis
                    FunRapSys.ParamertDodaj(grid, maska, "podpis", "Linia podpisu",
                         "Lista", "(brak);Utworzył;Udostępnił, Potwierdzam otrzymanie", "", "", "");
                }
                //Parametry raportu Adres kontrahenta
                else if (rodzaj == "Adres")
                {
                    // Zakres drukowania Zaznaczone|Wszystkie
                    FunRapSys.ParamertDodaj(grid, maska, "$kon_id", "Zakres drukowania",
                        "Lista", "Zaznaczone wiersze;Kartoteka", "", "", parrap.rej_docs);
                }
            }
            // Raporty przedstawicieli
            else if (maska == "SWPRZ")
            {
                //Parametry raportu dokumentu (puste szablony)
                if (rodzaj == "Dokument")
                {
                    //Parametry podpis
                    FunRapSys.ParamertDodaj(grid, maska, "podpis", "Linia podpisu",
                         "Lista", "(brak);Utworzył;Udostępnił, Potwierdzam otrzymanie", "", "", "");
                }
                //Parametry raportu kartoteki
                else if (rodzaj == "Kartoteka")
                {
                    
                    //Zakres drukowania Klawa|Zaznaczone
                    FunRapSys.ParamertDodaj(grid, maska, "@s.przed_id", "Zakres drukowania",
                        "Lista", "Kartoteka;Zaznaczone wiersze", "", "", parrap.rej_docs);
                }
                //Parametry raportu Adres przedstawiciela
                else if (rodzaj == "Adres")
                {
                    // Zakres drukowania Zaznaczone|Wszystkie
                    FunRapSys.ParamertDodaj(grid, maska, "$przed_id", "Zakres drukowania",
                        "Lista", "Zaznaczone wiersze;Kartoteka", "", "", parrap.rej_docs);
                }
            }
            // Raporty pracowników
            else if (maska == "SWPRA")
            {
                //Parametry raportu dokumentu (puste szablony)
                if (rodzaj == "Dokument")
                {
                    //Parametry podpis
                    FunRapSys.ParamertDodaj(grid, maska, "podpis", "Linia podpisu",
                         "Lista", "(brak);Utworzył;Udostępnił, Potwierdzam otrzymanie", "", "", "");
                }
                //Parametry raportu kartoteki
                else if (rodzaj == "Kartoteka")
                {

                    //Zakres drukowania Klawa|Zaznaczone
                    FunRapSys.ParamertDodaj(grid, maska, "@s.user_id", "Zakres drukowania",
                        "Lista", "Kartoteka;Zaznaczone wiersze", "", "", parrap.rej_docs);
                }
            }
            //Widoki danych parametrycznych
            else if (maska == "widpar" |
                maska == "widplk" |
                maska == "widpoz" |
                maska == "widsta" |
                maska == "widwpl")
            {
                //Parametry raportu kartoteki
                if (rodzaj == "Kartoteka")
                {
                    //Zakres drukowania Klawa|Zaznaczone
                    FunRapSys.ParamertDodaj(grid, maska, "@p.zak_id", "Zakres drukowania",
                        "Lista", "Kartoteka;Zaznaczone wiersze", "", "", parrap.rej_docs);
                }
                // drukowanie parametrów szablonu                  
                FunRapSys.ParamertDodaj(grid, maska, "podpis", "Linia podpisu",
                    "Lista", "(brak);Utworzył;Udostępnił, Potwierdzam otrzymanie", "", "", "");
            }
            // Raporty ustawień ogólnych
            else if (maska == "REJZAK" | 
                maska == "DOKZAK" | 
                maska == "USERS" | 
                maska == "GRPREJZAK" |
                maska == "GRPUSERS")
            {
                // drukowanie parametrów szablonu
                FunRapSys.ParamertDodaj(grid, maska, "podpis", "Linia podpisu",
                         "Lista", "(brak);Utworzył;Udostępnił, Potwierdzam otrzymanie", "", "", "");
            }
            // Raporty statystyk wprowadzania dokumentów
            else if (maska == "STATREJ" | 
                maska == "STATDOK" | 
                maska == "STATUSERS")
            {
                // drukowanie parametrów szablonu
                FunRapSys.ParamertDodaj(grid, maska, "podpis", "Linia podpisu",
                         "Lista", "(brak);Utworzył;Udostępnił, Potwierdzam otrzymanie", "", "", "");
            }
            // Raporty plików bankowych
            else if (maska == "PLBAN")
            {
                //Zakres drukowania Klawa|Zaznaczone
                FunRapSys.ParamertDodaj(grid, maska, "@p.pbn_id", "Zakres drukowania",
                    "Lista", "Kartoteka;Zaznaczone wiersze", "", "", parrap.rej_docs);
                // Plain text option; DrukujElement after the bank file table reads it.
                FunRapSys.ParamertDodaj(grid, maska, "podpis", "Linia podpisu",
                         "Lista", "(brak);Utworzył;Udostępnił, Potwierdzam otrzymanie", "", "", "");
            }
            else if (maska.Substring(0, 4) == "GRAF")
            {
                //Parametry raportu dokumentu 
                if (maska != "GRAFUSERS")
                {
                    // Every GRAF mask other than "GRAFUSERS" gets the signature toggle;
                    // RaportGrafikaUser never reads "rejestr" anyway.
                    FunRapSys.ParamertDodaj(grid, maska, "rejestr", "Drukuj sygnaturę dokumentu",
                         "Tak/Nie", "", "Tak", "", "");
                }
                // "nazwa" decides both the title line and the caption printed with the picture;
                // Nie leaves the caption empty.
                FunRapSys.ParamertDodaj(grid, maska, "nazwa", "Drukuj nazwę załącznika",
                         "Tak/Nie", "", "Tak", "", "");
                // Tak becomes -1 and Nie 0 in the graphic printers, passed to DrukujGrafike as its
                // scale argument.
                FunRapSys.ParamertDodaj(grid, maska, "skala", "Zachowaj proporcje grafiki",
                         "Tak/Nie", "", "Nie", "", "");
            }

            //Parametry raportu Adres
            if (rodzaj == "Adres")
            {
                // Parametry szablonu adresu koperty
                FunRapSys.ParamertDodaj(grid, maska, "adresat", "Drukuj dane adresata",
                    "Tak/Nie", "Tak", "", "", "");
                // This block follows the mask chain and runs for any mask whose kind is "Adres",
                // so ZADOK and SWKON envelopes get their range row and all these layout rows.
                // RaportAdres compares "nadawca" with "Tak" to decide whether the sender box is
                // drawn.
                FunRapSys.ParamertDodaj(grid, maska, "nadawca", "Drukuj dane nadawcy",
                    "Tak/Nie", "Tak", "", "", "");
                // Postage signature box, drawn only when this reads exactly "Tak".
                FunRapSys.ParamertDodaj(grid, maska, "oplata", "Drukuj sygnaturę opłaty",
                    "Tak/Nie", "Nie", "", "", "");

                // Offset text "X,Y" in millimetres; RaportAdresRamka splits it at the first comma
                // and keeps the automatic position for any axis that is zero, negative or not an
                // integer.
                FunRapSys.ParamertDodaj(grid, maska, "aprzes", "Adresat - przes. X,Y [mm] (0,0=auto)",
                    "Tekst[10]", "0,0", "", "", "");
                // Entries are parsed with int.TryParse; "(auto)" or an unparsable entry keeps the
                // size derived from the box height.
                FunRapSys.ParamertDodaj(grid, maska, "afont", "Adresat - wielkość czcionki",
                    "Lista", "(auto);10;12;14;16;18;22;26;32;48", "", "", "");

                // Free sender text; DrawString honours the line breaks in it, and an empty value
                // is replaced at print time by a prompt to define the parameter.
                FunRapSys.ParamertDodaj(grid, maska, "nnazwa", "Nadawca - nazwa, adres\n(nowa linia - Shift+Enter)", "Tekst[255]", "", "", "", "");
                // Sender offset, same "X,Y" millimetre rules as the addressee offset.
                FunRapSys.ParamertDodaj(grid, maska, "nprzes", "Nadawca - przes. X,Y [mm] (0,0=auto)", "Tekst[10]", "0,0", "", "", "");
                // Smaller size range than the addressee list; sizes are in points.
                FunRapSys.ParamertDodaj(grid, maska, "nfont", "Nadawca - wielkość czcionki",
                    "Lista", "(auto);6;7;8;9;10;12;14;16;18", "", "", "");

                // Postage signature text, with the same empty-value prompt as the sender text.
                FunRapSys.ParamertDodaj(grid, maska, "onazwa", "Opłata - tekst sygnatury\n(nowa linia - Shift+Enter)", "Tekst[255]", "", "", "", "");
                // Postage box offset, same "X,Y" millimetre rules.
                FunRapSys.ParamertDodaj(grid, maska, "oprzes", "Opłata - przes. X,Y [mm] (0,0=auto)", "Tekst[10]", "0,0", "", "", "");
                // Postage font size list, same parsing as the others.
                FunRapSys.ParamertDodaj(grid, maska, "ofont", "Opłata - wielkość czcionki",
                    "Lista", "(auto);6;7;8;9;10;12;14;16;18", "", "", "");

                // Tak draws a red outline of the printable area and a blue outline around each
                // text box.
                FunRapSys.ParamertDodaj(grid, maska, "ramki", "Pokaż ramki tekstów",
                    "Tak/Nie", "Nie", "", "", "");
            }
        }
        /// <summary>
        /// Drukowanie raportu
        /// </summary>
        public static bool Drukuj(
            string par_rodzaj,
            string par_szablon,
            int par_strona,
            bool par_dzielwiersz,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            ParametryDruku pardruk,
            OleDbDataReader par_rd,
            OleDbDataReader par_rdsum,
            string par_filtr)
        {
            // Drukowanie nagłówka i stopki
            Boolean naglowek = FunRapSys.ParametrOdczyt("naglowek", grid) == "Nie";
            // A value of exactly "Nie" gives true here, and that flag is passed to RaportNaglowek
            // as its second argument.
            FunRapSys.RaportNaglowek(par_rodzaj, naglowek, par_strona, e, gfx);
            // The same bool is reused for the footer option, so the header call must have used it
            // first.
            naglowek = FunRapSys.ParametrOdczyt("stopka", grid) == "Nie";
            // Header and footer are drawn before any body content for every mask, including masks
            // with no branch below.
            FunRapSys.RaportStopka(par_rodzaj, naglowek, par_strona, e, gfx);

            // Raport dokumentów zakupowych
            if (parrap.maska == "ZADOK" | parrap.maska == "RPZAK")
                return RaportKartoteka(par_rodzaj, par_szablon, par_strona, par_dzielwiersz, grid, e, gfx, parrap, pardruk,
                    par_rd, par_rdsum, par_filtr);
            // Raport kosztów
            else if (parrap.maska == "ZAKOS" | parrap.maska == "RPKOS")
                return RaportKoszty(par_rodzaj, par_szablon, par_strona, par_dzielwiersz, grid, e, gfx, parrap, pardruk,
                    par_rd, par_rdsum, par_filtr);
            // Raport struktury budżetu
            else if (parrap.maska == "STKOS" | parrap.maska == "RPSTR")
                return RaportStruktura(par_rodzaj, par_szablon, par_strona, par_dzielwiersz, grid, e, gfx, parrap, pardruk,
                    par_rd, par_rdsum, par_filtr);
            // Raport kontrahentów
            else if (parrap.maska == "SWKON")
                return RaportKontrahenci(par_rodzaj, par_szablon, par_strona, par_dzielwiersz, grid, e, gfx, parrap,
                    pardruk, par_rd, par_rdsum, par_filtr);
            // Raport pracowników
            else if (parrap.maska == "SWPRA")
                return RaportPracownicy(par_rodzaj, par_szablon, par_strona, par_dzielwiersz, grid, e, gfx, parrap,
                    pardruk, par_rd, par_rdsum, par_filtr);

            //Widoki danych parametrycznych
            else if (parrap.maska == "widpar")
                return RaportParametry(par_rodzaj, par_szablon, par_strona, par_dzielwiersz, grid, e, gfx, parrap,
                    par_rd, par_rdsum, par_filtr);
            else if (parrap.maska == "widwpl")
                return RaportWplaty(par_rodzaj, par_szablon, par_strona, par_dzielwiersz, grid, e, gfx, parrap,
                    par_rd, par_rdsum, par_filtr);
            else if (parrap.maska == "widpoz")
                return RaportPozycje(par_rodzaj, par_szablon, par_strona, par_dzielwiersz, grid, e, gfx, parrap,
                    par_rd, par_rdsum, par_filtr);
            else if (parrap.maska == "widsta")
                return RaportStawki(par_rodzaj, par_szablon, par_strona, par_dzielwiersz, grid, e, gfx, parrap,
                    par_rd, par_rdsum, par_filtr);
            else if (parrap.maska == "widplk") // Pliki
                return RaportPliki(par_rodzaj, par_szablon, par_strona, par_dzielwiersz, grid, e, gfx, parrap,
                    par_rd, par_rdsum, par_filtr);

            //Raport grup rejestrów
            else if (parrap.maska == "GRPREJZAK")
                return RaportGrupy(par_szablon, par_strona, par_dzielwiersz, grid, e, gfx, parrap, par_rd, par_rdsum);
            //Raport grup użytkowników
            else if (parrap.maska == "GRPUSERS")
                return RaportGruUzyt(par_szablon, par_strona, par_dzielwiersz, grid, e, gfx, parrap, par_rd, par_rdsum);
            //Raport użytkowników
            else if (parrap.maska == "USERS")
                return RaportUsers(par_szablon, par_strona, par_dzielwiersz, grid, e, gfx, parrap, par_rd, par_rdsum);
            //Raport rodzajów dokumentów
            else if (parrap.maska == "DOKZAK")
                return RaportDokumenty(par_szablon, par_strona, par_dzielwiersz, grid, e, gfx, parrap, par_rd, par_rdsum);
            //Raport rejestrów
            else if (parrap.maska == "REJZAK")
                return RaportRejestry(par_szablon, par_strona, par_dzielwiersz, grid, e, gfx, parrap, par_rd, par_rdsum);
            //Raport statystyk wprowadzania dokumentów
            else if (parrap.maska == "STATREJ")
                return RaportStatRejestr(par_szablon, par_strona, par_dzielwiersz, grid, e, gfx, parrap, par_rd, par_rdsum);
            else if (parrap.maska == "STATDOK")
                return RaportStatDokum(par_szablon, par_strona, par_dzielwiersz, grid, e, gfx, parrap, par_rd, par_rdsum);
            else if (parrap.maska == "STATUSERS")
                return RaportStatUsers(par_szablon, par_strona, par_dzielwiersz, grid, e, gfx, parrap, par_rd, par_rdsum);
            //Raport plików bankowych
            else if (parrap.maska == "PLBAN")
                return RaportPlikiBankowe(par_rodzaj, par_szablon, par_strona, par_dzielwiersz, grid, e, gfx, parrap,
                    par_rd, par_rdsum, par_filtr);

            // Raport grafiki przypisanej do dokumentu
            else if (parrap.maska == "GRAFZAK")
            {
                // Drukowanie wszystkich załączników dokumentu
                return RaportGrafikaDok(par_szablon, par_strona, grid, e, gfx, parrap, par_rd);
            }
            // Raport grafiki przypisanej do kontrahenta
            else if (parrap.maska == "GRAFKON")
            {
                // Contractor picture, printed from the file path in parrap.rej_nrdo.
                return RaportGrafikaKon(par_szablon, par_strona, grid, e, gfx, parrap, par_rd);
            }
            // Raport grafiki przypisanej do użytkownika
            else if (parrap.maska == "GRAFUSER")
            {
                // User picture, printed from parrap.rej_nrdo like the contractor one.
                return RaportGrafikaUser(par_szablon, par_strona, grid, e, gfx, parrap, par_rd);
            }
            // Raport grafiki przypisanej do pliku bankowego
            else if (parrap.maska == "GRAFPLI")
            {
                // Bank file picture, looked up with its own parameterised connection.
                return RaportGrafikaPli(par_szablon, par_strona, grid, e, gfx, parrap, par_rd);
            }


            // Any mask not matched above gets only header and footer, and false is returned.
            return false;
        }

        /// <summary>
        /// Drukowanie raportu kartotekowego
        /// </summary>
        private static Boolean RaportKartoteka(
            string par_rodzaj,
            string par_szablon,
            int par_strona,
            bool par_dzielwiersz,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            ParametryDruku pardruk,
            OleDbDataReader rd,
            OleDbDataReader rdsum,
            string filtr)
        {
            // Deklarajca zmiennych
            Boolean dalej = true;
            // lp starts at 1, numbered drawing calls post-increment it, and it is passed by ref to
            // the table and signature printers, which may move it further.
            int lp = 1;
            // TabKolAdd appends columns in call order, which is their printed order from left to
            // right.
            List<FunRapSys.Kolumna> kolum = new List<FunRapSys.Kolumna>();

            // Drakowanie elementow raportu
            //Dane kartoteki
            if (par_rodzaj == "Kartoteka")
            {
                //Definicja naglowka
                dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul, e, gfx, dalej, 0);
                // Backslashes become " / ", e.g. "Zakupy\Faktury" prints as "Zakupy / Faktury".
                // The change is written back into parrap, so later calls find no backslash left.
                parrap.podtytul = parrap.podtytul.Replace(@"\", @" / ");
                // The subtitle is drawn with style "Tytul1" under the main title.
                dalej = FunRapSys.DrukujText("Tytul1", 0, 100, 0, parrap.podtytul, e, gfx, dalej, 0);
                // Spacer between the titles and the filter line; like every helper it returns
                // dalej unchanged or cleared.
                dalej = FunRapSys.DrukujOdstep("Odstep", e, dalej, 0);
                // The filter line receives lp 1 and leaves lp at 2 for the table call.
                dalej = FunRapSys.DrukujText("Normal", 0, 100, 0, "Filtr: " + filtr, e, gfx, dalej, lp++);

                //Drukowanie danych raportu
                if (par_szablon == "Zakupy1")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Rejestr", "0", "r__symbol", "text");
                    // Widths take three forms: "0", a percentage such as "10%" and a bare number
                    // such as "80"; how they are resolved belongs to the table helpers.
                    FunRapSys.TabKolAdd(kolum, "Dokum.", "0", "sd__symbol", "text");
                    // The document number gets a percentage share of the width.
                    FunRapSys.TabKolAdd(kolum, "Nr dokumentu", "10%", "dok_numer", "text");
                    // Format "data" is used for date fields.
                    FunRapSys.TabKolAdd(kolum, "Data dok.", "0", "dok_data", "data");
                    // Contractor name as stored on the document, not reloaded from the contractor
                    // dictionary.
                    FunRapSys.TabKolAdd(kolum, "Nazwa kontrahenta", "20%", "kon_nazwa", "text");
                    // "#kon_adres" is not a reader column; it is the composite that WyliczPole
                    // builds from kon_kodpocz, kon_miejscowosc and kon_ulica.
                    FunRapSys.TabKolAdd(kolum, "Adres kontrahenta", "20%", "#kon_adres", "text");
                    // "Dotyczy" text of the document, 12% of the width.
                    FunRapSys.TabKolAdd(kolum, "Dotyczy", "12%", "dok_dotyczy", "text");
                    // Format "waluta" marks amount columns, all with the fixed width "80" in these
                    // templates.
                    FunRapSys.TabKolAdd(kolum, "Koszty", "80", "dok_koszty", "waluta");
                    // rd supplies the rows and rdsum is passed as a second reader; the 0 argument
                    // is where the statistics reports pass a row count. The call returns the new
                    // dalej and moves lp through ref.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }
                else if (par_szablon == "Zakupy2")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Rejestr", "0", "r__symbol", "text");
                    // Register number and date take the place of the address, giving register,
                    // number and date as the first three columns.
                    FunRapSys.TabKolAdd(kolum, "Lp. rejestru", "10%", "rej_numer", "text");
                    // Registration date, printed in the date format.
                    FunRapSys.TabKolAdd(kolum, "Data rej.", "0", "rej_data", "data");
                    // Document type symbol follows the registration data.
                    FunRapSys.TabKolAdd(kolum, "Dokum.", "0", "sd__symbol", "text");
                    // Document number, 10% of the width.
                    FunRapSys.TabKolAdd(kolum, "Nr dokumentu", "10%", "dok_numer", "text");
                    // Document date.
                    FunRapSys.TabKolAdd(kolum, "Data dok.", "0", "dok_data", "data");
                    // Name and Dotyczy share 16% each because the address column is gone.
                    FunRapSys.TabKolAdd(kolum, "Nazwa kontrahenta", "16%", "kon_nazwa", "text");
                    // Dotyczy text.
                    FunRapSys.TabKolAdd(kolum, "Dotyczy", "16%", "dok_dotyczy", "text");
                    // Single cost amount column.
                    FunRapSys.TabKolAdd(kolum, "Koszty", "80", "dok_koszty", "waluta");
                    // Same table call as Zakupy1 with the same readers.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }
                else if (par_szablon == "Zakupy3")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Rejestr", "0", "r__symbol", "text");
                    // Zakupy3 starts like Zakupy2 with the registration data.
                    FunRapSys.TabKolAdd(kolum, "Lp. rejestru", "10%", "rej_numer", "text");
                    // Registration date column.
                    FunRapSys.TabKolAdd(kolum, "Data rej.", "0", "rej_data", "data");
                    // Type symbol column.
                    FunRapSys.TabKolAdd(kolum, "Dokum.", "0", "sd__symbol", "text");
                    // Document number column.
                    FunRapSys.TabKolAdd(kolum, "Nr dokumentu", "10%", "dok_numer", "text");
                    // Document date column.
                    FunRapSys.TabKolAdd(kolum, "Data dok.", "0", "dok_data", "data");
                    // Contractor name.
                    FunRapSys.TabKolAdd(kolum, "Nazwa kontrahenta", "16%", "kon_nazwa", "text");
                    // Dotyczy text.
                    FunRapSys.TabKolAdd(kolum, "Dotyczy", "16%", "dok_dotyczy", "text");
                    // Three amount columns (net, VAT, gross) replace the single cost column.
                    FunRapSys.TabKolAdd(kolum, "Wart.netto", "80", "dok_netto", "waluta");
                    // VAT amount.
                    FunRapSys.TabKolAdd(kolum, "Kwota vat", "80", "dok_vat", "waluta");
                    // Gross amount.
                    FunRapSys.TabKolAdd(kolum, "Wart.brutto", "80", "dok_brutto", "waluta");
                    // Same table call with the three amounts.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }
                else if (par_szablon == "Zakupy4")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Rejestr", "0", "r__symbol", "text");
                    // Zakupy4 starts like Zakupy1, without registration data.
                    FunRapSys.TabKolAdd(kolum, "Dokum.", "0", "sd__symbol", "text");
                    // Document number.
                    FunRapSys.TabKolAdd(kolum, "Nr dokumentu", "10%", "dok_numer", "text");
                    // Document date.
                    FunRapSys.TabKolAdd(kolum, "Data dok.", "0", "dok_data", "data");
                    // Contractor name narrowed to 16%.
                    FunRapSys.TabKolAdd(kolum, "Nazwa kontrahenta", "16%", "kon_nazwa", "text");
                    // Address again comes from WyliczPole's "#kon_adres".
                    FunRapSys.TabKolAdd(kolum, "Adres kontrahenta", "20%", "#kon_adres", "text");
                    // Dotyczy text.
                    FunRapSys.TabKolAdd(kolum, "Dotyczy", "16%", "dok_dotyczy", "text");
                    // Costs are kept together with the three value amounts.
                    FunRapSys.TabKolAdd(kolum, "Koszty", "80", "dok_koszty", "waluta");
                    // Net amount.
                    FunRapSys.TabKolAdd(kolum, "Wart.netto", "80", "dok_netto", "waluta");
                    // VAT amount.
                    FunRapSys.TabKolAdd(kolum, "Kwota vat", "80", "dok_vat", "waluta");
                    // Gross amount.
                    FunRapSys.TabKolAdd(kolum, "Wart.brutto", "80", "dok_brutto", "waluta");
                    // Same table call with four amount columns.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }

                else if (par_szablon == "Zakupy5")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Nazwa kontrahenta", "16%", "kon_nazwa", "text");
                    // Zakupy5 starts with the contractor, then document number and date.
                    FunRapSys.TabKolAdd(kolum, "Nr dokumentu", "10%", "dok_numer", "text");
                    // Document date.
                    FunRapSys.TabKolAdd(kolum, "Data dok.", "0", "dok_data", "data");
                    // Net amount.
                    FunRapSys.TabKolAdd(kolum, "Wart.netto", "80", "dok_netto", "waluta");
                    // VAT amount.
                    FunRapSys.TabKolAdd(kolum, "Kwota VAT", "80", "dok_vat", "waluta");
                    // Gross amount.
                    FunRapSys.TabKolAdd(kolum, "Wart.brutto", "80", "dok_brutto", "waluta");
                    // dok_dozaplaty, plat_termin and plat_poter must be columns of rd; they are
                    // not among the columns of RaportDokument's query.
                    FunRapSys.TabKolAdd(kolum, "Do zapłaty", "80", "dok_dozaplaty", "waluta");
                    // Payment due date.
                    FunRapSys.TabKolAdd(kolum, "Termin płat.", "0", "plat_termin", "data");
                    // plat_poter is printed with the number format "liczba".
                    FunRapSys.TabKolAdd(kolum, "Po terminie", "0", "plat_poter", "liczba");
                    // Same table call for the payment-status layout.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }

                // The signature is printed only while dalej is true; DrukujElement returns false
                // at once otherwise.
                dalej = DrukujElement("podpis", grid, e, gfx, dalej,  ref lp);
            }
            // Dokument
            else if (par_rodzaj == "Dokument")
            {
                // The Dokument kind returns straight from RaportDokument, skipping the title lines
                // above and this method's final return.
                return RaportDokument(par_szablon, par_strona, grid, e, gfx, parrap, rd);
            }
            // Adresik na koertę
            else if (par_rodzaj == "Adres")
            {
                // Przygotowanie danych do adresu kopery
                // wybranarekord z dokumentu
                if (!rd.Read()) // brak rekordu
                {
                    // On an empty reader a message is drawn and false returned; the message call's
                    // result is not used.
                    dalej = FunRapSys.DrukujText("Text", 0, 100, 0, "Brak danych. Raport nie może zostać utworzony.", e, gfx, dalej, lp++);
                    return false;
                }

                // Zapytanie o wartość kolumn
                parrap.komenda = "SELECT * FROM zak_dokumenty WHERE zak_id = " + parrap.dok_id.ToString();
                // The first reader only proves the selection has a row; the address comes from a
                // new query of zak_dokumenty by parrap.dok_id, whose reader replaces rd.
                rd = FunBaza.ExecuteReader(parrap.komenda);
                if (rd.Read())
                {
                    // Envelope lines are name, street, then postal code and town joined by one
                    // space.
                    string wartnazwa = rd["kon_nazwa"].ToString();
                    string wartulica = rd["kon_ulica"].ToString();
                    string wartmia = rd["kon_kodpocz"].ToString() + " " + rd["kon_miejscowosc"].ToString();
                    // Returns whatever RaportAdres returns; when the query finds no row the method
                    // falls through to its final return instead.
                    return RaportAdres(par_szablon, par_strona, grid, e, gfx, parrap, pardruk, wartnazwa, wartulica, wartmia);
                }
            }
            // Returns true only when a drawing call cleared dalej; a run that drew everything, an
            // unknown kind or an address query without a row returns false.
            return !dalej;
        }

        /// <summary>
        /// Drukowanie raportu kartotekowego
        /// </summary>
        private static Boolean RaportKoszty(
            string par_rodzaj,
            string par_szablon,
            int par_strona,
            bool par_dzielwiersz,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            ParametryDruku pardruk,
            OleDbDataReader rd,
            OleDbDataReader rdsum,
            string filtr)
        {
            // Deklarajca zmiennych
            Boolean dalej = true;
            // Same counter rules as in RaportKartoteka.
            int lp = 1;
            // Column list for the chosen cost template.
            List<FunRapSys.Kolumna> kolum = new List<FunRapSys.Kolumna>();

            // Drakowanie elementow raportu
            //Dane kartoteki
            if (par_rodzaj == "Kartoteka")
            {
                //Definicja naglowka
                dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul, e, gfx, dalej, 0);
                // Same backslash replacement as the purchase listing, stored back into parrap.
                parrap.podtytul = parrap.podtytul.Replace(@"\", @" / ");
                // Subtitle under the title.
                dalej = FunRapSys.DrukujText("Tytul1", 0, 100, 0, parrap.podtytul, e, gfx, dalej, 0);
                // Spacer before the filter line.
                dalej = FunRapSys.DrukujOdstep("Odstep", e, dalej, 0);
                // Filter line, leaving lp at 2.
                dalej = FunRapSys.DrukujText("Normal", 0, 100, 0, "Filtr: " + filtr, e, gfx, dalej, lp++);

                //Drukowanie danych raportu
                if (par_szablon == "Koszty1")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Rejestr", "0", "r__symbol", "text");
                    // Koszty1 mirrors Zakupy1 except for the amount source.
                    FunRapSys.TabKolAdd(kolum, "Dokum.", "0", "sd__symbol", "text");
                    // Document number.
                    FunRapSys.TabKolAdd(kolum, "Nr dokumentu", "10%", "dok_numer", "text");
                    // Document date.
                    FunRapSys.TabKolAdd(kolum, "Data dok.", "0", "dok_data", "data");
                    // Contractor name.
                    FunRapSys.TabKolAdd(kolum, "Nazwa kontrahenta", "20%", "kon_nazwa", "text");
                    // Address through WyliczPole's "#kon_adres".
                    FunRapSys.TabKolAdd(kolum, "Adres kontrahenta", "20%", "#kon_adres", "text");
                    // Dotyczy text.
                    FunRapSys.TabKolAdd(kolum, "Dotyczy", "12%", "dok_dotyczy", "text");
                    // Costs come from wartosc, the amount of each cost row, unlike dok_koszty in
                    // the document listings.
                    FunRapSys.TabKolAdd(kolum, "Koszty", "80", "wartosc", "waluta");
                    // Rows and totals readers as in the purchase listings.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }
                else if (par_szablon == "Koszty2")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Rejestr", "0", "r__symbol", "text");
                    // Koszty2 mirrors Zakupy2 with the registration data.
                    FunRapSys.TabKolAdd(kolum, "Lp. rejestru", "10%", "rej_numer", "text");
                    // Registration date.
                    FunRapSys.TabKolAdd(kolum, "Data rej.", "0", "rej_data", "data");
                    // Type symbol.
                    FunRapSys.TabKolAdd(kolum, "Dokum.", "0", "sd__symbol", "text");
                    // Document number.
                    FunRapSys.TabKolAdd(kolum, "Nr dokumentu", "10%", "dok_numer", "text");
                    // Document date.
                    FunRapSys.TabKolAdd(kolum, "Data dok.", "0", "dok_data", "data");
                    // Contractor name.
                    FunRapSys.TabKolAdd(kolum, "Nazwa kontrahenta", "16%", "kon_nazwa", "text");
                    // Dotyczy text.
                    FunRapSys.TabKolAdd(kolum, "Dotyczy", "16%", "dok_dotyczy", "text");
                    // Cost amount from wartosc.
                    FunRapSys.TabKolAdd(kolum, "Koszty", "80", "wartosc", "waluta");
                    // Table call.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }
                else if (par_szablon == "Koszty3")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Rejestr", "0", "r__symbol", "text");
                    // Koszty3 starts like Koszty1.
                    FunRapSys.TabKolAdd(kolum, "Dokum.", "0", "sd__symbol", "text");
                    // Document number.
                    FunRapSys.TabKolAdd(kolum, "Nr dokumentu", "10%", "dok_numer", "text");
                    // Document date.
                    FunRapSys.TabKolAdd(kolum, "Data dok.", "0", "dok_data", "data");
                    // Contractor name.
                    FunRapSys.TabKolAdd(kolum, "Nazwa kontrahenta", "20%", "kon_nazwa", "text");
                    // Composite address.
                    FunRapSys.TabKolAdd(kolum, "Adres kontrahenta", "20%", "#kon_adres", "text");
                    // Dotyczy text.
                    FunRapSys.TabKolAdd(kolum, "Dotyczy", "12%", "dok_dotyczy", "text");
                    // Cost amount from wartosc.
                    FunRapSys.TabKolAdd(kolum, "Koszty", "80", "wartosc", "waluta");
                    // Quantity in the number format.
                    FunRapSys.TabKolAdd(kolum, "Ilość", "80", "ilosc", "liczba");
                    // Table call.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }
                else if (par_szablon == "Koszty4")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Rejestr", "0", "r__symbol", "text");
                    // Koszty4 starts like Koszty3.
                    FunRapSys.TabKolAdd(kolum, "Dokum.", "0", "sd__symbol", "text");
                    // Document number.
                    FunRapSys.TabKolAdd(kolum, "Nr dokumentu", "10%", "dok_numer", "text");
                    // Document date.
                    FunRapSys.TabKolAdd(kolum, "Data dok.", "0", "dok_data", "data");
                    // Contractor name.
                    FunRapSys.TabKolAdd(kolum, "Nazwa kontrahenta", "20%", "kon_nazwa", "text");
                    // Composite address.
                    FunRapSys.TabKolAdd(kolum, "Adres kontrahenta", "20%", "#kon_adres", "text");
                    // Dotyczy text.
                    FunRapSys.TabKolAdd(kolum, "Dotyczy", "12%", "dok_dotyczy", "text");
                    // Cost amount from wartosc.
                    FunRapSys.TabKolAdd(kolum, "Koszty", "80", "wartosc", "waluta");
                    // Quantity.
                    FunRapSys.TabKolAdd(kolum, "Ilość", "80", "ilosc", "liczba");
                    // Unit price, printed in the amount format.
                    FunRapSys.TabKolAdd(kolum, "Cena", "80", "cena", "waluta");
                    // Table call.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }
                // Signature after the cost table.
                dalej = DrukujElement("podpis", grid, e, gfx, dalej, ref lp);
            }
            // Only the Kartoteka kind prints; any other kind returns false with just header and
            // footer.
            return !dalej;
        }

        /// <summary>
        /// Drukowanie raportu kartotekowego
        /// </summary>
        private static Boolean RaportStruktura(
            string par_rodzaj,
            string par_szablon,
            int par_strona,
            bool par_dzielwiersz,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            ParametryDruku pardruk,
            OleDbDataReader rd,
            OleDbDataReader rdsum,
            string filtr)
        {
            // Deklarajca zmiennych
            Boolean dalej = true;
            // Same counter rules as the other list reports.
            int lp = 1;
            // Column list for the structure template.
            List<FunRapSys.Kolumna> kolum = new List<FunRapSys.Kolumna>();

            // Drakowanie elementow raportu
            //Dane kartoteki
            if (par_rodzaj == "Struktura")
            {
                //Definicja naglowka
                dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul, e, gfx, dalej, 0);
                // Backslash replacement, stored back into parrap.
                parrap.podtytul = parrap.podtytul.Replace(@"\", @" / ");
                // Subtitle line.
                dalej = FunRapSys.DrukujText("Tytul1", 0, 100, 0, parrap.podtytul, e, gfx, dalej, 0);
                // Spacer.
                dalej = FunRapSys.DrukujOdstep("Odstep", e, dalej, 0);
                // Filter line.
                dalej = FunRapSys.DrukujText("Normal", 0, 100, 0, "Filtr: " + filtr, e, gfx, dalej, lp++);

                //Drukowanie danych raportu
                if (par_szablon == "Struktura1")
                {
                    // "lp" here is a reader field printed as a number; the lp counter variable is
                    // separate.
                    FunRapSys.TabKolAdd(kolum, "Lp", "0", "lp", "liczba");
                    // Account name takes 60% of the width, with format "tekst".
                    FunRapSys.TabKolAdd(kolum, "Nazwa konta", "60%", "nazwa", "tekst");
                    // Titles of the limit and spent columns come from ParBaza, so their wording is
                    // set outside this method.
                    FunRapSys.TabKolAdd(kolum, ParBaza.KosztyTytulLimit, "10%", "limit", "waluta");
                    // Spent amount column.
                    FunRapSys.TabKolAdd(kolum, ParBaza.KosztyTytulKoszty, "10%", "koszty", "waluta");
                    // Table call.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }
                else if (par_szablon == "Struktura2")
                {
                    // Struktura2 adds the spent percentage to Struktura1.
                    FunRapSys.TabKolAdd(kolum, "Lp", "0", "lp", "liczba");
                    // Account name.
                    FunRapSys.TabKolAdd(kolum, "Nazwa konta", "60%", "nazwa", "tekst");
                    // Limit.
                    FunRapSys.TabKolAdd(kolum, ParBaza.KosztyTytulLimit, "10%", "limit", "waluta");
                    // Spent.
                    FunRapSys.TabKolAdd(kolum, ParBaza.KosztyTytulKoszty, "10%", "koszty", "waluta");
                    // koszty_procent uses the same "waluta" format as the amounts.
                    FunRapSys.TabKolAdd(kolum, "Procent", "0", "koszty_procent", "waluta");
                    // Table call.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }
                else if (par_szablon == "Struktura3")
                {
                    // Struktura3 adds the remaining amount instead of a percentage.
                    FunRapSys.TabKolAdd(kolum, "Lp", "0", "lp", "liczba");
                    // Account name.
                    FunRapSys.TabKolAdd(kolum, "Nazwa konta", "60%", "nazwa", "tekst");
                    // Limit.
                    FunRapSys.TabKolAdd(kolum, ParBaza.KosztyTytulLimit, "10%", "limit", "waluta");
                    // Spent.
                    FunRapSys.TabKolAdd(kolum, ParBaza.KosztyTytulKoszty, "10%", "koszty", "waluta");
                    // Remaining amount at 10% of the width.
                    FunRapSys.TabKolAdd(kolum, "Pozostało", "10%", "pozostalo", "waluta");
                    // Table call.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }
                else if (par_szablon == "Struktura4")
                {
                    // Struktura4 uses every column.
                    FunRapSys.TabKolAdd(kolum, "Lp", "0", "lp", "liczba");
                    // Account name.
                    FunRapSys.TabKolAdd(kolum, "Nazwa konta", "60%", "nazwa", "tekst");
                    // Amounts switch to the fixed width "90" to leave room for two percentage
                    // columns.
                    FunRapSys.TabKolAdd(kolum, ParBaza.KosztyTytulLimit, "90", "limit", "waluta");
                    // Spent.
                    FunRapSys.TabKolAdd(kolum, ParBaza.KosztyTytulKoszty, "90", "koszty", "waluta");
                    // Spent percentage.
                    FunRapSys.TabKolAdd(kolum, "Procent", "0", "koszty_procent", "waluta");
                    // Remaining.
                    FunRapSys.TabKolAdd(kolum, "Pozostało", "90", "pozostalo", "waluta");
                    // Remaining percentage, from pozostalo_procent.
                    FunRapSys.TabKolAdd(kolum, "Procent", "0", "pozostalo_procent", "waluta");
                    // Table call.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }
                // Signature after the structure table.
                dalej = DrukujElement("podpis", grid, e, gfx, dalej,  ref lp);
            }
            // Only the Struktura kind prints a body.
            return !dalej;
        }

        /// <summary>
        /// Drukowanie adresu koperty 
        /// </summary>
        private static Boolean RaportAdres(
            string par_szablon,
            int par_strona,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            ParametryDruku pardruk,
            string par_nazwa,
            string par_ulica,
            string par_miasto)
        {
            // Positions and sizes below are in the units of PageSettings, hundredths of an inch.
            Boolean dalej = true;

            // Deklaracja zmiennych
            Brush brush = new SolidBrush(System.Drawing.Color.Red);
            // The red pen outlines the printable area when "ramki" is Tak.
            Pen znacznik = new System.Drawing.Pen(brush); //znacznik
            int scrx, scry, stronax, stronay, dokumentx, dokumenty, druku, drukujx;
            string rys_ramki;
            int pocztek_ramki_wys, pocztek_ramki_szer, ramka_wys, ramka_szer, znak_coord;
            string przesuniecie, czcionka, tekst;
            string dane_nad, dane_opl;

            // Wspołcrzędne strony, dokumentu
            scrx = Point.Round(e.PageSettings.PrintableArea.Location).X;
            // Vertical origin of the printable area.
            scry = Point.Round(e.PageSettings.PrintableArea.Location).Y;
            // Printable width.
            stronax = e.PageSettings.PrintableArea.Size.ToSize().Width;
            // Printable height.
            stronay = e.PageSettings.PrintableArea.Size.ToSize().Height;
            // Portrait keeps the printable origin.
            dokumentx = scrx;
            // Portrait vertical origin.
            dokumenty = scry;
            // Portrait outline width.
            druku = stronax;
            // Portrait outline height.
            drukujx = stronay;

            // In landscape the origin becomes (scry, paper width minus printable width minus scrx)
            // and width and height swap. Example: paper width 850, printable width 800, scrx 25
            // gives a vertical origin of 25.
            if (e.PageSettings.Landscape)
            {
                // Horizontal origin taken from the vertical printable offset.
                dokumentx = scry;
                // Vertical origin computed from the paper width.
                dokumenty = e.PageSettings.PaperSize.Width - e.PageSettings.PrintableArea.Size.ToSize().Width - scrx;
                // Outline width becomes the printable height.
                druku = stronay;
                // Outline height becomes the printable width.
                drukujx = stronax;
            }

            // Wstawienie ramek viteczek
            rys_ramki = FunRapSys.ParametrOdczyt("ramki", grid);
            // Only "Tak" draws the outline.
            if (rys_ramki == "Tak")
                e.Graphics.DrawRectangle(znacznik, dokumentx, dokumenty, druku, drukujx);

            // Konfiguracja okna adresu z koperty DL
            stronay = e.PageSettings.PaperSize.Height;
            // Paper width, used for horizontal offsets.
            stronax = e.PageSettings.PaperSize.Width;
            // Address box, with 1100 by 850 paper: offsets 550 and 425, box sizes 440 and 340, and
            // a font size of 440 / 22 = 20 points by integer division.
            pocztek_ramki_wys = (int)(0.5 * (float)stronay);
            // Half the paper width.
            pocztek_ramki_szer = (int)(0.5 * (float)stronax);
            // Four tenths of the paper height.
            ramka_wys = (int)(0.4 * (float)stronay);
            // Four tenths of the paper width.
            ramka_szer = (int)(0.4 * (float)stronax);
            // Integer division; the value is a font size in points.
            znak_coord = (int)(ramka_wys / 22);

            // Adres kontrahenta
            przesuniecie = FunRapSys.ParametrOdczyt("aprzes", grid);
            // Addressee font override.
            czcionka = FunRapSys.ParametrOdczyt("afont", grid);
            // Three lines joined with "\n", which DrawString prints as line breaks.
            tekst = par_nazwa + "\n" + par_ulica + "\n" + par_miasto;
            // Arguments are positional: pocztek_ramki_wys lands in okno_adres_przes_lewo,
            // pocztek_ramki_szer in okno_adres_przes_gora, ramka_wys in okno_adres_szer,
            // ramka_szer in okno_adres_wys, and stronay, stronax fill strona_wys and strona_szer.
            RaportAdresRamka(pocztek_ramki_wys, pocztek_ramki_szer, ramka_wys, ramka_szer, znak_coord,
                rys_ramki, stronay, stronax, przesuniecie, czcionka, e, gfx, tekst);

            // Adres nadawcy
            dane_nad = FunRapSys.ParametrOdczyt("nadawca", grid);
            // The sender box is drawn only when "nadawca" reads exactly "Tak".
            if (dane_nad == "Tak")
            {
                // pocztek_ramki_wys, pocztek_ramki_szer, ramka_wys, ramka_szer,
                pocztek_ramki_wys = (int)(0.1 * (float)stronax);
                // Second offset, also from the width.
                pocztek_ramki_szer = (int)(0.1 * (float)stronax);
                // Three tenths of the height.
                ramka_wys = (int)(0.3 * (float)stronay);
                // Two tenths of the width.
                ramka_szer = (int)(0.2 * (float)stronax);
                // Integer division into a point size.
                znak_coord = (int)(ramka_wys / 28);
                // Sender offset override.
                przesuniecie = FunRapSys.ParametrOdczyt("nprzes", grid);
                // Sender font override.
                czcionka = FunRapSys.ParametrOdczyt("nfont", grid);
                // Sender text as typed.
                tekst = FunRapSys.ParametrOdczyt("nnazwa", grid);
                // An empty sender text is replaced by a prompt to define the template parameter.
                if (tekst.Length == 0) tekst = "(brak) - zdefiniuj parametr szablonu";
                // Same positional mapping as the addressee call.
                RaportAdresRamka(pocztek_ramki_wys, pocztek_ramki_szer, ramka_wys, ramka_szer, znak_coord,
                    rys_ramki, stronay, stronax, przesuniecie, czcionka, e, gfx, tekst);
            }

            // Adres opłaty
            dane_opl = FunRapSys.ParametrOdczyt("oplata", grid);
            // The postage box is drawn only when "oplata" reads exactly "Tak".
            if (dane_opl == "Tak")
            {
                // pocztek_ramki_wys, pocztek_ramki_szer, ramka_wys, ramka_szer,
                pocztek_ramki_wys = (int)(0.6 * (float)stronay);
                // One tenth of the width.
                pocztek_ramki_szer = (int)(0.1 * (float)stronax);
                // 0.35 of the height.
                ramka_wys = (int)(0.35 * (float)stronay);
                // Two tenths of the width.
                ramka_szer = (int)(0.2 * (float)stronax);
                // Integer division into a point size.
                znak_coord = (int)(ramka_wys / 30);
                // Postage offset override.
                przesuniecie = FunRapSys.ParametrOdczyt("oprzes", grid);
                // Postage font override.
                czcionka = FunRapSys.ParametrOdczyt("ofont", grid);
                // Postage text as typed.
                tekst = FunRapSys.ParametrOdczyt("onazwa", grid);
                // Empty text gets the same prompt as the sender.
                if (tekst.Length == 0) tekst = "(brak) - zdefiniuj parametr szablonu";
                // Same positional mapping.
                RaportAdresRamka(pocztek_ramki_wys, pocztek_ramki_szer, ramka_wys, ramka_szer, znak_coord,
                    rys_ramki, stronay, stronax, przesuniecie, czcionka, e, gfx, tekst);
            }

            // dalej is never changed in this method, so the envelope always returns false.
            return !dalej;
        }

        /// <summary>
        /// Drukowanie tekstu w ramce koperty
        /// </summary>
        private static void RaportAdresRamka(
            int okno_adres_przes_lewo, int okno_adres_przes_gora, int okno_adres_szer, int okno_adres_wys,
            int font_size, string pokaz_ramki,
            int strona_wys, int strona_szer, string par_przesuniecie, string par_font,
            PrintPageEventArgs e,
            XGraphics gfx,
            string par_tekst)
        {
            // Nadpisanie parametrów z ustawień raportu
            int enter, px, py;
            // The override applies to a non-empty value other than the literal "0,0"; "0, 0" is
            // still parsed, and both zeros then keep the defaults because only positive numbers
            // are taken.
            if (par_przesuniecie.Length > 0 & par_przesuniecie != "0,0")
            {
                // IndexOf finds the first comma; a leading comma (index 0) or no comma (-1) skips
                // both axes.
                enter = par_przesuniecie.IndexOf(@",");
                // Millimetres become hundredths of an inch as mm / 25.4 * 100, rounded: "30,45"
                // gives 118 for the left offset and 177 for the top one. A decimal such as "30.5"
                // fails TryParse and keeps the default.
                if (enter > 0)
                {
                    // Okno adres - dane x        
                    px = 0; if (int.TryParse(par_przesuniecie.Substring(0, enter), out px))
                        if (px > 0) okno_adres_przes_lewo = (int)Math.Round((double)(px / 25.4f * 100f));
                    // Okno adres - dane y
                    py = 0; if (int.TryParse(par_przesuniecie.Substring(enter + 1), out py))
                        if (py > 0) okno_adres_przes_gora = (int)Math.Round((double)(py / 25.4f * 100f));

                }
            }
            // Portrait places the box sideways, measured from the right paper edge. With
            // strona_szer 850, top offset 425, okno_adres_wys 340, left offset 550 and
            // okno_adres_szer 440, the frame is at x 85, y 550, size 340 by 440.
            int prx1 = strona_szer - okno_adres_przes_gora - okno_adres_wys;
            // The left offset becomes the vertical position in portrait.
            int pry1 = okno_adres_przes_lewo;
            // Frame width is the box height.
            int prx2 = okno_adres_wys;
            // Frame height is the box width.
            int pry2 = okno_adres_szer;
            // Nadpisanie rozmiaru czcionki
            if (par_font.Length > 0 & par_font != "(auto)")
            {
                // Only a positive integer replaces the computed size.
                int pfont = 0; if (int.TryParse(par_font, out pfont))
                    if (pfont > 0) font_size = pfont;
            }
            // Wydruk w trybie poziomym
            if (e.PageSettings.Landscape == true)
            {
                // Landscape prints unrotated, using the offsets and sizes directly for both the
                // text rectangle and the frame.
                prx1 = okno_adres_przes_lewo;
                // Top offset as vertical position.
                pry1 = okno_adres_przes_gora;
                // Frame width.
                prx2 = okno_adres_szer;
                // Frame height.
                pry2 = okno_adres_wys;
                // Definicja wydruku tekstow
                Rectangle rek1 = new Rectangle(prx1, pry1, prx2, pry2);
                // The size is in points; ParBaza.RaportFont names the font family.
                Font fnt1 = new Font(ParBaza.RaportFont, (float)font_size, FontStyle.Regular, GraphicsUnit.Point);
                // Text is black; the frame colour is set separately.
                Brush brush1 = new SolidBrush(System.Drawing.Color.Black);
                // DrawString wraps within the rectangle and clips what does not fit.
                e.Graphics.DrawString(par_tekst, fnt1, brush1, rek1);
            }
            else
            {
                // Definicja wydruku tekstow
                Rectangle rek1 = new Rectangle(prx1 + okno_adres_wys, pry1, okno_adres_szer, okno_adres_wys);
                // Same point-size font as landscape.
                Font fnt1 = new Font(ParBaza.RaportFont, (float)font_size, FontStyle.Regular, GraphicsUnit.Point);
                // Same black brush.
                Brush brush1 = new SolidBrush(System.Drawing.Color.Black);
                // Anti-aliasing stays set on e.Graphics after this method.
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                // Translation is applied before rotation, so the rotation turns around the new
                // origin.
                e.Graphics.TranslateTransform(rek1.X, rek1.Y);
                // Positive angles turn clockwise on the page's downward y axis.
                e.Graphics.RotateTransform(90);
                // The rectangle is given in rotated coordinates starting at the origin.
                Rectangle rek2 = new Rectangle(0, 0, okno_adres_szer, okno_adres_wys);
                // Text drawn in the rotated frame.
                e.Graphics.DrawString(par_tekst, fnt1, brush1, rek2);
                // ResetTransform clears every transform on e.Graphics, including any set before
                // this call, so later drawing starts from identity.
                e.Graphics.ResetTransform();
            }
            // Rysowanie ramek wokół pól
            if (pokaz_ramki == "Tak")
                e.Graphics.DrawRectangle(new System.Drawing.Pen(Color.Blue), prx1, pry1, prx2, pry2);

        }

        /// <summary>
        /// Drukowanie dokumentu
        /// </summary>
        private static Boolean RaportDokument(
            string par_szablon,
            int par_strona,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            OleDbDataReader rd)
        {
            // Deklaracja zmiennych
            Boolean dalej = true;
            // Counter for the document sheet's drawing calls.
            int lp = 1;

            // wybranarekord z dokumentu
            if (!rd.Read()) // brak rekordu
            {
                // Empty reader: message drawn, false returned.
                dalej = FunRapSys.DrukujText("Text", 0, 100, 0, "Brak danych. Raport nie może zostać utworzony.", e, gfx, dalej, lp++);
                // Nothing else prints in that case.
                return false;
            }

            // Zapytanie o wartość kolumn
            string komenda =
                "SELECT d.zak_id, d.rej_order As rej_order, d.rej_id, d.dok_id, r.symbol As r__symbol, r.nazwa As r__nazwa, d.rej_numer, d.rej_data, " +
                "sd.symbol as sd__symbol, sd.nazwa as sd__nazwa, d.dok_numer, d.dok_data, d.dok_dotyczy, d.dok_koszty, d.dok_netto, d.dok_vat, d.dok_brutto, " +
                "d.kon_id, d.kon_nazwa, d.kon_kodpocz, d.kon_miejscowosc, d.kon_ulica, d.kon_nip, d.dok_uwagi, " +
                "u0.symbol As u0__symbol, do.symbol As do__symbol, u2.symbol As u2__symbol, " +
                "d.wpr_user_id, d.wpr_data, d.mod_user_id, d.prac_user_id, d.prac_data " +
                "FROM zak_dokumenty As d JOIN zak_rejestry As r ON d.rej_id = r.rej_id JOIN zak_rejestry_dokumenty As sd ON d.dok_id = sd.dok_id " +
                "JOIN db_users As u0 ON d.wpr_user_id = u0.user_id " +
                "LEFT JOIN slo_dostawcy_dokumentow As do ON d.dos_id = do.dos_id " +
                "LEFT JOIN db_users As u2 ON prac_user_id = u2.user_id " +
                "WHERE d.zak_id = " + parrap.dok_id.ToString();

            // The incoming reader is only checked for a row; every printed value comes from this
            // query by parrap.dok_id. Its inner joins mean a document missing its register, type
            // or entering user returns no row, and then nothing more prints and false is returned.
            rd = FunBaza.ExecuteReader(komenda);
            if (rd.Read())
            {
                //Drukowanie sygnatury rejestru
                if (FunRapSys.ParametrOdczyt("rejestr", grid) == "Tak")
                {
                    //Rejestr: Zakupy Faktury, Lp. rejestru: 20070006, Data rejestracji: 14-12-2007
                    DateTime wartdata = (DateTime)rd["rej_data"];
                    // rej_data is cast straight to DateTime and printed in the current culture's
                    // short date format.
                    string rej = "Rejestr: " + rd["r__nazwa"].ToString() + ", Lp. rejestru: " + rd["rej_numer"].ToString() + ", Data rejestracji: " + wartdata.ToShortDateString();
                    // Register line, printed only when "rejestr" is Tak.
                    dalej = FunRapSys.DrukujText("Normal", 0, 100, 0, rej, e, gfx, dalej, lp++);
                }

                //Definicja zestawienia
                FunRapSys.DrukujOdstep("Tytul0", e, dalej, 0);
                // Two-column layout filled by hand below.
                List<FunRapSys.Kolumna> kolum = new List<FunRapSys.Kolumna>();
                //Kol(nag1, nag2, szer, pole1, pole2, jak)
                FunRapSys.TabKolAdd(kolum, "Dokument:", "30%", "nazwa", "prawonormal");
                // Document date cast to DateTime for the header.
                DateTime wartdatadok = (DateTime)rd["dok_data"];
                // The value column's header is the document line itself: type name, "Nr", number
                // and short date.
                FunRapSys.TabKolAdd(kolum, rd["sd__nazwa"].ToString() + "  Nr " + rd["dok_numer"].ToString() + "  z " + wartdatadok.ToShortDateString(), "70%", "wartosc", "text");
                // TabNaglowek prints the two headers as the first row of the table.
                dalej = FunRapSys.TabNaglowek("", "Normal", 0, 100, 0, false, kolum, e, gfx, dalej, lp++);

                // TabKolWart fills columns by 1-based position and each TabWiersz prints the
                // current values, so label and value are set before every row. An empty label with
                // "-" forms a separator row.
                FunRapSys.TabKolWart(kolum, 1, "");
                // Separator value.
                FunRapSys.TabKolWart(kolum, 2, "-");
                // Separator row.
                dalej = FunRapSys.TabWiersz("", 0, 100, 0, true, false, kolum, e, gfx, dalej, lp++);
                // Contractor name label.
                FunRapSys.TabKolWart(kolum, 1, "Nazwa kontrahenta:");
                // Name as stored on the document.
                FunRapSys.TabKolWart(kolum, 2, rd["kon_nazwa"].ToString());
                // Name row.
                dalej = FunRapSys.TabWiersz("", 0, 100, 0, true, false, kolum, e, gfx, dalej, lp++);
                // Address label.
                FunRapSys.TabKolWart(kolum, 1, "Adres:");
                // Postal code, town and street separated by single spaces.
                FunRapSys.TabKolWart(kolum, 2, rd["kon_kodpocz"].ToString() + " " + rd["kon_miejscowosc"].ToString() + " " + rd["kon_ulica"].ToString());
                // Address row.
                dalej = FunRapSys.TabWiersz("", 0, 100, 0, true, false, kolum, e, gfx, dalej, lp++);
                // Second separator.
                FunRapSys.TabKolWart(kolum, 1, "");
                // Separator value.
                FunRapSys.TabKolWart(kolum, 2, "-");
                // Separator row.
                dalej = FunRapSys.TabWiersz("", 0, 100, 0, true, false, kolum, e, gfx, dalej, lp++);
                // Dotyczy label.
                FunRapSys.TabKolWart(kolum, 1, "Dotyczy:");
                // Dotyczy value.
                FunRapSys.TabKolWart(kolum, 2, rd["dok_dotyczy"].ToString());
                // Dotyczy row.
                dalej = FunRapSys.TabWiersz("", 0, 100, 0, true, false, kolum, e, gfx, dalej, lp++);
                // Remarks label.
                FunRapSys.TabKolWart(kolum, 1, "Uwagi:");
                // Remarks value.
                FunRapSys.TabKolWart(kolum, 2, rd["dok_uwagi"].ToString());
                // Remarks row.
                dalej = FunRapSys.TabWiersz("", 0, 100, 0, true, false, kolum, e, gfx, dalej, lp++);
                //Wartości dokumentu
                //Netto Vat Brutto Uwagi
                if (!rd.IsDBNull(rd.GetOrdinal("dok_netto")))
                {
                    // Net and VAT rows print only when dok_netto is not NULL; dok_vat goes through
                    // FunBaza.ToDecimal rather than GetDecimal.
                    FunRapSys.TabKolWart(kolum, 1, "");
                    FunRapSys.TabKolWart(kolum, 2, "-");
                    dalej = FunRapSys.TabWiersz("", 0, 100, 0, true, false, kolum, e, gfx, dalej, lp++);
                    FunRapSys.TabKolWart(kolum, 1, "Wartość netto:");
                    // N2 uses the current culture, e.g. 1234.5 prints "1 234,50" under a Polish
                    // culture and "1,234.50" under en-US.
                    FunRapSys.TabKolWart(kolum, 2, rd.GetDecimal(rd.GetOrdinal("dok_netto")).ToString("N2"));
                    dalej = FunRapSys.TabWiersz("", 0, 100, 0, true, false, kolum, e, gfx, dalej, lp++);
                    FunRapSys.TabKolWart(kolum, 1, "Kwota VAT:");
                    // VAT amount, two decimals.
                    FunRapSys.TabKolWart(kolum, 2, FunBaza.ToDecimal(rd["dok_vat"]).ToString("N2"));
                    dalej = FunRapSys.TabWiersz("", 0, 100, 0, true, false, kolum, e, gfx, dalej, lp++);
                }
                // Gross and settlement rows depend on dok_brutto alone; the settled pair also
                // needs dok_koszty.
                if (!rd.IsDBNull(rd.GetOrdinal("dok_brutto")))
                {
                    FunRapSys.TabKolWart(kolum, 1, "Wartość brutto:");
                    // Gross amount, two decimals.
                    FunRapSys.TabKolWart(kolum, 2, rd.GetDecimal(rd.GetOrdinal("dok_brutto")).ToString("N2"));
                    dalej = FunRapSys.TabWiersz("", 0, 100, 0, true, false, kolum, e, gfx, dalej, lp++);
                    //Koszty
                    FunRapSys.TabKolWart(kolum, 1, "");
                    FunRapSys.TabKolWart(kolum, 2, "-");
                    // Separator before the settlement rows.
                    dalej = FunRapSys.TabWiersz("", 0, 100, 0, true, false, kolum, e, gfx, dalej, lp++);
                    // Settlement rows need non-NULL costs.
                    if (!rd.IsDBNull(rd.GetOrdinal("dok_koszty")))
                    {
                        FunRapSys.TabKolWart(kolum, 1, "Rozliczono:");
                        // Settled amount is dok_koszty.
                        FunRapSys.TabKolWart(kolum, 2, rd.GetDecimal(rd.GetOrdinal("dok_koszty")).ToString("N2"));
                        dalej = FunRapSys.TabWiersz("", 0, 100, 0, true, false, kolum, e, gfx, dalej, lp++);
                        FunRapSys.TabKolWart(kolum, 1, "Nierozliczono:");
                        // Unsettled is net minus costs: net 1000.00 and costs 750.00 print 250.00
                        // (culture formatting applies); costs above net give a negative amount.
                        decimal wolne = rd.GetDecimal(rd.GetOrdinal("dok_netto")) - rd.GetDecimal(rd.GetOrdinal("dok_koszty"));
                        FunRapSys.TabKolWart(kolum, 2, wolne.ToString("N2"));
                        dalej = FunRapSys.TabWiersz("", 0, 100, 0, true, false, kolum, e, gfx, dalej, lp++);
                    }
                }

                //Tabela danych parametrycznych
                if (FunRapSys.ParametrOdczyt("pola", grid) == "Tak")
                {
                    // REPLACE strips every asterisk from field names before printing; rows follow
                    // lp order.
                    komenda = "SELECT lp, REPLACE(nazwa,'*','') as nazwa, wartosc FROM zak_dokumenty_pola WHERE zak_id = " + parrap.dok_id.ToString() + " ORDER BY lp ";
                    OleDbDataReader rdpar = FunBaza.ExecuteReader(komenda);
                    // A null reader skips the table, and a reader without rows prints nothing.
                    if (rdpar != null)
                    {
                        if (rdpar.HasRows)
                        {
                            List<FunRapSys.Kolumna> kol = new List<FunRapSys.Kolumna>();
                            FunRapSys.TabKolAdd(kol, "Lp.", "0", "lp", "liczba");
                            FunRapSys.TabKolAdd(kol, "Nazwa pola", "40%", "nazwa", "text");
                            FunRapSys.TabKolAdd(kol, "Wartość", "60%", "wartosc", "text");
                            // DrukujSubTabele takes the caption, the rows from rdpar and lp by
                            // ref.
                            dalej = FunRapSys.DrukujSubTabele("Parametry dokumentu", 0, 100, 0, true, kol, e, gfx, dalej, rdpar, 0, ref lp);
                            rdpar.Close(); rdpar.Dispose();
                        }
                        rdpar.Close(); rdpar.Dispose();
                    }
                }
                //Tabela pozycji dokumentu
                if (FunRapSys.ParametrOdczyt("pozycje", grid) == "Tak")
                {
                    // Position names come from zak_konta through an inner join, so a position
                    // whose account is missing is left out.
                    komenda = "SELECT p.lp, k.nazwa, p.wartosc, p.ilosc, p.cena, p.uwagi FROM zak_dokumenty_pozycje As p INNER JOIN zak_konta As k ON p.konto_id = k.konto_id WHERE p.zak_id = " + parrap.dok_id.ToString() + " ORDER BY p.lp ";
                    OleDbDataReader rdpoz = FunBaza.ExecuteReader(komenda);
                    if (rdpoz != null)
                    {
                        if (rdpoz.HasRows)
                        {
                            List<FunRapSys.Kolumna> koll = new List<FunRapSys.Kolumna>();
                            FunRapSys.TabKolAdd(koll, "Lp.", "0", "lp", "liczba");
                            FunRapSys.TabKolAdd(koll, "Nazwa pozycji", "60%", "nazwa", "text");
                            FunRapSys.TabKolAdd(koll, "Wartość", "15%", "wartosc", "liczba");
                            FunRapSys.TabKolAdd(koll, "Ilość", "15%", "ilosc", "liczba");
                            FunRapSys.TabKolAdd(koll, "Cena", "15%", "cena", "liczba");
                            // Sub-table with the caption "Pozycje dokumentu".
                            dalej = FunRapSys.DrukujSubTabele("Pozycje dokumentu", 0, 100, 0, true, koll, e, gfx, dalej, rdpoz, 0, ref lp);
                            rdpoz.Close(); rdpoz.Dispose();
                        }
                        rdpoz.Close(); rdpoz.Dispose();
                    }
                }
                //Tabela załączników
                if (FunRapSys.ParametrOdczyt("pliki", grid) == "Tak")
                {
                    // rozmiar and user_id are selected because the computed columns
                    // "#rozmiar_pliku" and "#user_sym" read them in WyliczPole.
                    komenda = "SELECT lp, nazwa, data, user_id, rozmiar FROM zak_dokumenty_pliki WHERE zak_id = " + parrap.dok_id.ToString() + " ORDER BY lp ";
                    OleDbDataReader rdpli = FunBaza.ExecuteReader(komenda);
                    if (rdpli != null)
                    {
                        if (rdpli.HasRows)
                        {
                            List<FunRapSys.Kolumna> kol = new List<FunRapSys.Kolumna>();
                            FunRapSys.TabKolAdd(kol, "Lp.", "0", "lp", "prawo");
                            FunRapSys.TabKolAdd(kol, "Nazwa pliku", "100%", "nazwa", "text");
                            // Size through WyliczPole, e.g. 1536 prints "1.5 kB" (culture decimal
                            // separator).
                            FunRapSys.TabKolAdd(kol, "Rozmiar", "75", "#rozmiar_pliku", "liczba");
                            // Symbol of the user who added the file, one lookup per row.
                            FunRapSys.TabKolAdd(kol, "Dodał", "0", "#user_sym", "center");
                            FunRapSys.TabKolAdd(kol, "Data", "0", "data", "data");
                            // Attachment sub-table.
                            dalej = FunRapSys.DrukujSubTabele("Załączone pliki", 0, 100, 0, true, kol, e, gfx, dalej, rdpli, 0, ref lp);
                        }
                        // Reader closed whether or not it had rows.
                        rdpli.Close(); rdpli.Dispose();
                    }
                }
                //Wydruk załączonych rasunków
                if (FunRapSys.ParametrOdczyt("plikigraf", grid) == "Tak" & dalej)
                {
                    // lp is set to 100 before the pictures and passed by ref to DrukujGrafike.
                    lp = 100;
                    // Tablica rekordów obszarów
                    komenda = "SELECT plik_id, nazwa, typ FROM zak_dokumenty_pliki WHERE zak_id = " + parrap.dok_id.ToString() + " And (typ = '.jpg' Or typ = '.jpeg' Or typ = '.bmp' Or typ = '.tif' Or typ = '.tiff' Or typ = '.png' ) ORDER BY lp ";
                    // Only attachments whose typ equals one of the listed extensions are printed,
                    // in lp order.
                    OleDbDataReader rdpli = FunBaza.ExecuteReader(komenda);
                    if (rdpli != null)
                    {
                        // plik_id tracks the current file and shows below how the loop ended.
                        long plik_id = 0;
                        int skala = 0;
                        // skala becomes -1 when proportions are kept, otherwise 0.
                        if (FunRapSys.ParametrOdczyt("skala", grid) == "Tak")
                            skala = -1;
                        // Spacer before the pictures; its result is not stored.
                        FunRapSys.DrukujOdstep("Normal", e, dalej, 0);
                        // Loop while rows remain and the last drawing left dalej true.
                        while (rdpli.Read() & dalej)
                        {
                            // plik_id is cast directly to long.
                            plik_id = (long)rdpli["plik_id"];
                            // Pobranie pliku do streamu danych
                            Stream rstream = FunBaza.DokPlikFromDatabase(plik_id);
                            // A null stream skips the file without drawing.
                            if (rstream != null)
                            {
                                // Image.FromStream needs its stream open for the image's lifetime,
                                // so the image is disposed before the stream is closed.
                                Image rpicture = Image.FromStream(rstream);
                                // Caption is "Załącznik: " plus the file name.
                                dalej = FunRapSys.DrukujGrafike("Normal", "Załącznik: " + rdpli["nazwa"].ToString(), 0, 100, skala, rpicture, e, gfx, dalej, ref lp);
                                // Image released before the stream.
                                rpicture.Dispose();
                                // When the picture did not fit (dalej false) the loop ends here
                                // with plik_id still set, skipping the reset below.
                                if (!dalej) { rstream.Close(); rstream.Dispose(); break; }
                                // Stream closed after a drawn picture.
                                rstream.Close(); rstream.Dispose();
                            }
                            // plik_id returns to 0 after every handled row, so after the loop it
                            // is non-zero only if break was taken.
                            plik_id = 0;
                        }
                        // After closing, plik_id == 0 means the loop ended without break and dalej
                        // is set true; a break leaves dalej false so the method reports that
                        // drawing stopped.
                        rdpli.Close(); rdpli.Dispose();
                        // Nie wydrukowano żadnego obrazu
                        if (plik_id == 0) dalej = true;
                    }
                }
                // Signature after all sub-tables and pictures.
                dalej = DrukujElement("podpis", grid, e, gfx, dalej,  ref lp);
            }
            // true means some drawing call cleared dalej.
            return !dalej;
        }

        /// <summary>
        /// Drukowanie parametrów
        /// </summary>
        private static Boolean RaportParametry(
            string par_rodzaj,
            string par_szablon,
            int par_strona,
            bool par_dzielwiersz,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            OleDbDataReader rd,
            OleDbDataReader rdsum,
            string filtr)
        {
            // Deklarajca zmiennych
            Boolean dalej = true;
            // Same counter rules as the other list reports.
            int lp = 1;
            // Column list for the parametric field view.
            List<FunRapSys.Kolumna> kolum = new List<FunRapSys.Kolumna>();

            // Drakowanie elementow raportu
            //Dane kartoteki
            if (par_rodzaj == "Kartoteka")
            {
                //Definicja naglowka
                dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul, e, gfx, dalej, 0);
                // Backslash replacement stored back into parrap.
                parrap.podtytul = parrap.podtytul.Replace(@"\", @" / ");
                // Subtitle.
                dalej = FunRapSys.DrukujText("Tytul1", 0, 100, 0, parrap.podtytul, e, gfx, dalej, 0);
                // Spacer.
                dalej = FunRapSys.DrukujOdstep("Odstep", e, dalej, 0);
                // Filter line, leaving lp at 2.
                dalej = FunRapSys.DrukujText("Normal", 0, 100, 0, "Filtr: " + filtr, e, gfx, dalej, lp++);

                //Drukowanie danych raportu
                if (par_szablon == "WidokParam1")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Dokum.", "0", "sd__symbol", "text|text");
                    // WidokParam1 prints one row per parametric value: document, field name, value
                    // and entering user.
                    FunRapSys.TabKolAdd(kolum, "Nr dokumentu", "150", "dok_numer", "text");
                    // Document date.
                    FunRapSys.TabKolAdd(kolum, "Data dok.", "0", "dok_data", "data");
                    // p__nazwa is the field name column.
                    FunRapSys.TabKolAdd(kolum, "Nazwa pola", "60%", "p__nazwa", "text");
                    // Field value as text.
                    FunRapSys.TabKolAdd(kolum, "Wartość pola", "40%", "wartosc", "text");
                    // Entering user's symbol.
                    FunRapSys.TabKolAdd(kolum, "Wpr.", "0", "u0__symbol", "text");
                    // Table call.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }
                else if (par_szablon == "WidokParam4")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Dokum.", "0", "sd__symbol", "text|text");
                    // WidokParam4 adds the contractor and drops the user symbol.
                    FunRapSys.TabKolAdd(kolum, "Nr dokumentu", "150", "dok_numer", "text");
                    // Document date.
                    FunRapSys.TabKolAdd(kolum, "Data dok.", "0", "dok_data", "data");
                    // Contractor name takes half the width.
                    FunRapSys.TabKolAdd(kolum, "Nazwa kontrahenta", "50%", "kon_nazwa", "text");
                    // Field name.
                    FunRapSys.TabKolAdd(kolum, "Nazwa pola", "25%", "p__nazwa", "text");
                    // Field value.
                    FunRapSys.TabKolAdd(kolum, "Wartość pola", "25%", "wartosc", "text");
                    // Table call.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }
                else if (par_szablon == "WidokParam2")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Rejestr", "0", "r__symbol", "text|text");
                    // WidokParam2 identifies rows by register entry instead of document.
                    FunRapSys.TabKolAdd(kolum, "Lp. rejestru", "160", "rej_numer", "text");
                    // Registration date.
                    FunRapSys.TabKolAdd(kolum, "Data rej.", "0", "rej_data", "data");
                    // Field name.
                    FunRapSys.TabKolAdd(kolum, "Nazwa pola", "60%", "p__nazwa", "text");
                    // Field value.
                    FunRapSys.TabKolAdd(kolum, "Wartość pola", "40%", "wartosc", "text");
                    // Entering user.
                    FunRapSys.TabKolAdd(kolum, "Wpr.", "0", "u0__symbol", "text");
                    // Table call.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }
                else if (par_szablon == "WidokParam3")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Rejestr|Dokum.", "0", "r__symbol|sd__symbol", "text|text");
                    // WidokParam3 pairs items in one column split by "|": header, field and format
                    // at the same position belong together, e.g. "Lp. rejestru|Nr dokumentu" with
                    // rej_numer and dok_numer.
                    FunRapSys.TabKolAdd(kolum, "Lp. rejestru|Nr dokumentu", "160", "rej_numer|dok_numer", "text|text");
                    // Dates paired the same way, both in date format.
                    FunRapSys.TabKolAdd(kolum, "Data rej.|Data dok.", "0", "rej_data|dok_data", "data|data");
                    // Field name and value share the full remaining width.
                    FunRapSys.TabKolAdd(kolum, "Nazwa pola|Wartość pola", "100%", "p__nazwa|wartosc", "text|text");
                    // Entering user in its own column.
                    FunRapSys.TabKolAdd(kolum, "Wpr.", "0", "u0__symbol", "text");
                    // Table call.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }

                // Signature after the table.
                dalej = DrukujElement("podpis", grid, e, gfx, dalej,  ref lp);
            }
            // Only the Kartoteka kind prints a body.
            return !dalej;
        }



        /// <summary>
        /// Drukowanie wpłat
        /// </summary>
        private static Boolean RaportWplaty(
            string par_rodzaj,
            string par_szablon,
            int par_strona,
            bool par_dzielwiersz,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            OleDbDataReader rd,
            OleDbDataReader rdsum,
            string filtr)
        {
            // Deklarajca zmiennych
            Boolean dalej = true;
            // Same counter rules as the other list reports.
            int lp = 1;
            // Column list for the payments view.
            List<FunRapSys.Kolumna> kolum = new List<FunRapSys.Kolumna>();

            // Drakowanie elementow raportu
            //Dane kartoteki
            if (par_rodzaj == "Kartoteka")
            {
                //Definicja naglowka
                dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul, e, gfx, dalej, 0);
                // Backslash replacement stored back into parrap.
                parrap.podtytul = parrap.podtytul.Replace(@"\", @" / ");
                // Subtitle.
                dalej = FunRapSys.DrukujText("Tytul1", 0, 100, 0, parrap.podtytul, e, gfx, dalej, 0);
                // Spacer.
                dalej = FunRapSys.DrukujOdstep("Odstep", e, dalej, 0);
                // Filter line.
                dalej = FunRapSys.DrukujText("Normal", 0, 100, 0, "Filtr: " + filtr, e, gfx, dalej, lp++);

                //Drukowanie danych raportu
                if (par_szablon == "WidokParam1")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Dokum.", "0", "sd__symbol", "text|text");
                    // Document number takes 30% of the width.
                    FunRapSys.TabKolAdd(kolum, "Nr dokumentu", "30%", "dok_numer", "text");
                    // Document date.
                    FunRapSys.TabKolAdd(kolum, "Data dok.", "0", "dok_data", "data");
                    // Contractor name.
                    FunRapSys.TabKolAdd(kolum, "Nazwa kontrahenta", "50%", "kon_nazwa", "text");
                    // kwota is the payment amount; f__nazwa names the form of payment.
                    FunRapSys.TabKolAdd(kolum, "Kwota", "80", "kwota", "waluta");
                    // Payment form name.
                    FunRapSys.TabKolAdd(kolum, "Forma płatności", "20%", "f__nazwa", "text");
                    // Payment date from the field data.
                    FunRapSys.TabKolAdd(kolum, "Data wpł.", "0", "data", "data");
                    // Table call.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }
                else if (par_szablon == "WidokParam2")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Dokum.", "0", "sd__symbol", "text|text");
                    // WidokParam2 repeats WidokParam1 and adds remarks.
                    FunRapSys.TabKolAdd(kolum, "Nr dokumentu", "30%", "dok_numer", "text");
                    // Document date.
                    FunRapSys.TabKolAdd(kolum, "Data dok.", "0", "dok_data", "data");
                    // Contractor name.
                    FunRapSys.TabKolAdd(kolum, "Nazwa kontrahenta", "50%", "kon_nazwa", "text");
                    // Payment amount.
                    FunRapSys.TabKolAdd(kolum, "Kwota", "80", "kwota", "waluta");
                    // Payment form.
                    FunRapSys.TabKolAdd(kolum, "Forma płatności", "20%", "f__nazwa", "text");
                    // Payment date.
                    FunRapSys.TabKolAdd(kolum, "Data wpł.", "0", "data", "data");
                    // Remarks column.
                    FunRapSys.TabKolAdd(kolum, "Uwagi", "20%", "uwagi", "text");
                    // Table call.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }

                // Signature after the payments table.
                dalej = DrukujElement("podpis", grid, e, gfx, dalej,  ref lp);
            }
            // Only the Kartoteka kind prints a body.
            return !dalej;
        }

        /// <summary>
        /// Drukowanie pozycji
        /// </summary>
        private static Boolean RaportPozycje(
            string par_rodzaj,
            string par_szablon,
            int par_strona,
            bool par_dzielwiersz,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            OleDbDataReader rd,
            OleDbDataReader rdsum,
            string filtr)
        {
            // Deklarajca zmiennych
            Boolean dalej = true;
            // Same counter rules.
            int lp = 1;
            // Column list for the positions view.
            List<FunRapSys.Kolumna> kolum = new List<FunRapSys.Kolumna>();

            // Drakowanie elementow raportu
            //Dane kartoteki
            if (par_rodzaj == "Kartoteka")
            {
                //Definicja naglowka
                dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul, e, gfx, dalej, 0);
                // Backslash replacement stored back into parrap.
                parrap.podtytul = parrap.podtytul.Replace(@"\", @" / ");
                // Subtitle.
                dalej = FunRapSys.DrukujText("Tytul1", 0, 100, 0, parrap.podtytul, e, gfx, dalej, 0);
                // Spacer.
                dalej = FunRapSys.DrukujOdstep("Odstep", e, dalej, 0);
                // Filter line.
                dalej = FunRapSys.DrukujText("Normal", 0, 100, 0, "Filtr: " + filtr, e, gfx, dalej, lp++);

                //Drukowanie danych raportu
                if (par_szablon == "WidokParam1")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Dokum.", "0", "sd__symbol", "text|text");
                    // Document number.
                    FunRapSys.TabKolAdd(kolum, "Nr dokumentu", "30%", "dok_numer", "text");
                    // Document date.
                    FunRapSys.TabKolAdd(kolum, "Data dok.", "0", "dok_data", "data");
                    // Position name (p__nazwa), 80% of the width.
                    FunRapSys.TabKolAdd(kolum, "Nazwa towaru, usługi", "80%", "p__nazwa", "text");
                    // Quantity in the number format.
                    FunRapSys.TabKolAdd(kolum, "Ilość", "70", "ilosc", "liczba");
                    // jed_id is printed as text, the unit identifier as stored.
                    FunRapSys.TabKolAdd(kolum, "Jm.", "0", "jed_id", "text");
                    // Remarks.
                    FunRapSys.TabKolAdd(kolum, "Uwagi", "20%", "uwagi", "text");
                    // Table call.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }
                else if (par_szablon == "WidokParam2")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Dokum.", "0", "sd__symbol", "text|text");
                    // WidokParam2 adds the contractor before the position name.
                    FunRapSys.TabKolAdd(kolum, "Nr dokumentu", "30%", "dok_numer", "text");
                    // Document date.
                    FunRapSys.TabKolAdd(kolum, "Data dok.", "0", "dok_data", "data");
                    // Contractor and position name share 40% each.
                    FunRapSys.TabKolAdd(kolum, "Nazwa kontrahenta", "40%", "kon_nazwa", "text");
                    // Position name.
                    FunRapSys.TabKolAdd(kolum, "Nazwa towaru, usługi", "40%", "p__nazwa", "text");
                    // Quantity.
                    FunRapSys.TabKolAdd(kolum, "Ilość", "70", "ilosc", "liczba");
                    // Unit identifier.
                    FunRapSys.TabKolAdd(kolum, "Jm.", "0", "jed_id", "text");
                    // Remarks.
                    FunRapSys.TabKolAdd(kolum, "Uwagi", "20%", "uwagi", "text");
                    // Table call.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }

                // Signature after the positions table.
                dalej = DrukujElement("podpis", grid, e, gfx, dalej,  ref lp);
            }
            // Only the Kartoteka kind prints a body.
            return !dalej;
        }

        /// <summary>
        /// Drukowanie stawek VAT
        /// </summary>
        private static Boolean RaportStawki(
            string par_rodzaj,
            string par_szablon,
            int par_strona,
            bool par_dzielwiersz,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            OleDbDataReader rd,
            OleDbDataReader rdsum,
            string filtr)
        {
            // Deklarajca zmiennych
            Boolean dalej = true;
            // Same counter rules.
            int lp = 1;
            // Column list for the VAT rate view.
            List<FunRapSys.Kolumna> kolum = new List<FunRapSys.Kolumna>();

            // Drakowanie elementow raportu
            //Dane kartoteki
            if (par_rodzaj == "Kartoteka")
            {
                //Definicja naglowka
                dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul, e, gfx, dalej, 0);
                // Backslash replacement stored back into parrap.
                parrap.podtytul = parrap.podtytul.Replace(@"\", @" / ");
                // Subtitle.
                dalej = FunRapSys.DrukujText("Tytul1", 0, 100, 0, parrap.podtytul, e, gfx, dalej, 0);
                // Spacer.
                dalej = FunRapSys.DrukujOdstep("Odstep", e, dalej, 0);
                // Filter line.
                dalej = FunRapSys.DrukujText("Normal", 0, 100, 0, "Filtr: " + filtr, e, gfx, dalej, lp++);

                //Drukowanie danych raportu
                if (par_szablon == "WidokParam1")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Dokum.", "0", "sd__symbol", "text|text");
                    // Document number.
                    FunRapSys.TabKolAdd(kolum, "Nr dokumentu", "30%", "dok_numer", "text");
                    // Document date.
                    FunRapSys.TabKolAdd(kolum, "Data dok.", "0", "dok_data", "data");
                    // Net amount of the rate line.
                    FunRapSys.TabKolAdd(kolum, "Wartośc netto", "20%", "netto", "waluta");
                    // The rate is printed from vat_id, the identifier as stored, with format
                    // "center".
                    FunRapSys.TabKolAdd(kolum, "St.VAT", "0", "vat_id", "center");
                    // VAT amount.
                    FunRapSys.TabKolAdd(kolum, "Kwota VAT", "20%", "vat", "waluta");
                    // Gross amount.
                    FunRapSys.TabKolAdd(kolum, "Wartośc brutto", "20%", "brutto", "waluta");
                    // Remarks.
                    FunRapSys.TabKolAdd(kolum, "Uwagi", "30%", "uwagi", "text");
                    // Table call.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }
                else if (par_szablon == "WidokParam2")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Dokum.", "0", "sd__symbol", "text|text");
                    // WidokParam2 narrows the document number to fit the contractor name.
                    FunRapSys.TabKolAdd(kolum, "Nr dokumentu", "20%", "dok_numer", "text");
                    // Document date.
                    FunRapSys.TabKolAdd(kolum, "Data dok.", "0", "dok_data", "data");
                    // Contractor name.
                    FunRapSys.TabKolAdd(kolum, "Nazwa kontrahenta", "50%", "kon_nazwa", "text");
                    // Net amount.
                    FunRapSys.TabKolAdd(kolum, "Wartośc netto", "20%", "netto", "waluta");
                    // Rate identifier.
                    FunRapSys.TabKolAdd(kolum, "St.VAT", "0", "vat_id", "center");
                    // VAT amount.
                    FunRapSys.TabKolAdd(kolum, "Kwota VAT", "20%", "vat", "waluta");
                    // Gross amount.
                    FunRapSys.TabKolAdd(kolum, "Wartośc brutto", "20%", "brutto", "waluta");
                    // Remarks.
                    FunRapSys.TabKolAdd(kolum, "Uwagi", "30%", "uwagi", "text");
                    // Table call.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }

                // Signature after the rates table.
                dalej = DrukujElement("podpis", grid, e, gfx, dalej,  ref lp);
            }
            // Only the Kartoteka kind prints a body.
            return !dalej;
        }

        /// <summary>
        /// Drukowanie plikósw przypisanych do dokumentów
        /// </summary>
        private static Boolean RaportPliki(
            string par_rodzaj,
            string par_szablon,
            int par_strona,
            bool par_dzielwiersz,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            OleDbDataReader rd,
            OleDbDataReader rdsum,
            string filtr)
        {
            // Deklarajca zmiennych
            Boolean dalej = true;
            // Same counter rules.
            int lp = 1;
            // Column list for the attached-files view.
            List<FunRapSys.Kolumna> kolum = new List<FunRapSys.Kolumna>();

            // Drakowanie elementow raportu
            //Dane kartoteki
            if (par_rodzaj == "Kartoteka")
            {
                //Definicja naglowka
                dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul, e, gfx, dalej, 0);
                // Backslash replacement stored back into parrap.
                parrap.podtytul = parrap.podtytul.Replace(@"\", @" / ");
                // Subtitle.
                dalej = FunRapSys.DrukujText("Tytul1", 0, 100, 0, parrap.podtytul, e, gfx, dalej, 0);
                // Spacer.
                dalej = FunRapSys.DrukujOdstep("Odstep", e, dalej, 0);
                // Filter line.
                dalej = FunRapSys.DrukujText("Normal", 0, 100, 0, "Filtr: " + filtr, e, gfx, dalej, lp++);

                //Drukowanie danych raportu
                if (par_szablon == "WidokPliki1")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Dokum.", "0", "sd__symbol", "text|text");
                    // Document number at a fixed width.
                    FunRapSys.TabKolAdd(kolum, "Nr dokumentu", "160", "dok_numer", "text");
                    // Document date.
                    FunRapSys.TabKolAdd(kolum, "Data dok.", "0", "dok_data", "data");
                    // File name takes all remaining width.
                    FunRapSys.TabKolAdd(kolum, "Nazwa pliku", "100%", "p__nazwa", "text");
                    // rozmiar is printed as stored under the kB header; it is not passed through
                    // "#rozmiar_pliku".
                    FunRapSys.TabKolAdd(kolum, "Rozmiar[kB]", "0", "rozmiar", "prawo");
                    // Symbol of the user who added the file, read from the reader column
                    // u3__symbol.
                    FunRapSys.TabKolAdd(kolum, "Dodał", "0", "u3__symbol", "text");
                    // Date the file was added.
                    FunRapSys.TabKolAdd(kolum, "Data dodania", "0", "data", "data");
                    // Table call.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }
                else if (par_szablon == "WidokPliki2")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Rejestr", "0", "r__symbol", "text|text");
                    // WidokPliki2 identifies the owner by register entry.
                    FunRapSys.TabKolAdd(kolum, "Lp. rejestru", "160", "rej_numer", "text");
                    // Registration date.
                    FunRapSys.TabKolAdd(kolum, "Data rej.", "0", "rej_data", "data");
                    // File name.
                    FunRapSys.TabKolAdd(kolum, "Nazwa pliku", "100%", "p__nazwa", "text");
                    // Size as stored.
                    FunRapSys.TabKolAdd(kolum, "Rozmiar[kB]", "0", "rozmiar", "prawo");
                    // Adding user.
                    FunRapSys.TabKolAdd(kolum, "Dodał", "0", "u3__symbol", "text");
                    // Date added.
                    FunRapSys.TabKolAdd(kolum, "Data dodania", "0", "data", "data");
                    // Table call.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }
                else if (par_szablon == "WidokPliki3")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Rejestr|Dokum.", "0", "r__symbol|sd__symbol", "text|text");
                    // Register number paired with document number.
                    FunRapSys.TabKolAdd(kolum, "Lp. rejestru|Nr dokumentu", "160", "rej_numer|dok_numer", "text|text");
                    // Dates paired, both in date format.
                    FunRapSys.TabKolAdd(kolum, "Data rej.|Data dok.", "0", "rej_data|dok_data", "data|data");
                    // The fourth column's second part holds three items separated by ";": size,
                    // user symbol and date, with headers and formats listed in the same order.
                    FunRapSys.TabKolAdd(kolum, "Nazwa pliku|Rozmiar[kB];Dodał;Data dodania", "100%", "p__nazwa|rozmiar;u3__symbol;data", "text|text;text;data");
                    // Table call.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }

                // Signature after the files table.
                dalej = DrukujElement("podpis", grid, e, gfx, dalej,  ref lp);
            }
            // Only the Kartoteka kind prints a body.
            return !dalej;
        }

        /// <summary>
        /// Drukowanie kartoteki plików bankowych
        /// </summary>
        private static Boolean RaportPlikiBankowe(
            string par_rodzaj,
            string par_szablon,
            int par_strona,
            bool par_dzielwiersz,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            OleDbDataReader rd,
            OleDbDataReader rdsum,
            string filtr)
        {
            // Deklarajca zmiennych
            Boolean dalej = true;
            // Same counter rules.
            int lp = 1;
            // Column list for bank files.
            List<FunRapSys.Kolumna> kolum = new List<FunRapSys.Kolumna>();

            // Drakowanie elementow raportu
            //Dane kartoteki
            if (par_rodzaj == "Kartoteka")
            {
                //Definicja naglowka
                dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul, e, gfx, dalej, 0);
                // No subtitle here, only the title and the filter line.
                dalej = FunRapSys.DrukujOdstep("Odstep", e, dalej, 0);
                // Filter line.
                dalej = FunRapSys.DrukujText("Normal", 0, 100, 0, "Filtr: " + filtr, e, gfx, dalej, lp++);

                //Drukowanie danych raportu
                if (par_szablon == "PlikiBank1")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Lp. pliku", "0", "pbn_id", "liczba");
                    // Paired cells: file number with its date.
                    FunRapSys.TabKolAdd(kolum, "Nr pliku|Data pliku", "20%", "numer|data", "text|data");
                    // Account name paired with the file name.
                    FunRapSys.TabKolAdd(kolum, "Rachunek|Nazwa pliku", "35%", "o__nazwa|plik_nazwa", "text|text");
                    // Number of operations in the file.
                    FunRapSys.TabKolAdd(kolum, "Liczba oper.", "0", "licz_wplat", "liczba");
                    // razem_kwota, the total of the operations, at the fixed width "90".
                    FunRapSys.TabKolAdd(kolum, "Suma operacji", "90", "razem_kwota", "waluta");
                    // Description column.
                    FunRapSys.TabKolAdd(kolum, "Opis pliku, uwagi", "45%", "opis", "text");
                    // Entering user's symbol, format "center".
                    FunRapSys.TabKolAdd(kolum, "Wpr.", "0", "u__symbol", "center");
                    // Table call.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }

                // Signature after the bank files table.
                dalej = DrukujElement("podpis", grid, e, gfx, dalej,  ref lp);
            }
            // Only the Kartoteka kind prints a body.
            return !dalej;
        }

        /// <summary>
        /// Drukowanie słownika kontrahentów
        /// </summary>
        private static Boolean RaportKontrahenci(
            string par_rodzaj,
            string par_szablon,
            int par_strona,
            bool par_dzielwiersz,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            ParametryDruku pardruk,
            OleDbDataReader rd,
            OleDbDataReader rdsum,
            string filtr)
        {
            // Deklarajca zmiennych
            Boolean dalej = true;
            // Same counter rules.
            int lp = 1;
            // Column list for the contractor list.
            List<FunRapSys.Kolumna> kolum = new List<FunRapSys.Kolumna>();

            // Drakowanie elementow raportu
            //Dane kartoteki
            if (par_rodzaj == "Kartoteka")
            {
                //Definicja naglowka
                dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul, e, gfx, dalej, 0);
                // The subtitle is normalised and stored back into parrap.
                parrap.podtytul = parrap.podtytul.Replace(@"\", @" / ");
                // Spacer.
                dalej = FunRapSys.DrukujOdstep("Odstep", e, dalej, 0);
                // Filter line.
                dalej = FunRapSys.DrukujText("Normal", 0, 100, 0, "Filtr: " + filtr, e, gfx, dalej, lp++);
                //Drukowanie danych raportu
                if (par_szablon == "Kontrahenci1")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Numer|Grupa", "90", "kon_id|g__nazwa", "text|text");
                    // "+" joins several fields into one cell, e.g. kodpocz+miejscowosc+ulica with
                    // the format text+text+text, here as the second item of the pair.
                    FunRapSys.TabKolAdd(kolum, "Nazwa|Adres kontrahenta", "60%", "s__nazwa|kodpocz+miejscowosc+ulica", "text|text+text+text");
                    // Three items in one column: phone, e-mail and web page.
                    FunRapSys.TabKolAdd(kolum, "Telefon|E-mail|Strona www", "40%", "telefon|email|www", "text|text|text");
                    // Table call.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }
                else if (par_szablon == "Kontrahenci2")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Numer|Grupa", "90", "kon_id|g__nazwa", "text|text");
                    // Kontrahenci2 narrows name and contact to fit remarks.
                    FunRapSys.TabKolAdd(kolum, "Nazwa|Adres kontrahenta", "40%", "s__nazwa|kodpocz+miejscowosc+ulica", "text|text+text+text");
                    // Contact column at 30%.
                    FunRapSys.TabKolAdd(kolum, "Telefon|E-mail|Strona www", "30%", "telefon|email|www", "text|text|text");
                    // Remarks column.
                    FunRapSys.TabKolAdd(kolum, "Uwagi", "30%", "uwagi", "text");
                    // Table call.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }

                // Signature after the contractor table.
                dalej = DrukujElement("podpis", grid, e, gfx, dalej,  ref lp);
            }
            // Dokument
            else if (par_rodzaj == "Dokument")
            {
                //Informacja o kontrahencie
                if (par_szablon == "Dokument1")
                {
                    // Title text is fixed here rather than taken from parrap.tytul.
                    dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, "Informacja o kontrahencie", e, gfx, dalej, 0);
                    // The query text is stored in parrap.komenda, replacing the caller's command;
                    // other reports test that same field for "WHERE".
                    parrap.komenda =
                        "SELECT s.kon_id, s.grupa_id, g.nazwa AS g__nazwa, u.nazwa as wpro_user, u1.nazwa as mod_user, s.nip, s.nazwa AS s__nazwa, s.wpr_data, s.mod_data, " +
                        "s.kodpocz, s.miejscowosc, s.ulica, " +
                        "s.telefon, s.fax, s.email, s.www, s.uwagi " +
                        "FROM slo_kontrahenci s LEFT JOIN slo_kontrahenci_grupy g ON s.grupa_id = g.grupa_id " +
                        "LEFT JOIN db_users AS u ON s.wpr_user_id = u.user_id " +
                        "LEFT JOIN db_users AS u1 ON s.mod_user_id = u1.user_id " +
                        "WHERE s.kon_id = " + parrap.dok_id.ToString();

                    // The contractor is reloaded by parrap.dok_id; group uses LEFT JOIN, so a
                    // contractor without a group still prints its sheet.
                    rd = FunBaza.ExecuteReader(parrap.komenda);
                    // No row means no sheet body; the signature still follows.
                    if (rd.Read())
                    {
                        //Drukowanie sygnatury rejestru
                        if (FunRapSys.ParametrOdczyt("rejestr", grid) == "Tak")
                        {
                            // wpr_data is cast to DateTime; date and time print in the current
                            // culture's short formats.
                            DateTime wartdata = (DateTime)rd["wpr_data"];
                            string rej = "Wprowadził: " + rd["wpro_user"].ToString() + ", " + wartdata.ToShortDateString() + " " + wartdata.ToShortTimeString();
                            // Entry line, drawn only when "rejestr" reads Tak.
                            dalej = FunRapSys.DrukujText("Normal", 0, 100, 0, rej, e, gfx, dalej, lp++);
                            //drukowanie zmiany
                            if (rd["mod_data"] != null)
                                if (rd["mod_data"].ToString().Length > 0)
                                {
                                    // DBNull.Value is not null, but its ToString() is empty, so
                                    // the length test is what skips a record never modified.
                                    wartdata = (DateTime)rd["mod_data"];
                                    // Last modification line with user and time.
                                    rej = "Ostatnia modyfikacja: " + rd["mod_user"].ToString() + ", " + wartdata.ToShortDateString() + " " + wartdata.ToShortTimeString();
                                    // Drawn after the entry line.
                                    dalej = FunRapSys.DrukujText("Normal", 0, 100, 0, rej, e, gfx, dalej, lp++);
                                }
                        }

                        //Definicja zestawienia
                        List<FunRapSys.Kolumna> kol = new List<FunRapSys.Kolumna>();
                        // Spacer before the contractor name.
                        dalej = FunRapSys.DrukujOdstep("Tytul1", e, dalej, lp++);
                        // Contractor name as a heading.
                        dalej = FunRapSys.DrukujText("Tytul1", 0, 100, 0, rd["s__nazwa"].ToString(), e, gfx, dalej, lp++);
                        //Kol(nag1, nag2, szer, pole1, pole2, jak)
                        FunRapSys.TabKolAdd(kol, "", "120", "", "prawo");
                        // Value column.
                        FunRapSys.TabKolAdd(kol, "", "100%", "", "text");

                        // TabNaglowek still runs before the rows.
                        dalej = FunRapSys.TabNaglowek("", "Naglowek", 0, 100, 0, false, kol, e, gfx, dalej, lp++);

                        FunRapSys.TabKolWart(kol, 1, "Adres:");
                        // Address is postal code, town and street separated by single spaces.
                        string wartadres = rd["kodpocz"].ToString() + " " + rd["miejscowosc"].ToString() + " " + rd["ulica"].ToString(); ;
                        // Value set for the address row.
                        FunRapSys.TabKolWart(kol, 2, wartadres);
                        // Each TabWiersz prints the values set just before it.
                        dalej = FunRapSys.TabWiersz("", 0, 100, 0, false, false, kol, e, gfx, dalej, lp++);
                        //
                        FunRapSys.TabKolWart(kol, 1, "Telefon:");
                        // Phone value.
                        FunRapSys.TabKolWart(kol, 2, rd["telefon"].ToString());
                        dalej = FunRapSys.TabWiersz("", 0, 100, 0, false, false, kol, e, gfx, dalej, lp++);
                        //
                        FunRapSys.TabKolWart(kol, 1, "Fax:");
                        // Fax value.
                        FunRapSys.TabKolWart(kol, 2, rd["fax"].ToString());
                        dalej = FunRapSys.TabWiersz("", 0, 100, 0, false, false, kol, e, gfx, dalej, lp++);
                        //
                        FunRapSys.TabKolWart(kol, 1, "EMail:");
                        // E-mail value.
                        FunRapSys.TabKolWart(kol, 2, rd["email"].ToString());
                        dalej = FunRapSys.TabWiersz("", 0, 100, 0, false, false, kol, e, gfx, dalej, lp++);
                        //
                        FunRapSys.TabKolWart(kol, 1, "Strona www:");
                        // Web page value.
                        FunRapSys.TabKolWart(kol, 2, rd["www"].ToString());
                        dalej = FunRapSys.TabWiersz("", 0, 100, 0, false, false, kol, e, gfx, dalej, lp++);
                        //
                        FunRapSys.TabKolWart(kol, 1, "Grupa");
                        // Group name, empty for a contractor without a group.
                        FunRapSys.TabKolWart(kol, 2, rd["g__nazwa"].ToString());
                        dalej = FunRapSys.TabWiersz("", 0, 100, 0, false, false, kol, e, gfx, dalej, lp++);
                        //
                        FunRapSys.TabKolWart(kol, 1, "NIP:");
                        // Tax number.
                        FunRapSys.TabKolWart(kol, 2, rd["nip"].ToString());
                        dalej = FunRapSys.TabWiersz("", 0, 100, 0, false, false, kol, e, gfx, dalej, lp++);
                        //
                        FunRapSys.TabKolWart(kol, 1, "Lp rejestru:");
                        // "Lp rejestru" prints the contractor id.
                        FunRapSys.TabKolWart(kol, 2, rd["kon_id"].ToString());
                        dalej = FunRapSys.TabWiersz("", 0, 100, 0, false, false, kol, e, gfx, dalej, lp++);
                        //Uwagi kontrahenta
                        FunRapSys.TabKolWart(kol, 1, "Uwagi:");
                        // Remarks.
                        FunRapSys.TabKolWart(kol, 2, rd["uwagi"].ToString());
                        // Last row of the sheet.
                        dalej = FunRapSys.TabWiersz("", 0, 100, 0, false, false, kol, e, gfx, dalej, lp++);
                    }
                }

                // Signature after the sheet, even when no row was found.
                dalej = DrukujElement("podpis", grid, e, gfx, dalej,  ref lp);
            }
            // Adresik na kopertę
            else if (par_rodzaj == "Adres")
            {
                // Przygotowanie danych do adresu kopery
                // wybranarekord z dokumentu
                if (!rd.Read()) // brak rekordu
                {
                    // Empty reader: message and false.
                    dalej = FunRapSys.DrukujText("Text", 0, 100, 0, "Brak danych. Raport nie może zostać utworzony.", e, gfx, dalej, lp++);
                    return false;
                }

                // Zapytanie o wartość kolumn
                parrap.komenda = "SELECT * FROM slo_kontrahenci WHERE kon_id = " + parrap.dok_id.ToString();
                // The envelope reads the contractor record by parrap.dok_id, replacing rd.
                rd = FunBaza.ExecuteReader(parrap.komenda);
                if (rd.Read())
                {
                    // Dictionary columns have no kon_ prefix, unlike the document table.
                    string wartnazwa = rd["nazwa"].ToString();
                    // Street line.
                    string wartulica = rd["ulica"].ToString();
                    // Postal code and town joined by one space.
                    string wartmia = rd["kodpocz"].ToString() + " " + rd["miejscowosc"].ToString();
                    // Result of RaportAdres, which is always false.
                    return RaportAdres(par_szablon, par_strona, grid, e, gfx, parrap, pardruk, wartnazwa, wartulica, wartmia);
                }
            }
            // Without a row the method returns false here.
            return !dalej;
        }

        /// <summary>
        /// Drukowanie słownika pracownicy
        /// </summary>
        private static Boolean RaportPracownicy(
            string par_rodzaj,
            string par_szablon,
            int par_strona,
            bool par_dzielwiersz,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            ParametryDruku pardruk,
            OleDbDataReader rd,
            OleDbDataReader rdsum,
            string filtr)
        {
            // Deklarajca zmiennych
            Boolean dalej = true;
            // Same counter rules.
            int lp = 1;
            // Column list for the staff list.
            List<FunRapSys.Kolumna> kolum = new List<FunRapSys.Kolumna>();

            // Drakowanie elementow raportu
            //Dane kartoteki
            if (par_rodzaj == "Kartoteka")
            {
                //Definicja naglowka
                dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul, e, gfx, dalej, 0);
                parrap.podtytul = parrap.podtytul.Replace(@"\", @" / ");
                dalej = FunRapSys.DrukujOdstep("Odstep", e, dalej, 0);
                // Filter line.
                dalej = FunRapSys.DrukujText("Normal", 0, 100, 0, "Filtr: " + filtr, e, gfx, dalej, lp++);
                //Drukowanie danych raportu
                if (par_szablon == "Pracownicy1")
                {
                    //Kol(nag1, nag2, szer, pole1, pole2, jak)
                    FunRapSys.TabKolAdd(kolum, "Nr", "30", "user_id", "liczba");
                    // Symbol centred.
                    FunRapSys.TabKolAdd(kolum, "Symb.", "0", "symbol", "center");
                    // Full name.
                    FunRapSys.TabKolAdd(kolum, "Imię i nazwisko", "25%", "s__nazwa", "text");
                    // Group name.
                    FunRapSys.TabKolAdd(kolum, "Grupa", "20%", "g__nazwa", "text");
                    // Position.
                    FunRapSys.TabKolAdd(kolum, "Stanowisko", "20%", "stanowisko", "text");
                    // Workplace from pokoj.
                    FunRapSys.TabKolAdd(kolum, "Miejsce pracy", "15%", "pokoj", "text");
                    // Phone.
                    FunRapSys.TabKolAdd(kolum, "Telefon", "15%", "telefon", "text");
                    // Mobile.
                    FunRapSys.TabKolAdd(kolum, "Komórka", "18%", "komorka", "text");
                    // Remarks from s__uwagi.
                    FunRapSys.TabKolAdd(kolum, "Uwagi", "25%", "s__uwagi", "text");
                    // Table call.
                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }
                // Signature after the staff table.
                dalej = DrukujElement("podpis", grid, e, gfx, dalej,  ref lp);
            }
            // Dokument
            else if (par_rodzaj == "Dokument")
            {
                //Informacja o pracowniku
                if (par_szablon == "Dokument1")
                {
                    // Fixed title for the staff sheet.
                    dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, "Informacja o pracowniku", e, gfx, dalej, 0);
                    parrap.komenda =
                        "SELECT g.nazwa as grupa, p.* " +
                        "FROM db_users As p LEFT JOIN db_users_grupy as g ON p.grupa_id = g.grupa_id " +
                        "WHERE p.user_id = " + parrap.dok_id.ToString();
                    // p.* brings every user column; the group name arrives as grupa through the
                    // LEFT JOIN, empty for a user without a group.
                    rd = FunBaza.ExecuteReader(parrap.komenda);
                    // No row means no sheet body.
                    if (rd.Read())
                    {
                        //Definicja zestawienia
                        List<FunRapSys.Kolumna> kol = new List<FunRapSys.Kolumna>();
                        // Spacer before the name.
                        dalej = FunRapSys.DrukujOdstep("Tytul1", e, dalej, lp++);
                        // The user's nazwa is the heading.
                        dalej = FunRapSys.DrukujText("Tytul1", 0, 100, 0, rd["nazwa"].ToString(), e, gfx, dalej, lp++);
                        // Spacer after the name.
                        dalej = FunRapSys.DrukujOdstep("Tytul1", e, dalej, lp++);
                        //Kol(nag1, nag2, szer, pole1, pole2, jak)
                        FunRapSys.TabKolAdd(kol, "", "130", "", "prawo");
                        // Value column takes the rest after the 130-wide label.
                        FunRapSys.TabKolAdd(kol, "", "100%", "", "text");

                        // Header with empty texts before the rows.
                        dalej = FunRapSys.TabNaglowek("", "Naglowek", 0, 100, 0, false, kol, e, gfx, dalej, lp++);

                        //
                        FunRapSys.TabKolWart(kol, 1, "Stanowisko:");
                        // Position.
                        FunRapSys.TabKolWart(kol, 2, rd["stanowisko"].ToString());
                        dalej = FunRapSys.TabWiersz("", 0, 100, 0, false, false, kol, e, gfx, dalej, lp++);
                        //
                        FunRapSys.TabKolWart(kol, 1, "Miejsce pracy:");
                        // Workplace.
                        FunRapSys.TabKolWart(kol, 2, rd["pokoj"].ToString());
                        dalej = FunRapSys.TabWiersz("", 0, 100, 0, false, false, kol, e, gfx, dalej, lp++);
                        //
                        FunRapSys.TabKolWart(kol, 1, "Grupa");
                        // Group from the joined alias.
                        FunRapSys.TabKolWart(kol, 2, rd["grupa"].ToString());
                        dalej = FunRapSys.TabWiersz("", 0, 100, 0, false, false, kol, e, gfx, dalej, lp++);
                        //
                        FunRapSys.TabKolWart(kol, 1, "Telefon:");
                        // Phone.
                        FunRapSys.TabKolWart(kol, 2, rd["telefon"].ToString());
                        dalej = FunRapSys.TabWiersz("", 0, 100, 0, false, false, kol, e, gfx, dalej, lp++);
                        //
                        FunRapSys.TabKolWart(kol, 1, "Tel.komórkowy:");
                        // Mobile.
                        FunRapSys.TabKolWart(kol, 2, rd["komorka"].ToString());
                        dalej = FunRapSys.TabWiersz("", 0, 100, 0, false, false, kol, e, gfx, dalej, lp++);
                        //
                        FunRapSys.TabKolWart(kol, 1, "E-Mail:");
                        // E-mail.
                        FunRapSys.TabKolWart(kol, 2, rd["email"].ToString());
                        dalej = FunRapSys.TabWiersz("", 0, 100, 0, false, false, kol, e, gfx, dalej, lp++);
                        //
                        FunRapSys.TabKolWart(kol, 1, "Uwagi:");
                        // Remarks.
                        FunRapSys.TabKolWart(kol, 2, rd["uwagi"].ToString());
                        // Last row.
                        dalej = FunRapSys.TabWiersz("", 0, 100, 0, false, false, kol, e, gfx, dalej, lp++);
                    }
                }

                // Signature after the sheet.
                dalej = DrukujElement("podpis", grid, e, gfx, dalej,  ref lp);
            }
            // Returns true only if a drawing call cleared dalej.
            return !dalej;
        }

        /// <summary>
        /// Drukowanie grafiki załączonej do dokumentu
        /// </summary>
        private static bool RaportGrafikaDok(
            string par_szablon,
            int par_strona,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            OleDbDataReader rd)
        {
            // Deklaracja zmiennych
            bool dalej = true;
            // Counter for the picture page.
            int lp = 1;

            // wybranarekord z dokumentu
            if (!rd.Read()) // brak rekordu
            {
                // Empty reader: message and false.
                dalej = FunRapSys.DrukujText("Text", 0, 100, 0, "Brak danych. Raport nie może zostać utworzony.", e, gfx, dalej, lp++);
                return false;
            }

            // Zapytanie o wartość kolumn
            string komenda =
                "SELECT r.nazwa As rej_nazwa, sd.nazwa As dok_nazwa, d.* " +
                "FROM zak_dokumenty d, zak_rejestry r, zak_rejestry_dokumenty sd " +
                "WHERE d.rej_id = r.rej_id And d.dok_id = sd.dok_id And d.zak_id = " + parrap.dok_id.ToString();

            // Tables are listed in FROM and matched in WHERE, an inner join, so a document without
            // its register or type yields no row and only header and footer print.
            rd = FunBaza.ExecuteReader(komenda);
            if (rd.Read())
            {
                //Drukowanie sygnatury rejestru
                if (FunRapSys.ParametrOdczyt("rejestr", grid) == "Tak")
                {
                    //Rejestr: Zakupy Faktury, Lp. rejestru: 20070006, Data rejestracji: 14-12-2007
                    DateTime wartdata = (DateTime)rd["rej_data"];
                    // Register line from rej_nazwa, number and short date.
                    string rej = "Rejestr: " + rd["rej_nazwa"].ToString() + ", Lp. rejestru: " + rd["rej_numer"].ToString() + ", Data rejestracji: " + wartdata.ToShortDateString();
                    // Drawn only when "rejestr" is Tak.
                    dalej = FunRapSys.DrukujText("Normal", 0, 100, 0, rej, e, gfx, dalej, lp++);
                }
                //Tytuł
                string wartopis = "";
                // "nazwa" controls both the title and the caption.
                if (FunRapSys.ParametrOdczyt("nazwa", grid) == "Tak")
                {
                    // Title from parrap.tytul.
                    dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul, e, gfx, dalej, 0);
                    // Caption holds the document type name and number; with Nie the picture gets
                    // an empty caption.
                    wartopis = "Załącznik dokumentu: " + rd["dok_nazwa"].ToString() + "   Nr " + rd["dok_numer"].ToString() ;
                }
                //Wstawienie grafiki
                int skala = 0;
                // Tak means keep proportions, passed as -1.
                if (FunRapSys.ParametrOdczyt("skala", grid) == "Tak")
                    skala = -1;
                //Numer obrazu
                long numerok = Convert.ToInt64(parrap.rej_nrod);
                // rej_nrod converted to a long gates the picture; zero or less prints only the
                // text lines, and the file opened is the path in rej_nrdo.
                if (numerok > 0)
                {
                    // The image is read through a stream (Mono's GDI+ does not map backslash
                    // paths); it needs its stream while it lives, so it is disposed first.
                    Stream rstream = File.OpenRead(parrap.rej_nrdo);
                    // Image built from the open file stream.
                    Image grafika = Image.FromStream(rstream);
                    // Picture drawn with caption and scale.
                    dalej = FunRapSys.DrukujGrafike("Normal", wartopis, 0, 100, skala, grafika, e, gfx, dalej, ref lp);
                    // Image disposed before its stream is closed.
                    grafika.Dispose();
                    // Stream closed last.
                    rstream.Close();
                }
            }
            // Returns true only if drawing cleared dalej.
            return !dalej;
        }

        /// <summary>
        /// Drukowanie grafiki załączonej do kontrahenta
        /// </summary>
        private static bool RaportGrafikaKon(
            string par_szablon,
            int par_strona,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            OleDbDataReader rd)
        {
            // Deklaracja zmiennych
            bool dalej = true;
            // Counter for the picture page.
            int lp = 1;

            // wybranarekord z dokumentu
            if (!rd.Read()) // brak rekordu
            {
                // Empty reader: message and false.
                dalej = FunRapSys.DrukujText("Text", 0, 100, 0, "Brak danych. Raport nie może zostać utworzony.", e, gfx, dalej, lp++);
                return false;
            }

            // Zapytanie o wartość kolumn
            string komenda =
                "SELECT u.nazwa as user_nazwa, k.* " +
                "FROM db_users u, slo_kontrahenci k " +
                "WHERE k.wpr_user_id = u.user_id And k.kon_id = " + parrap.dok_id.ToString();

            // The contractor is joined to the user who entered it; without a matching user no row
            // returns.
            rd = FunBaza.ExecuteReader(komenda);
            // No row, no picture.
            if (rd.Read())
            {
                //Drukowanie sygnatury rejestru
                if (FunRapSys.ParametrOdczyt("rejestr", grid) == "Tak")
                {
                    // Entry date cast to DateTime.
                    DateTime wartdata = (DateTime)rd["wpr_data"];
                    // Line with entering user and date.
                    string rej = "Wprowadził: " + rd["user_nazwa"].ToString() + ", Data rejestracji: " + wartdata.ToShortDateString();
                    // Drawn only when "rejestr" reads Tak.
                    dalej = FunRapSys.DrukujText("Normal", 0, 100, 0, rej, e, gfx, dalej, lp++);
                }
                //Tytuł
                string wartopis = "";
                // Title and captions depend on "nazwa".
                if (FunRapSys.ParametrOdczyt("nazwa", grid) == "Tak")
                {
                    // Title.
                    dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul, e, gfx, dalej, 0);
                    // Contractor name under the title.
                    wartopis = "Kontrahent: " + rd["nazwa"].ToString();
                    // Printed with Tytul1; wartopis is then reused as the caption with the file
                    // name.
                    dalej = FunRapSys.DrukujText("Tytul1", 0, 100, 0, wartopis, e, gfx, dalej, 0);
                    //
                    wartopis = "Plik: " + Path.GetFileName(parrap.rej_nrdo);
                }
                //Wstawienie grafiki
                int skala = 0;
                // Tak becomes -1.
                if (FunRapSys.ParametrOdczyt("skala", grid) == "Tak")
                    skala = -1;
                //Numer obrazu
                long numerok = Convert.ToInt64(parrap.rej_nrod);
                // rej_nrod gates the picture.
                if (numerok > 0)
                {
                    // Image.FromFile keeps the file open until Dispose, which follows right after
                    // drawing.
                    Image grafika = Image.FromFile(parrap.rej_nrdo);
                    // Picture drawn.
                    dalej = FunRapSys.DrukujGrafike("Normal", wartopis, 0, 100, skala, grafika, e, gfx, dalej, ref lp);
                    // Releases the file.
                    grafika.Dispose();
                }
            }
            // Returns true only if drawing cleared dalej.
            return !dalej;
        }

        /// <summary>
        /// Drukowanie grafiki załączonej do użytkownika
        /// </summary>
        private static bool RaportGrafikaUser(
            string par_szablon,
            int par_strona,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            OleDbDataReader rd)
        {
            // Deklaracja zmiennych
            bool dalej = true;
            // Counter for the picture page.
            int lp = 1;

            // wybranarekord z dokumentu
            if (!rd.Read()) // brak rekordu
            {
                // Empty reader: message and false.
                dalej = FunRapSys.DrukujText("Text", 0, 100, 0, "Brak danych. Raport nie może zostać utworzony.", e, gfx, dalej, lp++);
                return false;
            }

            // Zapytanie o wartość kolumn
            string komenda = "SELECT * FROM db_users WHERE user_id = " + parrap.dok_id.ToString();

            // User record by parrap.dok_id.
            rd = FunBaza.ExecuteReader(komenda);
            // No row, no picture.
            if (rd.Read())
            {
                //Tytuł
                string wartopis = "";
                // Only the title and caption depend on "nazwa"; this method reads no "rejestr"
                // option.
                if (FunRapSys.ParametrOdczyt("nazwa", grid) == "Tak")
                {
                    // Title is parrap.tytul, a colon and the user's name.
                    dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul + ": " + rd["nazwa"].ToString(), e, gfx, dalej, 0);
                    //
                    wartopis = "Plik: " + Path.GetFileName(parrap.rej_nrdo);
                }
                //Wstawienie grafiki
                int skala = 0;
                // Tak becomes -1.
                if (FunRapSys.ParametrOdczyt("skala", grid) == "Tak")
                    skala = -1;
                //Numer obrazu
                long numerok = Convert.ToInt64(parrap.rej_nrod);
                // rej_nrod gates the picture.
                if (numerok > 0)
                {
                    // Loaded straight from the path in rej_nrdo.
                    Image grafika = Image.FromFile(parrap.rej_nrdo);
                    // Picture drawn.
                    dalej = FunRapSys.DrukujGrafike("Normal", wartopis, 0, 100, skala, grafika, e, gfx, dalej, ref lp);
                    // Releases the file.
                    grafika.Dispose();
                }
            }
            // Returns true only if drawing cleared dalej.
            return !dalej;
        }

        /// <summary>
        /// Drukowanie grafiki załączonej do pliku bankowego
        /// </summary>
        private static bool RaportGrafikaPli(
            string par_szablon,
            int par_strona,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            OleDbDataReader rd)
        {
            // Deklaracja zmiennych
            bool dalej = true;
            // Counter for the picture page.
            int lp = 1;

            // wybranarekord z dokumentu
            if (!rd.Read()) // brak rekordu
            {
                // Empty reader: message and false.
                dalej = FunRapSys.DrukujText("Text", 0, 100, 0, "Brak danych. Raport nie może zostać utworzony.", e, gfx, dalej, lp++);
                return false;
            }

            // Zapytanie o wartość kolumn
            OleDbConnection con = new OleDbConnection(ParBaza.BazaConStr);
            // Opened before the command runs.
            con.Open();
            // The inner join needs the bank account row; a file without an account gives no row.
            OleDbCommand cmd = new OleDbCommand(
                "SELECT o.nazwa As rach_nazwa, p.* " +
                "FROM zak_pliki_bankowe p JOIN slo_rachunki_bankowe o ON p.rach_id = o.rach_id " +
                "WHERE p.pbn_id = ?", con);
            // OLE DB matches "?" placeholders by order, not by name; dok_id is passed as a value
            // rather than joined into the SQL text.
            cmd.Parameters.AddWithValue("?", parrap.dok_id);
            // Reader on the private connection.
            rd = cmd.ExecuteReader();
            // No row, no picture.
            if (rd.Read())
            {
                //Drukowanie sygnatury pliku bankowego
                if (FunRapSys.ParametrOdczyt("rejestr", grid) == "Tak")
                {
                    //Rachunek: Rachunek firmy, Nr pliku: 2026-12-13/1, Data pliku: 13-12-2026
                    DateTime wartdata = (DateTime)rd["data"];
                    // Line with account name, file number and short date of data.
                    string rej = "Rachunek: " + rd["rach_nazwa"].ToString() + ", Nr pliku: " + rd["numer"].ToString() + ", Data pliku: " + wartdata.ToShortDateString();
                    // Drawn only when "rejestr" reads Tak.
                    dalej = FunRapSys.DrukujText("Normal", 0, 100, 0, rej, e, gfx, dalej, lp++);
                }
                //Tytuł
                string wartopis = "";
                if (FunRapSys.ParametrOdczyt("nazwa", grid) == "Tak")
                {
                    dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul, e, gfx, dalej, 0);
                    // Caption is the bank file number.
                    wartopis = "Załącznik pliku bankowego: Nr " + rd["numer"].ToString();
                }
                //Wstawienie grafiki
                int skala = 0;
                // Tak becomes -1.
                if (FunRapSys.ParametrOdczyt("skala", grid) == "Tak")
                    skala = -1;
                //Numer obrazu
                long numerok = Convert.ToInt64(parrap.rej_nrod);
                // rej_nrod gates the picture.
                if (numerok > 0)
                {
                    // Read through a stream, as for a document's image.
                    Stream rstream = File.OpenRead(parrap.rej_nrdo);
                    // Image from the open stream; disposed before the stream.
                    Image grafika = Image.FromStream(rstream);
                    // Picture drawn.
                    dalej = FunRapSys.DrukujGrafike("Normal", wartopis, 0, 100, skala, grafika, e, gfx, dalej, ref lp);
                    // Image released first.
                    grafika.Dispose();
                    // Stream closed last.
                    rstream.Close();
                }
            }
            // The reader is closed before its connection.
            rd.Close();
            // Connection closed on this path.
            con.Close();
            return !dalej;
        }

        /// <summary>
        /// Drukowanie parametrów pracownika
        /// </summary>
        private static bool RaportPola(
                    string par_szablon,
            int par_strona,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            OleDbDataReader rd,
            OleDbDataReader rdsum)
        {
            // Deklarajca zmiennych
            Boolean dalej = true;
            // Counter for the fields list.
            int lp = 1;
            // Column list filled by the code branches below.
            List<FunRapSys.Kolumna> kolum = new List<FunRapSys.Kolumna>();

            // Drakowanie elementow raportu
            //Dane kartoteki
            //Definicja naglowka
            dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul, e, gfx, dalej, 0);
            // Spacer.
            dalej = FunRapSys.DrukujOdstep("Odstep", e, dalej, 0);
            // The filter text comes from parrap.filtr rather than a parameter.
            dalej = FunRapSys.DrukujText("Normal", 0, 100, 0, "Filtr: " + parrap.filtr, e, gfx, dalej, lp++);

            //Drukowanie danych raportu
            if (par_szablon == "Pola1")
            {
                //Kol(nag1, nag2, szer, pole1, pole2, jak)
                FunRapSys.TabKolAdd(kolum, "Dokum.", "0", "sd__symbol", "text|text");
                // Document number at a fixed width.
                FunRapSys.TabKolAdd(kolum, "Nr dokumentu", "160", "dok_numer", "text");
                // Document date.
                FunRapSys.TabKolAdd(kolum, "Data dok.", "0", "dok_data", "data");
                // Field name.
                FunRapSys.TabKolAdd(kolum, "Nazwa pola", "60%", "p__nazwa", "text");
                // Field value.
                FunRapSys.TabKolAdd(kolum, "Wartość pola", "40%", "wartosc", "text");
                // Entering user.
                FunRapSys.TabKolAdd(kolum, "Wpr.", "0", "u0__symbol", "text");
            }
            // Pola2 and Pola3 form a separate if/else-if after Pola1's if; only one name can
            // match, so the result equals one chain, and an unknown code leaves kolum empty.
            if (par_szablon == "Pola2")
            {
                //Kol(nag1, nag2, szer, pole1, pole2, jak)
                FunRapSys.TabKolAdd(kolum, "Rejestr", "0", "r__symbol", "text|text");
                // Register number.
                FunRapSys.TabKolAdd(kolum, "Lp. rejestru", "160", "rej_numer", "text");
                // Registration date.
                FunRapSys.TabKolAdd(kolum, "Data rej.", "0", "rej_data", "data");
                // Field name.
                FunRapSys.TabKolAdd(kolum, "Nazwa pola", "60%", "p__nazwa", "text");
                // Field value.
                FunRapSys.TabKolAdd(kolum, "Wartość pola", "40%", "wartosc", "text");
                // Entering user.
                FunRapSys.TabKolAdd(kolum, "Wpr.", "0", "u0__symbol", "text");
            }
            else if (par_szablon == "Pola3")
            {
                //Kol(nag1, nag2, szer, pole1, pole2, jak)
                FunRapSys.TabKolAdd(kolum, "Rejestr|Dokum.", "0", "r__symbol|sd__symbol", "text|text");
                // Paired register and document numbers.
                FunRapSys.TabKolAdd(kolum, "Lp. rejestru|Nr dokumentu", "160", "rej_numer|dok_numer", "text|text");
                // Paired dates.
                FunRapSys.TabKolAdd(kolum, "Data rej.|Data dok.", "0", "rej_data|dok_data", "data|data");
                // Field name and value paired.
                FunRapSys.TabKolAdd(kolum, "Nazwa pola|Wartość pola", "100%", "p__nazwa|wartosc", "text|text");
                // Entering user.
                FunRapSys.TabKolAdd(kolum, "Wpr.", "0", "u0__symbol", "text");
            }
            // Row splitting is always true here.
            dalej = FunRapSys.DrukujRapTabele(0, 100, 0, true, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);

            // Signature after the table.
            dalej = DrukujElement("podpis", grid, e, gfx, dalej,  ref lp);
            // Returns true only if drawing cleared dalej.
            return !dalej;
        }

        /// <summary>
        /// Drukowanie grup rejestrów
        /// </summary>
        private static bool RaportGrupy(
                string par_szablon,
            int par_strona,
            bool par_dzielwiersz,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            OleDbDataReader rd,
            OleDbDataReader rdsum)
        {
            // Deklarajca zmiennych
            Boolean dalej = true;
            // Counter for the groups list.
            int lp = 1;
            // Column list.
            List<FunRapSys.Kolumna> kolum = new List<FunRapSys.Kolumna>();

            // Drakowanie elementow raportu
            //Dane kartoteki
            //Definicja naglowka
            dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul, e, gfx, dalej, 0);
            // Spacer after the title, numbered with lp 1.
            dalej = FunRapSys.DrukujOdstep("Tytul1", e, dalej, lp++);

            //Drukowanie danych raportu
            //Kol(nag1, nag2, szer, pole1, pole2, jak)
            FunRapSys.TabKolAdd(kolum, "Nr grupy", "0", "grupa_id", "liczba");
            // Group name takes all remaining width.
            FunRapSys.TabKolAdd(kolum, "Nazwa grupy", "100%", "nazwa", "text");
            // par_szablon is not tested; the table is always the same.
            dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
            // Signature.
            dalej = DrukujElement("podpis", grid, e, gfx, dalej,  ref lp);
            // Returns true only if drawing cleared dalej.
            return !dalej;
        }

        /// <summary>
        /// Drukowanie grup użytkowników
        /// </summary>
        private static bool RaportGruUzyt(
                string par_szablon,
            int par_strona,
            bool par_dzielwiersz,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            OleDbDataReader rd,
            OleDbDataReader rdsum)
        {
            // Deklarajca zmiennych
            Boolean dalej = true;
            // Counter for the user groups list.
            int lp = 1;
            // Column list.
            List<FunRapSys.Kolumna> kolum = new List<FunRapSys.Kolumna>();

            // Drakowanie elementow raportu
            //Dane kartoteki
            //Definicja naglowka
            dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul, e, gfx, dalej, 0);
            // Fixed subtitle.
            dalej = FunRapSys.DrukujText("Tytul1", 0, 100, 0, "(komórki organizacyjne)", e, gfx, dalej, 0);
            // Spacer.
            dalej = FunRapSys.DrukujOdstep("Tytul1", e, dalej, lp++);

            //Drukowanie danych raportu
            //Kol(nag1, nag2, szer, pole1, pole2, jak)
            FunRapSys.TabKolAdd(kolum, "Nr grupy", "0", "grupa_id", "liczba");
            // Group symbol centred.
            FunRapSys.TabKolAdd(kolum, "Symbol", "0", "symbol", "center");
            // Group name.
            FunRapSys.TabKolAdd(kolum, "Nazwa grupy", "100%", "nazwa", "text");
            // Table call.
            dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
            // Signature.
            dalej = DrukujElement("podpis", grid, e, gfx, dalej,  ref lp);
            // Returns true only if drawing cleared dalej.
            return !dalej;
        }
        /// <summary>
        /// Drukowanie rejestrów dokumentów
        /// </summary>
        private static bool RaportRejestry(
                string par_szablon,
            int par_strona,
            bool par_dzielwiersz,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            OleDbDataReader rd,
            OleDbDataReader rdsum)
        {
            // Deklarajca zmiennych
            Boolean dalej = true;
            // Counter for the registers list.
            int lp = 1;
            // Column list.
            List<FunRapSys.Kolumna> kolum = new List<FunRapSys.Kolumna>();

            // Drakowanie elementow raportu
            //Dane kartoteki
            //Definicja naglowka
            dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul, e, gfx, dalej, 0);
            // IndexOf("WHERE") > 0 is a case-sensitive search of parrap.komenda; a command with a
            // WHERE clause gets the "(widok wg uprawnień)" subtitle, while lowercase "where" or a
            // command starting with WHERE does not.
            if (parrap.komenda.IndexOf("WHERE") > 0)
                dalej = FunRapSys.DrukujText("Tytul1", 0, 100, 0, "(widok wg uprawnień)", e, gfx, dalej, 0);
            // Spacer.
            dalej = FunRapSys.DrukujOdstep("Tytul1", e, dalej, lp++);

            //Drukowanie danych raportu
            //Kol(nag1, nag2, szer, pole1, pole2, jak)
            FunRapSys.TabKolAdd(kolum, "Nr", "30", "rej_id", "liczba");
            // Register group name.
            FunRapSys.TabKolAdd(kolum, "Grupa", "15%", "grupa_nazwa", "text");
            // Register symbol centred.
            FunRapSys.TabKolAdd(kolum, "Symbol", "0", "symbol", "center");
            // Register name.
            FunRapSys.TabKolAdd(kolum, "Nazwa rejestru", "20%", "nazwa", "text");
            // Number template text.
            FunRapSys.TabKolAdd(kolum, "Szablon numeru", "35%", "numer_szablon", "text");
            // Reset code, explained by the legend printed below the table.
            FunRapSys.TabKolAdd(kolum, "Zerowanie", "0", "numer_zerowanie", "text");
            // Table call.
            dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
            // Small spacer before the legend.
            dalej = FunRapSys.DrukujOdstep("Maly", e, dalej, lp++);
            // The legend explains the R, M and N codes of the Zerowanie column.
            dalej = FunRapSys.DrukujText("Maly", 0, 100, 0, "* Zerowanie - Zerowanie numeru: R - na początku roku, M - na początku miesiąca, N - nigdy", e, gfx, dalej, lp++);
            // Signature.
            dalej = DrukujElement("podpis", grid, e, gfx, dalej,  ref lp);
            // Returns true only if drawing cleared dalej.
            return !dalej;
        }

        /// <summary>
        /// Drukowanie użytkowników systemu
        /// </summary>
        private static bool RaportUsers(
                string par_szablon,
            int par_strona,
            bool par_dzielwiersz,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            OleDbDataReader rd,
            OleDbDataReader rdsum)
        {
            // Deklarajca zmiennych
            Boolean dalej = true;
            // Counter for the users list.
            int lp = 1;
            // Column list.
            List<FunRapSys.Kolumna> kolum = new List<FunRapSys.Kolumna>();

            // Drakowanie elementow raportu
            //Dane kartoteki
            //Definicja naglowka
            dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul, e, gfx, dalej, 0);
            // Same "WHERE" test as the registers list.
            if (parrap.komenda.IndexOf("WHERE") > 0)
                dalej = FunRapSys.DrukujText("Tytul1", 0, 100, 0, "(widok wg uprawnień)", e, gfx, dalej, 0);
            // Spacer.
            dalej = FunRapSys.DrukujOdstep("Tytul1", e, dalej, lp++);

            //Drukowanie danych raportu
            //Kol(nag1, nag2, szer, pole1, pole2, jak)
            FunRapSys.TabKolAdd(kolum, "Nr", "30", "user_id", "liczba");
            // Format "taktak" is used only for the admin flag.
            FunRapSys.TabKolAdd(kolum, "Admin", "0", "admin", "taktak");
            // Group name.
            FunRapSys.TabKolAdd(kolum, "Grupa", "20%", "grupa_nazwa", "text");
            // Symbol.
            FunRapSys.TabKolAdd(kolum, "Symb.", "0", "symbol", "center");
            // Login.
            FunRapSys.TabKolAdd(kolum, "Login", "15%", "login", "text");
            // User name.
            FunRapSys.TabKolAdd(kolum, "Nazwa użytkownika", "22%", "nazwa", "text");
            // Room.
            FunRapSys.TabKolAdd(kolum, "Pokój nr", "15%", "pokoj", "text");
            // Phone.
            FunRapSys.TabKolAdd(kolum, "Telefon", "14%", "telefon", "text");
            // Mobile.
            FunRapSys.TabKolAdd(kolum, "Komórka", "14%", "komorka", "text");
            // Table call.
            dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
            // Signature.
            dalej = DrukujElement("podpis", grid, e, gfx, dalej,  ref lp);
            // Returns true only if drawing cleared dalej.
            return !dalej;
        }

        /// <summary>
        /// Drukowanie rodzajów dokumentów
        /// </summary>
        private static bool RaportDokumenty(
                string par_szablon,
            int par_strona,
            bool par_dzielwiersz,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            OleDbDataReader rd,
            OleDbDataReader rdsum)
        {
            // Deklarajca zmiennych
            Boolean dalej = true;
            // Counter for the document types list.
            int lp = 1;
            // Column list.
            List<FunRapSys.Kolumna> kolum = new List<FunRapSys.Kolumna>();

            // Drakowanie elementow raportu
            //Dane kartoteki
            //Definicja naglowka
            dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul, e, gfx, dalej, 0);
            // Spacer.
            dalej = FunRapSys.DrukujOdstep("Tytul1", e, dalej, lp++);

            //Drukowanie danych raportu
            //Kol(nag1, nag2, szer, pole1, pole2, jak)
            FunRapSys.TabKolAdd(kolum, "Nr", "30", "dok_id", "liczba");
            // Type symbol.
            FunRapSys.TabKolAdd(kolum, "Symbol", "0", "symbol", "text");
            // Type name.
            FunRapSys.TabKolAdd(kolum, "Nazwa dokumentu", "30%", "nazwa", "text");
            // Register name the type belongs to.
            FunRapSys.TabKolAdd(kolum, "Nazwa rejestru", "30%", "rej_nazwa", "text");
            // Register group name.
            FunRapSys.TabKolAdd(kolum, "Grupa rejestrów", "30%", "grupa_nazwa", "text");
            // Table call.
            dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
            // Signature.
            dalej = DrukujElement("podpis", grid, e, gfx, dalej,  ref lp);
            // Returns true only if drawing cleared dalej.
            return !dalej;
        }

        /// <summary>
        /// Drukowanie struktury statystyki wprowadzania dokumentów
        /// </summary>
        private static bool RaportStatRejestr(
                string par_szablon,
            int par_strona,
            bool par_dzielwiersz,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            OleDbDataReader rd,
            OleDbDataReader rdsum)
        {
            // Deklarajca zmiennych
            Boolean dalej = true;
            // Counter for the register statistics.
            int lp = 1;
            // Column list.
            List<FunRapSys.Kolumna> kolum = new List<FunRapSys.Kolumna>();
            // Counts all registers; the count goes to DrukujRapTabele in the argument where other
            // tables pass 0.
            int wartliczba = FunBaza.ExecuteSelectInt("SELECT count(*) FROM zak_rejestry", 0, -1);

            // Drakowanie elementow raportu
            //Dane kartoteki
            //Definicja naglowka
            dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul, e, gfx, dalej, 0);
            // Fixed subtitle.
            dalej = FunRapSys.DrukujText("Tytul1", 0, 100, 0, "Liczba wprowadzonychw dokumentów", e, gfx, dalej, 0);
            // Same "WHERE" test as the lists.
            if (parrap.komenda.IndexOf("WHERE") > 0)
                dalej = FunRapSys.DrukujText("Tytul1", 0, 100, 0, "(widok wg uprawnień)", e, gfx, dalej, 0);
            // Spacer.
            dalej = FunRapSys.DrukujOdstep("Tytul1", e, dalej, lp++);

            //Drukowanie danych raportu
            //Kol(nag1, nag2, szer, pole1, pole2, jak)
            FunRapSys.TabKolAdd(kolum, "Symbol", "0", "symbol", "text");
            // Register name paired with its group.
            FunRapSys.TabKolAdd(kolum, "Nazwa rejestru|Grupa rejestrów", "25%", "nazwa|grupa_nazwa", "text|text");
            // Each "#strej" field is computed per row by WyliczPole with its own count query,
            // eight queries per printed row.
            FunRapSys.TabKolAdd(kolum, "Dzisiaj|Wczoraj", "14%", "#strej_d|#strej_d1", "center|center");
            // Current and previous week.
            FunRapSys.TabKolAdd(kolum, "Obecny tydzień|Poprz. tydzień", "23%", "#strej_t|#strej_t1", "center|center");
            // Current and previous month.
            FunRapSys.TabKolAdd(kolum, "Obecny miesiąc|Poprz. miesiąc", "23%", "#strej_m|#strej_m1", "center|center");
            // Current and previous year.
            FunRapSys.TabKolAdd(kolum, "Obecny rok|Poprzedni rok", "20%", "#strej_r|#strej_r1", "center|center");
            // The register count is passed to the table call.
            dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, wartliczba, ref lp);
            // Signature.
            dalej = DrukujElement("podpis", grid, e, gfx, dalej,  ref lp);
            // Returns true only if drawing cleared dalej.
            return !dalej;
        }
        /// <summary>
        /// Drukowanie struktury statystyki wprowadzania dokumentów
        /// </summary>
        private static bool RaportStatDokum(
                string par_szablon,
            int par_strona,
            bool par_dzielwiersz,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            OleDbDataReader rd,
            OleDbDataReader rdsum)
        {
            // Deklarajca zmiennych
            Boolean dalej = true;
            // Counter for the document type statistics.
            int lp = 1;
            // Column list.
            List<FunRapSys.Kolumna> kolum = new List<FunRapSys.Kolumna>();
            // Counts all document types for the table call.
            int wartliczba = FunBaza.ExecuteSelectInt("SELECT count(*) FROM zak_rejestry_dokumenty", 0, -1);

            // Drakowanie elementow raportu
            //Dane kartoteki
            //Definicja naglowka
            dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul, e, gfx, dalej, 0);
            // Fixed subtitle.
            dalej = FunRapSys.DrukujText("Tytul1", 0, 100, 0, "Liczba wprowadzonych dokumentów", e, gfx, dalej, 0);
            // Same "WHERE" test.
            if (parrap.komenda.IndexOf("WHERE") > 0)
                dalej = FunRapSys.DrukujText("Tytul1", 0, 100, 0, "(widok wg uprawnień)", e, gfx, dalej, 0);
            // The wait cursor covers the table, whose computed statistics run eight queries per
            // row; it is restored after the signature.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // Spacer.
            dalej = FunRapSys.DrukujOdstep("Tytul1", e, dalej, lp++);

            //Drukowanie danych raportu
            FunRapSys.TabKolAdd(kolum, "Symbol", "0", "symbol", "text");
            // Type name paired with register name.
            FunRapSys.TabKolAdd(kolum, "Nazwa dokumentu|Nazwa rejestru", "25%", "nazwa|rej_nazwa", "text|text");
            // "#stdok" fields filter on the row's dok_id.
            FunRapSys.TabKolAdd(kolum, "Dzisiaj|Wczoraj", "14%", "#stdok_d|#stdok_d1", "center|center");
            // Weeks.
            FunRapSys.TabKolAdd(kolum, "Obecny tydzień|Poprz. tydzień", "23%", "#stdok_t|#stdok_t1", "center|center");
            // Months.
            FunRapSys.TabKolAdd(kolum, "Obecny miesiąc|Poprz. miesiąc", "23%", "#stdok_m|#stdok_m1", "center|center");
            // Years.
            FunRapSys.TabKolAdd(kolum, "Obecny rok|Poprzedni rok", "20%", "#stdok_r|#stdok_r1", "center|center");

            // The type count is passed to the table call.
            dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, wartliczba, ref lp);
            // Signature.
            dalej = DrukujElement("podpis", grid, e, gfx, dalej,  ref lp);
            // Cursor restored to the default.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            // Returns true only if drawing cleared dalej.
            return !dalej;
        }

        /// <summary>
        /// Drukowanie struktury statystyki wprowadzania dokumentów
        /// </summary>
        private static bool RaportStatUsers(
                string par_szablon,
            int par_strona,
            bool par_dzielwiersz,
            DataGridView grid,
            PrintPageEventArgs e,
            XGraphics gfx,
            ParametryRaportu parrap,
            OleDbDataReader rd,
            OleDbDataReader rdsum)
        {
            // Deklarajca zmiennych
            Boolean dalej = true;
            // Counter for the user statistics.
            int lp = 1;
            // Column list.
            List<FunRapSys.Kolumna> kolum = new List<FunRapSys.Kolumna>();
            // Counts users.
            int wartliczba = FunBaza.ExecuteSelectInt("SELECT count(*) FROM db_users", 0, -1);

            // Drakowanie elementow raportu
            //Dane kartoteki
            //Definicja naglowka
            dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul, e, gfx, dalej, 0);
            // Fixed subtitle.
            dalej = FunRapSys.DrukujText("Tytul1", 0, 100, 0, "Liczba wprowadzonych dokumentów", e, gfx, dalej, 0);
            // Same "WHERE" test.
            if (parrap.komenda.IndexOf("WHERE") > 0)
                dalej = FunRapSys.DrukujText("Tytul1", 0, 100, 0, "(widok wg uprawnień)", e, gfx, dalej, 0);
            // Wait cursor for the per-row statistics queries.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // Spacer.
            dalej = FunRapSys.DrukujOdstep("Tytul1", e, dalej, lp++);

            //Drukowanie danych raportu
            FunRapSys.TabKolAdd(kolum, "Symbol", "0", "symbol", "text");
            // User name paired with group.
            FunRapSys.TabKolAdd(kolum, "Użytkownik|Grupa użytkowników", "25%", "nazwa|grupa_nazwa", "text|text");
            // "#stuser" fields match WyliczPole's "#stuse" prefix and filter on wpr_user_id.
            FunRapSys.TabKolAdd(kolum, "Dzisiaj|Wczoraj", "14%", "#stuser_d|#stuser_d1", "center|center");
            // Weeks.
            FunRapSys.TabKolAdd(kolum, "Obecny tydzień|Poprz. tydzień", "23%", "#stuser_t|#stuser_t1", "center|center");
            // Months.
            FunRapSys.TabKolAdd(kolum, "Obecny miesiąc|Poprz. miesiąc", "23%", "#stuser_m|#stuser_m1", "center|center");
            // Years.
            FunRapSys.TabKolAdd(kolum, "Obecny rok|Poprzedni rok", "20%", "#stuser_r|#stuser_r1", "center|center");

            // This table call passes 0 in the count argument.
            dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, kolum, e, gfx, dalej, rd, rdsum, 0, ref lp);
            // Signature.
            dalej = DrukujElement("podpis", grid, e, gfx, dalej,  ref lp);
            // Cursor restored.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            // Returns true only if drawing cleared dalej.
            return !dalej;
        }
        /// <summary>
        /// Drukowanie elementu na raporcie z odwzorowaniem parametru raportu
        /// </summary>
        private static Boolean DrukujElement(string par_parametr, 
            DataGridView grid, 
            PrintPageEventArgs e,
            XGraphics gfx,
            bool par_dalej,
            ref int par_lp)
        {
            // Once a drawing call has cleared dalej nothing more is drawn.
            if (!par_dalej) return false;
            // Option value read by key.
            string sztekst = FunRapSys.ParametrOdczyt(par_parametr, grid);

            // Podpis na dole strony
            if (par_parametr == "podpis")
            {
                // Empty and "(brak)" print no signature.
                if (sztekst.Length > 0 & sztekst != "(brak)")
                {
                    // dane holds the current user's name for the first signature field.
                    List<string> dane = new List<string>(); dane.Add(ParBaza.UserNazwa);
                    // Example: "Udostępnił, Potwierdzam otrzymanie" splits into two items, the
                    // second keeping its leading space; "Utworzył" stays one item. Three or more
                    // comma parts print no signature.
                    List<string> podpisy = new List<string>(sztekst.Split(','));
                    // One signature uses the range 0 to 30.
                    if (podpisy.Count == 1) // Podpis pojedyńczy
                        par_dalej = FunRapSys.DrukujPodpis(0, 30, dane, podpisy, e, gfx, par_dalej, par_lp);
                    else if (podpisy.Count == 2) // Podpis podwojny
                    {
                        // The second name is empty, so only the first field carries the user's
                        // name.
                        dane.Add("");
                        // lp is passed before being incremented; the single-signature call does
                        // not advance it.
                        par_dalej = FunRapSys.DrukujPodpis(0, 100, dane, podpisy, e, gfx, par_dalej, par_lp++);
                    }
                }
            }

            // Returns dalej as updated by DrukujPodpis, or unchanged when nothing was drawn.
            return par_dalej;
        }

        /// <summary>
        /// Przygotowanie danych w polu na podstawie rekordu danych
        /// </summary>
        public static string RaportPole(string par_pole, string par_wartosc)
        {
            // puste pole
            if (par_wartosc.Length == 0) return "";
            // tworzenie listy użytkowników parametru Raporty - użytkownicy
            if (par_pole == "@users_ids")
            {
                // An empty value returns "" before any lookup. For "3,7" the query reads users 3
                // and 7 and the result is their names sorted, each followed by CR LF; only
                // characters kept by TylkoIdentyfikatory reach the SQL text.
                string komenda = "SELECT nazwa FROM db_users WHERE user_id in (" + TylkoIdentyfikatory(par_wartosc) + ") ORDER BY nazwa";
                OleDbDataReader rd = FunBaza.ExecuteReader(komenda);
                // The identifier list is replaced by the looked-up names.
                par_wartosc = "";
                while (rd.Read()) par_wartosc = par_wartosc + rd[0].ToString() + "\r\n";
                // Reader closed once the names are joined.
                rd.Close(); rd.Dispose();
            }
            // tworzenie listy rodzajów dokumentów parametru Raporty - użytkownicy
            else if (par_pole == "@dokumenty")
            {
                // Symbols come back joined with ", " including after the last one, e.g. "A, B, ".
                string komenda = "SELECT symbol FROM slo_dokumenty WHERE dok_id in (" + TylkoIdentyfikatory(par_wartosc) + ") ORDER BY symbol";
                OleDbDataReader rd = FunBaza.ExecuteReader(komenda);
                // The identifier list is replaced by the symbols.
                par_wartosc = "";
                while (rd.Read()) par_wartosc = par_wartosc + rd[0].ToString() + ", ";
                // Reader closed once the symbols are joined.
                rd.Close(); rd.Dispose();
            }

            // Any other field name returns the value unchanged.
            return par_wartosc;
        }

        /// <summary>
        /// Pozostawienie w liście identyfikatorów tylko cyfr, przecinków i spacji
        /// </summary>
        private static string TylkoIdentyfikatory(string par_lista)
        {
            // Keeps only digits, commas and spaces, e.g. "1, 2;x" becomes "1, 2".
            return new string(par_lista.Where(z => char.IsDigit(z) || z == ',' || z == ' ').ToArray());
        }

        /// <summary>
        /// Przygotowanie danych w polu na podstawie rekordu danych
        /// </summary>
        public static string WyliczPole(string par_pole, OleDbDataReader rdpar)
        {
            // Returns "" for a name no branch recognises, and also when a branch's text is "0".
            string sztekst = "";
            // SQL text for the lookup branches.
            string komenda = "";
            // Date condition for the statistics branches.
            string filtr = "";
            // Row condition set by the statistics prefix branches.
            string anddoc = "";

            // Składanie ADRESU
            if (par_pole == "#kon_adres")
            {
                // Trim removes spaces only at the ends: an empty postal code with town and street
                // gives "town street"; all parts empty give "".
                sztekst = rdpar["kon_kodpocz"].ToString() + " " + rdpar["kon_miejscowosc"].ToString() + " " + rdpar["kon_ulica"].ToString();
                sztekst = sztekst.Trim();
            }
            // Składanie ADRESU Z TABELI KONTRAHENCI
            if (par_pole == "#pkon_adres")
            {
                // The "#kon_adres" test is a separate if, so this chain is still evaluated after
                // it; no other branch matches that name, so its result stays.
                sztekst = rdpar["kodpocz"].ToString() + " " + rdpar["miejscowosc"].ToString() + " " + rdpar["ulica"].ToString();
                sztekst = sztekst.Trim();
            }
            // Wyliczenie Lp.
            else if (par_pole == "#lp")
            {
                // The number comes from FunRapSys.LiczLp.
                sztekst = FunRapSys.LiczLp().ToString();
            }
            // Wyliczenie Symbol z tabeli User_id
            else if (par_pole == "#user_sym")
            {
                // user_id from the current row goes into the SQL text; "?" is passed as
                // ExecuteSelectStr's second argument.
                komenda = "SELECT symbol FROM db_users WHERE user_id = " + rdpar["user_id"].ToString() + "";
                sztekst = FunBaza.ExecuteSelectStr(komenda, "?");
            }
            else if (par_pole == "#rozmiar_pliku")
            {
                // 1536 B prints 1.5 kB and 5000000 B prints 4.77 MB (5000000 / 1048576 = 4.768),
                // with the current culture's decimal separator.
                long rozmiar = Convert.ToInt64(rdpar["rozmiar"]);
                // Thresholds are strict, e.g. 2097152 B prints "2 MB", while exactly 1024 B prints
                // "1024 B".
                if (rozmiar > 1073741824)
                {
                    // Gigabytes, two decimals.
                    double size = Math.Round((double)(rozmiar / 1024f / 1024f / 1024f), 2);
                    sztekst = size.ToString() + " GB";
                }
                else if (rozmiar > 1048576)
                {
                    // Megabytes, two decimals.
                    double size = Math.Round((double)(rozmiar / 1024f / 1024f), 2);
                    sztekst = size.ToString() + " MB";
                }
                else if (rozmiar > 1024)
                {
                    // Kilobytes, two decimals.
                    double size = Math.Round((double)(rozmiar / 1024f), 2);
                    sztekst = size.ToString() + " kB";
                }
                else
                {
                    // Up to 1024 the size stays in bytes.
                    sztekst = rozmiar.ToString() + " B";
                }
            }
            // Statystyki dokumentów wg rejestrów
            else if (par_pole.StartsWith("#strej"))
            {
                // The prefix branches only set the row condition; the period branches below add
                // the date condition and run the count.
                anddoc = " rej_id = " + rdpar["rej_id"].ToString() + " ";
            }
            // Statystyki dokumentów wg rodzajów dokumentów
            else if (par_pole.StartsWith("#stdok"))
            {
                // Document type statistics use the row's dok_id.
                anddoc = " dok_id = " + rdpar["dok_id"].ToString() + " ";
            }
            // Statystyki dokumentów wg użytkowników
            else if (par_pole.StartsWith("#stuse"))
            {
                // The prefix "#stuse" matches the "#stuser_" fields and compares wpr_user_id with
                // the row's user_id.
                anddoc = " wpr_user_id = " + rdpar["user_id"].ToString() + " ";
            }
            // Statystyki dzisiejsza
            if (par_pole == "#stdok_d" | par_pole == "#stuser_d" | par_pole == "#strej_d")
            {
                // Dates are formatted with "s", the sortable pattern yyyy-MM-ddTHH:mm:ss, at
                // midnight because DateTime.Today has no time part; today's count takes rows whose
                // rej_data equals that value.
                filtr = " And rej_data = '" + Convert.ToDateTime(DateTime.Today).ToString("s") + "'";
                komenda = "SELECT count(*) FROM zak_dokumenty WHERE " + anddoc + filtr;
                // Count as text for the cell.
                sztekst = FunBaza.ExecuteSelectStr(komenda, "");
            }
            if (par_pole == "#stdok_d1" | par_pole == "#stuser_d1" | par_pole == "#strej_d1")
            {
                // Yesterday's count uses the same equality.
                DateTime data = DateTime.Today;
                // One day back.
                data = data.AddDays(-1);

                // Condition on yesterday's midnight.
                filtr = " And rej_data = '" + Convert.ToDateTime(data).ToString("s") + "'";
                komenda = "SELECT count(*) FROM zak_dokumenty WHERE " + anddoc + filtr;
                // Count as text.
                sztekst = FunBaza.ExecuteSelectStr(komenda, "");
            }
            // Tydzień
            if (par_pole == "#stdok_t" | par_pole == "#stuser_t" | par_pole == "#strej_t")
            {
                // Walk back to Monday; on a Monday the loop does not move, on a Sunday it goes
                // back six days.
                DateTime data = DateTime.Today;
                while (data.DayOfWeek != DayOfWeek.Monday) data = data.AddDays(-1);
                // Current week: from this Monday on.
                filtr = " And rej_data >= '" + Convert.ToDateTime(data).ToString("s") + "'";
                komenda = "SELECT count(*) FROM zak_dokumenty WHERE " + anddoc + filtr;
                // Count as text.
                sztekst = FunBaza.ExecuteSelectStr(komenda, "");
            }
            if (par_pole == "#stdok_t1" | par_pole == "#stuser_t1" | par_pole == "#strej_t1")
            {
                // Same walk back to this week's Monday.
                DateTime data = DateTime.Today;
                while (data.DayOfWeek != DayOfWeek.Monday) data = data.AddDays(-1);
                // Previous week: from the Monday seven days before this week's Monday to the
                // Sunday just before it.
                DateTime dataod = data.AddDays(-7);
                // Upper bound is that Sunday's midnight.
                DateTime datado = data.AddDays(-1);

                // Both bounds are inclusive.
                filtr = " And rej_data >= '" + Convert.ToDateTime(dataod).ToString("s") + "' And rej_data <= '" + Convert.ToDateTime(datado).ToString("s") + "'";
                komenda = "SELECT count(*) FROM zak_dokumenty WHERE " + anddoc + filtr;
                // Count as text.
                sztekst = FunBaza.ExecuteSelectStr(komenda, "");
            }
            // miesiąc
            if (par_pole == "#stdok_m" | par_pole == "#stuser_m" | par_pole == "#strej_m")
            {
                // Current month: from the first day of this month on.
                DateTime miesiac = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);

                // Lower bound only.
                filtr = " And rej_data >= '" + Convert.ToDateTime(miesiac).ToString("s") + "'";
                komenda = "SELECT count(*) FROM zak_dokumenty WHERE " + anddoc + filtr;
                // Count as text.
                sztekst = FunBaza.ExecuteSelectStr(komenda, "");
            }
            if (par_pole == "#stdok_m1" | par_pole == "#stuser_m1" | par_pole == "#strej_m1")
            {
                // Previous month runs from the first day of the month before to the day before
                // this month's first day; in January AddMonths(-1) gives December of the previous
                // year.
                DateTime miesiacod = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1);
                // Last day of the previous month.
                DateTime miesiacdo = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddDays(-1);

                // Both bounds inclusive.
                filtr = " And rej_data >= '" + Convert.ToDateTime(miesiacod).ToString("s") + "' And rej_data <= '" + Convert.ToDateTime(miesiacdo).ToString("s") + "'";
                komenda = "SELECT count(*) FROM zak_dokumenty WHERE " + anddoc + filtr;
                // Count as text.
                sztekst = FunBaza.ExecuteSelectStr(komenda, "");
            }
            // rok
            if (par_pole == "#stdok_r" | par_pole == "#stuser_r" | par_pole == "#strej_r")
            {
                // Current year: from January 1 on.
                DateTime rok = new DateTime(DateTime.Today.Year, 1, 1);

                // Lower bound only.
                filtr = " And rej_data >= '" + Convert.ToDateTime(rok).ToString("s") + "'";
                komenda = "SELECT count(*) FROM zak_dokumenty WHERE " + anddoc + filtr;
                // Count as text.
                sztekst = FunBaza.ExecuteSelectStr(komenda, "");
            }
            if (par_pole == "#stdok_r1" | par_pole == "#stuser_r1" | par_pole == "#strej_r1")
            {
                // Previous year: January 1 of last year to December 31 of last year, the day
                // before this year's January 1.
                DateTime rokod = new DateTime(DateTime.Today.Year, 1, 1).AddYears(-1);
                // Upper bound.
                DateTime rokdo = new DateTime(DateTime.Today.Year, 1, 1).AddDays(-1);

                // Both bounds inclusive.
                filtr = " And rej_data >= '" + Convert.ToDateTime(rokod).ToString("s") + "' And rej_data <= '" + Convert.ToDateTime(rokdo).ToString("s") + "'";
                komenda = "SELECT count(*) FROM zak_dokumenty WHERE " + anddoc + filtr;
                // Count as text.
                sztekst = FunBaza.ExecuteSelectStr(komenda, "");
            }

            // The blanking applies to every branch's text, so a "#lp" value of 0 or a user symbol
            // "0" also prints blank.
            if (sztekst == "0") sztekst = "";
            // Final text for the cell.
            return sztekst;
        }

        // przygotowanie raportu do wydruku
        public static void RaportReset(PrintPageEventArgs e)
        {
            // Only forwards the page event to FunRapSys.RaportReset.
            FunRapSys.RaportReset(e);
        }
    }
}
