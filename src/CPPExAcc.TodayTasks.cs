/*
 * Reads the signed-in user's task list through Exchange Web Services and works out "today" in the
 * user's time zone for a today-tasks view. getOWATodayTasksFolderItems turns the caller's filter
 * and sort codes into one FindItem request against the tasks folder. It then flattens each
 * returned task into parallel output arrays that share the same index per task.
 * getOWATodayTodayDate computes the user's current local date and its display text. Both methods
 * report failure through a nonzero return code and through the shared m_Result fields
 * (Description, ResCode, nEWSErrorID), which they overwrite on each error path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Serialization;

using MWPP.Shared.Utils;
using TelnoLor.localhost;
using TimeZoneInfo = MWPP.Shared.Utils.TimeZoneInfo;

namespace TelnoLor
{
    public partial class CPPExAcc
    {
        /// <summary>
        /// Class that implements interface IPPExAcc
        /// </summary>
        public partial class CPPExAccIfcImpl : IPPExAcc, IHoliday, IPPLightReminders
        {
            #region Implementation of Interface VB

            /// <summary>
            /// Returns 0 and fills the ref arrays with one entry per task. Tasks qualify if they
            /// are not done or were completed at or after the user's local midnight today. When
            /// nShowTasks asks for it, the due date must also be on or before that midnight. At
            /// most nMaxListItems tasks are returned, sorted by up to two keys. Every output array
            /// is resized to the task count, and index k refers to the same task in all of them. On
            /// a nonzero return the arrays are left untouched and m_Result describes the error.
            /// </summary>
            public int getOWATodayTasksFolderItems(string sUserTimeZone, int nCultureLCID, string sDateFormat,
                int nShowTasks, int nSortProp1, bool bSortAsc1, int nSortProp2, bool bSortAsc2, int nMaxListItems, ref string[] arrItemIDs,
                ref string[] arrChangeKeys, ref string[] arrSubjects, ref DateTime[] arrDueDates, ref DateTime[] arrStartDates,
                ref string[] arrStrDueDates, ref int[] arrOverdueFlags, ref int[] arrCompleteFlags, ref int[] arrRecurringFlags)
            {
                // Return code: 0 success, 1 invalid arguments, 2 unknown time zone, 3 a
                // non-success EWS response message, 4 an exception while sending or reading the
                // FindItem call, 5 any other exception.
                int rc = 0;

                try
                {
                    // The do/while(false) block runs once; each error path sets rc and uses break
                    // to jump past the remaining steps to the shared exit code at the end.
                    do
                    {
                        // Checks of input parameters
                        if (string.IsNullOrEmpty(sUserTimeZone) ||
                            nMaxListItems <= 0 || nShowTasks < 0 || nShowTasks > (int)OWA_TODAY_SHOW_TASKS.TODAY_TASKS_NOT_COMPLETED ||
                            nSortProp1 < 0 || nSortProp1 > (int)OWA_TODAY_SORT_PROP.START_DATE ||
                            nSortProp2 < 0 || nSortProp2 > (int)OWA_TODAY_SORT_PROP.START_DATE)
                        {
                            // Build error message
                            StringBuilder sbDescription = new StringBuilder(512);
                            // The message records every argument that was checked so the logged
                            // line shows which one was out of range; a null or empty string is
                            // shown as a marker rather than as nothing.
                            sbDescription.AppendFormat(
                                "getOWATodayTasksFolderItems Invalid params: sUserTimeZone={0} sDateFormat={1} nCultureLCID={2} nMaxListItems={3} nShowTasks={4} nSortProp1={5} nSortProp2={6}",
                                string.IsNullOrEmpty(sUserTimeZone) ? "<null or empty>" : sUserTimeZone,
                                string.IsNullOrEmpty(sDateFormat) ? "<null or empty>" : sDateFormat,
                                nCultureLCID, nMaxListItems, nShowTasks, nSortProp1, nSortProp2);
                            m_Result.Description = sbDescription.ToString();

                            // nEWSErrorID is set to 1 for errors found locally; only the
                            // non-success response path stores a real EWS response code here.
                            m_Result.ResCode = MwResultCode.RC_ERR_INVALID_PARAM;
                            m_Result.nEWSErrorID = 1;

                            Util.Log(Util.LogType.Error, m_Result.Description, new StackFrame(true).GetMethod());

                            // rc 1 skips the whole query, so the ref arrays keep whatever the
                            // caller passed in.
                            rc = 1;
                            break; // get out
                        }

                        // Map arguments
                        OWA_TODAY_SHOW_TASKS showTasks = (OWA_TODAY_SHOW_TASKS)nShowTasks;
                        // These casts cannot yield out-of-range values because the check above
                        // limited both sort codes to 0 through START_DATE and nShowTasks to 0
                        // through TODAY_TASKS_NOT_COMPLETED.
                        OWA_TODAY_SORT_PROP sortProp1 = (OWA_TODAY_SORT_PROP)nSortProp1;
                        OWA_TODAY_SORT_PROP sortProp2 = (OWA_TODAY_SORT_PROP)nSortProp2;

                        // Get date format info
                        DateTimeFormatInfo dtFormatInfo = null;
                        // A negative LCID means "no culture given" and falls back to the current
                        // thread culture's date formatting.
                        if (nCultureLCID < 0)
                        {
                            dtFormatInfo = CultureInfo.CurrentCulture.DateTimeFormat;
                        }
                        else
                        {
                            try
                            {
                                // Passing false ignores user overrides of the culture's formats.
                                // An LCID the runtime does not know throws ArgumentException
                                // (CultureNotFoundException derives from it), so it quietly falls
                                // back to the current culture instead of failing the call.
                                dtFormatInfo = new CultureInfo(nCultureLCID, false).DateTimeFormat;
                            }
                            catch (ArgumentException)
                            {
                                dtFormatInfo = CultureInfo.CurrentCulture.DateTimeFormat;
                            }
                        }

                        if (string.IsNullOrEmpty(sDateFormat))
                        {
                            // "d" is the standard short-date pattern of dtFormatInfo, used only to
                            // build arrStrDueDates.
                            sDateFormat = "d";
                        }

                        // Get the folder
                        FindItemType request = new FindItemType();

                        // Asks for one page starting at the first item, at most nMaxListItems
                        // entries, so ordering by SortOrder decides which tasks are kept when more
                        // match.
                        IndexedPageViewType pageView = new IndexedPageViewType();
                        pageView.BasePoint = IndexBasePointType.Beginning;
                        pageView.MaxEntriesReturned = nMaxListItems;
                        pageView.MaxEntriesReturnedSpecified = true;
                        pageView.Offset = 0;
                        request.Item = pageView;
                        // Shallow traversal searches only the tasks folder itself, not its
                        // subfolders.
                        request.Traversal = ItemQueryTraversalType.Shallow;


                        // Include All the properties we need
                        ItemResponseShapeType respShape = new ItemResponseShapeType();
                        // IdOnly returns just ItemId and ChangeKey; the additional properties add
                        // exactly the task fields read back below (due, start and completion
                        // dates, complete and recurring flags, subject).
                        respShape.BaseShape = DefaultShapeNamesType.IdOnly;
                        PathToUnindexedFieldType taskDueDate = new PathToUnindexedFieldType();
                        taskDueDate.FieldURI = UnindexedFieldURIType.taskDueDate;
                        PathToUnindexedFieldType taskStartDate = new PathToUnindexedFieldType();
                        taskStartDate.FieldURI = UnindexedFieldURIType.taskStartDate;
                        PathToUnindexedFieldType taskIsCompleted = new PathToUnindexedFieldType();
                        taskIsCompleted.FieldURI = UnindexedFieldURIType.taskIsComplete;
                        PathToUnindexedFieldType taskIsRecurring = new PathToUnindexedFieldType();
                        taskIsRecurring.FieldURI = UnindexedFieldURIType.taskIsRecurring;
                        PathToUnindexedFieldType itemSubject = new PathToUnindexedFieldType();
                        itemSubject.FieldURI = UnindexedFieldURIType.itemSubject;
                        PathToUnindexedFieldType taskCompleteDate = new PathToUnindexedFieldType();
                        taskCompleteDate.FieldURI = UnindexedFieldURIType.taskCompleteDate;
                        respShape.AdditionalProperties = new PathToUnindexedFieldType[] { taskDueDate, taskStartDate, taskIsCompleted, taskIsRecurring, itemSubject, taskCompleteDate };
                        request.ItemShape = respShape;

                        // Prepare the restrictions
                        ArrayList restrictions = new ArrayList(10);

                        // The time zone name must be one TimeZoneManager knows; otherwise rc 2 is
                        // returned before any request is sent.
                        TimeZoneInfo tziUser = TimeZoneManager.Instance.GetTimeZoneInfo(sUserTimeZone);
                        if (tziUser == null)
                        {
                            m_Result.Description = "getOWATodayTasksFolderItems TimeZone information not available: " + sUserTimeZone;
                            m_Result.ResCode = MwResultCode.RC_ERR_FAILED_RETRIEVE_INFO;
                            m_Result.nEWSErrorID = 1;
                            Util.Log(Util.LogType.Error, m_Result.Description);

                            rc = 2;
                            break; // get out
                        }

                        // "Today" is the user's local calendar date, not the server's. Truncating
                        // to midnight makes todayDate the lower bound used for completion and
                        // overdue checks.
                        DateTime todayDate = TimeZoneInfo.ConvertUtcToTimeZone(DateTime.UtcNow, tziUser);
                        todayDate = todayDate.Date; // Discard time

                        // The restrictions and the due/start date sort keys use these extended
                        // property paths rather than the unindexed task fields requested above.
                        // Each one is addressed by property set GUID, numeric id and MAPI type,
                        // and all three must match the stored property for the filter to see it.
                        PathToExtendedFieldType instance_due_date = new PathToExtendedFieldType();
                        instance_due_date.PropertySetId = "00062003-0000-0000-C000-000000000046";
                        instance_due_date.PropertyId = 33029;
                        instance_due_date.PropertyIdSpecified = true;
                        instance_due_date.PropertyType = MapiPropertyTypeType.SystemTime;

                        PathToExtendedFieldType instance_isdone = new PathToExtendedFieldType();
                        instance_isdone.PropertySetId = "00062003-0000-0000-C000-000000000046";
                        instance_isdone.PropertyId = 33052;
                        instance_isdone.PropertyIdSpecified = true;
                        instance_isdone.PropertyType = MapiPropertyTypeType.Boolean;

                        PathToExtendedFieldType instance_complete_date = new PathToExtendedFieldType();
                        instance_complete_date.PropertySetId = "00062003-0000-0000-C000-000000000046";
                        instance_complete_date.PropertyId = 33039;
                        instance_complete_date.PropertyIdSpecified = true;
                        instance_complete_date.PropertyType = MapiPropertyTypeType.SystemTime;

                        PathToExtendedFieldType instance_start_date = new PathToExtendedFieldType();
                        // The start date path is taken from a different property set than the
                        // other three, so changing its GUID or id changes the sort key only.
                        instance_start_date.PropertySetId = "00062008-0000-0000-C000-000000000046";
                        instance_start_date.PropertyId = 34070;
                        instance_start_date.PropertyIdSpecified = true;
                        instance_start_date.PropertyType = MapiPropertyTypeType.SystemTime;

                        // The user's local midnight converted back to UTC is the single instant
                        // compared against all date properties. For example, in a zone two hours
                        // ahead of UTC, local midnight becomes 22:00 UTC of the previous day.
                        DateTime dtToday_UTC = TimeZoneInfo.ConvertTimeZoneToUtc(todayDate, tziUser);

                        // The constant is written as an ISO-like UTC string with a trailing Z,
                        // which is the form the request carries for SystemTime comparisons.
                        FieldURIOrConstantType valTodayDate = new FieldURIOrConstantType();
                        valTodayDate.Item = new ConstantValueType();
                        (valTodayDate.Item as ConstantValueType).Value = dtToday_UTC.ToString("yyyy-MM-ddTHH:mm:ssZ");

                        // The boolean constant is passed as the literal text "false" because
                        // ConstantValueType holds a string value.
                        FieldURIOrConstantType valFalse = new FieldURIOrConstantType();
                        valFalse.Item = new ConstantValueType();
                        (valFalse.Item as ConstantValueType).Value = "false";

                        // Matches tasks whose done flag (the instance_isdone extended property)
                        // equals false.
                        IsEqualToType isNotDone = new IsEqualToType();
                        isNotDone.FieldURIOrConstant = valFalse;
                        isNotDone.Item = instance_isdone;

                        // or completed today or later
                        IsGreaterThanOrEqualToType completedTodayOrLater = new IsGreaterThanOrEqualToType();
                        completedTodayOrLater.FieldURIOrConstant = valTodayDate;
                        completedTodayOrLater.Item = instance_complete_date;

                        // Either branch admits a task: still open, or finished at or after today's
                        // local midnight. This keeps tasks completed earlier today in the list and
                        // drops those completed on earlier days.
                        OrType notDoneOrCompletedToday = new OrType();
                        notDoneOrCompletedToday.Items = new SearchExpressionType[] {isNotDone, completedTodayOrLater};
                        // This restriction is always added, so restrictions.Count is at least 1
                        // below.
                        restrictions.Add(notDoneOrCompletedToday);

                        // Other show values (such as TODAY_TASKS_NOT_COMPLETED) add no due-date
                        // condition and rely only on the open-or-completed-today filter.
                        if (showTasks == OWA_TODAY_SHOW_TASKS.TODAY_TASKS || showTasks == OWA_TODAY_SHOW_TASKS.TODAY_TASKS_WITH_DUE_DATE)
                        {
                            // dueDateExists is shared by both branches: negated for TODAY_TASKS,
                            // used directly for TODAY_TASKS_WITH_DUE_DATE.
                            ExistsType dueDateExists = new ExistsType();
                            dueDateExists.Item = instance_due_date;
                            NotType dueDateNotExists = new NotType();
                            dueDateNotExists.Item = dueDateExists;
                            // Due on or before today's local midnight (as UTC). A task due exactly
                            // at that instant passes; one due at the next local midnight does not.
                            IsLessThanOrEqualToType dueDateLess = new IsLessThanOrEqualToType();
                            dueDateLess.FieldURIOrConstant = valTodayDate;
                            dueDateLess.Item = instance_due_date;

                            switch (showTasks)
                            {
                                case OWA_TODAY_SHOW_TASKS.TODAY_TASKS:
                                    // TODAY_TASKS also keeps tasks that have no due date at all.
                                    OrType dueLessOrNotExists = new OrType();
                                    dueLessOrNotExists.Items = new SearchExpressionType[] { dueDateNotExists, dueDateLess };
                                    restrictions.Add(dueLessOrNotExists);
                                    break;
                                case OWA_TODAY_SHOW_TASKS.TODAY_TASKS_WITH_DUE_DATE:
                                    // TODAY_TASKS_WITH_DUE_DATE drops undated tasks and keeps only
                                    // those due today or earlier.
                                    AndType dueLessAndExists = new AndType();
                                    dueLessAndExists.Items = new SearchExpressionType[] { dueDateExists, dueDateLess };
                                    restrictions.Add(dueLessAndExists);
                                    break;
                            }
                        }

                        // Count is 1 when no due-date condition was added, and 2 when one was. The
                        // default branch wraps every collected expression in one AndType, so
                        // adding more restrictions needs no new case.
                        switch (restrictions.Count)
                        {
                            case 1:
                                // Single restriction
                                RestrictionType restriction1 = new RestrictionType();
                                restriction1.Item = (SearchExpressionType)restrictions[0];
                                request.Restriction = restriction1;
                                break;
                            default:
                                // Multiple restrictions
                                AndType and = new AndType();
                                and.Items = new SearchExpressionType[restrictions.Count];
                                // ArrayList.CopyTo fills the typed array in insertion order, so
                                // the open-or-completed filter comes first.
                                restrictions.CopyTo(and.Items);
                                RestrictionType restriction = new RestrictionType();
                                restriction.Item = and;
                                request.Restriction = restriction;
                                break;
                        }

                        // Standard folders
                        DistinguishedFolderIdType[] folders = new DistinguishedFolderIdType[1];
                        folders[0] = new DistinguishedFolderIdType();
                        folders[0].Id = DistinguishedFolderIdNameType.tasks;
                        // When another user's mailbox is opened, the distinguished tasks folder is
                        // resolved in the mailbox with that SMTP address instead of the caller's
                        // own.
                        if (m_ConnectInfo.openSomebodyElseMailbox)
                        {
                            folders[0].Mailbox = new EmailAddressType();
                            folders[0].Mailbox.EmailAddress = m_ConnectInfo.SMTP;
                        }
                        request.ParentFolderIds = folders;

                        // Counts the active sort keys (0, 1 or 2) so the FieldOrderType array is
                        // exactly that long. With both set to NONE, no SortOrder is sent and the
                        // server's default order applies.
                        int sortOrderSize = ((sortProp1 == OWA_TODAY_SORT_PROP.NONE) ? 0 : 1)
                                               + ((sortProp2 == OWA_TODAY_SORT_PROP.NONE) ? 0 : 1);
                        if (sortOrderSize > 0)
                        {
                            FieldOrderType[] order = new FieldOrderType[sortOrderSize];

                            // Order by importance
                            PathToUnindexedFieldType sortImportance = new PathToUnindexedFieldType();
                            sortImportance.FieldURI = UnindexedFieldURIType.itemImportance;

                            // Order by creation time
                            PathToUnindexedFieldType sortCreationTime = new PathToUnindexedFieldType();
                            sortCreationTime.FieldURI = UnindexedFieldURIType.itemDateTimeCreated;

                            // Parallel arrays keep each sort key paired with its direction; index
                            // 0 is the primary key and index 1 the secondary.
                            OWA_TODAY_SORT_PROP[] sortProps = { sortProp1, sortProp2 };
                            bool[] sortsAsc = { bSortAsc1, bSortAsc2 };

                            // j counts filled slots separately from i, so a NONE primary key lets
                            // the secondary key move into slot 0.
                            int j = 0;
                            for (int i = 0; i < sortProps.Length; ++i)
                            {
                                FieldOrderType o = new FieldOrderType();
                                switch (sortProps[i])
                                {
                                    case OWA_TODAY_SORT_PROP.NONE:
                                        // continue skips the slot without creating an entry and
                                        // without advancing j.
                                        continue;
                                    case OWA_TODAY_SORT_PROP.CREATION_TIME:
                                        o.Item = sortCreationTime;
                                        break;
                                    case OWA_TODAY_SORT_PROP.DUE_DATE:
                                        // Due and start date sorting use the extended properties,
                                        // the same due date source as the restrictions.
                                        o.Item = instance_due_date;
                                        break;
                                    case OWA_TODAY_SORT_PROP.IMPORTANCE:
                                        o.Item = sortImportance;
                                        break;
                                    case OWA_TODAY_SORT_PROP.START_DATE:
                                        o.Item = instance_start_date;
                                        break;
                                    default:
                                        continue;
                                }
                                // Each key has its own direction; for example, sortProp1 DUE_DATE
                                // with bSortAsc1 true and sortProp2 IMPORTANCE with bSortAsc2
                                // false sorts by earliest due date, then by highest importance.
                                o.Order = sortsAsc[i] ? SortDirectionType.Ascending : SortDirectionType.Descending;
                                order[j++] = o;
                            }

                            request.SortOrder = order;
                        }

                        FindItemResponseType fir = null;
                        // One list per output column. Each qualifying task appends once to every
                        // list, so all lists stay the same length and share indexes.
                        List<string> lstrItemIDs = new List<string>(32);
                        List<string> lstrChangeKeys = new List<string>(32);
                        List<string> lstrSubjects = new List<string>(32);
                        List<DateTime> ldtDueDates = new List<DateTime>(32);
                        List<DateTime> ldtStartDates = new List<DateTime>(32);
                        List<DateTime> ldtCompleteDates = new List<DateTime>(32);
                        List<int> lnCompleteFlags = new List<int>(32);
                        List<int> lnRecurringFlags = new List<int>(32);
                        List<int> lnOverdueFlags = new List<int>(32);

                        try
                        {
                            // Send the FindItem request
                            fir = m_ExServBind.FindItem(request);

                            // A null response or an empty message array leaves every list empty,
                            // so a successful call with no matches returns 0 and zero-length
                            // arrays.
                            if (fir != null && fir.ResponseMessages.Items.Length > 0)
                            {
                                ResponseMessageType[] mList = fir.ResponseMessages.Items;

                                // re-examine every response
                                foreach (ResponseMessageType rmt in mList)
                                {
                                    // Each message is expected to be a FindItem response; any
                                    // other type throws InvalidCastException and ends in rc 4.
                                    FindItemResponseMessageType firm = (FindItemResponseMessageType)rmt;

                                    if (firm.ResponseClass == ResponseClassType.Success)
                                    {
                                        // examine every task found
                                        ArrayOfRealItemsType realItems = (ArrayOfRealItemsType)firm.RootFolder.Item;

                                        if (realItems != null && realItems.Items != null)
                                        {
                                            foreach (ItemType it in realItems.Items)
                                            {
                                                // Items that are not tasks are skipped and add
                                                // nothing to any list, so they cannot shift the
                                                // indexes.
                                                if (it != null && it is TaskType)
                                                {
                                                    TaskType task = (TaskType)it;

                                                    // Dates the server did not return stay at
                                                    // DateTime.MinValue, which the caller can read as
                                                    // "not set".
                                                    DateTime dtDue = new DateTime(1, 1, 1);
                                                    if (task.DueDateSpecified)
                                                    {
                                                        // Server dates are UTC and are shown in the user's
                                                        // zone, matching todayDate for the overdue test
                                                        // below.
                                                        dtDue = TimeZoneInfo.ConvertUtcToTimeZone(task.DueDate, tziUser);
                                                    }

                                                    DateTime dtStart = new DateTime(1, 1, 1);
                                                    if (task.StartDateSpecified)
                                                    {
                                                        dtStart = TimeZoneInfo.ConvertUtcToTimeZone(task.StartDate, tziUser);
                                                    }

                                                    DateTime dtCompleted = new DateTime(1, 1, 1);
                                                    if (task.CompleteDateSpecified)
                                                    {
                                                        dtCompleted = TimeZoneInfo.ConvertUtcToTimeZone(task.CompleteDate, tziUser);
                                                    }

                                                    string sSubject = "";
                                                    // A null subject becomes an empty string so
                                                    // arrSubjects never holds null.
                                                    if (!string.IsNullOrEmpty(task.Subject))
                                                    {
                                                        sSubject =  task.Subject;
                                                    }

                                                    bool bComplete = false;
                                                    // Unspecified boolean fields count as false and are
                                                    // stored as 0; true is stored as 1 in the int flag
                                                    // arrays.
                                                    if (task.IsCompleteSpecified)
                                                    {
                                                        bComplete = task.IsComplete;
                                                    }

                                                    bool bRecurring = false;
                                                    if (task.IsRecurringSpecified)
                                                    {
                                                        bRecurring = task.IsRecurring;
                                                    }

                                                    bool bOverdue = false;
                                                    // Tasks without a due date are never overdue,
                                                    // whatever their MinValue placeholder would compare
                                                    // as.
                                                    if (task.DueDateSpecified)
                                                    {
                                                        // Overdue means due before the user's local midnight
                                                        // today. Due at 23:00 local yesterday gives 1; due
                                                        // at 00:00 local today gives 0.
                                                        bOverdue = (dtDue < todayDate);
                                                    }

                                                    lstrItemIDs.Add(task.ItemId.Id);
                                                    lstrChangeKeys.Add(task.ItemId.ChangeKey);
                                                    lstrSubjects.Add(sSubject);
                                                    ldtDueDates.Add(dtDue);
                                                    ldtStartDates.Add(dtStart);
                                                    ldtCompleteDates.Add(dtCompleted);
                                                    lnCompleteFlags.Add(bComplete ? 1 : 0);
                                                    lnRecurringFlags.Add(bRecurring ? 1 : 0);
                                                    lnOverdueFlags.Add(bOverdue ? 1 : 0);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A non-success message replaces any earlier Description
                                        // and builds a diagnostic text from the serialized
                                        // response, message text, message XML and response code.
                                        m_Result.Description = "getOWATodayTasksFolderItems ";

                                        // Response not OK, include as much info as possible
                                        using (StringWriter sw = new StringWriter())
                                        {
                                            // Serialize response
                                            XmlSerializer xmlSer = new XmlSerializer(typeof(FindItemResponseType));
                                            // The whole FindItemResponseType is serialized, not
                                            // just this one message, so the log shows every
                                            // message of the call.
                                            xmlSer.Serialize(sw, fir);

                                            m_Result.Description += " Response: ";
                                            m_Result.Description += sw.ToString();
                                        }
                                        if (firm.MessageText != null)
                                        {
                                            m_Result.Description += firm.MessageText;
                                        }
                                        m_Result.Description += " XML: ";
                                        if (firm.MessageXml != null)
                                        {
                                            m_Result.Description += firm.MessageXml.ToString();
                                        }
                                        m_Result.Description += " Response Code: ";
                                        m_Result.Description += firm.ResponseCode.ToString();

                                        m_Result.ResCode = MwResultCode.RC_ERR_FAILED_RETRIEVE_INFO;
                                        // Here nEWSErrorID holds the numeric EWS response code
                                        // instead of the generic 1.
                                        m_Result.nEWSErrorID = (int)firm.ResponseCode;

                                        Util.Log(Util.LogType.Error, m_Result.Description, new StackFrame(true).GetMethod());

                                        rc = 3;
                                        // break leaves only the foreach over messages. rc 3 then
                                        // stops the copy step below, so lists filled from earlier
                                        // messages are discarded.
                                        break; // get out
                                    }
                                }// end foreach
                            }// end response array checks
                        }
                        catch (Exception e)
                        {
                            // The exception text, its source and the serialized request are
                            // recorded, so the exact query that failed can be seen in the log.
                            m_Result.Description = " getOWATodayTasksFolderItems ";
                            m_Result.Description += e.Message;
                            m_Result.ResCode = MwResultCode.RC_ERR_EXCEPTION;
                            m_Result.nEWSErrorID = 1;

                            // include as much info as possible
                            m_Result.Description += " \nSource: ";
                            m_Result.Description += e.Source;
                            if (request != null)
                            {
                                using (StringWriter sw = new StringWriter())
                                {
                                    // Serialize original request
                                    XmlSerializer xmlSer = new XmlSerializer(typeof(FindItemType));
                                    xmlSer.Serialize(sw, request);
                                    m_Result.Description += " \nRequest: ";
                                    m_Result.Description += sw.ToString();
                                }
                            }

                            Util.Log(Util.LogType.Error, m_Result.Description, new StackFrame(true).GetMethod());

                            // rc 4 also skips the copy step; the ref arrays stay as passed in.
                            rc = 4;
                        }

                        // Output arrays are written only when every step succeeded, so callers see
                        // either a full consistent set or their original arrays.
                        if (rc == 0)
                        {
                            // Copy values to output arrays
                            Array.Resize(ref arrItemIDs, lstrItemIDs.Count);
                            lstrItemIDs.CopyTo(arrItemIDs);
                            Array.Resize(ref arrChangeKeys, lstrChangeKeys.Count);
                            lstrChangeKeys.CopyTo(arrChangeKeys);
                            Array.Resize(ref arrSubjects, lstrSubjects.Count);
                            lstrSubjects.CopyTo(arrSubjects);

                            Array.Resize(ref arrDueDates, ldtDueDates.Count);
                            ldtDueDates.CopyTo(arrDueDates);

                            Array.Resize(ref arrStartDates, ldtStartDates.Count);
                            ldtStartDates.CopyTo(arrStartDates);

                            Array.Resize(ref arrCompleteFlags, lnCompleteFlags.Count);
                            lnCompleteFlags.CopyTo(arrCompleteFlags);

                            Array.Resize(ref arrRecurringFlags, lnRecurringFlags.Count);
                            lnRecurringFlags.CopyTo(arrRecurringFlags);

                            Array.Resize(ref arrOverdueFlags, lnOverdueFlags.Count);
                            lnOverdueFlags.CopyTo(arrOverdueFlags);

                            // Get STRING values
                            Array.Resize(ref arrStrDueDates, ldtDueDates.Count);
                            try
                            {
                                // Try the caller SDateFormat
                                int i = 0;
                                foreach (DateTime d in ldtDueDates)
                                {
                                    // The caller's pattern is tried first with the chosen
                                    // culture's names and separators.
                                    arrStrDueDates[i++] = d.ToString(sDateFormat, dtFormatInfo);
                                }
                            }
                            catch (FormatException)
                            {
                                // Format string was invalid
                                sDateFormat = "d"; // Default format string
                                // A FormatException from an invalid pattern restarts at index 0
                                // with the short-date pattern, overwriting any strings already
                                // written. Other exceptions go to the outer handler.
                                int i = 0;
                                foreach (DateTime d in ldtDueDates)
                                {
                                    arrStrDueDates[i++] = d.ToString(sDateFormat, dtFormatInfo);
                                }
                            }
                        }
                    } while (false);
                }
                catch (Exception e)
                {
                    // Catches anything outside the inner handler, such as culture or formatting
                    // failures and the copy step. The first inner exception message is added when
                    // present.
                    m_Result.Description = "getOWATodayTasksFolderItems Unexpected exception ";
                    m_Result.Description += e.Message;
                    // In case there was an inner exception
                    if (e.InnerException != null)
                    {
                        m_Result.Description += " InnerExceptionexception ";
                        m_Result.Description += e.InnerException.Message;
                    }
                    m_Result.ResCode = MwResultCode.RC_ERR_EXCEPTION;
                    m_Result.nEWSErrorID = 1; // Unexpected exception
                    Util.Log(Util.LogType.Error, m_Result.Description, new StackFrame(true).GetMethod());

                    // rc 5 marks an exception not tied to the EWS call itself.
                    rc = 5;
                }

                if (rc != 0)
                {
                    // Failures are also echoed to the console, in addition to the log and
                    // m_Result.
                    Console.WriteLine(m_Result.Description);
                }

                // Callers check this code first; m_Result is only meaningful when it is nonzero.
                return rc;
            }
            /// <summary>
            /// Sets dtTodayDate to the current local date (midnight) in the named time zone and
            /// sTodayDate to its text, using the same culture fallback as the task query. Returns 0
            /// on success, 1 for an empty time zone name, 2 for an unknown zone and 3 for an
            /// exception; the ref values are written only on success.
            /// </summary>
            public int getOWATodayTodayDate(string sUserTimeZone, int nCultureLCID, string sDateFormat,
                ref string sTodayDate, ref DateTime dtTodayDate)
            {
                // Return code: 0 success, 1 empty time zone name, 2 unknown time zone, 3
                // unexpected exception.
                int rc = 0;

                try
                {
                    // Runs once; break jumps to the shared exit code after an error.
                    do
                    {
                        // Checks of input parameters
                        if (string.IsNullOrEmpty(sUserTimeZone))
                        {
                            // Build error message
                            StringBuilder sbDescription = new StringBuilder(512);
                            // The message repeats the culture and format arguments even though
                            // only the time zone name is checked, to aid diagnosis.
                            sbDescription.AppendFormat(
                                "getOWATodayTodayDate Invalid params: sUserTimeZone={0} nCultureLCID={1} sDateFormat={2}",
                                string.IsNullOrEmpty(sUserTimeZone) ? "<null or empty>" : sUserTimeZone,
                                nCultureLCID,
                                string.IsNullOrEmpty(sDateFormat) ? "<null or empty>" : sDateFormat);
                            m_Result.Description = sbDescription.ToString();

                            m_Result.ResCode = MwResultCode.RC_ERR_INVALID_PARAM;
                            m_Result.nEWSErrorID = 1;

                            Util.Log(Util.LogType.Error, m_Result.Description, new StackFrame(true).GetMethod());

                            rc = 1;
                            break; // get out
                        }

                        // Get time zone info
                        TimeZoneInfo tziUser = TimeZoneManager.Instance.GetTimeZoneInfo(sUserTimeZone);
                        // An unknown zone name returns rc 2 before any date is computed, leaving
                        // both ref values unchanged.
                        if (tziUser == null)
                        {
                            m_Result.Description = "getOWATodayTodayDate TimeZone information not available: " + sUserTimeZone;
                            m_Result.ResCode = MwResultCode.RC_ERR_FAILED_RETRIEVE_INFO;
                            m_Result.nEWSErrorID = 1;
                            Util.Log(Util.LogType.Error, m_Result.Description);

                            rc = 2;
                            break; // get out
                        }

                        // Get date format info
                        DateTimeFormatInfo dtFormatInfo = null;
                        // Same rule as the task query: a negative LCID or one the runtime rejects
                        // falls back to the current culture.
                        if (nCultureLCID < 0)
                        {
                            dtFormatInfo = CultureInfo.CurrentCulture.DateTimeFormat;
                        }
                        else
                        {
                            try
                            {
                                dtFormatInfo = new CultureInfo(nCultureLCID, false).DateTimeFormat;
                            }
                            catch (ArgumentException)
                            {
                                dtFormatInfo = CultureInfo.CurrentCulture.DateTimeFormat;
                            }
                        }

                        if (string.IsNullOrEmpty(sDateFormat))
                        {
                            // "D" is the standard long-date pattern, unlike the short "d" default
                            // used for task due dates.
                            sDateFormat = "D";
                        }

                        // Convert current UTC datetime to user time
                        DateTime todayDate = TimeZoneInfo.ConvertUtcToTimeZone(DateTime.UtcNow, tziUser);
                        // Taking the date in the user's zone, not UTC, means that near midnight
                        // this can be a day ahead of or behind the server's date.
                        dtTodayDate = todayDate.Date; // Discard time !
                        // The text uses the caller's format, or the culture's long date pattern.
                        sTodayDate = dtTodayDate.ToString(sDateFormat, dtFormatInfo);
                    } while (false);
                }
                catch (Exception e)
                {
                    // An invalid sDateFormat throws FormatException here and ends in rc 3; there
                    // is no short-date retry as in the task query.
                    m_Result.Description = "getOWATodayTodayDate Unexpected exception ";
                    m_Result.Description += e.Message;
                    // In case there was an inner exception
                    if (e.InnerException != null)
                    {
                        m_Result.Description += " InnerExceptionexception ";
                        m_Result.Description += e.InnerException.Message;
                    }
                    m_Result.ResCode = MwResultCode.RC_ERR_EXCEPTION;
                    m_Result.nEWSErrorID = 1;
                    Util.Log(Util.LogType.Error, m_Result.Description, new StackFrame(true).GetMethod());

                    // rc 3 covers every exception in this method, including formatting errors;
                    // dtTodayDate may already be set when the text formatting fails.
                    rc = 3;
                }

                if (rc != 0)
                {
                    // Failures are echoed to the console as well as logged and stored in m_Result.
                    Console.WriteLine(m_Result.Description);
                }

                // Zero means both ref values were set; any other value means m_Result.Description
                // holds the reason.
                return rc;
            }

            #endregion
        }
    }
}
