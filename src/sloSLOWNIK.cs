/*
 * Edits one small lookup table picked by the name passed to the constructor; the grid holds copies
 * of the rows and is not bound to the data. Load builds the SQL text (SlownikKomendy), reads the
 * schema and rows through an OleDb adapter, makes one grid column per table column and applies
 * per-table headers (SlownikNaglowki). Each grid row's Tag tracks its state: "N" new, "E" edited,
 * "X" marked for deletion, "" unchanged or saved. SlownikZapisz walks the rows by Tag, fills the
 * @name placeholders in the SQL templates with cell text, runs the statements through FunBaza and
 * then reloads the grid. The Enabled state of the [Zapisz] button doubles as the unsaved-changes
 * flag, which [Anuluj] reads to choose between reverting and closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Norvedex
{
    public partial class sloSLOWNIK : Form
    {
        /// <summary>
        /// Chooses the branch taken in SlownikUstaw, SlownikKomendy and SlownikNaglowki. It also
        /// becomes the DataTable name shown in error messages and the key passed to
        /// FunSys.ComboBoxRefresh after a save.
        /// </summary>
        string akt_slownik = "";        // akt tryb otwarcia okna (nazwa tablicy słownikowej)
        /// <summary>
        /// Only the slo_wyrozniki branches read this value: it is spliced into every statement as
        /// the rodzaj filter and searched for the window title suffixes.
        /// </summary>
        string akt_opcja = "";          // domyślina opcja menu dla otwieranej tablicy słownikowej 

        /// <summary>
        /// Shared by schema and data loading: the adapter built from it runs again on every reload
        /// in SlownikOdswiez.
        /// </summary>
        string komSELECT = "";          // definicja zapytania SQL
        /// <summary>
        /// Passed with the INSERT text to FunBaza.ExecuteInsertAutoId, but only for tables whose
        /// first column is flagged AutoIncrement. It stays empty for tables where the user types
        /// the key.
        /// </summary>
        string komMAX = "";             // definicja zapytania SQL
        string komINSERT = "";          // definicja zapytania SQL
        /// <summary>
        /// Every UPDATE template names the key column in its WHERE clause, so the row's key cell
        /// picks the record to change.
        /// </summary>
        string komUPDATE = "";          // definicja zapytania SQL
        /// <summary>
        /// DELETE templates use only the key placeholder; the other columns are still substituted
        /// but match nothing.
        /// </summary>
        string komDELETE = "";          // definicja zapytania SQL

        /// <summary>
        /// Created once in Load and reused by SlownikOdswiez, so a reload runs the same SELECT over
        /// the same connection string.
        /// </summary>
        OleDbDataAdapter adapter;
        /// <summary>
        /// Keeps the schema read by FillSchema. The AutoIncrement flag on its first column, set in
        /// SlownikNaglowki, decides how rows are added and inserted.
        /// </summary>
        DataTable tablica = new DataTable();
        

        // konstruktor klasy
        public sloSLOWNIK(string nazwa, string opcja)
        {
            // Only stores the arguments; nothing reads them until the Load event.
            InitializeComponent();
            akt_slownik = nazwa;
            akt_opcja = opcja;
        }

        // zdarzenie występujące podczas otwierania klasy sloSLOWNIK
        private void sloSLOWNIK_Load(object sender, EventArgs e)
        {
            // definiowanie parametrów okna
            this.Tag = akt_slownik;

            // ustawianie interfejsu uzytkownika
            SlownikUstaw();

            // przygotowanie zapytan do bazy danych
            SlownikKomendy();

            // pobieranie informacji o kolumnach z bazy danych
            try
            {
                // If the connection or the SELECT fails, the catch below disables adding and
                // deleting, and the form stays open.
                adapter = new OleDbDataAdapter(komSELECT, ParBaza.BazaConStr);                
                // The builder attaches itself to the adapter, but adapter.Update is never called
                // here; all writes go through FunBaza with the hand-built SQL.
                new OleDbCommandBuilder(adapter);
                // Set before the fill so that error messages can name the table even when the fill
                // fails.
                tablica.TableName = akt_slownik;

                // pobieranie definicji kolumn z serwera SQL
                adapter.FillSchema(tablica, SchemaType.Mapped);
                // pobieranie danych z serwera SQL
                adapter.Fill(tablica);

                // wypełnianie grida zdefinowanymi wierszami i kolumnami
                gridSlo.Columns.Clear();
                // Builds one text column per DataTable column, in the same order. SlownikOdswiez
                // later relies on that order, because it copies each row's ItemArray into the
                // cells by position.
                foreach (DataColumn col in tablica.Columns)
                {
                    // The column takes the DataColumn name, so SlownikNaglowki can look it up by
                    // name and SlownikZapisz can build the "@" + name placeholder from it.
                    gridSlo.Columns.Add(col.ColumnName, col.Caption);
                    // zdefiniowanie maksymalnej długości pola (tylko pole String)
                    DataGridViewTextBoxColumn k = (DataGridViewTextBoxColumn)gridSlo.Columns[gridSlo.Columns.Count - 1];
                    // Stores the CLR type name in the Tag, for example "Int32", "String" or
                    // "DateTime". SlownikZapisz checks its prefix to pick a conversion: "Int32"
                    // starts with "Int", so the cell is parsed as an integer or written as null.
                    k.Tag = col.DataType.Name;
                    // Only String columns carry a useful MaxLength from FillSchema, so only they
                    // limit how many characters can be typed.
                    if (col.DataType.Name == "String")
                    {
                        k.MaxInputLength = col.MaxLength;
                    }
                }

                // Widens the key column to 80; SlownikNaglowki may set it again, as it does with
                // 50 for rach_id.
                gridSlo.Columns[0].Width = 80;

                // definiowanie nagłówków grida
                SlownikNaglowki();

                // kopiowanie pobranej tablicy do obszaru roboczego grid'a
                SlownikOdswiez();
            }
            catch (Exception err)
            {
                // With no loaded data there is nothing to add to or delete from; [Zapisz] is
                // untouched here.
                butDodaj.Enabled = false;
                butUsun.Enabled = false;
                FunError.ErrorHandler(err, "Błąd dostępu do danych", "Tablica: " + tablica.TableName);
            }
        }

        // zdarzenie występujące po otwarciu i załadowaniu klasy sloSLOWNIK
        private void sloSLOWNIK_Shown(object sender, EventArgs e)
        {
        }

        // zdarzenie dodawania wiersza do tabeli słownikowej
        private void butDodaj_Click(object sender, EventArgs e)
        {
            // The new row is unbound and empty. Its Tag is set to "N" next, so SlownikZapisz sends
            // it as an INSERT.
            gridSlo.Rows.Add();
            int i = gridSlo.Rows.Count - 1;
            // flagowanie wiersza przeznaczonego do zapisu do bazy danych - WSTAW
            gridSlo.Rows[i].Tag = "N";
            
            // ustawienie kursora w nowym wierszu
            gridSlo.Focus();
            // Reads the flag set by SlownikNaglowki on the DataTable's first column, so the key
            // column must come first in the SELECT.
            if (tablica.Columns[0].AutoIncrement == true)
            {
                // The row Tag is already "N", so the CellValueChanged this raises leaves it as
                // "N". The text "(nowy)" then fails int.TryParse on save, but for auto tables the
                // INSERT template has no placeholder for the key column.
                gridSlo.Rows[i].Cells[0].Value = "(nowy)";
                // The cursor goes to the second column, since the key column is read-only for
                // auto-numbered tables.
                gridSlo.CurrentCell = gridSlo.Rows[i].Cells[1];
            }
            else
            {
                // Unlocks the key column so the user can type the key. SlownikOdswiez locks it
                // again after the next reload.
                gridSlo.Columns[0].ReadOnly = false;
                gridSlo.CurrentCell = gridSlo.Rows[i].Cells[0];
            }

            // Marks the form as having unsaved changes, which [Anuluj] checks.
            butOK.Enabled = true;
        }

        // zdarzenie zmiany rozmiaru okna
        private void sloSLOWNIK_SizeChanged(object sender, EventArgs e)
        {
            // Keeps a 400-pixel minimum width.
            if (this.Width < 400)
            {
                this.Width = 400;
            }
            // The buttons have fixed Locations, so they are moved here to keep them at the right
            // edge. At a width of 600, butOK.Left is 421 and butAnuluj.Left is 502, which leaves 6
            // pixels between the two 75-pixel buttons.
            butOK.Left = this.Width - 179;
            butAnuluj.Left = this.Width - 98;
        }

        // zdarzenie usuwania wiersza z tabeli słownikowej
        private void butUsun_Click(object sender, EventArgs e)
        {
            // Only whole selected rows count; a selected cell alone leaves SelectedRows empty.
            if (gridSlo.SelectedRows.Count == 0)
            {
                MessageBox.Show(this, 
                                "Aby usunąć dane musisz zaznaczyć cały wiersz.\nKliknij na nagłówku wiersza i spróbuj ponownie.", 
                                "Błąd usuwania wiersza",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                // Rows with Tag "N" have never reached the database, so they are removed at once.
                // Loaded rows are only tagged "X" and struck through, and stay in the grid until
                // the save. Tag is never null here, because every row gets "" from SlownikOdswiez
                // or "N" from butDodaj.
                foreach (DataGridViewRow row in gridSlo.SelectedRows)
                {
                    // A row whose first cell is empty is removed without checking its Tag.
                    if (row.Cells[0].Value != null)
                    {
                        // A new row that was never saved needs no DELETE.
                        if (row.Tag.ToString() == "N")
                        {
                            // usunięcie
                            gridSlo.Rows.Remove(row);
                        }
                        else
                        {
                            // flagowanie wiersza przeznaczonego do usunięcia z bazy danych - USUŃ
                            row.Tag = "X";
                            // zmiana formatowania definicji czcionki
                            Font punkty = new System.Drawing.Font(gridSlo.Font.FontFamily, gridSlo.Font.Size, FontStyle.Strikeout);
                            // The strikeout is only a visual marker: SlownikOdswiez replaces the
                            // rows, so the style disappears after a reload.
                            row.DefaultCellStyle.Font = punkty;
                            // A pending deletion counts as an unsaved change.
                            butOK.Enabled = true;
                        }
                    }
                    else 
                    {
                        // usunięcie pustego wiersza
                        gridSlo.Rows.Remove(row);
                    }
                }
            }
        }

        // zdarzenie zmiany stanu wartości w komórce
        private void gridSlo_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Index -1 means the header row, which holds no data to flag.
            if (e.RowIndex < 0)
            { 
                return;
            }
            // flagowanie wiersza przeznaczonego do edycji w bazie danych - UPDATE
            if (gridSlo.Rows[e.RowIndex].Tag == null)
            {
                // An unbound row that somehow lacks a Tag is treated as edited, so ToString below
                // never meets null.
                gridSlo.Rows[e.RowIndex].Tag = "E";
            }
            // Every Tag other than "N" ("", "E" or "X") becomes "E". New rows keep "N" so that
            // they are still saved with an INSERT.
            if (gridSlo.Rows[e.RowIndex].Tag.ToString() != "N")
            {
                // jeżeli wiersz nie jest nowym wierszem
                gridSlo.Rows[e.RowIndex].Tag = "E";
            }
            // Mono nie zgłasza CurrentCellDirtyStateChanged, więc zmiana wartości włącza [Zapisz] tutaj
            butOK.Enabled = true;
        }

        // zdarzenie odświerzania wierszy na gridzie
        private void mnuSloOdswiez_Click(object sender, EventArgs e)
        {
            // Reloads from the database and throws away any flagged, unsaved rows.
            SlownikOdswiez();
        }

        // zdarzenie z menu podręcznego gridu
        private void mnuSlownik_Opening(object sender, CancelEventArgs e)
        {
            // Matches the whole-row rule in butUsun_Click, so [Usuń] in the menu is only enabled
            // when it can act.
            if (gridSlo.SelectedRows.Count > 0)
            {
                mnuSloUsun.Enabled = true;
            }
            else
            {
                mnuSloUsun.Enabled = false;
            }
        }

        // zdarzenie z menu podręcznego gridu 
        private void mnuSloDodaj_Click(object sender, EventArgs e)
        {
            // Shares the add logic with the button.
            butDodaj_Click(sender, e);
        }

        // zdarzenie z menu podręcznego gridu 
        private void mnuSloUsun_Click(object sender, EventArgs e)
        {
            // Shares the delete logic with the button, including its warning.
            butUsun_Click(sender, e);
        }

        // zdarzenie wcisnięcia przycisku Anuluj/Zamknij
        private void butAnuluj_Click(object sender, EventArgs e)
        {
            // [Zapisz] being enabled means there are unsaved changes. The first click reverts them
            // by reloading, which also disables [Zapisz]; a second click then closes the form.
            if (butOK.Enabled == true)
            {
                // odświeżenie zestawu danych pobranych z bazy danych
                SlownikOdswiez();
            }
            else
            {
                // The form disposes itself after closing.
                this.Close();
                this.Dispose();
            }
        }

        // zdarzenie wciśnięcia przycisku [Zapisz]
        private void butOK_Click(object sender, EventArgs e)
        {
            // Cached lists and the owner's period label are refreshed only when every statement
            // succeeded.
            if (SlownikZapisz())
            {
                // wywołanie metody odświeżającej tablicę słownikową (załadowaną w pamięci komputera)
                FunSys.ComboBoxRefresh((string)akt_slownik);

                // Changing calculation periods also updates the period text in the main window.
                if (akt_slownik == "slo_okresy_obliczeniowe")
                {
                    // odświeżenie opisu okresu w menu strony głównej
                    mdiMenu owner = (mdiMenu)Owner;
                    // The cast assumes the form was opened with an mdiMenu as its Owner.
                    owner.OdswiezOkres();
                }
            }
        }

        // metoda wspólna dla przycisków: OK, Dalej (Zapisz) 
        private bool SlownikZapisz()
        {
            // status turns false on any failed INSERT or UPDATE, or on an exception. zmiana
            // records whether at least one statement reached the database.
            bool status = true;
            bool zmiana = false;

            // Commits the cell being edited, so its value is part of the row when the rows are
            // read below.
            gridSlo.EndEdit();
            string atrybut;
            
            // An exception stops the loop, and later rows keep their flags.
            try
            {
                // zmiana kursora myszy
                Cursor.Current = Cursors.WaitCursor;

                // Each row is handled in one pass. The three Tag checks are separate ifs, not
                // else-ifs; a successful statement sets the Tag to "", so the later checks skip
                // that row. A failed INSERT leaves "N", which matches neither "E" nor "X".
                foreach (DataGridViewRow row in gridSlo.Rows)
                {
                    // Rows without a Tag are skipped; rows tagged "" match none of the checks
                    // below.
                    if (row.Tag != null)
                    {
                        if (row.Tag.ToString() == "N")
                        {
                            // zdefiniowanie polecenia wstawiającego wiersz
                            atrybut = komINSERT;
                            // Substitution is plain string Replace for each column name, so a
                            // column whose name is the start of another placeholder would also
                            // rewrite part of it. For example, "VALUES (@dni, '@nazwa')" with dni
                            // 14 and nazwa a'b becomes "VALUES (14, 'a''b')".
                            foreach (DataGridViewColumn col in gridSlo.Columns)
                            {
                                // Matches the type names stored in the Tag in Load, such as
                                // "Int16", "Int32" and "Int64".
                                if (col.Tag.ToString().Substring(0, 3) == "Int")
                                {
                                    int ni = 0;
                                    // EditedFormattedValue is the text shown in the cell. Empty or
                                    // non-numeric text, including "(nowy)", becomes SQL null.
                                    if (int.TryParse(row.Cells[col.Name].EditedFormattedValue.ToString(), out ni))
                                    {
                                        atrybut = atrybut.Replace("@" + col.Name, ni.ToString());
                                    }
                                    else
                                    {
                                        atrybut = atrybut.Replace("@" + col.Name, "null");
                                    }
                                }
                                else if (col.Tag.ToString().Substring(0, 4) == "Date")
                                {
                                    // Covers "DateTime" Tags from Load and the "Date" Tags on the
                                    // calendar columns.
                                    DateTime nd = new DateTime();
                                    if (DateTime.TryParse(row.Cells[col.Name].EditedFormattedValue.ToString(), out nd))
                                    {
                                        // The "s" format gives year-month-dayThh:mm:ss. .Date
                                        // zeroes the time, so the value always ends in T00:00:00,
                                        // and the template's quotes wrap it.
                                        atrybut = atrybut.Replace("@" + col.Name, nd.Date.ToString("s"));
                                    }
                                    else
                                    {
                                        // The quoted placeholder, quotes included, is replaced, so
                                        // the SQL receives a bare null rather than the text
                                        // 'null'.
                                        atrybut = atrybut.Replace("'@" + col.Name + "'", "null");
                                    }
                                }
                                else if (col.Tag.ToString() == "Decimal" && row.Cells[col.Name].EditedFormattedValue.ToString().Length == 0)
                                {
                                    // An empty Decimal cell becomes null. A non-empty one falls to
                                    // the last branch and is pasted in as the text the cell shows.
                                    atrybut = atrybut.Replace("@" + col.Name, "null");
                                }
                                else
                                {
                                    // Used for strings and non-empty decimals. Apostrophes are
                                    // doubled so the value stays inside the template's quotes: x'y
                                    // becomes x''y.
                                    atrybut = atrybut.Replace("@" + col.Name, row.Cells[col.Name].EditedFormattedValue.ToString().Replace("'", "''"));
                                }
                            }
                            // wykonanie okreslonej operacji - tablica z Auto numeracją
                            if (tablica.Columns[0].AutoIncrement == true)
                            {
                                // For auto-numbered tables the helper gets both the INSERT and the
                                // MAX query. Any result above zero counts as success.
                                int nowe_id = FunBaza.ExecuteInsertAutoId(atrybut, komMAX);
                                // Clearing the Tag marks the row as sent and keeps the later "E"
                                // and "X" checks from running it again.
                                if (nowe_id > 0)
                                {
                                    // oflagowanie wiersza jako przekazanego do bazy danych
                                    gridSlo.Rows[row.Index].Tag = "";
                                    zmiana = true;
                                }
                                else
                                {
                                    // The row keeps "N", so a later save tries the INSERT again.
                                    status = false;
                                }
                            }
                            else
                            {
                                // Tables keyed by the user send the key typed into the first
                                // column as part of the INSERT.
                                if (FunBaza.ExecuteNonQuery(atrybut))
                                {
                                    // oflagowanie wiersza jako przekazanego do bazy danych
                                    gridSlo.Rows[row.Index].Tag = "";
                                    zmiana = true;
                                }
                                else
                                {
                                    // On failure the row keeps its "N" flag for another attempt.
                                    status = false;
                                }
                            }
                        }

                        // UMODYFIKOWANE WIERSZE
                        if (row.Tag.ToString() == "E")
                        {
                            // zdefiniowanie polecenia aktualizującego wiersz
                            atrybut = komUPDATE;
                            // Uses the same conversions as the INSERT, so an UPDATE fills its
                            // placeholders the same way.
                            foreach (DataGridViewColumn col in gridSlo.Columns)
                            {
                                if (col.Tag.ToString().Substring(0, 3) == "Int")
                                {
                                    int ni = 0;
                                    if (int.TryParse(row.Cells[col.Name].EditedFormattedValue.ToString(), out ni))
                                    {
                                        atrybut = atrybut.Replace("@" + col.Name, ni.ToString());
                                    }
                                    else
                                    {
                                        atrybut = atrybut.Replace("@" + col.Name, "null");
                                    }
                                }
                                else if (col.Tag.ToString().Substring(0, 4) == "Date")
                                {
                                    DateTime nd = new DateTime();
                                    if (DateTime.TryParse(row.Cells[col.Name].EditedFormattedValue.ToString(), out nd))
                                    {
                                        atrybut = atrybut.Replace("@" + col.Name, nd.Date.ToString("s"));
                                    }
                                    else
                                    {
                                        atrybut = atrybut.Replace("'@" + col.Name + "'", "null");
                                    }
                                }
                                else if (col.Tag.ToString() == "Decimal" && row.Cells[col.Name].EditedFormattedValue.ToString().Length == 0)
                                {
                                    atrybut = atrybut.Replace("@" + col.Name, "null");
                                }
                                else
                                {
                                    atrybut = atrybut.Replace("@" + col.Name, row.Cells[col.Name].EditedFormattedValue.ToString().Replace("'", "''"));
                                }
                            }

                            // wykonanie okreslonej operacji za pomocą procedury uniwersalnej
                            if (FunBaza.ExecuteNonQuery(atrybut))
                            {
                                // oflagowanie wiersza jako przekazanego do bazy danych
                                gridSlo.Rows[row.Index].Tag = "";
                                // A successful UPDATE clears the flag, so the row is not sent
                                // again.
                                zmiana = true;
                            }
                            else
                            {
                                // The row stays "E", [Zapisz] stays enabled, and no reload
                                // happens.
                                status = false;
                            }
                        }

                        // USUNIĘTE WIERSZE
                        if (row.Tag.ToString() == "X")
                        {
                            // zdefiniowanie polecenia usuwającego wiersz
                            atrybut = komDELETE;
                            // Deletes convert only integer columns; every other type, dates
                            // included, goes in as quoted-safe text.
                            foreach (DataGridViewColumn col in gridSlo.Columns)
                            {
                                // Integer keys go in unquoted, matching templates like "WHERE
                                // grupa_id = @grupa_id".
                                if (col.Tag.ToString().Substring(0,3) == "Int")
                                {
                                    int ni = 0;
                                    if (int.TryParse(row.Cells[col.Name].EditedFormattedValue.ToString(), out ni))
                                    {
                                        atrybut = atrybut.Replace("@" + col.Name, ni.ToString());
                                    }
                                    else
                                    {
                                        atrybut = atrybut.Replace("@" + col.Name, "null");
                                    }
                                }
                                else
                                {
                                    // Text keys such as wal_id go into the template's quoted
                                    // '@wal_id'.
                                    atrybut = atrybut.Replace("@" + col.Name, row.Cells[col.Name].EditedFormattedValue.ToString().Replace("'", "''"));
                                }
                            }
                            // wykonanie okreslonej operacji za pomocą procedury uniwersalnej
                            if (FunBaza.ExecuteNonQuery(atrybut))
                            {
                                // oflagowanie wiersza jako usuniętego
                                gridSlo.Rows[row.Index].Tag = "";
                                // Only success is recorded here; the DELETE has no else that
                                // clears status.
                                zmiana = true;
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // przywrócenie kursora myszy
                Cursor.Current = Cursors.Default;
                // Counts the whole save as failed, so no reload runs and [Zapisz] stays enabled.
                status = false;
                FunError.ErrorHandler(err, "Błąd zapisu danych", "Tablica: " + tablica.TableName);
            }

            // odświeżenie wierszy w gridzie
            if (zmiana & status)
            {
                // Reloads only when something was written and nothing failed. After a failure the
                // grid keeps its flagged rows so the user can retry.
                SlownikOdswiez();
            }

            // Blocks the UI thread for 200 ms before the button state is updated.
            Thread.Sleep(200);
            // [Zapisz] stays enabled after a failure, so [Anuluj] still treats the changes as
            // unsaved.
            butOK.Enabled = !status;

            // przywrócenie kursora myszy
            Cursor.Current = Cursors.Default;

            // butOK_Click uses this result to decide whether to refresh cached lists.
            return status;
        }

        // odświeżenie wyników w tabeli
        private void SlownikOdswiez()
        {
            // Clears both copies. Without tablica.Clear, Fill would keep rows that were deleted in
            // the database, because the primary key read by FillSchema makes Fill merge into the
            // existing rows.
            gridSlo.Rows.Clear();
            tablica.Clear();
            adapter.Fill(tablica);
            // transpozycja wyników zapytania do definicji grida
            foreach (DataRow row in tablica.Rows)
            {
                // CreateCells fills the cells by position from ItemArray, so the grid columns must
                // stay in the SELECT's column order. SlownikNaglowki keeps that order when it
                // swaps columns.
                DataGridViewRow wiersz = new DataGridViewRow();
                wiersz.CreateCells(gridSlo, row.ItemArray);
                // "" marks an unchanged row, which SlownikZapisz skips and CellValueChanged turns
                // into "E".
                wiersz.Tag = "";
                gridSlo.Rows.Add(wiersz);
            }
            // blokada edytowania kluczy w pierwszej kolumnie
            gridSlo.Columns[0].ReadOnly = true;
            // wyłączenie przycisku [Zapisz]
            butOK.Enabled = false;
        }

        // zdarzenie zaistniałe kiedy użytkownik zmienia wartość w komórce gridu
        private void gridSlo_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Any edit that dirties a cell counts as an unsaved change.
            butOK.Enabled = true;
        }

        // zdarzenie zaistniałe podczas rozpoczęcia edycji komurki gridu
        private void gridSlo_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Mono zgłasza zdarzenie także bez kontrolki edycji (np. dla komórki listy)
            if (e.Control != null) e.Control.KeyPress += Control_KeyPress;
        }

        // zdarzenie wchwycenia naciśnięcia przycisku z klawuatury
        void Control_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Filters typed keys by the column's Format. "N0" (wartosc, dni) allows only digits;
            // other formats starting with "N" also allow one dot. Columns with an empty Format get
            // no filtering, since IndexOf returns -1.
            if (gridSlo.Columns[gridSlo.CurrentCell.ColumnIndex].DefaultCellStyle.Format.IndexOf("N0") == 0)
            {
                // Control characters such as Backspace still pass, so digits can be deleted.
                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                {
                    // Handled = true drops the key before it reaches the text box.
                    e.Handled = true;
                    return;
                }
            }
            else if(gridSlo.Columns[gridSlo.CurrentCell.ColumnIndex].DefaultCellStyle.Format.IndexOf("N") == 0)
            {
                // tylko liczby oraz kropka dziesiętna
                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != '.'))
                {
                    // Blocks anything that is not a digit, a dot or a control key.
                    e.Handled = true;
                }

                // jeżeli taka był już wprowadzona, zostaje zablokowana
                if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
                {
                    // A second dot is blocked by checking the text already in the editing TextBox.
                    e.Handled = true;
                }
            }
        }
        
        // zdarzenie błędu danych dostarczonych do grida
        private void gridSlo_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // For date columns, today's date in the current culture's short format is shown as the
            // pattern to follow.
            if (this.gridSlo.Columns[e.ColumnIndex].ValueType == typeof(DateTime))
            {
                MessageBox.Show(this,
                                "Wprowadź datę w formacie: " + DateTime.Now.ToShortDateString() + " i spróbuj ponownie.",
                                "Błąd formatowania danych",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            else
            {
                // Other conversion errors show the exception text as it is.
                MessageBox.Show(this,
                                e.Exception.Message,
                                "Błąd formatowania danych",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        // metoda ustawiająca parametry interfejsu użytkownika
        private void SlownikUstaw()
        {
            // korekta szerokości okna
            int poprawka = 0;
            // Widens the window for tables with more or wider columns: the width is 400 +
            // poprawka, so slo_rachunki_bankowe opens 750 pixels wide.
            if (akt_slownik == "slo_formy_platnosci")
            {
                // slo_formy_platnosci has four columns.
                poprawka = 200;
            }
            if (akt_slownik == "slo_operatorzy_pocztowi")
            {
                // slo_operatorzy_pocztowi has a wide contact column.
                poprawka = 100;
            }
            if (akt_slownik == "slo_rachunki_bankowe")
            {
                // slo_rachunki_bankowe has the most columns, so it gets the largest extra width.
                poprawka = 350;
            }

            // schowanie grida 2
            splitSLOWNIK.Panel2Collapsed = true;
            // użycie wszystkich elementów przestrzeni roboczej
            gridSlo.ReadOnly = false;
            // At this point the grid still holds the designer's two columns. Load clears them and
            // builds new ones afterwards, and SlownikOdswiez re-applies the read-only lock on
            // column 0.
            gridSlo.Columns[0].ReadOnly = true; 
            // definiowanie szerokości okna
            this.Width = 400 + poprawka;
        }

        // metoda definiująca komendy do pobierania i zapisu danych
        private void SlownikKomendy()
        {
            // Each branch sets all five SQL strings for one table. A name matching no branch
            // leaves them all empty.
            if (akt_slownik == "slo_kontrahenci_grupy")
            {
                // definiowanie zapytań SQL
                komSELECT = "SELECT grupa_id, nazwa FROM slo_kontrahenci_grupy ORDER BY grupa_id ";
                // For auto-numbered tables, the MAX query reads the current highest key.
                komMAX = "SELECT max(grupa_id) FROM slo_kontrahenci_grupy ";
                komINSERT = "INSERT INTO slo_kontrahenci_grupy (grupa_id, nazwa) VALUES (@nowe_id, '@nazwa')";
                komUPDATE = "UPDATE slo_kontrahenci_grupy SET nazwa = '@nazwa' WHERE grupa_id = @grupa_id ";
                komDELETE = "DELETE slo_kontrahenci_grupy WHERE grupa_id = @grupa_id ";
            }
            else if (akt_slownik == "slo_przedstawiciele_grupy")
            {
                // definiowanie zapytań SQL
                komSELECT = "SELECT grupa_id, nazwa FROM slo_przedstawiciele_grupy ORDER BY grupa_id ";
                komMAX = "SELECT max(grupa_id) FROM slo_przedstawiciele_grupy ";
                komINSERT = "INSERT INTO slo_przedstawiciele_grupy (grupa_id, nazwa) VALUES (@nowe_id, '@nazwa')";
                komUPDATE = "UPDATE slo_przedstawiciele_grupy SET nazwa = '@nazwa' WHERE grupa_id = @grupa_id ";
                komDELETE = "DELETE slo_przedstawiciele_grupy WHERE grupa_id = @grupa_id ";
            }
            else if (akt_slownik == "slo_waluty")
            {
                // definiowanie zapytań SQL
                komSELECT = "SELECT wal_id, nazwa FROM slo_waluty ORDER BY wal_id ";
                // Waluty are keyed by a typed symbol, so there is no MAX query, and the key
                // placeholders are quoted as text.
                komMAX = "";
                komINSERT = "INSERT INTO slo_waluty (wal_id, nazwa) VALUES ('@wal_id', '@nazwa')";
                komUPDATE = "UPDATE slo_waluty SET nazwa = '@nazwa' WHERE wal_id = '@wal_id' ";
                komDELETE = "DELETE slo_waluty WHERE wal_id = '@wal_id' ";
            }
            else if (akt_slownik == "slo_stawki_vat")
            {
                // definiowanie zapytań SQL
                komSELECT = "SELECT vat_id, wartosc, nazwa FROM slo_stawki_vat ORDER BY vat_id ";
                komMAX = "";
                // wartosc is unquoted, so it is sent as a number; an empty Decimal cell becomes
                // null in SlownikZapisz.
                komINSERT = "INSERT INTO slo_stawki_vat (vat_id, wartosc, nazwa) VALUES ('@vat_id', @wartosc, '@nazwa')";
                komUPDATE = "UPDATE slo_stawki_vat SET wartosc = @wartosc, nazwa = '@nazwa' WHERE vat_id = '@vat_id' ";
                komDELETE = "DELETE slo_stawki_vat WHERE vat_id = '@vat_id' ";
            }
            else if (akt_slownik == "slo_jednostki_miary")
            {
                // definiowanie zapytań SQL
                komSELECT = "SELECT jed_id, nazwa FROM slo_jednostki_miary ORDER BY jed_id ";
                komMAX = "";
                komINSERT = "INSERT INTO slo_jednostki_miary (jed_id, nazwa) VALUES ('@jed_id', '@nazwa')";
                komUPDATE = "UPDATE slo_jednostki_miary SET nazwa = '@nazwa' WHERE jed_id = '@jed_id' ";
                komDELETE = "DELETE slo_jednostki_miary WHERE jed_id = '@jed_id' ";
            }
            else if (akt_slownik == "slo_wyrozniki")
            {
                // definiowanie zapytań SQL
                komSELECT = "SELECT wyr_id, nazwa FROM slo_wyrozniki WHERE rodzaj = '" + akt_opcja + "' ORDER BY wyr_id ";
                // The rodzaj filter in every statement keeps each option's entries, and its
                // highest wyr_id, separate.
                komMAX = "SELECT max(wyr_id) FROM slo_wyrozniki WHERE rodzaj = '" + akt_opcja + "'";
                komINSERT = "INSERT INTO slo_wyrozniki (wyr_id, nazwa, rodzaj) VALUES (@nowe_id, '@nazwa', '" + akt_opcja + "')";
                komUPDATE = "UPDATE slo_wyrozniki SET nazwa = '@nazwa' WHERE wyr_id = @wyr_id AND rodzaj = '" + akt_opcja + "' ";
                komDELETE = "DELETE slo_wyrozniki WHERE wyr_id = @wyr_id AND rodzaj = '" + akt_opcja + "' ";
            }
            else if (akt_slownik == "slo_terminy_odpowiedzi")
            {
                // definiowanie zapytań SQL
                komSELECT = "SELECT dni, nazwa FROM slo_terminy_odpowiedzi ORDER BY dni ";
                komMAX = "";
                // dni is both the key and the number typed by the user; it has no quotes, so it
                // goes in as an integer.
                komINSERT = "INSERT INTO slo_terminy_odpowiedzi (dni, nazwa) VALUES (@dni, '@nazwa')";
                komUPDATE = "UPDATE slo_terminy_odpowiedzi SET nazwa = '@nazwa' WHERE dni = @dni ";
                komDELETE = "DELETE slo_terminy_odpowiedzi WHERE dni = @dni";
            }
            else if (akt_slownik == "db_users_grupy")
            {
                // definiowanie zapytań SQL
                komSELECT = "SELECT grupa_id, nazwa, symbol FROM db_users_grupy ORDER BY grupa_id ";
                // db_users_grupy is auto-numbered like the other *_grupy tables, with an extra
                // symbol column.
                komMAX = "SELECT max(grupa_id) FROM db_users_grupy ";
                komINSERT = "INSERT INTO db_users_grupy (grupa_id, nazwa, symbol) VALUES (@nowe_id, '@nazwa', '@symbol')";
                komUPDATE = "UPDATE db_users_grupy SET nazwa = '@nazwa', symbol = '@symbol' WHERE grupa_id = @grupa_id ";
                komDELETE = "DELETE db_users_grupy WHERE grupa_id = @grupa_id ";
            }
            else if (akt_slownik == "slo_operatorzy_pocztowi")
            {
                // definiowanie zapytań SQL
                komSELECT = "SELECT oper_id, nazwa, kontakt FROM slo_operatorzy_pocztowi ORDER BY oper_id ";
                komMAX = "SELECT max(oper_id) FROM slo_operatorzy_pocztowi ";
                komINSERT = "INSERT INTO slo_operatorzy_pocztowi (oper_id, nazwa, kontakt) VALUES (@nowe_id, '@nazwa','@kontakt')";
                komUPDATE = "UPDATE slo_operatorzy_pocztowi SET nazwa = '@nazwa', kontakt = '@kontakt' WHERE oper_id = @oper_id ";
                komDELETE = "DELETE slo_operatorzy_pocztowi WHERE oper_id = @oper_id ";
            }
            else if (akt_slownik == "slo_dostawcy_dokumentow")
            {
                // definiowanie zapytań SQL
                komSELECT = "SELECT dos_id, nazwa, symbol FROM slo_dostawcy_dokumentow ORDER BY dos_id ";
                komMAX = "SELECT max(dos_id) FROM slo_dostawcy_dokumentow ";
                komINSERT = "INSERT INTO slo_dostawcy_dokumentow (dos_id, nazwa, symbol) VALUES (@nowe_id, '@nazwa','@symbol')";
                komUPDATE = "UPDATE slo_dostawcy_dokumentow SET nazwa = '@nazwa', symbol = '@symbol' WHERE dos_id = @dos_id ";
                komDELETE = "DELETE slo_dostawcy_dokumentow WHERE dos_id = @dos_id ";
            }
            else if (akt_slownik == "slo_formy_platnosci")
            {
                // definiowanie zapytań SQL
                komSELECT = "SELECT plat_id, nazwa, dni, opis FROM slo_formy_platnosci ORDER BY plat_id ";
                komMAX = "SELECT max(plat_id) FROM slo_formy_platnosci ";
                // dni is an unquoted numeric value here, while nazwa and opis are quoted text.
                komINSERT = "INSERT INTO slo_formy_platnosci (plat_id, nazwa, dni, opis) VALUES (@nowe_id, '@nazwa', @dni, '@opis')";
                komUPDATE = "UPDATE slo_formy_platnosci SET nazwa = '@nazwa', dni = @dni, opis = '@opis' WHERE plat_id = @plat_id ";
                komDELETE = "DELETE slo_formy_platnosci WHERE plat_id = @plat_id ";
            }
            else if (akt_slownik == "slo_okresy_obliczeniowe")
            {
                // definiowanie zapytań SQL
                komSELECT = "SELECT okres_id, nazwa, data_od, data_do FROM slo_okresy_obliczeniowe ORDER BY okres_id ";
                komMAX = "SELECT max(okres_id) FROM slo_okresy_obliczeniowe ";
                // The date placeholders are quoted; when a date fails to parse, SlownikZapisz
                // swaps the quoted placeholder for a bare null.
                komINSERT = "INSERT INTO slo_okresy_obliczeniowe (okres_id, nazwa, data_od, data_do) VALUES (@nowe_id, '@nazwa', '@data_od', '@data_do')";
                komUPDATE = "UPDATE slo_okresy_obliczeniowe SET nazwa = '@nazwa', data_od = '@data_od', data_do = '@data_do' WHERE okres_id = @okres_id ";
                komDELETE = "DELETE slo_okresy_obliczeniowe WHERE okres_id = @okres_id ";
            }
            else if (akt_slownik == "slo_rachunki_bankowe")
            {
                // sprawdzenie czy ustawiona jest waluta w parametrach bazy danych
                if (ParBaza.KosztyWaluta.Length == 0)
                {
                    // A bank account list needs the cost currency, which is read from
                    // ParBaza.KosztyWaluta.
                    MessageBox.Show(this,
                                    "Przed zdefiniowaniem rachunków bankowych musisz wprowadzić walutę - menu Narzędzia, Parametry bazy, Parametry struktury kosztów, Symbol waluty kosztów",
                                    "Brak wymaganych danych",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                }
                // definiowanie zapytań SQL
				komSELECT = "SELECT rach_id, nazwa, bank, rachunek, '" + ParBaza.KosztyWaluta + "' As wal_id, "
                            + "plik_format "
                            + "FROM slo_rachunki_bankowe ORDER BY rach_id ";
                // wal_id in the SELECT is a literal taken from ParBaza.KosztyWaluta, not a stored
                // column, so the INSERT and UPDATE leave it out.
                komMAX = "SELECT max(rach_id) FROM slo_rachunki_bankowe ";
                komINSERT = "INSERT INTO slo_rachunki_bankowe (rach_id, nazwa, bank, rachunek, plik_format) "
                            + "VALUES (@nowe_id, '@nazwa', '@bank', '@rachunek', '@plik_format')";
                komUPDATE = "UPDATE slo_rachunki_bankowe SET nazwa = '@nazwa', bank = '@bank', rachunek = '@rachunek', plik_format = '@plik_format' "
                            + "WHERE rach_id = @rach_id ";
                komDELETE = "DELETE slo_rachunki_bankowe WHERE rach_id = @rach_id ";
            }
        }

        // metoda definiująca wyglad grida z tabeli słownikowej
        private void SlownikNaglowki()
        {
            // Runs after the grid columns exist. It also sets the DataTable flags that
            // butDodaj_Click and SlownikZapisz read from column 0.
            if (akt_slownik == "slo_kontrahenci_grupy")
            {
                this.Text = "Grupy kontrahentów";

                // auto numeracja kluczy głównych tablicy
                tablica.Columns["grupa_id"].AutoIncrement = true;
                // Auto-numbered keys are right-aligned and locked; the user never types them.
                gridSlo.Columns["grupa_id"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridSlo.Columns["grupa_id"].ReadOnly = true;
                gridSlo.Columns["grupa_id"].HeaderCell.Value = "Nr (auto)";

                // definicja szerokości kolumny - rozciągnięcie kolumny na cały panel
                gridSlo.Columns["nazwa"].HeaderCell.Value = "Nazwa grupy kontrahentów";
                // The name column takes up the space the other columns leave.
                gridSlo.Columns["nazwa"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            else if (akt_slownik == "slo_przedstawiciele_grupy")
            {
                this.Text = "Grupy przedstawicieli";

                // auto numeracja kluczy głównych tablicy
                tablica.Columns["grupa_id"].AutoIncrement = true;
                gridSlo.Columns["grupa_id"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridSlo.Columns["grupa_id"].ReadOnly = true;
                gridSlo.Columns["grupa_id"].HeaderCell.Value = "Nr (auto)";

                // definicja szerokości kolumny - rozciągnięcie kolumny na cały panel
                gridSlo.Columns["nazwa"].HeaderCell.Value = "Nazwa grupy przedstawicieli kontrahentów";
                gridSlo.Columns["nazwa"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            else if (akt_slownik == "slo_waluty")
            {
                this.Text = "Waluty";

                // definiowanie kluczy głównych tablicy
                tablica.Columns["wal_id"].AutoIncrement = false;
                // Typed symbol keys are centred and stay editable only while a new row is being
                // added.
                gridSlo.Columns["wal_id"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridSlo.Columns["wal_id"].HeaderCell.Value = "Symbol";

                // definicja szerokości kolumny - rozciągnięcie kolumny na cały panel
                gridSlo.Columns["nazwa"].HeaderCell.Value = "Nazwa waluty";
                gridSlo.Columns["nazwa"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            else if (akt_slownik == "slo_stawki_vat")
            {
                this.Text = "Stawki podatku VAT";

                // definiowanie kluczy głównych tablicy
                tablica.Columns["vat_id"].AutoIncrement = false;
                gridSlo.Columns["vat_id"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridSlo.Columns["vat_id"].HeaderCell.Value = "Symbol";
                // The header marks wartosc as a percentage.
                gridSlo.Columns["wartosc"].HeaderCell.Value = "Wartość [%]";
                // The "N0" format turns on the digits-only key filter in Control_KeyPress.
                gridSlo.Columns["wartosc"].DefaultCellStyle.Format = "N0";

                // definicja szerokości kolumny - rozciągnięcie kolumny na cały panel
                gridSlo.Columns["nazwa"].HeaderCell.Value = "Nazwa stawki";
                gridSlo.Columns["nazwa"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            else if (akt_slownik == "slo_jednostki_miary")
            {
                this.Text = "Jednostki miary";

                // definiowanie kluczy głównych tablicy
                tablica.Columns["jed_id"].AutoIncrement = false;
                gridSlo.Columns["jed_id"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridSlo.Columns["jed_id"].HeaderCell.Value = "Symbol";

                // definicja szerokości kolumny - rozciągnięcie kolumny na cały panel
                gridSlo.Columns["nazwa"].HeaderCell.Value = "Nazwa jednostki miary";
                gridSlo.Columns["nazwa"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            else if (akt_slownik == "slo_wyrozniki")
            {
                this.Text = "Wyróżniki księgowe";
                // IndexOf > 0 counts only matches after the first character. For an option text
                // "a_zak_2", "zak" is at index 2, so " zakupu" is added, and "2" is at index 6, so
                // " 2" is added too.
                if (akt_opcja.IndexOf("zak") > 0)
                {
                    this.Text += " zakupu";
                }
                if (akt_opcja.IndexOf("1") > 0)
                {
                    this.Text += " 1";
                }
                if (akt_opcja.IndexOf("2") > 0)
                {
                    this.Text += " 2";
                }

                // auto numeracja kluczy głównych tablicy
                tablica.Columns["wyr_id"].AutoIncrement = true;
                // Unlike the other auto-numbered tables, wyr_id is centred and is not set
                // read-only here; the lock on column 0 comes from SlownikUstaw and SlownikOdswiez.
                gridSlo.Columns["wyr_id"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridSlo.Columns["wyr_id"].HeaderCell.Value = "Nr (auto)";

                // definicja szerokości kolumny - rozciągnięcie kolumny na cały panel
                gridSlo.Columns["nazwa"].HeaderCell.Value = "Nazwa wyróżnika (konta)";
                gridSlo.Columns["nazwa"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            else if (akt_slownik == "slo_terminy_odpowiedzi")
            {
                this.Text = "Terminy odpowiedzi";

                // definiowanie kluczy głównych tablicy
                tablica.Columns["dni"].AutoIncrement = false;
                gridSlo.Columns["dni"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // The key of this table is the number of days itself.
                gridSlo.Columns["dni"].HeaderCell.Value = "Dni";

                // definicja szerokości kolumny - rozciągnięcie kolumny na cały panel
                gridSlo.Columns["nazwa"].HeaderCell.Value = "Nazwa terminu";
                gridSlo.Columns["nazwa"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            else if (akt_slownik == "db_users_grupy")
            {
                this.Text = "Grupy pracowników";

                // auto numeracja kluczy głównych tablicy
                tablica.Columns["grupa_id"].AutoIncrement = true;
                gridSlo.Columns["grupa_id"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridSlo.Columns["grupa_id"].ReadOnly = true;
                gridSlo.Columns["grupa_id"].HeaderCell.Value = "Nr (auto)";

                // definicja szerokości kolumny - rozciągnięcie kolumny na cały panel
                gridSlo.Columns["nazwa"].HeaderCell.Value = "Nazwa grupy pracowników (komórka organizacyjna)";
                gridSlo.Columns["nazwa"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                // The symbol column keeps its default width.
                gridSlo.Columns["symbol"].HeaderCell.Value = "Symbol";
            }
            else if (akt_slownik == "slo_operatorzy_pocztowi")
            {
                this.Text = "Operatorzy pocztowi";

                // auto numeracja kluczy głównych tablicy
                tablica.Columns["oper_id"].AutoIncrement = true;
                gridSlo.Columns["oper_id"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridSlo.Columns["oper_id"].ReadOnly = true;
                gridSlo.Columns["oper_id"].HeaderCell.Value = "Nr (auto)";

                // definicja szerokości kolumny - rozciągnięcie kolumny na cały panel
                gridSlo.Columns["nazwa"].HeaderCell.Value = "Nazwa dostawcy, odbiorcy poczty";
                // With fill weights of 30 and 70, nazwa gets 30% of the fill space and kontakt
                // 70%.
                gridSlo.Columns["nazwa"].FillWeight = 30;
                gridSlo.Columns["nazwa"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                gridSlo.Columns["kontakt"].HeaderCell.Value = "Kontakt (telefon, e-mail)";
                gridSlo.Columns["kontakt"].FillWeight = 70;
                gridSlo.Columns["kontakt"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            else if (akt_slownik == "slo_dostawcy_dokumentow")
            {
                this.Text = "Dostawcy dokumentów";

                // auto numeracja kluczy głównych tablicy
                tablica.Columns["dos_id"].AutoIncrement = true;
                gridSlo.Columns["dos_id"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridSlo.Columns["dos_id"].ReadOnly = true;
                gridSlo.Columns["dos_id"].HeaderCell.Value = "Nr (auto)";

                // definicja szerokości kolumny - rozciągnięcie kolumny na cały panel
                gridSlo.Columns["nazwa"].HeaderCell.Value = "Nazwa dostawcy dokumentów";
                // Reversed here: nazwa takes 70% of the fill space and symbol 30%.
                gridSlo.Columns["nazwa"].FillWeight = 70;
                gridSlo.Columns["nazwa"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                gridSlo.Columns["symbol"].HeaderCell.Value = "Symbol";
                gridSlo.Columns["symbol"].FillWeight = 30;
                gridSlo.Columns["symbol"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            else if (akt_slownik == "slo_formy_platnosci")
            {
                this.Text = "Formy płatności";

                // auto numeracja kluczy głównych tablicy
                tablica.Columns["plat_id"].AutoIncrement = true;
                gridSlo.Columns["plat_id"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridSlo.Columns["plat_id"].ReadOnly = true;
                gridSlo.Columns["plat_id"].HeaderCell.Value = "Nr (auto)";

                // definicja szerokości kolumny - rozciągnięcie kolumny na cały panel
                gridSlo.Columns["nazwa"].HeaderCell.Value = "Nazwa formy płatności";
                gridSlo.Columns["nazwa"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                gridSlo.Columns["dni"].HeaderCell.Value = "Odroczenie [dni]";
                // "N0" limits typing in the deferral days to digits.
                gridSlo.Columns["dni"].DefaultCellStyle.Format = "N0";
                gridSlo.Columns["opis"].HeaderCell.Value = "Nazwa opisowa formy płatności";
                gridSlo.Columns["opis"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            else if (akt_slownik == "slo_okresy_obliczeniowe")
            {
                this.Text = "Okresy obliczeniowe";

                // auto numeracja kluczy głównych tablicy
                tablica.Columns["okres_id"].AutoIncrement = true;
                gridSlo.Columns["okres_id"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridSlo.Columns["okres_id"].ReadOnly = true;
                gridSlo.Columns["okres_id"].HeaderCell.Value = "Nr (auto)";
                // definicja szerokości kolumny - rozciągnięcie kolumny na cały panel
                gridSlo.Columns["nazwa"].HeaderCell.Value = "Nazwa okresu";
                gridSlo.Columns["nazwa"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                gridSlo.Columns["data_od"].HeaderCell.Value = "Od dnia [data]";
                // Columns with a DateTime ValueType get the date-pattern message in
                // gridSlo_DataError.
                gridSlo.Columns["data_od"].ValueType = typeof(DateTime);
                gridSlo.Columns["data_od"].DefaultCellStyle.Format = "d";

                // The text column is swapped for a CalendarColumn that reuses the old header cell.
                CalendarColumn cData_od = new CalendarColumn();
                cData_od.Name = "data_od";
                cData_od.HeaderCell = gridSlo.Columns["data_od"].HeaderCell;
                // A new column has no Tag, and SlownikZapisz calls col.Tag.ToString() on every
                // column, so it must be set. "Date" selects the date branch there.
                cData_od.Tag = "Date";
                // Removing a column and adding it back moves it to the end: the order becomes
                // okres_id, nazwa, data_do, data_od.
                gridSlo.Columns.Remove("data_od");
                gridSlo.Columns.Add(cData_od);

                gridSlo.Columns["data_do"].HeaderCell.Value = "Do dnia [data]";
                gridSlo.Columns["data_do"].ValueType = typeof(DateTime);
                gridSlo.Columns["data_od"].DefaultCellStyle.Format = "d";

                CalendarColumn cData_do = new CalendarColumn();
                cData_do.Name = "data_do";
                cData_do.HeaderCell = gridSlo.Columns["data_do"].HeaderCell;
                cData_do.Tag = "Date";
                // Moving data_do to the end as well restores okres_id, nazwa, data_od, data_do,
                // which matches the SELECT order that CreateCells relies on.
                gridSlo.Columns.Remove("data_do");
                gridSlo.Columns.Add(cData_do);
            }
            else if (akt_slownik == "slo_rachunki_bankowe")
            {
                this.Text = "Rachuni bankowe";

                // auto numeracja kluczy głównych tablicy
                tablica.Columns["rach_id"].AutoIncrement = true;
                gridSlo.Columns["rach_id"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridSlo.Columns["rach_id"].ReadOnly = true;
                gridSlo.Columns["rach_id"].HeaderCell.Value = "Nr (auto)";
                // Narrows the key column from the 80 set in Load.
                gridSlo.Columns["rach_id"].Width = 50;

                // definicja szerokości kolumny - rozciągnięcie kolumny na cały panel
                gridSlo.Columns["nazwa"].HeaderCell.Value = "Nazwa rachunku";
                gridSlo.Columns["nazwa"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                gridSlo.Columns["nazwa"].FillWeight = 30;

                gridSlo.Columns["bank"].HeaderCell.Value = "Nazwa banku";
                gridSlo.Columns["bank"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                gridSlo.Columns["bank"].FillWeight = 30;

                gridSlo.Columns["rachunek"].HeaderCell.Value = "Numer rachunku";
                gridSlo.Columns["rachunek"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                gridSlo.Columns["rachunek"].FillWeight = 40;

                gridSlo.Columns["wal_id"].HeaderCell.Value = "Waluta";
                // The currency comes from parameters, not from the table, so it is display-only.
                gridSlo.Columns["wal_id"].ReadOnly = true;
                gridSlo.Columns["wal_id"].Width = 40;

                // plik_format is the last SELECT column, so the combo box column added at the end
                // keeps the positional order.
                gridSlo.Columns.Remove("plik_format");
                DataGridViewComboBoxColumn cb = new DataGridViewComboBoxColumn();
                // The "String" Tag sends the choice through the text branch of SlownikZapisz,
                // quoted and with apostrophes doubled.
                cb.Tag = "String";
                cb.Name = "plik_format";
                cb.HeaderCell.Value = "Format pliku";
                // The empty first item lets a row have no file format.
                cb.Items.Add("");
                cb.Items.Add("CityHandlowy 1.0");
                cb.Items.Add("BZ WBK MF+ TXT");
                cb.Items.Add("Alior BusinessPro");
                cb.Items.Add("ING Multicash PLI");
                cb.Items.Add("PKO BP ELIXIR-O");
                cb.Items.Add("IPKO ELIXIR-O");
                cb.Items.Add("BS Krapkow.ELIXIR");
                // A fixed width, since the text columns take the remaining space.
                cb.Width = 120;
                gridSlo.Columns.Add(cb);
            }
        }

    }
}
