/*
 * Checks the folder and contact listings of the accessor against a fixed mailbox. The calls tested
 * are getFolderItems for private and public contacts, retrieveFolders, retrieveCalendarFolders and
 * retrieveMailboxFolderTree. Each test gets a fresh StandIn box and connection from the
 * constructor, and the box is released in Dispose. Public folder ids are never written into the
 * tests. They are found by calling retrieveFolders on publicfoldersroot and looking the folder up
 * by its display name.
 */
using System;
using System.Linq;
using TelnoLor;
using Xunit;

namespace Backend.Tests
{
    public class ContactsAndFoldersTests : IDisposable
    {
        readonly StandIn box = new StandIn();
        readonly CPPExAcc.CPPExAccIfcImpl acc;

        public ContactsAndFoldersTests()
        {
            acc = box.Connect();
        }

        public void Dispose()
        {
            box.Dispose();
        }

        [Fact]
        public void GetFolderItemsListsContactsByPrefixOneRowPerAddressAndListMembersOnTheListsRow()
        {
            string[] ids = null, names = null, emails = null, members = null;
            int[] types = null;
            // Prefix "a" in the private contacts folder. A contact with two addresses gives two
            // rows named "Last, First (address)", and a distribution list gives one row with an
            // empty email.
            Assert.Equal(0, acc.getFolderItems("contacts", false, "a", 100, ref ids, ref names, ref emails, ref types, ref members));
            Assert.Equal(new[] { "Adams, Anna (anna.adams@contoso.example)", "Adams, Anna (anna@home.example)", "Alpha Team",
                "Avery, Al (al.avery@fabrikam.example)" }, names);
            Assert.Equal(new[] { "anna.adams@contoso.example", "anna@home.example", "", "al.avery@fabrikam.example" }, emails);
            // Type 1 marks the list row and 0 marks a contact address row.
            Assert.Equal(new[] { 0, 0, 1, 0 }, types);
            // Members stay empty for every row here, the private list included; only the public
            // list below returns its members.
            Assert.Equal(new[] { "", "", "", "" }, members);
            Assert.Equal(4, ids.Length);
            // Both Anna Adams rows share an id because both come from one contact.
            Assert.Equal(ids[0], ids[1]);

            string[] folderNames = null, folderIds = null;
            int[] folderTypes = null;
            // -1 is cast to MwFolderId, which is not one of the named members used elsewhere. The
            // listing serves only to find the id of "Company Contacts".
            Assert.Equal(0, acc.retrieveFolders("publicfoldersroot", (CPPExAcc.MwFolderId)(-1), false, ref folderNames, ref folderIds, ref folderTypes, 1));
            string companyContacts = folderIds[Array.IndexOf(folderNames, "Company Contacts")];

            ids = names = emails = members = null;
            types = null;
            // isPublic is true with an empty prefix, so the whole public folder is listed.
            Assert.Equal(0, acc.getFolderItems(companyContacts, true, "", 100, ref ids, ref names, ref emails, ref types, ref members));
            Assert.Equal(new[] { "Dalton, Dana (dana.dalton@example.com)", "Evans, Eve (eve.evans@example.com)", "Everyone" }, names);
            Assert.Equal(new[] { 0, 0, 1 }, types);
            // A list's members come as one string of name and address values, each ended by '\r'.
            // Two members give four values and four carriage returns.
            Assert.Equal(new[] { "", "", "Alice Adams\ralice@example.com\rDana Dalton\rdana.dalton@example.com\r" }, members);
        }

        [Fact]
        public void RetrieveFoldersListsContactsFoldersDeepOrAllFoldersShallow()
        {
            string[] names = null, ids = null;
            int[] types = null;
            // A deep search from Contacts finds Contacts itself and its subfolder Suppliers, both
            // of type 2.
            Assert.Equal(0, acc.retrieveFolders("contacts", CPPExAcc.MwFolderId.FID_CONTACTS, true, ref names, ref ids, ref types, 0));
            Assert.Equal(new[] { "Contacts", "Suppliers" }, names);
            Assert.Equal(new[] { 2, 2 }, types);

            names = ids = null;
            types = null;
            Assert.Equal(0, acc.retrieveFolders("contacts", (CPPExAcc.MwFolderId)(-1), false, ref names, ref ids, ref types, 1));
            // The shallow listing gives the ten top-level folders in mailbox order. Only Contacts
            // has type 2, and the search folder Unread Mail is reported as 0, like the mail
            // folders.
            Assert.Equal(new[] { "Calendar", "Contacts", "Tasks", "Inbox", "Drafts", "Outbox", "Deleted Items", "Sent Items", "Notes", "Unread Mail" }, names);
            Assert.Equal(new[] { 0, 2, 0, 0, 0, 0, 0, 0, 0, 0 }, types);
            // Distinct ids show that each folder gets its own id.
            Assert.Equal(10, ids.Distinct().Count());
        }

        [Fact]
        public void RetrieveCalendarFoldersFindsTheAppointmentFoldersAtAnyDepth()
        {
            string[] names = null, ids = null;
            // Team Calendar lies one level below Calendar. Birthdays is absent even though the
            // tree below reports it as FTY_CALENDAR.
            Assert.Equal(0, acc.retrieveCalendarFolders(ref names, ref ids));
            Assert.Equal(new[] { "Calendar", "Team Calendar" }, names);
            Assert.Equal(2, ids.Distinct().Count());
        }

        [Fact]
        public void RetrieveMailboxFolderTreeGivesDepthsAndTypes()
        {
            string[] names = null, ids = null;
            int[] depths = null, types = null;
            // An empty id walks the whole mailbox; depth counts levels below the start, so Archive
            // under Inbox > Projects is at 2.
            Assert.Equal(0, acc.retrieveMailboxFolderTree("", ref names, ref ids, ref depths, ref types));
            // Name, depth and the MwFolderType name are joined per row, so one comparison covers
            // all three arrays and their order.
            Assert.Equal(new[] { "Calendar 0 FTY_CALENDAR", "Team Calendar 1 FTY_CALENDAR", "Birthdays 1 FTY_CALENDAR",
                "Contacts 0 FTY_CONTACTS", "Suppliers 1 FTY_CONTACTS", "Tasks 0 FTY_TASKS",
                "Inbox 0 FTY_FOLDER", "Projects 1 FTY_FOLDER", "Archive 2 FTY_FOLDER", "Drafts 0 FTY_FOLDER", "Outbox 0 FTY_FOLDER",
                "Deleted Items 0 FTY_FOLDER", "Sent Items 0 FTY_FOLDER", "Notes 0 FTY_FOLDER", "Unread Mail 0 FTY_SEARCH" },
                names.Select((n, i) => n + " " + depths[i] + " " + (CPPExAcc.MwFolderType)types[i]));

            // Below a given folder the depths start again at 0.
            string inbox = ids[Array.IndexOf(names, "Inbox")];
            // The same ref arrays are passed again and replaced, so only the Inbox subtree is
            // checked.
            Assert.Equal(0, acc.retrieveMailboxFolderTree(inbox, ref names, ref ids, ref depths, ref types));
            Assert.Equal(new[] { "Projects 0", "Archive 1" }, names.Select((n, i) => n + " " + depths[i]));
        }
    }
}
