/*
 * Checks connection handling, error reporting, parameter checks and id conversion of the accessor.
 * Contacts wraps getFolderItems, returns the display names and gives the row ids through out.
 * Tests connect through the StandIn box, some with an SMTP address or a wrong password. Several
 * read GetResult after a call to see the result code, EWS error and description kept from it.
 * ConnectionInformation is tested on its own, without a box, for how Update merges values and
 * picks credentials.
 */
using System;
using System.Linq;
using System.Net;
using TelnoLor;
using TelnoLor.localhost;
using Xunit;

namespace Backend.Tests
{
    public class RulesTests : IDisposable
    {
        readonly StandIn box = new StandIn();

        public void Dispose()
        {
            box.Dispose();
        }

        static string[] Contacts(CPPExAcc.CPPExAccIfcImpl acc, string folder, bool isPublic, string prefix, out string[] ids)
        {
            string[] names = null, emails = null, members = null;
            int[] types = null;
            ids = null;
            // Any nonzero result fails the calling test.
            Assert.Equal(0, acc.getFolderItems(folder, isPublic, prefix, 100, ref ids, ref names, ref emails, ref types, ref members));
            return names;
        }

        [Fact]
        public void ConnectWithAWrongPasswordShowsTheFailureInGetResult()
        {
            string[] ids;
            var acc = box.Connect();
            // The good connection finds the one contact starting with "b".
            Assert.Equal(new[] { "Baker, Bill (bill.baker@fabrikam.example)" }, Contacts(acc, "contacts", false, "b", out ids));
            // After a success, GetResult reports RC_NO_ERROR.
            Assert.Equal(CPPExAcc.MwResultCode.RC_NO_ERROR, acc.GetResult().ResCode);

            // The same box with an empty SMTP address and a wrong password makes the HTTP request
            // fail.
            var wrong = box.Connect("", "not-the-password");
            string[] names = null, emails = null, members = null;
            int[] types = null;
            // The call returns 1, and the exception text is stored in Description after the method
            // name.
            Assert.Equal(1, wrong.getFolderItems("contacts", false, "b", 100, ref ids, ref names, ref emails, ref types, ref members));
            Assert.Equal(CPPExAcc.MwResultCode.RC_ERR_EXCEPTION, wrong.GetResult().ResCode);
            // Mono's text leaves the status unfilled: "The request failed with HTTP status {0}: {1}."
            Assert.StartsWith(" GetFolderItems The request failed with HTTP status", wrong.GetResult().Description);
            // A fresh accessor given 9 as its ConnectionType fails InitConnection with
            // RC_ERR_UNKNOWN.
            Assert.Equal(CPPExAcc.MwResultCode.RC_ERR_UNKNOWN, new CPPExAcc.CPPExAccIfcImpl().InitConnection(CPPExAcc.VersionType.RTM,
                (CPPExAcc.ConnectionType)9, "", "", "alice", "alice-pw", ""));
        }

        [Fact]
        public void TodayCallsCheckTheirParametersAndTheZone()
        {
            var acc = box.Connect();
            string[] s1 = null, s2 = null, s3 = null, s4 = null, s5 = null;
            DateTime[] d1 = null, d2 = null;
            int[] n1 = null, n2 = null, n3 = null, n4 = null;
            string text = null;
            DateTime today = DateTime.MinValue;
            // The lambdas hold every ref array and fix the other arguments, leaving only the ones
            // under test: zone, show, sort and max for tasks.
            Func<string, int, int, int, int> tasks = (zone, show, sort, max) => acc.getOWATodayTasksFolderItems(zone, 1031, "", show, sort, true, 0, true, max,
                ref s1, ref s2, ref s3, ref d1, ref d2, ref s4, ref n1, ref n2, ref n3);
            Func<string, int, int> calendar = (zone, days) => acc.getOWATodayCalendarFolderItems(zone, 1031, "", days,
                ref s1, ref s2, ref s3, ref d1, ref d2, ref s4, ref s5, ref n1, ref n2, ref n3, ref n4);

            // Each call has one bad argument (an empty zone, show 4, sort 5, max 0, show -1), and
            // each returns 1.
            Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { tasks("", 0, 0, 10), tasks(StandIn.Zone, 4, 0, 10), tasks(StandIn.Zone, 0, 5, 10),
                tasks(StandIn.Zone, 0, 0, 0), tasks(StandIn.Zone, -1, 0, 10) });
            // Likewise an empty zone, zero days, an empty zone for the date, an empty item id and
            // an empty folder list all give 1.
            Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { calendar("", 1), calendar(StandIn.Zone, 0), acc.getOWATodayTodayDate("", 1031, "", ref text, ref today),
                acc.updateOWATodayTaskFolderItemCompleteness(StandIn.Zone, "", "key", true), acc.getOWATodayMailboxFoldersInfo(new string[0], "", "", ref s1, ref s2, ref n1, ref n2) });
            // GetResult holds the outcome of the last of these calls.
            Assert.Equal(CPPExAcc.MwResultCode.RC_ERR_INVALID_PARAM, acc.GetResult().ResCode);

            // A zone name the system does not know.
            const string unknown = "Mars/Olympus_Mons";
            // An unknown zone gives 2, not 1, on all four calls.
            Assert.Equal(new[] { 2, 2, 2, 2 }, new[] { tasks(unknown, 0, 0, 10), calendar(unknown, 1), acc.getOWATodayTodayDate(unknown, 1031, "", ref text, ref today),
                acc.updateOWATodayTaskFolderItemCompleteness(unknown, "id", "key", true) });
            // The result code and the zone named in Description come from the last of these calls.
            Assert.Equal(CPPExAcc.MwResultCode.RC_ERR_FAILED_RETRIEVE_INFO, acc.GetResult().ResCode);
            Assert.Contains(unknown, acc.GetResult().Description);
            Assert.Null(s3);   // no output on any of these
        }

        [Fact]
        public void AnSmtpAddressWithAtOpensThatMailbox()
        {
            string[] ids;
            // An SMTP address containing '@' opens that mailbox, so the contacts, tree, calendar
            // and tasks below are all read from it.
            var acc = box.Connect("bob@example.com");
            Assert.Equal(new[] { "Green, Greg (greg.green@contoso.example)" }, Contacts(acc, "contacts", false, "", out ids));

            string[] names = null, folderIds = null, subjects = null, locations = null, keys = null, dueTexts = null;
            int[] depths = null, types = null, flags = null, overdue = null, complete = null;
            DateTime[] starts = null, ends = null;
            // This mailbox's tree has five top-level folders and no search folder.
            Assert.Equal(0, acc.retrieveMailboxFolderTree("", ref names, ref folderIds, ref depths, ref types));
            Assert.Equal(new[] { "Bob's Calendar", "Contacts", "Tasks", "Inbox", "Drafts" }, names);
            Assert.Equal(0, acc.getCalendarItems(StandIn.Zone, "", 0, "", "", false, false, false, 0, 0, 10,
                ref ids, ref subjects, ref locations, ref starts, ref ends, ref flags));
            Assert.Equal(new[] { "Budget planning" }, subjects);
            Assert.Equal(0, acc.getOWATodayTasksFolderItems(StandIn.Zone, 1031, "", 0, 0, true, 0, true, 10,
                ref ids, ref keys, ref subjects, ref starts, ref ends, ref dueTexts, ref overdue, ref complete, ref flags));
            Assert.Equal(new[] { "Review budget" }, subjects);

            // Without '@' the SMTP argument is ignored: the user's own mailbox.
            Assert.Equal("Adams, Anna (anna.adams@contoso.example)", Contacts(box.Connect("bob"), "contacts", false, "", out ids)[0]);
        }

        [Fact]
        public void GetFolderItemsConvertsEwsIdsToOwaIds()
        {
            var acc = box.Connect();
            string[] ids;
            // Finds an item's EWS id by its subject in a list of folder items.
            Func<ItemType[], string, string> ewsId = (items, subject) => items.Single(i => i.Subject == subject).ItemId.Id;

            ItemType[] contacts = box.Items(DistinguishedFolderIdNameType.contacts);
            Contacts(acc, "contacts", false, "a", out ids);
            // Private rows use StandIn.OwaId of the EWS id with 17 for contacts and 18 for the
            // list. The two Anna Adams rows share one id.
            Assert.Equal(new[] { StandIn.OwaId(ewsId(contacts, "Anna Adams"), 17), StandIn.OwaId(ewsId(contacts, "Anna Adams"), 17),
                StandIn.OwaId(ewsId(contacts, "Alpha Team"), 18), StandIn.OwaId(ewsId(contacts, "Al Avery"), 17) }, ids);

            // Public folder items: PSI.{folder OWA id}.{item OWA id}, built locally from a folder id or by ConvertId for the root.
            string[] names = null, folderIds = null;
            int[] types = null;
            // The public folder id is found by name, as in the listing tests.
            Assert.Equal(0, acc.retrieveFolders("publicfoldersroot", (CPPExAcc.MwFolderId)(-1), false, ref names, ref folderIds, ref types, 1));
            string folder = folderIds[Array.IndexOf(names, "Company Contacts")];
            ItemType[] company = box.Items(new FolderIdType { Id = folder });
            Contacts(acc, folder, true, "", out ids);
            // Each id joins "PSI.", the folder's OWA form made with 1, and the item's made with
            // 17, or with 18 for the list Everyone.
            Assert.Equal(new[] { "Dana Dalton", "Eve Evans", "Everyone" }.Select(s => "PSI." + StandIn.OwaId(folder, 1) + "." + StandIn.OwaId(ewsId(company, s), (byte)(s == "Everyone" ? 18 : 17))), ids);

            // The public root holds exactly one item.
            ItemType rita = box.Items(DistinguishedFolderIdNameType.publicfoldersroot).Single();
            Contacts(acc, "publicfoldersroot", true, "", out ids);
            // The folder part is built from the item's ParentFolderId, because the argument was
            // the name publicfoldersroot and not an id.
            Assert.Equal(new[] { "PSI." + StandIn.OwaId(rita.ParentFolderId.Id, 1) + "." + StandIn.OwaId(rita.ItemId.Id, 17) }, ids);
        }

        [Fact]
        public void ConnectionInformationUpdateKeepsEarlierValuesAndPicksTheCredentials()
        {
            // With no user set yet, GetCredentials gives the process's default credentials.
            var info = new CPPExAcc.ConnectionInformation(CPPExAcc.ConnectionType.CT_LOGON);
            Assert.Same(CredentialCache.DefaultCredentials, info.GetCredentials());

            // An address with '@' sets openSomebodyElseMailbox and is kept for GetSMTP.
            info.Update(CPPExAcc.ConnectionType.CT_LOGON, "http://127.0.0.1:1/ews/exchange.asmx", "bob@example.com", "alice", "pw", "EXAMPLE");
            Assert.True(info.openSomebodyElseMailbox);
            Assert.Equal("bob@example.com", info.GetSMTP());

            // Empty url, user, password and domain keep the earlier values. "bob", which has no
            // '@', clears the SMTP address and the flag.
            info.Update(CPPExAcc.ConnectionType.CT_RSA, "", "bob", "", "", "");
            Assert.Equal(CPPExAcc.ConnectionType.CT_RSA, info.ConnectType);
            Assert.Equal("http://127.0.0.1:1/ews/exchange.asmx", info.Url);
            Assert.False(info.openSomebodyElseMailbox);
            Assert.Null(info.GetSMTP());
            // With a user kept, GetCredentials builds a NetworkCredential from the stored user,
            // password and domain.
            var credential = (NetworkCredential)info.GetCredentials();
            Assert.Equal(new[] { "alice", "pw", "EXAMPLE" }, new[] { credential.UserName, credential.Password, credential.Domain });

            // Credentials equal to the default ones mean the process's own.
            info.Update(CPPExAcc.ConnectionType.CT_LOGON, "", "", "userName", "password", "root");
            // The result is the same object as the defaults, not a NetworkCredential.
            Assert.Same(CredentialCache.DefaultCredentials, info.GetCredentials());
        }

        [Fact]
        public void AnErrorResponseGivesRc3AndTheResponseInGetResult()
        {
            var acc = box.Connect();
            // Well-formed in the stand-in's layout, but no folder has serial 0xFFFF.
            string unknown = Convert.ToBase64String(new byte[] { 0, 1, 12, 0, (byte)'E', (byte)'w', (byte)'s', (byte)'S', 0, 0, 0xFF, 0xFF, 0, 0, 0, 0 });
            string[] ids = null, subjects = null, locations = null;
            DateTime[] starts = null, ends = null;
            int[] recurring = null;
            // That id, passed as the folder, makes the server answer with an error response, and
            // the call returns 3.
            Assert.Equal(3, acc.getCalendarItems(StandIn.Zone, unknown, 0, "", "", false, false, false, 0, 0, 10,
                ref ids, ref subjects, ref locations, ref starts, ref ends, ref recurring));
            CPPExAcc.MwResult result = acc.GetResult();
            Assert.Equal(CPPExAcc.MwResultCode.RC_ERR_FAILED_RETRIEVE_INFO, result.ResCode);
            // The EWS response code is stored as its ResponseCodeType value, and the response XML
            // goes to Description.
            Assert.Equal((int)ResponseCodeType.ErrorFolderNotFound, result.nEWSErrorID);
            Assert.Contains("<ResponseCode>ErrorFolderNotFound</ResponseCode>", result.Description);
            // No output array is written on failure.
            Assert.Null(subjects);
        }
    }
}
