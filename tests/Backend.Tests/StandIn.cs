using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using TelnoLor;
using TelnoLor.localhost;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The stand-in EWS server on a free loopback port, serving mailbox.xml with its {day+N HH:mm} tokens written as
    /// UTC times of Europe/Berlin dates, and a connection to it as a caller makes one.
    /// </summary>
    sealed class StandIn : IDisposable
    {
        public const string Zone = "Europe/Berlin";
        public static readonly TimeZoneInfo Berlin = TimeZoneInfo.FindSystemTimeZoneById(Zone);

        readonly EwsStandIn.Server server;

        public StandIn()
        {
            string text = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mailbox.xml"));
            text = Regex.Replace(text, @"\{day([+-]\d+) (\d\d):(\d\d)\}", m => TimeZoneInfo.ConvertTimeToUtc(
                Local(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value)), Berlin)
                .ToString("yyyy-MM-dd'T'HH:mm:ss'Z'"));
            string file = Path.GetTempFileName();
            File.WriteAllText(file, text);
            server = new EwsStandIn.Server(file);
            File.Delete(file);
            server.Start(0);
        }

        public static DateTime Today
        {
            get { return TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, Berlin).Date; }
        }

        /// <summary>Wall-clock time in Berlin on today + day.</summary>
        public static DateTime Local(int day, int hour, int minute)
        {
            return Today.AddDays(day).AddHours(hour).AddMinutes(minute);
        }

        public CPPExAcc.CPPExAccIfcImpl Connect(string smtp = "", string password = "alice-pw")
        {
            var acc = new CPPExAcc.CPPExAccIfcImpl();
            Assert.Equal(CPPExAcc.MwResultCode.RC_NO_ERROR, acc.InitConnection(CPPExAcc.VersionType.SP1,
                CPPExAcc.ConnectionType.CT_LOGON, server.Url, smtp, "alice", password, ""));
            return acc;
        }

        /// <summary>The items of one of alice's folders, read straight through the EWS proxy (not through the library's calls).</summary>
        public ItemType[] Items(BaseFolderIdType folder)
        {
            var esb = new ExchangeServiceBinding { Url = server.Url, Credentials = new NetworkCredential("alice", "alice-pw") };
            var request = new FindItemType
            {
                Traversal = ItemQueryTraversalType.Shallow,
                ItemShape = new ItemResponseShapeType { BaseShape = DefaultShapeNamesType.AllProperties },
                ParentFolderIds = new[] { folder },
            };
            var message = (FindItemResponseMessageType)esb.FindItem(request).ResponseMessages.Items.Single();
            return ((ArrayOfRealItemsType)message.RootFolder.Item).Items ?? new ItemType[0];
        }

        public ItemType[] Items(DistinguishedFolderIdNameType folder)
        {
            return Items(new DistinguishedFolderIdType { Id = folder });
        }

        /// <summary>
        /// The OWA id BuildOWAIDFromEWSID (src/CPPExAcc.Folders.cs) makes of a version-1 EWS id: the length byte at offset 2, that many
        /// bytes from offset 4, then the StoreObjectType byte. The stand-in's ids are 00 01 0C 00 and a 12-byte block.
        /// </summary>
        public static string OwaId(string ewsId, byte type)
        {
            byte[] raw = Convert.FromBase64String(ewsId);
            return Convert.ToBase64String(new[] { raw[2] }.Concat(raw.Skip(4).Take(raw[2])).Concat(new[] { type }).ToArray());
        }

        public void Dispose()
        {
            server.Dispose();
        }
    }
}
