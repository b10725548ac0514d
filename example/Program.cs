// The COM caller's part, as a VB6/ASP page would play it: connect, list the contacts whose
// FileAs starts with a prefix, print the mailbox folder tree.
// Usage: mono Example.exe <url> <user> <password> <prefix> [other mailbox's SMTP address]
using System;
using TelnoLor;

class Example
{
    static int Main(string[] args)
    {
        if (args.Length < 4)
        {
            Console.WriteLine("usage: Example.exe <url> <user> <password> <prefix> [smtp]");
            return 2;
        }
        var acc = new CPPExAcc.CPPExAccIfcImpl();
        acc.InitConnection(CPPExAcc.VersionType.SP1, CPPExAcc.ConnectionType.CT_LOGON, args[0],
            args.Length > 4 ? args[4] : "", args[1], args[2], "");

        string[] ids = null, names = null, emails = null, members = null;
        int[] types = null;
        if (acc.getFolderItems("contacts", false, args[3], 100, ref ids, ref names, ref emails, ref types, ref members) != 0)
            return Fail(acc);
        Console.WriteLine("Contacts starting with \"" + args[3] + "\":");
        for (int i = 0; ids != null && i < ids.Length; i++)
            Console.WriteLine("  " + names[i] + "\t" + emails[i]);

        string[] folderNames = null, folderIds = null;
        int[] depths = null, folderTypes = null;
        if (acc.retrieveMailboxFolderTree("", ref folderNames, ref folderIds, ref depths, ref folderTypes) != 0)
            return Fail(acc);
        Console.WriteLine("Folder tree:");
        for (int i = 0; folderNames != null && i < folderNames.Length; i++)
            Console.WriteLine(new string(' ', 2 * (depths[i] + 1)) + folderNames[i] + " (" + (CPPExAcc.MwFolderType)folderTypes[i] + ")");
        return 0;
    }

    static int Fail(CPPExAcc.CPPExAccIfcImpl acc)
    {
        Console.WriteLine("Failed: " + acc.GetResult().Description);
        return 1;
    }
}
