/*
 * Collects recipients and attachment paths in two lists, then SendMailPopup copies them into
 * unmanaged arrays of Simple MAPI descriptors and calls MAPISendMail so the mail program opens a
 * filled compose window. The arrays are freed in a finally block whether the call returns or
 * throws. The lists are only ever added to, so a second call on the same instance repeats earlier
 * recipients and attachments.
 */
namespace Norvedex
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// New message in the default mail program through Simple MAPI (mapi32 MAPISendMail).
    /// </summary>
    internal class MAPI
    {
        /// <summary>
        /// LOGON_UI lets MAPI ask for a profile when needed and DIALOG shows the compose window
        /// instead of sending at once; the call combines both.
        /// </summary>
        private const int MAPI_LOGON_UI = 0x1;
        private const int MAPI_DIALOG = 0x8;
        private const int MAPI_TO = 1;
        /// <summary>
        /// MAPISendMail returns 0 on success and this value when the user cancels; both are
        /// returned, anything larger is thrown.
        /// </summary>
        private const int MAPI_USER_ABORT = 1;

        private readonly List<string> zalaczniki = new List<string>();
        private readonly List<string> adresaci = new List<string>();

        [DllImport("mapi32.dll")]
        private static extern int MAPISendMail(IntPtr sesja, IntPtr okno, MapiMessage wiadomosc, int flagi, int rezerwa);

        /// <summary>
        /// Declared as a class, so the by-value parameter is marshaled as a pointer to this
        /// sequential layout; field order has to match the native MapiMessage, and strings go as
        /// ANSI.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public int reserved;
            public string subject;
            public string noteText;
            public string messageType;
            public string dateReceived;
            public string conversationID;
            public int flags;
            public IntPtr originator;
            public int recipCount;
            public IntPtr recips;
            public int fileCount;
            public IntPtr files;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct MapiRecipDesc
        {
            public int reserved;
            public int recipClass;
            public string name;
            public string address;
            public int eIDSize;
            public IntPtr entryID;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct MapiFileDesc
        {
            public int reserved;
            public int flags;
            public int position;
            public string path;
            public string name;
            public IntPtr type;
        }

        public void AddAttachment(string plik)
        {
            zalaczniki.Add(plik);
        }

        public void AddRecipientTo(string adres)
        {
            adresaci.Add(adres);
        }

        /// <summary>
        /// Opens the message for the user to finish; a MAPI error (other than the user's cancel)
        /// is thrown.
        /// </summary>
        public int SendMailPopup(string temat, string tresc)
        {
            MapiMessage wiadomosc = new MapiMessage();
            wiadomosc.subject = temat;
            wiadomosc.noteText = tresc;
            wiadomosc.recipCount = adresaci.Count;
            wiadomosc.fileCount = zalaczniki.Count;
            // Every recipient is a To recipient whose address carries the SMTP: address-type
            // prefix.
            wiadomosc.recips = Tablica(adresaci, a => new MapiRecipDesc { recipClass = MAPI_TO, name = a, address = "SMTP:" + a });
            // Position -1 keeps each attachment out of the message text.
            wiadomosc.files = Tablica(zalaczniki, z => new MapiFileDesc { position = -1, path = z });
            try
            {
                // No session and no parent window are passed, so MAPI opens its own session.
                int wynik = MAPISendMail(IntPtr.Zero, IntPtr.Zero, wiadomosc, MAPI_LOGON_UI | MAPI_DIALOG, 0);
                if (wynik > MAPI_USER_ABORT)
                {
                    throw new Exception("MAPISendMail: błąd " + wynik.ToString() + ".");
                }
                return wynik;
            }
            finally
            {
                Zwolnij<MapiRecipDesc>(wiadomosc.recips, adresaci.Count);
                Zwolnij<MapiFileDesc>(wiadomosc.files, zalaczniki.Count);
            }
        }

        /// <summary>
        /// Lays the descriptors one after another in a single HGlobal block of element size times
        /// count, e.g. three 24-byte elements take 72 bytes with the third at offset 48. An empty
        /// list gives IntPtr.Zero, which matches the zero count set on the message.
        /// </summary>
        private static IntPtr Tablica<T>(List<string> lista, Func<string, T> opis)
        {
            if (lista.Count == 0)
            {
                return IntPtr.Zero;
            }
            int rozmiar = Marshal.SizeOf(typeof(T));
            IntPtr tablica = Marshal.AllocHGlobal(rozmiar * lista.Count);
            for (int i = 0; i < lista.Count; i++)
            {
                // StructureToPtr allocates native copies of the strings, so the block has to go
                // through Zwolnij, not just FreeHGlobal; false because the memory is fresh and
                // holds nothing to free.
                Marshal.StructureToPtr(opis(lista[i]), tablica + (i * rozmiar), false);
            }
            return tablica;
        }

        /// <summary>
        /// Frees each element's native strings with DestroyStructure, then the block; the count
        /// must equal the one used in Tablica, which holds because the lists do not change during
        /// the call.
        /// </summary>
        private static void Zwolnij<T>(IntPtr tablica, int liczba)
        {
            if (tablica == IntPtr.Zero)
            {
                return;
            }
            int rozmiar = Marshal.SizeOf(typeof(T));
            for (int i = 0; i < liczba; i++)
            {
                Marshal.DestroyStructure(tablica + (i * rozmiar), typeof(T));
            }
            Marshal.FreeHGlobal(tablica);
        }
    }
}
