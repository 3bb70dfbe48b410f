// Stand-in for the WIA scanner device (a flatbed with an A4 glass): it "scans" a page drawn here
// at the resolution, area, colour mode, brightness and contrast its item properties hold
// (ids 6146-6155) and hands it over in the file format asked for by its WIA format GUID.
namespace WIA
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Unlike a real WIA scanner, nothing is read from hardware. Every transfer draws the same
    /// made-up page (frame, title, current time, grey bars, a stamp) at the item's settings, and
    /// only the properties listed here exist.
    /// </summary>
    internal static class Skaner
    {
        internal const string ID = "{6BDD1FC6-810F-11D0-BEC7-08002BE2092F}\\0000";
        private const float SzerMM = 210f, WysMM = 297f;
        private static readonly object[] Rozdzielczosci = { 75, 100, 150, 200, 300, 600 };

        internal static Properties WlasciwosciUrzadzenia()
        {
            Properties p = new Properties();
            p.Dodaj(new Property(2, "Unique Device ID", ID, 0, 0, null, null));
            p.Dodaj(new Property(7, "Name", "Skaner WIA (zastępczy)", 0, 0, null, null));
            return p;
        }

        private static int Piksele(float mm, int dpi)
        {
            return (int) Math.Round(mm / 25.4f * dpi);
        }

        // The item of the glass. A new resolution selects the whole glass again; start and extent
        // are kept on the glass.
        internal static Properties WlasciwosciPowierzchni()
        {
            Properties p = new Properties();
            Property[] start = new Property[2], rozmiar = new Property[2];
            Action<Property> obszar = w =>
            {
                for (int i = 0; i < 2; i++)
                {
                    int max = Piksele(i == 0 ? SzerMM : WysMM, p[6147 + i]);
                    start[i].Ustaw(Math.Min(p[6149 + i], max - 1));
                    rozmiar[i].Ustaw(Math.Min(p[6151 + i], max - p[6149 + i]));
                }
            };
            Action<Property> rozdzielczosc = w =>
            {
                int i = w.PropertyID - 6147;
                int max = Piksele(i == 0 ? SzerMM : WysMM, p[6147 + i]);
                start[i].Ustaw(0);
                rozmiar[i].Ustaw(max);
            };
            // Writing the intent changes no other property here, whereas a WIA driver adjusts
            // related settings when the intent changes. The intent's colour mode only takes effect
            // when Przetworz reads it after drawing.
            p.Dodaj(new Property(6146, "Current Intent", 0, 0, 4, new object[] { 0, 1, 2, 4 }, w => { }));
            p.Dodaj(new Property(6147, "Horizontal Resolution", 150, 75, 600, Rozdzielczosci, rozdzielczosc));
            p.Dodaj(new Property(6148, "Vertical Resolution", 150, 75, 600, Rozdzielczosci, rozdzielczosc));
            start[0] = p.Dodaj(new Property(6149, "Horizontal Start Position", 0, 0, Piksele(SzerMM, 600), null, obszar));
            start[1] = p.Dodaj(new Property(6150, "Vertical Start Position", 0, 0, Piksele(WysMM, 600), null, obszar));
            rozmiar[0] = p.Dodaj(new Property(6151, "Horizontal Extent", Piksele(SzerMM, 150), 1, Piksele(SzerMM, 600), null, obszar));
            rozmiar[1] = p.Dodaj(new Property(6152, "Vertical Extent", Piksele(WysMM, 150), 1, Piksele(WysMM, 600), null, obszar));
            p.Dodaj(new Property(6153, "Photometric Interpretation", 0, 0, 1, null, w => { }));
            p.Dodaj(new Property(6154, "Brightness", 0, -1000, 1000, null, w => { }));
            p.Dodaj(new Property(6155, "Contrast", 0, -1000, 1000, null, w => { }));
            return p;
        }

        internal static byte[] Skanuj(Properties p, string formatID)
        {
            ImageFormat format = new ImageFormat(new Guid(formatID));
            int dpiX = p[6147], dpiY = p[6148];
            using (Bitmap obraz = new Bitmap(p[6151], p[6152], PixelFormat.Format24bppRgb))
            {
                obraz.SetResolution(dpiX, dpiY);
                using (Graphics g = Graphics.FromImage(obraz))
                {
                    g.Clear(Color.White);
                    g.TranslateTransform(-p[6149], -p[6150]);
                    g.ScaleTransform(dpiX / 25.4f, dpiY / 25.4f);
                    Strona(g);
                }
                Przetworz(obraz, p[6146], p[6153], p[6154], p[6155]);
                using (MemoryStream strumien = new MemoryStream())
                {
                    obraz.Save(strumien, format);
                    return strumien.ToArray();
                }
            }
        }

        // The page lying on the glass, in millimetres.
        private static void Strona(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Font tytul = new Font(FontFamily.GenericSansSerif, 8f, FontStyle.Bold, GraphicsUnit.Pixel))
            using (Font tekst = new Font(FontFamily.GenericSansSerif, 4f, GraphicsUnit.Pixel))
            using (Pen ramka = new Pen(Color.Black, 0.5f))
            using (Pen pieczec = new Pen(Color.Red, 1.5f))
            {
                g.DrawRectangle(ramka, 15f, 15f, SzerMM - 30f, WysMM - 30f);
                g.DrawString("FAKTURA", tytul, Brushes.Black, 25f, 25f);
                g.DrawString("Skan " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), tekst, Brushes.Black, 25f, 40f);
                for (int i = 0; i < 12; i++)
                {
                    g.FillRectangle(Brushes.Gray, 25f, 60f + (i * 9f), 100f + ((i * 37) % 50), 3f);
                }
                g.FillRectangle(Brushes.LightSteelBlue, 25f, 180f, SzerMM - 50f, 40f);
                g.DrawEllipse(pieczec, SzerMM - 70f, WysMM - 70f, 40f, 40f);
            }
        }

        // Brightness and contrast (-1000..1000), then the colour mode of the intent (2 grey,
        // 4 black and white text, else colour) and white-is-0 photometry.
        private static void Przetworz(Bitmap obraz, int intencja, int fotometria, int jasnosc, int kontrast)
        {
            Rectangle r = new Rectangle(0, 0, obraz.Width, obraz.Height);
            BitmapData dane = obraz.LockBits(r, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            byte[] b = new byte[dane.Stride * obraz.Height];
            Marshal.Copy(dane.Scan0, b, 0, b.Length);
            for (int y = 0; y < obraz.Height; y++)
            {
                for (int x = y * dane.Stride, k = x + (obraz.Width * 3); x < k; x += 3)
                {
                    for (int c = 0; c < 3; c++)
                    {
                        int v = ((((b[x + c] - 128) * (1000 + kontrast)) / 1000) + 128) + ((jasnosc * 255) / 1000);
                        b[x + c] = (byte) Math.Max(0, Math.Min(255, v));
                    }
                    if ((intencja & 6) != 0)
                    {
                        int szary = ((b[x] * 114) + (b[x + 1] * 587) + (b[x + 2] * 299)) / 1000;
                        if ((intencja & 4) != 0)
                        {
                            szary = (szary >= 128) ? 255 : 0;
                        }
                        b[x] = b[x + 1] = b[x + 2] = (byte) szary;
                    }
                    if (fotometria == 1)
                    {
                        b[x] = (byte) (255 - b[x]);
                        b[x + 1] = (byte) (255 - b[x + 1]);
                        b[x + 2] = (byte) (255 - b[x + 2]);
                    }
                }
            }
            Marshal.Copy(b, 0, dane.Scan0, b.Length);
            obraz.UnlockBits(dane);
        }
    }
}
