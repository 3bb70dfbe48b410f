/*
 * Builds WinForms TreeView menus and combo-box lists from OLE DB queries over the _rejestry,
 * db_users, zak_konta, dokumenty and related tables. It also totals limit and koszty values over
 * the zak_konta hierarchy, creates and parses register order numbers, keeps a one-row sum grid
 * under a data grid, and recalculates payment totals inside a transaction. Each tree builder adds
 * nodes under a given parent and stores a key in ToolTipText, which is a prefix followed by the
 * row id. Child builders share the caller's open connection, and a matching node is handed back
 * through a ref parameter so the caller can select it once the tree is built. Expansion follows a
 * list of strings: if the list contains a node's FullPath plus "0" at an index above zero, the
 * node is collapsed; otherwise it is expanded whenever the list is non-empty. The koszty summing
 * methods read and write a five-element string array kept in each node's Tag.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace Norvedex
{
    /// <summary>
    /// Has only static methods and no fields. Each method opens its own connection from
    /// ParBaza.BazaConStr, uses the connection and transaction it is given, or goes through FunBaza
    /// helpers.
    /// </summary>
    class FunProg
    {
        /// <summary>
        /// Fills par_node with _rejestry rows for the table prefix symrej. Group rows come first,
        /// then loose registers. Groups get their registers from TreeMenuRejestryZakSub, and
        /// registers optionally get their documents from TreeMenuRejestryKorDok. The node whose key
        /// equals par_selected becomes the view's selection.
        /// </summary>
        public static void TreeMenuRejestryZak(TreeView view, string symrej, bool tryb_admmin, TreeNode par_node, string par_selected, string dos_rejestry, bool pok_dokumenty, List<string> lista)
        {
            string komenda = "";
            // The connection is opened before the try block, so a failure to open goes to the
            // caller rather than to FunError.ErrorHandler. The same open connection is passed to
            // the sub-builders, which run their own readers on it while this method's reader is
            // still being read.
            OleDbConnection con = new OleDbConnection(ParBaza.BazaConStr);
            con.Open();
            try
            {
                TreeNode node_selected = null;
                // Existing children are removed first, so a second call rebuilds the branch
                // instead of appending a second copy of every node.
                par_node.Nodes.Clear();
                string dostep = "";
                // Builds the access filter. "wszystkie" or ParProg.TrybAdmin drops it. An empty
                // list becomes rej_id = -1, so the filter is not simply dropped. Any other value
                // is put into IN (...) as it stands; for example, dos_rejestry "3,7" gives "And
                // r.rej_id in (3,7)".
                if (dos_rejestry == "wszystkie" | ParProg.TrybAdmin)
                {
                    dostep = "";
                }
                else if (dos_rejestry.Length == 0)
                {
                    dostep = "And r.rej_id = -1 ";
                }
                else
                {
                    dostep = "And r.rej_id in (" + dos_rejestry + ")";
                }
                // The first part returns registers with grupa_id 0, tagged symrej+"rej". The
                // second returns the distinct groups that contain at least one register passing
                // the filter, tagged symrej+"grp". With symrej "zak" the tags are "zakgrp" and
                // "zakrej". Ordering by tag therefore lists all groups before the loose registers,
                // each block sorted by nazwa.
                komenda = "SELECT '" + symrej + "rej' AS tag, rej_id, nazwa " +
                    "FROM " + symrej + "_rejestry As r " +
                    "WHERE r.grupa_id = 0 " + dostep + " " +
                    "UNION SELECT DISTINCT '" + symrej + "grp', g.grupa_id, g.nazwa " +
                    "FROM " + symrej + "_rejestry_grupy As g, " + symrej + "_rejestry As r " +
                    "WHERE g.grupa_id = r.grupa_id " + dostep + " " +
                    "ORDER BY tag, nazwa";
                // tryb_admmin swaps in a query without the access filter. Its LEFT JOIN also
                // returns groups that have no registers. This flag is separate from
                // ParProg.TrybAdmin, which only removes the filter in the query above.
                if (tryb_admmin) //tryb administartora widzi wszystkie rejestry
                {
                    komenda = "SELECT '" + symrej + "rej' AS tag, rej_id, nazwa " +
                                "FROM " + symrej + "_rejestry As r " +
                                "WHERE r.grupa_id = 0 " +
                                "UNION SELECT DISTINCT '" + symrej + "grp', g.grupa_id, g.nazwa " +
                                "FROM " + symrej + "_rejestry_grupy As g LEFT JOIN " + symrej + "_rejestry As r ON g.grupa_id = r.grupa_id " +
                                "ORDER BY tag, nazwa";
                }
                OleDbCommand cmd = new OleDbCommand(komenda, con);
                OleDbDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    TreeNode node = par_node.Nodes.Add(dr["nazwa"].ToString());
                    // The key is the tag column plus the id, for example "zakgrp5" or "zakrej12".
                    // par_selected is compared against this exact text, and KosztyRejestry later
                    // reads the first six characters to recognise group nodes.
                    node.ToolTipText = dr[0].ToString() + dr["rej_id"].ToString();
                    // Only group rows get the grey bold style and image 0. A new bold Font is
                    // created from view.Font for each group node.
                    if (dr[0].ToString() == symrej + "grp")
                    {
                        node.ForeColor = Color.DimGray;
                        Font fon = new Font(view.Font, FontStyle.Bold);
                        node.NodeFont = fon;
                        node.ImageIndex = 0;
                        node.SelectedImageIndex = 0;
                    }
                    // The match is kept in node_selected rather than selected at once. Later
                    // nodes, including children found through the ref parameter, overwrite it, so
                    // the last match in build order wins.
                    if (node.ToolTipText == par_selected)
                    {
                        node_selected = node;
                    }
                    // Groups always load their member registers. A loose register loads documents
                    // only when pok_dokumenty is set.
                    if (dr[0].ToString() == symrej + "grp")
                    {
                        TreeMenuRejestryZakSub(node, symrej, dr["rej_id"].ToString(), con, par_selected, ref node_selected, dostep, pok_dokumenty, lista);
                    }
                    else
                    {
                        if (pok_dokumenty)
                        {
                            TreeMenuRejestryKorDok(node, symrej, (int)dr["rej_id"], con, par_selected, ref node_selected, dostep, lista);
                        }

                    }
                    // Expansion is applied after the children are added, so that Expand and
                    // Collapse act on a node that already has its subtree.
                    if (lista.IndexOf(node.FullPath + "0") > 0)
                    {
                        node.Collapse();
                    }
                    else
                    {
                        if (lista.Count > 0)
                        {
                            node.Expand();
                        }
                    }
                }
                // The selection is set once, after the whole branch exists, so that selecting it
                // shows the node in its final place.
                if (node_selected != null)
                {
                    view.SelectedNode = node_selected;
                }
                dr.Close();
                con.Close();
            }
            catch (System.Exception e)
            {
                FunError.ErrorHandler(e, "Błąd odczytu menu Rejestry", komenda);
            }
        }
        /// <summary>
        /// Adds the registers of one group (par_id) under par_node, running on the caller's
        /// connection. It reuses the caller's access filter text, keys each node as symrej+"rej"+id
        /// in the same form the top level uses, and may replace node_selected.
        /// </summary>
        private static void TreeMenuRejestryZakSub(TreeNode par_node, string symrej, string par_id, OleDbConnection par_con, string par_idselected, ref TreeNode node_selected, string par_dostep, bool pok_dokumenty, List<string> lista)

        {
            string komenda = "SELECT rej_id, nazwa " +
                                "FROM " + symrej + "_rejestry As r " +
                                "WHERE r.grupa_id = " + par_id + par_dostep + " " +
                                "ORDER BY nazwa";
            OleDbCommand cmd = new OleDbCommand(komenda, par_con);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                TreeNode node = par_node.Nodes.Add(dr["nazwa"].ToString());
                // The key text matches the form built at the top level from the "rej" tag, so
                // par_idselected finds a register whether or not it sits inside a group.
                node.ToolTipText = symrej + "rej" + dr["rej_id"].ToString();
                if (node.ToolTipText == par_idselected)
                {
                    node_selected = node;
                }
                if (pok_dokumenty)
                {
                    TreeMenuRejestryKorDok(node, symrej, (int)dr["rej_id"], par_con, par_idselected, ref node_selected, par_dostep, lista);
                }
            }
            // Applies the expansion state to the group node itself once its registers are in
            // place.
            if (lista.IndexOf(par_node.FullPath + "0") > 0)
            {
                par_node.Collapse();
            }
            else
            {
                if (lista.Count > 0)
                {
                    par_node.Expand();
                }
            }
            dr.Close();
        }
        /// <summary>
        /// Adds the document rows of one register under par_node. Each node is keyed
        /// symrej+"dok"+dok_id and shown with image 3. Sorting is by nazwa only, with no access
        /// filter applied here.
        /// </summary>
        private static void TreeMenuRejestryKorDok(TreeNode par_node, string symrej, int par_rejid, OleDbConnection par_con, string par_idselected, ref TreeNode node_selected, string par_dostep, List<string> lista)
        {
            // A register id of 0 returns before any query, so the node keeps no document children
            // and its expansion state is left unchanged.
            if (par_rejid == 0) return;
            string komenda = "SELECT * " +
                                "FROM " + symrej + "_rejestry_dokumenty " +
                                "WHERE rej_id = " + par_rejid.ToString() + " " +
                                "ORDER BY nazwa";
            OleDbCommand cmd = new OleDbCommand(komenda, par_con);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                TreeNode node = par_node.Nodes.Add(dr["Nazwa"].ToString());
                node.ToolTipText = symrej + "dok" + dr["dok_id"].ToString();
                node.ImageIndex= 3;
                node.SelectedImageIndex = 3;
                if (node.ToolTipText == par_idselected)
                {
                    node_selected = node;
                }
            }
            if (lista.IndexOf(par_node.FullPath + "0") > 0)
            {
                par_node.Collapse();
            }
            else
            {
                if (lista.Count > 0)
                {
                    par_node.Expand();
                }
            }
            dr.Close();
        }
        /// <summary>
        /// Appends, without clearing par_node, one node per distinct prac_user_id that owns a
        /// document in a register passing the access filter. Each node is keyed symrej+symnode+id,
        /// and a match with par_selected is selected at once, so the last match wins.
        /// </summary>
        public static void TreeMenuPracownicy(TreeView view, TreeNode par_node, string symrej, string symnode, string par_selected, string dos_rejestry, List<string> lista)
        {
            string dostep = "";
            // The same three-way access filter as the register tree, but on the document alias d.
            if (dos_rejestry == "wszystkie" | ParProg.TrybAdmin)
            {
                dostep = "";
            }
            else if (dos_rejestry.Length == 0)
            {
                dostep = "And d.rej_id = -1 ";
            }
            else
            {
                dostep = "And d.rej_id in (" + dos_rejestry + ")";
            }
            // Joining _rejestry limits the list to documents whose rej_id exists in that table.
            // DISTINCT gives one node per user, however many documents they own.
            string komenda = "SELECT DISTINCT d.prac_user_id, u.nazwa " +
                            " FROM " + symrej + "_dokumenty As d, db_users As u, " + symrej + "_rejestry As r " +
                            " WHERE d.prac_user_id = u.user_id And d.rej_id = r.rej_id " + dostep + " " +
                            "ORDER BY u.nazwa";
            OleDbConnection con = new OleDbConnection(ParBaza.BazaConStr);
            con.Open();
            try
            {
                OleDbCommand cmd = new OleDbCommand(komenda, con);
                OleDbDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    TreeNode node = par_node.Nodes.Add(dr["nazwa"].ToString());
                    node.ToolTipText = symrej + symnode + dr["prac_user_id"].ToString();
                    if (node.ToolTipText == par_selected)
                    {
                        view.SelectedNode = node;
                    }
                }
                if (lista.IndexOf(par_node.FullPath + "0") > 0)
                {
                    par_node.Collapse();
                }
                else
                {
                    if (lista.Count > 0)
                    {
                        par_node.Expand();
                    }
                }
                dr.Close();
                con.Close();
            }
            catch (System.Exception e)
            {
                FunError.ErrorHandler(e, "Błąd odczytu menu Pracownicy", komenda);
            }

        }
        /// <summary>
        /// Appends one node per distinct dos_id found in accessible documents, keyed
        /// symrej+symnode+dos_id. par_dataprac can further restrict the documents by prac_data.
        /// </summary>
        public static void TreeMenuDostawcy(TreeView view, TreeNode par_node, string symrej, string symnode, string par_dataprac, string par_selected, string dos_rejestry, List<string> lista)
        {
            string dostep = "";
            if (dos_rejestry == "wszystkie" | ParProg.TrybAdmin)
            {
                dostep = "";
            }
            else if (dos_rejestry.Length == 0)
            {
                dostep = "And d.rej_id = -1 ";
            }
            else
            {
                dostep = "And d.rej_id in (" + dos_rejestry + ")";
            }
            // Only the exact strings "NULL" and "NOT NULL" add a prac_data condition. Any other
            // value, including empty, leaves prac_data unfiltered.
            if (par_dataprac == "NULL")
            {
                dostep = dostep + " And d.prac_data IS NULL ";
            }
            if (par_dataprac == "NOT NULL")
            {
                dostep = dostep + " And d.prac_data IS NOT NULL ";
            }
            string komenda = "SELECT DISTINCT d.dos_id, o.nazwa " +
                            " FROM " + symrej + "_dokumenty As d, slo_dostawcy_dokumentow As o, " + symrej + "_rejestry As r " +
                            " WHERE d.dos_id = o.dos_id And d.rej_id = r.rej_id " + dostep + " " +
                            "ORDER BY o.nazwa";
            OleDbConnection con = new OleDbConnection(ParBaza.BazaConStr);
            con.Open();
            try
            {
                OleDbCommand cmd = new OleDbCommand(komenda, con);
                OleDbDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    TreeNode node = par_node.Nodes.Add(dr["nazwa"].ToString());
                    node.ToolTipText = symrej + symnode + dr["dos_id"].ToString();
                    if (node.ToolTipText == par_selected)
                    {
                        view.SelectedNode = node;
                    }
                }
                if (lista.IndexOf(par_node.FullPath + "0") > 0)
                {
                    par_node.Collapse();
                }
                else
                {
                    if (lista.Count > 0)
                    {
                        par_node.Expand();
                    }
                }
                dr.Close();
                con.Close();
            }
            catch (System.Exception e)
            {
                FunError.ErrorHandler(e, "Błąd odczytu menu Dostawców dokumentów", komenda);
            }
        }
        /// <summary>
        /// Builds the zak_konta tree in two phases. First every visible row is loaded into five
        /// parallel lists. Then only the rows with parent_id 0 are queried, and each one's subtree
        /// is built in memory by TreeMenuStrukturaKoszListaSub, so no further queries are run per
        /// level.
        /// </summary>
        public static void TreeMenuStrukturaKosz(TreeView view, string symrej, bool tryb_admmin, TreeNode par_node, string par_selected, string dos_rejestry, bool pok_symbole, List<string> lista, int par_okresid)
        {
            string komenda = "";
            using(OleDbConnection con = new OleDbConnection(ParBaza.BazaConStr))
            {
                con.Open();
                try
                {
                    TreeNode node_selected = null;
                    par_node.Nodes.Clear();
                    string sort = " ORDER BY nazwa, symbol ";
                    // ParBaza.KosztySortSymbol chooses whether siblings are ordered by symbol
                    // first or by nazwa first.
                    if (ParBaza.KosztySortSymbol)
                    {
                        sort = " ORDER BY symbol, nazwa ";
                    }
                    string ukryj = "";
                    // Outside tryb_admmin, rows with ukryj set to a non-zero value are left out,
                    // and a NULL ukryj counts as visible. The same condition applies to both
                    // queries.
                    if (!tryb_admmin)
                    {
                        ukryj = " And (ukryj = 0 Or ukryj is NULL) ";
                    }
                    // The five lists are filled together, one entry per row, so a single index n
                    // refers to the same row in all of them.
                    List<int> list_konto_id = new List<int>();
                    List<int> list_parent_id = new List<int>();
                    List<string> list_symbol = new List<string>();
                    List<string> list_nazwa = new List<string>();
                    List<bool> list_wynikowe = new List<bool>();
                    // parent_id is placed ahead of the chosen sort keys, giving " ORDER BY
                    // parent_id,  nazwa, symbol " for example. This keeps the children of each
                    // parent contiguous, which the in-memory walk depends on.
                    komenda = "SELECT '" + symrej + "' AS tag, konto_id, nazwa, symbol, parent_id, wynikowe " +
                        "FROM zak_konta WHERE 1=1 " + ukryj + sort.Replace("ORDER BY", "ORDER BY parent_id, ");
                    OleDbCommand cmd_lista = null;
                    // FunBaza.ExecuteReader can return null, as the check shows. The lists then
                    // stay empty, and the top-level nodes get no children.
                    OleDbDataReader dr_lista = FunBaza.ExecuteReader(komenda, out cmd_lista);
                    try
                    {
                        if (dr_lista != null)
                        {
                            while (dr_lista.Read())
                            {
                                list_konto_id.Add(System.Convert.ToInt32(dr_lista["konto_id"]));
                                list_parent_id.Add(System.Convert.ToInt32(dr_lista["parent_id"]));
                                list_symbol.Add(dr_lista["symbol"].ToString());
                                list_nazwa.Add(dr_lista["nazwa"].ToString());
                                list_wynikowe.Add(System.Convert.ToBoolean(dr_lista["wynikowe"]));
                            }
                            cmd_lista.Cancel();
                        }
                    }
                    finally
                    {
                        if (dr_lista != null)
                            dr_lista.Dispose();
                    }

                    // Top-level rows use the same visibility filter and sort, without the
                    // parent_id key.
                    komenda = "SELECT '" + symrej + "' AS tag, konto_id, nazwa, symbol, parent_id, wynikowe " +
                        "FROM zak_konta " +
                        "WHERE parent_id = 0 " + ukryj + sort;
                    OleDbCommand cmd = new OleDbCommand(komenda, con);
                    OleDbDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        TreeNode node = par_node.Nodes.Add(dr["nazwa"].ToString());
                        if (pok_symbole)
                        {
                            node.Text = dr["symbol"].ToString() + " " + dr["nazwa"].ToString();
                        }
                        // wynikowe rows get image 1. KosztySuma and KosztySumaSub later treat
                        // image 1 as the sign that a node sums its children.
                        bool wynikowe = FunBaza.ToBoolean(dr["wynikowe"]);
                        if (wynikowe)
                        {
                            node.ImageIndex = 1;
                        }
                        // The key here is symrej followed directly by konto_id, with no type
                        // infix. The subtree uses the same form.
                        node.ToolTipText = dr[0].ToString() + dr["konto_id"].ToString();
                        if (node.ToolTipText == par_selected)
                        {
                            node_selected = node;
                        }
                        // Children come from the preloaded lists; con and par_okresid are passed
                        // along but are not read by the subtree builder.
                        TreeMenuStrukturaKoszListaSub(node, symrej, dr["konto_id"].ToString(), con, par_selected, ref node_selected, ukryj, pok_symbole, lista, par_okresid, list_konto_id, list_parent_id, list_symbol, list_nazwa, list_wynikowe);
                        if (lista.IndexOf(node.FullPath + "0") > 0)
                        {
                            node.Collapse();
                        }
                        else
                        {
                            if (lista.Count > 0)
                            {
                                node.Expand();
                            }
                        }
                    }
                    if (node_selected != null)
                    {
                        view.SelectedNode = node_selected;
                    }
                    cmd.Cancel();
                    dr.Close();
                    // After the loop the root par_node itself is collapsed or expanded from the
                    // same list.
                    if (lista.IndexOf(par_node.FullPath + "0") > 0)
                    {
                        par_node.Collapse();
                    }
                    else
                    {
                        if (lista.Count > 0)
                        {
                            par_node.Expand();
                        }
                    }
                }
                catch (System.Exception e)
                {
                    FunError.ErrorHandler(e, "Błąd odczytu struktury kont kosztów", komenda);
                }
            }
        }
        /// <summary>
        /// Adds the children of par_id from the parallel lists and recurses into each one, building
        /// the subtree depth-first. It relies on the lists being sorted by parent_id, so that all
        /// children of one parent sit in a single run.
        /// </summary>
        private static void TreeMenuStrukturaKoszListaSub(TreeNode par_node, string symrej, string par_id, OleDbConnection par_con, string par_idselected, ref TreeNode node_selected, string par_dostep, bool pok_symbole, List<string> lista, int par_okresid, List<int> list_konto_id, List<int> list_parent_id, List<string> list_symbol, List<string> list_nazwa, List<bool> list_wynikowe)

        {
            // IndexOf finds the first row of the run. If par_id has no children, n is -1 and only
            // the expansion state is applied.
            int n = list_parent_id.IndexOf(System.Convert.ToInt32(par_id));
            if (n >= 0)
            {
                // The walk goes forward while parent_id still matches. For example, with
                // list_parent_id [0,0,3,3,5] and par_id 3, it starts at n=2, adds rows 2 and 3,
                // and stops at row 4, whose parent is 5.
                while (list_parent_id[n] == System.Convert.ToInt32(par_id))
                {
                    TreeNode node = par_node.Nodes.Add(list_nazwa[n]);
                    if (pok_symbole)
                    {
                        node.Text = list_symbol[n] + " " + list_nazwa[n];
                    }
                    if (list_wynikowe[n])
                    {
                        node.ImageIndex = 1;
                    }
                    node.ToolTipText = symrej + list_konto_id[n].ToString();
                    if (node.ToolTipText == par_idselected)
                    {
                        node_selected = node;
                    }
                    TreeMenuStrukturaKoszListaSub(node, symrej, list_konto_id[n].ToString(), par_con, par_idselected,
                        ref node_selected, par_dostep, pok_symbole, lista, par_okresid,
                        list_konto_id, list_parent_id, list_symbol, list_nazwa, list_wynikowe);
                    // Stops after the last row so that n never goes past the end. With the lists
                    // above and par_id 5, row 4 is added and the loop breaks.
                    if (n >= list_konto_id.Count - 1)
                    {
                        break;
                    }
                    n++;
                }
            }
            if (lista.IndexOf(par_node.FullPath + "0") > 0)
            {
                par_node.Collapse();
            }
            else
            {
                if (lista.Count > 0)
                {
                    par_node.Expand();
                }
            }
        }
        /// <summary>
        /// Recursively adds up zak_konta_limity.limit for the period over the children of
        /// par_kontoid. A non-wynikowe child adds its own limit. A wynikowe child adds the total of
        /// its own children instead. For example, children 11 (limit 100) and 12 (wynikowe, with
        /// children limit 30 and 20) give 100 + 50 = 150.
        /// </summary>
        public static decimal TreeMenuObliczWynikowe(int par_kontoid, int par_okresid)
        {
            decimal wynik = 0;
            // The INNER JOIN keeps only children that have a limit row for par_okresid. A wynikowe
            // child without such a row is skipped together with its whole subtree.
            string komenda = "SELECT k.konto_id, l.limit, k.wynikowe " +
                                "FROM zak_konta k " +
                                "INNER JOIN zak_konta_limity l ON k.konto_id = l.konto_id " +
                                "WHERE k.parent_id = " + par_kontoid.ToString() + " And l.okres_id = " + par_okresid.ToString();
            OleDbCommand cmd = null;
            using (OleDbDataReader dr = FunBaza.ExecuteReader(komenda, out cmd))
            {
                // A null reader leaves the total at 0.
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        decimal koszt = FunBaza.ToDecimal(dr["limit"]);
                        if (FunBaza.ToBoolean(dr["wynikowe"]))
                        {
                            wynik = wynik + TreeMenuObliczWynikowe(System.Convert.ToInt32(dr["konto_id"]), par_okresid);
                        }
                        else
                        {
                            wynik = wynik + FunBaza.ToDecimal(dr["limit"]);
                        }
                    }
                    cmd.Cancel();
                    dr.Close();
                }
            }
            return wynik;
        }
        /// <summary>
        /// The same recursive walk as TreeMenuObliczWynikowe, but each non-wynikowe child adds its
        /// booked koszty from TreeMenuObliczKoszty instead of its limit. Only children with a limit
        /// row for the period are visited.
        /// </summary>
        public static decimal TreeMenuObliczKosztyWynikowe(int par_kontoid, int par_okresid)
        {
            decimal wynik = 0;
            string komenda = "SELECT k.konto_id, k.wynikowe " +
                                "FROM zak_konta k " +
                                "INNER JOIN zak_konta_limity l ON k.konto_id = l.konto_id " +
                                "WHERE k.parent_id = " + par_kontoid.ToString() + " And l.okres_id = " + par_okresid.ToString();
            OleDbCommand cmd = null;
            using (OleDbDataReader dr = FunBaza.ExecuteReader(komenda, out cmd))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        int id = (int)dr["konto_id"];
                        if (FunBaza.ToBoolean(dr["wynikowe"]))
                        {
                            wynik = wynik + TreeMenuObliczKosztyWynikowe(id, par_okresid);
                        }
                        else
                        {
                            wynik = wynik + TreeMenuObliczKoszty(id, par_okresid);
                        }
                    }
                    cmd.Cancel();
                    dr.Close();
                }
            }
            return wynik;
        }
        /// <summary>
        /// Sums zak_dokumenty_pozycje.wartosc for one konto_id over documents whose date lies
        /// within the period's data_od..data_do, both ends included. The limit join means that a
        /// konto with no limit row for the period yields no rows.
        /// </summary>
        public static decimal TreeMenuObliczKoszty(int par_kontoid, int par_okresid)
        {
            decimal wynik = 0;
            string komenda = "SELECT sum(wartosc) " +
                                "FROM zak_dokumenty_pozycje p " +
                                "INNER JOIN zak_dokumenty d ON p.zak_id = d.zak_id " +
                                "INNER JOIN zak_konta_limity l ON p.konto_id = l.konto_id " +
                                "INNER JOIN slo_okresy_obliczeniowe o ON l.okres_id = o.okres_id " +
                                "WHERE o.okres_id = " + par_okresid.ToString() +
                                " And p.konto_id = " + par_kontoid.ToString() +
                                " And d.dok_data >= o.data_od And d.dok_data <= o.data_do ";
            // When ParBaza.KosztyDataDok is false, every d.dok_data in the query text becomes
            // d.rej_data, so both date bounds test the register date instead.
            if (!ParBaza.KosztyDataDok)
            {
                komenda = komenda.Replace("d.dok_data", "d.rej_data");
            }
            wynik = FunBaza.ExecuteSelectDecimal(komenda, 0, 0);
            return wynik;
        }
        /// <summary>
        /// Returns one CmbItmNum per rej_id, holding the sum of dok_koszty over documents dated
        /// within the period. The sum is formatted as text with "N2" in the current culture. A NULL
        /// sum gives an empty string.
        /// </summary>
        public static List<CmbItmNum> TreeMenuKosztyRejestry(int par_okresid)
        {
            List<CmbItmNum> lista = new List<CmbItmNum>();
            // The period row is joined by constant id rather than by a column, so every document
            // is paired with that one period row and then filtered by its dates.
            string komenda = "SELECT d.rej_id, sum(d.dok_koszty) As dok_koszty " +
                                "FROM zak_dokumenty d " +
                                "INNER JOIN slo_okresy_obliczeniowe o ON o.okres_id = " + par_okresid.ToString() +
                                " WHERE d.dok_data >= o.data_od And d.dok_data <= o.data_do " +
                                "GROUP BY d.rej_id  ";
            using(OleDbConnection con = new OleDbConnection(ParBaza.BazaConStr))
            {
                con.Open();
                try
                {
                    OleDbCommand cmd = new OleDbCommand(komenda, con);
                    OleDbDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        string wart = "";
                        if (!dr.IsDBNull(dr.GetOrdinal("dok_koszty")))
                        {
                            wart = System.Convert.ToDecimal(dr["dok_koszty"]).ToString("N2");
                        }
                        // The (int) cast requires rej_id to come back as a 32-bit integer; any
                        // other type throws and goes to the catch block.
                        lista.Add(new CmbItmNum((int)dr["rej_id"], wart));
                    }
                    cmd.Cancel();
                    dr.Close();
                    con.Close();
                }
                catch (System.Exception e)
                {
                    FunError.ErrorHandler(e, "Błąd sumowania kosztów rejestrów", komenda);

                    // After reporting the error, the connection is closed if still open; the list
                    // holds whatever rows were added before the failure.
                    if(con.State == System.Data.ConnectionState.Open)
                    {
                        con.Close();
                    }
                }
            }
            return lista;
        }
        /// <summary>
        /// Returns one CmbItmNum per konto_id with the sum of position wartosc for documents dated
        /// in the period, as "N2" text. Unlike TreeMenuObliczKoszty, it filters on dok_data only
        /// and does not consult ParBaza.KosztyDataDok.
        /// </summary>
        public static List<CmbItmNum> TreeMenuKoszty(int par_okresid)
        {
            List<CmbItmNum> lista = new List<CmbItmNum>();
            string komenda = "SELECT p.konto_id, sum(p.wartosc) As wartosc " +
                                "FROM zak_dokumenty_pozycje p " +
                                "INNER JOIN zak_dokumenty d ON p.zak_id = d.zak_id " +
                                "INNER JOIN slo_okresy_obliczeniowe o ON o.okres_id = " + par_okresid.ToString() +
                                " WHERE d.dok_data >= o.data_od And d.dok_data <= o.data_do " +
                                "GROUP BY p.konto_id  ";
            using (OleDbConnection con = new OleDbConnection(ParBaza.BazaConStr))
            {
                con.Open();
                try
                {
                    OleDbCommand cmd = new OleDbCommand(komenda, con);
                    OleDbDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        string wart = "";
                        if (!dr.IsDBNull(dr.GetOrdinal("wartosc")))
                        {
                            wart = System.Convert.ToDecimal(dr["wartosc"]).ToString("N2");
                        }
                        lista.Add(new CmbItmNum((int)dr["konto_id"], wart));
                    }
                    cmd.Cancel();
                    dr.Close();
                    con.Close();
                }
                catch (System.Exception e)
                {
                    FunError.ErrorHandler(e, "Błąd sumowania kosztów", komenda);

                    if (con.State == System.Data.ConnectionState.Open)
                    {
                        con.Close();
                    }
                }
            }
            return lista;
        }
        /// <summary>
        /// Returns one CmbItmNum per konto_id holding its limit for the period, formatted with
        /// "N2". A NULL limit becomes an empty string. StrukturaBazaTabRefresh parses these strings
        /// back with decimal.TryParse in the same culture.
        /// </summary>
        public static List<CmbItmNum> TreeMenuLimity(int par_okresid)
        {
            List<CmbItmNum> lista = new List<CmbItmNum>();
            string komenda = "SELECT konto_id, limit " +
                                "FROM zak_konta_limity " +
                                "WHERE okres_id = " + par_okresid.ToString();
            using (OleDbConnection con = new OleDbConnection(ParBaza.BazaConStr))
            {
                con.Open();
                try
                {
                    OleDbCommand cmd = new OleDbCommand(komenda, con);
                    OleDbDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        string wart = "";
                        if(!dr.IsDBNull(dr.GetOrdinal("limit")))
                        {
                            wart = System.Convert.ToDecimal(dr["limit"]).ToString("N2");
                        }
                        lista.Add(new CmbItmNum((int)dr["konto_id"], wart));
                    }
                    cmd.Cancel();
                    dr.Close();
                    con.Close();
                }
                catch (System.Exception e)
                {
                    FunError.ErrorHandler(e, "Błąd odczytu limitów", komenda);
                    if (con.State == System.Data.ConnectionState.Open)
                    {
                        con.Close();
                    }
                }
            }
            return lista;
        }
        /// <summary>
        /// Fills a DataGridView combo column with zak_konta rows from KosztStrToList, excluding
        /// wynikowe rows unless war_kont admits them. Each item shows the path text sciezka and has
        /// konto_id as its value.
        /// </summary>
        public static void ComboBoxKosztPopulate(DataGridViewComboBoxColumn cmb, string par_nullstr, string par_nullvalue, bool pok_symbole, string war_kont)
        {
            List<KosztyStruktura> lista = KosztStrToList(pok_symbole, false, war_kont);
            // The data source is detached before Items.Clear, because WinForms does not allow the
            // Items collection to be changed while a DataSource is bound.
            cmb.DataSource = null;
            cmb.Items.Clear();
            System.Collections.ArrayList vals = new System.Collections.ArrayList();
            bool first = true;
            for (int i = 0; i < lista.Count; i++)
            {
                // The optional null entry is added inside the loop, before the first real item, so
                // it appears only when the list has at least one row. par_nullvalue must parse as
                // Int64.
                if (par_nullvalue.Length > 0 & first)
                {
                    vals.Add(new CmbItmNumVal(par_nullstr, System.Convert.ToInt64(par_nullvalue), ""));
                    first = false;
                }
                KosztyStruktura itm = lista[i];
                vals.Add(new CmbItmNumVal(itm.sciezka, itm.konto_id, ""));
            }
            cmb.DataSource = vals;
            // DisplayMember and ValueMember are set only when there is at least one item.
            if (vals.Count > 0)
            {
                cmb.DisplayMember = "Display";
                cmb.ValueMember = "Value";
            }
        }
        /// <summary>
        /// Returns zak_konta rows as a flat depth-first list, where each top-level row is followed
        /// by its whole subtree from KosztStrSubToList. sciezka holds the path text, with the
        /// symbol in front when pok_symbole is set. Errors are reported and the rows gathered so
        /// far are returned.
        /// </summary>
        private static List<KosztyStruktura> KosztStrToList(bool pok_symbole, bool pokaz_wynikowe, string war_kont)
        {
            List<KosztyStruktura> lista = new List<KosztyStruktura>();
            string komenda = "";
            using (OleDbConnection con = new OleDbConnection(ParBaza.BazaConStr))
            {
                con.Open();
                try
                {
                    string dostep = "";
                    komenda = "SELECT konto_id, nazwa, symbol, parent_id, wynikowe " +
                        "FROM zak_konta " +
                        " WHERE parent_id = 0 " + dostep + " ";
                    string sort = "ORDER BY nazwa ";
                    if (pok_symbole)
                    {
                        sort = "ORDER BY symbol, nazwa ";
                    }
                    if (pokaz_wynikowe) //do pola wyboru do wpisania limitu należy pobierać wg symbolu zeby sie zgadzaly skladowe
                    {
                        sort = "ORDER BY nazwa ";
                        if (ParBaza.KosztySortSymbol)
                        {
                            sort = "ORDER BY symbol, nazwa ";
                        }
                    }
                    komenda = komenda + sort;
                    OleDbCommand cmd = new OleDbCommand(komenda, con);
                    OleDbDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        string nazwa = dr["nazwa"].ToString();
                        string sciezka = nazwa;
                        string symbol = dr["symbol"].ToString();
                        int id = System.Convert.ToInt32(dr["konto_id"]);
                        int parent = System.Convert.ToInt32(dr["parent_id"]);
                        if (pok_symbole)
                        {
                            sciezka = dr["symbol"].ToString() + " " + nazwa;
                        }
                        // & binds tighter than |, so a row is kept if it is not wynikowe, or if
                        // pokaz_wynikowe is set, or if the war_kont test passes. The Length check
                        // is needed because IndexOf("") returns 0, which would otherwise let every
                        // wynikowe row through when war_kont is empty.
                        if (!FunBaza.ToBoolean(dr["wynikowe"]) | pokaz_wynikowe | (id.ToString() + ",").IndexOf(war_kont) >= 0 & war_kont.Length > 0)
                        {
                            KosztyStruktura itm = new KosztyStruktura();
                            itm.nazwa = nazwa;
                            itm.sciezka = sciezka;
                            itm.konto_id = id;
                            itm.parent_id = parent;
                            itm.wynikowe = FunBaza.ToBoolean(dr["wynikowe"]);
                            lista.Add(itm);
                        }
                        // The subtree is read even when the row itself was left out, so the
                        // children of an excluded wynikowe row still appear in the list.
                        List<KosztyStruktura> sub = KosztStrSubToList(id.ToString(), con, dostep, symbol, nazwa, pok_symbole, pokaz_wynikowe, war_kont);
                        for (int i = 0; i < sub.Count; i++)
                        {
                            KosztyStruktura itm = (KosztyStruktura)sub[i];
                            lista.Add(itm);
                        }
                    }
                    cmd.Cancel();
                    dr.Close();
                    dr.Dispose();
                }
                catch (System.Exception e)
                {
                    FunError.ErrorHandler(e, "Błąd odczytu struktury kont kosztów", komenda);
                }
            }
            return lista;
        }
        /// <summary>
        /// Recursively lists the rows under par_id on the caller's connection. par_nazwa carries
        /// the path so far and par_symbol the parent's own symbol. Deeper calls receive "" for
        /// war_kont, so only the first level below the top uses that list.
        /// </summary>
        private static List<KosztyStruktura> KosztStrSubToList(string par_id, OleDbConnection par_con, string par_dostep, string par_symbol, string par_nazwa, bool pok_symbole, bool pokaz_wynikowe, string war_kont)

        {
            List<KosztyStruktura> lista = new List<KosztyStruktura>();
            string komenda = "SELECT konto_id, nazwa, symbol, parent_id, wynikowe " +
                                "FROM zak_konta " +
                                "WHERE parent_id = " + par_id + par_dostep + " ";
            string sort = "ORDER BY nazwa ";
            if (pok_symbole)
            {
                sort = "ORDER BY symbol, nazwa ";
            }
            komenda = komenda + sort;
            using (OleDbCommand cmd = new OleDbCommand(komenda, par_con))
            {
                using (OleDbDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        string nazwa = dr["nazwa"].ToString();
                        // dzial grows one level per call, for example "A" then "A / B" then "A / B
                        // / C". StrukturaBazaTabRefresh counts the " / " separators to find the
                        // depth.
                        string dzial = par_nazwa + " / " + dr["nazwa"].ToString();
                        string sciezka = dzial;
                        string symbol = dr["symbol"].ToString();
                        int id = System.Convert.ToInt32(dr["konto_id"]);
                        int parent = System.Convert.ToInt32(dr["parent_id"]);
                        if (pok_symbole)
                        {
                            // With symbols, the prefix is the parent's symbol followed by the
                            // row's own symbol. For example, a parent with symbol "40" and a child
                            // with symbol "1" give "401 A / B" at the second level.
                            sciezka = par_symbol + dr["symbol"].ToString() + " " + dzial;
                        }
                        if (!FunBaza.ToBoolean(dr["wynikowe"]) | pokaz_wynikowe | (id.ToString() + ",").IndexOf(war_kont) >= 0 & war_kont.Length > 0)
                        {
                            KosztyStruktura itm = new KosztyStruktura();
                            itm.nazwa = nazwa;
                            itm.sciezka = sciezka;
                            itm.konto_id = id;
                            itm.parent_id = parent;
                            itm.wynikowe = FunBaza.ToBoolean(dr["wynikowe"]);
                            lista.Add(itm);
                        }
                        List<KosztyStruktura> sub = KosztStrSubToList(id.ToString(), par_con, par_dostep, symbol, dzial, pok_symbole, pokaz_wynikowe, "");
                        for (int i = 0; i < sub.Count; i++)
                        {
                            KosztyStruktura itm = (KosztyStruktura)sub[i];
                            lista.Add(itm);
                        }
                    }
                    cmd.Cancel();
                    dr.Close();
                }
            }
            return lista;
        }
        /// <summary>
        /// Returns a comma-separated list of the ids behind par_node and all its descendants, taken
        /// from each ToolTipText after its first six characters. It therefore expects every key to
        /// have a prefix exactly six characters long.
        /// </summary>
        public static string KosztyKontaSub(TreeNode par_node)
        {
            string wynik = par_node.ToolTipText.Substring(6);
            string ret = "";
            foreach (TreeNode sub in par_node.Nodes)
            {
                // A child that has children adds its own id and then the recursive result, which
                // starts with that same id again. For example, ids 4 → {7, 9 → {11}} give
                // "4,7,9,9,11".
                ret = sub.ToolTipText.Substring(6);
                if (sub.Nodes.Count > 0)
                {
                    ret = ret + "," + KosztyKontaSub(sub);
                }
                wynik = wynik + "," + ret;
            }
            return wynik;
        }
        /// <summary>
        /// Post-order pass over a tree built by TreeMenuStrukturaKosz. Children are summed before
        /// their parent. Then each image-1 node gets the total of its children at index poz added
        /// to its own value. When poz is 1, the three derived entries of its Tag array are
        /// recomputed from the limit held at index 0.
        /// </summary>
        public static void KosztySuma(TreeNode par_node, int poz)
        {
            string[] tags;
            // Tag is expected to be a string[5] or null. A missing Tag starts as five empty
            // strings and is stored only if the total turns out non-zero.
            if (par_node.Tag != null)
            {
                tags = par_node.Tag as string[];
            }
            else
            {
                tags = new string[] { "", "", "", "", "" };
            }
            foreach (TreeNode node in par_node.Nodes)
            {
                KosztySuma(node, poz);
            }
            // Only image-1 (wynikowe) nodes receive totals; other nodes keep their Tag exactly as
            // it was.
            if (par_node.ImageIndex == 1)
            {
                decimal wynik = KosztySumaSub(par_node, poz);
                decimal koszty = 0;
                decimal.TryParse(tags[poz], out koszty);
                wynik = wynik + koszty;
                // Example (en-US formatting): a limit of 200 and a total of 50 give tags[2]
                // "25.00", tags[3] "150.00" and tags[4] "75.00". A zero limit leaves those three
                // entries unchanged.
                if (wynik != 0)
                {
                    tags[poz] = wynik.ToString("N2");
                    if (poz == 1)
                    {
                        decimal limit = 0;
                        decimal.TryParse(tags[0], out limit);
                        if (limit != 0)
                        {
                            decimal b = (wynik / limit) * 100;
                            tags[2] = b.ToString("N2");
                            decimal c = limit - wynik;
                            tags[3] = c.ToString("N2");
                            b = (c / limit) * 100;
                            tags[4] = b.ToString("N2");
                        }
                    }
                    par_node.Tag = tags;
                }
            }
        }
        /// <summary>
        /// Returns the total at index poz of par_node's direct children, but only when par_node is
        /// an image-1 node with children; otherwise it returns 0. A child with a value uses that
        /// value. A child with an empty value but with children contributes its own recursive
        /// total.
        /// </summary>
        public static decimal KosztySumaSub(TreeNode par_node, int poz)
        {
            string[] tags;
            decimal wynik = 0;
            decimal tmp = 0;
            if (par_node != null)
            {
                if (par_node.Tag != null)
                {
                    tags = par_node.Tag as string[];
                }
                else
                {
                    tags = new string[] { "", "", "", "", "" };
                }
                if (par_node.ImageIndex == 1 & par_node.Nodes.Count > 0)
                {
                    foreach (TreeNode node in par_node.Nodes)
                    {
                        tmp = 0;
                        if (node.Tag != null)
                        {
                            tags = node.Tag as string[];
                        }
                        else
                        {
                            tags = new string[] { "", "", "", "", "" };
                        }
                        // A non-empty entry is used as it stands, and text that does not parse
                        // counts as 0. Because KosztySuma fills children first, image-1 children
                        // normally already hold their totals here.
                        if (tags[poz].Length > 0)
                        {
                            decimal.TryParse(tags[poz], out tmp);
                        }
                        else
                            if (node.Nodes.Count > 0)
                        {
                            tmp = tmp + KosztySumaSub(node, poz);
                        }
                        wynik = wynik + tmp;
                    }
                }
            }
            return wynik;
        }
        /// <summary>
        /// Applies the same totalling to the direct children of par_node in a register tree. Group
        /// nodes, whose key starts with "zakgrp", add their members' totals at poz to their own
        /// value. Non-zero results are written back, with the percentages recomputed when poz is 1.
        /// </summary>
        public static void KosztyRejestry(TreeNode par_node, int poz)
        {
            string[] tags;
            foreach (TreeNode node in par_node.Nodes)
            {
                decimal wynik = 0;
                tags = node.Tag != null ? node.Tag as string[] : new string[] { "", "", "", "", "" };
                // Substring(0, 6) requires every child key to be at least six characters long; a
                // shorter ToolTipText throws.
                if (node.ToolTipText.Substring(0, 6) == "zakgrp")
                {
                    wynik = KosztyRejestrySub(node, poz);
                }
                decimal koszty = 0;
                decimal.TryParse(tags[poz], out koszty);
                wynik = wynik + koszty;
                // A node whose total is zero keeps its old Tag, so a missing Tag is not replaced
                // by the empty array.
                if (wynik != 0)
                {
                    tags[poz] = wynik.ToString("N2");
                    if (poz == 1)
                    {
                        decimal limit = 0;
                        decimal.TryParse(tags[0], out limit);
                        if (limit != 0)
                        {
                            decimal b = (wynik / limit) * 100;
                            tags[2] = b.ToString("N2");
                            decimal c = limit - wynik;
                            tags[3] = c.ToString("N2");
                            b = (c / limit) * 100;
                            tags[4] = b.ToString("N2");
                        }
                    }
                    node.Tag = tags;
                }
            }
        }
        /// <summary>
        /// Sums index poz over the direct children of par_node without checking its image. A child
        /// with an empty value but with children is summed through KosztySumaSub, which adds
        /// nothing unless that child has image 1.
        /// </summary>
        public static decimal KosztyRejestrySub(TreeNode par_node, int poz)
        {
            string[] tags;
            decimal wynik = 0;
            decimal tmp = 0;
            if (par_node != null)
            {
                if (par_node.Tag != null)
                {
                    tags = par_node.Tag as string[];
                }
                else
                {
                    tags = new string[] { "", "", "", "", "" };
                }
                if (par_node.Nodes.Count > 0)
                {
                    foreach (TreeNode node in par_node.Nodes)
                    {
                        tmp = 0;
                        if (node.Tag != null)
                        {
                            tags = node.Tag as string[];
                        }
                        else
                        {
                            tags = new string[] { "", "", "", "", "" };
                        }
                        if (tags[poz].Length > 0)
                        {
                            decimal.TryParse(tags[poz], out tmp);
                        }
                        else
                            if (node.Nodes.Count > 0)
                        {
                            tmp = tmp + KosztySumaSub(node, poz);
                        }
                        wynik = wynik + tmp;
                    }
                }
            }
            return wynik;
        }
        /// <summary>
        /// Rebuilds the zak_struktura rows for the current user and period. It reads every
        /// zak_konta row including wynikowe ones, indents each nazwa by depth, and attaches the
        /// period's limit and koszty. It also derives pozostalo and the two percentages, optionally
        /// rolls up the wynikowe rows, and writes the result. It always returns true; the result of
        /// StrukturaDoBazy is not passed on.
        /// </summary>
        public static bool StrukturaBazaTabRefresh(int par_okres, bool pokaz_wynikowe)
        {
            List<KosztyStruktura> lista = KosztStrToList(ParBaza.KosztyStrukturaSymbole, true, "");
            List<CmbItmNum> limity = new List<CmbItmNum>();
            List<CmbItmNum> koszty = new List<CmbItmNum>();
            limity = TreeMenuLimity(par_okres);
            koszty = TreeMenuKoszty(par_okres);
            for (int i = 0; i < lista.Count; i++)
            {
                KosztyStruktura itm = lista[i];
                // The depth is the number of " / " separators. For example, "A / B / C" is 9
                // characters long and "ABC" is 3, so (9 − 3) / 3 = 2, and the name gets 10 leading
                // dots.
                itm.poziom = ((itm.sciezka.Length - itm.sciezka.Replace(" / ", "").Length) / 3);
                itm.nazwa = "".PadLeft(itm.poziom * 5, '.') + itm.nazwa;
                decimal l = 0;
                int j;
                // A linear search over the limit list, with the first matching konto_id winning. A
                // konto with no limit row keeps limit 0.
                for (j = 0; j < limity.Count; j++)
                {
                    CmbItmNum cmbitm = (CmbItmNum)limity[j];
                    if (cmbitm.Value == itm.konto_id)
                    {
                        // Name holds the "N2" text produced in the current culture.
                        // decimal.TryParse with its default number style accepts the group
                        // separators in that text, so the value reads back unchanged.
                        decimal.TryParse(cmbitm.Name, out l);
                        break;
                    }
                }
                itm.limit = l;
                decimal k = 0;
                for (j = 0; j < koszty.Count; j++)
                {
                    CmbItmNum cmbitm = (CmbItmNum)koszty[j];
                    if (cmbitm.Value == itm.konto_id)
                    {
                        decimal.TryParse(cmbitm.Name, out k);
                        break;
                    }
                }
                itm.koszty = k;
                // A limit of zero or less skips the derived fields, which avoids dividing by zero.
                // For example, limit 200 and koszty 50 give pozostalo 150, koszty_procent 25 and
                // pozostalo_procent 75.
                if (itm.limit > 0)
                {
                    itm.pozostalo = itm.limit - itm.koszty;
                    itm.koszty_procent = (itm.koszty / itm.limit) * 100;
                    itm.pozostalo_procent = (itm.pozostalo / itm.limit) * 100;
                }
                // The entry is stored back into the list explicitly, which keeps the update
                // whether KosztyStruktura is a struct or a class.
                lista[i] = itm;
            }
            //tabela subsumujaca konta wynikowe
            if (pokaz_wynikowe)
            {
                // After the roll-up, the derived fields are recomputed from the summed limit and
                // koszty. Entries whose limit is still zero are not rewritten.
                lista = StrukturaBazaWynikowe(lista);
                for (int i = 0; i < lista.Count; i++)
                {
                    KosztyStruktura itm = lista[i];
                    if (itm.limit > 0)
                    {
                        itm.pozostalo = itm.limit - itm.koszty;
                        itm.koszty_procent = (itm.koszty / itm.limit) * 100;
                        itm.pozostalo_procent = (itm.pozostalo / itm.limit) * 100;
                        lista[i] = itm;
                    }
                }
            }
            StrukturaDoBazy(lista);
            return true;
        }
        /// <summary>
        /// Replaces each wynikowe entry with a copy whose limit and koszty include its direct
        /// children's totals, with nested wynikowe children summed recursively. In depth-first
        /// order a parent comes before its children, so the parent's sum is taken from the
        /// children's unrolled values computed afresh.
        /// </summary>
        private static List<KosztyStruktura> StrukturaBazaWynikowe(List<KosztyStruktura> lista)
        {
            for (int i = 0; i < lista.Count; i++)
            {
                KosztyStruktura itm = lista[i];
                if (itm.wynikowe)
                {
                    itm = StrukturaBazaWynikoweSum(itm, lista);
                    lista[i] = itm;
                }
            }
            return lista;
        }
        private static KosztyStruktura StrukturaBazaWynikoweSum(KosztyStruktura par_itm, List<KosztyStruktura> par_lista)
        {
            for (int i = 0; i < par_lista.Count; i++)
            {
                KosztyStruktura itm = par_lista[i];
                // Children are found by parent_id with a scan over the whole list, and their sums
                // are added onto the parent's own values. For example, a parent with limit 0 and
                // children with limits 100 and 50 ends with limit 150.
                if (itm.parent_id == par_itm.konto_id)
                {
                    if (itm.wynikowe)
                    {
                        itm = StrukturaBazaWynikoweSum(itm, par_lista);
                    }
                    par_itm.limit = par_itm.limit + itm.limit;
                    par_itm.koszty = par_itm.koszty + itm.koszty;
                }
            }
            return par_itm;
        }
        /// <summary>
        /// Replaces the current user's rows in zak_struktura with one row per list entry, numbered
        /// in list order through lp. The inserts run outside a transaction, so rows inserted before
        /// a failure remain. The method returns false if the DELETE fails or any insert throws.
        /// </summary>
        private static bool StrukturaDoBazy(List<KosztyStruktura> par_lista)
        {
            // If the DELETE fails, the method returns at once and no rows are inserted, so the old
            // rows stay.
            string komenda = "DELETE FROM zak_struktura WHERE user_id = " + ParBaza.UserID.ToString();
            if (!FunBaza.ExecuteNonQuery(komenda))
            {
                return false;
            }
            OleDbConnection con = new OleDbConnection(ParBaza.BazaConStr);
            OleDbCommand cmd;
            try
            {
                con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                for (int i = 0; i < par_lista.Count; i++)
                {
                    KosztyStruktura itm = (KosztyStruktura)par_lista[i];
                    // The values are put into the SQL by text replacement. nazwa and sciezka sit
                    // inside quotes in the template and have their single quotes doubled.
                    komenda = "INSERT INTO zak_struktura " +
                        " (user_id, lp, konto_id, nazwa, limit, koszty, koszty_procent, pozostalo, pozostalo_procent, sciezka, wynikowe)" +
                        " VALUES (@user_id, @lp, @konto_id, '@nazwa', @limit, @koszty, @koszty_procent, @pozostalo, @pozostalo_procent, '@sciezka', @wynikowe) ";
                    komenda = komenda.Replace("@user_id", ParBaza.UserID.ToString());
                    komenda = komenda.Replace("@lp", (i + 1).ToString());
                    komenda = komenda.Replace("@konto_id", itm.konto_id.ToString());
                    komenda = komenda.Replace("@nazwa", (itm.nazwa ?? "").Replace("'", "''"));
                    // Zero values are written as SQL null, and a comma in the current culture's
                    // decimal text becomes a dot, so 12,5 is written as 12.5.
                    komenda = komenda.Replace("@limit", itm.limit == 0 ? "null" : itm.limit.ToString().Replace(",", "."));
                    // "@koszty_procent" is replaced before "@koszty", and "@pozostalo_procent"
                    // before "@pozostalo". The shorter placeholder is a prefix of the longer one,
                    // so doing it the other way round would break the longer name.
                    komenda = komenda.Replace("@koszty_procent", itm.koszty_procent == 0 ? "null" : itm.koszty_procent.ToString().Replace(",", "."));
                    komenda = komenda.Replace("@koszty", itm.koszty == 0 ? "null" : itm.koszty.ToString().Replace(",", "."));
                    komenda = komenda.Replace("@pozostalo_procent", itm.pozostalo_procent == 0 ? "null" : itm.pozostalo_procent.ToString().Replace(",", "."));
                    komenda = komenda.Replace("@pozostalo", itm.pozostalo == 0 ? "null" : itm.pozostalo.ToString().Replace(",", "."));
                    komenda = komenda.Replace("@sciezka", (itm.sciezka ?? "").Replace("'", "''"));
                    komenda = komenda.Replace("@wynikowe", itm.wynikowe ? "1" : "0");
                    // The same command object is reused for every insert on the one open
                    // connection.
                    FunBaza.ExecuteNonQueryEx(komenda, cmd);
                }
                cmd.Cancel();
                cmd.Dispose();
                con.Close();
                con.Dispose();
                return true;
            }
            catch (System.Exception e)
            {
                FunError.ErrorHandler(e, "Błąd tworzenia struktury", komenda);
            }
            return false;
        }
        /// <summary>
        /// Fills par_node with users in the same shape as the register tree: groups tagged "usegrp"
        /// with image 0 and bold grey text, then ungrouped users tagged "userej" with image 1.
        /// "usegrp" sorts before "userej", so groups come first. The node matching par_selected is
        /// selected after the build.
        /// </summary>
        public static void TreeMenuUsers(TreeView view, bool tryb_admmin, TreeNode par_node, string par_selected, string dos_uzytkownicy, List<string> lista)
        {
            string komenda = "";
            OleDbConnection con = new OleDbConnection(ParBaza.BazaConStr);
            con.Open();
            try
            {
                TreeNode node_selected = null;
                par_node.Nodes.Clear();
                string dostep = "";
                // dos_uzytkownicy follows the same three-way rule as the register filter, but
                // ParProg.TrybAdmin is not checked here; only tryb_admmin below removes the
                // filter.
                if (dos_uzytkownicy == "wszystkie")
                {
                    dostep = "";
                }
                else if (dos_uzytkownicy.Length == 0)
                {
                    dostep = "And r.user_id = -1 ";
                }
                else
                {
                    dostep = "And r.user_id in (" + dos_uzytkownicy + ")";
                }
                komenda = "SELECT 'userej' AS rodzaj, user_id, nazwa " +
                            "FROM db_users As r " +
                            "WHERE r.grupa_id = 0 " + dostep + " " +
                            "UNION SELECT DISTINCT 'usegrp', g.grupa_id, g.nazwa " +
                            "FROM db_users_grupy As g, db_users As r " +
                            "WHERE g.grupa_id = r.grupa_id " + dostep + " " +
                            "ORDER BY rodzaj, nazwa";
                // Administrator query: no filter, and the LEFT JOIN lists groups even when they
                // have no users.
                if (tryb_admmin) //tryb administartora widzi wszystkich użytkowników
                {
                    komenda = "SELECT 'userej' AS rodzaj, user_id, nazwa " +
                                "FROM db_users As r " +
                                "WHERE r.grupa_id = 0 " +
                                "UNION SELECT DISTINCT 'usegrp', g.grupa_id, g.nazwa " +
                                "FROM db_users_grupy As g LEFT JOIN db_users As r ON g.grupa_id = r.grupa_id " +
                                "ORDER BY rodzaj, nazwa";
                }
                OleDbCommand cmd = new OleDbCommand(komenda, con);
                OleDbDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    TreeNode node = par_node.Nodes.Add(dr["Nazwa"].ToString());
                    node.ToolTipText = dr[0].ToString() + dr["user_id"].ToString();
                    // Only groups get their members added underneath, each keyed "userej"+user_id
                    // in the same form as ungrouped users.
                    if (dr[0].ToString() == "usegrp")
                    {
                        node.ForeColor = Color.DimGray;
                        Font fon = new Font(view.Font, FontStyle.Bold);
                        node.NodeFont = fon;
                        node.ImageIndex = 0;
                        node.SelectedImageIndex = 0;
                    }
                    else
                    {
                        node.ImageIndex = 1;
                        node.SelectedImageIndex = 1;
                    }
                    if (node.ToolTipText == par_selected)
                    {
                        node_selected = node;
                    }
                    if (dr[0].ToString() == "usegrp")
                    {
                        TreeMenuUsersSub(node, dr["user_id"].ToString(), con, par_selected, ref node_selected, dostep, lista);
                    }
                    if (lista.IndexOf(node.FullPath + "0") > 0)
                    {
                        node.Collapse();
                    }
                    else
                    {
                        if (lista.Count > 0)
                        {
                            node.Expand();
                        }
                    }
                }
                if (node_selected != null)
                {
                    view.SelectedNode = node_selected;
                }
                cmd.Cancel();
                dr.Close();
                con.Close();
            }
            catch (System.Exception e)
            {
                FunError.ErrorHandler(e, "Błąd odczytu menu Rejestry", komenda);
            }
        }
        /// <summary>
        /// Adds the users of one group under par_node on the caller's connection. Each node is
        /// keyed "userej"+user_id with image 1 and may become the selected node.
        /// </summary>
        private static void TreeMenuUsersSub(TreeNode par_node, string par_id, OleDbConnection par_con, string par_idselected, ref TreeNode node_selected, string par_dostep, List<string> lista)

        {
            string komenda = "SELECT * " +
                                "FROM db_users As r " +
                                "WHERE r.grupa_id = " + par_id + par_dostep + " " +
                                "ORDER BY nazwa";
            OleDbCommand cmd = new OleDbCommand(komenda, par_con);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                TreeNode node = par_node.Nodes.Add(dr["Nazwa"].ToString());
                node.ToolTipText = "userej" + dr["user_id"].ToString();
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                if (node.ToolTipText == par_idselected)
                {
                    node_selected = node;
                }
            }
            if (lista.IndexOf(par_node.FullPath + "0") > 0)
            {
                par_node.Collapse();
            }
            else
            {
                if (lista.Count > 0)
                {
                    par_node.Expand();
                }
            }
            cmd.Cancel();
            dr.Close();
        }
        //funkcje numerowania dokumentu przez klasy
        public static string DokNumerRejNowy(string symrej, int par_idrej, System.DateTime par_data, string par_symrej, string par_symdok, string par_symkom, string par_symoso,
                                                string par_szablon, string par_zerowanie, ref string out_order)
        {
            // Builds the next document number for a register from the template par_szablon and
            // returns it, setting out_order to the sortable order key. Without a register or reset
            // mode it returns "?REJ", and with a null document symbol "?DOK". If the lookup
            // returns "blad", the result is "???" and out_order is left unchanged.
            if (par_idrej == 0 || par_zerowanie == null)
            {
                return "?REJ";
            }
            else
                if (par_symdok == null)
            {
                return "?DOK";
            }
            // The highest stored rej_order within the reset scope; "0" means there is none yet, so
            // numbering starts at 1.
            string numer_ostatni = DokNumerRejOstatni(symrej, par_idrej, par_data, par_zerowanie);
            if (numer_ostatni != "blad")
            {
                int n = 0;
                if (numer_ostatni != "0")
                {
                    // An order key is the four-digit year, then MM, then the 9-digit sequence,
                    // then the 4-digit register id. Characters 6 to 14 are therefore the sequence.
                    // The stored value must be at least 15 characters long and numeric there, or
                    // the conversion throws.
                    numer_ostatni = numer_ostatni.Substring(6, 9);
                    n = System.Convert.ToInt32(numer_ostatni);
                }
                n++;
                //tworzenie numeru porzadkowego
                string enu = "000000000" + n.ToString();
                // Both strings are padded with zeros on the left, and then only the last 9 or 4
                // characters are kept. For example, n=42 gives "000000042" and register 7 gives
                // "0007".
                string rej = "0000" + par_idrej.ToString();
                // The width tokens are replaced before the bare "Numer", because "Numer" is a
                // prefix of them. For example, "Numer[5]" with n=42 becomes "00042", while a plain
                // "Numer" becomes "42".
                par_szablon = par_szablon.Replace("Numer[3]", enu.Substring(enu.Length - 3));
                par_szablon = par_szablon.Replace("Numer[4]", enu.Substring(enu.Length - 4));
                par_szablon = par_szablon.Replace("Numer[5]", enu.Substring(enu.Length - 5));
                par_szablon = par_szablon.Replace("Numer[6]", enu.Substring(enu.Length - 6));
                par_szablon = par_szablon.Replace("Numer[7]", enu.Substring(enu.Length - 7));
                par_szablon = par_szablon.Replace("Numer[8]", enu.Substring(enu.Length - 8));
                par_szablon = par_szablon.Replace("Numer[9]", enu.Substring(enu.Length - 9));
                par_szablon = par_szablon.Replace("Numer", n.ToString());
                par_szablon = par_szablon.Replace("Dzień[2]", par_data.ToString("dd"));
                par_szablon = par_szablon.Replace("Miesiąc[2]", par_data.ToString("MM"));
                par_szablon = par_szablon.Replace("Rok[4]", par_data.Year.ToString());
                // Rok[2] takes the last two digits of the four-digit year. Empty symbol values are
                // replaced with marker texts such as "?KOM", so a missing symbol is visible in the
                // number.
                par_szablon = par_szablon.Replace("Rok[2]", par_data.Year.ToString().Substring(2));
                par_szablon = par_szablon.Replace("Komórka", par_symkom.Length == 0 ? "?KOM" : par_symkom);
                par_szablon = par_szablon.Replace("Pracownik", par_symoso.Length == 0 ? "?UŻY" : par_symoso);
                par_szablon = par_szablon.Replace("Rejestr", par_symrej.Length == 0 ? "?REJ" : par_symrej);
                par_szablon = par_szablon.Replace("Dokument", par_symdok.Length == 0 ? "?DOK" : par_symdok);
                // For sequence 42 in register 7, the key is the six year-and-month digits followed
                // by "0000000420007". Sorting these strings orders documents by period and then by
                // sequence.
                out_order = par_data.Year.ToString() + par_data.ToString("MM") + enu.Substring(enu.Length - 9) + rej.Substring(rej.Length - 4);
            }
            else
            {
                par_szablon = "???";
            }
            return par_szablon;
        }
        public static string DokNumerRejOstatni(string symrej, int par_idrej, System.DateTime par_data, string par_zerowanie)
        {
            string komenda = "";
            string wynik = "";
            // The reset mode picks the scope searched for the last number: "R" restricts to the
            // year of par_data, "M" to its month, and "D" to its day, all on rej_data. Any other
            // value searches the whole register. Descending order puts the highest key first.
            if (par_zerowanie == "R")
            {
                komenda = "SELECT rej_order FROM " + symrej + "_dokumenty " +
                "WHERE rej_id = " + par_idrej.ToString() + " And DATEPART(year, rej_data) = " + par_data.Year.ToString() + " " +
                 "ORDER BY rej_order DESC";
            }
            else
            {
                if (par_zerowanie == "M")
                {
                    komenda = "SELECT rej_order FROM " + symrej + "_dokumenty " +
                    "WHERE rej_id = " + par_idrej.ToString() + " And DATEPART(year, rej_data) = " + par_data.Year.ToString() +
                    " And DATEPART(month, rej_data) = " + par_data.Month.ToString() + " " +
                     "ORDER BY rej_order DESC";
                }
                else
                {
                    if (par_zerowanie == "D")
                    {
                        komenda = "SELECT rej_order FROM " + symrej + "_dokumenty " +
                        "WHERE rej_id = " + par_idrej.ToString() + " And DATEPART(year, rej_data) = " + par_data.Year.ToString() +
                        " And DATEPART(month, rej_data) = " + par_data.Month.ToString() + " And DATEPART(day, rej_data) = " + par_data.Day.ToString() + " " +
                        "ORDER BY rej_order DESC";
                    }
                    else
                    {
                        //zerowanie wszystko
                        komenda = "SELECT rej_order FROM " + symrej + "_dokumenty " +
                            "WHERE rej_id = " + par_idrej.ToString() + " " +
                             "ORDER BY rej_order DESC";
                    }
                }
            }
            // "0" is passed as the fallback value, which DokNumerRejNowy treats as "no earlier
            // number". A result of "blad" makes the caller return "???".
            wynik = FunBaza.ExecuteSelectStr(komenda, "0");
            return wynik;
        }
        //funkcje numerowania dokumentu przez klasy
        public static string DokNumerRejNowyInTrans(string symrej, int par_idrej, long par_zakid, System.DateTime par_data, string par_symrej, string par_symdok, string par_symkom, string par_symoso,
                                                string par_szablon, string par_zerowanie, ref string out_order, OleDbConnection con, OleDbTransaction tran)
        {
            // Same numbering as DokNumerRejNowy, but the lookup runs on the given connection and
            // transaction and leaves out the document par_zakid itself, so renumbering an existing
            // document does not count its own order key.
            if (par_idrej == 0 || par_zerowanie == null)
            {
                return "?REJ";
            }
            else
                if (par_symdok == null)
            {
                return "?DOK";
            }
            // Running inside tran lets the lookup see rows written earlier in the same
            // transaction.
            string numer_ostatni = DokNumerRejOstatniInTrans(symrej, par_idrej, par_zakid, par_data, par_zerowanie, con, tran);
            if (numer_ostatni != "blad")
            {
                int n = 0;
                if (numer_ostatni != "0")
                {
                    numer_ostatni = numer_ostatni.Substring(6, 9);
                    n = System.Convert.ToInt32(numer_ostatni);
                }
                n++;
                //tworzenie numeru porzadkowego
                string enu = "000000000" + n.ToString();
                string rej = "0000" + par_idrej.ToString();
                par_szablon = par_szablon.Replace("Numer[3]", enu.Substring(enu.Length - 3));
                par_szablon = par_szablon.Replace("Numer[4]", enu.Substring(enu.Length - 4));
                par_szablon = par_szablon.Replace("Numer[5]", enu.Substring(enu.Length - 5));
                par_szablon = par_szablon.Replace("Numer[6]", enu.Substring(enu.Length - 6));
                par_szablon = par_szablon.Replace("Numer[7]", enu.Substring(enu.Length - 7));
                par_szablon = par_szablon.Replace("Numer[8]", enu.Substring(enu.Length - 8));
                par_szablon = par_szablon.Replace("Numer[9]", enu.Substring(enu.Length - 9));
                par_szablon = par_szablon.Replace("Numer", n.ToString());
                par_szablon = par_szablon.Replace("Dzień[2]", par_data.ToString("dd"));
                par_szablon = par_szablon.Replace("Miesiąc[2]", par_data.ToString("MM"));
                par_szablon = par_szablon.Replace("Rok[4]", par_data.Year.ToString());
                par_szablon = par_szablon.Replace("Rok[2]", par_data.Year.ToString().Substring(2));
                par_szablon = par_szablon.Replace("Komórka", par_symkom.Length == 0 ? "?KOM" : par_symkom);
                par_szablon = par_szablon.Replace("Pracownik", par_symoso.Length == 0 ? "?UŻY" : par_symoso);
                par_szablon = par_szablon.Replace("Rejestr", par_symrej.Length == 0 ? "?REJ" : par_symrej);
                par_szablon = par_szablon.Replace("Dokument", par_symdok.Length == 0 ? "?DOK" : par_symdok);
                out_order = par_data.Year.ToString() + par_data.ToString("MM") + enu.Substring(enu.Length - 9) + rej.Substring(rej.Length - 4);
            }
            else
            {
                par_szablon = "???";
            }
            return par_szablon;
        }
        public static string DokNumerRejOstatniInTrans(string symrej, int par_idrej, long par_zakid, System.DateTime par_data, string par_zerowanie, OleDbConnection con, OleDbTransaction tran)
        {
            // The same scope rules as DokNumerRejOstatni, with "zak_id != par_zakid" added to each
            // query.
            string komenda = "";
            string wynik = "";
            //pobieranie ostatniego numeru porzadkowego
            if (par_zerowanie == "R")
            {
                komenda = "SELECT rej_order FROM " + symrej + "_dokumenty " +
                    "WHERE rej_id = " + par_idrej.ToString() + " And zak_id != " + par_zakid + " And DATEPART(year, rej_data) = " + par_data.Year.ToString() + " ORDER BY rej_order DESC";
            }
            else
            {
                if (par_zerowanie == "M")
                {
                    komenda = "SELECT rej_order FROM " + symrej + "_dokumenty " +
                    "WHERE rej_id = " + par_idrej.ToString() + " And zak_id != " + par_zakid + " And DATEPART(year, rej_data) = " + par_data.Year.ToString() +
                    " And DATEPART(month, rej_data) = " + par_data.Month.ToString() + " ORDER BY rej_order DESC";
                }
                else
                {
                    if (par_zerowanie == "D")
                    {
                        komenda = "SELECT rej_order FROM " + symrej + "_dokumenty " +
                        "WHERE rej_id = " + par_idrej.ToString() + " And zak_id != " + par_zakid + " And DATEPART(year, rej_data) = " + par_data.Year.ToString() +
                        " And DATEPART(month, rej_data) = " + par_data.Month.ToString() + " And DATEPART(day, rej_data) = " + par_data.Day.ToString() + " ORDER BY rej_order DESC";
                    }
                    else
                    {
                        //zerowanie wszystko
                        komenda = "SELECT rej_order FROM " + symrej + "_dokumenty " +
                            "WHERE rej_id = " + par_idrej.ToString() + " And zak_id != " + par_zakid + " ORDER BY rej_order DESC";
                    }
                }
            }
            wynik = FunBaza.ExecuteSelectStrInTrans(komenda, "0", con, tran);
            return wynik;
        }
        /// <summary>
        /// Rebuilds an order key from a number that was typed or already stored. The number of
        /// separators before "Numer" in the template gives the position of the matching segment in
        /// par_numer. That segment, without its leading zeros, becomes the sequence. The method
        /// returns false if the template has no "Numer" or the segment does not parse.
        /// </summary>
        public static bool DokOrderFromNumer(int par_idrej, System.DateTime par_data, string par_numer, string par_szablon, string par_separator, out string par_order)
        {
            par_order = "";
            int idx = par_szablon.IndexOf("Numer");
            if (idx < 0)
            {
                return false;
            }
            string subsz = par_szablon.Substring(0, idx);
            // For example, template "Rejestr/Numer[4]/Miesiąc[2]" with separator "/" has one
            // separator before "Numer", so licznik is 1.
            int licznik = subsz.Length - subsz.Replace(par_separator, "").Length;
            // For the example number "FV/0042/03", the first separator is at index 2 and the next
            // at index 7, so the segment is characters 3 to 6, "0042".
            idx = IndexOfNCount(par_numer, par_separator, licznik);
            if (idx < 0)
            {
                idx = 0;
            }
            int idx2 = par_numer.IndexOf(par_separator, idx + 1);
            if (idx2 < 0)
            {
                idx2 = par_numer.Length;
            }
            if (idx2 > idx)
            {
                // When "Numer" starts the template, licznik is 0 and IndexOfNCount gives -1, so
                // idx becomes 0. Setting it to -1 here makes the segment start at character 0; for
                // example, "0042/FV" yields "0042".
                if (idx == 0)
                {
                    idx = -1;
                }
                string substr = par_numer.Substring(idx + 1, idx2 - idx - 1);
                // Leading zeros are removed before parsing. A segment of only zeros, such as
                // "000", becomes empty, fails TryParse, and the method returns false.
                substr = substr.TrimStart(new char[] { '0' });
                int val = 0;
                if (int.TryParse(substr, out val))
                {
                    string enu = "000000000" + substr.ToString();
                    string rej = "0000" + par_idrej.ToString();
                    par_order = par_data.Year.ToString() + par_data.ToString("MM") + enu.Substring(enu.Length - 9) + rej.Substring(rej.Length - 4);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the index of the liczba_wystapien-th match of znak, or -1 if that count is not
        /// reached within lancuch.Length search steps. A count of zero or less always gives -1,
        /// because found is incremented before it is compared.
        /// </summary>
        private static int IndexOfNCount(string lancuch, string znak, int liczba_wystapien)
        {
            int n = -1;
            int found = 0;
            int idx = 0;
            for (int i = 0; i < lancuch.Length; i++)
            {
                idx = lancuch.IndexOf(znak, idx + 1);
                if (idx >= 0)
                {
                    found++;
                    if (found == liczba_wystapien)
                    {
                        n = idx;
                        break;
                    }
                }
            }
            return n;
        }
        /// <summary>
        /// Shows or hides the one-row sum grid gridS under gridK. When it is shown, gridS copies
        /// gridK's columns, takes over horizontal scrolling, and is filled by the sum query built
        /// from kolumny and komenda. The scroll position of gridK is kept across the switch. An
        /// empty kolumny does nothing.
        /// </summary>
        public static void KartotekaSumuj(Control dock_parent, DataGridView gridS, DataGridView gridK, string kolumny, string komenda)
        {
            if (kolumny.Length == 0)
            {
                return;
            }
            // The horizontal offset and the first displayed row are read before the layout
            // changes, so they can be put back at the end.
            int scrollx = gridK.HorizontalScrollingOffset;
            int scrolly = 0;
            if(gridK.FirstDisplayedCell != null)
            {
                scrolly = gridK.FirstDisplayedCell.RowIndex;
            }
            if (!gridS.Visible | (gridS.Dock == DockStyle.None))
            {
                // First-time setup is done only while gridS is undocked. It is docked at the
                // bottom of dock_parent as a read-only grid without headers, styled to match
                // gridK.
                if (gridS.Dock == DockStyle.None)
                {
                    gridS.Visible = false;
                    gridS.Parent = dock_parent;
                    gridS.BorderStyle = BorderStyle.None;
                    gridS.BackgroundColor = gridK.BackgroundColor;
                    gridS.Dock = DockStyle.Bottom;
                    gridS.ReadOnly = true;
                    gridS.AllowUserToResizeColumns = false;
                    gridS.AllowUserToOrderColumns = false;
                    gridS.ColumnHeadersVisible = false;
                    gridS.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    gridS.DefaultCellStyle.SelectionBackColor = SystemColors.Info;
                    gridS.DefaultCellStyle.SelectionForeColor = SystemColors.InfoText;
                }
                gridK.AllowUserToOrderColumns = false;
                gridS.Columns.Clear();
                gridS.Rows.Clear();
                // Columns are copied one by one from each column's cell template, with the same
                // visibility, display index, width and style. Later code relies on gridS and gridK
                // having the same column indexes.
                foreach (DataGridViewColumn col in gridK.Columns)
                {
                    DataGridViewColumn newColumn = new DataGridViewColumn(col.CellTemplate);
                    newColumn.Visible = col.Visible;
                    newColumn.DisplayIndex = col.DisplayIndex;
                    newColumn.Width = col.Width;
                    newColumn.DefaultCellStyle = col.DefaultCellStyle;
                    gridS.Columns.Add(newColumn);
                }
                gridS.Rows.Add();
                gridS.RowHeadersWidth = gridK.RowHeadersWidth;
                // gridK loses its horizontal scrollbar, and gridS's scroll events move gridK
                // instead, so the sum row and the data stay lined up.
                gridK.ScrollBars = ScrollBars.Vertical;
                gridS.Scroll -= new ScrollEventHandler((object sender, ScrollEventArgs e) => gridS_Scroll(sender, e, gridS, gridK));
                gridS.Scroll += new ScrollEventHandler((object sender, ScrollEventArgs e) => gridS_Scroll(sender, e, gridS, gridK));
                gridK.ColumnWidthChanged -= new DataGridViewColumnEventHandler((object sender, DataGridViewColumnEventArgs e) => gridK_ColumnWidth(sender, e, gridS, gridK));
                gridK.ColumnWidthChanged += new DataGridViewColumnEventHandler((object sender, DataGridViewColumnEventArgs e) => gridK_ColumnWidth(sender, e, gridS, gridK));
                gridS_UstawRozmiar(gridS, gridK);
                gridS_Execute(gridS, gridK, kolumny, komenda);
                gridS.Visible = true;
            }
            else
            {
                gridS.Visible = false;
                gridK.ScrollBars = ScrollBars.Both;
                gridK.AllowUserToOrderColumns = true;
            }
            // Both grids receive the offset saved earlier, keeping the same horizontal position
            // whether gridS was just shown or just hidden.
            gridS.HorizontalScrollingOffset = scrollx;
            gridK.HorizontalScrollingOffset = scrollx;
            // The row position is restored only when gridK has a scrolling row, since setting it
            // on a grid with no rows fails.
            if(gridK.FirstDisplayedScrollingRowIndex >= 0)
            {
                gridK.FirstDisplayedScrollingRowIndex = scrolly;
            }
        }
        /// <summary>
        /// Re-runs the sum query for a visible gridS after gridK's data or columns have changed. An
        /// empty kolumny hides gridS and gives gridK back both scrollbars and column reordering.
        /// </summary>
        public static void KartotekaSumujOdswiez(Control dock_parent, DataGridView gridS, DataGridView gridK, string kolumny, string komenda)
        {
            if (kolumny.Length == 0)
            {
                gridS.Visible = false;
                gridK.ScrollBars = ScrollBars.Both;
                gridK.AllowUserToOrderColumns = true;
                return;
            }
            if (gridS.Visible)
            {
                // Column visibility is copied by index, which requires gridS to have been built
                // from this gridK by KartotekaSumuj.
                for (int i = 0; i < gridS.Columns.Count; i++)
                {
                    gridS.Columns[i].Visible = gridK.Columns[i].Visible;
                }
                if (gridS.Rows.Count > 0)
                {
                    // Old sums are cleared first, because gridS_Execute skips NULL results and
                    // would otherwise leave stale values in place.
                    for (int i = 0; i < gridS.Columns.Count; i++)
                    {
                        gridS.Rows[0].Cells[i].Value = null;
                    }
                    gridS_Execute(gridS, gridK, kolumny, komenda);
                    gridK.HorizontalScrollingOffset = gridS.HorizontalScrollingOffset;
                }
            }
        }
        /// <summary>
        /// Keeps gridK at the same horizontal offset as gridS after a resize, while gridS is shown.
        /// </summary>
        public static void KartotekaSumujResize(DataGridView gridS, DataGridView gridK)
        {
            if (gridS.Visible)
            {
                gridK.HorizontalScrollingOffset = gridS.HorizontalScrollingOffset;
            }
        }
        /// <summary>
        /// Scroll handler on gridS: while it is visible, gridK follows its horizontal offset.
        /// </summary>
        private static void gridS_Scroll(object sender, ScrollEventArgs e, DataGridView gridS, DataGridView gridK)
        {
            if (gridS.Visible)
            {
                gridK.HorizontalScrollingOffset = gridS.HorizontalScrollingOffset;
            }
        }
        /// <summary>
        /// ColumnWidthChanged handler on gridK: copies the new width to the same column index in
        /// gridS, resyncs the offset, and recomputes gridS's scrollbars and height.
        /// </summary>
        private static void gridK_ColumnWidth(object sender, DataGridViewColumnEventArgs e, DataGridView gridS, DataGridView gridK)
        {
            if (gridS.Visible)
            {
                gridS.Columns[e.Column.Index].Width = gridK.Columns[e.Column.Index].Width;
                gridK.HorizontalScrollingOffset = gridS.HorizontalScrollingOffset;
                gridS_UstawRozmiar(gridS, gridK);
            }
        }
        /// <summary>
        /// Turns a listing query into a totals query. It keeps the text from "FROM " up to "ORDER
        /// ", both matched case-sensitively, and puts "SELECT " plus pola_suma in front. For
        /// example, "SELECT d.* FROM zak_dokumenty As d ORDER BY d.nazwa" with "sum(d.dok_brutto)
        /// as dok_brutto" gives "SELECT sum(d.dok_brutto) as dok_brutto FROM zak_dokumenty As d".
        /// </summary>
        public static string KartotekaKomSuma(string pola_suma, string komenda_select)
        {
            if (pola_suma.Trim().Length == 0)
            {
                return "";
            }
            string komenda = "";
            // idx > 0 means a "FROM " at position 0 is not used. Without a FROM part, tmp stays
            // empty and the result is "SELECT " plus the fields alone.
            int idx = komenda_select.IndexOf("FROM ");
            string tmp = "";
            if (idx > 0)
            {
                //klauzula FROM
                tmp = komenda_select.Substring(idx).Trim();
                //bez sortowania jesli jest
                idx = tmp.IndexOf("ORDER ");
                if (idx > 0)
                {
                    tmp = tmp.Substring(0, idx).Trim();
                }
            }
            //kosztowac pozycje ale bez liczenia wartosci i ilosci
            if (komenda_select.IndexOf("p.wartosc") <= 0)
            {
                // These removals work only on exact text, so pola_suma and the JOIN clauses must
                // be spelled exactly as here to be removed.
                pola_suma = pola_suma.Replace(", sum(p.wartosc) as wartosc, sum(p.ilosc) as ilosc", "");
                tmp = tmp.Replace("JOIN zak_dokumenty_pozycje As p ON d.zak_id = p.zak_id", "");
                tmp = tmp.Replace("JOIN zak_konta As k ON p.konto_id = k.konto_id", "");
            }
            komenda = "SELECT " + pola_suma + " " + tmp;
            return komenda;
        }
        /// <summary>
        /// Runs the totals query and writes the first result row into gridS row 0. Each result
        /// column goes to the gridK column whose Name equals its alias. Aliases with no matching
        /// column, and NULL values, are skipped.
        /// </summary>
        private static void gridS_Execute(DataGridView gridS, DataGridView gridK, string kolumny, string komenda)
        {
            string komenda_sum = KartotekaKomSuma(kolumny, komenda);
            if (komenda_sum.Length > 0)
            {
                OleDbDataReader dr = FunBaza.ExecuteReader(komenda_sum);
                if (dr != null)
                {
                    if (dr.Read())
                    {
                        for (int i = 0; i < dr.FieldCount; i++)
                        {
                            string kol = dr.GetName(i);
                            for (int j = 0; j < gridK.Columns.Count; j++)
                            {
                                if (kol == gridK.Columns[j].Name)
                                {
                                    if (dr.IsDBNull(i))
                                    {
                                        break;
                                    }
                                    // Currency values (DBTYPE_CY) are stored as decimals so the
                                    // cell's format applies. Every other type is stored as its
                                    // ToString text.
                                    if(dr.GetDataTypeName(i) == "DBTYPE_CY")
                                    {
                                        gridS.Rows[0].Cells[j].Value = dr.GetDecimal(i);
                                        break;
                                    }
                                    
                                    gridS.Rows[0].Cells[j].Value = dr[i].ToString();
                                    break;
                                }
                            }
                        }
                    }
                    dr.Close();
                    dr.Dispose();
                }
            }
        }
        /// <summary>
        /// Sets gridS's scrollbars and height so that its columns line up with gridK's. A
        /// horizontal bar appears when the visible column widths plus the row headers exceed
        /// gridK's display width. A vertical bar mirrors gridK's, so both grids have the same
        /// usable width. gridS must already have row 0.
        /// </summary>
        private static void gridS_UstawRozmiar(DataGridView gridS, DataGridView gridK)
        {
            int width = 0;
            foreach (DataGridViewColumn col in gridK.Columns)
            {
                if (col.Visible)
                {
                    width = width + col.Width;
                }
            }
            bool vscroll = false;
            // gridK has a vertical scrollbar when its last displayed row is only partly visible or
            // when some rows are not displayed at all.
            if(gridK.DisplayedRowCount(true) != gridK.DisplayedRowCount(false))
            {
                vscroll = true;
            }
            else
            {
                if(gridK.DisplayedRowCount(false) < gridK.Rows.Count)
                {
                    vscroll = true;
                }
            }
            // The horizontal bar adds SystemInformation.HorizontalScrollBarHeight to the height of
            // the single row; without it gridS is exactly one row tall.
            if (width + gridK.RowHeadersWidth > gridK.DisplayRectangle.Width)
            {
                if (vscroll)
                {
                    gridS.ScrollBars = ScrollBars.Both;
                    gridS.Height = gridS.Rows[0].Height + SystemInformation.HorizontalScrollBarHeight;
                }
                else
                {
                    gridS.ScrollBars = ScrollBars.Horizontal;
                    gridS.Height = gridS.Rows[0].Height + SystemInformation.HorizontalScrollBarHeight;
                }
            }
            else
            {
                if (vscroll)
                {
                    gridS.ScrollBars = ScrollBars.Vertical;
                    gridS.Height = gridS.Rows[0].Height;
                }
                else
                {
                    gridS.ScrollBars = ScrollBars.None;
                    gridS.Height = gridS.Rows[0].Height;
                }
            }
        }
        /// <summary>
        /// Appends one node per row of slo_rachunki_bankowe that has a non-empty plik_format, keyed
        /// symrej+rach_id. If ParBaza.UserDosPlikiBan is empty, it returns before querying and
        /// par_node is left unchanged.
        /// </summary>
        public static void TreeMenuRachunkiBankowe(TreeView view, TreeNode par_node, string symrej, string par_selected, List<string> lista)
        {
            if (ParBaza.UserDosPlikiBan.Length == 0)
            {
                return;
            }
            string komenda = "SELECT DISTINCT rach_id, nazwa " +
                            " FROM slo_rachunki_bankowe " +
                            " WHERE plik_format is not null And plik_format <> '' ";
            // "wszystkie" lifts the restriction; any other value is put into IN (...) as a list of
            // rach_id.
            if (ParBaza.UserDosPlikiBan != "wszystkie")
            {
                komenda = komenda + " And rach_id in (" + ParBaza.UserDosPlikiBan + ") ";
            }
            komenda = komenda + "ORDER BY nazwa";
            OleDbConnection con = new OleDbConnection(ParBaza.BazaConStr);
            con.Open();
            try
            {
                OleDbCommand cmd = new OleDbCommand(komenda, con);
                OleDbDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    TreeNode node = par_node.Nodes.Add(dr["nazwa"].ToString());
                    node.ToolTipText = symrej + dr["rach_id"].ToString();
                    if (node.ToolTipText == par_selected)
                    {
                        view.SelectedNode = node;
                    }
                }
                if (lista.IndexOf(par_node.FullPath + "0") > 0)
                {
                    par_node.Collapse();
                }
                else
                {
                    if (lista.Count > 0)
                    {
                        par_node.Expand();
                    }
                }
                cmd.Cancel();
                dr.Close();
                con.Close();
            }
            catch (System.Exception e)
            {
                FunError.ErrorHandler(e, "Błąd odczytu menu Rachunków bankowych", komenda);
            }
        }
        /// <summary>
        /// Within one transaction, sets data_zap on the payments in par_wplids, then recalculates
        /// the totals of every document in the two zak_id lists. Returns true after a commit and
        /// false after an exception. The cleanup's own errors are ignored.
        /// </summary>
        public static bool DokPlatnosciSumaDokumentow(string par_zakids, string par_zakids2,string par_wplids)
        {
            bool fok = true;
            string komenda = "";
            OleDbConnection con = null;
            OleDbTransaction tran = null;
            try
            {
                FunBaza.TransBegin(ref con, ref tran);
                // The dates are written first, so that the "paid" sums computed in the next step
                // already count these payments.
                DokPlatnosciWpiszDaty(par_wplids, true, con, tran, ref komenda);
                DokPlatnosciSumaDokumentow(par_zakids, par_zakids2, con, tran, ref komenda);
                tran.Commit();
                fok = true;
            }
            catch (System.Exception e)
            {
                // Rollback and error reporting happen only while tran is still tied to a
                // connection. A rollback failure is ignored, so the original exception is the one
                // that gets reported.
                if (tran.Connection != null)
                {
                    try
                    {
                        tran.Rollback();
                    }
                    catch { }
                    FunError.ErrorHandler(e, "Błąd aktualizacji danych wpłat", komenda);
                }
                fok = false;
            }
            try
            {
                con.Close();
                con.Dispose();
                tran.Dispose();
            }
            catch { }
            return fok;
        }
        /// <summary>
        /// Merges the two zak_id lists and recalculates each distinct id once. For example, "3, 5"
        /// and "5,8" become "3,5,5,8" and then the ids 3, 5 and 8.
        /// </summary>
        public static void DokPlatnosciSumaDokumentow(string par_zakids1, string par_zakids2, OleDbConnection par_con, OleDbTransaction par_trans, ref string komenda)
        {
            string ids = "";
            if (par_zakids1.Length > 0 & par_zakids2.Length > 0)
            {
                ids = par_zakids1 + "," + par_zakids2;
            }
            else
                if (par_zakids1.Length > 0)
            {
                ids = par_zakids1;
            }
            else
            {
                ids = par_zakids2;
            }
            // Spaces are removed, then two passes of ",," → "," merge runs of up to four commas
            // into one, so that repeated commas do not leave empty ids.
            ids = ids.Replace(" ", "");
            ids = ids.Replace(",,", ",");
            ids = ids.Replace(",,", ",");
            //grupowanie list
            var query = (from id in ids.Split(',') select id).Distinct();
            foreach(string id in query)
            {
                DokPlatnosciSumaDokumentu(id, par_con, par_trans, ref komenda);
            }    
        }
        /// <summary>
        /// Recomputes one document's payment fields within the given transaction. dok_zlecono is
        /// the sum of payments without data_zap, dok_zaplacono the sum with data_zap, dok_dozaplaty
        /// is dok_brutto minus dok_zaplacono, and dok_datazap is the latest data_zap. For example,
        /// brutto 1000 with 300 paid and 200 pending gives 200, 300 and 700.
        /// </summary>
        public static void DokPlatnosciSumaDokumentu(string par_zakid, OleDbConnection par_con, OleDbTransaction par_trans, ref string komenda)
        {
            // komenda is a ref parameter and is updated before each statement, so the caller's
            // error handler reports the statement that failed.
            komenda = "SELECT sum(wpl_brutto) FROM zak_dokumenty_wplaty " +
            "WHERE data_zap IS NULL And zak_id = " + par_zakid;
            decimal zlec = FunBaza.ExecuteSelectDecimalInTrans(komenda, 0, par_con, par_trans);
            komenda = "SELECT sum(wpl_brutto) FROM zak_dokumenty_wplaty " +
            "WHERE data_zap IS NOT NULL And zak_id = " + par_zakid;
            decimal zaplac = FunBaza.ExecuteSelectDecimalInTrans(komenda, 0, par_con, par_trans);
            komenda = "SELECT dok_brutto FROM zak_dokumenty WHERE zak_id = " + par_zakid;
            decimal brutto = FunBaza.ExecuteSelectDecimalInTrans(komenda, 0, par_con, par_trans);
            komenda = "SELECT max(data_zap) FROM zak_dokumenty_wplaty WHERE zak_id = " + par_zakid;
            System.DateTime data = FunBaza.ExecuteSelectDateInTrans(komenda, System.DateTime.MinValue, par_con, par_trans);
            komenda = "UPDATE zak_dokumenty SET dok_zlecono = @dok_zlecono, " +
            "dok_zaplacono = @dok_zaplacono, dok_dozaplaty = @dok_dozaplaty, " +
            "dok_datazap = @dok_datazap WHERE zak_id = " + par_zakid.ToString();
            komenda = komenda.Replace("@dok_zlecono", FunSys.PodstawNullNumber(zlec, "null"));
            komenda = komenda.Replace("@dok_zaplacono", FunSys.PodstawNullNumber(zaplac, "null"));
            komenda = komenda.Replace("@dok_dozaplaty", FunSys.PodstawNullNumber(brutto - zaplac, "null"));
            // DateTime.MinValue is the fallback from the date query and means there is no paid
            // payment, so dok_datazap is set to SQL null. Otherwise the date is written as an ISO
            // 8601 "s" literal.
            if (data == System.DateTime.MinValue)
            {
                komenda = komenda.Replace("@dok_datazap", "null");
            }
            else
            {
                komenda = komenda.Replace("@dok_datazap", "'" + data.ToString("s") + "'");
            }
            FunBaza.ExecuteNonQueryInTrans(komenda, par_con, par_trans);
        }
        /// <summary>
        /// Returns the distinct zak_id values linked to one pbn_id as a comma-separated list
        /// without a trailing comma, or an empty string when none are found. The result can be
        /// passed straight to DokPlatnosciSumaDokumentow.
        /// </summary>
        public static string DokPatnosciGetZakIds(string par_pbnid)
        {
            string wynik = "";
            string komenda = "SELECT DISTINCT zak_id FROM zak_dokumenty_wplaty WHERE pbn_id = " + par_pbnid;
            OleDbDataReader dr = FunBaza.ExecuteReader(komenda);
            while(dr.Read())
            {
                wynik = wynik + dr["zak_id"].ToString() + ",";
            }
            dr.Close();
            dr.Dispose();
            // Removes the trailing comma left by the loop; for example, "12,15," becomes "12,15".
            if(wynik.Length > 0)
            {
                wynik = wynik.Substring(0, wynik.Length - 1);
            }
            return wynik;
        }
        public static void DokPlatnosciWpiszDaty(string par_wplid, bool par_wpisz, OleDbConnection par_con, OleDbTransaction par_trans, ref string komenda)
        {
            //id wpłat
            par_wplid = par_wplid.Replace(" ", "");
            // Spaces are removed and runs of up to four commas are merged. An empty list runs no
            // statement and leaves komenda unchanged.
            par_wplid = par_wplid.Replace(",,", ",");
            par_wplid = par_wplid.Replace(",,", ",");
            if (par_wplid.Length > 0)
            {
                // par_wpisz true stamps data_zap with the database's GetDate(); false clears it,
                // so those payments count as pending again in DokPlatnosciSumaDokumentu.
                if (par_wpisz)
                {
                    komenda = "UPDATE zak_dokumenty_wplaty SET data_zap = GetDate() " +
                    "WHERE wpl_id IN (" + par_wplid + ")";
                }
                else
                {
                    komenda = "UPDATE zak_dokumenty_wplaty SET data_zap = null " +
                    "WHERE wpl_id IN (" + par_wplid + ")";
                }
                FunBaza.ExecuteNonQueryInTrans(komenda, par_con, par_trans);
            }
        }
    }
}
