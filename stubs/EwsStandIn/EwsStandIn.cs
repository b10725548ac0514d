// EwsStandIn: a stand-in for the Exchange server, for the library's tests and its example.
//
// It is not Exchange. It answers, over HTTP on 127.0.0.1, the EWS SOAP 1.1 calls that the library's proxy
// (TelnoLor.localhost.ExchangeServiceBinding) makes: FindFolder, GetFolder, FindItem, GetItem, CreateItem,
// UpdateItem, DeleteItem, ExpandDL, ConvertId, ResolveNames and CreateAttachment, from a store loaded from one
// mailbox file. Any other operation gets a SOAP fault. It was written from what the library sends and reads:
// response shapes are ignored (every stored field is returned), and there are no versions, no other
// authentication schemes and no permissions.
//
// Run:      mono EwsStandIn.exe <port> <mailbox.xml>     (URL: http://127.0.0.1:<port>/ews/exchange.asmx)
// In tests: using (var s = new EwsStandIn.Server(mailboxFile)) { s.Start(0); ... s.Url ... }   (0 = a free port)
//
// Authentication: HTTP Basic. The user name (a DOMAIN\ prefix is dropped) and the password must be those of a
// mailbox, or the answer is 401 with WWW-Authenticate: Basic. That mailbox is the default one for distinguished
// folder ids; a DistinguishedFolderId with Mailbox/EmailAddress selects another mailbox. Ids reach everything.
//
// Changes (CreateItem, UpdateItem, DeleteItem, CreateAttachment) live in memory for the life of the process;
// the mailbox file is never written.
//
// Mailbox file (sample-mailbox.xml beside this file is one):
//   <MailboxFile xmlns:t="http://schemas.microsoft.com/exchange/services/2006/types">
//     <Mailbox SmtpAddress="alice@example.com" UserName="alice" Password="..." DisplayName="Alice Adams">
//       <t:Contact>...</t:Contact>       optional: the directory contact that ResolveNames returns for the mailbox
//       <Folder Distinguished="msgfolderroot" DisplayName="Top of Information Store">
//         <Folder Distinguished="calendar" DisplayName="Calendar" FolderClass="IPF.Appointment">
//           <t:CalendarItem>...</t:CalendarItem>
//         </Folder>
//         ... contacts, tasks, inbox, drafts, outbox, deleteditems, sentitems and any other folders ...
//       </Folder>
//     </Mailbox>
//     <Folder Distinguished="publicfoldersroot" DisplayName="Public Folders"> ...public folders... </Folder>
//     <Directory>
//       <Entry> <t:Mailbox>Name, EmailAddress, RoutingType, MailboxType</t:Mailbox>
//               <t:Contact>...</t:Contact> (optional)   <t:Members><t:Member><t:Mailbox>...</t:Mailbox></t:Member></t:Members> (a DL) </Entry>
//     </Directory>
//   </MailboxFile>
// - A folder is a Folder element (SearchFolder for a search folder) with DisplayName, FolderClass (IPF.Note,
//   IPF.Appointment, IPF.Contact, IPF.Task, ...) and, for a distinguished folder, Distinguished = its EWS
//   distinguished name. Its class gives the EWS element: IPF.Appointment* CalendarFolder, IPF.Contact*
//   ContactsFolder, IPF.Task* TasksFolder, otherwise Folder.
// - An item is any element in the types namespace inside a folder, written as EWS writes it (t:Contact with
//   FileAs, DisplayName, EmailAddresses/Entry, PhoneNumbers, Children/String...; t:DistributionList with Subject,
//   FileAs and Members; t:CalendarItem; t:Task with IsComplete; t:Message with IsRead; ...), in schema order.
//   Dates are xs:dateTime in UTC. ItemId and ParentFolderId are given by the server, ItemClass too when missing.
// - ResolveNames looks at the mailboxes (user name, display name, SMTP address) and the directory entries
//   (Mailbox/Name, Contact/DisplayName, Mailbox/EmailAddress), matching the start of any of them, ignoring case.
//   ExpandDL by email address expands a directory entry's Members; by ItemId, a DistributionList's Members.
//
// Ids (items, folders, attachments) are Base64 of 16 bytes: 00 (not compressed), 01 (version), 0C (length of
// the block), 00, then the 12-byte block: "EwsS", the serial (4 bytes, big-endian), 00 00 00 00. The library's
// own conversion (BuildOWAIDFromEWSID) reads this layout: its zero check at the absolute offsets 12..15 falls on
// the block's last four bytes. ConvertId gives the OWA id that conversion builds: Base64 of 0C, the block and the
// StoreObjectType byte (1 folder, 9 message, 15 calendar item, 17 contact, 18 distribution list, 19 task); for an
// item in a public folder (AlternatePublicFolderItemId) "PSI." + folder OWA id + "." + item OWA id.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace EwsStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: mono EwsStandIn.exe <port> <mailbox.xml>");
                return 1;
            }
            using (var server = new Server(args[1]))
            {
                server.Start(int.Parse(args[0]));
                Console.WriteLine("EwsStandIn listening at " + server.Url);
                var quit = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
                quit.WaitOne();
            }
            return 0;
        }
    }

    /// <summary>The HTTP side and the EWS operations. Requests are served one at a time.</summary>
    public class Server : IDisposable
    {
        static readonly XNamespace S = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace M = Store.M, T = Store.T;
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        readonly Store store;
        HttpListener listener;

        public string Url { get; private set; }

        public Server(string mailboxFile)
        {
            store = new Store(XDocument.Load(mailboxFile));
        }

        /// <summary>Listens on 127.0.0.1:port; port 0 picks a free port. Url tells where.</summary>
        public void Start(int port)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/ews/");
            listener.Start();
            Url = "http://127.0.0.1:" + port + "/ews/exchange.asmx";
            new Thread(Serve) { IsBackground = true }.Start(listener);
        }

        public void Stop()
        {
            if (listener != null)
            {
                listener.Close();
                listener = null;
            }
        }

        public void Dispose()
        {
            Stop();
        }

        void Serve(object state)
        {
            var l = (HttpListener)state;
            while (true)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = l.GetContext();
                }
                catch (ObjectDisposedException)
                {
                    return;   // closed: Mono's IsListening still says true after Close
                }
                catch (Exception)
                {
                    if (!l.IsListening) return;
                    continue;
                }
                try
                {
                    Handle(ctx);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    ctx.Response.Abort();
                }
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            string body;
            using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            var resp = ctx.Response;
            if (!ctx.Request.Url.AbsolutePath.Equals("/ews/exchange.asmx", StringComparison.OrdinalIgnoreCase))
            {
                resp.StatusCode = 404;
                resp.Close();
                return;
            }
            Mailbox user = store.Authenticate(ctx.Request.Headers["Authorization"]);
            if (user == null)
            {
                resp.StatusCode = 401;
                resp.AddHeader("WWW-Authenticate", "Basic realm=\"EwsStandIn\"");
                resp.Close();
                return;
            }

            XElement answer;
            try
            {
                XElement op = XDocument.Parse(body).Root.Element(S + "Body").Elements().First();
                answer = op.Name.Namespace == M ? Dispatch(op, user) : null;
                if (answer == null)
                    answer = Fault("Client", "The operation " + op.Name.LocalName + " is not served by this stand-in.");
            }
            catch (System.Xml.XmlException e)
            {
                answer = Fault("Client", e.Message);
            }
            catch (Exception e)
            {
                answer = Fault("Server", e.Message);
            }
            var envelope = new XElement(S + "Envelope",
                new XAttribute(XNamespace.Xmlns + "s", S), new XAttribute(XNamespace.Xmlns + "m", M),
                new XAttribute(XNamespace.Xmlns + "t", T), new XAttribute(XNamespace.Xmlns + "xsi", Xsi),
                new XElement(S + "Body", answer));
            byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                envelope.ToString(SaveOptions.DisableFormatting));
            resp.StatusCode = answer.Name == S + "Fault" ? 500 : 200;
            resp.ContentType = "text/xml; charset=utf-8";
            resp.ContentLength64 = bytes.Length;
            resp.OutputStream.Write(bytes, 0, bytes.Length);
            resp.Close();
        }

        static XElement Fault(string code, string text)
        {
            return new XElement(S + "Fault", new XElement("faultcode", "s:" + code), new XElement("faultstring", text));
        }

        XElement Dispatch(XElement op, Mailbox user)
        {
            string name = op.Name.LocalName;
            IEnumerable<XElement> messages;
            switch (name)
            {
                case "FindFolder": messages = FindFolder(op, user); break;
                case "GetFolder": messages = GetFolder(op, user); break;
                case "FindItem": messages = FindItem(op, user); break;
                case "GetItem": messages = GetItem(op); break;
                case "CreateItem": messages = CreateItem(op, user); break;
                case "UpdateItem": messages = UpdateItem(op); break;
                case "DeleteItem": messages = DeleteItem(op); break;
                case "ExpandDL": messages = ExpandDL(op); break;
                case "ConvertId": messages = ConvertId(op); break;
                case "ResolveNames": messages = ResolveNames(op); break;
                case "CreateAttachment": messages = CreateAttachment(op); break;
                default: return null;
            }
            return new XElement(M + name + "Response", new XElement(M + "ResponseMessages", messages.ToList()));
        }

        // A response message: <m:{op}ResponseMessage ResponseClass="..."> [MessageText] ResponseCode [DescriptiveLinkKey] content
        static XElement Message(string op, string responseClass, string code, string text, params object[] content)
        {
            return new XElement(M + op + "ResponseMessage", new XAttribute("ResponseClass", responseClass),
                text == null ? null : new XElement(M + "MessageText", text),
                new XElement(M + "ResponseCode", code),
                text == null ? null : new XElement(M + "DescriptiveLinkKey", 0),
                content);
        }

        static XElement Ok(string op, params object[] content)
        {
            return Message(op, "Success", "NoError", null, content);
        }

        static XElement Error(string op, string code, params object[] content)
        {
            return Message(op, "Error", code, Store.ErrorText(code), content);
        }

        IEnumerable<XElement> FindFolder(XElement op, Mailbox user)
        {
            string traversal = (string)op.Attribute("Traversal");
            XElement restriction = RestrictionOf(op);
            foreach (XElement fid in op.Element(M + "ParentFolderIds").Elements())
            {
                string error;
                Folder parent = store.ResolveFolder(fid, user, out error);
                if (parent == null)
                {
                    yield return Error("FindFolder", error);
                    continue;
                }
                IEnumerable<Folder> found = traversal == "Deep" ? Store.Tree(parent)
                    : traversal == "SoftDeleted" ? Enumerable.Empty<Folder>() : parent.Children;
                List<XElement> folders = found.Select(store.FolderXml)
                    .Where(x => restriction == null || Store.Match(restriction, x)).ToList();
                yield return Ok("FindFolder", new XElement(M + "RootFolder",
                    new XAttribute("TotalItemsInView", folders.Count), new XAttribute("IncludesLastItemInRange", true),
                    new XElement(T + "Folders", folders)));
            }
        }

        IEnumerable<XElement> GetFolder(XElement op, Mailbox user)
        {
            foreach (XElement fid in op.Element(M + "FolderIds").Elements())
            {
                string error;
                Folder folder = store.ResolveFolder(fid, user, out error);
                if (folder == null)
                    yield return Error("GetFolder", error, new XElement(M + "Folders"));
                else
                    yield return Ok("GetFolder", new XElement(M + "Folders", store.FolderXml(folder)));
            }
        }

        static XElement RestrictionOf(XElement op)
        {
            XElement r = op.Element(M + "Restriction");
            return r == null ? null : r.Elements().First();
        }

        IEnumerable<XElement> FindItem(XElement op, Mailbox user)
        {
            XElement restriction = RestrictionOf(op);
            XElement paged = op.Element(M + "IndexedPageItemView"), calendar = op.Element(M + "CalendarView");
            XElement view = paged ?? calendar;
            int max = view != null && view.Attribute("MaxEntriesReturned") != null ? (int)view.Attribute("MaxEntriesReturned") : int.MaxValue;
            int offset = paged != null && paged.Attribute("Offset") != null ? (int)paged.Attribute("Offset") : 0;
            foreach (XElement fid in op.Element(M + "ParentFolderIds").Elements())
            {
                string error;
                Folder folder = store.ResolveFolder(fid, user, out error);
                if (folder == null)
                {
                    yield return Error("FindItem", error);
                    continue;
                }
                IEnumerable<XElement> items = (string)op.Attribute("Traversal") == "Shallow" ? folder.Items : Enumerable.Empty<XElement>();
                if (restriction != null)
                    items = items.Where(i => Store.Match(restriction, i));
                if (calendar != null)
                {
                    // Items that overlap [StartDate, EndDate), in start order; recurrences are not expanded.
                    string start = (string)calendar.Attribute("StartDate"), end = (string)calendar.Attribute("EndDate");
                    items = items.Where(i => Store.Compare(Store.Field(i, "End"), start) > 0 && Store.Compare(Store.Field(i, "Start"), end) < 0)
                        .OrderBy(i => Store.Field(i, "Start"), Store.ValueComparer);
                }
                XElement sortOrder = op.Element(M + "SortOrder");
                if (sortOrder != null)
                    items = Store.Sort(items, sortOrder.Elements(T + "FieldOrder"));
                List<XElement> all = items.ToList();
                List<XElement> page = all.Skip(offset).Take(max).ToList();
                var root = new XElement(M + "RootFolder");
                if (paged != null)
                    root.Add(new XAttribute("IndexedPagingOffset", offset + page.Count));
                root.Add(new XAttribute("TotalItemsInView", paged != null ? all.Count : page.Count),
                    new XAttribute("IncludesLastItemInRange", offset + page.Count >= all.Count),
                    new XElement(T + "Items", page.Select(i => new XElement(i))));
                yield return Ok("FindItem", root);
            }
        }

        IEnumerable<XElement> GetItem(XElement op)
        {
            XElement shape = op.Element(M + "ItemShape");
            bool mime = shape != null && (string)shape.Element(T + "IncludeMimeContent") == "true";
            foreach (XElement id in op.Element(M + "ItemIds").Elements())
            {
                string error;
                XElement item = store.FindItem((string)id.Attribute("Id"), out error);
                if (item == null)
                {
                    yield return Error("GetItem", error, new XElement(M + "Items"));
                    continue;
                }
                var copy = new XElement(item);
                if (mime && item.Name == T + "Message")
                    copy.AddFirst(new XElement(T + "MimeContent", new XAttribute("CharacterSet", "UTF-8"), Store.Mime(item)));
                yield return Ok("GetItem", new XElement(M + "Items", copy));
            }
        }

        IEnumerable<XElement> CreateItem(XElement op, Mailbox user)
        {
            XElement saved = op.Element(M + "SavedItemFolderId");
            string error = null;
            Folder target = saved == null ? null : store.ResolveFolder(saved.Elements().First(), user, out error);
            foreach (XElement item in op.Element(M + "Items").Elements())
            {
                if (error != null)
                {
                    yield return Error("CreateItem", error, new XElement(M + "Items"));
                    continue;
                }
                Folder folder = target ?? store.DefaultFolder(user, item.Name.LocalName, (string)op.Attribute("MessageDisposition"));
                XElement stored = store.AddItem(item, folder);
                yield return Ok("CreateItem", new XElement(M + "Items", new XElement(stored.Name, new XElement(stored.Element(T + "ItemId")))));
            }
        }

        IEnumerable<XElement> UpdateItem(XElement op)
        {
            foreach (XElement change in op.Element(M + "ItemChanges").Elements(T + "ItemChange"))
            {
                string error;
                XElement item = store.FindItem((string)change.Element(T + "ItemId").Attribute("Id"), out error);
                if (item == null)
                {
                    yield return Error("UpdateItem", error, new XElement(M + "Items"));
                    continue;
                }
                foreach (XElement update in change.Element(T + "Updates").Elements())
                    store.Update(item, update);
                item.Element(T + "ItemId").SetAttributeValue("ChangeKey", store.NewChangeKey());
                yield return Ok("UpdateItem", new XElement(M + "Items", new XElement(item.Name, new XElement(item.Element(T + "ItemId")))),
                    new XElement(M + "ConflictResults", new XElement(T + "Count", 0)));
            }
        }

        IEnumerable<XElement> DeleteItem(XElement op)
        {
            foreach (XElement id in op.Element(M + "ItemIds").Elements())
            {
                string error;
                if (store.DeleteItem((string)id.Attribute("Id"), out error))
                    yield return Ok("DeleteItem");
                else
                    yield return Error("DeleteItem", error);
            }
        }

        IEnumerable<XElement> ExpandDL(XElement op)
        {
            XElement mailbox = op.Element(M + "Mailbox"), itemId = mailbox.Element(T + "ItemId");
            XElement members;
            string error = null;
            if (itemId != null)
            {
                XElement list = store.FindItem((string)itemId.Attribute("Id"), out error);
                members = list == null ? null : list.Element(T + "Members");
            }
            else
            {
                DirEntry entry = store.Directory.FirstOrDefault(d =>
                    string.Equals(d.Email, (string)mailbox.Element(T + "EmailAddress"), StringComparison.OrdinalIgnoreCase));
                if (entry == null)
                    error = "ErrorNameResolutionNoResults";
                members = entry == null ? null : entry.Members;
            }
            if (error != null)
            {
                yield return Error("ExpandDL", error);
                yield break;
            }
            List<XElement> boxes = members == null ? new List<XElement>()
                : members.Elements(T + "Member").Select(m => new XElement(m.Element(T + "Mailbox"))).ToList();
            yield return Ok("ExpandDL", new XElement(M + "DLExpansion", new XAttribute("TotalItemsInView", boxes.Count),
                new XAttribute("IncludesLastItemInRange", true), boxes));
        }

        IEnumerable<XElement> ConvertId(XElement op)
        {
            string destination = (string)op.Attribute("DestinationFormat");
            foreach (XElement source in op.Element(M + "SourceIds").Elements())
            {
                if (destination != "OwaId" || (string)source.Attribute("Format") != "EwsId")
                {
                    yield return Error("ConvertId", "ErrorInvalidRequest");
                    continue;
                }
                string kind = source.Name.LocalName, error = null;
                XAttribute[] ids = null;
                if (kind == "AlternatePublicFolderId")
                {
                    Folder folder = store.FindFolder((string)source.Attribute("FolderId"), out error);
                    if (folder != null)
                        ids = new[] { new XAttribute("FolderId", store.OwaId(folder)) };
                }
                else
                {
                    XElement item = store.FindItem((string)source.Attribute(kind == "AlternateId" ? "Id" : "ItemId"), out error);
                    if (item != null && kind == "AlternateId")
                        ids = new[] { new XAttribute("Id", store.OwaId(item)), new XAttribute("Mailbox", (string)source.Attribute("Mailbox") ?? "") };
                    else if (item != null)
                    {
                        string folderOwaId = store.OwaId(store.FolderOf(item));
                        ids = new[] { new XAttribute("FolderId", folderOwaId), new XAttribute("ItemId", "PSI." + folderOwaId + "." + store.OwaId(item)) };
                    }
                }
                if (ids == null)
                    yield return Error("ConvertId", error);
                else
                    yield return Ok("ConvertId", new XElement(M + "AlternateId", new XAttribute(Xsi + "type", "t:" + kind + "Type"),
                        new XAttribute("Format", "OwaId"), ids));
            }
        }

        IEnumerable<XElement> ResolveNames(XElement op)
        {
            string entry = ((string)op.Element(M + "UnresolvedEntry") ?? "").Trim();
            if (entry.StartsWith("smtp:", StringComparison.OrdinalIgnoreCase))
                entry = entry.Substring(5);
            bool full = (string)op.Attribute("ReturnFullContactData") == "true";
            List<DirEntry> found = entry.Length == 0 ? new List<DirEntry>() : store.Directory.Where(d =>
                d.Keys.Any(k => k != null && k.StartsWith(entry, StringComparison.OrdinalIgnoreCase))).ToList();
            if (found.Count == 0)
            {
                yield return Error("ResolveNames", "ErrorNameResolutionNoResults");
                yield break;
            }
            var set = new XElement(M + "ResolutionSet", new XAttribute("TotalItemsInView", found.Count),
                new XAttribute("IncludesLastItemInRange", true),
                found.Select(d => new XElement(T + "Resolution", new XElement(d.Mailbox),
                    full && d.Contact != null ? new XElement(d.Contact) : null)));
            if (found.Count == 1)
                yield return Ok("ResolveNames", set);
            else
                yield return Message("ResolveNames", "Warning", "ErrorNameResolutionMultipleResults",
                    Store.ErrorText("ErrorNameResolutionMultipleResults"), set);
        }

        IEnumerable<XElement> CreateAttachment(XElement op)
        {
            string error;
            string parentId = (string)op.Element(M + "ParentItemId").Attribute("Id");
            XElement parent = store.FindItem(parentId, out error);
            foreach (XElement attachment in op.Element(M + "Attachments").Elements())
            {
                if (parent == null)
                    yield return Error("CreateAttachment", error, new XElement(M + "Attachments"));
                else
                {
                    XElement id = store.AddAttachment(parent, attachment);
                    yield return Ok("CreateAttachment", new XElement(M + "Attachments", new XElement(attachment.Name, id)));
                }
            }
        }
    }
}
