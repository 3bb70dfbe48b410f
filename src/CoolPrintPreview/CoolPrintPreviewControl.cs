/*
 * Renders a PrintDocument into page bitmaps and shows one or two of them centred in a scrollable
 * control. RefreshPreview runs the document's protected print methods through reflection and draws
 * each page into a bitmap measured in hundredths of an inch. Bitmaps and page sizes are kept in
 * parallel lists. UstawUklad turns the zoom mode and page size into a zoom factor and a scroll
 * area, and OnPaint draws from the same numbers. For that reason every change to zoom, start page,
 * control size or pages goes through UstawUklad.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace CoolPrintPreview
{
    /// <summary>
    /// Podgląd wydruku: strony dokumentu (PreviewPrintController), nawigacja i powiększenie
    /// </summary>
    internal class CoolPrintPreviewControl : UserControl
    {
        private PrintDocument dokument;
        /// <summary>
        /// Rendered pages; they are owned by the control and disposed on refresh and on Dispose.
        /// </summary>
        private List<Image> strony = new List<Image>();
        /// <summary>
        /// Page size in hundredths of an inch, at the same index as its bitmap in strony.
        /// </summary>
        private List<Size> rozmiary = new List<Size>();
        private ZoomMode trybZoom = ZoomMode.FullPage;
        /// <summary>
        /// A zoom of 1 maps one hundredth of an inch to DpiX/100 screen pixels.
        /// </summary>
        private double zoom = 1;
        private int stronaStart = 0;
        /// <summary>
        /// Gap in pixels around the pages and between two pages side by side.
        /// </summary>
        private const int MARGINES = 8;

        public event EventHandler StartPageChanged;
        public event EventHandler PageCountChanged;
        public event EventHandler ZoomModeChanged;

        public CoolPrintPreviewControl()
        {
            BackColor = SystemColors.AppWorkspace;
            AutoScroll = true;
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
        }

        /// <summary>
        /// Dokument podglądu; ustawienie tworzy strony od nowa
        /// </summary>
        public PrintDocument Document
        {
            get { return dokument; }
            set { dokument = value; RefreshPreview(); }
        }

        public ZoomMode ZoomMode
        {
            get { return trybZoom; }
            set
            {
                // Setting the current mode again does nothing and raises no event.
                if (trybZoom == value) return;
                trybZoom = value;
                UstawUklad();
                if (ZoomModeChanged != null) ZoomModeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Powiększenie (1 = rzeczywisty rozmiar); ustawienie przełącza na Custom
        /// </summary>
        public double Zoom
        {
            get { return zoom; }
            set
            {
                // Values at or below 0.01 or above 10 are ignored without notice.
                if (value <= 0.01 || value > 10) return;
                zoom = value;
                if (trybZoom != ZoomMode.Custom)
                {
                    trybZoom = ZoomMode.Custom;
                    if (ZoomModeChanged != null) ZoomModeChanged(this, EventArgs.Empty);
                }
                UstawUklad();
            }
        }

        public int StartPage
        {
            get { return stronaStart; }
            set
            {
                // Clamps to the existing pages: with 5 pages, 7 becomes 4 and -1 becomes 0. With
                // no pages, Min gives -1 and Max turns it into 0.
                int s = Math.Max(0, Math.Min(value, strony.Count - 1));
                if (s == stronaStart) return;
                stronaStart = s;
                UstawUklad();
                if (StartPageChanged != null) StartPageChanged(this, EventArgs.Empty);
            }
        }

        public int PageCount
        {
            get { return strony.Count; }
        }

        /// <summary>
        /// Utworzenie stron podglądu przez wydruk dokumentu do PreviewPrintController
        /// </summary>
        public void RefreshPreview()
        {
            // Old bitmaps are disposed before being dropped, because each one holds unmanaged
            // memory.
            foreach (Image img in strony) img.Dispose();
            strony.Clear();
            rozmiary.Clear();
            if (dokument != null)
            {
                // strony rysowane na obrazach w setnych cala (obraz podglądu Mono nie obraca strony poziomej)
                PageSettings ps = (PageSettings)dokument.DefaultPageSettings.Clone();
                int szer = ps.PaperSize.Width, wys = ps.PaperSize.Height;
                // The page is drawn upright in landscape by swapping the sides, so a paper size of
                // 850 by 1100 becomes an 1100 by 850 bitmap.
                if (ps.Landscape) { int t = szer; szer = wys; wys = t; }
                Margins m = ps.Margins;
                Rectangle strona = new Rectangle(0, 0, szer, wys);
                // The margin rectangle becomes MarginBounds for the page handler, and the full
                // bitmap becomes PageBounds.
                Rectangle margines = new Rectangle(m.Left, m.Top, szer - m.Left - m.Right, wys - m.Top - m.Bottom);
                // Begin, pages and end are raised in the order a real print job uses, so handlers
                // that reset their state in BeginPrint work here too.
                Wywolaj("OnBeginPrint", new PrintEventArgs());
                PrintPageEventArgs e;
                do
                {
                    Bitmap bmp = new Bitmap(szer, wys);
                    // 100 dpi makes one bitmap pixel one hundredth of an inch, the unit that print
                    // handlers draw in.
                    bmp.SetResolution(100, 100);
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.Clear(Color.White);
                        e = new PrintPageEventArgs(g, margines, strona, ps);
                        Wywolaj("OnPrintPage", e);
                    }
                    strony.Add(bmp);
                    rozmiary.Add(strona.Size);
                } while (e.HasMorePages && !e.Cancel);
                Wywolaj("OnEndPrint", new PrintEventArgs());
            }
            // Keeps the start page valid after the page count changes, then lays out again and
            // announces both changes.
            stronaStart = Math.Max(0, Math.Min(stronaStart, strony.Count - 1));
            UstawUklad();
            if (PageCountChanged != null) PageCountChanged(this, EventArgs.Empty);
            if (StartPageChanged != null) StartPageChanged(this, EventArgs.Empty);
        }

        // Zdarzenia wydruku dokumentu (metody chronione PrintDocument)
        private void Wywolaj(string metoda, EventArgs e)
        {
            try
            {
                // OnBeginPrint, OnPrintPage and OnEndPrint are protected on PrintDocument, so
                // reflection is the only way to raise the document's events from here.
                typeof(PrintDocument).GetMethod(metoda, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(dokument, new object[] { e });
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                // Rethrows the handler's own exception instead of the reflection wrapper, so
                // callers see the real error.
                throw ex.InnerException;
            }
        }

        // Rozmiar strony na ekranie (piksele) przy zoom
        private Size RozmiarStrony(int nr)
        {
            // Fallback size used when the page number has no measured size.
            Size s = nr < rozmiary.Count ? rozmiary[nr] : new Size(827, 1169);
            using (Graphics g = CreateGraphics())
            {
                // Hundredths of an inch become pixels at the screen's DPI and then scale by zoom.
                // For example, a width of 850 at 96 dpi and zoom 0.5 gives 408 pixels.
                return new Size((int)(s.Width * g.DpiX / 100 * zoom), (int)(s.Height * g.DpiY / 100 * zoom));
            }
        }

        // Zoom z trybu i obszar przewijania
        private void UstawUklad()
        {
            // In Custom mode the zoom comes from the Zoom setter and is left alone here.
            if (strony.Count > 0 && trybZoom != ZoomMode.Custom)
            {
                Size s = rozmiary[stronaStart];
                double dpi;
                using (Graphics g = CreateGraphics()) dpi = g.DpiX / 100.0;
                double pw = s.Width * dpi, ph = s.Height * dpi;
                // Usable area inside the margins, at least 1 pixel so the divisions below never
                // divide by zero or go negative.
                double w = Math.Max(1, ClientSize.Width - 2 * MARGINES);
                double h = Math.Max(1, ClientSize.Height - 2 * MARGINES);
                // Example: a 800x600 client and an 850x1100 page at 96 dpi give pw 816, ph 1056, w
                // 784 and h 584. FullPage then gives Min(0.96, 0.553) = 0.553. PageWidth leaves
                // room for a vertical scrollbar, and TwoPages fits two widths plus one margin.
                if (trybZoom == ZoomMode.ActualSize) zoom = 1;
                else if (trybZoom == ZoomMode.PageWidth) zoom = (w - SystemInformation.VerticalScrollBarWidth) / pw;
                else if (trybZoom == ZoomMode.TwoPages) zoom = Math.Min((w - MARGINES) / (2 * pw), h / ph);
                else zoom = Math.Min(w / pw, h / ph);
            }
            Size r = strony.Count > 0 ? RozmiarStrony(stronaStart) : Size.Empty;
            // Two pages are shown only when a page follows the start page.
            int ile = trybZoom == ZoomMode.TwoPages && stronaStart + 1 < strony.Count ? 2 : 1;
            // Only modes that can be larger than the window get a scroll area; the fitting modes
            // clear it.
            AutoScrollMinSize = trybZoom == ZoomMode.ActualSize || trybZoom == ZoomMode.Custom || trybZoom == ZoomMode.PageWidth
                ? new Size(ile * r.Width + (ile + 1) * MARGINES, r.Height + 2 * MARGINES) : Size.Empty;
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UstawUklad();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (strony.Count == 0) return;
            int ile = trybZoom == ZoomMode.TwoPages && stronaStart + 1 < strony.Count ? 2 : 1;
            Size r = RozmiarStrony(stronaStart);
            // Total width of the shown pages plus the gap between them, used to centre them.
            int calosc = ile * r.Width + (ile - 1) * MARGINES;
            // The pages are centred but never closer than MARGINES to the edge. AutoScrollPosition
            // is zero or negative, so adding it shifts the pages as the user scrolls.
            int x = Math.Max(MARGINES, (ClientSize.Width - calosc) / 2) + AutoScrollPosition.X;
            int y = Math.Max(MARGINES, (ClientSize.Height - r.Height) / 2) + AutoScrollPosition.Y;
            for (int i = 0; i < ile; i++)
            {
                Rectangle rp = new Rectangle(x + i * (r.Width + MARGINES), y, r.Width, r.Height);
                e.Graphics.FillRectangle(Brushes.White, rp);
                e.Graphics.DrawImage(strony[stronaStart + i], rp);
                e.Graphics.DrawRectangle(Pens.Black, rp);
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Marks the paging keys as input keys so they reach OnKeyDown instead of being taken
            // for dialog navigation.
            if (keyData == Keys.PageUp || keyData == Keys.PageDown || keyData == Keys.Home || keyData == Keys.End) return true;
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // The StartPage setter clamps, so PageUp on the first page or PageDown on the last
            // page does nothing.
            if (e.KeyCode == Keys.PageDown) StartPage++;
            else if (e.KeyCode == Keys.PageUp) StartPage--;
            else if (e.KeyCode == Keys.Home) StartPage = 0;
            else if (e.KeyCode == Keys.End) StartPage = PageCount - 1;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Taking focus on a click lets the paging keys reach this control.
            Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The page bitmaps are owned by this control, so they are released with it.
                foreach (Image img in strony) img.Dispose();
                strony.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
