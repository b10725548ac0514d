// The in-memory store of EwsStandIn: mailboxes, folders, items (EWS XML elements), the directory, ids, and the
// evaluation of restrictions and sort orders over the stored elements. The file format is described in EwsStandIn.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace EwsStandIn
{
    /// <summary>
    /// Keeps an in-memory mail server state built from one XML file: the Store constructor loads
    /// each Mailbox element's folder tree and items, adds a directory entry for every mailbox, then
    /// adds any top-level Directory entries. Callers then find folders and items by id through two
    /// dictionaries, edit item XML in place, and filter and sort the stored elements. Folders,
    /// items and attachments all draw ids and change keys from two shared counters, so each gets a
    /// fresh value in load order. Put keeps each item's fields in schema order, and dates written
    /// with an offset are rewritten to UTC when they are stored.
    /// </summary>
    public class Mailbox
    {
        public string Smtp, User, Password, DisplayName;
        public Folder Root;
    }

    public class Folder
    {
        public string Id, ChangeKey, DisplayName, FolderClass, Distinguished;
        public bool IsSearch;
        public Folder Parent;
        public List<Folder> Children = new List<Folder>();
        public List<XElement> Items = new List<XElement>();
    }

    /// <summary>A ResolveNames entry: the t:Mailbox and t:Contact it returns, a DL's t:Members, and the names it is found by.</summary>
    public class DirEntry
    {
        public XElement Mailbox, Contact, Members;
        public string[] Keys;
        public string Email { get { return (string)Mailbox.Element(Store.T + "EmailAddress"); } }
    }

    public class Store
    {
        public static readonly XNamespace M = "http://schemas.microsoft.com/exchange/services/2006/messages";
        public static readonly XNamespace T = "http://schemas.microsoft.com/exchange/services/2006/types";

        public readonly List<Mailbox> Mailboxes = new List<Mailbox>();
        public readonly List<DirEntry> Directory = new List<DirEntry>();
        public Folder PublicRoot;
        readonly Dictionary<string, Folder> folders = new Dictionary<string, Folder>();
        readonly Dictionary<string, XElement> items = new Dictionary<string, XElement>();
        int serial, changes;

        static readonly byte[] Marker = Encoding.ASCII.GetBytes("EwsS");

        // The item class the server gives an item written without one.
        static readonly Dictionary<string, string> ItemClasses = new Dictionary<string, string>
        {
            { "Message", "IPM.Note" }, { "CalendarItem", "IPM.Appointment" }, { "Contact", "IPM.Contact" },
            { "DistributionList", "IPM.DistList" }, { "Task", "IPM.Task" },
        };

        // The StoreObjectType byte of an OWA id (the library's enum in CPPExAcc.Interfaces.cs).
        static readonly Dictionary<string, byte> OwaTypes = new Dictionary<string, byte>
        {
            { "Message", 9 }, { "CalendarItem", 15 }, { "Contact", 17 }, { "DistributionList", 18 }, { "Task", 19 },
        };

        // The task extended properties getOWATodayTasksFolderItems restricts and sorts on, by PropertyId.
        static readonly Dictionary<string, string> ExtendedFields = new Dictionary<string, string>
        {
            { "33029", "DueDate" }, { "33052", "IsComplete" }, { "33039", "CompleteDate" }, { "34070", "StartDate" },
        };

        // Element order of the types schema: ItemType's fields, then those of each item type.
        const string ItemOrder = "MimeContent ItemId ParentFolderId ItemClass Subject Sensitivity Body Attachments DateTimeReceived Size " +
            "Categories Importance InReplyTo IsSubmitted IsDraft IsFromMe IsResend IsUnmodified InternetMessageHeaders DateTimeSent " +
            "DateTimeCreated ResponseObjects ReminderDueBy ReminderIsSet ReminderMinutesBeforeStart DisplayCc DisplayTo HasAttachments " +
            "ExtendedProperty Culture EffectiveRights LastModifiedName LastModifiedTime IsAssociated WebClientReadFormQueryString " +
            "WebClientEditFormQueryString ConversationId UniqueBody ";
        static readonly Dictionary<string, string[]> FieldOrders = new Dictionary<string, string>
        {
            { "Message", "Sender ToRecipients CcRecipients BccRecipients IsReadReceiptRequested IsDeliveryReceiptRequested " +
                "ConversationIndex ConversationTopic From InternetMessageId IsRead IsResponseRequested References ReplyTo ReceivedBy ReceivedRepresenting" },
            { "CalendarItem", "UID RecurrenceId DateTimeStamp Start End OriginalStart IsAllDayEvent LegacyFreeBusyStatus Location When " +
                "IsMeeting IsCancelled IsRecurring MeetingRequestWasSent IsResponseRequested CalendarItemType MyResponseType Organizer " +
                "RequiredAttendees OptionalAttendees Resources ConflictingMeetingCount AdjacentMeetingCount ConflictingMeetings AdjacentMeetings " +
                "Duration TimeZone AppointmentReplyTime AppointmentSequenceNumber AppointmentState Recurrence FirstOccurrence LastOccurrence " +
                "ModifiedOccurrences DeletedOccurrences MeetingTimeZone StartTimeZone EndTimeZone ConferenceType AllowNewTimeProposal " +
                "IsOnlineMeeting MeetingWorkspaceUrl NetShowUrl" },
            { "Task", "ActualWork AssignedTime BillingInformation ChangeCount Companies CompleteDate Contacts DelegationState Delegator " +
                "DueDate IsAssignmentEditable IsComplete IsRecurring IsTeamTask Mileage Owner PercentComplete Recurrence StartDate Status " +
                "StatusDescription TotalWork" },
            { "Contact", "FileAs FileAsMapping DisplayName GivenName Initials MiddleName Nickname CompleteName CompanyName EmailAddresses " +
                "PhysicalAddresses PhoneNumbers AssistantName Birthday BusinessHomePage Children Companies ContactSource Department " +
                "Generation ImAddresses JobTitle Manager Mileage OfficeLocation PostalAddressIndex Profession SpouseName Surname WeddingAnniversary" },
            { "DistributionList", "DisplayName FileAs ContactSource Members" },
        }.ToDictionary(p => p.Key, p => (ItemOrder + p.Value).Split(' '));

        static readonly Regex DateTimePattern = new Regex(@"^\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d(\.\d+)?(Z|[+-]\d\d:\d\d)?$");
        static readonly string[] Importance = { "Low", "Normal", "High" };

        public Store(XDocument file)
        {
            XElement root = file.Root;
            foreach (XElement x in root.Elements("Mailbox"))
            {
                var mailbox = new Mailbox
                {
                    Smtp = (string)x.Attribute("SmtpAddress"), User = (string)x.Attribute("UserName"),
                    Password = (string)x.Attribute("Password"), DisplayName = (string)x.Attribute("DisplayName"),
                };
                mailbox.Root = LoadFolder(x.Elements().First(e => e.Name.Namespace != T), null);
                Mailboxes.Add(mailbox);
                XElement contact = x.Element(T + "Contact") ?? new XElement(T + "Contact",
                    new XElement(T + "DisplayName", mailbox.DisplayName),
                    new XElement(T + "EmailAddresses", new XElement(T + "Entry", new XAttribute("Key", "EmailAddress1"), mailbox.Smtp)),
                    new XElement(T + "ContactSource", "ActiveDirectory"));
                Directory.Add(new DirEntry
                {
                    Mailbox = new XElement(T + "Mailbox", new XElement(T + "Name", mailbox.DisplayName),
                        new XElement(T + "EmailAddress", mailbox.Smtp), new XElement(T + "RoutingType", "SMTP"),
                        new XElement(T + "MailboxType", "Mailbox")),
                    Contact = Clean(contact),
                    Keys = new[] { mailbox.User, mailbox.DisplayName, mailbox.Smtp },
                });
            }
            XElement publicRoot = root.Element("Folder");
            if (publicRoot != null)
                PublicRoot = LoadFolder(publicRoot, null);
            XElement directory = root.Element("Directory");
            foreach (XElement x in directory == null ? Enumerable.Empty<XElement>() : directory.Elements("Entry"))
            {
                var entry = new DirEntry
                {
                    Mailbox = Clean(x.Element(T + "Mailbox")), Contact = Clean(x.Element(T + "Contact")), Members = Clean(x.Element(T + "Members")),
                };
                entry.Keys = new[] { (string)entry.Mailbox.Element(T + "Name"), entry.Email,
                    entry.Contact == null ? null : (string)entry.Contact.Element(T + "DisplayName") };
                Directory.Add(entry);
            }
        }

        Folder LoadFolder(XElement x, Folder parent)
        {
            var folder = new Folder
            {
                Id = NewId(), ChangeKey = NewChangeKey(), Parent = parent, IsSearch = x.Name.LocalName == "SearchFolder",
                Distinguished = (string)x.Attribute("Distinguished"), FolderClass = (string)x.Attribute("FolderClass"),
            };
            folder.DisplayName = (string)x.Attribute("DisplayName") ?? folder.Distinguished;
            folders[folder.Id] = folder;
            foreach (XElement child in x.Elements())
            {
                if (child.Name.Namespace == T)
                    AddItem(child, folder);
                else
                    folder.Children.Add(LoadFolder(child, folder));
            }
            return folder;
        }

        // A copy without namespace declarations (the response declares t: once).
        static XElement Clean(XElement x)
        {
            if (x == null) return null;
            var copy = new XElement(x);
            copy.DescendantsAndSelf().Attributes().Where(a => a.IsNamespaceDeclaration).Remove();
            return copy;
        }

        public Mailbox Authenticate(string authorization)
        {
            if (authorization == null || !authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
                return null;
            string pair;
            try
            {
                pair = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim()));
            }
            catch (FormatException)
            {
                return null;
            }
            int colon = pair.IndexOf(':');
            if (colon < 0) return null;
            string user = pair.Substring(0, colon), password = pair.Substring(colon + 1);
            user = user.Substring(user.IndexOf('\\') + 1);
            return Mailboxes.FirstOrDefault(m => string.Equals(m.User, user, StringComparison.OrdinalIgnoreCase) && m.Password == password);
        }


        /// <summary>
        /// Ids here are 16 bytes holding a marker and a counter, far shorter than a server's ids,
        /// which also identify the mailbox; folders, items and attachments share one counter, so no
        /// id repeats within one run.
        /// </summary>
        public string NewId()
        {
            var raw = new byte[16];
            raw[1] = 1;                              // version
            raw[2] = 12;                             // length of the block at offset 4
            Marker.CopyTo(raw, 4);
            int n = ++serial;
            raw[8] = (byte)(n >> 24); raw[9] = (byte)(n >> 16); raw[10] = (byte)(n >> 8); raw[11] = (byte)n;
            return Convert.ToBase64String(raw);      // raw[12..15] stay 0
        }

        public string NewChangeKey()
        {
            return Convert.ToBase64String(BitConverter.GetBytes(++changes));
        }

        static bool WellFormed(string id)
        {
            try
            {
                byte[] raw = Convert.FromBase64String(id ?? "");
                return raw.Length == 16 && raw[0] == 0 && raw[1] == 1 && raw[2] == 12 && raw.Skip(4).Take(4).SequenceEqual(Marker);
            }
            catch (FormatException)
            {
                return false;
            }
        }

        static string OwaId(string ewsId, byte type)
        {
            byte[] raw = Convert.FromBase64String(ewsId), owa = new byte[14];
            owa[0] = 12;
            Array.Copy(raw, 4, owa, 1, 12);
            owa[13] = type;
            return Convert.ToBase64String(owa);
        }

        public string OwaId(Folder folder)
        {
            return OwaId(folder.Id, 1);
        }

        public string OwaId(XElement item)
        {
            byte type;
            return OwaId((string)item.Element(T + "ItemId").Attribute("Id"), OwaTypes.TryGetValue(item.Name.LocalName, out type) ? type : (byte)9);
        }

        public static string ErrorText(string code)
        {
            switch (code)
            {
                case "ErrorInvalidIdMalformed": return "Id is malformed.";
                case "ErrorItemNotFound": return "The specified object was not found in the store.";
                case "ErrorFolderNotFound": return "The specified folder could not be found in the store.";
                case "ErrorNonExistentMailbox": return "No mailbox with such guid.";
                case "ErrorNameResolutionNoResults": return "No results were found.";
                case "ErrorNameResolutionMultipleResults": return "Multiple results were found.";
                default: return "The request is invalid.";
            }
        }



        public static IEnumerable<Folder> Tree(Folder folder)
        {
            foreach (Folder child in folder.Children)
            {
                yield return child;
                foreach (Folder below in Tree(child))
                    yield return below;
            }
        }

        public Folder FindFolder(string id, out string error)
        {
            Folder folder;
            folders.TryGetValue(id ?? "", out folder);
            error = folder != null ? null : WellFormed(id) ? "ErrorFolderNotFound" : "ErrorInvalidIdMalformed";
            return folder;
        }

        /// <summary>A t:FolderId or t:DistinguishedFolderId (of the user's mailbox, or of the one its Mailbox names).</summary>
        public Folder ResolveFolder(XElement folderId, Mailbox user, out string error)
        {
            if (folderId.Name.LocalName != "DistinguishedFolderId")
                return FindFolder((string)folderId.Attribute("Id"), out error);
            string name = (string)folderId.Attribute("Id");
            XElement smtp = folderId.Elements(T + "Mailbox").Elements(T + "EmailAddress").FirstOrDefault();
            Mailbox mailbox = smtp == null ? user
                : Mailboxes.FirstOrDefault(m => string.Equals(m.Smtp, smtp.Value, StringComparison.OrdinalIgnoreCase));
            Folder folder = name == "publicfoldersroot" ? PublicRoot : mailbox == null ? null
                : new[] { mailbox.Root }.Concat(Tree(mailbox.Root)).FirstOrDefault(f => f.Distinguished == name);
            error = folder != null ? null : mailbox == null ? "ErrorNonExistentMailbox" : "ErrorFolderNotFound";
            return folder;
        }

        /// <summary>Where CreateItem puts an item when the request names no folder.</summary>
        public Folder DefaultFolder(Mailbox user, string itemKind, string messageDisposition)
        {
            // Any disposition other than SaveOnly lands in sentitems here, whereas a server keeps
            // no copy of a SendOnly message.
            string name = itemKind == "CalendarItem" ? "calendar" : itemKind == "Task" ? "tasks"
                : itemKind == "Contact" || itemKind == "DistributionList" ? "contacts"
                : messageDisposition == "SaveOnly" ? "drafts" : "sentitems";
            return Tree(user.Root).First(f => f.Distinguished == name);
        }

        public XElement FolderXml(Folder f)
        {
            string cls = f.FolderClass ?? "";
            string kind = f.IsSearch ? "SearchFolder" : cls.StartsWith("IPF.Appointment") ? "CalendarFolder"
                : cls.StartsWith("IPF.Contact") ? "ContactsFolder" : cls.StartsWith("IPF.Task") ? "TasksFolder" : "Folder";
            var x = new XElement(T + kind,
                new XElement(T + "FolderId", new XAttribute("Id", f.Id), new XAttribute("ChangeKey", f.ChangeKey)),
                f.Parent == null ? null : new XElement(T + "ParentFolderId", new XAttribute("Id", f.Parent.Id), new XAttribute("ChangeKey", f.Parent.ChangeKey)),
                f.FolderClass == null ? null : new XElement(T + "FolderClass", f.FolderClass),
                new XElement(T + "DisplayName", f.DisplayName),
                new XElement(T + "TotalCount", f.Items.Count),
                new XElement(T + "ChildFolderCount", f.Children.Count));
            if (kind != "CalendarFolder" && kind != "ContactsFolder")   // those two have no UnreadCount in the schema
                x.Add(new XElement(T + "UnreadCount", f.Items.Count(i => (string)i.Element(T + "IsRead") == "false")));
            return x;
        }



        public XElement FindItem(string id, out string error)
        {
            XElement item;
            items.TryGetValue(id ?? "", out item);
            error = item != null ? null : WellFormed(id) ? "ErrorItemNotFound" : "ErrorInvalidIdMalformed";
            return item;
        }

        public Folder FolderOf(XElement item)
        {
            return folders[(string)item.Element(T + "ParentFolderId").Attribute("Id")];
        }

        /// <summary>Stores a copy of an item element in a folder, with a new ItemId, its ParentFolderId and an ItemClass.</summary>
        public XElement AddItem(XElement source, Folder folder)
        {
            XElement item = Clean(source);
            item.Elements().Where(e => e.Name == T + "ItemId" || e.Name == T + "ParentFolderId" || e.Name == T + "MimeContent").Remove();
            string id = NewId();
            item.AddFirst(new XElement(T + "ItemId", new XAttribute("Id", id), new XAttribute("ChangeKey", NewChangeKey())),
                new XElement(T + "ParentFolderId", new XAttribute("Id", folder.Id), new XAttribute("ChangeKey", folder.ChangeKey)));
            string cls;
            if (item.Element(T + "ItemClass") == null && ItemClasses.TryGetValue(item.Name.LocalName, out cls))
                Put(item, new XElement(T + "ItemClass", cls));
            ToUtc(item);
            folder.Items.Add(item);
            items[id] = item;
            return item;
        }

        public bool DeleteItem(string id, out string error)
        {
            XElement item = FindItem(id, out error);
            if (item == null) return false;
            FolderOf(item).Items.Remove(item);
            items.Remove(id);
            return true;
        }

        /// <summary>Applies one SetItemField / DeleteItemField of an UpdateItem; a task's completion follows its fields.</summary>
        public void Update(XElement item, XElement update)
        {
            // A server gives an item a new ChangeKey on every change, but this leaves the ItemId's
            // ChangeKey as it was; only AddAttachment renews it.
            string name = FieldName(update.Elements().First());
            if (name == null) return;
            if (update.Name.LocalName == "DeleteItemField")
                item.Elements(T + name).Remove();
            else
            {
                XElement holder = update.Elements().ElementAt(1);
                XElement value = Clean(holder.Element(T + name) ?? holder.Elements().First());
                ToUtc(value);
                Put(item, value);
            }
            if (item.Name != T + "Task") return;
            string percent = (string)item.Element(T + "PercentComplete");
            if (name == "CompleteDate" && item.Element(T + "CompleteDate") != null || name == "PercentComplete" && percent == "100")
            {
                if (item.Element(T + "CompleteDate") == null)
                    Put(item, new XElement(T + "CompleteDate", DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'")));
                Put(item, new XElement(T + "IsComplete", true));
                Put(item, new XElement(T + "PercentComplete", 100));
                Put(item, new XElement(T + "Status", "Completed"));
            }
            else if (name == "PercentComplete")
            {
                item.Elements(T + "CompleteDate").Remove();
                Put(item, new XElement(T + "IsComplete", false));
                Put(item, new XElement(T + "Status", percent == "0" ? "NotStarted" : "InProgress"));
            }
        }

        /// <summary>Adds a FileAttachment/ItemAttachment to an item; returns its AttachmentId.</summary>
        public XElement AddAttachment(XElement item, XElement attachment)
        {
            XElement copy = Clean(attachment);
            copy.Elements(T + "AttachmentId").Remove();
            XElement itemId = item.Element(T + "ItemId");
            itemId.SetAttributeValue("ChangeKey", NewChangeKey());
            var id = new XElement(T + "AttachmentId", new XAttribute("Id", NewId()), new XAttribute("RootItemId", (string)itemId.Attribute("Id")),
                new XAttribute("RootItemChangeKey", (string)itemId.Attribute("ChangeKey")));
            copy.AddFirst(id);
            XElement list = item.Element(T + "Attachments");
            if (list == null)
                Put(item, list = new XElement(T + "Attachments"));
            list.Add(copy);
            Put(item, new XElement(T + "HasAttachments", true));
            return new XElement(id);
        }

        /// <summary>Replaces (or inserts, in schema order) the child of the same name.</summary>
        static void Put(XElement item, XElement value)
        {
            XElement old = item.Element(value.Name);
            if (old != null)
            {
                old.ReplaceWith(value);
                return;
            }
            string[] order;
            if (!FieldOrders.TryGetValue(item.Name.LocalName, out order))
                order = ItemOrder.Split(' ');
            int at = Array.IndexOf(order, value.Name.LocalName);
            XElement next = at < 0 ? null : item.Elements().FirstOrDefault(e => Array.IndexOf(order, e.Name.LocalName) > at);
            if (next != null)
                next.AddBeforeSelf(value);
            else
                item.Add(value);
        }

        // Dates sent with an offset are stored in UTC, as a server returns them.
        static void ToUtc(XElement x)
        {
            DateTime d;
            foreach (XElement leaf in x.DescendantsAndSelf().Where(e => !e.HasElements))
                if (TryDate(leaf.Value, out d))
                    leaf.Value = d.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'");
        }

        /// <summary>Base64 of a plain RFC 822 message made from a Message's From (or Sender), To, Subject and Body.</summary>
        public static string Mime(XElement message)
        {
            // A server's MimeContent holds the full stored message, with headers such as Date,
            // Message-ID and Cc and with its attachments. This builds only From, To, Subject and a
            // single body part, so those headers and any attachments are missing.
            Func<XElement, string> addresses = x => x == null ? "" : string.Join(", ", x.Descendants(T + "Mailbox").Select(m =>
                ((string)m.Element(T + "Name") == null ? "" : "\"" + (string)m.Element(T + "Name") + "\" ") + "<" + (string)m.Element(T + "EmailAddress") + ">"));
            string subject = (string)message.Element(T + "Subject") ?? "";
            if (subject.Any(c => c > 127))
                subject = "=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(subject)) + "?=";
            XElement body = message.Element(T + "Body");
            var mime = new StringBuilder();
            mime.Append("From: ").Append(addresses(message.Element(T + "From") ?? message.Element(T + "Sender"))).Append("\r\n");
            mime.Append("To: ").Append(addresses(message.Element(T + "ToRecipients"))).Append("\r\n");
            mime.Append("Subject: ").Append(subject).Append("\r\n");
            mime.Append("MIME-Version: 1.0\r\n");
            mime.Append("Content-Type: ").Append(body != null && (string)body.Attribute("BodyType") == "HTML" ? "text/html" : "text/plain").Append("; charset=utf-8\r\n");
            mime.Append("Content-Transfer-Encoding: 8bit\r\n\r\n");
            mime.Append(body == null ? "" : body.Value.Replace("\r\n", "\n").Replace("\n", "\r\n")).Append("\r\n");
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(mime.ToString()));
        }



        /// <summary>The stored element a field path names: item:Subject → Subject, task extended properties → Task fields.</summary>
        static string FieldName(XElement path)
        {
            string name;
            if (path.Name.LocalName == "ExtendedFieldURI")
                return ExtendedFields.TryGetValue((string)path.Attribute("PropertyId") ?? "", out name) ? name : null;
            string uri = (string)path.Attribute("FieldURI");
            return uri == null ? null : uri.Substring(uri.IndexOf(':') + 1);
        }

        /// <summary>The text of a stored field; for a recipient (Organizer, From, Sender) its Mailbox/Name.</summary>
        public static string Field(XElement item, string name)
        {
            XElement x = name == null ? null : item.Element(T + name);
            if (x == null) return null;
            XElement mailbox = x.Element(T + "Mailbox");
            return mailbox != null ? (string)mailbox.Element(T + "Name") : x.Value;
        }

        static bool TryDate(string s, out DateTime utc)
        {
            DateTimeOffset d = default(DateTimeOffset);
            bool ok = DateTimePattern.IsMatch(s) && DateTimeOffset.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out d);
            utc = d.UtcDateTime;
            return ok;
        }

        /// <summary>Compares as dates when both are xs:dateTime, else as booleans, numbers, importance, else as text ignoring case. null sorts first.</summary>
        public static int Compare(string a, string b)
        {
            // A server compares a property by its declared type, but this guesses the type from
            // the text. A string field holding "10" and "9" therefore sorts numerically, and
            // "true" against "false" compares as a boolean.
            if (a == null || b == null)
                return a == null ? (b == null ? 0 : -1) : 1;
            DateTime da, db;
            if (TryDate(a, out da) && TryDate(b, out db))
                return da.CompareTo(db);
            bool ba, bb;
            if (bool.TryParse(a, out ba) && bool.TryParse(b, out bb))
                return ba.CompareTo(bb);
            double na, nb;
            if (double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out na) && double.TryParse(b, NumberStyles.Float, CultureInfo.InvariantCulture, out nb))
                return na.CompareTo(nb);
            int ia = Array.IndexOf(Importance, a), ib = Array.IndexOf(Importance, b);
            if (ia >= 0 && ib >= 0)
                return ia.CompareTo(ib);
            return string.Compare(a, b, StringComparison.OrdinalIgnoreCase);
        }

        public static readonly IComparer<string> ValueComparer = Comparer<string>.Create(Compare);

        /// <summary>Evaluates a restriction expression against a stored item or a folder element.</summary>
        public static bool Match(XElement expression, XElement target)
        {
            string op = expression.Name.LocalName;
            switch (op)
            {
                case "And": return expression.Elements().All(e => Match(e, target));
                case "Or": return expression.Elements().Any(e => Match(e, target));
                case "Not": return !Match(expression.Elements().First(), target);
            }
            string value = Field(target, FieldName(expression.Elements().First()));
            if (op == "Exists")
                return value != null;
            if (op == "Contains")
            {
                string constant = (string)expression.Element(T + "Constant").Attribute("Value");
                string comparison = (string)expression.Attribute("ContainmentComparison") ?? "Exact";
                StringComparison how = comparison.Contains("IgnoreCase") || comparison == "Loose" ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
                if (value == null) return false;
                switch ((string)expression.Attribute("ContainmentMode"))
                {
                    case "FullString": return string.Equals(value, constant, how);
                    case "Prefixed": return value.StartsWith(constant, how);
                    case "PrefixOnWords": return (" " + value).IndexOf(" " + constant, how) >= 0;
                    default: return value.IndexOf(constant, how) >= 0;
                }
            }
            XElement other = expression.Element(T + "FieldURIOrConstant").Elements().First();
            string otherValue = other.Name.LocalName == "Constant" ? (string)other.Attribute("Value") : Field(target, FieldName(other));
            if (value == null || otherValue == null) return false;
            int r = Compare(value, otherValue);
            switch (op)
            {
                case "IsEqualTo": return r == 0;
                case "IsNotEqualTo": return r != 0;
                case "IsGreaterThan": return r > 0;
                case "IsGreaterThanOrEqualTo": return r >= 0;
                case "IsLessThan": return r < 0;
                case "IsLessThanOrEqualTo": return r <= 0;
                // Operators not listed here throw, where a server would evaluate them; Excludes is
                // one such case.
                default: throw new NotSupportedException("Restriction " + op + " is not served by this stand-in.");
            }
        }

        /// <summary>Sorts by the t:FieldOrder entries of a SortOrder, first one first.</summary>
        public static IEnumerable<XElement> Sort(IEnumerable<XElement> items, IEnumerable<XElement> fieldOrders)
        {
            IOrderedEnumerable<XElement> sorted = null;
            foreach (XElement order in fieldOrders)
            {
                string name = FieldName(order.Elements().First());
                Func<XElement, string> key = i => Field(i, name);
                bool descending = (string)order.Attribute("Order") == "Descending";
                sorted = sorted == null
                    ? (descending ? items.OrderByDescending(key, ValueComparer) : items.OrderBy(key, ValueComparer))
                    : (descending ? sorted.ThenByDescending(key, ValueComparer) : sorted.ThenBy(key, ValueComparer));
            }
            return sorted ?? items;
        }

    }
}
