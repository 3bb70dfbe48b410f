/*
 * Asks the Windows shell for the icon it associates with a file's extension and returns it as a
 * managed Icon. The name is reduced to "*" plus the extension and passed with
 * SHGFI_USEFILEATTRIBUTES, so the file need not exist and only the extension matters. The
 * unmanaged icon handle is copied into a cloned Icon and then destroyed, so the caller owns and
 * disposes the returned copy.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Norvedex
{
    /// <summary>
    /// Sequential layout mirrors the shell's SHFILEINFO; the 260 and 80 sizes set the fixed
    /// character buffers, and with no CharSet on the imports the strings marshal as ANSI.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SHFILEINFO
    {
        public IntPtr hIcon;
        public IntPtr iIcon;
        public uint dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    };

    public static class FileIconLoader
    {
        // We need the unmanaged call to the shell to retrieve
        // the associated icon with the file
        [DllImport("shell32.dll")]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes,
            ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        // Some constants we need
        private const uint SHGFI_ICON = 0x000000100;
        private const uint SHGFI_LARGEICON = 0x000000000;
        private const uint SHGFI_SMALLICON = 0x000000001;
        private const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;
        private const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;

        public static Icon GetFileIcon(string fileName, bool largeIcon)
        {
            string Ext = "";

            try
            {
                Ext = Path.GetExtension(fileName);
            }
            catch
            {
                // An extension that cannot be extracted yields null instead of an exception.
                return null;
            }


            // A name with no extension becomes just "*".
            fileName = "*" + Ext;

            SHFILEINFO shinfo = new SHFILEINFO();
            if (largeIcon)
            {
                SHGetFileInfo(fileName, FILE_ATTRIBUTE_NORMAL,
                    ref shinfo, (uint)Marshal.SizeOf(shinfo),
                    SHGFI_LARGEICON | SHGFI_USEFILEATTRIBUTES | SHGFI_ICON);
            }
            else
            {
                SHGetFileInfo(fileName, FILE_ATTRIBUTE_NORMAL,
                    ref shinfo, (uint)Marshal.SizeOf(shinfo),
                    SHGFI_SMALLICON | SHGFI_USEFILEATTRIBUTES | SHGFI_ICON);
            }
            try
            {
                // Cloning gives a copy that outlives the handle destroyed in finally; any
                // exception while wrapping or cloning returns null.
                using (Icon icon = System.Drawing.Icon.FromHandle(shinfo.hIcon))
                    return (Icon)icon.Clone();
            }
            catch
            {
                return null;
            }
            finally
            {
                if (shinfo.hIcon != IntPtr.Zero)
                    DestroyIcon(shinfo.hIcon);
            }

        }
    }
}
