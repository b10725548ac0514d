/*
 * Checks the calendar searches of a connected CPPExAcc.CPPExAccIfcImpl against the items of one
 * fixed mailbox. The constructor makes a StandIn box and connects to it, and Dispose releases the
 * box, so xUnit's new instance per test gives each test its own box. The theory calls
 * getCalendarItems with one filter set per row. It compares the joined subjects, in order, with
 * the expected list, then checks each start against the Starts table and the recurring flag of
 * each row. The fact runs getCalendarViewItems on a word search and checks subjects, locations,
 * starts and ends side by side.
 */
using System;
using System.Collections.Generic;
using TelnoLor;
using Xunit;

namespace Backend.Tests
{
    public class CalendarTests : IDisposable
    {
        /// <summary>
        /// Plain ints for two different arguments: the subject-or-body switch and the date-search
        /// mode. NoDate shares 0 with Subject, but they go to different parameters.
        /// </summary>
        const int Subject = 0, SubjectAndBody = 1, NoDate = 0, StartIn = 1, EndIn = 2;
        /// <summary>
        /// The date ranges are read from the accessor's own CALENDAR_DATE_TYPE enum, so the rows
        /// follow whatever values it defines.
        /// </summary>
        const int Anytime = (int)CPPExAcc.CPPExAccIfcImpl.CALENDAR_DATE_TYPE.ANYTIME;
        const int TodayOnly = (int)CPPExAcc.CPPExAccIfcImpl.CALENDAR_DATE_TYPE.TODAY;
        const int Next7Days = (int)CPPExAcc.CPPExAccIfcImpl.CALENDAR_DATE_TYPE.NEXT_7DAYS;

        // Local starts in Europe/Berlin of the calendar items in mailbox.xml.
        static readonly Dictionary<string, DateTime> Starts = new Dictionary<string, DateTime>
        {
            { "Early call", StandIn.Local(0, 0, 30) }, { "Team meeting", StandIn.Local(0, 9, 0) },
            { "Company holiday", StandIn.Local(1, 0, 0) }, { "Dentist", StandIn.Local(1, 14, 0) },
            { "Project review", StandIn.Local(2, 13, 0) }, { "Insurance call", StandIn.Local(3, 0, 30) },
            { "Lunch", StandIn.Local(4, 12, 0) }, { "Labour Day", new DateTime(2030, 5, 3) }, { "Ascension Day", new DateTime(2030, 5, 30) },
        };

        readonly StandIn box = new StandIn();
        readonly CPPExAcc.CPPExAccIfcImpl acc;

        public CalendarTests()
        {
            // Every test in the class uses this one connection, made before the test body runs.
            acc = box.Connect();
        }

        public void Dispose()
        {
            box.Dispose();
        }

        [Theory]
        [InlineData(Subject, "", "", false, false, false, StartIn, Next7Days, "Early call|Team meeting|Company holiday|Dentist|Project review|Insurance call|Lunch")]
        [InlineData(Subject, "", "", true, false, false, StartIn, Next7Days, "Early call|Team meeting|Company holiday|Dentist|Insurance call|Lunch")]
        [InlineData(Subject, "", "", false, false, false, EndIn, TodayOnly, "Early call|Team meeting")]
        [InlineData(SubjectAndBody, "roadmap budget", "", false, false, false, NoDate, Anytime, "Team meeting")]
        [InlineData(Subject, "insurance", "", false, false, false, NoDate, Anytime, "Insurance call")]
        [InlineData(Subject, "", "bob", false, false, false, NoDate, Anytime, "Early call|Project review")]
        [InlineData(Subject, "", "", false, true, false, NoDate, Anytime, "Company holiday|Labour Day|Ascension Day")]
        [InlineData(Subject, "", "", false, false, true, NoDate, Anytime, "Dentist")]
        public void GetCalendarItemsFiltersAndSortsByStart(int subjectBody, string words, string organizer, bool skipMasters,
            bool allDay, bool privateOnly, int dateSearch, int date, string expected)
        {
            // The output arrays start as null and are filled through ref; the checks read
            // subjects, starts and recurring.
            string[] ids = null, subjects = null, locations = null;
            DateTime[] starts = null, ends = null;
            int[] recurring = null;
            // Result 0 is success. The second row turns on skipMasters, and the only item missing
            // from its list is Project review, the one item flagged as recurring.
            Assert.Equal(0, acc.getCalendarItems(StandIn.Zone, "", subjectBody, words, organizer, skipMasters, allDay, privateOnly,
                dateSearch, date, 50, ref ids, ref subjects, ref locations, ref starts, ref ends, ref recurring));
            // Joining the subjects with '|' makes their order part of the check, so each row also
            // asserts sorting by start.
            Assert.Equal(expected, string.Join("|", subjects));
            for (int i = 0; i < subjects.Length; i++)
            {
                // Each start is looked up by its subject, so starts must come back as the local
                // times in the Starts table and not as UTC.
                Assert.Equal(Starts[subjects[i]], starts[i]);
                // The recurring flag is 1 for Project review and 0 for every other row.
                Assert.Equal(subjects[i] == "Project review" ? 1 : 0, recurring[i]);
            }
        }

        [Fact]
        public void GetCalendarViewItemsMatchesWordsInTheSubjectOrTheHtmlBodyText()
        {
            string[] ids = null, subjects = null, locations = null;
            DateTime[] starts = null, ends = null;
            int[] recurring = null;
            // Searches subject and body for "insurance" with no date limit and no organizer,
            // series or private filter.
            Assert.Equal(0, acc.getCalendarViewItems(StandIn.Zone, "", SubjectAndBody, "insurance", "", false, false, NoDate, Anytime, 50,
                ref ids, ref subjects, ref locations, ref starts, ref ends, ref recurring));
            // Dentist by its body; Lunch has the word only in the HTML head.
            Assert.Equal(new[] { "Dentist", "Insurance call" }, subjects);
            // Locations come back aligned with the subjects.
            Assert.Equal(new[] { "Dental clinic", "Phone" }, locations);
            Assert.Equal(new[] { Starts["Dentist"], Starts["Insurance call"] }, starts);
            // Ends are local times as well: Dentist runs from 14:00 to 15:00 on day 1, and
            // Insurance call from 00:30 to 01:00 on day 3.
            Assert.Equal(new[] { StandIn.Local(1, 15, 0), StandIn.Local(3, 1, 0) }, ends);
        }
    }
}
