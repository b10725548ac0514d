/*
 * Checks holiday upkeep and meeting reminders on a fixed mailbox. AllDayItems lists all-day
 * calendar items as "subject start end" strings in local time and returns their ids. Reminder
 * reads one item's reminder and requires a change key. TeamMeeting returns the id of the single
 * item matching "Team meeting". AddMeetingItems and DeleteHolidays take the date and name arrays
 * matched by index, and UpdateMeetingReminderItem takes the change key from an earlier Reminder
 * call.
 */
using System;
using System.Linq;
using TelnoLor;
using Xunit;

namespace Backend.Tests
{
    public class HolidayAndReminderTests : IDisposable
    {
        /// <summary>
        /// Dates[i] belongs to Names[i]. The mailbox already has Labour Day on 3 May and Ascension
        /// Day on 30 May, and has no Whit Monday.
        /// </summary>
        static readonly DateTime[] Dates = { new DateTime(2030, 5, 1), new DateTime(2030, 5, 30), new DateTime(2030, 6, 10) };
        static readonly string[] Names = { "Labour Day", "Ascension Day", "Whit Monday" };
        /// <summary>
        /// Every test expects the Company holiday row unchanged. It runs from local midnight on day
        /// 1 to midnight on day 2.
        /// </summary>
        static readonly string CompanyHoliday = "Company holiday " + StandIn.Local(1, 0, 0).ToString("yyyy-MM-dd HH:mm") + " " +
            StandIn.Local(2, 0, 0).ToString("yyyy-MM-dd HH:mm");

        readonly StandIn box = new StandIn();
        readonly CPPExAcc.CPPExAccIfcImpl acc;

        public HolidayAndReminderTests()
        {
            acc = box.Connect();
        }

        public void Dispose()
        {
            box.Dispose();
        }

        /// <summary>All-day items as "subject start end" in local time, and their ids.</summary>
        string[] AllDayItems(out string[] ids)
        {
            string[] subjects = null, locations = null;
            DateTime[] starts = null, ends = null;
            int[] recurring = null;
            ids = null;
            // Subject-only search with no words and no organizer, the all-day filter on, and no
            // date restriction.
            Assert.Equal(0, acc.getCalendarItems(StandIn.Zone, "", 0, "", "", false, true, false, 0, 0, 50,
                ref ids, ref subjects, ref locations, ref starts, ref ends, ref recurring));
            // Times are formatted to the minute, so an all-day item shows as midnight to the next
            // midnight.
            return subjects.Select((s, i) => s + " " + starts[i].ToString("yyyy-MM-dd HH:mm") + " " + ends[i].ToString("yyyy-MM-dd HH:mm")).ToArray();
        }

        string[] Reminder(string id)
        {
            bool isSet;
            string minutes, changeKey;
            Assert.Equal(0, acc.GetMeetingReminderItem(id, out isSet, out minutes, out changeKey));
            // The change key must be present because the update call needs it back.
            Assert.False(string.IsNullOrEmpty(changeKey));
            // Returns the set flag as "True" or "False", then the minutes, then the change key.
            return new[] { isSet.ToString(), minutes, changeKey };
        }

        string TeamMeeting()
        {
            string[] ids = null, subjects = null, locations = null;
            DateTime[] starts = null, ends = null;
            int[] recurring = null;
            Assert.Equal(0, acc.getCalendarItems(StandIn.Zone, "", 0, "Team meeting", "", false, false, false, 0, 0, 50,
                ref ids, ref subjects, ref locations, ref starts, ref ends, ref recurring));
            // Single fails the test unless exactly one item matches.
            return ids.Single();
        }

        [Fact]
        public void AddMeetingItemsAddsMissingHolidaysAndRewritesAMovedOne()
        {
            string[] ids;
            AllDayItems(out ids);
            // Labour Day comes second by start, after Company holiday, so ids[1] is its id before
            // the call.
            string labourDay = ids[1];
            Assert.Equal(CPPExAcc.MwResultCode.RC_NO_ERROR, acc.AddMeetingItems(Dates, Names, StandIn.Zone));

            // Ascension Day was there already; Whit Monday is added; Labour Day, found on 3 May, is rewritten on 1 May
            // as a free all-day item without a reminder.
            Assert.Equal(new[] { CompanyHoliday, "Labour Day 2030-05-01 00:00 2030-05-02 00:00", "Ascension Day 2030-05-30 00:00 2030-05-31 00:00",
                "Whit Monday 2030-06-10 00:00 2030-06-11 00:00" }, AllDayItems(out ids));
            // The id is unchanged, so the moved holiday was rewritten in the same item.
            Assert.Equal(labourDay, ids[1]);
            // Element 0 is the set flag, now off.
            Assert.Equal("False", Reminder(ids[1])[0]);

            // A failed search is reported, not taken for an empty calendar.
            box.Dispose();
            // With the box disposed the search cannot run, and the call returns RC_ERR_EXCEPTION.
            Assert.Equal(CPPExAcc.MwResultCode.RC_ERR_EXCEPTION, acc.AddMeetingItems(Dates, Names, StandIn.Zone));
        }

        [Fact]
        public void DeleteHolidaysDeletesOnlyTheNamedHolidaysOnTheirDates()
        {
            Assert.Equal(CPPExAcc.MwResultCode.RC_NO_ERROR, acc.DeleteHolidays(Dates, Names, StandIn.Zone));

            string[] ids;
            // Ascension Day matches both name and date and is removed. Labour Day stays because
            // its item is on 3 May and not on 1 May. Company holiday is not in the name list.
            Assert.Equal(new[] { CompanyHoliday, "Labour Day 2030-05-03 00:00 2030-05-04 00:00" }, AllDayItems(out ids));
        }

        [Fact]
        public void GetMeetingReminderItemReadsTheReminder()
        {
            string[] reminder = Reminder(TeamMeeting());
            // Team meeting has a 15-minute reminder set; the change key is left out of this
            // comparison.
            Assert.Equal(new[] { "True", "15" }, reminder.Take(2));
        }

        [Fact]
        public void UpdateMeetingReminderItemChangesTheReminder()
        {
            string id = TeamMeeting();
            // The change key read just before goes back with the new flag and minutes, and 0 is
            // success.
            Assert.Equal(0, acc.UpdateMeetingReminderItem(id, Reminder(id)[2], false, "45"));
            Assert.Equal(new[] { "False", "45" }, Reminder(id).Take(2));
            // An unknown id with an empty key gives 1.
            Assert.Equal(1, acc.UpdateMeetingReminderItem("no-such-id", "", false, "45"));
        }
    }
}
