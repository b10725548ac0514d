using System;
using System.Globalization;
using System.Linq;
using TelnoLor;
using TelnoLor.localhost;
using Xunit;

namespace Backend.Tests
{
    public class TodayTests : IDisposable
    {
        /// <summary>
        /// Locale id passed to every call; TodayDateIsTheLocalDateInTheCulture expects the date
        /// text formatted as de-DE from it.
        /// </summary>
        const int German = 1031;
        /// <summary>
        /// Field initializers run before the constructor body, so the server is already listening
        /// when Connect is called below.
        /// </summary>
        readonly StandIn box = new StandIn();
        readonly CPPExAcc.CPPExAccIfcImpl acc;

        public TodayTests()
        {
            acc = box.Connect();
        }

        /// <summary>
        /// xUnit calls this after each test, which stops that test's server.
        /// </summary>
        public void Dispose()
        {
            box.Dispose();
        }

        [Fact]
        public void MailboxFoldersInfoCountsUnreadMailOrAllItemsOfDraftsAndOutbox()
        {
            string[] names = null, ids = null;
            int[] depths = null, types = null;
            Assert.Equal(0, acc.retrieveMailboxFolderTree("", ref names, ref ids, ref depths, ref types));
            // Maps a folder's display name to its id through the parallel arrays from the tree
            // call; an unknown name gives index -1 and the lookup throws.
            Func<string, string> id = name => ids[Array.IndexOf(names, name)];

            string[] infoNames = null, infoIds = null;
            int[] infoTypes = null, counts = null;
            string[] asked = { id("Inbox"), id("Drafts"), id("Outbox"), id("Calendar"), id("Tasks") };
            // Drafts and Outbox are passed again on their own, so for those two the count is all
            // items, not unread ones. The results come back in the order asked.
            Assert.Equal(0, acc.getOWATodayMailboxFoldersInfo(asked, id("Drafts"), id("Outbox"), ref infoNames, ref infoIds, ref infoTypes, ref counts));
            Assert.Equal(new[] { "Inbox", "Drafts", "Outbox", "Calendar", "Tasks" }, infoNames);
            Assert.Equal(asked, infoIds);
            Assert.Equal(new[] { 2, 2, 2, 0, 4 }, infoTypes);
            // Inbox counts its 2 unread mails, Drafts and Outbox count all their items, and
            // Calendar and Tasks count 0.
            Assert.Equal(new[] { 2, 2, 1, 0, 0 }, counts);
        }

        [Fact]
        public void CalendarFolderItemsCoverTheNextDaysInLocalTime()
        {
            string[] ids = null, subjects = null, locations = null, startTexts = null, endTexts = null;
            DateTime[] starts = null, ends = null;
            int[] allDay = null, recurring = null, weekDays = null, daysAfter = null;
            // Asks for 3 days: today, day+1 and day+2, split at Berlin midnights. "Early call" at
            // 00:30 Berlin falls on the previous day in UTC, so a UTC day window would misplace
            // it.
            Assert.Equal(0, acc.getOWATodayCalendarFolderItems(StandIn.Zone, German, "HH:mm", 3, ref ids, ref subjects, ref locations,
                ref starts, ref ends, ref startTexts, ref endTexts, ref allDay, ref recurring, ref weekDays, ref daysAfter));
            Assert.Equal(new[] { "Early call", "Team meeting", "Company holiday", "Dentist", "Project review" }, subjects);
            Assert.Equal(new[] { StandIn.Local(0, 0, 30), StandIn.Local(0, 9, 0), StandIn.Local(1, 0, 0), StandIn.Local(1, 14, 0), StandIn.Local(2, 13, 0) }, starts);
            Assert.Equal(new[] { "00:30", "09:00", "00:00", "14:00", "13:00" }, startTexts);
            Assert.Equal(new[] { "01:00", "10:00", "00:00", "15:00", "14:00" }, endTexts);
            // "Company holiday" is all-day, so both its start and end texts read 00:00.
            Assert.Equal(new[] { 0, 0, 1, 0, 0 }, allDay);
            Assert.Equal(new[] { 0, 0, 0, 0, 1 }, recurring);
            Assert.Equal(new[] { 0, 0, 1, 1, 2 }, daysAfter);
            // Each weekday is the DayOfWeek of today plus the item's daysAfter.
            Assert.Equal(new[] { 0, 0, 1, 1, 2 }.Select(d => (int)StandIn.Today.AddDays(d).DayOfWeek), weekDays);
        }

        [Fact]
        public void TasksFolderItemsFilterSortAndFlagTasks()
        {
            string[] ids = null, keys = null, subjects = null, dueTexts = null;
            DateTime[] dues = null, startDates = null;
            int[] overdue = null, complete = null, recurring = null;
            // Today's tasks, sorted by due date with no second key, at most 50 of them.
            Assert.Equal(0, acc.getOWATodayTasksFolderItems(StandIn.Zone, German, "yyyy-MM-dd", (int)CPPExAcc.OWA_TODAY_SHOW_TASKS.TODAY_TASKS,
                (int)CPPExAcc.OWA_TODAY_SORT_PROP.DUE_DATE, true, (int)CPPExAcc.OWA_TODAY_SORT_PROP.NONE, true, 50,
                ref ids, ref keys, ref subjects, ref dues, ref startDates, ref dueTexts, ref overdue, ref complete, ref recurring));
            // Not "Plan party" (due later) nor "Pay invoice" (completed before today); "Sign contract" was completed today.
            Assert.Equal(new[] { "Book travel", "Write report", "Sign contract", "Weekly status mail" }, subjects);
            // new DateTime(1, 1, 1) marks a task with no due date; "Book travel" has none and
            // sorts first.
            Assert.Equal(new[] { new DateTime(1, 1, 1), StandIn.Local(-2, 0, 0), StandIn.Local(-1, 0, 0), StandIn.Local(0, 0, 0) }, dues);
            Assert.Equal(new[] { "0001-01-01" }.Concat(dues.Skip(1).Select(d => d.ToString("yyyy-MM-dd"))), dueTexts);
            Assert.Equal(new[] { new DateTime(1, 1, 1), StandIn.Local(-5, 0, 0), new DateTime(1, 1, 1), new DateTime(1, 1, 1) }, startDates);
            // Tasks due before today are overdue, even once completed ("Sign contract"); a task
            // due today is not.
            Assert.Equal(new[] { 0, 1, 1, 0 }, overdue);
            Assert.Equal(new[] { 0, 0, 1, 0 }, complete);
            Assert.Equal(new[] { 0, 0, 0, 1 }, recurring);

            // All tasks, ordered by importance and then by creation time as set in mailbox.xml.
            Assert.Equal(0, acc.getOWATodayTasksFolderItems(StandIn.Zone, German, "", (int)CPPExAcc.OWA_TODAY_SHOW_TASKS.ALL_TASKS,
                (int)CPPExAcc.OWA_TODAY_SORT_PROP.IMPORTANCE, false, (int)CPPExAcc.OWA_TODAY_SORT_PROP.CREATION_TIME, true, 50,
                ref ids, ref keys, ref subjects, ref dues, ref startDates, ref dueTexts, ref overdue, ref complete, ref recurring));
            Assert.Equal(new[] { "Write report", "Sign contract", "Book travel", "Plan party", "Weekly status mail" }, subjects);
        }

        [Fact]
        public void TodayDateIsTheLocalDateInTheCulture()
        {
            string text = null;
            DateTime date = DateTime.MinValue;
            DateTime before = StandIn.Today;
            Assert.Equal(0, acc.getOWATodayTodayDate(StandIn.Zone, German, "", ref text, ref date));
            // If midnight passes during the call, the date may be either the day before or the day
            // after, so both are accepted.
            Assert.Contains(date, new[] { before, StandIn.Today });
            Assert.Equal(date.ToString("D", new CultureInfo("de-DE")), text);
            Assert.Equal(0, acc.getOWATodayTodayDate(StandIn.Zone, German, "yyyy-MM-dd", ref text, ref date));
            Assert.Equal(date.ToString("yyyy-MM-dd"), text);
        }

        [Fact]
        public void TaskCompletenessIsSetAndCleared()
        {
            string[] ids = null, keys = null, subjects = null, dueTexts = null;
            DateTime[] dues = null, startDates = null;
            int[] overdue = null, complete = null, recurring = null;
            Func<int> read = () =>
            {
                // Rereads the list after each change, since the ids and keys arrays are refilled
                // and the item's index may move.
                Assert.Equal(0, acc.getOWATodayTasksFolderItems(StandIn.Zone, German, "", 0, 0, true, 0, true, 50,
                    ref ids, ref keys, ref subjects, ref dues, ref startDates, ref dueTexts, ref overdue, ref complete, ref recurring));
                return Array.IndexOf(subjects, "Book travel");
            };

            int i = read();
            Assert.Equal(0, complete[i]);
            // Passes the id and key from the latest read.
            Assert.Equal(0, acc.updateOWATodayTaskFolderItemCompleteness(StandIn.Zone, ids[i], keys[i], true));
            i = read();
            Assert.Equal(1, complete[i]);
            // The completion date is the user's midnight (Berlin), not the server's clock.
            var task = (TaskType)box.Items(DistinguishedFolderIdNameType.tasks).Single(t => t.Subject == "Book travel");
            // Compared in UTC, so the check does not depend on the machine's own zone.
            Assert.Equal(TimeZoneInfo.ConvertTimeToUtc(StandIn.Today, StandIn.Berlin), task.CompleteDate.ToUniversalTime());
            Assert.Equal(0, acc.updateOWATodayTaskFolderItemCompleteness(StandIn.Zone, ids[i], keys[i], false));
            i = read();
            Assert.Equal(0, complete[i]);
        }
    }
}
