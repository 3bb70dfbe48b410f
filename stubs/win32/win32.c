/* Stand-in for the Windows DLL functions the program calls through [DllImport]: user32
   LockWindowUpdate, kernel32 GetPrivateProfileString, shell32 SHGetFileInfo and ShellExecuteEx,
   mapi32 MAPISendMail. Built by the project into libkwin32.so and mapped by the <dllmap> entries
   of Kontroler.exe.config. Strings arrive as Mono marshals "ANSI" text: UTF-8. */
#define _GNU_SOURCE
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <sys/wait.h>
#include <time.h>
#include <unistd.h>

typedef int BOOL;
typedef uint32_t DWORD;

/* Windows paths the program builds keep their backslashes (MONO_IOMAP maps them for managed
   code only): a name that does not exist as written is tried with slashes. */
static const char *sciezka(const char *nazwa, char *bufor, size_t rozmiar)
{
    if (nazwa == NULL || access(nazwa, F_OK) == 0) return nazwa;
    snprintf(bufor, rozmiar, "%s", nazwa);
    for (char *c = bufor; *c; c++) if (*c == '\\') *c = '/';
    return bufor;
}

/* ---- user32 ---- */

static uintptr_t zablokowane;

/* One window at a time may be locked; 0 unlocks. */
BOOL LockWindowUpdate(uintptr_t okno)
{
    if (okno != 0 && zablokowane != 0) return 0;
    zablokowane = okno;
    return 1;
}

/* ---- kernel32 ---- */

static char *przytnij(char *s)
{
    while (*s == ' ' || *s == '\t') s++;
    char *k = s + strlen(s);
    while (k > s && (k[-1] == ' ' || k[-1] == '\t' || k[-1] == '\r' || k[-1] == '\n')) *--k = 0;
    return s;
}

/* Appends a name to a list of zero-ended names; returns 0 when it no longer fits. */
static int dopisz(char *bufor, DWORD rozmiar, DWORD *dlugosc, const char *s)
{
    size_t n = strlen(s) + 1;
    if (*dlugosc + n + 1 > rozmiar) return 0;
    memcpy(bufor + *dlugosc, s, n);
    *dlugosc += n;
    return 1;
}

/* Value of [sekcja] klucz=... of an .ini file, or the list of sections (sekcja NULL) or of keys
   of a section (klucz NULL), each name ended by 0 and the list by one more 0. Names are compared
   without case, values lose outer spaces and one pair of quotes; what is not found gives the
   default. Returns the number of characters copied, without the ending 0. */
DWORD GetPrivateProfileString(const char *sekcja, const char *klucz, const char *domyslna,
                              char *bufor, DWORD rozmiar, const char *plik)
{
    char p[4096], linia[4096];
    DWORD dlugosc = 0;
    int lista = (sekcja == NULL || klucz == NULL), wnetrze = 0, pelny = 1;
    if (bufor == NULL || rozmiar == 0) return 0;
    FILE *f = fopen(sciezka(plik, p, sizeof p), "r");
    while (f != NULL && fgets(linia, sizeof linia, f) != NULL) {
        char *l = przytnij(linia);
        if (*l == ';' || *l == 0) continue;
        if (*l == '[') {
            char *k = strchr(l, ']');
            if (k != NULL) *k = 0;
            wnetrze = sekcja != NULL && strcasecmp(l + 1, sekcja) == 0;
            if (sekcja == NULL && !(pelny = dopisz(bufor, rozmiar, &dlugosc, l + 1))) break;
            continue;
        }
        char *r = strchr(l, '=');
        if (!wnetrze || r == NULL) continue;
        *r = 0;
        char *nazwa = przytnij(l), *wartosc = przytnij(r + 1);
        if (klucz == NULL) {
            if (!(pelny = dopisz(bufor, rozmiar, &dlugosc, nazwa))) break;
        } else if (strcasecmp(nazwa, klucz) == 0) {
            size_t n = strlen(wartosc);
            if (n >= 2 && (wartosc[0] == '"' || wartosc[0] == '\'') && wartosc[n - 1] == wartosc[0]) {
                wartosc[n - 1] = 0;
                wartosc++;
            }
            domyslna = wartosc;
            break;
        }
    }
    if (lista) {
        if (f != NULL) fclose(f);
        if (!pelny) {
            if (rozmiar < 2) { bufor[0] = 0; return 0; }
            bufor[rozmiar - 2] = bufor[rozmiar - 1] = 0;
            return rozmiar - 2;
        }
        bufor[dlugosc] = 0;
        if (dlugosc == 0 && rozmiar > 1) bufor[1] = 0;
        return dlugosc;
    }
    snprintf(bufor, rozmiar, "%s", domyslna != NULL ? domyslna : "");
    if (f != NULL) fclose(f);
    return (DWORD) strlen(bufor);
}

/* ---- shell32 ---- */

/* No icon theme is read: the answer is "no icon" (a zero hIcon and a zero result). */
uintptr_t SHGetFileInfo(const char *plik, DWORD atrybuty, void *info, DWORD rozmiar, DWORD flagi)
{
    if (info != NULL) memset(info, 0, rozmiar);
    return 0;
}

/* SHELLEXECUTEINFO as both declarations of FunSys marshal it (ANSI strings, native pointers). */
typedef struct {
    DWORD cbSize;
    DWORD fMask;
    void *hwnd;
    const char *lpVerb;
    const char *lpFile;
    const char *lpParameters;
    const char *lpDirectory;
    int nShow;
    intptr_t hInstApp;
    void *lpIDList;
    const char *lpClass;
    void *hkeyClass;
    DWORD dwHotKey;
    void *hIcon;
    void *hProcess;
} SHELLEXECUTEINFO;

#define SE_ERR_FNF 2
#define SE_ERR_NOASSOC 31
#define ERROR_NO_ASSOCIATION 1155

static int jest_program(const char *nazwa)
{
    char p[4096];
    const char *droga = getenv("PATH");
    while (droga != NULL && *droga) {
        size_t n = strcspn(droga, ":");
        snprintf(p, sizeof p, "%.*s/%s", (int) n, droga, nazwa);
        if (access(p, X_OK) == 0) return 1;
        droga += n + (droga[n] == ':');
    }
    return 0;
}

/* Every verb ("open", "openas", "properties") hands the file to the desktop's opener,
   xdg-open, started apart from the program. */
BOOL ShellExecuteEx(SHELLEXECUTEINFO *info)
{
    char p[4096];
    if (info == NULL || info->cbSize != sizeof(SHELLEXECUTEINFO) || info->lpFile == NULL) {
        errno = EINVAL;
        return 0;
    }
    const char *plik = sciezka(info->lpFile, p, sizeof p);
    if (access(plik, F_OK) != 0) {
        info->hInstApp = SE_ERR_FNF;
        errno = ENOENT;
        return 0;
    }
    if (!jest_program("xdg-open")) {
        info->hInstApp = SE_ERR_NOASSOC;
        errno = ERROR_NO_ASSOCIATION;
        return 0;
    }
    pid_t pid = fork();
    if (pid == 0) {
        if (fork() == 0) {
            setsid();
            execlp("xdg-open", "xdg-open", plik, (char *) NULL);
        }
        _exit(0);
    }
    if (pid < 0) return 0;
    waitpid(pid, NULL, 0);
    info->hInstApp = 33;
    return 1;
}

/* ---- mapi32 ---- */

typedef struct {
    DWORD ulReserved, ulRecipClass;
    const char *lpszName, *lpszAddress;
    DWORD ulEIDSize;
    void *lpEntryID;
} MapiRecipDesc;

typedef struct {
    DWORD ulReserved, flFlags, nPosition;
    const char *lpszPathName, *lpszFileName;
    void *lpFileType;
} MapiFileDesc;

typedef struct {
    DWORD ulReserved;
    const char *lpszSubject, *lpszNoteText, *lpszMessageType, *lpszDateReceived, *lpszConversationID;
    DWORD flFlags;
    MapiRecipDesc *lpOriginator;
    DWORD nRecipCount;
    MapiRecipDesc *lpRecips;
    DWORD nFileCount;
    MapiFileDesc *lpFiles;
} MapiMessage;

#define MAPI_DIALOG 0x8
#define MAPI_E_FAILURE 2
#define MAPI_E_ATTACHMENT_NOT_FOUND 11

static void base64(FILE *f, const unsigned char *d, size_t n, int linie)
{
    static const char z[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
    for (size_t i = 0; i < n; i += 3) {
        unsigned v = d[i] << 16 | (i + 1 < n ? d[i + 1] << 8 : 0) | (i + 2 < n ? d[i + 2] : 0);
        fputc(z[v >> 18 & 63], f);
        fputc(z[v >> 12 & 63], f);
        fputc(i + 1 < n ? z[v >> 6 & 63] : '=', f);
        fputc(i + 2 < n ? z[v & 63] : '=', f);
        if (linie && (i % 57 == 54 || i + 3 >= n)) fputs("\r\n", f);
    }
}

/* A header text as an RFC 2047 UTF-8 word. */
static void slowo(FILE *f, const char *s)
{
    fputs("=?UTF-8?B?", f);
    base64(f, (const unsigned char *) s, strlen(s), 0);
    fputs("?=", f);
}

static unsigned char *wczytaj(const char *plik, size_t *n)
{
    FILE *f = fopen(plik, "rb");
    if (f == NULL) return NULL;
    fseek(f, 0, SEEK_END);
    long d = ftell(f);
    fseek(f, 0, SEEK_SET);
    unsigned char *b = malloc(d > 0 ? d : 1);
    *n = fread(b, 1, d > 0 ? d : 0, f);
    fclose(f);
    return b;
}

/* The mail program: each message is written as a .eml file (recipients, subject, text,
   attachments) into the folder named by KONTROLER_POCZTA, by default ~/Kontroler-poczta.
   A message opened for the user to finish (MAPI_DIALOG) is marked X-Unsent. */
DWORD MAPISendMail(uintptr_t sesja, uintptr_t okno, MapiMessage *m, DWORD flagi, DWORD rezerwa)
{
    char folder[4096], plik[4200], p[4096], znacznik[64];
    if (m == NULL) return MAPI_E_FAILURE;
    for (DWORD i = 0; i < m->nFileCount; i++)
        if (access(sciezka(m->lpFiles[i].lpszPathName, p, sizeof p), R_OK) != 0) return MAPI_E_ATTACHMENT_NOT_FOUND;
    const char *s = getenv("KONTROLER_POCZTA");
    if (s != NULL && *s) snprintf(folder, sizeof folder, "%s", s);
    else snprintf(folder, sizeof folder, "%s/Kontroler-poczta", getenv("HOME") ? getenv("HOME") : "/tmp");
    mkdir(folder, 0755);
    time_t t = time(NULL);
    struct tm czas;
    localtime_r(&t, &czas);
    strftime(znacznik, sizeof znacznik, "%Y%m%d-%H%M%S", &czas);
    FILE *f = NULL;
    for (int n = 1; f == NULL && n < 1000; n++) {
        snprintf(plik, sizeof plik, "%s/%s-%d.eml", folder, znacznik, n);
        f = fopen(plik, "wbx");
        if (f == NULL && errno != EEXIST) return MAPI_E_FAILURE;
    }
    if (f == NULL) return MAPI_E_FAILURE;
    strftime(znacznik, sizeof znacznik, "%a, %d %b %Y %H:%M:%S %z", &czas);
    fprintf(f, "Date: %s\r\n", znacznik);
    for (DWORD i = 0; i < m->nRecipCount; i++) {
        const char *a = m->lpRecips[i].lpszAddress ? m->lpRecips[i].lpszAddress : m->lpRecips[i].lpszName;
        if (a != NULL && strncasecmp(a, "SMTP:", 5) == 0) a += 5;
        static const char *rodzaj[] = { "From", "To", "Cc", "Bcc" };
        fprintf(f, "%s: <%s>\r\n", rodzaj[m->lpRecips[i].ulRecipClass & 3], a ? a : "");
    }
    fputs("Subject: ", f);
    slowo(f, m->lpszSubject ? m->lpszSubject : "");
    fputs("\r\nMIME-Version: 1.0\r\n", f);
    if (flagi & MAPI_DIALOG) fputs("X-Unsent: 1\r\n", f);
    fputs("Content-Type: multipart/mixed; boundary=\"=_kontroler\"\r\n\r\n", f);
    fputs("--=_kontroler\r\nContent-Type: text/plain; charset=UTF-8\r\nContent-Transfer-Encoding: 8bit\r\n\r\n", f);
    fprintf(f, "%s\r\n", m->lpszNoteText ? m->lpszNoteText : "");
    for (DWORD i = 0; i < m->nFileCount; i++) {
        const char *z = sciezka(m->lpFiles[i].lpszPathName, p, sizeof p);
        const char *nazwa = m->lpFiles[i].lpszFileName;
        if (nazwa == NULL || !*nazwa) nazwa = strrchr(z, '/') ? strrchr(z, '/') + 1 : z;
        size_t n = 0;
        unsigned char *d = wczytaj(z, &n);
        if (d == NULL) { fclose(f); unlink(plik); return MAPI_E_ATTACHMENT_NOT_FOUND; }
        fputs("--=_kontroler\r\nContent-Type: application/octet-stream\r\nContent-Transfer-Encoding: base64\r\n", f);
        fputs("Content-Disposition: attachment; filename=\"", f);
        slowo(f, nazwa);
        fputs("\"\r\n\r\n", f);
        base64(f, d, n, 1);
        free(d);
    }
    fputs("--=_kontroler--\r\n", f);
    return fclose(f) == 0 ? 0 : MAPI_E_FAILURE;
}
