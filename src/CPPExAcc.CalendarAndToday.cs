/*
 * Reads calendar items and folder data from the mail server through the web-service binding
 * m_ExServBind and returns them in parallel ref arrays, one array per field, where index i
 * describes the same item in every array. getCalendarItems puts each filter into a server-side
 * FindItem restriction. getCalendarViewItems and getOWATodayCalendarFolderItems instead ask for a
 * CalendarView over a window of the user's local dates, then filter, sort and cap the results in
 * memory. getCalendarDatePeriod turns a named period such as THIS_WEEK into that local window, and
 * TextContainsAllWords performs the word test on subjects. getOWATodayMailboxFoldersInfo reads the
 * names, types and counts of the given folders with one GetFolder call. Each public method runs
 * once through a do/while(false) block, reports failure through a numeric return code and the
 * shared m_Result, and resizes the caller's arrays only after the server part has succeeded.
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
            #region Calendar search and OWA Today calendar/folders

            /// <summary>
            /// Searches a calendar folder (the default calendar when sFolderId is empty) with a
            /// FindItem restriction built from the arguments, sorted by start. Return codes: 0
            /// success, 1 bad parameters, 2 unknown time zone, 3 server error response, 4 exception
            /// during the request, 5 unexpected exception.
            /// </summary>
            public int getCalendarItems(string sUserTimeZone, string sFolderId, int nCalendarSubjBodySearch,
                string strFindSubjectBody, string strFindOrganizer, bool bSkipRecurringMasters, bool bAllDayOnly,
                bool bPrivateOnly, int nCalendarDateSearch, int nCalendarDate, int nMaxListItems,
                ref string[] arrId, ref string[] arrSubject, ref string[] arrLocation,
                ref DateTime[] arrStartTime, ref DateTime[] arrEndTime, ref int[] arrIsRecurring)
            {
                // rc carries the outcome through the whole method: it stays 0 until a step fails
                // and then holds the code of that failure, and each later step checks it before
                // running, so 0 is returned only when every stage succeeded.
                int rc = 0;

                try
                {
                    // The do/while(false) body runs exactly once; a break jumps straight past the
                    // remaining steps to the common exit, with rc and m_Result already set by the
                    // failing check.
                    do
                    {
                        // Checks of input parameters
                        if (string.IsNullOrEmpty(sUserTimeZone) || nMaxListItems <= 0 ||
                            nCalendarSubjBodySearch < 0 || nCalendarSubjBodySearch > (int)CALENDAR_SUBJECT_BODY_SEARCH_TYPE.SUBJECT_AND_BODY ||
                            nCalendarDateSearch < 0 || nCalendarDateSearch > (int)CALENDAR_DATE_SEARCH_TYPE.END_SRCH ||
                            nCalendarDate < 0 || nCalendarDate > (int)CALENDAR_DATE_TYPE.NEXT_MONTH)
                        {
                            // Build error message
                            StringBuilder sbDescription = new StringBuilder(512);
                            // The message echoes every checked value so the caller can see which
                            // one was out of range, and an empty time zone shows as <null or
                            // empty>. For example, nMaxListItems 0 with otherwise valid arguments
                            // fails here with rc 1.
                            sbDescription.AppendFormat(
                                "getCalendarItems Invalid params: sUserTimeZone={0} nMaxListItems={1} nCalendarSubjBodySearch={2} nCalendarDateSearch={3} nCalendarDate={4}",
                                string.IsNullOrEmpty(sUserTimeZone) ? "<null or empty>" : sUserTimeZone,
                                nMaxListItems, nCalendarSubjBodySearch, nCalendarDateSearch, nCalendarDate);
                            m_Result.Description = sbDescription.ToString();

                            // RC_ERR_INVALID_PARAM together with nEWSErrorID 1 marks a local
                            // failure. Only the server-error branch further down stores a real
                            // server response code in nEWSErrorID.
                            m_Result.ResCode = MwResultCode.RC_ERR_INVALID_PARAM;
                            m_Result.nEWSErrorID = 1;

                            // The log entry carries the reporting method, taken from a StackFrame
                            // built with file information, alongside the same text that goes to
                            // m_Result.
                            Util.Log(Util.LogType.Error, m_Result.Description, new StackFrame(true).GetMethod());

                            rc = 1;
                            break; // get out
                        }

                        // The time zone name is resolved through the shared TimeZoneManager, and a
                        // null result is treated as an unknown zone. TimeZoneInfo here is the
                        // MWPP.Shared.Utils type chosen by the using alias, not
                        // System.TimeZoneInfo, so every local/UTC conversion below goes through
                        // its helpers.
                        TimeZoneInfo tziUser = TimeZoneManager.Instance.GetTimeZoneInfo(sUserTimeZone);
                        if (tziUser == null)
                        {
                            m_Result.Description = "getCalendarItems TimeZone information not available: " + sUserTimeZone;
                            m_Result.ResCode = MwResultCode.RC_ERR_FAILED_RETRIEVE_INFO;
                            m_Result.nEWSErrorID = 1;
                            Util.Log(Util.LogType.Error, m_Result.Description);

                            rc = 2;
                            break; // get out
                        }

                        // Map arguments
                        CALENDAR_SUBJECT_BODY_SEARCH_TYPE subjBodySearch = (CALENDAR_SUBJECT_BODY_SEARCH_TYPE)nCalendarSubjBodySearch;
                        // These casts cannot produce out-of-range values, because the checks above
                        // bound each number to the span from 0 up to its enum's last accepted
                        // member.
                        CALENDAR_DATE_SEARCH_TYPE dateSearch = (CALENDAR_DATE_SEARCH_TYPE)nCalendarDateSearch;
                        CALENDAR_DATE_TYPE calendarDate = (CALENDAR_DATE_TYPE)nCalendarDate;

                        // One FindItem request is built step by step: paging, response shape,
                        // restriction, parent folder and sort order are all set before the single
                        // call to the server.
                        FindItemType request = new FindItemType();

                        // An indexed page starting at the beginning caps the answer at
                        // nMaxListItems items. Only offset 0 is asked for, so items beyond that
                        // first page are never fetched or reported.
                        IndexedPageViewType pageView = new IndexedPageViewType();
                        pageView.BasePoint = IndexBasePointType.Beginning;
                        pageView.MaxEntriesReturned = nMaxListItems;
                        pageView.MaxEntriesReturnedSpecified = true;
                        pageView.Offset = 0;
                        request.Item = pageView;
                        // Shallow traversal searches only the chosen folder itself, not its
                        // subfolders.
                        request.Traversal = ItemQueryTraversalType.Shallow;

                        // Include All the properties we need
                        ItemResponseShapeType respShape = new ItemResponseShapeType();
                        // IdOnly keeps the response small; the six field paths added below are the
                        // only other properties read from each item. The same path objects are
                        // reused later inside restrictions and the sort order, so changing a
                        // FieldURI here also changes what those filter and sort on.
                        respShape.BaseShape = DefaultShapeNamesType.IdOnly;
                        PathToUnindexedFieldType itemSubject = new PathToUnindexedFieldType();
                        itemSubject.FieldURI = UnindexedFieldURIType.itemSubject;
                        PathToUnindexedFieldType calLocation = new PathToUnindexedFieldType();
                        calLocation.FieldURI = UnindexedFieldURIType.calendarLocation;
                        PathToUnindexedFieldType calStart = new PathToUnindexedFieldType();
                        calStart.FieldURI = UnindexedFieldURIType.calendarStart;
                        PathToUnindexedFieldType calEnd = new PathToUnindexedFieldType();
                        calEnd.FieldURI = UnindexedFieldURIType.calendarEnd;
                        PathToUnindexedFieldType calIsRecurring = new PathToUnindexedFieldType();
                        calIsRecurring.FieldURI = UnindexedFieldURIType.calendarIsRecurring;
                        // The calendar item type is fetched so the recurring flag can also count
                        // masters and occurrences, and the same path object is reused by the
                        // recurring-master filter below.
                        PathToUnindexedFieldType calItemType = new PathToUnindexedFieldType();
                        calItemType.FieldURI = UnindexedFieldURIType.calendarCalendarItemType;
                        respShape.AdditionalProperties = new PathToUnindexedFieldType[] { itemSubject, calLocation, calStart, calEnd, calIsRecurring, calItemType };
                        request.ItemShape = respShape;

                        // Prepare the restrictions; all of them are combined with And
                        ArrayList restrictions = new ArrayList(10);

                        // Each active filter adds one or two search expressions to restrictions.
                        // The switch further down decides how they become the request's single
                        // Restriction.
                        if (!string.IsNullOrEmpty(strFindSubjectBody))
                        {
                            // The body path is built only here, because the body is searched but
                            // never returned in the response shape.
                            PathToUnindexedFieldType itemBody = new PathToUnindexedFieldType();
                            itemBody.FieldURI = UnindexedFieldURIType.itemBody;

                            // Every word must be found, in the subject or (SUBJECT_AND_BODY) in the
                            // subject or the body.
                            foreach (string sWord in strFindSubjectBody.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                            {
                                // Split with a null separator breaks on whitespace and drops empty
                                // entries, so "  budget   review " yields the two words budget and
                                // review. Each word becomes its own And term, and one constant
                                // object is shared by the subject and body tests.
                                ConstantValueType valWord = new ConstantValueType();
                                valWord.Value = sWord;

                                // Substring mode with IgnoreCase matches the word anywhere in the
                                // subject regardless of case, so the word view also matches a
                                // subject containing Review.
                                ContainsExpressionType subjectContains = new ContainsExpressionType();
                                subjectContains.ContainmentModeSpecified = true;
                                subjectContains.ContainmentMode = ContainmentModeType.Substring;
                                subjectContains.ContainmentComparisonSpecified = true;
                                subjectContains.ContainmentComparison = ContainmentComparisonType.IgnoreCase;
                                subjectContains.Constant = valWord;
                                subjectContains.Item = itemSubject;

                                // Any search type other than SUBJECT_AND_BODY searches the subject
                                // only. With SUBJECT_AND_BODY and the words budget review, two Or
                                // terms are added: subject or body contains budget, and subject or
                                // body contains review.
                                if (subjBodySearch == CALENDAR_SUBJECT_BODY_SEARCH_TYPE.SUBJECT_AND_BODY)
                                {
                                    ContainsExpressionType bodyContains = new ContainsExpressionType();
                                    bodyContains.ContainmentModeSpecified = true;
                                    bodyContains.ContainmentMode = ContainmentModeType.Substring;
                                    bodyContains.ContainmentComparisonSpecified = true;
                                    bodyContains.ContainmentComparison = ContainmentComparisonType.IgnoreCase;
                                    bodyContains.Constant = valWord;
                                    bodyContains.Item = itemBody;

                                    OrType subjectOrBody = new OrType();
                                    subjectOrBody.Items = new SearchExpressionType[] { subjectContains, bodyContains };
                                    restrictions.Add(subjectOrBody);
                                }
                                else
                                {
                                    restrictions.Add(subjectContains);
                                }
                            }
                        }

                        // The organizer filter is one case-insensitive substring test against the
                        // whole given text, which is not split into words, sent against the
                        // calendarOrganizer field.
                        if (!string.IsNullOrEmpty(strFindOrganizer))
                        {
                            PathToUnindexedFieldType calOrganizer = new PathToUnindexedFieldType();
                            calOrganizer.FieldURI = UnindexedFieldURIType.calendarOrganizer;
                            ConstantValueType valOrganizer = new ConstantValueType();
                            valOrganizer.Value = strFindOrganizer;

                            ContainsExpressionType organizerContains = new ContainsExpressionType();
                            organizerContains.ContainmentModeSpecified = true;
                            organizerContains.ContainmentMode = ContainmentModeType.Substring;
                            organizerContains.ContainmentComparisonSpecified = true;
                            organizerContains.ContainmentComparison = ContainmentComparisonType.IgnoreCase;
                            organizerContains.Constant = valOrganizer;
                            organizerContains.Item = calOrganizer;
                            restrictions.Add(organizerContains);
                        }

                        // Not(item type equals RecurringMaster) removes series masters from the
                        // result, while items of every other calendar type pass this test.
                        if (bSkipRecurringMasters)
                        {
                            FieldURIOrConstantType valRecurringMaster = new FieldURIOrConstantType();
                            valRecurringMaster.Item = new ConstantValueType();
                            (valRecurringMaster.Item as ConstantValueType).Value = "RecurringMaster";

                            IsEqualToType isRecurringMaster = new IsEqualToType();
                            isRecurringMaster.FieldURIOrConstant = valRecurringMaster;
                            isRecurringMaster.Item = calItemType;
                            NotType notRecurringMaster = new NotType();
                            notRecurringMaster.Item = isRecurringMaster;
                            restrictions.Add(notRecurringMaster);
                        }

                        // IsAllDayEvent is compared against the constant string "true"; items
                        // where it is false or absent do not match.
                        if (bAllDayOnly)
                        {
                            PathToUnindexedFieldType calIsAllDay = new PathToUnindexedFieldType();
                            calIsAllDay.FieldURI = UnindexedFieldURIType.calendarIsAllDayEvent;
                            FieldURIOrConstantType valTrue = new FieldURIOrConstantType();
                            valTrue.Item = new ConstantValueType();
                            (valTrue.Item as ConstantValueType).Value = "true";

                            IsEqualToType isAllDay = new IsEqualToType();
                            isAllDay.FieldURIOrConstant = valTrue;
                            isAllDay.Item = calIsAllDay;
                            restrictions.Add(isAllDay);
                        }

                        // Sensitivity must equal Private, so items with any other sensitivity
                        // value are dropped.
                        if (bPrivateOnly)
                        {
                            PathToUnindexedFieldType itemSensitivity = new PathToUnindexedFieldType();
                            itemSensitivity.FieldURI = UnindexedFieldURIType.itemSensitivity;
                            FieldURIOrConstantType valPrivate = new FieldURIOrConstantType();
                            valPrivate.Item = new ConstantValueType();
                            (valPrivate.Item as ConstantValueType).Value = "Private";

                            IsEqualToType isPrivate = new IsEqualToType();
                            isPrivate.FieldURIOrConstant = valPrivate;
                            isPrivate.Item = itemSensitivity;
                            restrictions.Add(isPrivate);
                        }

                        // Date bounds are added only when both a search type and a concrete period
                        // are chosen; NONE_SRCH or ANYTIME leaves the dates unrestricted.
                        if (dateSearch != CALENDAR_DATE_SEARCH_TYPE.NONE_SRCH && calendarDate != CALENDAR_DATE_TYPE.ANYTIME)
                        {
                            // The period is worked out on the user's local dates and sent as UTC.
                            DateTime todayDate = TimeZoneInfo.ConvertUtcToTimeZone(DateTime.UtcNow, tziUser).Date;
                            // todayDate is the user's local date at midnight, and
                            // getCalendarDatePeriod turns it into the local window [dtFrom, dtTo)
                            // for the chosen period.
                            DateTime dtFrom;
                            DateTime dtTo;
                            getCalendarDatePeriod(calendarDate, todayDate, out dtFrom, out dtTo);

                            // Both bounds are sent as strings. The Z in the format is copied
                            // literally, so the value must already be in UTC, which is why each
                            // bound passes through ConvertTimeZoneToUtc first.
                            FieldURIOrConstantType valFrom = new FieldURIOrConstantType();
                            valFrom.Item = new ConstantValueType();
                            (valFrom.Item as ConstantValueType).Value = TimeZoneInfo.ConvertTimeZoneToUtc(dtFrom, tziUser).ToString("yyyy-MM-ddTHH:mm:ssZ");
                            FieldURIOrConstantType valTo = new FieldURIOrConstantType();
                            valTo.Item = new ConstantValueType();
                            (valTo.Item as ConstantValueType).Value = TimeZoneInfo.ConvertTimeZoneToUtc(dtTo, tziUser).ToString("yyyy-MM-ddTHH:mm:ssZ");

                            // A start must lie in [from, to); an end in (from, to], because an item
                            // ending at midnight (e.g. an all-day event) ends on the day before.
                            if (dateSearch == CALENDAR_DATE_SEARCH_TYPE.START_SRCH)
                            {
                                // START_SRCH uses from <= Start < to, so an item starting exactly
                                // at dtTo falls into the next period rather than this one.
                                IsGreaterThanOrEqualToType startFrom = new IsGreaterThanOrEqualToType();
                                startFrom.FieldURIOrConstant = valFrom;
                                startFrom.Item = calStart;
                                restrictions.Add(startFrom);
                                IsLessThanType startTo = new IsLessThanType();
                                startTo.FieldURIOrConstant = valTo;
                                startTo.Item = calStart;
                                restrictions.Add(startTo);
                            }
                            else
                            {
                                // Any date search type other than START_SRCH bounds the end
                                // instead: from < End <= to.
                                IsGreaterThanType endFrom = new IsGreaterThanType();
                                endFrom.FieldURIOrConstant = valFrom;
                                endFrom.Item = calEnd;
                                restrictions.Add(endFrom);
                                IsLessThanOrEqualToType endTo = new IsLessThanOrEqualToType();
                                endTo.FieldURIOrConstant = valTo;
                                endTo.Item = calEnd;
                                restrictions.Add(endTo);
                            }
                        }

                        // A single expression goes straight into the Restriction, while two or
                        // more are wrapped in an And so all must hold. Example: the words budget
                        // review with SUBJECT_AND_BODY plus bAllDayOnly give three expressions and
                        // an And of three. With no filters at all, Restriction stays unset and
                        // every item in the page is returned.
                        switch (restrictions.Count)
                        {
                            case 0:
                                // No restriction
                                break;
                            case 1:
                                // Single restriction
                                RestrictionType restriction1 = new RestrictionType();
                                restriction1.Item = (SearchExpressionType)restrictions[0];
                                request.Restriction = restriction1;
                                break;
                            default:
                                // Multiple restrictions
                                AndType and = new AndType();
                                // CopyTo fills the typed array in insertion order, so the And
                                // keeps the order in which the filters were added above.
                                and.Items = new SearchExpressionType[restrictions.Count];
                                restrictions.CopyTo(and.Items);
                                RestrictionType restriction = new RestrictionType();
                                restriction.Item = and;
                                request.Restriction = restriction;
                                break;
                        }

                        // An empty sFolderId searches the distinguished calendar; otherwise the
                        // given id is used as it is, and the other-mailbox address is not applied
                        // to it.
                        if (string.IsNullOrEmpty(sFolderId))
                        {
                            // Standard folders
                            DistinguishedFolderIdType[] folders = new DistinguishedFolderIdType[1];
                            folders[0] = new DistinguishedFolderIdType();
                            folders[0].Id = DistinguishedFolderIdNameType.calendar;
                            // When the connection is set to another user's mailbox, the
                            // distinguished calendar is addressed through the SMTP address held in
                            // m_ConnectInfo.
                            if (m_ConnectInfo.openSomebodyElseMailbox)
                            {
                                folders[0].Mailbox = new EmailAddressType();
                                folders[0].Mailbox.EmailAddress = m_ConnectInfo.SMTP;
                            }
                            request.ParentFolderIds = folders;
                        }
                        else
                        {
                            FolderIdType[] folders = new FolderIdType[1];
                            folders[0] = new FolderIdType();
                            folders[0].Id = sFolderId;
                            request.ParentFolderIds = folders;
                        }

                        // Order by start
                        FieldOrderType orderStart = new FieldOrderType();
                        // Sorting on the calendarStart path asks the server for ascending start
                        // order, and the output arrays keep the order in which the items arrive.
                        orderStart.Item = calStart;
                        orderStart.Order = SortDirectionType.Ascending;
                        request.SortOrder = new FieldOrderType[] { orderStart };

                        FindItemResponseType fir = null;
                        // Six parallel lists, one per output array. Each kept item appends to all
                        // six at once, so index i refers to the same item in every list.
                        List<string> lstrIds = new List<string>(32);
                        List<string> lstrSubjects = new List<string>(32);
                        List<string> lstrLocations = new List<string>(32);
                        List<DateTime> ldtStartTimes = new List<DateTime>(32);
                        List<DateTime> ldtEndTimes = new List<DateTime>(32);
                        List<int> lnRecurringFlags = new List<int>(32);

                        // The server call and all response parsing sit inside this try, so a
                        // transport fault or a failed cast of a response message ends in rc 4 with
                        // the serialized request recorded.
                        try
                        {
                            // Send the FindItem request
                            fir = m_ExServBind.FindItem(request);

                            // A null response or an empty message array is not treated as an
                            // error: the lists stay empty and the method returns 0 with
                            // zero-length arrays.
                            if (fir != null && fir.ResponseMessages.Items.Length > 0)
                            {
                                ResponseMessageType[] mList = fir.ResponseMessages.Items;

                                foreach (ResponseMessageType rmt in mList)
                                {
                                    FindItemResponseMessageType firm = (FindItemResponseMessageType)rmt;

                                    // Response messages are handled in turn. Items from successful
                                    // messages are appended, and the first message that is not
                                    // Success sets rc 3 and ends the loop.
                                    if (firm.ResponseClass == ResponseClassType.Success)
                                    {
                                        // RootFolder.Item is cast to ArrayOfRealItemsType, and any
                                        // non-calendar items it contains are skipped by the type
                                        // test below.
                                        ArrayOfRealItemsType realItems = (ArrayOfRealItemsType)firm.RootFolder.Item;

                                        if (realItems != null && realItems.Items != null)
                                        {
                                            foreach (ItemType it in realItems.Items)
                                            {
                                                if (it != null && it is CalendarItemType)
                                                {
                                                    CalendarItemType ci = (CalendarItemType)it;

                                                    // A missing start or end is reported as 1 January of
                                                    // year 1 rather than left out, so the arrays stay
                                                    // aligned; times that are present are converted from
                                                    // UTC into the user's zone.
                                                    DateTime dtStart = new DateTime(1, 1, 1);
                                                    if (ci.StartSpecified)
                                                    {
                                                        dtStart = TimeZoneInfo.ConvertUtcToTimeZone(ci.Start, tziUser);
                                                    }

                                                    DateTime dtEnd = new DateTime(1, 1, 1);
                                                    if (ci.EndSpecified)
                                                    {
                                                        dtEnd = TimeZoneInfo.ConvertUtcToTimeZone(ci.End, tziUser);
                                                    }

                                                    // A recurring master reports IsRecurring false, so
                                                    // any item type but Single counts as recurring too.
                                                    bool bRecurring = (ci.IsRecurringSpecified && ci.IsRecurring) ||
                                                        (ci.CalendarItemType1Specified && ci.CalendarItemType1 != CalendarItemTypeType.Single);

                                                    // Example: an occurrence with IsRecurring not sent
                                                    // but item type Occurrence gives 1, while a Single
                                                    // item with IsRecurring false gives 0. Null subjects
                                                    // and locations become empty strings, so callers
                                                    // never see null entries.
                                                    lstrIds.Add(ci.ItemId.Id);
                                                    lstrSubjects.Add(ci.Subject != null ? ci.Subject : "");
                                                    lstrLocations.Add(ci.Location != null ? ci.Location : "");
                                                    ldtStartTimes.Add(dtStart);
                                                    ldtEndTimes.Add(dtEnd);
                                                    lnRecurringFlags.Add(bRecurring ? 1 : 0);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The failure text is built from the whole serialized
                                        // response, the message text, the message XML and the
                                        // response code, in that order. Items already collected
                                        // from earlier messages are discarded, because the copy
                                        // below runs only when rc is 0.
                                        m_Result.Description = "getCalendarItems ";

                                        // Response not OK, include as much info as possible
                                        using (StringWriter sw = new StringWriter())
                                        {
                                            // Serialize response
                                            XmlSerializer xmlSer = new XmlSerializer(typeof(FindItemResponseType));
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
                                        // Here nEWSErrorID takes the server's response code as an
                                        // int, unlike the local failures, which all use 1.
                                        m_Result.nEWSErrorID = (int)firm.ResponseCode;

                                        Util.Log(Util.LogType.Error, m_Result.Description, new StackFrame(true).GetMethod());

                                        rc = 3;
                                        // This break leaves only the foreach over response
                                        // messages; the rc check below then skips copying to the
                                        // output arrays.
                                        break; // get out
                                    }
                                }// end foreach
                            }// end response array checks
                        }
                        catch (Exception e)
                        {
                            // Any exception from the call or from parsing lands here, and the
                            // message, the exception source and the serialized request are all
                            // recorded.
                            m_Result.Description = " getCalendarItems ";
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

                            rc = 4;
                        }

                        // The caller's arrays are resized and filled only on success; on any other
                        // code they are left as passed in. Array.Resize creates a new array when
                        // the caller passed null.
                        if (rc == 0)
                        {
                            // Copy values to output arrays
                            Array.Resize(ref arrId, lstrIds.Count);
                            lstrIds.CopyTo(arrId);
                            Array.Resize(ref arrSubject, lstrSubjects.Count);
                            lstrSubjects.CopyTo(arrSubject);
                            Array.Resize(ref arrLocation, lstrLocations.Count);
                            lstrLocations.CopyTo(arrLocation);
                            Array.Resize(ref arrStartTime, ldtStartTimes.Count);
                            ldtStartTimes.CopyTo(arrStartTime);
                            Array.Resize(ref arrEndTime, ldtEndTimes.Count);
                            ldtEndTimes.CopyTo(arrEndTime);
                            Array.Resize(ref arrIsRecurring, lnRecurringFlags.Count);
                            lnRecurringFlags.CopyTo(arrIsRecurring);
                        }
                    } while (false);
                }
                catch (Exception e)
                {
                    // The outer catch takes anything thrown outside the inner try, such as a
                    // failure during time zone lookup or conversion, and also appends the inner
                    // exception's message when one exists.
                    m_Result.Description = "getCalendarItems Unexpected exception ";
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

                    rc = 5;
                }

                if (rc != 0)
                {
                    // Failures are written to the console as well, in addition to the log and
                    // m_Result.
                    Console.WriteLine(m_Result.Description);
                }

                return rc;
            }

            /// <summary>
            /// Searches a calendar folder (the default calendar when sFolderId is empty) through a
            /// CalendarView, so recurring items come back as occurrences; the filters run on the
            /// results. Same outputs and return codes as getCalendarItems.
            /// </summary>
            public int getCalendarViewItems(string sUserTimeZone, string sFolderId, int nCalendarSubjBodySearch,
                string strFindSubjectBody, string strFindOrganizerDisplayNames, bool bAllDayOnly, bool bPrivateOnly,
                int nCalendarDateSearch, int nCalendarDate, int nMaxListItems,
                ref string[] arrId, ref string[] arrSubject, ref string[] arrLocation,
                ref DateTime[] arrStartTime, ref DateTime[] arrEndTime, ref int[] arrIsRecurring)
            {
                // Uses the same rc convention and single-pass do/while(false) flow as
                // getCalendarItems, but all filtering happens on the client.
                int rc = 0;

                try
                {
                    do
                    {
                        // Checks of input parameters
                        if (string.IsNullOrEmpty(sUserTimeZone) || nMaxListItems <= 0 ||
                            nCalendarSubjBodySearch < 0 || nCalendarSubjBodySearch > (int)CALENDAR_SUBJECT_BODY_SEARCH_TYPE.SUBJECT_AND_BODY ||
                            nCalendarDateSearch < 0 || nCalendarDateSearch > (int)CALENDAR_DATE_SEARCH_TYPE.END_SRCH ||
                            nCalendarDate < 0 || nCalendarDate > (int)CALENDAR_DATE_TYPE.NEXT_MONTH)
                        {
                            // Build error message
                            StringBuilder sbDescription = new StringBuilder(512);
                            // The same five values are checked and echoed as in getCalendarItems,
                            // under this method's own name.
                            sbDescription.AppendFormat(
                                "getCalendarViewItems Invalid params: sUserTimeZone={0} nMaxListItems={1} nCalendarSubjBodySearch={2} nCalendarDateSearch={3} nCalendarDate={4}",
                                string.IsNullOrEmpty(sUserTimeZone) ? "<null or empty>" : sUserTimeZone,
                                nMaxListItems, nCalendarSubjBodySearch, nCalendarDateSearch, nCalendarDate);
                            m_Result.Description = sbDescription.ToString();

                            m_Result.ResCode = MwResultCode.RC_ERR_INVALID_PARAM;
                            m_Result.nEWSErrorID = 1;

                            Util.Log(Util.LogType.Error, m_Result.Description, new StackFrame(true).GetMethod());

                            rc = 1;
                            break; // get out
                        }

                        // An unknown time zone ends the method with rc 2 before any request is
                        // built.
                        TimeZoneInfo tziUser = TimeZoneManager.Instance.GetTimeZoneInfo(sUserTimeZone);
                        if (tziUser == null)
                        {
                            m_Result.Description = "getCalendarViewItems TimeZone information not available: " + sUserTimeZone;
                            m_Result.ResCode = MwResultCode.RC_ERR_FAILED_RETRIEVE_INFO;
                            m_Result.nEWSErrorID = 1;
                            Util.Log(Util.LogType.Error, m_Result.Description);

                            rc = 2;
                            break; // get out
                        }

                        // Map arguments
                        CALENDAR_SUBJECT_BODY_SEARCH_TYPE subjBodySearch = (CALENDAR_SUBJECT_BODY_SEARCH_TYPE)nCalendarSubjBodySearch;
                        // The casts are in range because of the checks above.
                        CALENDAR_DATE_SEARCH_TYPE dateSearch = (CALENDAR_DATE_SEARCH_TYPE)nCalendarDateSearch;
                        CALENDAR_DATE_TYPE calendarDate = (CALENDAR_DATE_TYPE)nCalendarDate;

                        // An empty word list means no subject/body filter, because
                        // TextContainsAllWords returns true when there are no words to find.
                        string[] vFindSubjectBodyWords = new string[0];
                        if (!string.IsNullOrEmpty(strFindSubjectBody))
                        {
                            vFindSubjectBodyWords = strFindSubjectBody.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                        }

                        // todayDate is computed even without a date bound, because the default
                        // one-year window below is centred on it.
                        DateTime todayDate = TimeZoneInfo.ConvertUtcToTimeZone(DateTime.UtcNow, tziUser).Date;
                        DateTime dtFrom;
                        DateTime dtTo;
                        // bDateBound decides both the size of the view window and whether the
                        // per-item bound checks run further down.
                        bool bDateBound = (dateSearch != CALENDAR_DATE_SEARCH_TYPE.NONE_SRCH && calendarDate != CALENDAR_DATE_TYPE.ANYTIME);
                        if (bDateBound)
                        {
                            getCalendarDatePeriod(calendarDate, todayDate, out dtFrom, out dtTo);
                        }
                        else
                        {
                            // A view needs a range: with no date bound (NONE_SRCH or ANYTIME) it
                            // covers one year before to one year after today.
                            dtFrom = todayDate.AddYears(-1);
                            dtTo = todayDate.AddYears(1);
                        }

                        FindItemType request = new FindItemType();

                        // No item limit is set on the view, so nMaxListItems is applied only when
                        // the filtered, sorted results are copied out.
                        CalendarViewType calView = new CalendarViewType();
                        // SpecifyKind(Utc) marks the converted value so the XML serializer writes
                        // it as a UTC time rather than as an unspecified one.
                        calView.StartDate = DateTime.SpecifyKind(TimeZoneInfo.ConvertTimeZoneToUtc(dtFrom, tziUser), DateTimeKind.Utc);
                        calView.EndDate = DateTime.SpecifyKind(TimeZoneInfo.ConvertTimeZoneToUtc(dtTo, tziUser), DateTimeKind.Utc);
                        request.Item = calView;
                        request.Traversal = ItemQueryTraversalType.Shallow;

                        // Include All the properties we need
                        ItemResponseShapeType respShape = new ItemResponseShapeType();
                        // Because filtering happens on the client, the shape also asks for
                        // sensitivity, the all-day flag and the organizer, which getCalendarItems
                        // only referenced inside its restrictions.
                        respShape.BaseShape = DefaultShapeNamesType.IdOnly;
                        PathToUnindexedFieldType itemSubject = new PathToUnindexedFieldType();
                        itemSubject.FieldURI = UnindexedFieldURIType.itemSubject;
                        PathToUnindexedFieldType itemSensitivity = new PathToUnindexedFieldType();
                        itemSensitivity.FieldURI = UnindexedFieldURIType.itemSensitivity;
                        PathToUnindexedFieldType calLocation = new PathToUnindexedFieldType();
                        calLocation.FieldURI = UnindexedFieldURIType.calendarLocation;
                        PathToUnindexedFieldType calStart = new PathToUnindexedFieldType();
                        calStart.FieldURI = UnindexedFieldURIType.calendarStart;
                        PathToUnindexedFieldType calEnd = new PathToUnindexedFieldType();
                        calEnd.FieldURI = UnindexedFieldURIType.calendarEnd;
                        PathToUnindexedFieldType calIsAllDay = new PathToUnindexedFieldType();
                        calIsAllDay.FieldURI = UnindexedFieldURIType.calendarIsAllDayEvent;
                        PathToUnindexedFieldType calIsRecurring = new PathToUnindexedFieldType();
                        calIsRecurring.FieldURI = UnindexedFieldURIType.calendarIsRecurring;
                        PathToUnindexedFieldType calItemType = new PathToUnindexedFieldType();
                        calItemType.FieldURI = UnindexedFieldURIType.calendarCalendarItemType;
                        PathToUnindexedFieldType calOrganizer = new PathToUnindexedFieldType();
                        calOrganizer.FieldURI = UnindexedFieldURIType.calendarOrganizer;
                        respShape.AdditionalProperties = new PathToUnindexedFieldType[] { itemSubject, itemSensitivity, calLocation, calStart, calEnd,
                                                                                          calIsAllDay, calIsRecurring, calItemType, calOrganizer };
                        request.ItemShape = respShape;

                        // Folder selection works as in getCalendarItems: an empty id means the
                        // distinguished calendar, which may belong to the other mailbox.
                        if (string.IsNullOrEmpty(sFolderId))
                        {
                            // Standard folders
                            DistinguishedFolderIdType[] folders = new DistinguishedFolderIdType[1];
                            folders[0] = new DistinguishedFolderIdType();
                            folders[0].Id = DistinguishedFolderIdNameType.calendar;
                            if (m_ConnectInfo.openSomebodyElseMailbox)
                            {
                                folders[0].Mailbox = new EmailAddressType();
                                folders[0].Mailbox.EmailAddress = m_ConnectInfo.SMTP;
                            }
                            request.ParentFolderIds = folders;
                        }
                        else
                        {
                            FolderIdType[] folders = new FolderIdType[1];
                            folders[0] = new FolderIdType();
                            folders[0].Id = sFolderId;
                            request.ParentFolderIds = folders;
                        }

                        FindItemResponseType fir = null;
                        // lCalendarViewItems holds every item that passes the client filters,
                        // including those still waiting for a body check; nGetItemCallNeededCount
                        // counts those waiting items.
                        List<CalendarViewItem> lCalendarViewItems = new List<CalendarViewItem>(32);
                        int nGetItemCallNeededCount = 0;

                        try
                        {
                            // Send the FindItem request
                            fir = m_ExServBind.FindItem(request);

                            if (fir != null && fir.ResponseMessages.Items.Length > 0)
                            {
                                ResponseMessageType[] mList = fir.ResponseMessages.Items;

                                foreach (ResponseMessageType rmt in mList)
                                {
                                    FindItemResponseMessageType firm = (FindItemResponseMessageType)rmt;

                                    if (firm.ResponseClass == ResponseClassType.Success)
                                    {
                                        ArrayOfRealItemsType realItems = (ArrayOfRealItemsType)firm.RootFolder.Item;

                                        if (realItems != null && realItems.Items != null)
                                        {
                                            foreach (ItemType it in realItems.Items)
                                            {
                                                if (it != null && it is CalendarItemType)
                                                {
                                                    CalendarItemType ci = (CalendarItemType)it;

                                                    // Each item is first copied into a CalendarViewItem
                                                    // with local times and the recurring flag, then run
                                                    // through the filters; a continue drops it.
                                                    CalendarViewItem viewItem = new CalendarViewItem();
                                                    viewItem.m_itemId = ci.ItemId;
                                                    viewItem.m_sSubject = (ci.Subject != null) ? ci.Subject : "";
                                                    viewItem.m_sLocation = (ci.Location != null) ? ci.Location : "";
                                                    viewItem.m_bStartSpecified = ci.StartSpecified;
                                                    // The Specified flags are kept next to the
                                                    // placeholder year-1 times so the bound checks can
                                                    // reject items that have no start or end.
                                                    viewItem.m_dtStart = new DateTime(1, 1, 1);
                                                    if (ci.StartSpecified)
                                                    {
                                                        viewItem.m_dtStart = TimeZoneInfo.ConvertUtcToTimeZone(ci.Start, tziUser);
                                                    }
                                                    viewItem.m_bEndSpecified = ci.EndSpecified;
                                                    viewItem.m_dtEnd = new DateTime(1, 1, 1);
                                                    if (ci.EndSpecified)
                                                    {
                                                        viewItem.m_dtEnd = TimeZoneInfo.ConvertUtcToTimeZone(ci.End, tziUser);
                                                    }
                                                    viewItem.m_bIsRecurring = (ci.IsRecurringSpecified && ci.IsRecurring) ||
                                                        (ci.CalendarItemType1Specified && ci.CalendarItemType1 != CalendarItemTypeType.Single);

                                                    // Same bounds as getCalendarItems, on the local times
                                                    if (bDateBound)
                                                    {
                                                        // Example for THIS_WEEK with START_SRCH: an
                                                        // occurrence starting at the following Sunday 00:00
                                                        // equals dtTo and is dropped, and an item with no
                                                        // start is dropped as well.
                                                        if (dateSearch == CALENDAR_DATE_SEARCH_TYPE.START_SRCH &&
                                                            (!viewItem.m_bStartSpecified || viewItem.m_dtStart < dtFrom || viewItem.m_dtStart >= dtTo))
                                                        {
                                                            continue;
                                                        }
                                                        // Only END_SRCH applies the end bounds here: an item
                                                        // ending exactly at dtFrom is dropped, and one
                                                        // ending exactly at dtTo is kept.
                                                        if (dateSearch == CALENDAR_DATE_SEARCH_TYPE.END_SRCH &&
                                                            (!viewItem.m_bEndSpecified || viewItem.m_dtEnd <= dtFrom || viewItem.m_dtEnd > dtTo))
                                                        {
                                                            continue;
                                                        }
                                                    }

                                                    // An unspecified all-day flag counts as not all-day,
                                                    // so such items are dropped when bAllDayOnly is set.
                                                    if (bAllDayOnly && !(ci.IsAllDayEventSpecified && ci.IsAllDayEvent))
                                                    {
                                                        continue;
                                                    }

                                                    // An unspecified sensitivity counts as not private,
                                                    // so such items are dropped when bPrivateOnly is
                                                    // set.
                                                    if (bPrivateOnly && !(ci.SensitivitySpecified && ci.Sensitivity == SensitivityChoicesType.Private))
                                                    {
                                                        continue;
                                                    }

                                                    // The organizer matches when its display name contains the
                                                    // given text, ignoring case.
                                                    if (!string.IsNullOrEmpty(strFindOrganizerDisplayNames) &&
                                                        !(ci.Organizer != null && ci.Organizer.Item != null && ci.Organizer.Item.Name != null &&
                                                          ci.Organizer.Item.Name.IndexOf(strFindOrganizerDisplayNames, StringComparison.OrdinalIgnoreCase) >= 0))
                                                    {
                                                        // When organizer text is given, an organizer with no
                                                        // mailbox or no name never matches. The test here
                                                        // looks at the display name, while getCalendarItems
                                                        // sends its organizer text to the server's
                                                        // calendarOrganizer field.
                                                        continue;
                                                    }

                                                    // The subject is checked first, and an item whose
                                                    // subject holds every word is accepted immediately.
                                                    // Otherwise a subject-only search drops it, while
                                                    // SUBJECT_AND_BODY keeps it marked for the body
                                                    // check. Example: with the words budget review and
                                                    // the subject Budget, the item needs the body check.
                                                    if (!TextContainsAllWords(viewItem.m_sSubject, vFindSubjectBodyWords))
                                                    {
                                                        if (subjBodySearch != CALENDAR_SUBJECT_BODY_SEARCH_TYPE.SUBJECT_AND_BODY)
                                                        {
                                                            continue;
                                                        }
                                                        // Subject and body together decide it, below
                                                        viewItem.m_bNeedToCheckItemBody = true;
                                                        nGetItemCallNeededCount++;
                                                    }
                                                    // m_bItemOK starts true only for items that need no
                                                    // body check; the helper settles the marked ones.
                                                    viewItem.m_bItemOK = !viewItem.m_bNeedToCheckItemBody;

                                                    lCalendarViewItems.Add(viewItem);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Same failure text as in getCalendarItems: serialized
                                        // response, message text, message XML and response code.
                                        m_Result.Description = "getCalendarViewItems ";

                                        // Response not OK, include as much info as possible
                                        using (StringWriter sw = new StringWriter())
                                        {
                                            // Serialize response
                                            XmlSerializer xmlSer = new XmlSerializer(typeof(FindItemResponseType));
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
                                        m_Result.nEWSErrorID = (int)firm.ResponseCode;

                                        Util.Log(Util.LogType.Error, m_Result.Description, new StackFrame(true).GetMethod());

                                        rc = 3;
                                        // Leaves only the message loop; the rc checks below skip
                                        // both the body check and the output.
                                        break; // get out
                                    }
                                }// end foreach
                            }// end response array checks
                        }
                        catch (Exception e)
                        {
                            // Exceptions from the call or from parsing become rc 4, with the
                            // serialized request appended.
                            m_Result.Description = " getCalendarViewItems ";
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

                            rc = 4;
                        }

                        // The body check runs only after a fully successful FindItem and only when
                        // at least one item was marked; otherwise the helper is not called at all.
                        if (rc == 0 && nGetItemCallNeededCount > 0)
                        {
                            // The helper sorts the list it gets by id and sets m_bItemOK on each item;
                            // it fills m_Result when it fails.
                            if (searchCalendarViewItemsSubjectBody(vFindSubjectBodyWords, new ArrayList(lCalendarViewItems), nGetItemCallNeededCount) != 0)
                            {
                                // The helper's failure is mapped onto this method's codes from the
                                // result code it left in m_Result: an exception becomes 4, and
                                // anything else becomes 3.
                                rc = (m_Result.ResCode == MwResultCode.RC_ERR_EXCEPTION) ? 4 : 3;
                            }
                        }

                        // Items are sorted by local start only here, after the helper has worked
                        // on its own ArrayList copy. List.Sort is not stable, so items with equal
                        // starts may come out in any order, and placeholder year-1 starts sort
                        // first.
                        if (rc == 0)
                        {
                            // Order by start
                            lCalendarViewItems.Sort(delegate(CalendarViewItem i1, CalendarViewItem i2) { return i1.m_dtStart.CompareTo(i2.m_dtStart); });

                            List<string> lstrIds = new List<string>(32);
                            List<string> lstrSubjects = new List<string>(32);
                            List<string> lstrLocations = new List<string>(32);
                            List<DateTime> ldtStartTimes = new List<DateTime>(32);
                            List<DateTime> ldtEndTimes = new List<DateTime>(32);
                            List<int> lnRecurringFlags = new List<int>(32);
                            foreach (CalendarViewItem viewItem in lCalendarViewItems)
                            {
                                // The cap counts only accepted items. With nMaxListItems 2 and
                                // sorted items A ok, B not ok, C ok, D ok, the output is A and C.
                                if (lstrIds.Count >= nMaxListItems)
                                {
                                    break;
                                }
                                if (viewItem.m_bItemOK)
                                {
                                    lstrIds.Add(viewItem.m_itemId.Id);
                                    lstrSubjects.Add(viewItem.m_sSubject);
                                    lstrLocations.Add(viewItem.m_sLocation);
                                    ldtStartTimes.Add(viewItem.m_dtStart);
                                    ldtEndTimes.Add(viewItem.m_dtEnd);
                                    lnRecurringFlags.Add(viewItem.m_bIsRecurring ? 1 : 0);
                                }
                            }

                            // Copy values to output arrays
                            Array.Resize(ref arrId, lstrIds.Count);
                            lstrIds.CopyTo(arrId);
                            Array.Resize(ref arrSubject, lstrSubjects.Count);
                            lstrSubjects.CopyTo(arrSubject);
                            Array.Resize(ref arrLocation, lstrLocations.Count);
                            lstrLocations.CopyTo(arrLocation);
                            Array.Resize(ref arrStartTime, ldtStartTimes.Count);
                            ldtStartTimes.CopyTo(arrStartTime);
                            Array.Resize(ref arrEndTime, ldtEndTimes.Count);
                            ldtEndTimes.CopyTo(arrEndTime);
                            Array.Resize(ref arrIsRecurring, lnRecurringFlags.Count);
                            lnRecurringFlags.CopyTo(arrIsRecurring);
                        }
                    } while (false);
                }
                catch (Exception e)
                {
                    // As in getCalendarItems, anything thrown outside the inner try, including
                    // from the body-check helper or the sort, ends here with rc 5.
                    m_Result.Description = "getCalendarViewItems Unexpected exception ";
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

                    rc = 5;
                }

                if (rc != 0)
                {
                    Console.WriteLine(m_Result.Description);
                }

                return rc;
            }

            /// <summary>
            /// Returns name, id, type and display count of the given folders: the unread count, or
            /// the total count for the Drafts and Outbox folders. Return codes: 0 success, 1 bad
            /// parameters, 3 server error response, 4 exception during the request, 5 unexpected
            /// exception.
            /// </summary>
            public int getOWATodayMailboxFoldersInfo(string[] arrInFolderIDs, string strDraftFolderID, string strOutboxFolderID,
                ref string[] arrFolderNames, ref string[] arrFolderIDs, ref int[] arrFolderTypes, ref int[] arrFolderDisplayCounts)
            {
                // Same rc convention as the calendar methods; this method needs no time zone, so
                // code 2 is never used.
                int rc = 0;

                try
                {
                    do
                    {
                        // Checks of input parameters
                        if (arrInFolderIDs == null || arrInFolderIDs.Length == 0)
                        {
                            // Only a null or empty id array is rejected. The draft and outbox ids
                            // are not checked, and folders whose ids match neither of them show
                            // their unread count.
                            m_Result.Description = "getOWATodayMailboxFoldersInfo Invalid params: arrInFolderIDs=<null or empty>";

                            m_Result.ResCode = MwResultCode.RC_ERR_INVALID_PARAM;
                            m_Result.nEWSErrorID = 1;

                            Util.Log(Util.LogType.Error, m_Result.Description, new StackFrame(true).GetMethod());

                            rc = 1;
                            break; // get out
                        }

                        // One GetFolder request fetches all of the given folders at once.
                        GetFolderType request = new GetFolderType();

                        FolderResponseShapeType folderShape = new FolderResponseShapeType();
                        // IdOnly plus four fields: the display name, the folder class, and the
                        // total and unread counts used for the display count.
                        folderShape.BaseShape = DefaultShapeNamesType.IdOnly;
                        PathToUnindexedFieldType displayNameField = new PathToUnindexedFieldType();
                        displayNameField.FieldURI = UnindexedFieldURIType.folderDisplayName;
                        PathToUnindexedFieldType folderClassField = new PathToUnindexedFieldType();
                        folderClassField.FieldURI = UnindexedFieldURIType.folderFolderClass;
                        PathToUnindexedFieldType totalCountField = new PathToUnindexedFieldType();
                        totalCountField.FieldURI = UnindexedFieldURIType.folderTotalCount;
                        PathToUnindexedFieldType unreadCountField = new PathToUnindexedFieldType();
                        unreadCountField.FieldURI = UnindexedFieldURIType.folderUnreadCount;
                        folderShape.AdditionalProperties = new PathToUnindexedFieldType[] { displayNameField, folderClassField,
                                                                                            totalCountField, unreadCountField };
                        request.FolderShape = folderShape;

                        // Ids are sent in the caller's order. No check is made for duplicates or
                        // empty entries, and whatever the server answers for them shapes the
                        // response.
                        FolderIdType[] folderIds = new FolderIdType[arrInFolderIDs.Length];
                        for (int i = 0; i < arrInFolderIDs.Length; i++)
                        {
                            folderIds[i] = new FolderIdType();
                            folderIds[i].Id = arrInFolderIDs[i];
                        }
                        request.FolderIds = folderIds;

                        GetFolderResponseType gfr = null;
                        List<string> lstrFolderNames = new List<string>(32);
                        List<string> lstrFolderIDs = new List<string>(32);
                        List<int> lnFolderTypes = new List<int>(32);
                        List<int> lnFolderDisplayCounts = new List<int>(32);

                        try
                        {
                            // Send the GetFolder request
                            gfr = m_ExServBind.GetFolder(request);

                            // A null response or an empty message array yields success with empty
                            // arrays.
                            if (gfr != null && gfr.ResponseMessages.Items.Length > 0)
                            {
                                ResponseMessageType[] mList = gfr.ResponseMessages.Items;

                                foreach (ResponseMessageType rmt in mList)
                                {
                                    // A failed cast here, like any exception in this try, ends in
                                    // rc 4.
                                    FolderInfoResponseMessageType firm = (FolderInfoResponseMessageType)rmt;

                                    if (firm.ResponseClass == ResponseClassType.Success)
                                    {
                                        if (firm.Folders != null)
                                        {
                                            // Every folder of each successful message is appended,
                                            // so the output follows the order of the response.
                                            foreach (BaseFolderType folder in firm.Folders)
                                            {
                                                // Example: the Drafts id with TotalCount 5 and
                                                // UnreadCount 2 gives 5, and an inbox with
                                                // UnreadCount 2 gives 2. A missing count, or a
                                                // folder that is not a FolderType, gives 0.
                                                int nCount = 0;
                                                // Ids are compared with plain ordinal string
                                                // equality, so the draft and outbox ids must match
                                                // the ids the server returns exactly.
                                                if (folder.FolderId.Id == strDraftFolderID || folder.FolderId.Id == strOutboxFolderID)
                                                {
                                                    // Drafts and Outbox show how many items they hold
                                                    if (folder.TotalCountSpecified)
                                                    {
                                                        nCount = folder.TotalCount;
                                                    }
                                                }
                                                else if (folder is FolderType && (folder as FolderType).UnreadCountSpecified)
                                                {
                                                    nCount = (folder as FolderType).UnreadCount;
                                                }

                                                lstrFolderNames.Add(folder.DisplayName);
                                                lstrFolderIDs.Add(folder.FolderId.Id);
                                                // The value from getFolderType is stored as its int,
                                                // and the name, id, type and count lists grow
                                                // together so their indexes stay aligned.
                                                lnFolderTypes.Add((int)getFolderType(folder));
                                                lnFolderDisplayCounts.Add(nCount);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The failure text has the same parts as in the calendar
                                        // methods, built from the GetFolder response.
                                        m_Result.Description = "getOWATodayMailboxFoldersInfo ";

                                        // Response not OK, include as much info as possible
                                        using (StringWriter sw = new StringWriter())
                                        {
                                            // Serialize response
                                            XmlSerializer xmlSer = new XmlSerializer(typeof(GetFolderResponseType));
                                            xmlSer.Serialize(sw, gfr);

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
                                        // The server's response code goes into nEWSErrorID, as in
                                        // the other methods.
                                        m_Result.nEWSErrorID = (int)firm.ResponseCode;

                                        Util.Log(Util.LogType.Error, m_Result.Description, new StackFrame(true).GetMethod());

                                        rc = 3;
                                        // Leaves the message loop only; the rc check below then
                                        // skips the copy.
                                        break; // get out
                                    }
                                }// end foreach
                            }// end response array checks
                        }
                        catch (Exception e)
                        {
                            // Exceptions from the call or from parsing record the serialized
                            // GetFolder request and give rc 4.
                            m_Result.Description = " getOWATodayMailboxFoldersInfo ";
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
                                    XmlSerializer xmlSer = new XmlSerializer(typeof(GetFolderType));
                                    xmlSer.Serialize(sw, request);
                                    m_Result.Description += " \nRequest: ";
                                    m_Result.Description += sw.ToString();
                                }
                            }

                            Util.Log(Util.LogType.Error, m_Result.Description, new StackFrame(true).GetMethod());

                            rc = 4;
                        }

                        // The four output arrays are resized and filled only on success, each to
                        // the same length.
                        if (rc == 0)
                        {
                            // Copy values to output arrays
                            Array.Resize(ref arrFolderNames, lstrFolderNames.Count);
                            lstrFolderNames.CopyTo(arrFolderNames);
                            Array.Resize(ref arrFolderIDs, lstrFolderIDs.Count);
                            lstrFolderIDs.CopyTo(arrFolderIDs);
                            Array.Resize(ref arrFolderTypes, lnFolderTypes.Count);
                            lnFolderTypes.CopyTo(arrFolderTypes);
                            Array.Resize(ref arrFolderDisplayCounts, lnFolderDisplayCounts.Count);
                            lnFolderDisplayCounts.CopyTo(arrFolderDisplayCounts);
                        }
                    } while (false);
                }
                catch (Exception e)
                {
                    // Anything thrown outside the inner try, such as while building the request,
                    // ends here with rc 5.
                    m_Result.Description = "getOWATodayMailboxFoldersInfo Unexpected exception ";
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

                    rc = 5;
                }

                if (rc != 0)
                {
                    Console.WriteLine(m_Result.Description);
                }

                return rc;
            }

            /// <summary>
            /// Lists the user's calendar items from today's local midnight for nNumOfDays days, in
            /// start order. Return codes: 0 success, 1 bad parameters, 2 unknown time zone, 3 server
            /// error response, 4 exception during the request, 5 unexpected exception.
            /// </summary>
            public int getOWATodayCalendarFolderItems(string sUserTimeZone, int nCultureLCID, string sTimeFormat, int nNumOfDays,
                ref string[] arrItemIDs, ref string[] arrSubjects, ref string[] arrLocations,
                ref DateTime[] arrStartTimes, ref DateTime[] arrEndTimes, ref string[] arrStrStartTimes, ref string[] arrStrEndTimes,
                ref int[] arrIsAllDay, ref int[] arrIsRecurring, ref int[] arrDaysOfWeek, ref int[] arrDaysAfterToday)
            {
                // Same rc convention as getCalendarItems.
                int rc = 0;

                try
                {
                    do
                    {
                        // Checks of input parameters
                        if (string.IsNullOrEmpty(sUserTimeZone) || nNumOfDays <= 0)
                        {
                            // Build error message
                            StringBuilder sbDescription = new StringBuilder(512);
                            // Only the time zone and a positive day count are checked. The time
                            // format and LCID are echoed for context, and bad values for them fall
                            // back further down instead of failing.
                            sbDescription.AppendFormat(
                                "getOWATodayCalendarFolderItems Invalid params: sUserTimeZone={0} sTimeFormat={1} nCultureLCID={2} nNumOfDays={3}",
                                string.IsNullOrEmpty(sUserTimeZone) ? "<null or empty>" : sUserTimeZone,
                                string.IsNullOrEmpty(sTimeFormat) ? "<null or empty>" : sTimeFormat,
                                nCultureLCID, nNumOfDays);
                            m_Result.Description = sbDescription.ToString();

                            m_Result.ResCode = MwResultCode.RC_ERR_INVALID_PARAM;
                            m_Result.nEWSErrorID = 1;

                            Util.Log(Util.LogType.Error, m_Result.Description, new StackFrame(true).GetMethod());

                            rc = 1;
                            break; // get out
                        }

                        // An unknown zone gives rc 2 before any culture or request work is done.
                        TimeZoneInfo tziUser = TimeZoneManager.Instance.GetTimeZoneInfo(sUserTimeZone);
                        if (tziUser == null)
                        {
                            m_Result.Description = "getOWATodayCalendarFolderItems TimeZone information not available: " + sUserTimeZone;
                            m_Result.ResCode = MwResultCode.RC_ERR_FAILED_RETRIEVE_INFO;
                            m_Result.nEWSErrorID = 1;
                            Util.Log(Util.LogType.Error, m_Result.Description);

                            rc = 2;
                            break; // get out
                        }

                        // Get date format info
                        DateTimeFormatInfo dtFormatInfo = null;
                        if (nCultureLCID < 0)
                        {
                            dtFormatInfo = CultureInfo.CurrentCulture.DateTimeFormat;
                        }
                        else
                        {
                            try
                            {
                                // Passing false ignores the user's overrides of the culture's
                                // formats. An LCID that CultureInfo rejects throws
                                // ArgumentException, of which CultureNotFoundException is a
                                // subclass, and the method falls back to the current culture.
                                dtFormatInfo = new CultureInfo(nCultureLCID, false).DateTimeFormat;
                            }
                            catch (ArgumentException)
                            {
                                dtFormatInfo = CultureInfo.CurrentCulture.DateTimeFormat;
                            }
                        }

                        if (string.IsNullOrEmpty(sTimeFormat))
                        {
                            // An empty format falls back to the culture's short time pattern.
                            sTimeFormat = "t";
                        }

                        // "Today" is the user's local date; the view runs from its midnight
                        DateTime todayDate = TimeZoneInfo.ConvertUtcToTimeZone(DateTime.UtcNow, tziUser);
                        todayDate = todayDate.Date; // Discard time

                        FindItemType request = new FindItemType();

                        // The view runs from today's local midnight to the midnight nNumOfDays
                        // later, both converted to UTC: nNumOfDays 1 covers today only, and 7
                        // covers today and the next six days. A count large enough to overflow
                        // AddDays throws outside the inner try and ends in rc 5.
                        CalendarViewType calView = new CalendarViewType();
                        calView.StartDate = DateTime.SpecifyKind(TimeZoneInfo.ConvertTimeZoneToUtc(todayDate, tziUser), DateTimeKind.Utc);
                        calView.EndDate = DateTime.SpecifyKind(TimeZoneInfo.ConvertTimeZoneToUtc(todayDate.AddDays(nNumOfDays), tziUser), DateTimeKind.Utc);
                        request.Item = calView;
                        request.Traversal = ItemQueryTraversalType.Shallow;

                        // Include All the properties we need
                        ItemResponseShapeType respShape = new ItemResponseShapeType();
                        // IdOnly plus seven fields: subject, location, start, end, the all-day
                        // flag, and the two fields the recurring flag is built from.
                        respShape.BaseShape = DefaultShapeNamesType.IdOnly;
                        PathToUnindexedFieldType itemSubject = new PathToUnindexedFieldType();
                        itemSubject.FieldURI = UnindexedFieldURIType.itemSubject;
                        PathToUnindexedFieldType calLocation = new PathToUnindexedFieldType();
                        calLocation.FieldURI = UnindexedFieldURIType.calendarLocation;
                        PathToUnindexedFieldType calStart = new PathToUnindexedFieldType();
                        calStart.FieldURI = UnindexedFieldURIType.calendarStart;
                        PathToUnindexedFieldType calEnd = new PathToUnindexedFieldType();
                        calEnd.FieldURI = UnindexedFieldURIType.calendarEnd;
                        PathToUnindexedFieldType calIsAllDay = new PathToUnindexedFieldType();
                        calIsAllDay.FieldURI = UnindexedFieldURIType.calendarIsAllDayEvent;
                        PathToUnindexedFieldType calIsRecurring = new PathToUnindexedFieldType();
                        calIsRecurring.FieldURI = UnindexedFieldURIType.calendarIsRecurring;
                        PathToUnindexedFieldType calItemType = new PathToUnindexedFieldType();
                        calItemType.FieldURI = UnindexedFieldURIType.calendarCalendarItemType;
                        respShape.AdditionalProperties = new PathToUnindexedFieldType[] { itemSubject, calLocation, calStart, calEnd,
                                                                                          calIsAllDay, calIsRecurring, calItemType };
                        request.ItemShape = respShape;

                        // Standard folders
                        DistinguishedFolderIdType[] folders = new DistinguishedFolderIdType[1];
                        // This method always uses the distinguished calendar; it has no folder
                        // argument, and another user's mailbox is handled the same way as in the
                        // search methods.
                        folders[0] = new DistinguishedFolderIdType();
                        folders[0].Id = DistinguishedFolderIdNameType.calendar;
                        if (m_ConnectInfo.openSomebodyElseMailbox)
                        {
                            folders[0].Mailbox = new EmailAddressType();
                            folders[0].Mailbox.EmailAddress = m_ConnectInfo.SMTP;
                        }
                        request.ParentFolderIds = folders;

                        FindItemResponseType fir = null;
                        // Items are collected as OWATodayCalendarFolderItem objects so they can be
                        // sorted before the parallel arrays are filled.
                        List<OWATodayCalendarFolderItem> lCalendarItems = new List<OWATodayCalendarFolderItem>(32);

                        try
                        {
                            // Send the FindItem request
                            fir = m_ExServBind.FindItem(request);

                            if (fir != null && fir.ResponseMessages.Items.Length > 0)
                            {
                                ResponseMessageType[] mList = fir.ResponseMessages.Items;

                                foreach (ResponseMessageType rmt in mList)
                                {
                                    FindItemResponseMessageType firm = (FindItemResponseMessageType)rmt;

                                    if (firm.ResponseClass == ResponseClassType.Success)
                                    {
                                        ArrayOfRealItemsType realItems = (ArrayOfRealItemsType)firm.RootFolder.Item;

                                        if (realItems != null && realItems.Items != null)
                                        {
                                            foreach (ItemType it in realItems.Items)
                                            {
                                                if (it != null && it is CalendarItemType)
                                                {
                                                    CalendarItemType ci = (CalendarItemType)it;

                                                    // Every calendar item in the view is kept. There is
                                                    // no filtering here, only the conversion to local
                                                    // time and the two flags.
                                                    OWATodayCalendarFolderItem calItem = new OWATodayCalendarFolderItem();
                                                    calItem.m_itemId = ci.ItemId;
                                                    calItem.m_sSubject = (ci.Subject != null) ? ci.Subject : "";
                                                    calItem.m_sLocation = (ci.Location != null) ? ci.Location : "";
                                                    calItem.m_bStartSpecified = ci.StartSpecified;
                                                    calItem.m_dtStart = new DateTime(1, 1, 1);
                                                    if (ci.StartSpecified)
                                                    {
                                                        calItem.m_dtStart = TimeZoneInfo.ConvertUtcToTimeZone(ci.Start, tziUser);
                                                    }
                                                    calItem.m_bEndSpecified = ci.EndSpecified;
                                                    calItem.m_dtEnd = new DateTime(1, 1, 1);
                                                    if (ci.EndSpecified)
                                                    {
                                                        calItem.m_dtEnd = TimeZoneInfo.ConvertUtcToTimeZone(ci.End, tziUser);
                                                    }
                                                    // An unspecified all-day flag counts as not all-day,
                                                    // and the recurring flag uses the same rule as the
                                                    // search methods.
                                                    calItem.m_bIsAllDay = ci.IsAllDayEventSpecified && ci.IsAllDayEvent;
                                                    calItem.m_bIsRecurring = (ci.IsRecurringSpecified && ci.IsRecurring) ||
                                                        (ci.CalendarItemType1Specified && ci.CalendarItemType1 != CalendarItemTypeType.Single);

                                                    lCalendarItems.Add(calItem);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Same failure text as the other FindItem methods.
                                        m_Result.Description = "getOWATodayCalendarFolderItems ";

                                        // Response not OK, include as much info as possible
                                        using (StringWriter sw = new StringWriter())
                                        {
                                            // Serialize response
                                            XmlSerializer xmlSer = new XmlSerializer(typeof(FindItemResponseType));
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
                                        m_Result.nEWSErrorID = (int)firm.ResponseCode;

                                        Util.Log(Util.LogType.Error, m_Result.Description, new StackFrame(true).GetMethod());

                                        rc = 3;
                                        break; // get out
                                    }
                                }// end foreach
                            }// end response array checks
                        }
                        catch (Exception e)
                        {
                            m_Result.Description = " getOWATodayCalendarFolderItems ";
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

                            rc = 4;
                        }

                        if (rc == 0)
                        {
                            // Order by start (the helper's Comparer orders by id)
                            lCalendarItems.Sort(delegate(OWATodayCalendarFolderItem i1, OWATodayCalendarFolderItem i2) { return i1.m_dtStart.CompareTo(i2.m_dtStart); });

                            // All eleven arrays get the same length up front. The two string
                            // arrays are filled in a second pass below, because their format may
                            // need a retry.
                            Array.Resize(ref arrItemIDs, lCalendarItems.Count);
                            Array.Resize(ref arrSubjects, lCalendarItems.Count);
                            Array.Resize(ref arrLocations, lCalendarItems.Count);
                            Array.Resize(ref arrStartTimes, lCalendarItems.Count);
                            Array.Resize(ref arrEndTimes, lCalendarItems.Count);
                            Array.Resize(ref arrStrStartTimes, lCalendarItems.Count);
                            Array.Resize(ref arrStrEndTimes, lCalendarItems.Count);
                            Array.Resize(ref arrIsAllDay, lCalendarItems.Count);
                            Array.Resize(ref arrIsRecurring, lCalendarItems.Count);
                            Array.Resize(ref arrDaysOfWeek, lCalendarItems.Count);
                            Array.Resize(ref arrDaysAfterToday, lCalendarItems.Count);

                            int i = 0;
                            foreach (OWATodayCalendarFolderItem calItem in lCalendarItems)
                            {
                                arrItemIDs[i] = calItem.m_itemId.Id;
                                arrSubjects[i] = calItem.m_sSubject;
                                arrLocations[i] = calItem.m_sLocation;
                                arrStartTimes[i] = calItem.m_dtStart;
                                arrEndTimes[i] = calItem.m_dtEnd;
                                arrIsAllDay[i] = calItem.m_bIsAllDay ? 1 : 0;
                                arrIsRecurring[i] = calItem.m_bIsRecurring ? 1 : 0;
                                // The System.DayOfWeek number of the local start: Sunday is 0
                                // through Saturday 6.
                                arrDaysOfWeek[i] = (int)calItem.m_dtStart.DayOfWeek;
                                // Only calendar dates are compared here: an item starting tomorrow
                                // at 23:30 local time gives 1, and one that started yesterday and
                                // runs into today gives -1.
                                arrDaysAfterToday[i] = (calItem.m_dtStart.Date - todayDate).Days;
                                i++;
                            }

                            // Get STRING values
                            try
                            {
                                // Try the caller sTimeFormat
                                for (i = 0; i < lCalendarItems.Count; i++)
                                {
                                    // The caller's format is applied with the chosen culture's
                                    // DateTimeFormatInfo; for example, "HH:mm" turns a 09:30 start
                                    // into 09:30.
                                    arrStrStartTimes[i] = arrStartTimes[i].ToString(sTimeFormat, dtFormatInfo);
                                    arrStrEndTimes[i] = arrEndTimes[i].ToString(sTimeFormat, dtFormatInfo);
                                }
                            }
                            catch (FormatException)
                            {
                                // Format string was invalid
                                sTimeFormat = "t"; // Default format string
                                // A format string that .NET rejects throws FormatException partway
                                // through the first pass; this pass redoes every entry with the
                                // short time pattern "t", overwriting any entries already written.
                                for (i = 0; i < lCalendarItems.Count; i++)
                                {
                                    arrStrStartTimes[i] = arrStartTimes[i].ToString(sTimeFormat, dtFormatInfo);
                                    arrStrEndTimes[i] = arrEndTimes[i].ToString(sTimeFormat, dtFormatInfo);
                                }
                            }
                        }
                    } while (false);
                }
                catch (Exception e)
                {
                    // Exceptions from the formatting pass other than FormatException also land
                    // here, after the output arrays have already been resized.
                    m_Result.Description = "getOWATodayCalendarFolderItems Unexpected exception ";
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

                    rc = 5;
                }

                if (rc != 0)
                {
                    Console.WriteLine(m_Result.Description);
                }

                return rc;
            }

            /// <summary>
            /// True when every non-empty word occurs in the text, ignoring case.
            /// </summary>
            protected static bool TextContainsAllWords(string text, string[] words)
            {
                // A null word array means no filter. Example: the text "Team Budget review" with
                // the words budget and REVIEW gives true; adding plan gives false; and a null text
                // fails as soon as one non-empty word is asked for.
                if (words != null)
                {
                    foreach (string sWord in words)
                    {
                        if (!string.IsNullOrEmpty(sWord) &&
                            (text == null || text.IndexOf(sWord, StringComparison.OrdinalIgnoreCase) < 0))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }

            /// <summary>
            /// Local period [dtFrom, dtTo) of a CALENDAR_DATE_TYPE other than ANYTIME, from the
            /// user's local date todayDate. Weeks start on Sunday (System.DayOfWeek 0); LAST_7DAYS
            /// is today and the six days before it, NEXT_7DAYS today and the six days after it.
            /// </summary>
            private static void getCalendarDatePeriod(CALENDAR_DATE_TYPE calendarDate, DateTime todayDate,
                out DateTime dtFrom, out DateTime dtTo)
            {
                // weekStart steps back by DayOfWeek days to the Sunday: on a Wednesday (3) it is
                // three days earlier, and on a Sunday (0) it is todayDate itself.
                DateTime weekStart = todayDate.AddDays(-(int)todayDate.DayOfWeek);
                // monthStart is the 1st of today's month. AddMonths below handles the change of
                // year, so in January LAST_MONTH runs from 1 December of the year before.
                DateTime monthStart = new DateTime(todayDate.Year, todayDate.Month, 1);

                switch (calendarDate)
                {
                    case CALENDAR_DATE_TYPE.YESTERDAY:
                        // YESTERDAY covers one full local day, ending at today's midnight.
                        dtFrom = todayDate.AddDays(-1);
                        dtTo = todayDate;
                        break;
                    case CALENDAR_DATE_TYPE.TOMORROW:
                        // TOMORROW covers one full local day, starting at tomorrow's midnight.
                        dtFrom = todayDate.AddDays(1);
                        dtTo = todayDate.AddDays(2);
                        break;
                    case CALENDAR_DATE_TYPE.LAST_7DAYS:
                        // LAST_7DAYS counts seven days including today: on a Wednesday it spans
                        // from the Thursday before through this Wednesday, ending at tomorrow's
                        // midnight.
                        dtFrom = todayDate.AddDays(-6);
                        dtTo = todayDate.AddDays(1);
                        break;
                    case CALENDAR_DATE_TYPE.NEXT_7DAYS:
                        // NEXT_7DAYS spans today through six days ahead, ending at the midnight
                        // seven days from now.
                        dtFrom = todayDate;
                        dtTo = todayDate.AddDays(7);
                        break;
                    case CALENDAR_DATE_TYPE.LAST_WEEK:
                        // LAST_WEEK is the previous Sunday-to-Sunday week, ending where this week
                        // starts.
                        dtFrom = weekStart.AddDays(-7);
                        dtTo = weekStart;
                        break;
                    case CALENDAR_DATE_TYPE.THIS_WEEK:
                        dtFrom = weekStart;
                        dtTo = weekStart.AddDays(7);
                        break;
                    case CALENDAR_DATE_TYPE.NEXT_WEEK:
                        // NEXT_WEEK starts at the Sunday after this one and spans seven days.
                        dtFrom = weekStart.AddDays(7);
                        dtTo = weekStart.AddDays(14);
                        break;
                    case CALENDAR_DATE_TYPE.LAST_MONTH:
                        // LAST_MONTH runs from the 1st of the previous month to the 1st of this
                        // month.
                        dtFrom = monthStart.AddMonths(-1);
                        dtTo = monthStart;
                        break;
                    case CALENDAR_DATE_TYPE.THIS_MONTH:
                        dtFrom = monthStart;
                        dtTo = monthStart.AddMonths(1);
                        break;
                    case CALENDAR_DATE_TYPE.NEXT_MONTH:
                        // NEXT_MONTH runs from the 1st of next month to the 1st of the month after
                        // it.
                        dtFrom = monthStart.AddMonths(1);
                        dtTo = monthStart.AddMonths(2);
                        break;
                    // The default branch covers TODAY and any other value that reaches it. The
                    // callers shown never pass ANYTIME, because they call this only when a
                    // concrete period is chosen.
                    default: // TODAY
                        dtFrom = todayDate;
                        dtTo = todayDate.AddDays(1);
                        break;
                }
            }

            #endregion
        }
    }
}
