/*
 * Edits the tree of purchase-document registers stored in the zak_ tables. The tree holds groups
 * of registers, registers with their numbering template, and document definitions with their
 * descriptive fields. Each tree node carries its kind and database id in its ToolTipText:
 * "zakrej12" is register 12, and an id of 0 marks a node not yet saved. Methods pick the kind from
 * Substring(3,3) and the id from Substring(6). Selecting a node first runs BeforeSelect, which
 * offers to save pending edits through RejestrZapisz, then AfterSelect, which lays out the panel
 * for the node's kind and loads its record. The Save button's Enabled state serves as the dirty
 * flag, and a successful save, move or paste rebuilds the whole tree through RejestryOdczyt,
 * reselecting the affected node by its tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Management;
using System.Threading;
using System.Windows.Forms;

namespace Norvedex
{
    public partial class dlgRejestryZak : Form
    {
        /// <summary>
        /// Prefix shared by every table name used here (zak_rejestry, zak_rejestry_grupy,
        /// zak_rejestry_dokumenty, zak_rejestry_dokumenty_pola, zak_dokumenty) and by every node
        /// tag. Because it is three characters long, tags are read with Substring(3,3) for the kind
        /// and Substring(6) for the id.
        /// </summary>
        private string sym_rej = "zak";
        /// <summary>
        /// Name and text of the root node; the root's tag is the prefix plus "par0", so its id
        /// reads as 0.
        /// </summary>
        private string naz_rej = "Rejestry dokumentów";

        /// <summary>
        /// True while code itself changes the tree selection. treeMenu_BeforeSelect returns at once
        /// when it is set, so no save prompt appears and no selection is cancelled; every method
        /// that sets it resets it to false before returning on its normal path.
        /// </summary>
        private bool blok_zapis = false;

        /// <summary>
        /// Bold variant of the form font for the root and for new group nodes; created in the Load
        /// handler before the first tree build, which assigns it.
        /// </summary>
        private Font boldfont;

        ImageList lista16 = new ImageList();
        ImageList listarej = new ImageList();

        public dlgRejestryZak()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Prepares the editor and builds the tree once; with an empty tag the rebuild falls back
        /// to the root node as the selection.
        /// </summary>
        private void dlgKorRejestry_Load(object sender, EventArgs e)
        {
            // The default separator is set first. Its TextChanged handler runs PrzykladoweNumery,
            // which turns Save on, so Save is switched off again on the next line.
            cmbsepar.Text = "/";
            butZapisz.Enabled = false;
            // The designer places the notes group at y 461 in a client area 471 pixels high,
            // almost entirely out of view. Moving it up lays it over the edit controls.
            // UstawRejGrupe shows it only for the root node, when those controls are hidden.
            grpopis.Top = 25;

            // Must exist before RejestryOdczyt runs, because the rebuild assigns it to the root
            // node.
            boldfont = new Font(this.Font, FontStyle.Bold);

            RejestryOdczyt("");
        }

        /// <summary>
        /// Rebuilds the whole tree and reselects a node by tag: the tag passed in if it is not
        /// empty, otherwise the tag of the node selected before the rebuild. Callers pass the tag
        /// of a record just saved, moved or pasted so it stays selected. blok_zapis stays set
        /// during the rebuild so the selection changes made by the builder raise no save prompt.
        /// </summary>
        private void RejestryOdczyt(string node_tag)
        {
            // --- zamrożenie treeMenu

            blok_zapis = true;
            // Tree repaint is frozen here and released by the IntPtr.Zero call at the end; the
            // BeginUpdate/EndUpdate pair below wraps only the node building.
            FunSys.LockWindowUpdate(treeMenu.Handle);

            // --- zapamiętanie aktualnej selekcji

            string osn_sel = "";

            // An explicit tag wins over the current selection. After a save of a new record the
            // current node still carries id 0, so only the tag passed in can point at the real
            // record.
            if (node_tag.Length > 0)
            {
                osn_sel = node_tag;
            }
            else if (treeMenu.SelectedNode != null)
            {
                // The tag has to be read before Nodes.Clear, because the cleared nodes leave the
                // tree.
                osn_sel = treeMenu.SelectedNode.ToolTipText;
            }

            // --- zapamiętanie stanu treeMenu

            List<string> saveMenuState = new List<string>();

            // The tree's current state is captured into a list before clearing and handed to the
            // builder below together with the tag to reselect.
            FunSys.TreeViewToList(treeMenu, ref saveMenuState);
            
            // --- tworzenie raportów

            treeMenu.Nodes.Clear();

            // --- generowanie raportów

            treeMenu.BeginUpdate();

            // Root node; groups and registers without a group hang directly under it.
            TreeNode tn0 = new TreeNode();

            tn0.Name = naz_rej;
            tn0.Text = naz_rej;
            // "par" is the kind UstawRejGrupe treats as the root. The 0 id gives grupa_id 0 when a
            // register is created or dropped directly under the root.
            tn0.ToolTipText = sym_rej + "par0";
            tn0.NodeFont = boldfont;
            tn0.ImageIndex = 5;
            tn0.SelectedImageIndex = 5;
            treeMenu.Nodes.Add(tn0);

            // Fills the tree under the root from the database, given the tag to reselect and the
            // saved state.
            FunProg.TreeMenuRejestryZak(treeMenu, sym_rej, true, tn0, osn_sel, "wszystkie", true, saveMenuState);

            // The fallback selects the root when no node was selected by the builder, so
            // SelectedNode is never null when EnsureVisible runs below. Selecting it fires
            // AfterSelect, which lays out the root panel and loads nothing.
            if (treeMenu.SelectedNode == null)
            {
                blok_zapis = true;
                treeMenu.SelectedNode = tn0;
                blok_zapis = false;
            }

            tn0.ExpandAll();

            treeMenu.EndUpdate();

            treeMenu.SelectedNode.EnsureVisible();
            // Loading the selected node's record fired the change handlers of every control it
            // filled, so Save is switched off only after all of them have run.
            butZapisz.Enabled = false;

            // --- odmrożenie treeMenu

            FunSys.LockWindowUpdate(IntPtr.Zero);
            blok_zapis = false;
        }

        /// <summary>
        /// Adds an unsaved group node under the root, whatever node is selected. Pending edits of
        /// the current node are settled first through the save prompt. When the user cancels or
        /// validation fails, nothing is added.
        /// </summary>
        private void butDodajGrupe_Click(object sender, EventArgs e)
        {
            if (RejestrZapisz(true))
            {
                blok_zapis = true;
                treeMenu.BeginUpdate();

                TreeNode nn = new TreeNode();
                TreeNode root = null;

                // Groups only exist at the first level under the root, so from any deeper node the
                // loop climbs parent links to the root.
                if (treeMenu.SelectedNode.Level == 0)
                {
                    root = treeMenu.SelectedNode;
                }
                else
                {
                    root = treeMenu.SelectedNode.Parent;

                    while (root.Parent != null)
                    {
                        root = root.Parent;
                    }

                }

                // The node is grey until saved; the save rebuilds the tree, and the builder then
                // draws it.
                nn = root.Nodes.Add("(nazwa grupy)");
                nn.NodeFont = boldfont;
                nn.ForeColor = Color.Gray;
                nn.ImageIndex = 0;
                nn.SelectedImageIndex = 0;
                treeMenu.SelectedNode.Expand();
                // Id 0 marks the node as unsaved. butUsun then removes it from the tree only, and
                // RejestrZapisz inserts it instead of updating.
                nn.ToolTipText = sym_rej + "grp0";
                // With blok_zapis set, selecting the new node raises no prompt. AfterSelect still
                // runs and loads group 0, which matches no row and leaves the previous values.
                // RejestrClear then empties them, and setting the name turns Save on.
                treeMenu.SelectedNode = nn;
                RejestrClear();
                txtnazwa.Text = "(nazwa grupy)";
                txtnazwa.Focus();

                treeMenu.EndUpdate();
                blok_zapis = false;
                butZapisz.Enabled = true;
            }
        }

        /// <summary>
        /// Adds an unsaved register node with a default number template, Numer, Miesiąc[2] and
        /// Rok[4]. Placement depends on the selection: next to a selected register, next to the
        /// register owning a selected document, or inside a selected group or the root.
        /// </summary>
        private void butDodajRejestr_Click(object sender, EventArgs e)
        {
            if (RejestrZapisz(true))
            {
                blok_zapis = true;
                treeMenu.BeginUpdate();
                TreeNode nn = new TreeNode();

                // Next to a selected register, the new one goes into the same parent. From a
                // document it climbs two levels, past the document's register, to that register's
                // group or the root.
                if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "rej")
                {
                    nn = treeMenu.SelectedNode.Parent.Nodes.Add("(nazwa rejestru)");
                    treeMenu.SelectedNode.Parent.Expand();
                }
                else if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "dok")
                {
                    nn = treeMenu.SelectedNode.Parent.Parent.Nodes.Add("(nazwa rejestru)");
                    treeMenu.SelectedNode.Parent.Parent.Expand();
                }
                else
                {
                    nn = treeMenu.SelectedNode.Nodes.Add("(nazwa rejestru)");
                    treeMenu.SelectedNode.Expand();
                }

                // Until saved, the register's group is taken from its parent's tag by
                // RejestrZapisz. Under the root that tag is "zakpar0", giving grupa_id 0.
                nn.ToolTipText = sym_rej + "rej0";
                nn.ImageIndex = 4;
                nn.SelectedImageIndex = 4;
                treeMenu.SelectedNode = nn;
                RejestrClear();
                txtnazwa.Text = "(nazwa rejestru)";
                txtnazwa.Focus();
                // With the separator "/" and monthly reset, which RejestrClear selects, the
                // template becomes "Numer/Miesiąc[2]/Rok[4]". The samples are then numbered 1, 2
                // and 3 followed by this month and year, and the first numbers of the next two
                // months.
                cmbsklad1.Text = "Numer"; // Składniki numeru rejestru
                cmbsklad2.Text = "Miesiąc[2]";
                cmbsklad3.Text = "Rok[4]";
                // Under Mono Text = "" keeps a combo's selected item, so setting the same text again
                // raises no change: the preview and the stored template are computed here, as in RejestrOdczyt.
                txtnumery.Text = PrzykladoweNumery();

                treeMenu.EndUpdate();
                blok_zapis = false;
                butZapisz.Enabled = true;
            }
        }

        /// <summary>
        /// Adds an unsaved document definition node: next to a selected document, in the same
        /// register, or inside a selected register. Pending edits are settled through the save
        /// prompt first.
        /// </summary>
        private void butDodajDokument_Click(object sender, EventArgs e)
        {
            if (RejestrZapisz(true))
            {
                blok_zapis = true;
                treeMenu.BeginUpdate();

                TreeNode nn = new TreeNode();

                if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "dok") // dodawanie nowego dokumentu z drzewa dokumentów
                {
                    nn = treeMenu.SelectedNode.Parent.Nodes.Add("(nazwa dokumentu)");
                    treeMenu.SelectedNode.Parent.Expand();
                }
                else // dodawanie nowego dokumentu z drzewa rejestrów
                {
                    // Only a register reaches this branch: UstawRejGrupe disables the button for
                    // groups and the root, and the context-menu item mirrors the button.
                    nn = treeMenu.SelectedNode.Nodes.Add("(nazwa dokumentu)");
                    treeMenu.SelectedNode.Expand();
                }

                // The parent register's id is read from the parent tag when the document is first
                // saved.
                nn.ToolTipText = sym_rej + "dok0";
                nn.ImageIndex = 3;
                nn.SelectedImageIndex = 3;
                treeMenu.SelectedNode = nn;
                RejestrClear();
                txtnazwa.Text = "(nazwa dokumentu)";
                // New definitions start with the supplier/recipient section on; RejestrClear has
                // just switched it off.
                cbdosodb.Checked = true;
                txtnazwa.Focus();

                treeMenu.EndUpdate();
                blok_zapis = false;
                butZapisz.Enabled = true;
            }
        }

        /// <summary>
        /// Layout comes first because it turns Save on for editable nodes; RejestrOdczyt then loads
        /// the record and switches Save off, leaving no pending change right after a selection.
        /// </summary>
        private void treeMenu_AfterSelect(object sender, TreeViewEventArgs e)
        {
            UstawRejGrupe();
            RejestrOdczyt();
        }

        /// <summary>
        /// Shows the controls and tab page matching the selected node's kind: register numbering
        /// for registers, document parameters for documents, only name and symbol for groups, and
        /// the notes panel for the root. Tab pages are removed and re-added, not hidden, so only
        /// one page is present at a time.
        /// </summary>
        private void UstawRejGrupe()
        {
            if (treeMenu.SelectedNode != null)
            {
                if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "rej")
                {
                    labnazwa.Text = "Nazwa rejestru";
                    tblRejestr.Visible = true;
                    cbblokada.Visible = true;
                    tblRejestr.Visible = true;
                    txttytul.Visible = false;
                    labrodzaj.Visible = txttytul.Visible;
                    cbblokada.Visible = true;
                    butDodajDokument.Enabled = true;

                    // Remove on a page that is not in the collection does nothing, and the IndexOf
                    // check keeps the register page from being added twice.
                    tblRejestr.TabPages.Remove(tabDokument);
                    if (tblRejestr.TabPages.IndexOf(tabRejestr) < 0)
                    {
                        tblRejestr.TabPages.Add(tabRejestr);
                    }
                    // The grid row buttons act on the document parameter grid only, so they are
                    // hidden outside documents.
                    butPolaGora.Visible = false;
                    butPolaDol.Visible = false;
                    butPolaUsun.Visible = false;
               }
                else if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "dok")
                {
                    labnazwa.Text = "Nazwa dokumentu zakupu";
                    tblRejestr.Visible = true;
                    cbblokada.Visible = true;
                    tblRejestr.Visible = true;
                    labrodzaj.Text = "Tytuł dokumentu zakupu";
                    labrodzaj.Visible = true;
                    // Blocking data entry is a register setting, so the checkbox is hidden for
                    // documents after the shared lines above show it.
                    cbblokada.Visible = false;
                    txttytul.Visible = true;
                    labrodzaj.Visible = txttytul.Visible;

                    butDodajDokument.Enabled = true;

                    tblRejestr.TabPages.Remove(tabRejestr);
                    if (tblRejestr.TabPages.IndexOf(tabDokument) < 0)
                    {
                        tblRejestr.TabPages.Add(tabDokument);
                    }
                    // Mono leaves a page hidden when it becomes selected by removing the page before it:
                    // it is selected anew.
                    tblRejestr.SelectedIndex = -1;
                    tblRejestr.SelectedTab = tabDokument;

                    butPolaGora.Visible = true;
                    butPolaDol.Visible = true;
                    butPolaUsun.Visible = true;
                }
                else if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "grp")
                {
                    labnazwa.Text = "Nazwa grupy rejestrów";
                    // Groups have only a name and a symbol, so the whole tab control is hidden.
                    tblRejestr.Visible = false;
                    cbblokada.Visible = false;
                    tblRejestr.Visible = false;
                    labrodzaj.Visible = false;
                    txttytul.Visible = false;
                    labrodzaj.Visible = txttytul.Visible;
                    butDodajDokument.Enabled = false;

                    butPolaGora.Visible = false;
                    butPolaDol.Visible = false;
                    butPolaUsun.Visible = false;
                }

                // The root has no record. The early return skips the block below, so Delete and
                // Save stay disabled and only groups and registers can be added from here.
                if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "par")
                {
                    grpopis.Visible = true;
                    labrodzaj.Visible = false;
                    labnazwa.Visible = false;
                    txtnazwa.Visible = false;
                    labsymbol.Visible = false;
                    txtsymbol.Visible = false;
                    labidrej.Visible = false;
                    txtidrej.Visible = false;
                    cbblokada.Visible = false;
                    tblRejestr.Visible = false;
                    txttytul.Visible = false;
                    labrodzaj.Visible = txttytul.Visible;

                    butDodajGrupe.Enabled = true;
                    butDodajRejestr.Enabled = true;
                    butDodajDokument.Enabled = false;
                    butUsun.Enabled = false;
                    butZapisz.Enabled = false;

                    butPolaGora.Visible = false;
                    butPolaDol.Visible = false;
                    butPolaUsun.Visible = false;
                    return;
                }

                // Common to groups, registers and documents: the edit fields come back and Delete
                // and Save are enabled. AfterSelect's load then switches Save off again.
                grpopis.Visible = false;
                labnazwa.Visible = true;
                txtnazwa.Visible = true;
                labsymbol.Visible = true;
                txtsymbol.Visible = true;
                labidrej.Visible = true;
                txtidrej.Visible = true;
                cbblokada.Enabled = true;
                tblRejestr.Enabled = true;
                butUsun.Enabled = true;
                butZapisz.Enabled = true;
            }
        }

        /// <summary>
        /// Resets every editing control to its empty state for a new node. The separator combo is
        /// left as it is, so a new register keeps the separator last shown.
        /// </summary>
        private void RejestrClear()
        {
            txtnazwa.Text  = "";
            txtsymbol.Text = "";
            txtidrej.Text  = "";

            cbblokada.Checked = false;

            // Each cleared combo raises TextChanged and recomputes the number preview; the preview
            // text is cleared last, below.
            cmbsklad1.Text = "";
            cmbsklad2.Text = "";
            cmbsklad3.Text = "";
            cmbsklad4.Text = "";
            cmbsklad5.Text = "";
            cmbsklad6.Text = "";

            // Monthly reset is the default for new registers. Its handler recomputes the preview,
            // which with all components empty is an error message, so the preview is blanked
            // afterwards.
            rbzermies.Checked = true;
            cbAutoNumer.Checked = false;
            cbnumedycja.Checked = false;
            cbdataedycja.Checked = false;
            txtnumery.Text = "";

            txttytul.Text = "";

            cbkonslo.Checked = false;
            cbdosodb.Checked = false;
            // Unchecking quantity runs cbpterpla_CheckedChanged, which disables and unchecks the
            // price option. After a clear, price stays disabled until quantity is checked again.
            cbkosilo.Checked = false;
            cbkoscen.Checked = false;
            cbkosuwa.Checked = false;

            // The loop walks down from the last index and skips the grid's new-row placeholder,
            // which cannot be removed. Rows.Clear then empties what is left. Each removal raises
            // RowsRemoved, which turns Save on.
            for (int c = gridPola.Rows.Count - 1; c > 0; c--)
            {
                if (!gridPola.Rows[c].IsNewRow)
                {
                    gridPola.Rows.RemoveAt(c);
                }
            }
          
            gridPola.Rows.Clear();
        }

        /// <summary>
        /// Deletes the selected group, register or document. A node not yet saved leaves the tree
        /// only. Saved records are refused while they still have child nodes or while zak_dokumenty
        /// rows refer to them; otherwise the user is asked to confirm. The tree node is removed
        /// only after the database delete succeeds.
        /// </summary>
        private void butUsun_Click(object sender, EventArgs e)
        {
            if (treeMenu.SelectedNode != null)
            {
                // A tag id of 0 can only be a node added in this session, since ids written from
                // int.ToString never start with 0.
                if (treeMenu.SelectedNode.ToolTipText.Substring(6, 1) == "0") // usuwanie nowego nieistniejącego w bazie
                {
                    treeMenu.SelectedNode.Remove();
                    return;
                }

                if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "grp") // usuwanie grupy z bazy danych
                {
                    // The check counts child nodes in the tree, not rows in the database. A group
                    // holding registers has to be emptied by dragging them elsewhere or deleting
                    // them.
                    if (treeMenu.SelectedNode.Nodes.Count > 0)
                    {
                        MessageBox.Show(this, "Grupa rejestrów nie może zostać usunięta. W grupie rejestrów: " + treeMenu.SelectedNode.Text + " istnieją zdefiniowane rejestry. Przesuń rejestry do innych grup lub usuń je i spróbuj ponownie.", "Błąd usuwania grupy rejestrów", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    if (MessageBox.Show(this, "Grupa rejestrów: >" + treeMenu.SelectedNode.Text + "< zostanie usunięta z bazy danych. Usunąć grupę rejestrów?", "Grupa rejestrów", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) // potwierdzenie usunięcia
                    {
                        // The id comes from the tag, so the delete always matches the record the
                        // node was built from.
                        int id = Convert.ToInt32(treeMenu.SelectedNode.ToolTipText.Substring(6));
                        string sql = "DELETE FROM " + sym_rej + "_rejestry_grupy WHERE grupa_id = " + id.ToString();
                        if (FunBaza.ExecuteNonQuery(sql)) // usuwanie z bazy danych
                        {
                            treeMenu.SelectedNode.Remove();
                            return;
                        }
                    }
                }

                if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "rej") // usuwanie rejestru z bazy danych
                {
                    if (treeMenu.SelectedNode.Nodes.Count > 0)
                    {
                        MessageBox.Show(this, "Rejestr nie może zostać usunięty. W rejestrze: " + treeMenu.SelectedNode.Text + " istnieją zdefiniowane dokumenty. Przesuń dokumenty do innych rejestrów lub usuń je i spróbuj ponownie.", "Błąd usuwania rejestrów", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    Cursor.Current = Cursors.WaitCursor;

                    int id = Convert.ToInt32(treeMenu.SelectedNode.ToolTipText.Substring(6));

                    // Besides child definitions in the tree, a register is also refused while
                    // documents stored in zak_dokumenty refer to it.
                    if (FunBaza.Exists("SELECT * FROM " + sym_rej + "_dokumenty WHERE rej_id = " + id.ToString()))
                    {
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show(this, "W rejestrze: " + treeMenu.SelectedNode.Text + " istnieją dokumenty. Usuń dokumenty i spróbuj ponownie.", "Błąd usuwania rejestrów", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }


                    if (MessageBox.Show(this, "Rejestr: >" + treeMenu.SelectedNode.Text + "< zostanie usunięty z bazy danych. Usunąć rejestr?", "Rejestr", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) // potwierdzenie usunięcia
                    {
                        if (FunBaza.ExecuteNonQuery("DELETE FROM " + sym_rej + "_rejestry WHERE rej_id = " + id.ToString())) // usuwanie z bazy danych
                        {
                            treeMenu.SelectedNode.Remove();
                            // An open users window is refreshed after a register is deleted.
                            AktualizujUsers();
                            return;
                        }
                    }

                    Cursor.Current = Cursors.Default;
                }

                if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "dok") // usuwanie dokumentu z bazy danych
                {
                    Cursor.Current = Cursors.WaitCursor;

                    int id = Convert.ToInt32(treeMenu.SelectedNode.ToolTipText.Substring(6));

                    // A definition is refused while stored documents in zak_dokumenty carry its
                    // dok_id.
                    if (FunBaza.Exists("SELECT * FROM " + sym_rej + "_dokumenty WHERE dok_id = " + id.ToString()))
                    {
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show(this, "W kartotece dokumentów występują dokumenty: " + treeMenu.SelectedNode.Text + ". Dokument nie może zostać usunięty.", "Błąd usuwania dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    if (MessageBox.Show(this, "Dokument: >" + treeMenu.SelectedNode.Text + "< zostanie usunięty z bazy danych. Usunąć dokument?", "Dokument", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) // potwierdzenie usunięcia
                    {
                        //usuwanie z bazy danych             
                        if (FunBaza.ExecuteNonQuery("DELETE FROM " + sym_rej + "_rejestry_dokumenty_pola WHERE dok_id = " + id.ToString()))
                        {
                            // Field rows are deleted before the definition row. When the first
                            // delete fails, the definition and the node remain.
                            if (FunBaza.ExecuteNonQuery("DELETE FROM " + sym_rej + "_rejestry_dokumenty WHERE dok_id = " + id.ToString()))
                            {
                                treeMenu.SelectedNode.Remove();
                                return;
                            }
                        }
                    }

                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// blok_zapis skips the save prompt when a selection is changed by code. Without it,
        /// selecting a freshly added unsaved node would prompt for the node being left and could
        /// remove the new one. A save confirmed here rebuilds the tree, so the node being selected
        /// is no longer in it: the selection is cancelled and the saved node, selected by the
        /// rebuild, stays selected.
        /// </summary>
        private void treeMenu_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (blok_zapis) { return; }

            // After the prompt, RejestrZapisz returns false on Cancel or a failed validation,
            // which keeps the current node selected. An answer of No on a new node removes that
            // node and returns true, so the move goes ahead.
            if (!RejestrZapisz(true) || e.Node.TreeView == null)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Loads the selected node's record from the table matching its kind into the editing
        /// controls. A new node has id 0 and matches no row, so the controls keep their previous
        /// values; the add methods clear them afterwards. The root loads nothing.
        /// </summary>
        private void RejestrOdczyt()
        {
            // -- rejestry

            if (treeMenu.SelectedNode != null)
            {
                // ------------- pobieranie i wyświetlanie danych grupy rejestrów

                if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "grp")
                {
                    // Convert.ToInt32 of the tag id is embedded into the SQL text, so only an
                    // integer reaches the query.
                    int id = Convert.ToInt32(treeMenu.SelectedNode.ToolTipText.Substring(6));
                    string sql = "SELECT * FROM " + sym_rej + "_rejestry_grupy WHERE grupa_id = " + id.ToString();

                    OleDbDataReader dr = FunBaza.ExecuteReader(sql);

                    if (dr != null)
                    {
                        if (dr.Read())
                        {
                            txtidrej.Text = dr["grupa_id"].ToString();
                            txtnazwa.Text = dr["nazwa"].ToString();
                            txtsymbol.Text = dr["symbol"].ToString();
                        }
                        dr.Close();
                        dr.Dispose();
                    }
                }
                
                // ------------- pobieranie i wyświetlanie danych rejestru

        
                if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "rej")
                {
                    int id = Convert.ToInt32(treeMenu.SelectedNode.ToolTipText.Substring(6));
                    string sql = "SELECT * FROM " + sym_rej + "_rejestry WHERE rej_id = " + id.ToString();

                    OleDbDataReader dr = FunBaza.ExecuteReader(sql);

                    if (dr != null)
                    {
                        if (dr.Read())
                        {
                            txtidrej.Text = dr["rej_id"].ToString();
                            txtnazwa.Text = dr["nazwa"].ToString();
                            txtsymbol.Text = dr["symbol"].ToString();
                            // The separator is set before the template is split, because
                            // UstawSkladnikiNumeru cuts the template at that separator.
                            cmbsepar.Text = dr["numer_separator"].ToString();

                            UstawSkladnikiNumeru(dr["numer_szablon"].ToString(), dr["numer_separator"].ToString());

                            // Reset codes: D daily, M monthly, R yearly. Anything else, including
                            // the N that RejestrZapisz writes, selects "never".
                            if (dr["numer_zerowanie"].ToString() == "D") { rbzerdzien.Checked = true; }
                            else if (dr["numer_zerowanie"].ToString() == "M") { rbzermies.Checked = true; }
                            else if (dr["numer_zerowanie"].ToString() == "R") { rbzerrok.Checked = true; }
                            else { rbzernigdy.Checked = true; }

                            cbAutoNumer.Checked = FunBaza.ToBoolean(dr["numer_auto"]);
                            cbblokada.Checked = FunBaza.ToBoolean(dr["blok_zapis"]);
                            cbnumedycja.Checked = FunBaza.ToBoolean(dr["numer_edycja"]);
                            cbdataedycja.Checked = FunBaza.ToBoolean(dr["data_edycja"]);
                            // Each control filled above already recomputed the preview, but only
                            // with all settings in place do the preview and the template held in
                            // txtnumery.Tag match the stored register.
                            txtnumery.Text = PrzykladoweNumery();
                        }

                        dr.Close();
                        dr.Dispose();
                    }
                }
                
                // ------------- pobieranie i wyświetlanie danych dokumentu

                if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "dok")
                {
                    int id = Convert.ToInt32(treeMenu.SelectedNode.ToolTipText.Substring(6));
                    string sql = "SELECT * FROM " + sym_rej + "_rejestry_dokumenty WHERE dok_id = " + id.ToString();

                    OleDbDataReader dr = FunBaza.ExecuteReader(sql);

                    if (dr != null)
                    {
                        if (dr.Read())
                        {
                            txtidrej.Text = dr["dok_id"].ToString();
                            txtnazwa.Text = dr["nazwa"].ToString();
                            txtsymbol.Text = dr["symbol"].ToString();
                            txttytul.Text = dr["tytul"].ToString();

                            // Sections are stored as flags, each ending in "|", for example
                            // "konslo|dosodb|". A checkbox is on when its flag occurs anywhere in
                            // the string.
                            string sekcje = dr["sekcje"].ToString();

                            cbkonslo.Checked = (sekcje.IndexOf("konslo|") >= 0);
                            cbdosodb.Checked = (sekcje.IndexOf("dosodb|") >= 0);
                            // Quantity is set before price. Its handler disables and unchecks
                            // price when quantity is off, and the stored price flag is applied
                            // after that.
                            cbkosilo.Checked = (sekcje.IndexOf("kosilo|") >= 0);
                            cbkoscen.Checked = (sekcje.IndexOf("koscen|") >= 0);
                            cbkosuwa.Checked = (sekcje.IndexOf("kosuwa|") >= 0);
                        }
                        dr.Close();
                        dr.Dispose();
                    }

                    // --- definicja dokumentu

                    DokumentOdczytParametry(id);
                }
            }
            // All loads above fired change handlers that turned Save on; switching it off here
            // marks the freshly loaded record as unchanged.
            butZapisz.Enabled = false;
        }

        /// <summary>
        /// Splits a stored template at its separator into the six component combos, left to right.
        /// For "Numer/Miesiąc[2]/Rok[4]" with "/", the first cut at index 5 gives "Numer", the next
        /// at 10 gives "Miesiąc[2]", and the rest, "Rok[4]", holds no separator and fills the third
        /// combo. Each combo assignment recomputes the preview.
        /// </summary>
        private void UstawSkladnikiNumeru(string par_szablon, string par_separator)
        {
            string s = "";

            cmbsklad1.Text = "";
            cmbsklad2.Text = "";
            cmbsklad3.Text = "";
            cmbsklad4.Text = "";
            cmbsklad5.Text = "";
            cmbsklad6.Text = "";

            // An empty separator makes IndexOf return 0. That matches neither i < 0 nor i > 0, so
            // every combo stays empty. A template starting with the separator stops the same way.
            int i = par_szablon.IndexOf(par_separator);

            if (i < 0 & par_szablon.Length > 0)
            {
                cmbsklad1.Text = par_szablon;
            }

            // Each stage repeats the pattern: the text before the separator goes to the current
            // combo, the remainder is searched again, and a remainder with no separator goes whole
            // into the next combo.
            if (i > 0)
            {
                s = par_szablon.Substring(0, i);
                cmbsklad1.Text = s;
                par_szablon = par_szablon.Substring(i + 1);

                i = par_szablon.IndexOf(par_separator);

                if (i < 0 & par_szablon.Length > 0)
                {
                    cmbsklad2.Text = par_szablon;
                }
            }

            if (i > 0)
            {
                s = par_szablon.Substring(0, i);
                cmbsklad2.Text = s;
                par_szablon = par_szablon.Substring(i + 1);
                i = par_szablon.IndexOf(par_separator);

                if (i < 0 & par_szablon.Length > 0)
                {
                    cmbsklad3.Text = par_szablon;
                }
            }

            if (i > 0)
            {
                s = par_szablon.Substring(0, i);
                cmbsklad3.Text = s;
                par_szablon = par_szablon.Substring(i + 1);
                i = par_szablon.IndexOf(par_separator);

                if (i < 0 & par_szablon.Length > 0)
                {
                    cmbsklad4.Text = par_szablon;
                }
            }

            if (i > 0)
            {
                s = par_szablon.Substring(0, i);
                cmbsklad4.Text = s;
                par_szablon = par_szablon.Substring(i + 1);
                i = par_szablon.IndexOf(par_separator);

                if (i < 0 & par_szablon.Length > 0)
                {
                    cmbsklad5.Text = par_szablon;
                }
            }

            if (i > 0)
            {
                s = par_szablon.Substring(0, i);
                cmbsklad5.Text = s;
                par_szablon = par_szablon.Substring(i + 1);
                i = par_szablon.IndexOf(par_separator);

                if (i < 0 & par_szablon.Length > 0)
                {
                    cmbsklad6.Text = par_szablon;
                }
            }
        }

        /// <summary>
        /// Fills the parameter grid with the field definitions of one document, in lp order. Rows
        /// are counted first so they can be added in one call, then filled by position as the
        /// reader advances.
        /// </summary>
        private void DokumentOdczytParametry(int par_iddok)
        {
            // The grid is emptied the same way as in RejestrClear: the new-row placeholder is
            // skipped and Rows.Clear removes the rest.
            for (int c = gridPola.Rows.Count - 1; c > 0; c--)
            {
                if (!gridPola.Rows[c].IsNewRow)
                {
                    gridPola.Rows.RemoveAt(c);
                }
            }

            gridPola.Rows.Clear();

            // The count and the read are separate queries with the same filter, so the number of
            // added rows matches the rows the reader returns.
            int int_counter = FunBaza.ExecuteSelectInt("SELECT count(*) FROM " + sym_rej + "_rejestry_dokumenty_pola WHERE dok_id = " + par_iddok.ToString(), 0, -1);

            string sql = "SELECT lp, nazwa, typ, lista, wymagane " + " FROM " + sym_rej + "_rejestry_dokumenty_pola WHERE dok_id = " + par_iddok.ToString() + " ORDER BY lp";

            OleDbDataReader dr = FunBaza.ExecuteReader(sql);

            if (dr != null)
            {
                if (int_counter > 0)
                {
                    gridPola.Rows.Add(int_counter);
                }

                int wier = 0;

                while (dr.Read())
                {
                    // Each row is filled through column names, so the order of cells does not
                    // matter here. The saved lp is shown in the read-only Lp column.
                    gridPola.Rows[wier].Cells["colPolaLp"].Value = dr["lp"].ToString();
                    gridPola.Rows[wier].Cells["colPolaNazwa"].Value = dr["nazwa"].ToString();
                    gridPola.Rows[wier].Cells["colPolaTyp"].Value = dr["typ"].ToString();
                    gridPola.Rows[wier].Cells["colPolaWartosc"].Value = dr["lista"].ToString();
                    gridPola.Rows[wier].Cells["colPolaWymagany"].Value = FunBaza.ToBoolean(dr["wymagane"]);
                    // Names and list values wrap, since the column style sets WrapMode, so each
                    // row's height is fitted to its text.
                    gridPola.AutoResizeRow(wier, DataGridViewAutoSizeRowMode.AllCellsExceptHeader);
                    wier++;
                }
                dr.Close();
            }
        }

        /// <summary>
        /// A direct save without the prompt. Save stays enabled only when RejestrZapisz reports
        /// failure, so the user can retry.
        /// </summary>
        private void butZapisz_Click(object sender, EventArgs e)
        {
            butZapisz.Enabled = !RejestrZapisz(false);
        }

        /// <summary>
        /// Validates and writes the selected node's record, and returns true when the caller may
        /// move on. With komunikat set, it first asks about pending changes: No discards them,
        /// Cancel returns false, and Yes saves. Without pending changes it returns true at once.
        /// With komunikat false it always saves. A new record is inserted with minimal columns and
        /// then updated, so new and existing records share the same UPDATE.
        /// </summary>
        private bool RejestrZapisz(bool komunikat)
        {
            // No selection means nothing to save, so callers may proceed.
            if (treeMenu.SelectedNode == null) return true; // --- nic nie jest zaznaczone
            
            bool zapisany_rekord = false;

            if (komunikat)
            {
                // Save enabled is the only sign of unsaved edits; change handlers set it and
                // loading clears it.
                if (butZapisz.Enabled) // --- czy w poszczególnych kontrolkach coś zmodyfikowano ?
                {
                    DialogResult rc = MessageBox.Show(this, "Dane zostały zmienione. Zapisać zmiany?", "Zapis danych", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                    if (rc == DialogResult.No)
                    {
                        // Discarding a new node removes it, since it has no database row to
                        // reload; an existing node is reloaded from the database.
                        if (treeMenu.SelectedNode.ToolTipText.Substring(6, 1) == "0")
                        {
                            treeMenu.SelectedNode.Remove();
                        }
                        else
                        {
                            RejestrOdczyt();
                        }

                        return true;
                    }
                    else if (rc == DialogResult.Cancel)
                    {
                        return false;
                    }
                    else
                    {
                        // A Yes answer falls through to the same save path used by the Save
                        // button.
                        zapisany_rekord = true;
                    }
                }
                else
                {
                    return true;
                }
            }

            // ----- zapisywanie w bazie danych

            string sql;
            string nowytag = "";

            int int_rej_id = 0;
            int int_grupa_id = 0;

            // Group: name and symbol are required. A new group is inserted; an existing one is
            // updated, and its tag is kept only when the update succeeds.
            if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "grp") // --- ZAPISYWANIE grupy rejestrów
            {
                if (txtnazwa.TextLength == 0)
                {
                    MessageBox.Show(this, "Wprowadź nazwę grupy i spróbuj ponownie.", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    txtnazwa.Focus();
                    return false;
                }
                if (txtsymbol.TextLength == 0)
                {
                    MessageBox.Show(this, "Wprowadź symbol grupy i spróbuj ponownie.", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    txtsymbol.Focus();
                    return false;
                }

                if (treeMenu.SelectedNode.ToolTipText.Substring(6, 1) == "0") // nowy rekord wpisywany do bazy danych
                {
                    sql = "INSERT INTO " + sym_rej + "_rejestry_grupy (grupa_id, nazwa, symbol) VALUES (@nowe_id, '" + FunSys.SqlText(txtnazwa.Text) + "', '" + FunSys.SqlText(txtsymbol.Text) + "')";
                    // The insert carries the placeholder @nowe_id, and the max-id query is passed
                    // alongside. The id returned becomes the tag that the rebuild reselects.
                    nowytag = sym_rej + "grp" + FunBaza.ExecuteInsertAutoId(sql, "SELECT max(grupa_id) FROM " + sym_rej + "_rejestry_grupy").ToString();
                }
                else
                {
                    int_grupa_id = Convert.ToInt32(treeMenu.SelectedNode.ToolTipText.Substring(6));
                    sql = "UPDATE " + sym_rej + "_rejestry_grupy SET nazwa = '" + FunSys.SqlText(txtnazwa.Text) + "', symbol = '" + FunSys.SqlText(txtsymbol.Text) + "' WHERE grupa_id = " + int_grupa_id.ToString();

                    if (FunBaza.ExecuteNonQuery(sql))
                    {
                        nowytag = sym_rej + "grp" + int_grupa_id.ToString();
                    }
                }

                // The main window's menu tree is refreshed so the changed group shows there.
                AktualizujKartoteke();
            }
            else if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "rej") // --- ZAPISYWANIE rejestrów
            {
                if (txtnazwa.TextLength == 0)
                {
                    MessageBox.Show(this, "Wprowadź nazwę rejestru i spróbuj ponownie.", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    txtnazwa.Focus();
                    return false;
                }
                if (txtsymbol.TextLength == 0)
                {
                    MessageBox.Show(this, "Wprowadź symbol rejestru i spróbuj ponownie.", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    txtsymbol.Focus();
                    return false;
                }
                // The preview holds an error text starting with "Błąd" whenever the numbering
                // definition is invalid, so that text blocks the save. An empty preview blocks it
                // too.
                if (txtnumery.TextLength == 0 | txtnumery.Text.IndexOf("Błąd", 0) >= 0)
                {
                    MessageBox.Show(this, "Brak lub błędna definicja numeracji dokumentów w rejestrze. Zmień sposób numeracji i spróbuj ponownie", "Błąd danych rejestru", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    tblRejestr.SelectedIndex = 1;
                    cmbsklad1.Focus();
                    return false;
                }

                Cursor.Current = Cursors.WaitCursor;

                if (treeMenu.SelectedNode.ToolTipText.Substring(6, 1) == "0") // nowy rekord wpisywany do bazy danych
                {
                    // The new register's group comes from its parent's tag. Under the root the tag
                    // is "zakpar0", so grupa_id becomes 0.
                    if (treeMenu.SelectedNode.Parent.ToolTipText.Length > 0)
                    {
                        int_grupa_id = Convert.ToInt32(treeMenu.SelectedNode.Parent.ToolTipText.ToString().Substring(6));
                    }

                    // Only the key columns go into the INSERT; the numbering settings are written
                    // by the UPDATE below, shared with existing registers.
                    sql = "INSERT INTO " + sym_rej + "_rejestry (rej_id, nazwa, symbol, grupa_id) VALUES (@nowe_id, '" + FunSys.SqlText(txtnazwa.Text) + "', '" + FunSys.SqlText(txtsymbol.Text) + "', " + int_grupa_id.ToString() + ")";
                    int_rej_id = FunBaza.ExecuteInsertAutoId(sql, "SELECT max(rej_id) FROM " + sym_rej + "_rejestry");
                    // A non-positive id leaves the tag empty, which skips the update and makes the
                    // method return false.
                    if (int_rej_id > 0)
                    {
                        nowytag = sym_rej + "rej" + int_rej_id.ToString();
                    }
                }
                else
                {
                    int_rej_id = Convert.ToInt32(treeMenu.SelectedNode.ToolTipText.Substring(6));
                    nowytag = sym_rej + "rej" + int_rej_id.ToString();
                }

                // The stored template is txtnumery.Tag, which PrzykladoweNumery sets only for a
                // valid definition. For example "Numer/Miesiąc[2]/Rok[4]/" is stored as
                // "Numer/Miesiąc[2]/Rok[4]", without the trailing separator.
                if (nowytag.Length > 0)
                {
                    // UPDATE rejestry
                    string sql_szablon = txtnumery.Tag.ToString();
                    string sql_zerowanie = "";

                    // Reset codes written: D daily, M monthly, R yearly, N never; RejestrOdczyt
                    // maps them back.
                    if (rbzerdzien.Checked)
                        sql_zerowanie = "D";
                    else if (rbzermies.Checked)
                        sql_zerowanie = "M";
                    else if (rbzerrok.Checked)
                        sql_zerowanie = "R";
                    else
                        sql_zerowanie = "N";                    
                    
                    // Checkbox states go in as 0 or 1 through Convert.ToInt32(bool).
                    sql = "UPDATE " + sym_rej + "_rejestry" +
                          " SET nazwa = '" + FunSys.SqlText(txtnazwa.Text) + "', symbol = '" + FunSys.SqlText(txtsymbol.Text) + "', numer_szablon = '" + FunSys.SqlText(sql_szablon) + "' , numer_separator = '" + FunSys.SqlText(cmbsepar.Text) + "' , numer_zerowanie = '" + sql_zerowanie + "' , numer_edycja = " + Convert.ToInt32(cbnumedycja.Checked) +
                          " , data_edycja = " + Convert.ToInt32(cbdataedycja.Checked) + 
                          " , numer_auto = " + Convert.ToInt32(cbAutoNumer.Checked) + 
                          " , blok_zapis = " + Convert.ToInt32(cbblokada.Checked) +
                          "  WHERE rej_id = " + int_rej_id.ToString();

                    if (!FunBaza.ExecuteNonQuery(sql))
                    {
                        Cursor.Current = Cursors.Default;
                        return false;
                    }

                    Thread.Sleep(100);
                    // After a register is saved, any open users window and the main window's tree
                    // are refreshed.
                    AktualizujUsers();
                    AktualizujKartoteke();

                    Cursor.Current = Cursors.Default;
                }

            }
            else if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "dok") // --- ZAPISYWANIE dokumentu
            {
                if (txtnazwa.TextLength == 0)
                {
                    MessageBox.Show(this, "Wprowadź nazwę dokumentu i spróbuj ponownie.", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    txtnazwa.Focus();
                    return false;
                }

                if (txttytul.Text.Length == 0)
                {
                    MessageBox.Show(this, "Wprowadź tytul dokumentu i spróbuj ponownie.", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    txttytul.Focus();
                    return false;
                }

                if (txtsymbol.TextLength == 0)
                {
                    MessageBox.Show(this, "Wprowadź symbol dokumentu i spróbuj ponownie.", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    txtsymbol.Focus();
                    return false;
                }

                // ---------- parametry dokumetu

                for (int i = 0; i < gridPola.Rows.Count - 1; i++)
                {
                    // Only rows above the grid's new-row placeholder are checked. A row with a
                    // name but no type stops the save; rows without a name are skipped here and
                    // are not saved.
                    if (gridPola.Rows[i].Cells[1].Value != null & gridPola.Rows[i].Cells[2].Value == null)
                    {
                        MessageBox.Show(this, "Nie wszystkie typy pól zostały zdefiniowane. Popraw dane i spróbuj ponownie.", "Błąd danych dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }
 
                Cursor.Current = Cursors.WaitCursor;

                if (treeMenu.SelectedNode.ToolTipText.Substring(6, 1) == "0") // nowy rekord wpisywany do bazy danych
                {
                    // A new definition takes its register id from the parent node's tag; documents
                    // always sit under a register.
                    if (treeMenu.SelectedNode.Parent.ToolTipText.Length > 0)
                    {
                        int_rej_id = Convert.ToInt32(treeMenu.SelectedNode.Parent.ToolTipText.ToString().Substring(6));
                    }

                    sql = "INSERT INTO " + sym_rej + "_rejestry_dokumenty (dok_id, nazwa, symbol, rej_id) VALUES (@nowe_id, '" + FunSys.SqlText(txtnazwa.Text) + "', '" + FunSys.SqlText(txtsymbol.Text) + "', " + int_rej_id.ToString() + ")";
                    // For documents this variable holds the document id, which the field save, the
                    // tag and the UPDATE below all use.
                    int_grupa_id = FunBaza.ExecuteInsertAutoId(sql, "SELECT max(dok_id) FROM " + sym_rej + "_rejestry_dokumenty");

                    if (int_grupa_id > 0)
                    {
                        nowytag = sym_rej + "dok" + int_grupa_id.ToString();
                    }
                }
                else
                {
                    int_grupa_id = Convert.ToInt32(treeMenu.SelectedNode.ToolTipText.Substring(6));
                    nowytag = sym_rej + "dok" + int_grupa_id.ToString();
                }

                if (nowytag.Length > 0)
                {
                    // --- definicja dokumentu

                    int iddok = DokumentZapiszParametry(int_grupa_id);

                    // DokumentZapiszParametry returns -1 on failure, so the definition row is not
                    // updated when its fields could not be written; otherwise it returns the
                    // number of fields saved.
                    if (iddok < 0) { Cursor.Current = Cursors.Default; return false; }


                    string sekcje_dok = "";
                    if (cbkonslo.Checked) { sekcje_dok += "konslo|"; }
                    if (cbdosodb.Checked) { sekcje_dok += "dosodb|"; }
                    if (cbkosilo.Checked) { sekcje_dok += "kosilo|"; }
                    if (cbkoscen.Checked) { sekcje_dok += "koscen|"; }
                    if (cbkosuwa.Checked) { sekcje_dok += "kosuwa|"; }
                    // The "pardok|" flag is stored only when at least one descriptive field was
                    // saved.
                    if (iddok > 0) { sekcje_dok += "pardok|"; }


                    sql = "UPDATE " + sym_rej + "_rejestry_dokumenty" +
                          " SET nazwa = '" + FunSys.SqlText(txtnazwa.Text) + "', symbol = '" + FunSys.SqlText(txtsymbol.Text) + "', tytul = '" + FunSys.SqlText(txttytul.Text) + "', sekcje = '" + sekcje_dok + "' WHERE dok_id = " + int_grupa_id.ToString();

                    if (!FunBaza.ExecuteNonQuery(sql))
                    {
                        Cursor.Current = Cursors.Default;
                        return false;
                    }
                    AktualizujKartoteke();

                    Thread.Sleep(100);
                    Cursor.Current = Cursors.Default;
                }
            }
            else
            {
                // The root has no record to save, so callers may proceed.
                return true;
            }
            if (nowytag.Length > 0)
            {
                // Every save (confirmed from a prompt or direct, of a new or an existing record)
                // rebuilds the tree, so the node tag carries the real id and the saved name shows.
                if (!zapisany_rekord | komunikat)
                {
                    RejestryOdczyt(nowytag);
                }
                return true;
            }
            // The tag stays empty when an insert returned no id or a group update failed, and the
            // caller is then told the save did not happen.
            return false;
        }

        /// <summary>
        /// Finds each open form named dlgUsers and makes it reload its data, so it reflects
        /// register changes made here.
        /// </summary>
        private void AktualizujUsers()
        {
            dlgUsers myFrm;
            foreach (Form frm in Application.OpenForms)
            {
                if (frm.Name == "dlgUsers")
                {
                    myFrm = (dlgUsers)frm;
                    myFrm.UsersRefresh();
                }
            }
        }

        /// <summary>
        /// Refreshes the menu tree of each open form named mdiMenu. Errors are swallowed, so a
        /// refresh failure never undoes or blocks a save that already succeeded.
        /// </summary>
        private void AktualizujKartoteke()
        {
            try
            {
                mdiMenu myFrm;

                foreach (Form frm in Application.OpenForms)
                {
                    if (frm.Name == "mdiMenu")
                    {
                        myFrm = (mdiMenu)frm;
                        myFrm.TreeMenuPopulate("");
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces a document's field definitions inside one transaction: it deletes all of them,
        /// then inserts one row per grid row that has both a name and a type. It returns the number
        /// inserted, or -1 when the transaction could not start or any statement failed, in which
        /// case the transaction is rolled back.
        /// </summary>
        private int DokumentZapiszParametry(int par_iddok)
        {
            OleDbTransaction mytrans = null;
            OleDbConnection conn = null;
            string sql = "";

            if (FunBaza.TransBegin(ref conn, ref mytrans))
            {
                try
                {
                    // Delete and re-insert, not update, so rows removed or reordered in the grid
                    // leave no stale definitions.
                    sql = "DELETE FROM " + sym_rej + "_rejestry_dokumenty_pola WHERE dok_id = " + par_iddok.ToString();
                    FunBaza.ExecuteNonQueryInTrans(sql, conn, mytrans);

                    int k = 0;
                    // The upper bound skips the grid's new-row placeholder, which is always last.
                    for (int i = 0; i < gridPola.Rows.Count - 1; i++)
                    {

                        if (!(gridPola.Rows[i].Cells[1].Value == null) & !(gridPola.Rows[i].Cells[2].Value == null))
                        {
                            sql = "INSERT INTO " + sym_rej + "_rejestry_dokumenty_pola (dok_id, lp, nazwa, typ, lista, wymagane) " +
                            "VALUES (@dok_id, @lp, '@nazwa', '@typ', '@lista', @wymagane) ";

                            // The values are placed into the statement by text replacement. Names
                            // and list values pass through SqlText, and the quoted placeholders
                            // supply the string quotes.
                            sql = sql.Replace("@dok_id", par_iddok.ToString());
                            // lp is the grid position plus 1, so the saved order follows the grid.
                            // With filled rows at positions 0 and 2 and an empty row between them,
                            // lp values 1 and 3 are written and 2 is returned.
                            sql = sql.Replace("@lp", (i + 1).ToString());

                            sql = sql.Replace("@nazwa", FunSys.SqlText(gridPola.Rows[i].Cells[1].Value.ToString()));
                            sql = sql.Replace("@typ", gridPola.Rows[i].Cells[2].Value.ToString());


                            // An empty list cell is set to "" in the grid itself so the ToString
                            // call below has a value.
                            if (gridPola.Rows[i].Cells[3].Value == null)
                            {
                                gridPola.Rows[i].Cells[3].Value = "";
                            }
                            sql = sql.Replace("@lista", FunSys.SqlText(gridPola.Rows[i].Cells[3].Value.ToString()));

                            // The required checkbox is converted by ToByte for the numeric column.
                            sql = sql.Replace("@wymagane", FunBaza.ToByte(gridPola.Rows[i].Cells[4].Value));

                            FunBaza.ExecuteNonQueryInTrans(sql, conn, mytrans);
                            k++;

                        }
                    }

                    // The count is returned only after the commit; the connection belongs to this
                    // method and is closed on both paths.
                    mytrans.Commit();
                    conn.Close();
                    conn.Dispose();
                    return k;
                }
                catch (Exception ex)
                {
                    // The failing statement is passed to the error handler together with the
                    // exception.
                    mytrans.Rollback();

                    if (conn != null)
                    {
                        conn.Close();
                        conn.Dispose();
                    }

                    FunError.ErrorHandler(ex, "Błąd zapisu parametrów dokumentu.", sql);
                    return -1;
                }

            }

            return -1;
        }



        private void TreeUstawNode(string tag)
        {
            blok_zapis = true;
            blok_zapis = false;
        }

        /// <summary>
        /// With pending edits, Cancel rebuilds the tree from the database, dropping those edits;
        /// without them it closes the dialog.
        /// </summary>
        private void butAnuluj_Click(object sender, EventArgs e)
        {
            if (butZapisz.Enabled)
            {
                RejestryOdczyt("");
            }
            else
            {
                this.Close();
            }
        }

        // --------- sygnalizowanie zmian

        private void txtnazwa_TextChanged(object sender, EventArgs e)
        {
            // Change handlers only turn Save on. That state is what RejestrZapisz reads as the
            // dirty flag, and loading a record turns it off again.
            butZapisz.Enabled = true;
        }

        private void txtsymbol_TextChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
        }

        private void cmbrodzaj_TextChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
        }

        /// <summary>
        /// Component combos and reset options recompute the preview instead. PrzykladoweNumery also
        /// turns Save on and refreshes the template stored in txtnumery.Tag.
        /// </summary>
        private void cmbsklad1_TextChanged(object sender, EventArgs e)
        {
            txtnumery.Text = PrzykladoweNumery();
        }

        private void cbblokada_CheckedChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
        }

        private void cmbsklad2_TextChanged(object sender, EventArgs e)
        {
            txtnumery.Text = PrzykladoweNumery();
        }

        /// <summary>
        /// cmbsklad3 is wired to both SelectedIndexChanged and TextChanged, so picking from its
        /// list may compute the preview twice; the result is the same.
        /// </summary>
        private void cmbsklad3_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtnumery.Text = PrzykladoweNumery();
        }

        private void cmbsklad3_TextChanged(object sender, EventArgs e)
        {
            txtnumery.Text = PrzykladoweNumery();
        }

        private void cmbsklad4_TextChanged(object sender, EventArgs e)
        {
            txtnumery.Text = PrzykladoweNumery();
        }

        private void cmbsklad5_TextChanged(object sender, EventArgs e)
        {
            txtnumery.Text = PrzykladoweNumery();
        }

        private void cmbsklad6_TextChanged(object sender, EventArgs e)
        {
            txtnumery.Text = PrzykladoweNumery();
        }

        private void cmbsepar_TextChanged(object sender, EventArgs e)
        {
            txtnumery.Text = PrzykladoweNumery();
        }

        private void rbzermies_CheckedChanged(object sender, EventArgs e)
        {
            txtnumery.Text = PrzykladoweNumery();
        }

        private void rbzerrok_CheckedChanged(object sender, EventArgs e)
        {
            txtnumery.Text = PrzykladoweNumery();
        }

        private void rbzerdzien_CheckedChanged(object sender, EventArgs e)
        {
            txtnumery.Text = PrzykladoweNumery();
        }

        private void rbzernigdy_CheckedChanged(object sender, EventArgs e)
        {
            txtnumery.Text = PrzykladoweNumery();
        }

        /// <summary>
        /// Builds the number template from the non-empty component combos, each followed by the
        /// separator, and checks it. It returns either an error text starting with "Błąd definicji"
        /// or a comma-separated list of sample numbers showing how the reset option restarts the
        /// count. As a side effect it turns Save on and stores the template without its trailing
        /// separator in txtnumery.Tag, which RejestrZapisz writes to the database.
        /// </summary>
        private string PrzykladoweNumery()
        {
            // The Tag is cleared first, so every early return for an invalid definition leaves an
            // empty template behind.
            txtnumery.Tag = "";
            butZapisz.Enabled = true;

            if (cmbsepar.Text.Length == 0)
            {
                return "Błąd definicji. Wymagany jest separator składników numeru.";
            }

            string str_Szablon = "";

            // Every component is followed by the separator. Numer, Miesiąc[2] and Rok[4] with "-"
            // give "Numer-Miesiąc[2]-Rok[4]-".
            if (cmbsklad1.Text.Length > 0)
                str_Szablon = str_Szablon + cmbsklad1.Text + cmbsepar.Text;

            if (cmbsklad2.Text.Length > 0)
                str_Szablon = str_Szablon + cmbsklad2.Text + cmbsepar.Text;

            if (cmbsklad3.Text.Length > 0)
                str_Szablon = str_Szablon + cmbsklad3.Text + cmbsepar.Text;

            if (cmbsklad4.Text.Length > 0)
                str_Szablon = str_Szablon + cmbsklad4.Text + cmbsepar.Text;

            if (cmbsklad5.Text.Length > 0)
                str_Szablon = str_Szablon + cmbsklad5.Text + cmbsepar.Text;

            if (cmbsklad6.Text.Length > 0)
                str_Szablon = str_Szablon + cmbsklad6.Text + cmbsepar.Text;

            // "[n]" is the list entry that stands for a digit count; it has to be replaced by a
            // digit from 3 to 9, which PrzykladowyNumer pads to.
            if (str_Szablon.IndexOf("[n]", 0) > 0)
            {
                return "Błąd definicji. Zamiast n podaj liczbę cyfr numeru. n może być z zakresu od 3 do 9.";
            }

            // A template made only of separators means no component was set.
            if (str_Szablon.Replace(cmbsepar.Text, "").Length == 0)
            {
                return "Błąd definicji. Ustaw składniki numeru.";
            }

            // A reset period requires its date component, since otherwise restarted numbers would
            // repeat within the register.
            if (rbzermies.Checked & str_Szablon.IndexOf("Miesiąc", 0) < 0)
            {
                return "Błąd definicji. Jeżeli numer zerowany jest na początku każdego miesiąca to numer musi zawierać składnik Miesiąc[2].";
            }

            if (rbzerrok.Checked & str_Szablon.IndexOf("Rok", 0) < 0)
            {
                return "Błąd definicji. Jeżeli numer zerowany jest na początku każdego roku to numer musi zawierać składnik Rok.";
            }

            if (rbzerdzien.Checked & str_Szablon.IndexOf("Dzień", 0) < 0)
            {
                return "Błąd definicji. Jeżeli numer zerowany jest w każdym dniu to numer musi zawierać składnik Dzień[2].";
            }

            // The first three samples use today's date. Each reset option then adds samples that
            // show the count restarting: the next day, month or year begins again at 1, and with
            // no reset the count runs on to 4 and 5.
            string str_Wynik = PrzykladowyNumer(str_Szablon, 1, DateTime.Today) + ", ";
            str_Wynik = str_Wynik + PrzykladowyNumer(str_Szablon, 2, DateTime.Today) + ", ";
            str_Wynik = str_Wynik + PrzykladowyNumer(str_Szablon, 3, DateTime.Today) + ", ";
            if (rbzernigdy.Checked)
            {
                str_Wynik = str_Wynik + PrzykladowyNumer(str_Szablon, 4, DateTime.Today) + ", ";
                str_Wynik = str_Wynik + PrzykladowyNumer(str_Szablon, 5, DateTime.Today) + ", ";
            }
            if (rbzerdzien.Checked)
            {
                // Daily reset: numbers 1 to 3 tomorrow, then 1 two days ahead and 2 three days
                // ahead.
                str_Wynik = str_Wynik + PrzykladowyNumer(str_Szablon, 1, DateTime.Now.AddDays(1)) + ", ";
                str_Wynik = str_Wynik + PrzykladowyNumer(str_Szablon, 2, DateTime.Now.AddDays(1)) + ", ";
                str_Wynik = str_Wynik + PrzykladowyNumer(str_Szablon, 3, DateTime.Now.AddDays(1)) + ", ";
                str_Wynik = str_Wynik + PrzykladowyNumer(str_Szablon, 1, DateTime.Now.AddDays(2)) + ", ";
                str_Wynik = str_Wynik + PrzykladowyNumer(str_Szablon, 2, DateTime.Now.AddDays(3)) + ", ";

            }
            if (rbzermies.Checked)
            {
                // Monthly reset: numbers 1 and 2 next month, then 1 the month after.
                str_Wynik = str_Wynik + PrzykladowyNumer(str_Szablon, 1, DateTime.Now.AddMonths(1)) + ", ";
                str_Wynik = str_Wynik + PrzykladowyNumer(str_Szablon, 2, DateTime.Now.AddMonths(1)) + ", ";
                str_Wynik = str_Wynik + PrzykladowyNumer(str_Szablon, 1, DateTime.Now.AddMonths(2)) + ", ";
            }
            if (rbzerrok.Checked)
            {
                // Yearly reset: numbers 1 and 2 next year, then 1 the year after.
                str_Wynik = str_Wynik + PrzykladowyNumer(str_Szablon, 1, DateTime.Now.AddYears(1)) + ", ";
                str_Wynik = str_Wynik + PrzykladowyNumer(str_Szablon, 2, DateTime.Now.AddYears(1)) + ", ";
                str_Wynik = str_Wynik + PrzykladowyNumer(str_Szablon, 1, DateTime.Now.AddYears(2)) + ", ";
            }

            // Drops the trailing separator. "Numer/Rok[4]/" is stored as "Numer/Rok[4]".
            txtnumery.Tag = str_Szablon.Substring(0, str_Szablon.Length - 1);

            // A template without any year component gets a warning appended; it still counts as
            // valid and can be saved.
            if (str_Szablon.IndexOf("Rok") < 0)
            {
                str_Wynik = str_Wynik + "\r\nOstrzeżenie.\r\nJeżeli baza będzie zawierać dane z wielu lat, to w numerze wymagany jest składnik Rok[2] lub Rok[4]";
            }
            return str_Wynik;
        }

        /// <summary>
        /// Turns a template into one sample number by replacing each component name with the number
        /// or date part it stands for, then drops the trailing separator. "Numer[4]/Miesiąc[2]/"
        /// with number 2 gives "0002/" plus the two-digit month.
        /// </summary>
        private string PrzykladowyNumer(string par_szablon, int par_numer, DateTime par_data)
        {
            string s;
            // Ten zeros are put in front so the last k characters give the number padded to k
            // digits: for 2 and Numer[5], "000000000002" yields "00002".
            string str_Numer = "0000000000" + par_numer.ToString();
            s = par_szablon;
            s = s.Replace("Numer[3]", str_Numer.Substring(str_Numer.Length - 3));
            s = s.Replace("Numer[4]", str_Numer.Substring(str_Numer.Length - 4));
            s = s.Replace("Numer[5]", str_Numer.Substring(str_Numer.Length - 5));
            s = s.Replace("Numer[6]", str_Numer.Substring(str_Numer.Length - 6));
            s = s.Replace("Numer[7]", str_Numer.Substring(str_Numer.Length - 7));
            s = s.Replace("Numer[8]", str_Numer.Substring(str_Numer.Length - 8));
            s = s.Replace("Numer[9]", str_Numer.Substring(str_Numer.Length - 9));
            // Plain "Numer" is replaced only after all the padded forms. Done earlier, it would
            // turn "Numer[3]" into "1[3]".
            s = s.Replace("Numer", par_numer.ToString());
            s = s.Replace("Dzień[2]", par_data.ToString("dd"));
            s = s.Replace("Miesiąc[2]", par_data.ToString("MM"));
            s = s.Replace("Rok[4]", par_data.Year.ToString());
            // The last two digits of the four-digit year, taken by dropping its first two
            // characters.
            s = s.Replace("Rok[2]", par_data.Year.ToString().Substring(2));
            // Cell, employee, register and document components show fixed three-letter
            // placeholders in the samples.
            s = s.Replace("Komórka", "KOM");
            s = s.Replace("Pracownik", "PRA");
            s = s.Replace("Rejestr", "REJ");
            s = s.Replace("Dokument", "DOK");

            // Only one trailing character is compared, which matches the separator combo's
            // MaxLength of 1.
            if (s.Length > 0 && s.Substring(s.Length - 1) == cmbsepar.Text)
            {
                s = s.Substring(0, s.Length - 1);
            }

            return s;
        }

        private void cbAutoNumer_CheckedChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
        }

        private void cbnumedycja_CheckedChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
        }

        private void lstdok_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            butZapisz.Enabled = true;
        }

        /// <summary>
        /// Menu items mirror the buttons, which UstawRejGrupe enables for the selected kind. Paste
        /// is offered only for the pairs that WklejWezel handles: a group or a register onto the
        /// root, a register onto a group, and a document onto a register.
        /// </summary>
        private void menuTree_Opening(object sender, CancelEventArgs e)
        {
            mnuNowyRejestr.Enabled = butDodajRejestr.Enabled;
            mnuNowaGrupa.Enabled = butDodajGrupe.Enabled;
            mnuNowyDokument.Enabled = butDodajDokument.Enabled;
            mnuUsun.Enabled = butUsun.Enabled;
            mnuWklej.Enabled = false;

            if (treeMenu.SelectedNode != null)
            {
                if (treeMenu.SelectedNode.ToolTipText.Length > 0)
                {
                    if (kopia_node != null)
                    {
                        if (kopia_node.ToolTipText.ToString().Substring(3, 3) == "grp" & treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "par")
                        {
                            mnuWklej.Enabled = true;
                        }
                        if (kopia_node.ToolTipText.ToString().Substring(3, 3) == "rej" & treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "par")
                        {
                            mnuWklej.Enabled = true;
                        }
                        if (kopia_node.ToolTipText.ToString().Substring(3, 3) == "rej" & treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "grp")
                        {
                            mnuWklej.Enabled = true;
                        }
                        if (kopia_node.ToolTipText.ToString().Substring(3, 3) == "dok" & treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "rej")
                        {
                            mnuWklej.Enabled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A right click settles pending edits first and only then moves the selection to the
        /// clicked node and opens the menu. blok_zapis is set so the prompt is not shown a second
        /// time by BeforeSelect.
        /// </summary>
        private void treeMenu_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                blok_zapis = true;
                if (RejestrZapisz(true))
                {
                    treeMenu.SelectedNode = e.Node;
                    menuTree.Show(treeMenu, e.Location);
                }
                blok_zapis = false;
            }
        }

        private void mnuNowy_Click(object sender, EventArgs e)
        {
            butDodajRejestr_Click(sender, e);
        }

        private void mnuGrupa_Click(object sender, EventArgs e)
        {
            butDodajGrupe_Click(sender, e);
        }

        private void mnuUsun_Click(object sender, EventArgs e)
        {
            butUsun_Click(sender, e);
        }

        /// <summary>
        /// Tags of the dragged node and of its parent when the drag started. DragDrop reads the
        /// source id from the first; DragOver uses the second to refuse a drop back onto the
        /// current parent.
        /// </summary>
        string treeMenu_DragSourceTag = "";
        string treeMenu_DragParentTag = "";

        private void treeMenu_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Drops are refused unless allowed: a register may go onto the root or a group other than
        /// its own, and a document onto a register other than its own.
        /// </summary>
        private void treeMenu_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;

            if (e.Data.GetData(typeof(TreeNode)) != null)
            {
                TreeNode droppedNode, targetNode;
                droppedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
                Point targetpoint = new Point(e.X, e.Y);
                targetpoint = treeMenu.PointToClient(targetpoint);
                targetNode = treeMenu.GetNodeAt(targetpoint);

                if (targetNode != null)
                {
                    if (droppedNode.ToolTipText.Substring(3, 3) == "rej")
                    {
                        if (targetNode.ToolTipText.Substring(3, 3) == "par")
                        {
                            e.Effect = DragDropEffects.Move;
                            // Selecting the hovered target highlights it, and like any selection
                            // it runs the BeforeSelect and AfterSelect handlers.
                            treeMenu.SelectedNode = targetNode;
                            return;
                        }
                        else if (targetNode.ToolTipText.Substring(3, 3) == "grp")
                        {
                            // Comparing with the parent tag recorded at drag start stops a
                            // register being dropped onto its own group. The root has no such
                            // check, so a register already under it can be dropped there again.
                            if (targetNode.ToolTipText != treeMenu_DragParentTag)
                            {
                                e.Effect = DragDropEffects.Move;
                                treeMenu.SelectedNode = targetNode;
                                return;
                            }
                        }
                    }
                    else if (droppedNode.ToolTipText.Substring(3, 3) == "dok")
                    {
                        if (targetNode.ToolTipText.Substring(3, 3) == "rej")
                        {
                            if (targetNode.ToolTipText != treeMenu_DragParentTag)
                            {
                                e.Effect = DragDropEffects.Move;
                                treeMenu.SelectedNode = targetNode;
                                return;
                            }
                        }
                        else
                        {
                            e.Effect = DragDropEffects.None;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts a drag only for registers and documents; groups and the root cannot be moved.
        /// Selecting the source first lets pending edits of the previous node be settled through
        /// the usual prompt.
        /// </summary>
        private void treeMenu_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode srcnode = (TreeNode)e.Item;
            treeMenu.SelectedNode = srcnode;

            if (srcnode != null)
            {
                if (srcnode.ToolTipText.Length > 0)
                {
                    if (srcnode.ToolTipText.Substring(3, 3) == "rej")
                    {
                        treeMenu_DragSourceTag = srcnode.ToolTipText;
                        // Registers and documents are never at level 0, so Parent is not null
                        // here.
                        treeMenu_DragParentTag = srcnode.Parent.ToolTipText;
                        treeMenu.DoDragDrop(e.Item, DragDropEffects.Move);
                    }
                    else if (srcnode.ToolTipText.Substring(3, 3) == "dok")
                    {
                        treeMenu_DragSourceTag = srcnode.ToolTipText;
                        treeMenu_DragParentTag = srcnode.Parent.ToolTipText;
                        treeMenu.DoDragDrop(e.Item, DragDropEffects.Move);
                    }
                }
            }
        }

        /// <summary>
        /// Moves a register to another group or to the root, or a document to another register, by
        /// updating its foreign key; then it rebuilds the tree with the moved node selected.
        /// </summary>
        private void treeMenu_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Effect == DragDropEffects.Move)
            {
                Point targetpoint = new Point(e.X, e.Y);
                targetpoint = treeMenu.PointToClient(targetpoint);
                TreeNode targetNode = treeMenu.GetNodeAt(targetpoint);
                TreeNode droppedNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");

                // A dropped node whose tag differs from the one recorded at drag start only beeps;
                // the move still uses the recorded tag.
                if (droppedNode.ToolTipText != treeMenu_DragSourceTag)
                {   // błąd operacji przeciągnij
                    System.Media.SystemSounds.Beep.Play();
                }

                // A node not yet saved has id 0 and is not moved, since it has no row to update.
                int drop_id = Convert.ToInt32(treeMenu_DragSourceTag.Substring(6));

                if (drop_id > 0)
                {
                    TreeNode root = null;

                    if (targetNode.Level == 0)
                    {
                        root = targetNode;
                    }
                    else
                    {
                        root = treeMenu.SelectedNode.Parent;

                        while (root.Parent != null)
                        {
                            root = root.Parent;
                        }
                    }

                    // ----------------------drop rejestrów na grupę rejestrów

                    if (treeMenu_DragSourceTag.Substring(3, 3) == "rej")
                    {
                        int target_id = Convert.ToInt32(targetNode.ToolTipText.Substring(6));
                        string sql;
                        sql = "SELECT * FROM " + sym_rej + "_rejestry_grupy WHERE grupa_id = " + target_id.ToString();

                        // The root's tag gives id 0, which is accepted without a lookup and stores
                        // grupa_id 0. Any other target must be an existing group row.
                        if (target_id == 0 | FunBaza.Exists(sql)) // jeżeli węzeł istnieje lub jest węzłem głównym (Root)
                        {
                            sql = "UPDATE " + sym_rej + "_rejestry SET grupa_id = " + target_id.ToString() + " WHERE rej_id = " + drop_id.ToString();
                            if (FunBaza.ExecuteNonQuery(sql))
                            {
                                targetNode.Expand();
                                RejestryOdczyt(droppedNode.ToolTipText);
                            }
                        }
                    }

                    // ----------------------drop dokumentów na grupę rejestrów

                    if (treeMenu_DragSourceTag.Substring(3, 3) == "dok")
                    {
                        int target_id = Convert.ToInt32(targetNode.ToolTipText.Substring(6));
                        string sql;
                        sql = "SELECT * FROM " + sym_rej + "_rejestry WHERE rej_id = " + target_id.ToString();

                        // A document may only land on an existing register row.
                        if (FunBaza.Exists(sql)) // jeżeli węzeł istnieje
                        {
                            sql = "UPDATE " + sym_rej + "_rejestry_dokumenty SET rej_id = " + target_id.ToString() + " WHERE dok_id = " + drop_id.ToString();
                            if (FunBaza.ExecuteNonQuery(sql))
                            {
                                targetNode.Expand();
                                RejestryOdczyt(droppedNode.ToolTipText);
                            }
                        }

                    }

                }          
            }
        }

        private void txttytul_TextChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
        }

        /// <summary>
        /// When a document's name field loses focus and the title is still empty, the name is
        /// copied into it, so the required title is filled in most cases.
        /// </summary>
        private void txtnazwa_Leave(object sender, EventArgs e)
        {
            if (treeMenu.SelectedNode != null)
            {
                if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "dok")
                {
                    if (txttytul.TextLength == 0)
                    {
                        txttytul.Text = txtnazwa.Text;
                    }                 
                }
            }
        }

        private void cbpwymkon_CheckedChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
        }

        private void cbpdosodb_CheckedChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
        }

        private void cbppksnad_CheckedChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
        }

        private void cbpwymodp_CheckedChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
        }

        private void cbppotodb_CheckedChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
        }

        private void cbpdannad_CheckedChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
        }

        private void gridPola_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
        }

        private void mnuNowyDokument_Click(object sender, EventArgs e)
        {
            butDodajDokument_Click(sender, e);
        }

        private void butPolaGora_Click(object sender, EventArgs e)
        {
 
            if (gridPola.SelectedRows.Count > 0)
            {
                gridPola.EndEdit();
                int int_wiersz = gridPola.SelectedRows[0].Index;

                if (int_wiersz > 0)
                {
                    gridPola.Rows.Insert((int_wiersz + 1), new object[] { });

                    foreach (DataGridViewCell cell in gridPola.Rows[int_wiersz - 1].Cells)
                    {
                        gridPola.Rows[int_wiersz + 1].Cells[cell.ColumnIndex].Value = cell.Value;
                        gridPola.Rows[int_wiersz + 1].Cells[cell.ColumnIndex].Tag = cell.Tag;
                    }

                    gridPola.Rows.RemoveAt(int_wiersz - 1);

                    // odtworzenie numeracji 
                    foreach (DataGridViewRow row in gridPola.Rows)
                    {
                        if (row.Cells[0].Value != null)
                        {
                            row.Cells[0].Value = (row.Index + 1).ToString();
                        }
                    }
                }
                butZapisz.Enabled = true;
            }
            else
            {
                MessageBox.Show(this, "Zaznacz cały wiersz, który zamierzasz przesunąć (kliknij na nagłówek wiersza) i spróbuj ponownie.", "Przesunięcie wiersza parametru", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void butPolaDol_Click(object sender, EventArgs e)
        {

            if (gridPola.SelectedRows.Count > 0)
            {
                gridPola.EndEdit();
                int int_wiersz = gridPola.SelectedRows[0].Index;

                if (int_wiersz < gridPola.Rows.Count - 2)
                {
                    gridPola.Rows.Insert(int_wiersz, new object[] { });

                    foreach (DataGridViewCell cell in gridPola.Rows[int_wiersz + 2].Cells)
                    {
                        gridPola.Rows[int_wiersz].Cells[cell.ColumnIndex].Value = cell.Value;
                        gridPola.Rows[int_wiersz].Cells[cell.ColumnIndex].Tag = cell.Tag;
                    }

                    gridPola.Rows.RemoveAt(int_wiersz + 2);

                    // odtworzenie numeracji 
                    foreach (DataGridViewRow row in gridPola.Rows)
                    {
                        if (row.Cells[0].Value != null)
                        {
                            row.Cells[0].Value = (row.Index + 1).ToString();
                        }
                    }
                }
                butZapisz.Enabled = true;
            }
            else
            {
                MessageBox.Show(this, "Zaznacz cały wiersz, który chcesz przesunąć (kliknij na nagłówek wiersza) i spróbuj ponownie.", "Przesunięcie wiersza parametru", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void butPolaUsun_Click(object sender, EventArgs e)
        {
            if (gridPola.SelectedRows.Count > 0)
            {
                gridPola.EndEdit();
                gridPola.Rows.Remove(gridPola.SelectedRows[0]);
                butZapisz.Enabled = true;
            }
            else
            {
                MessageBox.Show(this, "Zaznacz cały wiersz, który chcesz przesunąć (kliknij na nagłówek wiersza) i spróbuj ponownie.", "Usuwanie wiersza parametru", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void gridPola_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            butZapisz.Enabled = true;
        }

        private void cbAutoDataPrac_CheckedChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
        }

        private void cbpautoda_CheckedChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
        }

        private void cbdataedycja_CheckedChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
        }

        private void cmbrodzaj_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to the quantity checkbox. Price can be recorded only together with quantity, so
        /// unchecking quantity disables and unchecks price.
        /// </summary>
        private void cbpterpla_CheckedChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
            cbkoscen.Enabled = cbkosilo.Checked;
            if (!cbkoscen.Enabled) { cbkoscen.Checked = false; }
        }

        private void cbkosuwa_CheckedChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
        }

        private void cbpstovat_CheckedChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
        }

        private void cbpwyrks1_CheckedChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
        }

        private void cbpwyrks2_CheckedChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
        }

        private void cbppozdok_CheckedChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
        }

        private void cbpwplaty_CheckedChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
        }

        /// <summary>
        /// Node picked with Copy. It stays usable after rebuilds, because a cleared TreeNode keeps
        /// its text, tag and child nodes, and pasting reads them.
        /// </summary>
        TreeNode kopia_node = null;

        private void mnuKopiuj_Click(object sender, EventArgs e)
        {
            if (treeMenu.SelectedNode != null)
            {
                kopia_node = treeMenu.SelectedNode;
            }
        }

        private void mnuWklej_Click(object sender, EventArgs e)
        {
            WklejWezly();
        }

        /// <summary>
        /// Paste needs a copied node and a selected target, both carrying tags.
        /// </summary>
        private void WklejWezly()
        {
            if (kopia_node == null) { return; }
            if (kopia_node.ToolTipText.Length == 0) { return; }

            if (treeMenu.SelectedNode == null) { return; }

            if (treeMenu.SelectedNode.ToolTipText.Length == 0) { return; }

            WklejWezel(treeMenu.SelectedNode);
        }

        /// <summary>
        /// Copies the copied node's records and everything under it, reading child records from the
        /// copied node's children. Each new id is the table's current maximum plus 1, queried again
        /// before each insert. For example, with max(rej_id) 7 the copy becomes register 8. Only
        /// the top copied record gets the "Kopia " prefix; its children keep their names. The tree
        /// is rebuilt with the new record selected.
        /// </summary>
        private void WklejWezel(TreeNode sel_node)
        {
            string wkl_typ = kopia_node.ToolTipText.Substring(3, 3);
            string wkl_id = kopia_node.ToolTipText.Substring(6);

            string sql;
            int idrest, idtrest, iddok;
            string nowystr;

            // --------- grupa

            if (wkl_typ == "grp")
            {
                // A copied group always becomes a new group under the root; the target node is not
                // used for groups.
                sql = "SELECT max(grupa_id) FROM " + sym_rej + "_rejestry_grupy";
                idtrest = FunBaza.ExecuteSelectInt(sql, -1, -1);

                if (idtrest >= 0)
                {
                    idtrest = idtrest + 1;
                    nowystr = "Kopia " + kopia_node.Text;
                    sql = "INSERT INTO " + sym_rej + "_rejestry_grupy (grupa_id, nazwa, symbol) " +
                    "SELECT " + idtrest.ToString() + ", '" + FunSys.SqlText(nowystr) + "', symbol FROM " + sym_rej + "_rejestry_grupy WHERE grupa_id = " + wkl_id;
                    if (FunBaza.ExecuteNonQuery(sql))
                    {
                        // Each register of the group is copied with its numbering settings into
                        // the new group, and then each of its documents with their field
                        // definitions.
                        foreach (TreeNode nrest in kopia_node.Nodes)
                        {
                            wkl_id = nrest.ToolTipText.Substring(6);

                            sql = "SELECT max(rej_id) FROM " + sym_rej + "_rejestry";
                            idrest = FunBaza.ExecuteSelectInt(sql, -1, -1);

                            if (idrest >= 0)
                            {
                                idrest = idrest + 1;
                                sql = "INSERT INTO " + sym_rej + "_rejestry" +
                                        " (rej_id, nazwa, symbol, grupa_id, numer_szablon, numer_separator, numer_zerowanie, numer_edycja, data_edycja, numer_auto, blok_zapis) " +
                                      "SELECT " + idrest.ToString() + ", nazwa, symbol," + idtrest + ", numer_szablon, numer_separator, numer_zerowanie, numer_edycja, data_edycja, numer_auto, blok_zapis " +
                                        " FROM " + sym_rej + "_rejestry WHERE rej_id = " + wkl_id;

                                if (FunBaza.ExecuteNonQuery(sql))
                                {
                                    foreach (TreeNode ndok in nrest.Nodes)
                                    {
                                        wkl_id = ndok.ToolTipText.Substring(6);
                                        sql = "SELECT max(dok_id) FROM " + sym_rej + "_rejestry_dokumenty";
                                        iddok = FunBaza.ExecuteSelectInt(sql, -1, -1);

                                        if (iddok >= 0)
                                        {
                                            iddok = iddok + 1;
                                            sql = "INSERT INTO " + sym_rej + "_rejestry_dokumenty" +
                                                            " (dok_id, nazwa, symbol, rej_id, tytul, sekcje) " +
                                                          "SELECT " + iddok.ToString() + ", nazwa, symbol," + idrest + ", tytul, sekcje " +
                                                            "  FROM " + sym_rej + "_rejestry_dokumenty WHERE dok_id = " + wkl_id;

                                            // Field definitions are copied only when the
                                            // definition row was inserted.
                                            if (FunBaza.ExecuteNonQuery(sql)) // wstawienie parametrów masek danych
                                            {
                                                sql = "INSERT INTO " + sym_rej + "_rejestry_dokumenty_pola (dok_id, lp, nazwa, typ, lista, wymagane) " +
                                                 "SELECT " + iddok.ToString() + ", lp, nazwa, typ, lista, wymagane " +
                                                  "  FROM " + sym_rej + "_rejestry_dokumenty_pola WHERE dok_id = " + wkl_id;
                                                FunBaza.ExecuteNonQuery(sql);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The rebuild selects the new group, whose tag is built from the prefix,
                        // "grp" and its new id.
                        RejestryOdczyt(sym_rej + wkl_typ + idtrest.ToString());
                    }
                }
            }


            // --------- rejestr

            if (wkl_typ == "rej")
            {
                sql = "SELECT max(rej_id) FROM " + sym_rej + "_rejestry";
                idrest = FunBaza.ExecuteSelectInt(sql, -1, -1);

                if (idrest >= 0)
                {
                    idrest = idrest + 1;

                    // A register pasted onto the root takes group 0 from the root tag; pasted onto
                    // a group it takes that group's id.
                    string str_nodetitem = "0";
                    if (sel_node != null)
                    {
                        str_nodetitem = sel_node.ToolTipText.Substring(6);
                    }
                    string str_grupa = str_nodetitem;
                    nowystr = "Kopia " + kopia_node.Text;

                    sql = "INSERT INTO " + sym_rej + "_rejestry" +
                        " (rej_id, nazwa, symbol, grupa_id, numer_szablon, numer_separator, numer_zerowanie, numer_edycja, data_edycja, numer_auto, blok_zapis) " +
                      "SELECT " + idrest.ToString() + ", '" + FunSys.SqlText(nowystr) + "', symbol," + str_grupa + ", numer_szablon, numer_separator, numer_zerowanie, numer_edycja, data_edycja, numer_auto, blok_zapis " +
                        " FROM " + sym_rej + "_rejestry WHERE rej_id = " + wkl_id;

                    // The copied register's documents follow with new ids, pointing at the new
                    // register.
                    if (FunBaza.ExecuteNonQuery(sql))
                    {
                        foreach (TreeNode ndok in kopia_node.Nodes)
                        {
                            wkl_id = ndok.ToolTipText.Substring(6);

                            sql = "SELECT max(dok_id) FROM " + sym_rej + "_rejestry_dokumenty";
                            idtrest = FunBaza.ExecuteSelectInt(sql, -1, -1);

                            if (idtrest >= 0)
                            {
                                idtrest = idtrest + 1;
                                sql = "INSERT INTO " + sym_rej + "_rejestry_dokumenty" +
                                     " (dok_id, nazwa, symbol, rej_id, tytul, sekcje) " +
                                   "SELECT " + idtrest.ToString() + ", nazwa, symbol," + idrest + ", tytul, sekcje " +
                                     "  FROM " + sym_rej + "_rejestry_dokumenty WHERE dok_id = " + wkl_id;
                                if (FunBaza.ExecuteNonQuery(sql)) // wstawienie parametrów masek danych
                                {
                                    sql = "INSERT INTO " + sym_rej + "_rejestry_dokumenty_pola (dok_id, lp, nazwa, typ, lista, wymagane) " +
                                     "SELECT " + idtrest.ToString() + ", lp, nazwa, typ, lista, wymagane " +
                                      "  FROM " + sym_rej + "_rejestry_dokumenty_pola WHERE dok_id = " + wkl_id;
                                    FunBaza.ExecuteNonQuery(sql);
                                }
                            }
                        }
                        RejestryOdczyt(sym_rej + wkl_typ + idrest.ToString());
                    }
                }
            }


            // -------- dokument

            if (wkl_typ == "dok")
            {
                sql = "SELECT max(dok_id) FROM " + sym_rej + "_rejestry_dokumenty";
                idtrest = FunBaza.ExecuteSelectInt(sql, -1, -1);

                if (idtrest >= 0)
                {
                    idtrest = idtrest + 1;
                    // The target is a register (the menu enables Paste for documents only there),
                    // and its id becomes the copy's rej_id.
                    string grupa = sel_node.ToolTipText.Substring(6);

                    // ---------------------- będzie wstawiony nowy <dok(kopia)>

                    sql = "INSERT INTO " + sym_rej + "_rejestry_dokumenty" +
                                 " (dok_id, nazwa, symbol, rej_id, tytul, sekcje) " +
                               "SELECT " + idtrest.ToString() + ", nazwa, symbol," + grupa + ", tytul, sekcje " +
                                 "  FROM " + sym_rej + "_rejestry_dokumenty WHERE dok_id = " + wkl_id;
                    if (FunBaza.ExecuteNonQuery(sql)) // wstawienie parametrów masek danych
                    {
                        sql = "INSERT INTO " + sym_rej + "_rejestry_dokumenty_pola (dok_id, lp, nazwa, typ, lista, wymagane) " +
                         "SELECT " + idtrest.ToString() + ", lp, nazwa, typ, lista, wymagane " +
                          "  FROM " + sym_rej + "_rejestry_dokumenty_pola WHERE dok_id = " + wkl_id;
                        FunBaza.ExecuteNonQuery(sql);
                        RejestryOdczyt(sym_rej + wkl_typ + idtrest.ToString());
                    }
                }
            }
        }

        private void cbpdatwpl_CheckedChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
        }
    }
}
