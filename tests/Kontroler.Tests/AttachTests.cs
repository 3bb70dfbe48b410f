using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Norvedex;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Kontroler.Tests
{
    // Attachments, scanning and mail (J13, J14) through FunSkaner on a database made by the program.
    [Collection("Baza")]
    public class AttachTests
    {
        // the document table: its files are in <Dokumenty>_pliki
        private const string Dokumenty = "zak_dokumenty", Tablica = Dokumenty + "_pliki";
        /// <summary>
        /// These image lists are passed to every FunSkaner call that fills a list; no test checks
        /// the icons in them.
        /// </summary>
        private readonly ImageList lista16 = new ImageList(), lista32 = new ImageList();

        public AttachTests()
        {
            // FolderTemp is set only when it is empty, so a folder chosen earlier in the run is
            // kept. It ends with a backslash because file names are appended straight to it, as
            // the TIFF test does with "skan.pdf".
            if (ParProg.FolderTemp.Length == 0)
            {
                ParProg.FolderTemp = Path.GetTempPath() + "Kontroler" + @"\";
                Directory.CreateDirectory(ParProg.FolderTemp);
            }
            // xUnit builds a new instance for each test, so this resets the flag that
            // SkanJakoPdfDodanyDoListy turns on.
            ParProg.SkanerPDF = false;
        }

        private static string PlikTestowy(string nazwa, int rozmiar)
        {
            // Each file gets its own GUID folder, so the name passed in (faktura.pdf, a.txt) is
            // kept exactly and runs cannot collide.
            string plik = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), nazwa);
            Directory.CreateDirectory(Path.GetDirectoryName(plik));
            byte[] dane = new byte[rozmiar];
            // Seeding with the size makes the contents repeatable for a given size. A size of 0
            // gives an empty file that the caller then overwrites.
            new Random(rozmiar).NextBytes(dane);
            File.WriteAllBytes(plik, dane);
            return plik;
        }

        private ListView Wklej(params string[] pliki)
        {
            ListView lista = new ListView();
            // With copy set to true, the data stays on the clipboard after the call;
            // ListaWklejPlik then takes the file-drop list from there, as a paste would.
            Clipboard.SetDataObject(new DataObject(DataFormats.FileDrop, pliki), true);
            FunSkaner.ListaWklejPlik(lista, lista16, lista32);
            return lista;
        }

        // Mono selects items only in a list that has its window handle, as on the cards.
        private ListView Odczyt(long id)
        {
            ListView lista = new ListView();
            // Reading Handle creates the window; the assertion forces that read to happen before
            // the list is filled.
            Assert.NotEqual(IntPtr.Zero, lista.Handle);
            FunSkaner.DokumentPlikiOdczyt(Tablica, "zak_id", id, lista, lista16, lista32);
            return lista;
        }

        [Fact]
        public void DodanyPlikZapisanyZDokumentemIOdczytanyBajtWBajt()
        {
            TestBaza.Nowa();
            string plik = PlikTestowy("faktura.pdf", 300000);
            Assert.True(FunSkaner.DokumentPlikiZapisz(true, Tablica, "zak_id", 7, Wklej(plik)));

            ListView lista = Odczyt(7);
            // The shown text is the file name without its extension.
            Assert.Equal(new[] { "faktura" }, lista.Items.Cast<ListViewItem>().Select(i => i.Text));
            lista.Items[0].Selected = true;
            // The item is selected first; the first path returned is then compared byte for byte
            // with the original.
            string kopia = FunSkaner.ListaPlikiTmp(lista, Dokumenty)[0];
            Assert.Equal(File.ReadAllBytes(plik), File.ReadAllBytes(kopia));
            // Files saved under id 7 must not appear under another id.
            Assert.Empty(Odczyt(8).Items);
        }

        [Fact]
        public void ZmianaNazwyIUsuniecieZapisaneWBazie()
        {
            TestBaza.Nowa();
            FunSkaner.DokumentPlikiZapisz(true, Tablica, "zak_id", 9, Wklej(PlikTestowy("a.txt", 10), PlikTestowy("b.txt", 20)));
            ListView lista = Odczyt(9);
            // The tags mark the edits for the next save. The renamed item is tagged "E" and the
            // other "X", and afterwards only the renamed one remains, so "X" leads to removal.
            lista.Items[0].Text = "nowa nazwa";
            lista.Items[0].Tag = "E";
            lista.Items[1].Tag = "X";
            Assert.True(FunSkaner.DokumentPlikiZapisz(true, Tablica, "zak_id", 9, lista));

            lista = Odczyt(9);
            Assert.Equal(new[] { "nowa nazwa" }, lista.Items.Cast<ListViewItem>().Select(i => i.Text));
            // Sub-item 5 holds the stored file name: the new text plus the original .txt
            // extension.
            Assert.Equal("nowa nazwa.txt", lista.Items[0].SubItems[5].Text);
        }

        [Fact]
        public void WklejoneLaczeZapisaneJakoPlikLnk()
        {
            TestBaza.Nowa();
            ListView lista = new ListView();
            // A URL on the clipboard becomes an item stored as a .lnk named after its last path
            // segment; the first line of that file is the URL, as checked below.
            Clipboard.SetText("https://example.com/dokumenty/umowa.pdf");
            FunSkaner.ListaWklejLacze(lista, lista16, lista32);
            Assert.True(FunSkaner.DokumentPlikiZapisz(true, Tablica, "zak_id", 11, lista));

            lista = Odczyt(11);
            Assert.Equal("umowa.lnk", lista.Items[0].SubItems[5].Text);
            lista.Items[0].Selected = true;
            Assert.Equal("https://example.com/dokumenty/umowa.pdf", File.ReadAllLines(FunSkaner.ListaPlikiTmp(lista, Dokumenty)[0])[0]);
        }

        [Fact]
        public void SkanStronyWFormacieIRozmiarzeZUstawien()
        {
            ParProg.SkanerPlikFormat = "PNG";
            ParProg.SkanerDPI = "100x200";
            // The test expects this colour index to give a grey scan. It samples every 97th row of
            // the middle column and requires equal R, G and B.
            ParProg.SkanerKolorIndex = 2;
            string plik;
            Assert.True(FunSkaner.Skanuj(out plik));

            Assert.Equal(".png", Path.GetExtension(plik));
            using (Bitmap obraz = new Bitmap(new MemoryStream(File.ReadAllBytes(plik))))
            {
                Assert.Equal(ImageFormat.Png.Guid, obraz.RawFormat.Guid);
                Assert.Equal(new Size(827, 2339), obraz.Size);
                for (int y = 0; y < obraz.Height; y += 97)
                {
                    Color c = obraz.GetPixel(obraz.Width / 2, y);
                    Assert.True((c.R == c.G) && (c.G == c.B));
                }
            }
        }

        [Fact]
        public void WyborSkaneraCzytaJegoUstawienia()
        {
            // The DPI is cleared so that the assertion shows Wybierz filled it in from the chosen
            // scanner, whose resolutions start at 150 in each direction.
            ParProg.SkanerDPI = "";
            Assert.Equal("Skaner WIA (zastępczy)", FunSkaner.Wybierz());
            Assert.Equal("150x150", ParProg.SkanerDPI);
        }

        [Fact]
        public void SkanJakoPdfDodanyDoListy()
        {
            ParProg.SkanerPlikFormat = "JPG";
            ParProg.SkanerDPI = "75x75";
            // At 75 dpi the A4 scan is 620 by 877 pixels (210/25.4*75 = 620.1, 297/25.4*75 =
            // 877.0). The PDF page size in points checked below equals these pixel counts.
            ParProg.SkanerPDF = true;
            string plik;
            Assert.True(FunSkaner.Skanuj(out plik));
            ListView lista = new ListView();
            FunSkaner.ListaSkanDodaj(null, plik, "skan", lista, Dokumenty, lista16, lista32);

            string pdf = lista.Items[0].SubItems[5].Text;
            Assert.Equal(".pdf", Path.GetExtension(pdf));
            PdfSharp.Pdf.PdfDocument dokument = PdfReader.Open(pdf, PdfDocumentOpenMode.Import);
            Assert.Equal(1, dokument.PageCount);
            Assert.Equal(620, (int) dokument.Pages[0].Width.Point);
            Assert.Equal(877, (int) dokument.Pages[0].Height.Point);
        }

        private static string Poczta()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // These tests expect the mail to be written into the folder this variable names, so
            // each one gets a fresh folder holding exactly one .eml.
            Environment.SetEnvironmentVariable("KONTROLER_POCZTA", folder);
            return folder;
        }

        [Fact]
        public void ZalacznikTiffWyslanyJakoStronaPdf()
        {
            TestBaza.Nowa();
            string folder = Poczta();
            // Created empty, then overwritten below with a 300 by 200 TIFF.
            string tif = PlikTestowy("skan.tif", 0);
            using (Bitmap obraz = new Bitmap(300, 200))
            {
                obraz.Save(tif, ImageFormat.Tiff);
            }
            FunSkaner.DokumentPlikiZapisz(true, Tablica, "zak_id", 13, Wklej(tif));
            ListView lista = Odczyt(13);
            lista.Items[0].Selected = true;
            FunSkaner.ListaPlikWyslijPdf(null, lista, Dokumenty);

            Assert.Contains("Wysyłam plik: skan.pdf", File.ReadAllText(Directory.GetFiles(folder, "*.eml").Single()));
            string pdf = ParProg.FolderTemp + "skan.pdf";
            PdfSharp.Pdf.PdfDocument dokument = PdfReader.Open(pdf, PdfDocumentOpenMode.Import);
            Assert.Equal(1, dokument.PageCount);
            // The page size in points is expected to equal the TIFF's 300 by 200 pixels.
            Assert.Equal(300, (int) dokument.Pages[0].Width.Point);
            Assert.Equal(200, (int) dokument.Pages[0].Height.Point);
        }

        [Fact]
        public void MailZZalacznikiemZapisanyPrzezProgramPocztowy()
        {
            TestBaza.Nowa();
            string folder = Poczta();
            string plik = PlikTestowy("zestawienie.xlsx", 5000);
            FunSkaner.DokumentPlikiZapisz(true, Tablica, "zak_id", 12, Wklej(plik));
            ListView lista = Odczyt(12);
            lista.Items[0].Selected = true;
            FunSkaner.ListaPlikiWyslij(null, lista, Dokumenty);

            string eml = File.ReadAllText(Directory.GetFiles(folder, "*.eml").Single());
            Assert.Contains("Wysyłam plik: zestawienie.xlsx", eml);
            // The attachment body runs from the blank line after its header to the closing
            // boundary. Its base64 lines are joined before decoding and compared with the original
            // bytes.
            int poczatek = eml.IndexOf("\r\n\r\n", eml.IndexOf("Content-Disposition: attachment")) + 4;
            string zalacznik = eml.Substring(poczatek, eml.IndexOf("--=_kontroler--") - poczatek);
            Assert.Equal(File.ReadAllBytes(plik), Convert.FromBase64String(zalacznik.Replace("\r\n", "")));
        }
    }
}
