/*
 * Checks name resolution, drafting a mail with other mails attached, and the XML dump of a contact
 * collection. Each test uses a fresh StandIn box, connects to it inside the test, and reads the
 * box's items through box.Items. That is how the tests find EWS ids and inspect what the accessor
 * wrote. The dump test writes under a random temporary folder and deletes it in finally, even when
 * an assertion fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using TelnoLor;
using TelnoLor.localhost;
using Xunit;

namespace Backend.Tests
{
    public class ResolveAndDraftTests : IDisposable
    {
        readonly StandIn box = new StandIn();

        public void Dispose()
        {
            box.Dispose();
        }

        [Fact]
        public void ResolveNameReturnsMailboxesOnlyWithTheirContactXml()
        {
            var acc = box.Connect();
            string[] ids, names, smtp, xml;
            int[] types;
            // "a" also finds a public list and a contact in the directory.
            Assert.Equal(CPPExAcc.MwResultCode.RC_NO_ERROR, acc.ResolveName(out ids, out types, out names, out smtp, out xml, "a",
                CPPExAcc.MwResolveNameReturnName.RETURN_DISPLAYNAME, 1));
            // Only the mailbox is returned. RETURN_DISPLAYNAME gives its display name with the
            // suffix, and with 1 as the last argument a contact XML comes along.
            Assert.Equal(new[] { "Alice Adams (Sales)" }, names);
            Assert.Equal(new[] { "alice@example.com" }, smtp);
            Assert.Equal(new[] { CPPExAcc.MBXTYPE_MAILBOX }, types);
            // Multi-valued contact fields such as Children and Companies appear as Item elements
            // in their stored order.
            XElement contact = XElement.Parse(xml.Single());
            Assert.Equal("Alice Adams (Sales)", (string)contact.Element("DisplayName"));
            Assert.Equal(new[] { "Max", "Mia" }, contact.Element("Children").Elements("Item").Select(e => e.Value));
            Assert.Equal(new[] { "Example Ltd", "Example Holding" }, contact.Element("Companies").Elements("Item").Select(e => e.Value));

            Assert.Equal(CPPExAcc.MwResultCode.RC_NO_ERROR, acc.ResolveName(out ids, out types, out names, out smtp, out xml, "alice",
                CPPExAcc.MwResolveNameReturnName.Name, 0));
            Assert.Equal(new[] { "Alice Adams" }, names);
            // With 0 as the last argument the xml array still has one slot per name, and that slot
            // is null.
            Assert.Equal(new string[] { null }, xml);
        }

        [Fact]
        public void AttachEmailsMakesADraftWithTheMailsAttachedAndReturnsItsOwaId()
        {
            ItemType[] inbox = box.Items(DistinguishedFolderIdNameType.inbox);
            // One mail is picked by subject and one has no subject at all, to exercise the
            // fallback name.
            string[] mails = { inbox.Single(m => m.Subject == "Quarterly numbers").ItemId.Id, inbox.Single(m => m.Subject == null).ItemId.Id };
            string owaId = null;
            // The last argument names an attachment whose mail has no subject; owaId is filled
            // through ref.
            Assert.Equal(0, box.Connect().AttachEmails(mails, ref owaId, "(no subject)"));

            // The new draft is the only draft that has attachments.
            ItemType draft = box.Items(DistinguishedFolderIdNameType.drafts).Single(m => m.Attachments != null);
            Assert.Equal(new[] { "Quarterly numbers", "(no subject)" }, draft.Attachments.Select(a => a.Name));
            // Each attached mail's MIME content is base64. Decoding it as UTF-8 lets the test look
            // for the original body text.
            Func<int, string> mime = i => Encoding.UTF8.GetString(Convert.FromBase64String(((ItemAttachmentType)draft.Attachments[i]).Item.MimeContent.Value));
            Assert.Contains("The Q1 numbers are attached.", mime(0));
            Assert.Contains("Call me back.", mime(1));
            // The returned id equals the draft's EWS id put through StandIn.OwaId with 9.
            Assert.Equal(StandIn.OwaId(draft.ItemId.Id, 9), owaId);
        }

        [Fact]
        public void DumpWritesAContactCollectionAsXml()
        {
            // A random folder under the temp path keeps separate runs from touching each other's
            // files.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                var contact = new ContactItem { DisplayName = "Anna Adams", EmailAddress1 = "anna@example.com", Children = new[] { "Tom", "Tina" } };
                // Dump takes the collection, a folder name and a target path.
                Util.Dump(new ContactCollection(new[] { contact }), "dump", Path.Combine(dir, "contacts.xml"));

                // The file name is joined with '\'; MONO_IOMAP=all (README) lets Mono put it in the "dump" folder.
                XElement root = XElement.Parse(File.ReadAllText(Path.Combine(dir, "dump") + "\\contacts.xml"));
                // The root is ContactInfo, with a Contacts element holding one Contact per item.
                Assert.Equal("ContactInfo", root.Name.LocalName);
                XElement written = root.Element("Contacts").Elements("Contact").Single();
                Assert.Equal("Anna Adams", (string)written.Element("DisplayName"));
                Assert.Equal("anna@example.com", (string)written.Element("EmailAddress1"));
                Assert.Equal(new[] { "Tom", "Tina" }, written.Element("Children").Elements("Item").Select(e => e.Value));
            }
            finally
            {
                // The recursive delete also removes the dump folder and the file in it.
                Directory.Delete(dir, true);
            }
        }
    }
}
