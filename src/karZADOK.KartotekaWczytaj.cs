/*
 * Builds SQL WHERE fragments for the karZADOK document list, drives the new, edit and delete
 * buttons, and loads one zak_dokumenty record into the editing panel. The filter comes from one of
 * three sources: the register access strings, the toolrejestr combo box, or the node selected in
 * the parent mdiMenu's tree. KartotekaWarunek records the chosen view in ParKar, and
 * KarUstawEdycja later reads it, together with the selected grid row, to set the buttons.
 * DokumentAllWczytaj reads the mode from butKarEdycja.Text, fills the panel, then calls
 * DokumentPolaOdczyt and the other readers before deciding which controls stay editable. State is
 * shared through ParDok, ParKar and ParBaza and through the blok_odswiez and blok_podglad flags.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Data.OleDb;
using System.Data.SqlClient;


using WIA;

using System.Drawing.Printing;
using System.Drawing.Imaging;

namespace Norvedex
{
    public partial class karZADOK : Form
    {
        /// <summary>
        /// Returns a WHERE fragment that starts with a space, chosen by opcja ("wszystkie",
        /// "edycja" or "kartoteka"); any other opcja gives an empty string. dos_rejestry is a
        /// comma-separated list of register ids or contains "wszystkie". upr_rejestry either
        /// contains "edycja" or lists ids with an "e" suffix. The alias varies by branch (bare
        /// rej_id, r. or d.), so the caller's query must provide the alias the chosen branch uses.
        /// Side effects are column visibility through KarWidokDokument and, under "kartoteka", the
        /// ParKar fields.
        /// </summary>
        private string KartotekaWarunek(string opcja, string dos_rejestry, string upr_rejestry)
        {
            // Stays empty when opcja matches no branch, or under "kartoteka" when toolrejestr is
            // hidden and there is no MDI parent, or when the tree node's tooltip does not start
            // with "zak".
            string dok_warunek = "";

            if (opcja == "wszystkie")
            {
                // An empty access list gives rej_id = -1. The other branches use the same
                // condition when nothing may be shown.
                if (dos_rejestry == "")
                {
                    dok_warunek = " WHERE rej_id = -1";
                }
                else if (dos_rejestry.IndexOf("wszystkie") >= 0)
                {
                    dok_warunek = " WHERE 1=1 ";
                }
                else
                {
                    // The list goes into IN (...) as it stands: "3,7" gives " WHERE rej_id IN
                    // (3,7)".
                    dok_warunek = " WHERE rej_id IN (" + dos_rejestry + ")";
                }

                // True shows the document-total columns and hides the position columns.
                KarWidokDokument(true);
            }

            else if (opcja == "edycja")
            {
                if (toolrejestr.Visible)
                {
                    // IndexOf(...) > 0 needs "rejestr" after the first character. A text that
                    // starts with "rejestr" falls through to the single-register branch.
                    if (toolrejestr.Text.IndexOf("rejestr") > 0)
                    {
                        if (dos_rejestry == "")
                        {
                            dok_warunek = " WHERE r.rej_id = -1";
                        }
                        else if (dos_rejestry.IndexOf("wszystkie") >= 0 & upr_rejestry.IndexOf("edycja") >= 0)
                        {
                            dok_warunek = " WHERE 1=1 ";
                        }
                        else if (upr_rejestry.IndexOf("edycja") >= 0)
                        {
                            // With "edycja" rights but a partial access list, the access list
                            // itself limits the registers.
                            dok_warunek = " WHERE r.rej_id IN (" + dos_rejestry + ")";
                        }
                        else
                        {
                            // Each rights entry is quoted so it can be compared as text: "3e,7e,"
                            // becomes "'3e','7e',''". rej_id is cast to nvarchar and "e" is
                            // appended, so register 3 compares as '3e'. The empty entry made by a
                            // trailing comma matches nothing, because every cast value ends in e.
                            string rejs = "'" + upr_rejestry.Replace(",", "','") + "'";
                            dok_warunek = " WHERE cast(r.rej_id as nvarchar(5)) + 'e'  IN (" + rejs + ")";
                        }
                    }
                    else if (toolrejestr.Items.Count > 1)
                    {
                        // Unlike the "kartoteka" branch, no default item is selected here, so
                        // SelectedItem must already be set before the cast and .Value.
                        CmbItmStr rejestr = (CmbItmStr)toolrejestr.SelectedItem;
                        dok_warunek = " WHERE r.rej_id = " + rejestr.Value.ToString();
                    }
                    else
                    {
                        // With one item or none there is no register to choose, so the no-access
                        // condition is used.
                        dok_warunek = " WHERE r.rej_id = -1";
                    }

                    KarWidokDokument(true);
                }
                else
                {
                    // Without the combo, the filter comes from the node that the parent mdiMenu
                    // reports. Its ToolTipText holds a six-character kind followed by an id, so
                    // "zakrej12" gives kind "zakrej" and id "12". The tooltip must have at least
                    // six characters for the Substring calls.
                    mdiMenu menu = (mdiMenu)this.MdiParent;
                    TreeNode node = menu.TreeMenuNodeTag();
                    string node_sel = node.ToolTipText;
                    string node_sel_wid = node_sel.Substring(0, 6);
                    string node_sel_tab = node_sel.Substring(6);

                    if (node_sel_wid.Substring(0, 3) == "zak")
                    {
                        if (node_sel_wid == "zakgrp")
                        {
                            dok_warunek = " WHERE r.grupa_id = " + node_sel_tab;
                        }
                        else if (node_sel_wid == "zakrej")
                        {
                            dok_warunek = " WHERE r.rej_id = " + node_sel_tab;
                        }
                        else if (node_sel_wid == "zakdok")
                        {
                            // For a zakdok node the register is looked up in
                            // zak_rejestry_dokumenty by dok_id. The extra dok_id condition is
                            // stored in ParDok.dok_warunek and is not part of the returned string.
                            int rej_id = FunBaza.ExecuteSelectInt("SELECT rej_id FROM zak_rejestry_dokumenty WHERE dok_id = " + node_sel.Substring(6), 0, 0);
                            dok_warunek = " WHERE r.rej_id = " + rej_id.ToString();
                            ParDok.dok_warunek = " And dok_id = " + node_sel.Substring(6);
                        }
                        else if (node_sel_wid == "zakpar")
                        {
                            if (dos_rejestry == "")
                            {
                                dok_warunek = " WHERE r.rej_id = -1";
                            }
                            else if (dos_rejestry.IndexOf("wszystkie") >= 0)
                            {
                                dok_warunek = " WHERE 1=1 ";
                            }
                            else
                            {
                                dok_warunek = " WHERE r.rej_id IN (" + dos_rejestry + ")";
                            }
                        }
                        else
                        {
                            // Other zak kinds start with all registers; the rights filter below
                            // still narrows them.
                            dok_warunek = " WHERE 1 = 1 ";
                        }

                        // The rights filter is appended for every zak kind. Empty rights allow
                        // nothing. Rights without "edycja" keep only the registers listed with the
                        // e suffix, quoted as in the branch above.
                        if (upr_rejestry == "")
                        {
                            dok_warunek += " And r.rej_id = -1";
                        }
                        else if (upr_rejestry.IndexOf("edycja") < 0)
                        {
                            string rejs = "'" + upr_rejestry.Replace(",", "','") + "'";
                            if (dok_warunek.IndexOf("WHERE") >= 0)
                            {
                                dok_warunek = dok_warunek + " And cast(r.rej_id as nvarchar(5)) + 'e'  IN (" + rejs + ")";
                            }
                            else
                            {
                                dok_warunek = " WHERE cast(r.rej_id as nvarchar(5)) + 'e'  IN (" + rejs + ")";
                            }
                        }
                    }
                    else
                    {
                        // Nodes whose kind does not start with "zak" get the no-access condition,
                        // written here with the bare rej_id column.
                        dok_warunek = " WHERE rej_id = -1";
                    }
                }
            }

            else if (opcja == "kartoteka")
            {
                // Besides building the filter, this mode stores in ParKar a scope text (kar_path),
                // the view kind (kar_widok) and the tree node (kar_node); KarUstawEdycja reads
                // them.
                if (toolrejestr.Visible)
                {
                    if (toolrejestr.Text.IndexOf("rejestr") > 0)
                    {
                        if (dos_rejestry == "")
                        {
                            dok_warunek = " WHERE d.rej_id = -1";
                            // Each of the three cases here sets kar_path to a fixed text; the tree
                            // branch below uses node.FullPath instead.
                            ParKar.kar_path = "brak dostępu";
                        }
                        else if (dos_rejestry.IndexOf("wszystkie") >= 0)
                        {
                            dok_warunek = " WHERE 1 = 1 ";
                            ParKar.kar_path = "wszystkie rejestry";
                        }
                        else
                        {
                            dok_warunek = " WHERE d.rej_id IN (" + dos_rejestry + ")";
                            ParKar.kar_path = "rejestry wg uprawnień";
                        }
                    }
                    else if (toolrejestr.Items.Count > 1)
                    {
                        // Unlike "edycja", an unset selection is moved to the first item, so the
                        // cast below always gets an item.
                        if (toolrejestr.SelectedIndex < 0)
                        {
                            toolrejestr.SelectedIndex = 0;
                        }
                        CmbItmStr rejestr = (CmbItmStr)toolrejestr.SelectedItem;
                        dok_warunek = " WHERE d.rej_id = " + rejestr.Value.ToString();
                    }
                    else
                    {
                        dok_warunek = " WHERE d.rej_id = -1";
                    }
                   
                    // "kar" matches none of the view kinds that KarUstawEdycja tests, and kar_node
                    // is cleared so no stale tree node remains.
                    ParKar.kar_widok = "kar";
                    ParKar.kar_node = null;
                    KarWidokDokument(true);
                }
                else if (this.MdiParent != null)
                {
                    mdiMenu menu = (mdiMenu)this.MdiParent;
                    TreeNode node = menu.TreeMenuNodeTag();
                    string node_sel = node.ToolTipText;
                    ParKar.kar_path = node.FullPath;

                    // Only the first three characters are checked before the six-character kind is
                    // taken, so a "zak" tooltip must still be at least six characters long.
                    if (node_sel.Substring(0, 3) == "zak")
                    {
                        string node_sel_wid = node_sel.Substring(0, 6);

                        // In the "Premium" variant the dok_zlecono, dok_zaplacono and
                        // dok_dozaplaty columns are hidden for zakkos nodes and shown for all
                        // other kinds.
                        if (ParProg.ProgramRodzaj == "Premium")
                        {
                            gridKar.Columns["dok_zlecono"].Visible = !node_sel_wid.Contains("zakkos");
                            gridKar.Columns["dok_zaplacono"].Visible = !node_sel_wid.Contains("zakkos");
                            gridKar.Columns["dok_dozaplaty"].Visible = !node_sel_wid.Contains("zakkos");
                        }

                        string node_sel_tab = node_sel.Substring(6);

                        // These three kinds show every document before the register filter is
                        // appended below.
                        if (node_sel_wid == "zakpar" | node_sel_wid == "zakobi" | node_sel_wid == "zakpla")
                        {
                            dok_warunek = " WHERE 1 = 1 ";
                        }
                        else if (node_sel_wid == "zakgrp")
                        {
                            dok_warunek = " WHERE r.grupa_id = " + node_sel_tab;
                        }
                        else if (node_sel_wid == "zakrej")
                        {
                            dok_warunek = " WHERE d.rej_id = " + node_sel_tab;
                        }
                        else if (node_sel_wid == "zakdok")
                        {
                            dok_warunek = " WHERE d.dok_id = " + node_sel_tab;
                        }
                        else if (node_sel_wid == "zakkos")
                        {
                            // An id of "0" applies no account filter. A node with children and
                            // ImageIndex 1 is expanded through FunProg.KosztyKontaSub, and the
                            // result goes into IN (...) as it stands. Otherwise a single konto_id
                            // is used. These filters use alias p, which the caller's query must
                            // provide.
                            if (node_sel_tab == "0")
                            {
                                dok_warunek = " WHERE 1 = 1 ";
                            }
                            else if (node.Nodes.Count > 0 & node.ImageIndex == 1)
                            {
                                node_sel_tab = FunProg.KosztyKontaSub(node);
                                dok_warunek = " WHERE p.konto_id IN (" + node_sel_tab + ") ";
                            }
                            else
                            {
                                dok_warunek = " WHERE p.konto_id = " + node_sel_tab;
                            }
                        }
                        else if (node_sel_wid == "zaknzp")
                        {
                            // The zakn* kinds select documents where brutto exceeds zaplacono or
                            // zaplacono is null, split by day differences from today.
                            // DATEDIFF(DAY, getdate(), x) >= 0 means x is today or later. Example:
                            // plat_termin tomorrow gives 1, which is zakntp. plat_termin yesterday
                            // gives -1, and with plat_granpd in three days it is zaknpd.
                            dok_warunek = " WHERE (d.dok_brutto > d.dok_zaplacono Or dok_zaplacono Is Null) ";
                        }
                        else if (node_sel_wid == "zakntp")
                        {
                            dok_warunek = " WHERE (d.dok_brutto > d.dok_zaplacono Or dok_zaplacono Is Null) And DATEDIFF(DAY, getdate(), plat_termin) >= 0 ";
                        }
                        else if (node_sel_wid == "zaknpd")
                        {
                            dok_warunek = " WHERE (d.dok_brutto > d.dok_zaplacono Or dok_zaplacono Is Null) And DATEDIFF(DAY, getdate(), plat_termin) < 0 And DATEDIFF(DAY, getdate(), plat_granpd) >= 0 ";
                        }
                        else if (node_sel_wid == "zaknvt")
                        {
                            dok_warunek = " WHERE (d.dok_brutto > d.dok_zaplacono Or dok_zaplacono Is Null) And DATEDIFF(DAY, getdate(), plat_granpd) < 0 And DATEDIFF(DAY, getdate(), plat_granvat) >= 0 ";
                        }
                        else if (node_sel_wid == "zaknnn")
                        {
                            dok_warunek = " WHERE (d.dok_brutto > d.dok_zaplacono Or dok_zaplacono Is Null) And DATEDIFF(DAY, getdate(), plat_granvat) < 0 ";
                        }
                        else if (node_sel_wid == "zaktzp")
                        {
                            // The zakt* kinds select paid documents (brutto not above zaplacono),
                            // split the same way but measured from dok_datazap instead of today.
                            // Rows with a null zaplacono are excluded, because comparing with NULL
                            // is not true. Example: payment two days after plat_termin gives -2,
                            // so not zakttp, and it is zaktpd if plat_granpd falls on or after the
                            // payment date.
                            dok_warunek = " WHERE d.dok_brutto <= d.dok_zaplacono ";
                        }
                        else if (node_sel_wid == "zakttp")
                        {
                            dok_warunek = " WHERE d.dok_brutto <= d.dok_zaplacono And DATEDIFF(DAY, dok_datazap, plat_termin) >= 0 ";
                        }
                        else if (node_sel_wid == "zaktpd")
                        {
                            dok_warunek = " WHERE d.dok_brutto <= d.dok_zaplacono And DATEDIFF(DAY, dok_datazap, plat_termin) < 0 And DATEDIFF(DAY, dok_datazap, plat_granpd) >= 0 ";
                        }
                        else if (node_sel_wid == "zaktvt")
                        {
                            dok_warunek = " WHERE d.dok_brutto <= d.dok_zaplacono And DATEDIFF(DAY, dok_datazap, plat_granpd) < 0 And DATEDIFF(DAY, dok_datazap, plat_granvat) >= 0 ";
                        }
                        else if (node_sel_wid == "zaktnn")
                        {
                            dok_warunek = " WHERE d.dok_brutto <= d.dok_zaplacono And DATEDIFF(DAY, dok_datazap, plat_granvat) < 0 ";
                        }
                        else if (node_sel_wid == "zakood")
                        {
                            // Documents with any dos_id above zero; zakooo narrows this to the
                            // dos_id in the node id.
                            dok_warunek = " WHERE d.dos_id > 0 ";
                        }
                        else if (node_sel_wid == "zakooo")
                        {
                            dok_warunek = " WHERE d.dos_id = " + node_sel_tab;
                        }
                        else if (node_sel_wid == "zakood")
                        {
                            dok_warunek = " WHERE d.oper_id > 0 ";
                        }
                        else if (node_sel_wid == "zakodd")
                        {
                            dok_warunek = " WHERE d.prac_user_id = " + node_sel_tab;
                        }
                        else if (node_sel_wid == "zakmoj")
                        {
                            // zakmoj and zakmwp produce the same condition: wpr_user_id equal to
                            // the current ParBaza.UserID.
                            dok_warunek = " WHERE d.wpr_user_id = " + ParBaza.UserID.ToString();
                        }
                        else if (node_sel_wid == "zakmwp")
                        {
                            dok_warunek = " WHERE d.wpr_user_id = " + ParBaza.UserID.ToString();
                        }
                        else if (node_sel_wid == "zakmot")
                        {
                            // The zakm* kinds combine the current user as wpr_user_id with a
                            // dos_id or prac_user_id condition, taking the id from the node where
                            // it is given.
                            dok_warunek = " WHERE d.dos_id > 0 And d.wpr_user_id = " + ParBaza.UserID.ToString();
                        }
                        else if (node_sel_wid == "zakmod")
                        {
                            dok_warunek = " WHERE d.dos_id = " + node_sel_tab + " And d.wpr_user_id = " + ParBaza.UserID.ToString();
                        }
                        else if (node_sel_wid == "zakmpr")
                        {
                            dok_warunek = " WHERE d.prac_user_id > 0 And d.wpr_user_id = " + ParBaza.UserID.ToString();
                        }
                        else if (node_sel_wid == "zakmdo")
                        {
                            dok_warunek = " WHERE d.prac_user_id = " + node_sel_tab + " And d.wpr_user_id = " + ParBaza.UserID.ToString();
                        }
                        else if (node_sel_wid == "zakmdd")
                        {
                            // The zakmd* kinds require dos_id > 0 and the current user as
                            // prac_user_id; zakmdp and zakmdn also split on whether prac_data is
                            // set.
                            dok_warunek = " WHERE d.dos_id > 0 And d.prac_user_id = " + ParBaza.UserID.ToString();
                        }
                        else if (node_sel_wid == "zakmdp")
                        {
                            dok_warunek = " WHERE d.dos_id > 0 And d.prac_user_id = " + ParBaza.UserID.ToString() + " And prac_data IS NOT NULL ";
                        }
                        else if (node_sel_wid == "zakmdn")
                        {
                            dok_warunek = " WHERE d.dos_id > 0 And d.prac_user_id = " + ParBaza.UserID.ToString() + " And prac_data IS NULL ";
                        }


                        // The register access filter is appended after every zak kind, always on
                        // d.rej_id, and a "wszystkie" list adds nothing. Example: dos_rejestry
                        // "2,5" with node "zakrej12" gives " WHERE d.rej_id = 12 And d.rej_id IN
                        // (2,5)", which is empty unless 12 is in the list.
                        if (dos_rejestry == "")
                        {
                            dok_warunek += " And d.rej_id = -1";
                        }
                        else if (dos_rejestry.IndexOf("wszystkie") < 0)
                        {
                            dok_warunek = dok_warunek + " And d.rej_id IN (" + dos_rejestry + ")";
                        }

                        // KarUstawEdycja reads kar_widok and walks kar_node to decide whether a
                        // new document may be created.
                        ParKar.kar_widok = node_sel_wid;
                        ParKar.kar_node = node;

                        // zakkos views show the wartosc, ilosc and cena position columns instead
                        // of the document totals.
                        KarWidokDokument(node_sel_wid != "zakkos");
                    }
                }
            }

            return dok_warunek;
        }

        /// <summary>
        /// True shows the four document-total columns and hides the three position columns, and
        /// false does the reverse, so only one set is visible at a time.
        /// </summary>
        private void KarWidokDokument(bool ustaw)
        {
            gridKar.Columns["dok_koszty"].Visible = ustaw;
            gridKar.Columns["dok_netto"].Visible = ustaw;
            gridKar.Columns["dok_vat"].Visible = ustaw;
            gridKar.Columns["dok_brutto"].Visible = ustaw;
            gridKar.Columns["wartosc"].Visible = !ustaw;
            gridKar.Columns["ilosc"].Visible = !ustaw;
            gridKar.Columns["cena"].Visible = !ustaw;
        }

        /// <summary>
        /// The new button starts disabled. It is enabled when UserUprRejestryZak equals "edycja" or
        /// holds an e-suffixed entry for a register in the current scope. The scope comes from the
        /// combo, or from ParKar.kar_widok and kar_node as set by KartotekaWarunek. The selected
        /// row then sets the edit button's text (Edycja or Podgląd), its icon and the delete
        /// button. Any exception goes to FunError.ErrorHandler, and the buttons keep what was set
        /// before it.
        /// </summary>
        private void KarUstawEdycja()
        {
            try
            {
                butKarNowy.Enabled = false;

                if (toolrejestr.Visible)
                {
                    if (toolrejestr.Text.IndexOf("rejestr") > 0)
                    {
                        if (ParBaza.UserUprRejestryZak == "edycja")
                        {
                            butKarNowy.Enabled = true;
                        }
                        else if (ParBaza.UserUprRejestryZak.Length > 0 && ParBaza.UserUprRejestryZak.IndexOf("e,") >= 0)
                        {
                            butKarNowy.Enabled = true;
                        }
                    }
                    else if (toolrejestr.Items.Count > 1)
                    {
                        if (ParBaza.UserUprRejestryZak == "edycja")
                        {
                            butKarNowy.Enabled = true;
                        }
                        else if (ParBaza.UserUprRejestryZak.Length > 0)
                        {
                            CmbItmStr rejestr = (CmbItmStr)toolrejestr.SelectedItem;
                            // A leading comma is added so that an id matches only whole entries.
                            // For example, ",13e," does not contain ",3e,". The last entry needs
                            // its own trailing comma, which dlgUsers stores with every entry.
                            if (("," + ParBaza.UserUprRejestryZak).IndexOf("," + rejestr.Value.ToString() + "e,") >= 0)
                            {
                                butKarNowy.Enabled = true;
                            }
                        }
                    }
                }
                else if (ParKar.kar_widok == "zakpar" | ParKar.kar_widok == "zakmoj" | ParKar.kar_widok == "zakmwp" | ParKar.kar_widok == "zakmot" | ParKar.kar_widok == "zakmpr")
                {
                    if (ParBaza.UserUprRejestryZak == "edycja")
                    {
                        butKarNowy.Enabled = true;
                    }
                    else if (ParBaza.UserUprRejestryZak.Length > 0 && ParBaza.UserUprRejestryZak.IndexOf("e,") >= 0)
                    {
                        butKarNowy.Enabled = true;
                    }
                }
                else if (ParKar.kar_widok == "zakgrp")
                {
                    if (ParBaza.UserUprRejestryZak == "edycja")
                    {
                        butKarNowy.Enabled = true;
                    }
                    else if (ParKar.kar_node != null)
                    {
                        // For a group node each child's Tag must hold a six-character prefix
                        // followed by the register id. The first child found in the rights enables
                        // the button and ends the loop.
                        foreach (TreeNode node in ParKar.kar_node.Nodes)
                        {
                            string rej_node = node.Tag.ToString().Substring(6);
                            if (("," + ParBaza.UserUprRejestryZak).IndexOf("," + rej_node + "e,") >= 0)
                            {
                                butKarNowy.Enabled = true;
                                break;
                            }
                        }
                    }
                }
                else if (ParKar.kar_widok == "zakrej")
                {
                    if (ParBaza.UserUprRejestryZak == "edycja")
                    {
                        butKarNowy.Enabled = true;
                    }
                    else if (ParKar.kar_node != null && ParKar.kar_node.Tag != null)
                    {
                        // For a register node, the id comes from its own Tag after the first six
                        // characters.
                        string rej_node = ParKar.kar_node.Tag.ToString().Substring(6);
                        if (("," + ParBaza.UserUprRejestryZak).IndexOf("," + rej_node + "e,") >= 0)
                        {
                            butKarNowy.Enabled = true;
                        }
                    }
                }
                else if (ParKar.kar_widok == "zakdok")
                {
                    if (ParBaza.UserUprRejestryZak == "edycja")
                    {
                        butKarNowy.Enabled = true;
                    }
                    else if (ParKar.kar_node.Parent != null && ParKar.kar_node.Tag != null)
                    {
                        // For a document node, the id comes from the parent node's Tag, which is
                        // the register holding the document.
                        string rej_node = ParKar.kar_node.Parent.Tag.ToString().Substring(6);
                        if (("," + ParBaza.UserUprRejestryZak).IndexOf("," + rej_node + "e,") >= 0)
                        {
                            butKarNowy.Enabled = true;
                        }
                    }
                }

                // funkcja ustawiania uprawnień
                if (gridKar.SelectedRows.Count > 0)
                {
                    // The cell must hold an int for this cast; a DBNull throws and is reported by
                    // the catch. The row's owner gets Edycja; other users get it only if
                    // ParBaza.UserDostep grants db_users_edycja over the owner.
                    int wpr_user_id = (int)gridKar.SelectedRows[0].Cells["wpr_user_id"].Value;
                    if (wpr_user_id == ParBaza.UserID)
                    {
                        butKarEdycja.Text = "Edycja";
                    }
                    else if (ParBaza.UserDostep(ParBaza.UserID, wpr_user_id, "db_users_edycja"))
                    {
                        butKarEdycja.Text = "Edycja";
                    }
                    else
                    {
                        butKarEdycja.Text = "Podgląd";
                    }

                    // Delete depends only on register rights. Both ends are wrapped in commas, so
                    // the last entry matches even without its own trailing comma: "3e,7e" becomes
                    // ",3e,7e," and register 7 finds ",7e,". Without rights, the edit button also
                    // drops to Podgląd.
                    int rej_id = (int)gridKar.SelectedRows[0].Cells["rej_id"].Value;
                    if (ParBaza.UserUprRejestryZak == "edycja")
                    {
                        butKarUsun.Enabled = true;
                    }
                    else if (("," + ParBaza.UserUprRejestryZak + ",").IndexOf("," + rej_id.ToString() + "e,") >= 0)
                    {
                        butKarUsun.Enabled = true;
                    }
                    else
                    {
                        butKarUsun.Enabled = false;
                        butKarEdycja.Text = "Podgląd";
                    }

                    // With DokEdycjaBlok on, records at least DokEdycjaBlokDni whole days old
                    // become view-only. Example: a limit of 10 with wpr_data 10 days and 2 hours
                    // ago gives Days = 10, so Podgląd.
                    if (butKarEdycja.Text == "Edycja" && ParBaza.DokEdycjaBlok)
                    {
                        // The cell must hold a DateTime; a DBNull here would be reported by the
                        // catch.
                        DateTime data_wpr = (DateTime)gridKar.SelectedRows[0].Cells["wpr_data"].Value;
                        if (DateTime.Now.Subtract(data_wpr).Days >= ParBaza.DokEdycjaBlokDni)
                        {
                            butKarEdycja.Text = "Podgląd";
                        }
                    }

                    // An administrator with DokAdminEdycja gets Edycja despite every rule above,
                    // including the age lock. The delete button keeps the state it had before this
                    // step.
                    if (ParBaza.UserAdmin & ParBaza.DokAdminEdycja)
                    {
                        butKarEdycja.Text = "Edycja";
                        butKarEdycja.Enabled = true;
                    }

                    // The icon follows the final text, not an earlier intermediate value.
                    if (butKarEdycja.Text == "Edycja")
                    {
                        butKarEdycja.Image = Norvedex.Properties.Resources.edycja;
                    }
                    else
                    {
                        butKarEdycja.Image = Norvedex.Properties.Resources.podglad;
                    }

                    // With a selected row the edit button is always enabled; only its mode
                    // changes. Podgląd then always disables delete.
                    butKarEdycja.Enabled = true;

                    if (butKarEdycja.Text == "Podgląd")
                    {
                        butKarUsun.Enabled = false;
                    }
                }
                else
                {
                    butKarEdycja.Enabled = false;
                    butKarUsun.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                FunError.ErrorHandler(ex, "Błąd ustawiania edycji", "");
            }
        }


        /// <summary>
        /// Joins the named column of every selected row with commas, so ids 4 and 9 give "4,9" in
        /// SelectedRows order. Returns "" when one row or none is selected. A null cell value
        /// throws at ToString.
        /// </summary>
        private string KartotekaSelectedCells(DataGridView grid, string kol_nazwa)
        {
            string selected_rows = "";

            if (grid.SelectedRows.Count > 1)
            {
                foreach (DataGridViewRow row in grid.SelectedRows)
                {
                    selected_rows = selected_rows + row.Cells[kol_nazwa].Value.ToString() + ",";
                }
                if (selected_rows.Length > 0)
                {
                    // Drops the comma that the loop leaves after the last value.
                    selected_rows = selected_rows.Substring(0, selected_rows.Length - 1);
                }
            }
            return selected_rows;
        }

        /// <summary>
        /// Re-enables the list split container, recomputes widths with DokumentUstawSzer and
        /// repaints at once.
        /// </summary>
        public void ZamknijDokument()
        {
            splitKar.Enabled = true;
            DokumentUstawSzer();
            this.Update();
        }

        public void ZamknijPanel()
        {
            // Shows Panel1 again, then recomputes widths and repaints the same way as
            // ZamknijDokument.
            splitKar.Panel1Collapsed = false;
            DokumentUstawSzer();
            this.Update();
        }

        /// <summary>
        /// Returns true unconditionally, so closing is never refused from here.
        /// </summary>
        public bool DokumentMoznaZamknac()
        {
            return true;
        }

        private void butDokZamknij_Click(object sender, EventArgs e)
        {
            // Collapsing Panel2 hides the document panel and leaves the list visible.
            splitKar.Panel2Collapsed = true;
            this.Update();
        }

        private void butDokKontrahent_Click(object sender, EventArgs e)
        {
            // Hides the list panel and shows pan_wczytaj at 600 px with the splitter at 20% of the
            // width; a 1500 px container gives 300. ZasobnikOtworz runs before the repaint.
            splitKar.Panel1Collapsed = true;

            pan_wczytaj.Width = 600;
            pan_wczytaj.Visible = true;
            splitKar.SplitterDistance = (int)(0.2 * (double)splitKar.Width);

            ZasobnikOtworz();
            this.Update();
        }

        /// <summary>
        /// Toggles the document controls in one place; text boxes use ReadOnly and the others use
        /// Enabled. DokLockKontrahenta(true) runs whatever ustaw is, so a caller that edits must
        /// call it again with the real state, as DokumentAllWczytaj does.
        /// </summary>
        private void DokUstawEdycja(bool ustaw)
        {
            cmbdokument.Enabled = ustaw;
            txtdok_numer.ReadOnly = !ustaw;
            txtdok_data.Enabled = ustaw;
            txtdok_uwagi.ReadOnly = !ustaw;
            butkon_wpisz.Enabled = ustaw;
            DokLockKontrahenta(true);

            cmbdok_dotyczy.Enabled = ustaw;

            txtdok_netto.ReadOnly = !ustaw;
            txtdok_vat.ReadOnly = !ustaw;
            txtdok_brutto.ReadOnly = !ustaw;

            cmbpracownik.Enabled = ustaw;
            cmbdostawca.Enabled = ustaw;
            cmbforma.Enabled = ustaw;

            gridPola.Enabled = ustaw;
            gridPozycje.Enabled = ustaw;

            butSkanuj.Enabled = ustaw;
            butZapisz.Enabled = ustaw;
            butDokZastosuj.Enabled = ustaw;
            cbNieZamykaj.Enabled = ustaw;
        }

        /// <summary>
        /// Loads the zak_dokumenty row for par_forid into the panel and keeps the register and
        /// document-type combos locked. It reads the mode from butKarEdycja.Text, which
        /// KarUstawEdycja sets. It returns true when the row is found. Otherwise it warns,
        /// refreshes the list with KartotekaOdswiez(0) and returns false.
        /// </summary>
        private bool DokumentAllWczytaj(long par_forid)
        {
            Cursor.Current = Cursors.WaitCursor;


            cmbrejestr.Enabled = false;
            txtrej_numer.Enabled = false;
            txtrej_data.Enabled = false;

            cmbdokument.Enabled = false;

            string dok_odczyt = "SELECT * FROM zak_dokumenty WHERE zak_id = " + par_forid.ToString();
            OleDbCommand dok_command = null;
            OleDbDataReader dok_reader = FunBaza.ExecuteReader(dok_odczyt, out dok_command);

            // Read is called once; HasRows then decides whether the record exists.
            dok_reader.Read();
            if (dok_reader != null && dok_reader.HasRows)
            {
                tabDokument.Text = "Dokument";
                // Marks the panel as holding an existing record; its zak_id is kept in
                // splitKar.Panel2.Tag and in ParDok.zak_id.
                tblDokument.Tag = "poprawa";

                butZapisz.Text = "Zapisz";

                splitKar.Panel2.Tag = par_forid.ToString();

                ParDok.zak_id = par_forid;

                // The direct casts need rej_id, dok_id and wpr_user_id to be non-null ints.
                // prac_user_id may be null, and an empty text gives 0.
                ParDok.rej_id = (int)dok_reader["rej_id"];
                ParDok.dok_id = (int)dok_reader["dok_id"];
                ParDok.rej_order = dok_reader["rej_order"].ToString();
                ParDok.dok_sekcje = dok_reader["dok_sekcje"].ToString();
                ParDok.dok_order = dok_reader["rej_order"].ToString();

                ParDok.wpr_user_id = (int)dok_reader["wpr_user_id"];
                if (dok_reader["prac_user_id"].ToString().Length > 0)
                {
                    ParDok.prac_user_id = (int)dok_reader["prac_user_id"];
                }
                else
                {
                    ParDok.prac_user_id = 0;
                }

                // blok_odswiez stays raised while the combos are filled and is lowered once the
                // document combo is set, before positions and fields are read.
                blok_odswiez = true;

                txtrej_data.Value = (DateTime)dok_reader["rej_data"];
                txtrej_numer.Text = dok_reader["rej_numer"].ToString();

                txtdok_numer.Text = dok_reader["dok_numer"].ToString();
                txtdok_data.Value = (DateTime)dok_reader["dok_data"];

                // In Edycja mode the dotyczy list is rebuilt by DokUstawDotyczy and the stored
                // text is then set. In view mode the combo holds only the stored value.
                if (butKarEdycja.Text == "Edycja")
                {
                    DokUstawDotyczy(ParDok.rej_id, ParDok.dok_id, cmbdok_dotyczy.Text);
                    cmbdok_dotyczy.Text = dok_reader["dok_dotyczy"].ToString();
                }
                else
                {
                    cmbdok_dotyczy.Items.Clear();
                    cmbdok_dotyczy.Items.Add(dok_reader["dok_dotyczy"].ToString());
                    cmbdok_dotyczy.SelectedIndex = 0;
                }


                FunBaza.ComboBoxSetValue(cmbforma, dok_reader["plat_id"].ToString());
                // ToDateNull receives the raw plat_termin, which may be a database null.
                txtplat_termin.Value = FunBaza.ToDateNull(dok_reader["plat_termin"]);

                // The currency always comes from ParBaza.KosztyWaluta, not from the record.
                txtwal_id.Text = ParBaza.KosztyWaluta;


                txtdok_uwagi.Text = dok_reader["dok_uwagi"].ToString();

                txtkon_id.Text = dok_reader["kon_id"].ToString();
                txtkon_nip.Text = dok_reader["kon_nip"].ToString();
                txtkon_nazwa.Text = dok_reader["kon_nazwa"].ToString();
                txtkon_kodpocz.Text = dok_reader["kon_kodpocz"].ToString();
                txtkon_miejscowosc.Text = dok_reader["kon_miejscowosc"].ToString();
                txtkon_ulica.Text = dok_reader["kon_ulica"].ToString();
                txtkon_rachunek.Text = dok_reader["kon_rachunek"].ToString();
                cbsplit_payment.Checked = FunBaza.ToBoolean(dok_reader["split_payment"]);

                // The contractor fields are locked when the record has a kon_id.
                DokLockKontrahenta(txtkon_id.Text.Length > 0);

                FunBaza.ComboBoxSetValue(cmbdostawca, dok_reader["dos_id"].ToString());
                FunBaza.ComboBoxSetValue(cmbpracownik, dok_reader["prac_user_id"].ToString());

                blok_odswiez = true;

                //odczytaj rejestry do comboboxa
                dok_odczyt = "SELECT r.rej_id, g.nazwa + ' / ' + r.nazwa as nazwa FROM zak_rejestry as r JOIN zak_rejestry_grupy as g ON r.grupa_id = g.grupa_id WHERE rej_id = " + ParDok.rej_id.ToString();
                dok_odczyt += " UNION SELECT r.rej_id, r.nazwa as nazwa FROM zak_rejestry as r WHERE r.rej_id = " + ParDok.rej_id.ToString() + " And r.grupa_id = 0 ";
                FunBaza.ComboBoxPopulate(cmbrejestr, dok_odczyt, "", "0");
                cmbrejestr.SelectedIndex = 0;

                DokUstawRejestr();

                //odczytaj dokumenty do comboboxa
                dok_odczyt = "SELECT dok_id, nazwa, symbol + '|' + sekcje FROM zak_rejestry_dokumenty WHERE rej_id = " + ParDok.rej_id.ToString() + " Or dok_id = " + ParDok.dok_id.ToString();
                FunBaza.ComboBoxPopulate(cmbdokument, dok_odczyt, "", "-1");

                FunBaza.ComboBoxSetValue(cmbdokument, ParDok.dok_id.ToString());

                blok_odswiez = false;

                // Positions are always read, fields only when dok_sekcje contains "pardok", and
                // payments only in the "Premium" variant.
                DokumentPozycjeOdczyt(ParDok.zak_id, butKarEdycja.Text == "Edycja");
                if (ParDok.dok_sekcje.IndexOf("pardok") >= 0) DokumentPolaOdczyt(ParDok.zak_id, ParDok.dok_id, butKarEdycja.Text == "Edycja");

                DokUstawSekcje();

                if (ParProg.ProgramRodzaj == "Premium")
                {
                    DokumentPlatnoscOdczyt(ParDok.zak_id, true);
                }

                // The stored totals are assigned after the positions and payments are read, so
                // these are the values shown in the end; VAT goes first, so that in gross mode its
                // handler's netto is overwritten by the stored one.
                txtdok_vat.Value = FunBaza.ToDecimalNull(dok_reader["dok_vat"]);
                txtdok_netto.Value = FunBaza.ToDecimalNull(dok_reader["dok_netto"]);
                txtdok_brutto.Value = FunBaza.ToDecimalNull(dok_reader["dok_brutto"]);

                // The reader is released only after the totals, since those values come from
                // dok_reader.
                dok_command.Cancel();
                dok_command.Dispose();
                dok_reader.Close();
                dok_reader.Dispose();

                // blok_podglad stays raised while the preview is cleared and the file list is
                // refilled, then it is lowered.
                blok_podglad = true;
                pboxPodglad.Image = null;
                pboxPodglad.Tag = "";
                txtSkanNazwa.Text = "";

                FunSkaner.DokumentPlikiOdczyt("zak_dokumenty_pliki", "zak_id", ParDok.zak_id, lstPliki, lista16, lista32);
                // The tab title carries the file count, so three files give "Załączniki, skany [3]
                // ".
                tabPliki.Text = "Załączniki, skany [" + lstPliki.Items.Count.ToString() + "] ";

                blok_podglad = false;

                // When the files tab is open, the first file is selected after blok_podglad has
                // been lowered.
                if (tblDokument.SelectedIndex == 1 && lstPliki.Items.Count > 0)
                {
                    lstPliki.Items[0].Selected = true;
                }

                tabDokument.Text = "Dokument [" + txtrej_numer.Text + "]";

                // Runs before the "wymodp" adjustment below, which then unlocks txtdok_uwagi and
                // butZapisz for the assigned worker.
                DokUstawEdycja(butKarEdycja.Text == "Edycja");
                if (butKarEdycja.Text == "Edycja") DokLockKontrahenta(txtkon_id.Text.Length > 0);

                // The single & evaluates both sides, and both must hold: dok_sekcje contains
                // "wymodp|" and the current user is the assigned prac_user_id.
                if (ParDok.dok_sekcje.IndexOf("wymodp|") >= 0 & ParDok.prac_user_id == ParBaza.UserID)
                {
                    txtdok_uwagi.ReadOnly = false;
                    butZapisz.Enabled = true;
                }

                Cursor.Current = Cursors.Default;
                return true;
            }
            else
            {
                Cursor.Current = Cursors.Default;

                tabDokument.Text = "Nowy dokument";

                // The command and reader are released before the message box and the refresh.
                dok_command.Cancel();
                dok_command.Dispose();
                dok_reader.Close();
                dok_reader.Dispose();

                MessageBox.Show("Brak aktualnego rekordu. Kartoteka zostanie automatycznie odświeżona.", "Błąd wczytywania danych", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                KartotekaOdswiez(0);
                return false;
            }
        }

        /// <summary>
        /// Fills gridPola with the field definitions from zak_rejestry_dokumenty_pola for
        /// par_dokid. When par_korid &gt; 0 and that record still has par_dokid as its dok_id, it
        /// reads the stored values from zak_dokumenty_pola instead. It returns the number of rows
        /// added, and gridPola.Tag is set to "odczyt" before filling.
        /// </summary>
        private int DokumentPolaOdczyt(long par_korid, int par_dokid, bool par_edycja)
        {
            gridPola.Tag = "odczyt";

            int lp_nr = 0;

            string dok_odczyt = "SELECT lp, nazwa, typ, lista, wymagane FROM zak_rejestry_dokumenty_pola WHERE dok_id = " + par_dokid.ToString() + " ORDER BY lp ";


            int mag_id;
            if (par_korid > 0)
            {
                mag_id = FunBaza.ExecuteSelectInt("SELECT dok_id FROM zak_dokumenty WHERE zak_id = " + par_korid.ToString(), 0, 0);
                // When the record's dok_id differs from par_dokid, the definitions for par_dokid
                // are shown without the record's values.
                if (mag_id == par_dokid)
                {
                    dok_odczyt = "SELECT lp, nazwa, typ, lista, wymagane, wartosc FROM zak_dokumenty_pola WHERE zak_id = " + par_korid.ToString() + " ORDER BY lp ";
                }
            }

            gridPola.Rows.Clear();

            OleDbCommand pola_command = null;
            OleDbDataReader pola_reader = FunBaza.ExecuteReader(dok_odczyt, out pola_command);

            if (pola_reader != null)
            {
                while (pola_reader.Read())
                {
                    // lp_nr counts rows as they are read and is passed to WierszPola as the row
                    // number.
                    lp_nr++;
                    string kol_lp = lp_nr.ToString();

                    if (par_korid > 0)
                    {
                        kol_lp = pola_reader["lp"].ToString();
                    }

                    string kol_nazwa = pola_reader["nazwa"].ToString();
                    string pole_typ = pola_reader["typ"].ToString();
                    string pole_wartosc = "";
                    string pole_lista = pola_reader["lista"].ToString();

                    // Whether stored values were read is told by "wartosc" appearing in the SQL
                    // text. Without them the lista text is the default value, with each
                    // @Użytkownik... placeholder replaced by the current user's ParBaza data; for
                    // example, "@UżytkownikNazwa" becomes ParBaza.UserNazwa.
                    if (dok_odczyt.IndexOf("wartosc") > 0)
                    {
                        pole_wartosc = pola_reader["wartosc"].ToString();
                    }
                    else
                    {
                        pole_wartosc = pole_lista;

                        pole_wartosc = pole_wartosc.Replace("@UżytkownikNazwa", ParBaza.UserNazwa);
                        pole_wartosc = pole_wartosc.Replace("@UżytkownikStanowisko", ParBaza.UserStanowisko);
                        pole_wartosc = pole_wartosc.Replace("@UżytkownikKomórka", ParBaza.UserKomorka);
                        pole_wartosc = pole_wartosc.Replace("@UżytkownikEMail", ParBaza.UserEMail);
                        pole_wartosc = pole_wartosc.Replace("@UżytkownikTelefon", ParBaza.UserTelefon);
                        pole_wartosc = pole_wartosc.Replace("@UżytkownikNrPokoju", ParBaza.UserNrPokoju);
                    }
                    
                    string kol_wymagane = pola_reader["wymagane"].ToString();

                    // WierszPola receives par_korid only when stored values were read, and 0
                    // otherwise.
                    WierszPola(gridPola, dok_odczyt.IndexOf("wartosc") > 0 ? par_korid : 0, lp_nr, kol_nazwa, pole_typ, pole_lista, pole_wartosc, kol_wymagane, par_edycja);
                }
                pola_command.Cancel();
                pola_command.Dispose();
                pola_reader.Close();
                pola_reader.Dispose();
            }

            // Clears the selection the grid gives its first cell after filling.
            if (gridPola.SelectedCells.Count > 0)
            {
                gridPola.SelectedCells[0].Selected = false;
            }

            return lp_nr;
        }

    }
}
