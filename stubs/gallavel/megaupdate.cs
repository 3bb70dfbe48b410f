// Stand-in for megaupdate.exe, the maker's updater that FunUpdate.Wykonaj starts before the
// program closes. It only records what it was asked: one line with the time and its arguments
// (program name, new version, kind) appended to megaupdate.log beside it, then it ends.
using System;
using System.IO;

class MegaUpdate
{
    static void Main(string[] args)
    {
        // The program starts it by a Windows path ("<folder>\megaupdate.exe"): its folder is taken
        // from that path with the backslash read as a separator.
        string exe = typeof(MegaUpdate).Assembly.Location.Replace('\\', Path.DirectorySeparatorChar);
        string log = Path.Combine(Path.GetDirectoryName(exe), "megaupdate.log");
        File.AppendAllText(log, DateTime.Now.ToString("s") + " \"" + string.Join("\" \"", args) + "\"" + Environment.NewLine);
    }
}
