// Stand-in for megaupdate.exe, the maker's updater that FunUpdate.Wykonaj starts before the
// program closes. It only records what it was asked: one line with the time and its arguments
// (program name, new version, kind) appended to megaupdate.log beside it, then it ends.
using System;
using System.IO;

class MegaUpdate
{
    static void Main(string[] args)
    {
        string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "megaupdate.log");
        File.AppendAllText(log, DateTime.Now.ToString("s") + " \"" + string.Join("\" \"", args) + "\"" + Environment.NewLine);
    }
}
