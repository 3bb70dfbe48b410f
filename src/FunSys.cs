/*
 * Collects static helpers for a Windows Forms application: shell and Win32 calls, registry
 * persistence of tree, grid and printer layout, refresh of dictionary-bound controls on every open
 * form, file, image and PDF utilities, a type-ahead combo box, account number validation and text
 * line wrapping. Most methods stand alone, and the state they share lives outside the class, in
 * FunReg registry subkeys, ParProg settings and the Tag properties of controls. Each Zapisz/Odczyt
 * pair must build the same subkey names, because a read only finds what the matching save wrote.
 * The type-ahead path runs from ComboPodpowiedz, which stores its query and callback in the text
 * box Tag, through the combo's KeyUp handler, which fills items from FunBaza, to DropDownClosed,
 * which either calls a named form method through UruchomFunkcje or copies the typed text back.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Text.RegularExpressions;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using System.Text;
using System.Reflection;
using Microsoft.Win32;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security;
using System.Diagnostics;

namespace Norvedex {
	class FunSys 	{

        public const uint SW_NORMAL = 1;

        private const int SW_SHOW = 5;
        private const uint SEE_MASK_INVOKEIDLIST = 12;

		[DllImport("user32.dll")]
		public static extern short GetKeyState(int keyCode);


        [DllImport("shell32.dll", SetLastError = true)]
        public static extern bool ShellExecuteEx(ref ShellExecuteInfo lpExecInfo);
        /// <summary>
        /// Managed mirror of the shell execute block used by OtworzZaPomoca. A struct without a
        /// layout attribute is sequential by default, so the field order here is the native order,
        /// and Size is filled from Marshal.SizeOf of this same struct before each call.
        /// </summary>
        public struct ShellExecuteInfo
        {
            public int Size;
            public uint Mask;
            public IntPtr hwnd;
            public string Verb;
            public string File;
            public string Parameters;
            public string Directory;
            public uint Show;
            public IntPtr InstApp;
            public IntPtr IDList;
            public string Class;
            public IntPtr hkeyClass;
            public uint HotKey;
            public IntPtr Icon;
            public IntPtr Monitor;
        }
        /// <summary>
        /// Shows the shell's "Open with" chooser for a file by calling ShellExecuteEx with the
        /// "openas" verb. No mask bits are set.
        /// </summary>
        public static void OtworzZaPomoca(string par_plik)
        {
            ShellExecuteInfo info = new ShellExecuteInfo();
            // The shell reads the size field to recognise the structure, so it has to be filled
            // before the call.
            info.Size = Marshal.SizeOf(info);
            info.Verb = "openas";
            info.File = par_plik;
            info.Show = SW_NORMAL;

            // SetLastError on the import keeps the native error code, so the parameterless
            // Win32Exception carries the real failure code and message.
            if (!ShellExecuteEx(ref info))
            {
                throw new System.ComponentModel.Win32Exception();
            }
        }

        #region zablokowanie ekranu na czas odswiezania
        [DllImport("user32.dll")]
        public static extern bool LockWindowUpdate(IntPtr hWndLock);


        #endregion

        #region sprawdzanie czy biblioteka COM jest zarejestrowana
        [DllImport("kernel32")]
        public static extern bool FreeLibrary(int hLibModule);

        [DllImport("kernel32")]
        public static extern int LoadLibrary(string lpLibFileName);

        /// <summary>
        /// Returns true only when LoadLibrary gives back a positive handle for the name; the
        /// library is freed straight away, so nothing stays loaded. It does not query COM
        /// registration itself. Any exception from the call is turned into false.
        /// </summary>
        public static bool IsDllRegistered(string DllName)
        {
            try
            {
                int lib = LoadLibrary(DllName);
                if (lib > 0) FreeLibrary(lib);
                return (lib > 0);
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region logowanie uzytkownika
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool LogonUser(
            string lpszUserName,
            string lpszDomain,
            string lpszPassword,
            int dwLogonType,
            int dwLogonProvider,
            ref IntPtr phToken);

        public enum ImpersonationLevel : int
        {
            SecurityAnonymous = 0,
            SecurityIdentification = 1,
            SecurityImpersonation = 2,
            SecurityDelegation = 3
        }

        public enum LogonProvider : int
        {
            LOGON32_PROVIDER_DEFAULT = 0,
            LOGON32_PROVIDER_WINNT35 = 1,
            LOGON32_PROVIDER_WINNT40 = 2,
            LOGON32_PROVIDER_WINNT50 = 3
        }

        public enum LogonType : int
        {
            LOGON32_LOGON_INTERACTIVE = 2,
            LOGON32_LOGON_NETWORK = 3,
            LOGON32_LOGON_BATCH = 4,
            LOGON32_LOGON_SERVICE = 5,
            LOGON32_LOGON_UNLOCK = 7,
            LOGON32_LOGON_NETWORK_CLEARTEXT = 8,
            LOGON32_LOGON_NEW_CREDENTIALS = 9
        }
        #endregion

        #region pobranie rozdzielczości drukarki
        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(
        IntPtr hdc, // handle to DC
        int capindex // index of capability
        );


        #region wlasciwosci plikow
        /// <summary>
        /// Second execute block, with explicit string marshalling (LPTStr under CharSet.Auto) and
        /// hProcess as its last field. The private ShellExecuteEx overload below is chosen by this
        /// parameter type, so the two declarations do not clash.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SHELLEXECUTEINFO
        {
            public int cbSize;
            public uint fMask;
            public IntPtr hwnd;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpVerb;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpFile;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpParameters;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpDirectory;
            public int nShow;
            public IntPtr hInstApp;
            public IntPtr lpIDList;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpClass;
            public IntPtr hkeyClass;
            public uint dwHotKey;
            public IntPtr hIcon;
            public IntPtr hProcess;
        }

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern bool ShellExecuteEx(ref SHELLEXECUTEINFO lpExecInfo);

        /// <summary>
        /// Opens the shell's Properties sheet for a file. The invoke-ID-list mask is set so the
        /// "properties" verb is resolved through the item's context menu handlers. The boolean
        /// result is not checked, so a failure is silent.
        /// </summary>
        public static void ShowFileProperties(string Filename)
        {
            SHELLEXECUTEINFO info = new SHELLEXECUTEINFO();
            info.cbSize = Marshal.SizeOf(info);
            info.lpVerb = "properties";
            info.lpFile = Filename;
            info.nShow = SW_SHOW;
            info.fMask = SEE_MASK_INVOKEIDLIST;
            ShellExecuteEx(ref info);
        }
    #endregion


        #endregion

        #region pobranie danych z pliku INI
        [DllImport("kernel32.dll")]
        public static extern UInt32 GetPrivateProfileString(
           string lpAppName,
           string lpKeyName,
           string lpDefault,
           System.Text.StringBuilder lpReturnedString,
           UInt32 nSize,
           string lpFileName);
        #endregion

        #region wyslanie poczty e-mail

        /// <summary>
        /// Builds a MAPI message and shows it in the mail client's compose window, so the user can
        /// edit it before sending. Empty attachment paths and an empty recipient are skipped. Any
        /// exception, including one from a null array, goes to FunError with the message body as
        /// detail.
        /// </summary>
        public static void EMailOtworzNowy(string par_adresat, string par_temat, string par_tresc, string[] par_zalacznik)
        {
            try
            {
                MAPI mail = new MAPI();

                for (int i = 0; i < par_zalacznik.Length; i++)
                {
                    if (par_zalacznik[i].Length > 0) mail.AddAttachment(par_zalacznik[i]);
                }
                if (par_adresat.Length>0) mail.AddRecipientTo(par_adresat);
                mail.SendMailPopup(par_temat, par_tresc);
            }
            catch (Exception ex)
            {
                FunError.ErrorHandler(ex, "Błąd wysyłania poczty", par_tresc);
            }

        }



        #endregion

        #region tree view - konfiguracja i komentarze

        #region selected, rozwin

        /// <summary>
        /// Flattens the tree in pre-order into "FullPath + flag" strings, where the flag is "1" for
        /// an expanded node and "0" otherwise. For example, an expanded root "A" with a collapsed
        /// child "B" gives "A1" and then "A\B0", with the tree's path separator. Items are appended
        /// to the given list, which is not cleared first. The method always returns true.
        /// </summary>
        public static bool TreeViewToList(TreeView par_tree, ref List<string> lista)
        {
            foreach (TreeNode mnode in par_tree.Nodes)
            {
                lista.Add(mnode.FullPath + ((mnode.IsExpanded)? "1" : "0"));
                TreeViewNodeToList(mnode, ref lista);
            }
            return true;
        }

        /// <summary>
        /// Recursive half of TreeViewToList that walks each child subtree depth-first.
        /// </summary>
        private static void TreeViewNodeToList(TreeNode par_node, ref List<string> lista)
        {
            foreach (TreeNode mnode in par_node.Nodes)
            {
                lista.Add(mnode.FullPath + ((mnode.IsExpanded) ? "1" : "0"));
                TreeViewNodeToList(mnode, ref lista);
            }
        }



        /// <summary>
        /// Saves the menu tree layout under subkey par_nazwa: the Ustaw switch, the width and the
        /// start entry are written every time. Per-node expand flags are written only when Ustaw is
        /// "1"; an empty Ustaw is stored as "0".
        /// </summary>
        public static bool TreeViewWygladZapisz(string par_nazwa, TreeView par_tree, string par_ustaw, int par_szerokosc, string par_startmenu)
        {
            if (par_ustaw.Length == 0) par_ustaw = "0";
            FunReg.ProgSubKeySave(par_nazwa, "Ustaw", par_ustaw);
            FunReg.ProgSubKeySave(par_nazwa, "Szerokosc", par_szerokosc.ToString());
            FunReg.ProgSubKeySave(par_nazwa, "Start", par_startmenu);
            if (par_ustaw == "1")
            {
                foreach (TreeNode mnode in par_tree.Nodes)
                {
                    // Top-level nodes are keyed by Name, and deeper nodes by FullPath, which is
                    // built from node Text. TreeViewWygladOdczyt reads with the same scheme, so a
                    // change to either key must be made in both.
                    FunReg.ProgSubKeySave(par_nazwa + @"\" + mnode.Name.ToString(), "Rozwin", ((mnode.IsExpanded) ? "1" : "0"));
                    TreeViewWygladNodeZapisz(par_nazwa, mnode);
                }
            }
            return true;
        }

        /// <summary>
        /// Writes the "Rozwin" flag for every descendant, under a subkey named by par_nazwa plus
        /// the node's full path.
        /// </summary>
        private static void TreeViewWygladNodeZapisz(string par_nazwa, TreeNode par_node)
        {
            foreach (TreeNode mnode in par_node.Nodes)
            {
                FunReg.ProgSubKeySave(par_nazwa + @"\" + mnode.FullPath, "Rozwin", ((mnode.IsExpanded) ? "1" : "0"));
                TreeViewWygladNodeZapisz(par_nazwa, mnode);
            }
        }


        /// <summary>
        /// Restores the layout that TreeViewWygladZapisz saved; nothing changes unless the stored
        /// Ustaw value is "1". Nodes with no stored flag read "" and are collapsed. The "Start"
        /// value chooses which node becomes selected. The method returns true in every case.
        /// </summary>
        public static bool TreeViewWygladOdczyt(string par_nazwa, TreeView par_tree)
        {
            string wart = "";
            string startowe = FunReg.ProgSubKeyRead(par_nazwa, "Start", "");
            string ustaw = FunReg.ProgSubKeyRead(par_nazwa, "Ustaw", "0");

            if (ustaw == "1")
            {

                // The width comes from ParProg.TreeMenuSzerokosc, not from the "Szerokosc" value
                // that the save writes.
                par_tree.Width = ParProg.TreeMenuSzerokosc;
                foreach (TreeNode mnode in par_tree.Nodes)
                {
                    wart = FunReg.ProgSubKeyRead(par_nazwa + @"\" + mnode.Name.ToString(), "Rozwin", "");
                    if (wart == "1") mnode.Expand(); else mnode.Collapse();
                    // At top level the start entry is matched against the node Tag; deeper levels
                    // compare ToolTipText instead. When several nodes match, the last one visited
                    // wins.
                    if (mnode.Tag != null)
                        if (mnode.Tag.ToString() == startowe) par_tree.SelectedNode = mnode;

                    TreeViewWygladNodeOdczyt(par_nazwa, mnode, startowe, par_tree);
                }
            }
            return true;
        }

        private static void TreeViewWygladNodeOdczyt(string par_nazwa, TreeNode par_node, string par_startowe, TreeView par_tree)
        {
            string wart = "";
            foreach (TreeNode mnode in par_node.Nodes)
            {
                wart = FunReg.ProgSubKeyRead(par_nazwa + @"\" + mnode.FullPath, "Rozwin", "");
                if (wart == "1") mnode.Expand(); else mnode.Collapse();
                if (mnode.ToolTipText == par_startowe) par_tree.SelectedNode = mnode;

                TreeViewWygladNodeOdczyt(par_nazwa, mnode, par_startowe, par_tree);
            }
        }


        /// <summary>
        /// Finds the first node whose ToolTipText starts with par_tag, optionally selects it, and
        /// reports whether one was found. An empty par_tag matches the first root node.
        /// </summary>
        public static bool TreeViewZnajdzNode(TreeView par_tree, string par_tag, bool par_ustaw)
        {
            TreeNode snode = null;
            foreach (TreeNode mnode in par_tree.Nodes)
            {
                // A later root whose tooltip matches replaces a match found in an earlier root's
                // subtree, because the break only fires on a direct root match.
                if (mnode.ToolTipText.IndexOf(par_tag) == 0) { snode = mnode; break; }

                if (snode == null) snode = TreeViewZnajdzNodeNode(mnode, par_tag);
            }
            if (snode != null)
            {
                if (par_ustaw) par_tree.SelectedNode = snode;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Depth-first search of a subtree for a tooltip prefix match. It returns null when nothing
        /// matches, and a direct child match is preferred over matches found deeper in the earlier
        /// children.
        /// </summary>
        public static TreeNode TreeViewZnajdzNodeNode(TreeNode par_node, string par_tag)
        {
            TreeNode snode = null;
            foreach (TreeNode mnode in par_node.Nodes)
            {
                 if (mnode.ToolTipText.IndexOf(par_tag) == 0) { snode = mnode; break; }
                 if (snode == null) snode = TreeViewZnajdzNodeNode(mnode, par_tag);
            }

            return snode;

        }




        #endregion

        #endregion

        #region uzupelnianie COMBO komentarzami
        /// <summary>
        /// Reloads every control bound to dictionary par_slownik on all open forms. For the
        /// accounting-period dictionary it also refreshes the limit grid of the form named
        /// "dlgStrukKosz", which is cast to dlgKoszty.
        /// </summary>
        public static void ComboBoxRefresh(string par_slownik)
        {
			foreach (Form frmok in Application.OpenForms )
			{
				RefreshCombo(frmok, par_slownik);
				if (par_slownik=="slo_okresy_obliczeniowe" & frmok.Name=="dlgStrukKosz") 
				{
					dlgKoszty dlgok = (dlgKoszty)frmok;
					dlgok.GridLimitRefresh();
				}
			}
        }

        /// <summary>
        /// Walks the control tree recursively. A combo box or tool strip combo is reloaded through
        /// FunBaza when its Tag contains the dictionary name at an index above zero, so a Tag that
        /// starts with the name is not matched.
        /// </summary>
        private  static void RefreshCombo(Control parent, string par_slownik)
        {

            foreach (Control mcontrol in parent.Controls)
            {
                // The payment grid's form column is reloaded when the payment-form dictionary
                // changes. The grid must have at least one row, because the current cell is moved
                // to the last row first.
                if (par_slownik == "slo_formy_platnosci" & (mcontrol.Name == "gridWplaty"))
                {
                    Cursor.Current = System.Windows.Forms.Cursors.Default;
                    DataGridView mgrid = new DataGridView();
                    mgrid = (DataGridView)mcontrol;
                    mgrid.CurrentCell = mgrid.Rows[mgrid.Rows.Count - 1].Cells[0];
                    DataGridViewComboBoxColumn cmb = new DataGridViewComboBoxColumn();
                    cmb = (DataGridViewComboBoxColumn)mgrid.Columns["colWplaForma"];
                    FunBaza.ComboBoxRefresh(cmb);
                }

                if (mcontrol.GetType() == typeof(ComboBox))
                {
                    if (mcontrol.Tag != null)
                    {
                        if (((ComboBox)mcontrol).Tag.ToString().IndexOf(par_slownik) > 0)
                        {
                            FunBaza.ComboBoxRefresh((ComboBox)mcontrol);
                        }

                    }
                }
                if (mcontrol.GetType() == typeof(ToolStrip))
                {
                    ToolStrip tool_tab = (ToolStrip)mcontrol;
                    foreach (ToolStripItem tool_item in tool_tab.Items)
                    {
                        if (tool_item.Tag != null)
                        {
                            if (tool_item.Tag.ToString().IndexOf(par_slownik) > 0)
                            {
                                // The cast assumes that any tool strip item whose Tag names the
                                // dictionary is a ToolStripComboBox; any other item type would
                                // throw here.
                                FunBaza.ComboToolRefresh((ToolStripComboBox)tool_item);
                            }

                        }
                    }
                }
                if (mcontrol.GetType() == typeof(DataGridViewComboBoxColumn))
                {
                    if (mcontrol.Tag != null)
                    {
                        mcontrol.Tag.ToString().ToString().IndexOf(par_slownik);
                    }
                }
                if (mcontrol.Controls.Count > 0) RefreshCombo(mcontrol, par_slownik);

            }

        }


        #endregion

        #region uzupelnianie COMBO FILTRU NA GRID_VIEW


        /// <summary>
        /// Fills a filter chooser with one entry per grid column: the value is the column name, or
        /// a SQL expression, and the display text is the header. The first entry "(brak)" stands
        /// for no filter.
        /// </summary>
        public static void ComboFiltrPopulate(ToolStripComboBox cmb, DataGridView grid, string par_wyklucz)
        {
            cmb.Items.Clear();
            cmb.Items.Add(new CmbItmStr("(brak)", "... (filtr)"));
            foreach (DataGridViewColumn col in grid.Columns)
            {
                // par_wyklucz is searched as plain text, so any column whose name occurs anywhere
                // inside it is left out, including names that are only part of a longer excluded
                // name.
                if (par_wyklucz.IndexOf(col.Name) < 0)
                {
                    // For columns whose name contains "data", the filter value is a SQL Server
                    // CONVERT with style 120 cut to nvarchar(10), which gives a yyyy-mm-dd text
                    // for the date part only.
                    if (col.Name.IndexOf("data") >= 0)
                    {
                        cmb.Items.Add(new CmbItmStr("CONVERT(nvarchar(10), " + col.Name + ",120)", col.HeaderText));
                    }
                    else
                        cmb.Items.Add(new CmbItmStr(col.Name, col.HeaderText));
                }
              }
        }
        #endregion

        #region sprawdzanie dostepu do END_ID ownera

        /// <summary>
        /// Grants access when any id in the comma list par_id is in the comma list par_rejestry.
        /// "wszystkie" grants everything and an empty list grants nothing.
        /// </summary>
        public static bool JestDostep(string par_id, string par_rejestry)
        {
                    if (par_rejestry == "wszystkie") return true;
            if (par_rejestry == "") return false;
            // Padding the list with commas makes the search match whole items. With par_rejestry
            // "1,17", id "7" looks for ",7," in ",1,17," and does not match, while id "17" does.
            par_rejestry = "," + par_rejestry + ",";
            string[] lista = par_id.Split(','); //odczyt listy wybranych pozycji
            for (int i = 0; i < lista.Length; i++)
            {
                if (par_rejestry.IndexOf("," + lista[i] + ",") >= 0) return true;
            }

            return false;
        }


        #endregion

        #region ToolStrip - ustawienie w tool_strip

        /// <summary>
        /// Applies the toolbar look named by ParProg.ToolStyl. Unknown names fall back to the plain
        /// professional renderer. After styling, rounded edges are switched off and the padding and
        /// width are set according to docking.
        /// </summary>
        public static void ToolboxSetStyle(ToolStrip tool)
        {
            switch (ParProg.ToolStyl)
            {
                case "Windows 7":
                    tool.BackColor = Color.Empty;
                    tool.RenderMode = ToolStripRenderMode.ManagerRenderMode;
                    tool.Renderer = new ToolStripProfessionalRenderer(new CustomProfessionalColors());
                    break;
                case "Płaski - niebieski":
                    tool.RenderMode = ToolStripRenderMode.System;
                    tool.BackColor = Color.AliceBlue;
                    break;
                case "Płaski - zielony":
                    tool.RenderMode = ToolStripRenderMode.System;
                    tool.BackColor = Color.YellowGreen;
                    break;
                case "Płaski - system":
                    tool.RenderMode = ToolStripRenderMode.System;
                    tool.BackColor = Color.FromKnownColor(KnownColor.Control);
                    break;
                case "Płaski - ciemny":
                    tool.RenderMode = ToolStripRenderMode.System;
                    tool.BackColor = SystemColors.ControlDark;
                    break;
                case "Płaski - jasny":
                    tool.RenderMode = ToolStripRenderMode.System;
                    tool.BackColor = SystemColors.ControlLightLight;
                    break;
                    case "Płaski - biały":
                    tool.RenderMode = ToolStripRenderMode.System;
                    tool.BackColor = Color.White;
                    break;

                default:
                    tool.BackColor = Color.Empty;
                    tool.RenderMode = ToolStripRenderMode.ManagerRenderMode;
                    tool.Renderer = new ToolStripProfessionalRenderer();
                    break;
            }

            // This holds for both the custom-colour renderer and the default one, so neither draws
            // rounded strip corners.
            if (tool.Renderer is ToolStripProfessionalRenderer)
            {
                ((ToolStripProfessionalRenderer)tool.Renderer).RoundedEdges = false;
            }

            if (tool.Dock == System.Windows.Forms.DockStyle.Top )
            {

                Padding pmarg = new Padding(0, 2, 1, 3);
                tool.Padding = pmarg;
            }
            else
            {
                // A strip not docked at the top is treated as a vertical bar: AutoSize is turned
                // off so the fixed 26-pixel width stays in place.
                Padding pmarg = new Padding(1, 0, 0, 0);
                tool.Padding = pmarg;
                tool.AutoSize = false;
                tool.Width =26;
                // On Windows 7 the buttons of a vertical bar get the application form font family
                // at the strip's current size. Other item types keep their font.
                if (ParProg.Windows7)
                {
                    Font fnow = new Font(ParProg.FontFrm.FontFamily, tool.Font.Size);
                    foreach (ToolStripItem item in tool.Items)
                    {
                        if (item.GetType().Name == "ToolStripButton")
                        {
                            item.Font = fnow;

                        }
                    }

                }
            }

        }


        #endregion

        #region Control - czyszczenie zawartości


        /// <summary>
        /// Recursively blanks text boxes, date pickers, combo selections and check boxes. The exact
        /// type comparison means subclasses of these controls are skipped. The first exception
        /// stops the walk and is shown as a message box.
        /// </summary>
        public static void ClearControls(Control Container)
        {
            try
            {
                foreach (Control Ctrl in Container.Controls)
                {
                    if (Ctrl.GetType() == typeof(TextBox)) { (Ctrl as TextBox).Text = ""; }
                    if (Ctrl.GetType() == typeof(ComboBox)) { (Ctrl as ComboBox).SelectedIndex = -1; }
                    if (Ctrl.GetType() == typeof(CheckBox)) { (Ctrl as CheckBox).Checked = false; }
                    if (Ctrl.GetType() == typeof(DateTimePicker)) { (Ctrl as DateTimePicker).Text = ""; }
                    if (Ctrl.Controls.Count > 0) FunSys.ClearControls(Ctrl);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }

        #endregion

        #region clearList
        /// <summary>
        /// Removes items from the last one to the first, so each removal leaves the indexes still
        /// to be visited unchanged.
        /// </summary>
        public static void ClearList(ListView lista)
        {
            for (int i = lista.Items.Count-1; i >=0 ; i--)
            {
                lista.Items[i].Remove();
            }
        }
        #endregion

        #region podstawianie default
        /// <summary>
        /// Returns the default for null, an empty string, "0" or "-1", and otherwise the object's
        /// text. This lets lookup ids of 0 or -1 count as "no value".
        /// </summary>
        public static string PodstawNullStr(object obj_str, string null_value)
        {
            if (obj_str == null) return null_value;
            if (obj_str.ToString().Length == 0) return null_value;
            if (obj_str.ToString() == "0") return null_value;
            if (obj_str.ToString() == "-1") return null_value;
            return obj_str.ToString();
        }
        /// <summary>
        /// Integer version of the same rule: null, "0" and "-1" give the default. Anything else
        /// goes through Convert.ToInt32, which throws on non-numeric text.
        /// </summary>
        public static int PodstawNullValue(object obj_value, int null_value)
        {
            if (obj_value == null) return null_value;
            if (obj_value.ToString() == "0") return null_value;
            if (obj_value.ToString() == "-1") return null_value;
            return Convert.ToInt32(obj_value);
        }

        /// <summary>
        /// Parses with the current culture and returns the number with a dot separator, ready for a
        /// SQL literal; for example, "12,50" under a comma culture becomes "12.50". Text that does
        /// not parse gives the default.
        /// </summary>
        public static string PodstawNullNumber(object obj_str, string null_value)
        {
            if (obj_str == null) return null_value;
            decimal d;
            if (Decimal.TryParse(obj_str.ToString(), out d) ==  true ) 
                return d.ToString().Replace(",",".") ;
            else
                return null_value;
        }

        /// <summary>
        /// Returns a parsed date as a quoted sortable literal in the yyyy-MM-ddTHH:mm:ss pattern,
        /// apostrophes included, and the default when the text does not parse.
        /// </summary>
        public static string PodstawNullDate(object obj_str, string null_value)
        {
            if (obj_str == null) return null_value;
            DateTime d;
            if (DateTime.TryParse(obj_str.ToString(), out d) == true)
                return ("'" + d.ToString("s") + "'");
            else
                return null_value;
        }

        /// <summary>
        /// Maps true to "Tak". false maps to "Nie" only when null_value is true, and otherwise to
        /// an empty string.
        /// </summary>
        public static string PodstawTakNie(bool check_value,bool null_value)
        {
            if (check_value == true) return "Tak";
            if (check_value == false & null_value == true) return "Nie";
            return "";
        }

        #endregion

        #region przekonwertowanie na tekst i odczyt z tekstu - Bitmap

        /// <summary>
        /// Saves the image into memory in the given format and returns the bytes as Base64 text.
        /// </summary>
        public static string ImageToBase64(Image image,System.Drawing.Imaging.ImageFormat format)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Convert Image to byte[]
                image.Save(ms, format);
                byte[] imageBytes = ms.ToArray();

                // Convert byte[] to Base64 String
                string base64String = Convert.ToBase64String(imageBytes);
                return base64String;
            }
        }

        /// <summary>
        /// Reverses ImageToBase64; an empty string gives null and malformed text throws
        /// FormatException. The memory stream is not disposed, because a GDI+ image must keep its
        /// source stream open for as long as the image lives.
        /// </summary>
        public static Image Base64ToImage(string base64String)
        {
            if (base64String == "") return null;
            // Convert Base64 String to byte[]

            byte[] imageBytes = Convert.FromBase64String(base64String);
            MemoryStream ms = new MemoryStream(imageBytes, 0, imageBytes.Length);

            // Convert byte[] to Image
            ms.Write(imageBytes, 0, imageBytes.Length);
            Image image = Image.FromStream(ms, true);
            return image;
        }

        #endregion


        #region ustawienia grida

        #region zapis wygladu grid do REGISTRU - Windows registry
        /// <summary>
        /// Reports whether a saved layout is switched on ("Ustaw" = "1") for the grid. The same
        /// "Grid " prefix is used as in the read and save methods.
        /// </summary>
        public static bool WygladGridZdefiniowany(string par_nazwa, DataGridView par_grid)
        {
            par_nazwa = "Grid " + par_nazwa;
            string gridwar = FunReg.ProgSubKeyRead(par_nazwa, "Ustaw", "0");
            if (gridwar == "1") return true;
            return false;
        }

        /// <summary>
        /// Applies the stored width and display position of each column under subkey "Grid
        /// &lt;name&gt;\&lt;column&gt;", but only when Ustaw is "1". Missing values leave a column
        /// as it is. Returns whether the saved layout was applied.
        /// </summary>
        public static bool WygladGridOdczyt(string par_nazwa, DataGridView par_grid)
        {
            string gridwar = "";
            bool globalwar = false;
            par_nazwa = "Grid " + par_nazwa;
            string ustaw = FunReg.ProgSubKeyRead(par_nazwa, "Ustaw", "0");

            if (ustaw == "1")
            {
                foreach (DataGridViewColumn mcol in par_grid.Columns)
                {
                    gridwar = FunReg.ProgSubKeyRead(par_nazwa + @"\" + mcol.Name.ToString(), "Szerokosc", "");
                    if (gridwar.Length > 0)
                    {
                        mcol.Width = Convert.ToInt32 (gridwar);
                        // A stored width below 6 hides the column, so a column shrunk almost to
                        // nothing stays hidden on the next load; for example, a saved "4" gives
                        // Visible false.
                        if (mcol.Width < 6) mcol.Visible = false;
                    }
                    gridwar = FunReg.ProgSubKeyRead(par_nazwa + @"\" + mcol.Name.ToString(), "Pozycja", "");
                    if (gridwar.Length > 0)
                    {
                        // Display indexes are set column by column, and each assignment can shift
                        // other columns, so the final order follows the stored values only as far
                        // as they are consistent with each other.
                        mcol.DisplayIndex = Convert.ToInt32(gridwar);
                    }

                }
                globalwar = true;
            }
            return globalwar;
        }

        /// <summary>
        /// Writes the Ustaw switch and the tray width every time, and the per-column width and
        /// display index only when Ustaw is "1". An empty switch is stored as "0".
        /// </summary>
        public static bool WygladGridZapisz(string par_nazwa, DataGridView par_grid, string par_ustaw, string par_szerzas)
        {
            par_nazwa = "Grid " + par_nazwa;
            if (par_ustaw.Length == 0) par_ustaw = "0";
            FunReg.ProgSubKeySave(par_nazwa, "Ustaw", par_ustaw);
            FunReg.ProgSubKeySave(par_nazwa, "SzerZasobnik", par_szerzas);

            if (par_ustaw == "1")
            {
                foreach (DataGridViewColumn mcol in par_grid.Columns)
                {
                    FunReg.ProgSubKeySave(par_nazwa + @"\" + mcol.Name.ToString(), "Szerokosc", mcol.Width.ToString());
                    FunReg.ProgSubKeySave(par_nazwa + @"\" + mcol.Name.ToString(), "Pozycja", mcol.DisplayIndex.ToString());
                }
            }
            return true;
        }


        #endregion


        #endregion 


        #region ustawien drukarki PageSetup

        #region printerSetup - zapis / odczyt
        /// <summary>
        /// Loads saved page settings for the printer from subkey "Drukarka\&lt;name&gt;" into its
        /// default page settings, but only when Ustaw is "1". Returns whether anything was applied.
        /// </summary>
        public static bool PrinterUstawieniaOdczyt(PrinterSettings prnset)
        {
            string wart = FunReg.ProgSubKeyRead("Drukarka\\" + prnset.PrinterName, "Ustaw", "");
            if (wart == "1")
            {
                Margins marg = new Margins();
                string wstow = "";

                // Margins are stored in millimetres, and 25 mm is used for any side that was never
                // saved. Convert.ToInt32 throws if the stored text is not an integer.
                wstow = FunReg.ProgSubKeyRead("Drukarka\\" + prnset.PrinterName, "Lewy margines", "25");
                marg.Left = Convert.ToInt32(wstow);
                wstow = FunReg.ProgSubKeyRead("Drukarka\\" + prnset.PrinterName, "Prawy margines", "25");
                marg.Right = Convert.ToInt32(wstow);
                wstow = FunReg.ProgSubKeyRead("Drukarka\\" + prnset.PrinterName, "Gorny margines", "25");
                marg.Top = Convert.ToInt32(wstow);
                wstow = FunReg.ProgSubKeyRead("Drukarka\\" + prnset.PrinterName, "Dolny margines", "25");
                marg.Bottom = Convert.ToInt32(wstow);
                // PageSettings margins are in hundredths of an inch, so millimetres are divided by
                // 25.4 and multiplied by 100: 25 mm gives 98.43, which rounds to 98.
                prnset.DefaultPageSettings.Margins.Left = (int)Math.Round(((marg.Left / 25.4) * 100d), 0);
                prnset.DefaultPageSettings.Margins.Right = (int)Math.Round(((marg.Right / 25.4) * 100d), 0);
                prnset.DefaultPageSettings.Margins.Top = (int)Math.Round(((marg.Top / 25.4) * 100d), 0);
                prnset.DefaultPageSettings.Margins.Bottom = (int)Math.Round(((marg.Bottom / 25.4) * 100d), 0);
                // Paper size and source are matched by exact name against what this printer
                // offers; if there is no match, the current value stays.
                wstow = FunReg.ProgSubKeyRead("Drukarka\\" + prnset.PrinterName, "Format papieru", "");
                foreach (PaperSize myPaperSize in prnset.PaperSizes)
                {
                    if (myPaperSize.PaperName == wstow)
                    {
                        prnset.DefaultPageSettings.PaperSize = myPaperSize;
                        break;
                    }
                }
                wstow = FunReg.ProgSubKeyRead("Drukarka\\" + prnset.PrinterName, "Podajnik", "");
                foreach (PaperSource myPaperSource in prnset.PaperSources)
                {
                    if (myPaperSource.SourceName == wstow)
                    {
                        prnset.DefaultPageSettings.PaperSource = myPaperSource;
                        break;
                    }
                }
                // Anything other than "L" means portrait, including the default "P".
                wstow = FunReg.ProgSubKeyRead("Drukarka\\" + prnset.PrinterName, "Orientacja", "P");
                if (wstow == "L") prnset.DefaultPageSettings.Landscape = true;
                else prnset.DefaultPageSettings.Landscape = false;

                return true;
            }
            else return false;
        }


        /// <summary>
        /// Applies margins in millimetres, paper, source and orientation to the printer's default
        /// page, then writes the same choices to the registry. Ustaw is stored as "1" or "0" from
        /// the boolean.
        /// </summary>
        public static void PrinterUstawieniaZapisz(
            bool par_ustaw, PrinterSettings prnset, Margins marg, string format, string podajnik, bool landscape)
        {
            
            // The conversion is the same as in PrinterUstawieniaOdczyt, done here in float; for
            // example, 10 mm gives 39.37, which rounds to 39 hundredths of an inch.
            prnset.DefaultPageSettings.Margins.Left = (int)Math.Round(((marg.Left / 25.4f) * 100f), 0);
            prnset.DefaultPageSettings.Margins.Right = (int)Math.Round(((marg.Right / 25.4f) * 100f), 0);
            prnset.DefaultPageSettings.Margins.Top = (int)Math.Round(((marg.Top / 25.4f) * 100f), 0);
            prnset.DefaultPageSettings.Margins.Bottom = (int)Math.Round(((marg.Bottom / 25.4f) * 100f), 0);

            foreach (PaperSize myPaperSize in prnset.PaperSizes)
            {
                if (myPaperSize.PaperName == format)
                {
                    prnset.DefaultPageSettings.PaperSize = myPaperSize;
                    break;
                }
            }
            foreach (PaperSource myPaperSource in prnset.PaperSources)
            {
                if (myPaperSource.SourceName == podajnik)
                {
                    prnset.DefaultPageSettings.PaperSource = myPaperSource;
                    break;
                }
            }
            if (landscape) prnset.DefaultPageSettings.Landscape = true;
            else prnset.DefaultPageSettings.Landscape = false;

            FunReg.ProgSubKeySave("Drukarka\\" + prnset.PrinterName, "Ustaw", Convert.ToString(Convert.ToInt16(par_ustaw)));
            FunReg.ProgSubKeySave("Drukarka\\" + prnset.PrinterName, "Lewy margines", Convert.ToString(marg.Left)); 
            FunReg.ProgSubKeySave("Drukarka\\" + prnset.PrinterName, "Prawy margines", Convert.ToString(marg.Right));
            FunReg.ProgSubKeySave("Drukarka\\" + prnset.PrinterName, "Gorny margines", Convert.ToString(marg.Top));
            FunReg.ProgSubKeySave("Drukarka\\" + prnset.PrinterName, "Dolny margines", Convert.ToString(marg.Bottom));
            // The paper and source names are read back from the page settings, so if the requested
            // name was not found, the previous selection is what gets stored.
            FunReg.ProgSubKeySave("Drukarka\\" + prnset.PrinterName, "Format papieru", prnset.DefaultPageSettings.PaperSize.PaperName);
            FunReg.ProgSubKeySave("Drukarka\\" + prnset.PrinterName, "Podajnik", prnset.DefaultPageSettings.PaperSource.SourceName);
            if (landscape) FunReg.ProgSubKeySave("Drukarka\\" + prnset.PrinterName, "Orientacja", "L");
            else FunReg.ProgSubKeySave("Drukarka\\" + prnset.PrinterName, "Orientacja", "P");

        }

        /// <summary>
        /// Copies each margin, orientation, paper size and paper source from the printer's default
        /// page onto the document's default page. The margins are copied field by field.
        /// </summary>
        public static void PrinterUstawieniaUstaw(PrintDocument dokument, PrinterSettings prnset)
        {
            dokument.DefaultPageSettings.Margins.Left=prnset.DefaultPageSettings.Margins.Left;
            dokument.DefaultPageSettings.Margins.Right = prnset.DefaultPageSettings.Margins.Right;
            dokument.DefaultPageSettings.Margins.Top = prnset.DefaultPageSettings.Margins.Top;
            dokument.DefaultPageSettings.Margins.Bottom = prnset.DefaultPageSettings.Margins.Bottom ;
            dokument.DefaultPageSettings.Landscape = prnset.DefaultPageSettings.Landscape;
            dokument.DefaultPageSettings.PaperSize = prnset.DefaultPageSettings.PaperSize;
            dokument.DefaultPageSettings.PaperSource = prnset.DefaultPageSettings.PaperSource;
        }

        #endregion

        #endregion
        #region konwersja tekstu na wersję SQL
        /// <summary>
        /// Replaces every apostrophe with a backtick so the text can sit inside a single-quoted SQL
        /// literal; for example, "O'Neil" becomes "O`Neil". Null input throws.
        /// </summary>
        public static string SqlText(string par_text)
        {
            string t = par_text.Replace("'", "`");
            return (t);
        }
        #endregion

        #region odczyt zaznaczonych wierszy z grid do ciągu znaków
        /// <summary>
        /// Joins the column value of every selected row with commas, in the order of the
        /// SelectedRows collection, and drops the trailing comma. No selection gives "".
        /// </summary>
        public static string KartotekaSelectedRows(DataGridView grid, string kol_nazwa)
        {
            string lista = "";
            if (grid.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in grid.SelectedRows)
                {
                    {
                        lista = lista + row.Cells[kol_nazwa].Value.ToString() + ",";
                    }
                }
                if (lista.Length > 0) lista = lista.Substring(0, lista.Length - 1);
            }
            return (lista);
        }
        #endregion

        #region otworzenie pliku
        /// <summary>
        /// Opens a file with its associated program through the shell. Start errors are shown in a
        /// message box together with the path.
        /// </summary>
        public static void PlikOtworz(string par_plik)
        {
            Process wproces = new Process();
            // For a ".lnk" path (the comparison is case-sensitive), the first line of the file,
            // read as text, is used as the target.
            if (System.IO.Path.GetExtension(par_plik) == ".lnk")
            {
                using (StreamReader sr = File.OpenText(par_plik))
                {
                    par_plik = sr.ReadLine();
                }
            }


            wproces.StartInfo.FileName = par_plik;
            wproces.StartInfo.UseShellExecute = true;
            wproces.StartInfo.RedirectStandardOutput = false;
            try
            {
                wproces.Start();
                wproces.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show (ex.Message + " - " + par_plik);
            }


        }

        #endregion

        #region kopiowanie pliku pod nową nazwą
        /// <summary>
        /// Copies an existing file to a location the user picks and returns true only when the copy
        /// finished. A missing source or a cancelled dialog returns false.
        /// </summary>
        public static bool PlikZapiszJako(string plik_sciezka)
        {
            bool czy = false;
            if (File.Exists(plik_sciezka))
            {
                SaveFileDialog diasave = new SaveFileDialog();
                diasave.Title = "Zapisz plik jako...";
                string strdir = System.IO.Path.GetFileName(plik_sciezka);
                diasave.FileName = System.IO.Path.GetFileNameWithoutExtension(strdir);
                string roz = System.IO.Path.GetExtension(strdir).ToLower();
                diasave.Filter = "Plik (*" + roz + ")|*" + roz;
                // The dialog's own overwrite prompt is off because the method asks its own
                // question below, with "No" as the default button.
                diasave.OverwritePrompt = false;
                if (diasave.ShowDialog() == DialogResult.OK)
                {
                    if (diasave.FileName.Length > 0)
                    {
                        try
                        {
                            czy = true;
                            Cursor.Current = Cursors.WaitCursor;
                            if (File.Exists(diasave.FileName) == true)
                            {
                                if (MessageBox.Show(null, @"Plik: " + diasave.FileName + " istnieje. Zastąpić plik?",
                                        @"Kopiowanie pliku", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                {
                                    czy = false;
                                }
                            }
                            // The flag is cleared before the delete and copy and set again after
                            // them, so an exception in between leaves the result false.
                            if (czy)
                            {
                                czy = false;
                                File.Delete(diasave.FileName);
                                File.Copy(plik_sciezka, diasave.FileName);
                                czy = true;
                            }
                            Cursor.Current = Cursors.Default;
                        }
                        catch (Exception ex)
                        {
                            FunError.ErrorHandler(ex, "Błąd kopiowania pliku", "");
                        }
                    }
                }
                diasave.Dispose();
            }
            return czy;

        }
        #endregion


        #region otworzenie strony www - bezpośrednie
        /// <summary>
        /// Hands an address or path to the shell. A Win32Exception is shown only for the error code
        /// tested below; other Win32 errors end silently, and any other exception is shown.
        /// </summary>
        public static void WwwOtworz(string par_adres)
        {
            try
            {
                System.Diagnostics.Process.Start(par_adres);
            }
            catch (System.ComponentModel.Win32Exception if1)
            {
                if (if1.ErrorCode == -2147467259)
                    MessageBox.Show(if1.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        #endregion

        #region zapisz pdf albo tif jako pdf
        /// <summary>
        /// Writes a one-page PDF that contains the image, with the page sized to the image's pixel
        /// dimensions. JPEG and other formats are loaded directly; TIFF goes through the PNG stream
        /// path. Returns false after reporting any error.
        /// </summary>
        public static bool PlikGrafToPdf(string plik_graf, string plik_pdf)
        {
            try
            {

                PdfDocument document = new PdfDocument();
                document.Pages.Add(new PdfPage());
                XImage img;
                string rozszerz = System.IO.Path.GetExtension(plik_graf).ToLower();
                if (rozszerz == ".jpg" | rozszerz == ".jpeg")
                {
                    img = XImage.FromFile(plik_graf);
                }
                else if (rozszerz == ".tif" | rozszerz == ".tiff")
                {
                    // TIFF files are loaded through GDI+ (from a stream: Mono's GDI+ does not map
                    // backslash paths) and passed on as a PNG stream.
                    PictureBox tifw = new PictureBox();
                    tifw.Image = Image.FromStream(File.OpenRead(plik_graf));
                    MemoryStream tifs = new MemoryStream();
                    tifw.Image.Save(tifs, System.Drawing.Imaging.ImageFormat.Png);
                    tifs.Position = 0;
                    img = XImage.FromStream(tifs);
                }
                else
                {
                    img = XImage.FromFile(plik_graf);
                }

                // One image pixel becomes one PDF unit, so a 1000×800 pixel image gives a 1000×800
                // page that is covered exactly by the drawing below.
                document.Pages[0].Width = img.PixelWidth;
                document.Pages[0].Height = img.PixelHeight;

                XGraphics xgr = XGraphics.FromPdfPage(document.Pages[0]);
                xgr.DrawImage(img, 0, 0, img.PixelWidth, img.PixelHeight);
                // Any existing output file is deleted first, so the save always creates a fresh
                // file.
                if (System.IO.File.Exists(plik_pdf)) System.IO.File.Delete(plik_pdf);
                document.Save(plik_pdf);
                img.Dispose();
                document.Close();
                return true;
            }
            catch (Exception ex)
            {
                FunError.ErrorHandler(ex,"Błąd konwersji pliku graficznego do formatu pdf.",plik_graf);
                return false;
            }

        }
        #endregion

        #region sprawdzanie czy mamy już wyciągniętą ikonę dla pliku

        /// <summary>
        /// Adds the shell icon of extension par_roz to both image lists under the extension as key,
        /// and returns the index of the last image in the 16-pixel list. If no icon is found,
        /// nothing is added and that index is the previous last image, or -1 for an empty list.
        /// </summary>
        public static int IkonyDodaj(string par_roz, ImageList lista16, ImageList lista32)
        {
            // The sizes and colour depth are set only while the list is empty; changing an
            // ImageList's size later would clear the images it already holds.
            if (lista16.Images.Count == 0)
            {
                Size sizen = new Size();
                sizen.Width = 16;
                sizen.Height = 16;
                lista16.ImageSize = sizen;
                sizen.Width = 32;
                sizen.Height = 32;
                lista32.ImageSize = sizen;
                lista16.ColorDepth = ColorDepth.Depth32Bit;
                lista32.ColorDepth = ColorDepth.Depth32Bit;
            }

            string key16 = "ico16" + par_roz,
                key32 = "ico32" + par_roz;
            // A placeholder name "a" plus the extension is enough for the loader to look up the
            // icon associated with the extension. The second call asks for the large version.
            Icon icod = FileIconLoader.GetFileIcon("a" + par_roz, false);
            if (icod != null)
            {
                lista16.Images.Add(par_roz, icod);
                icod = FileIconLoader.GetFileIcon("a" + par_roz, true);
                lista32.Images.Add(par_roz, icod);
                icod.Dispose();
            }
            return lista16.Images.Count - 1;
        }

        /// <summary>
        /// Returns the index of the extension's icon in the 16-pixel list, adding it on first use.
        /// The index is found by counting keys, which assumes the key order matches the image
        /// order.
        /// </summary>
        public static int IkonyIndeks(ImageList lista16, ImageList lista32, string par_roz)
        {
            int indkw = -1;

            int ind = 0;
            foreach (string key in lista16.Images.Keys)
            {
                if (key == par_roz)
                {
                    indkw = ind;
                    break;
                }
                ind = ind + 1;
            }
            if (indkw < 0)
            {
                indkw = IkonyDodaj(par_roz, lista16, lista32);
            }
            return indkw;
        }
        #endregion

        #region sprawdzenie czy zawiera niedozwolone znaki
        /// <summary>
        /// Turns text into a usable file name: "/" becomes "-", every invalid file-name or path
        /// character is removed, and an empty result becomes "(bez nazwy)". For example, "a/b:c"
        /// becomes "a-bc".
        /// </summary>
        public static string PlikNazwaValid(string par_nazwaplik)
        {
            string inval = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
            // The slash is replaced before the invalid characters are removed, otherwise it would
            // be stripped with them.
            par_nazwaplik = par_nazwaplik.Replace("/", "-");
            foreach (char c in inval)
            {
                par_nazwaplik = par_nazwaplik.Replace(c.ToString(), "");
            }
            if (par_nazwaplik.Length == 0) par_nazwaplik = "(bez nazwy)";

            return (par_nazwaplik);

        }

        #endregion

        #region odczyt rozmiaru pliku do stringa

        /// <summary>
        /// Formats a file's size with two decimals in B, kB, MB or GB. Any error, such as a missing
        /// file, gives an empty string.
        /// </summary>
        public static string PlikRozmiarToStr(string par_nazwaplik)
        {
            string plik_rozmiar="";
            try
            {
                FileInfo fi = new FileInfo(par_nazwaplik);
                long fsize = fi.Length;
                // The thresholds are strict, so exactly 1024 bytes prints "1024 B", while 1536
                // bytes prints "1.5 kB" (in the current culture's format).
                if (fsize > 1073741824)
                {
                    double fsg = Math.Round((fsize / 1024f / 1024f / 1024f), 2);
                    plik_rozmiar = fsg.ToString() + " GB";
                }
                else if (fsize > 1048576)
                {
                    double fsm = Math.Round((fsize / 1024f / 1024f), 2);
                    plik_rozmiar = fsm.ToString() + " MB";

                }
                else if (fsize > 1024)
                {
                    plik_rozmiar = Math.Round((fsize / 1024f), 2).ToString() + " kB";

                }
                else
                {
                    plik_rozmiar = fsize.ToString() + " B";

                }
            }
            catch
            {
            }
            return (plik_rozmiar);

        }
        #endregion

        #region konwersja z rozmiaru w stringu do long
        /// <summary>
        /// Turns text such as "2 MB" into bytes (2 × 1048576), using the unit suffix as the
        /// multiplier. Unlike its neighbours, this is an instance method.
        /// </summary>
        public long PlikRozmiarToLong(string par_rozmiar)
        {
            long klucz_rozmiar=0;
            if (par_rozmiar.IndexOf(" GB") > 0)
            {
                klucz_rozmiar = 1073741824 ;
            }
            else if (par_rozmiar.IndexOf(" MB") > 0)
            {
                    klucz_rozmiar = 1048576;
            }
            else if (par_rozmiar.IndexOf(" kB") > 0)
            {
                klucz_rozmiar = 1024 ;
            }
            else if (par_rozmiar.IndexOf(" B") > 0)
            {
                klucz_rozmiar = 1;
            }
            else
            {
                klucz_rozmiar = 0;
            }
            par_rozmiar = par_rozmiar.Replace(" GB", "");
            par_rozmiar = par_rozmiar.Replace(" kB", "");
            par_rozmiar = par_rozmiar.Replace(" MB", "");
            par_rozmiar = par_rozmiar.Replace(" B", "");
            long val_rozm=0;
            // The number must be a whole long after the unit is removed; text like "1.5 MB" does
            // not parse, which leaves 0 and a result of 0. Text with no known unit also gives 0.
            long.TryParse(par_rozmiar, out val_rozm);
            return (val_rozm * klucz_rozmiar);
        }
        #endregion
 

        #region uzupelnianie COMBO ListView
        /// <summary>
        /// Reloads every ListView on all open forms whose Tag contains par_slownik after the first
        /// character, searching nested containers as well.
        /// </summary>
        public static void ListViewRefresh(string par_slownik)
        {
            foreach (Form frmok in Application.OpenForms)
            {
                RefreshListView(frmok, par_slownik);
            }
        }

        private static void RefreshListView(Control parent, string par_slownik)
        {

            foreach (Control mcontrol in parent.Controls)
            {
                if (mcontrol.GetType() == typeof(ListView))
                {
                    if (mcontrol.Tag != null)
                    {
                        if (((ListView)mcontrol).Tag.ToString().IndexOf(par_slownik) > 0)
                        {
                            FunBaza.ListViewRefresh((ListView)mcontrol);
                        }
                    }
                }

                if (mcontrol.Controls.Count > 0) RefreshListView(mcontrol, par_slownik);

            }

        }


        #endregion
        #region GridView
        /// <summary>
        /// Puts the grid on the clipboard as tab-separated text: a header line and then the
        /// selected rows or all rows, each row ending with CRLF and each cell followed by a tab.
        /// </summary>
        public static void GridViewRowsToClipboard(DataGridView grid, bool tylko_zaznaczone)
        {
            string txt = "";
            string wrsttext = "";
            foreach (DataGridViewColumn col in grid.Columns)
            {
                wrsttext += col.HeaderText + "\t";
            }
            txt += wrsttext + "\r\n";

            if (tylko_zaznaczone)//tylko zaznaczone wiersze
            {
                foreach (DataGridViewRow wrs in grid.SelectedRows)
                {
                    wrsttext = "";
                    for (int i = 0; i < wrs.Cells.Count; i++)
                    {
                        wrsttext += wrs.Cells[i].Value.ToString() + "\t";
                    }
                    // Line breaks inside cell values are removed so that each grid row stays on
                    // one clipboard line. A null cell value would make ToString above throw.
                    txt += wrsttext.Replace("\r\n", "") + "\r\n";
                }
            }
            else//wszystkie wiersze
            {
                foreach (DataGridViewRow wrs in grid.Rows)
                {
                    wrsttext = "";
                    for (int i = 0; i < wrs.Cells.Count; i++)
                    {
                        wrsttext += wrs.Cells[i].Value.ToString() + "\t";
                    }
                    txt += wrsttext.Replace("\r\n", "") + "\r\n";
                }

            }
            Clipboard.SetText(txt);
        }
        #endregion

        #region printerMargin V2
        /// <summary>
        /// Reads the printer's physical page size, the offsets of the printable area and its size
        /// in device units, and returns the unprintable margins in millimetres.
        /// </summary>
        public static Margins PrinterGetMarginsMM(System.Drawing.Graphics g)
        {

            Margins margins = new Margins();
            margins.Left = 0;
            margins.Top = 0;
            margins.Bottom = 0;
            margins.Right = 0;

            // The device context must be released before the Graphics object is used again, which
            // is why the conversion below happens after ReleaseHdc.
            IntPtr hdc = g.GetHdc();
            int PaperWidth = GetDeviceCaps(hdc, 110); //szerokosc pap
            int PaperHeight = GetDeviceCaps(hdc, 111); //wysokosc paprera
            margins.Left = GetDeviceCaps(hdc, 112); // left margin
            margins.Top = GetDeviceCaps(hdc, 113);  // top margin
            // The right and bottom margins are what remains of the paper once the printable extent
            // (capabilities 8 and 10) and the left or top offset are taken away.
            margins.Right = PaperWidth - GetDeviceCaps(hdc, 8) - margins.Left;  // Right margin
            margins.Bottom = PaperHeight - GetDeviceCaps(hdc, 10) - margins.Top;  // Bottom margin

            g.ReleaseHdc(hdc);

            // 10 / (dpi / 2.54) equals 25.4 / dpi millimetres per device unit; for example, 100
            // units at 600 dpi is 4.23 mm, which rounds to 4.
            margins.Left = (int)Math.Round((10 / (g.DpiX / 2.54)) * margins.Left, 0);
            margins.Top = (int)Math.Round((10 / (g.DpiY / 2.54)) * margins.Top, 0);
            margins.Right = (int)Math.Round((10 / (g.DpiX / 2.54)) * margins.Right, 0);
            margins.Bottom = (int)Math.Round((10 / (g.DpiY / 2.54)) * margins.Bottom, 0);

            return margins;
        }
        #endregion

        #region plikLocalization V1
        /// <summary>
        /// Returns a file's length in bytes, or 0 when the file cannot be read.
        /// </summary>
        public static long PlikRozmiar(string par_nazwaplik)
        {
            long plik_rozmiar = 0;
            try
            {
                FileInfo fi = new FileInfo(par_nazwaplik);
                plik_rozmiar = fi.Length;
            }
            catch
            {
            }
            return (plik_rozmiar);

        }
        #endregion

        #region odczyt rozmiaru pliku do stringa podając libczbę
        /// <summary>
        /// Overload of PlikRozmiarToStr for a byte count already known, with the same strict
        /// thresholds and two-decimal output.
        /// </summary>
        public static string PlikRozmiarToStr(long par_rozmiar)
        {
            string plik_rozmiar = "";

            if (par_rozmiar > 1073741824)
            {
                double fsg = Math.Round((par_rozmiar / 1024f / 1024f / 1024f), 2);
                plik_rozmiar = fsg.ToString() + " GB";
            }
            else if (par_rozmiar > 1048576)
            {
                double fsm = Math.Round((par_rozmiar / 1024f / 1024f), 2);
                plik_rozmiar = fsm.ToString() + " MB";

            }
            else if (par_rozmiar > 1024)
            {
                plik_rozmiar = Math.Round((par_rozmiar / 1024f), 2).ToString() + " kB";

            }
            else
            {
                plik_rozmiar = par_rozmiar.ToString() + " B";
            }
            return (plik_rozmiar);

        }
        #endregion

        #region data kompilacji
        /// <summary>
        /// Mirror of the PE/COFF file header; the sequential field order must match the file
        /// layout, because the header is read by copying raw bytes into it.
        /// </summary>
        private struct _IMAGE_FILE_HEADER
        {
            public ushort Machine;
            public ushort NumberOfSections;
            public UInt32 TimeDateStamp;
            public UInt32 PointerToSymbolTable;
            public UInt32 NumberOfSymbols;
            public ushort SizeOfOptionalHeader;
            public ushort Characteristics;
        };

        /// <summary>
        /// Reads the link timestamp from the assembly's PE header and returns it as local time. A
        /// missing file, for example an assembly loaded from memory with an empty Location, gives
        /// default(DateTime).
        /// </summary>
        public static DateTime GetBuildDateTime(Assembly assembly)
        {
            if (File.Exists(assembly.Location))
            {
                // The buffer is large enough for the header and never smaller than 4 bytes,
                // because it also holds the 4-byte offset read first.
                var buffer = new byte[Math.Max(Marshal.SizeOf(typeof(_IMAGE_FILE_HEADER)), 4)];
                using (var fileStream = new FileStream(assembly.Location, FileMode.Open, FileAccess.Read))
                {
                    // In the PE format, the 4-byte offset of the "PE\0\0" signature is stored at
                    // position 0x3C of the file.
                    fileStream.Position = 0x3C;
                    fileStream.Read(buffer, 0, 4);
                    fileStream.Position = BitConverter.ToUInt32(buffer, 0); // COFF header offset
                    // The signature is read and skipped, so the next read starts at the file
                    // header itself.
                    fileStream.Read(buffer, 0, 4); // "PE\0\0"
                    fileStream.Read(buffer, 0, buffer.Length);
                }
                var pinnedBuffer = GCHandle.Alloc(buffer, GCHandleType.Pinned);
                try
                {
                    _IMAGE_FILE_HEADER coffHeader = new _IMAGE_FILE_HEADER();
                    coffHeader.Machine = 0;
                    coffHeader.NumberOfSections = 0;
                    coffHeader.TimeDateStamp = 0;
                    coffHeader.PointerToSymbolTable = 0;
                    coffHeader.NumberOfSymbols = 0;
                    coffHeader.SizeOfOptionalHeader = 0;
                    coffHeader.Characteristics = 0;

                    coffHeader = (_IMAGE_FILE_HEADER)Marshal.PtrToStructure(
                        pinnedBuffer.AddrOfPinnedObject(), typeof(_IMAGE_FILE_HEADER));


                    // TimeDateStamp counts seconds since the Unix epoch in UTC; it is added as
                    // ticks to the epoch and then moved to the local time zone.
                    return TimeZone.CurrentTimeZone.ToLocalTime(
                        new DateTime(1970, 1, 1) + new TimeSpan(coffHeader.TimeDateStamp *
                        TimeSpan.TicksPerSecond));

                }
                finally
                {
                    pinnedBuffer.Free();
                }
            }
            return new DateTime();
        }

        #endregion

        #region podpowiedzi
        /// <summary>
        /// Starts type-ahead on an empty text box when a letter or digit is typed: a ComboBox with
        /// the same position, size, tab order and font replaces the text box and receives the typed
        /// character as its text.
        /// </summary>
        public static void ComboPodpowiedz(TextBox txtpole, string komenda, string funkcja_wpisz, string okno_funkcji, int szer_cmbdrop, char e_keychar)
        {

            if (txtpole.Text.Length == 0 & char.IsLetterOrDigit(e_keychar))
            {
                try
                {
                    ComboBox cmbp = new ComboBox();
                    cmbp.Parent = txtpole.Parent;
                    cmbp.Left = txtpole.Left;
                    cmbp.Top = txtpole.Top;
                    cmbp.Width = txtpole.Width;
                    cmbp.TabIndex = txtpole.TabIndex;
                    cmbp.Font = txtpole.Font;
                    cmbp.MaxDropDownItems = 16;
                    if (szer_cmbdrop > 0) { cmbp.DropDownWidth = szer_cmbdrop; }
                    // The query, the callback method name and the form name travel in the text box
                    // Tag, and the combo's Tag points back to the text box; both handlers depend
                    // on this pairing.
                    txtpole.Tag = komenda + "|" + funkcja_wpisz + "|" + okno_funkcji;
                    cmbp.Tag = txtpole;

                    cmbp.KeyUp += delegate(object sender, KeyEventArgs e)
                    {
                        cmbPodpowiedz_KeyUp(sender, e);
                    };
                    cmbp.DropDownClosed += delegate(object sender, EventArgs e)
                    {
                        cmbPodpowiedz_DropDownClosed(sender, e);
                    };

                    cmbp.Visible = true;
                    txtpole.Visible = false;
                    cmbp.Text = e_keychar.ToString();
                    cmbp.Focus();
                    // The caret is placed after the first character so that further typing
                    // continues the text.
                    cmbp.SelectionStart = 1;
                    cmbp.SelectionLength = 0;
                }
                catch (Exception ex)
                {
                    FunError.ErrorHandler(ex, "Błąd inicjowania słownika podpowiedzi.", "");
                }
            }
        }

        /// <summary>
        /// On each letter, digit, Delete or Backspace, the combo is refilled with matches for its
        /// current text and its list is opened.
        /// </summary>
        private static void cmbPodpowiedz_KeyUp(object sender, KeyEventArgs e)
        {
            if (char.IsLetterOrDigit((char)e.KeyCode) | e.KeyCode == Keys.Delete | e.KeyCode == Keys.Back)
            {

                ComboBox cmbp = sender as ComboBox;
                if (cmbp != null)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    string komenda = "";
                    try
                    {
                        // Clearing the items and reopening the list can move the caret, so its
                        // position is saved here and restored below.
                        int stselst = cmbp.SelectionStart;  //odczyt pozycji
                        cmbp.Items.Clear(); ;
                        TextBox txtpole = (TextBox)cmbp.Tag;
                        string[] parametr = txtpole.Tag.ToString().Split('|');

                        komenda = parametr[0];
                        string fraza = "";
                        try
                        {
                            fraza = cmbp.Text;
                        }
                        catch
                        { }

                        if (fraza.Length > 0)
                        {
                            // The phrase replaces "@Value" as a LIKE pattern: apostrophes are
                            // doubled and spaces become wildcards, so "ab cd" becomes "%ab%cd%".
                            komenda = komenda.Replace("@Value", "%" + fraza.Replace("'", "''").Replace(" ", "%") + "%");
                            ArrayList listawyb = FunBaza.CmbItmStrLista(komenda, 15);
                            cmbp.Items.AddRange(listawyb.ToArray());
                            cmbp.DisplayMember = "Display";
                        }
                        cmbp.DroppedDown = true;

                        // Opening the list can auto-select an item and overwrite the text, so the
                        // selection is cleared and the typed phrase is put back.
                        if (cmbp.SelectedItem != null)
                        {
                            cmbp.SelectedIndex = -1;
                            cmbp.Text = fraza;
                        }

                        cmbp.SelectionStart = stselst;  //odczyt pozycji

                        Cursor.Current = Cursors.Default;
                    }
                    catch (Exception ex)
                    {
                        FunError.ErrorHandler(ex, "Błąd odczytu danych podpowiedzi", komenda);
                    }

                }
            }
        }

        /// <summary>
        /// Finishes type-ahead: chooses an item, either calls the callback on the named form or
        /// copies the text into the text box, then removes the combo and shows the text box again.
        /// </summary>
        private static void cmbPodpowiedz_DropDownClosed(object sender, EventArgs e)
        {
            ComboBox cmbp = sender as ComboBox;
            if (cmbp != null)
            {
                try
                {
                    CmbItmStrVal wyb = null;
                    if (cmbp.Items.Count > 0)
                    {
                        if (cmbp.SelectedItem != null)
                        {
                            wyb = (CmbItmStrVal)cmbp.SelectedItem;
                            cmbp.Text = wyb.Value2;
                        }
                        else
                        {
                            // With nothing selected, the first item is used as the candidate, but
                            // its text is filled in only when it is the only match.
                            wyb = (CmbItmStrVal)cmbp.Items[0];
                            if (cmbp.Items.Count == 1)
                            {
                                cmbp.Text = wyb.Value2;
                            }
                        }
                    }
                    TextBox txtpole = (TextBox)cmbp.Tag;
                    string[] parametr = txtpole.Tag.ToString().Split('|');
                    string funzapisz = parametr[1];
                    string okno_funkcji = parametr[2];

                    if (wyb != null)
                    {
                        // The callback runs only when the text still starts with the candidate's
                        // Value2; otherwise the user's typed text is kept as free text in the text
                        // box.
                        if (cmbp.Text.IndexOf(wyb.Value2) == 0)
                        {
                            UruchomFunkcje(okno_funkcji, funzapisz, wyb.Value);
                        }
                        else
                            txtpole.Text = cmbp.Text;
                    }
                    else
                    {
                        try
                        {
                            txtpole.Text = cmbp.Text;
                        }
                        catch
                        {
                        }
                    }

                    cmbp.Visible = false;
                    cmbp.Dispose();
                    txtpole.Visible = true;
                }
                catch (Exception ex)
                {
                    FunError.ErrorHandler(ex, "Błąd wprowadzania danych podpowiedzi", "");
                }
            }
        }

        #region uruchamianie funkcji
        /// <summary>
        /// Calls the named method on the first open form whose Name equals nazwa_okna; nothing
        /// happens when no such form is open.
        /// </summary>
        public static void UruchomFunkcje(string nazwa_okna, string nazwa_funkcji, string par_1)
        {
            foreach (Form frmok in Application.OpenForms)
            {
                if (frmok.Name == nazwa_okna)
                {
                    UruchomFunkcje(frmok, nazwa_funkcji, par_1);
                    break;
                }
            }
        }

        /// <summary>
        /// Finds an instance method by name, public or not, and invokes it with no arguments or
        /// with par_1 as its only argument. Methods with more parameters are not called. An
        /// overloaded name makes GetMethod throw AmbiguousMatchException.
        /// </summary>
        public static void UruchomFunkcje(Form okno, string nazwa_funkcji, string par_1)
        {

            if (okno != null)
            {
                MethodInfo meth = okno.GetType().GetMethod(nazwa_funkcji, BindingFlags.Public | BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (meth != null)
                {
                    ParameterInfo[] par_info = meth.GetParameters();
                    meth.GetType();
                    if (par_info.Length == 0)
                    {
                        meth.Invoke(okno, null);
                    }
                    else if (par_info.Length == 1)
                    {
                        meth.Invoke(okno, new object[] { par_1 });
                    }
                }
            }
        }
        #endregion

        #endregion

        #region sprawdzanie poprawności numeru konta
        /// <summary>
        /// Checks a 26-character Polish NRB or a 28-character IBAN with the mod-97 rule, after
        /// removing spaces and dashes from the ref argument. When retFormated is set and the number
        /// is valid, it is regrouped in place.
        /// </summary>
        public static bool ValidateIBAN_NRB(ref string szNR, bool retFormated)
        {
            bool retVal = false;
            szNR = szNR.Trim().Replace(" ", "").Replace("-", "");

            if (szNR.Length == 26 || szNR.Length == 28)
            {
                string szBuffer = szNR;
                // For 26 characters, the first two (the check digits) move to the end behind "PL",
                // as if the number were the IBAN "PL" + NRB. For 28 characters, the first four
                // characters move to the end.
                if (szBuffer.Length == 26) szBuffer = (szBuffer + "PL" + szBuffer.Substring(0, 2)).Remove(0, 2);
                else szBuffer = (szBuffer + szBuffer.Substring(0, 4)).Remove(0, 4);

                // Only the letters P and L are converted (P=25, L=21), so a 28-character IBAN with
                // any other country code leaves letters in the buffer and is rejected.
                szBuffer = szBuffer.Replace("P", "25").Replace("L", "21");
                if (!Regex.IsMatch(szBuffer, "^[0-9]+$")) return false;
                // The 30-digit value is too large for a long, so the remainder is carried in
                // pieces: each 6-digit chunk's remainder modulo 97 is put in front of the next
                // chunk. For example, 123456 % 97 = 72, so the next chunk "789012" becomes
                // "72789012".
                string C1 = szBuffer.Substring(0, 6), C2 = szBuffer.Substring(6, 6), C3 = szBuffer.Substring(12, 6), C4 = szBuffer.Substring(18, 6), C5 = szBuffer.Substring(24);
                int iCalc = (Convert.ToInt32(C1) % 97);
                // A zero remainder adds nothing in front, which is equivalent to adding a leading
                // zero.
                C2 = (iCalc > 0 ? iCalc.ToString() : "") + C2;
                iCalc = Convert.ToInt32(C2) % 97;
                C3 = (iCalc > 0 ? iCalc.ToString() : "") + C3;
                iCalc = Convert.ToInt32(C3) % 97;
                C4 = (iCalc > 0 ? iCalc.ToString() : "") + C4;
                iCalc = Convert.ToInt32(C4) % 97;
                C5 = (iCalc > 0 ? iCalc.ToString() : "") + C5;
                // A valid number leaves a remainder of exactly 1.
                retVal = (Convert.ToInt64(C5) % 97) == 1;
            }
            else
                return false;

            if (retVal)
            {
                if (retFormated)
                {
                    // Spaces are inserted from the highest position down, so lower positions stay
                    // correct: the NRB becomes a 2-digit group followed by six groups of 4, and
                    // the IBAN becomes seven groups of 4.
                    if (szNR.Length == 26)
                        szNR = szNR.Insert(22, " ").Insert(18, " ").Insert(14, " ").Insert(10, " ").Insert(6, " ").Insert(2, " ");
                    else
                        szNR = szNR.Insert(24, " ").Insert(20, " ").Insert(16, " ").Insert(12, " ").Insert(8, " ").Insert(4, " ");
                }
            }

            return retVal;
        }
        #endregion

        #region formatowanie linii tekstu do określonej liczby znaków

        /// <summary>
        /// Cleans a line and cuts it to at most dlug_lini characters: quotes are removed, commas,
        /// tabs and line breaks become spaces, double spaces are reduced over a few passes, and the
        /// ends are trimmed.
        /// </summary>
        public static string ValidateStringDlugosc(string linia, int dlug_lini)
        {
            string result = linia;
            linia = linia.Replace("\"", "").Replace("'", "").Replace("  ", " ").Replace(",", " ").Trim();
            linia = System.Text.RegularExpressions.Regex.Replace(linia, @"\t|\n|\r", " ");
            linia = linia.Replace("  ", " ");

            linia = linia.Replace("  ", " ");
            linia = linia.Trim();
            if (linia.Length <= dlug_lini) return linia;
            linia = linia.Trim();
            linia = linia.Substring(0, dlug_lini);
            linia = linia.Trim();
            result = linia;
            return result;
        }

        /// <summary>
        /// Cleans text like ValidateStringDlugosc, then wraps it at spaces into at most licz_lini
        /// pieces of up to dlug_lini characters and joins them with single spaces. With dlug_lini
        /// 10 and licz_lini 1, "abc def ghijk lmn" gives "abc def". When no piece is produced, the
        /// raw input comes back unchanged.
        /// </summary>
        public static string ValidateStringLinie(string linia,int licz_lini,int dlug_lini)
        {
            string result = linia;
            linia = linia.Replace("\"", "").Replace("'", "").Replace("  ", " ").Replace(",", " ").Trim();
            linia = System.Text.RegularExpressions.Regex.Replace(linia, @"\t|\n|\r", " ");
            linia = linia.Replace("  ", " ");

            linia = linia.Replace("  ", " ");
            linia = linia.Trim();
            if (linia.Length > 0)
            {
                // A single leading and a single trailing "+", "-" or "/" is removed before any
                // wrapping.
                if (linia.Substring(0, 1) == "+" | linia.Substring(0, 1) == "-" | linia.Substring(0, 1) == "/")
                {
                    linia = linia.Substring(1);
                }
            }
            if (linia.Length > 0)
            {
                if (linia.Substring(linia.Length - 1, 1) == "+" | linia.Substring(linia.Length - 1, 1) == "-" | linia.Substring(linia.Length - 1, 1) == "/")
                {
                    linia = linia.Substring(0, linia.Length - 1);
                }
            }
            if (linia.Length <= dlug_lini) return linia;
            List<string> li = new List<string>();

            for (int i = 0; i < licz_lini; i++)
            {
                int spaze_indeks = 0;

                // The break point is the last space before position dlug_lini, searched only while
                // the remaining text is at least that long; shorter text goes to the no-space
                // branch and is taken whole.
                int w1 = Math.Min(dlug_lini, linia.Length);
                if (linia.Length >= dlug_lini)
                {
                    for (int j = w1 - 1; j > 0; j--)
                    {
                        string znak = linia.Substring(j, 1);
                        if (znak == " ")
                        {
                            spaze_indeks = j;
                            break;
                        }
                    }
                }
                if (spaze_indeks > 0)
                {
                    // The cut moves left past any "+", "-" or "/" just before the space, so no
                    // piece ends with one of these signs.
                    for (; spaze_indeks > 0; spaze_indeks--)
                    {
                        if (linia.Substring(spaze_indeks - 1, 1).IndexOfAny(new char[] { '+', '-', '/' }) < 0)
                        {
                            break;
                        }
                    }
                    if (spaze_indeks > 0)
                    {
                        li.Add(linia.Substring(0, spaze_indeks));
                        linia = linia.Substring(spaze_indeks);
                        if (linia.Length > 0)
                        {
                            // A remainder that starts with a sign gets a "." in front, so the next
                            // piece does not begin with the sign itself.
                            if (linia.Substring(0, 1).IndexOfAny(new char[] { '+', '-', '/' }) >= 0)
                            {
                                linia = "." + linia;
                            }
                        }
                    }
                    else
                    {
                        // When the cut would move all the way back to the start, every sign is
                        // replaced with "." and the loop tries again on the changed text, using up
                        // one of the licz_lini passes.
                        linia = linia.Replace("+", ".");
                        linia = linia.Replace("-", ".");
                        linia = linia.Replace("/", ".");
                    }

                }
                else
                {
                    // Without a usable space, the text is cut hard at dlug_lini, again moving left
                    // past trailing signs; a remainder made only of signs is dropped.
                    int w2 = Math.Min(dlug_lini, linia.Length);
                    if (w2 > 0)
                    {
                        for (; w2 > 0; w2--)
                        {
                            if (linia.Substring(w2 - 1, 1).IndexOfAny(new char[] { '+', '-', '/' }) < 0)
                            {
                                break;
                            }
                        }
                        if (w2 > 0)
                        {
                            li.Add(linia.Substring(0, w2));
                            linia = linia.Substring(w2);
                            if (linia.Length > 0)
                            {
                                if (linia.Replace("+", "").Replace("-", "").Replace("/", "") == "") linia = "";
                                else if (linia.Substring(0, 1).IndexOfAny(new char[] { '+', '-', '/' }) >= 0)
                                {
                                    linia = "." + linia;
                                }
                            }
                        }
                        else linia = "";
                    }
                }

                linia = linia.Trim();
                // Stops early once the text is used up; any text left after licz_lini passes is
                // dropped.
                if (linia.Length == 0) break;
            }

            if (li.Count > 0)
            {
                linia = "";
                for (int i = 0; i < li.Count; i++)
                {
                    // Any unconsumed remainder has been cleared, so only the pieces are joined, in
                    // order.
                    linia = linia + li[i] + " ";
                }
                linia = linia.Trim();
                result = linia;
            }
            return result;
        }


        #endregion

    }

}
