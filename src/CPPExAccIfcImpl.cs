/*
 * Looks up and rewrites holiday entries in a mailbox calendar through the web service proxy in
 * m_ExServBind. FindAppointments searches the calendar across the span of the requested dates for
 * all-day appointment items. It then splits the requested holidays into those still to be added
 * and existing items to update or delete. UpdateAppointments sends one request that rewrites each
 * listed item as an all-day, free, reminder-less appointment on its date. The update list that
 * FindAppointments fills carries the ids, change keys and dates that UpdateAppointments reads.
 * Both methods choose the mailbox through m_ConnectInfo and report errors into m_Result.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Web.Services;

#endregion


namespace TelnoLor
{
    public partial class CPPExAcc
    {
        #region CPPExAcc Interface Implementation

        public partial class CPPExAccIfcImpl : IPPExAcc, IHoliday, IPPLightReminders
        {
            #region IHoliday Implementation

            /// <summary>
            /// Searches the calendar and sorts the requested holidays by outcome. listAddHolidays
            /// ends with the requested holidays not found on their date. listUpdateHoliday receives
            /// existing items to move (FindAdd) or to act on (FindDelete). arrName[i] pairs with
            /// arrDate[i], so arrDate must be at least as long as arrName. bAddHolidays is only
            /// ever set to false here: on a failed or null response, or on an exception.
            /// </summary>
            private MwResultCode FindAppointments(System.DateTime[] arrDate, string[] arrName,
                ref bool bAddHolidays, ref List<HOLIDAY> listAddHolidays, ref List<HOLIDAY> listUpdateHoliday,
                eFindAction eAction, string sTimeZone)
            {
                // rc changes only when a response message fails or an exception is caught. A null
                // response clears bAddHolidays but leaves rc at RC_NO_ERROR.
                MwResultCode rc = MwResultCode.RC_NO_ERROR;
                // Declared before the try so the catch block can serialize the request, even if it
                // is only partly built, into the error description.
                localhost.FindItemType findItemRequest = new localhost.FindItemType();
                try
                {
                    // Shallow traversal looks only at items directly in the calendar folder, not
                    // in subfolders.
                    findItemRequest.Traversal = localhost.ItemQueryTraversalType.Shallow;

                    localhost.ItemResponseShapeType itemProperties = new localhost.ItemResponseShapeType();
                    // The default shape is extended with two fields because the matching below
                    // reads Subject, and the search is about all-day items.
                    itemProperties.BaseShape = localhost.DefaultShapeNamesType.Default;
                    itemProperties.AdditionalProperties = new localhost.PathToUnindexedFieldType[2];
                    itemProperties.AdditionalProperties[0] = new localhost.PathToUnindexedFieldType();
                    ((localhost.PathToUnindexedFieldType)itemProperties.AdditionalProperties[0]).FieldURI = localhost.UnindexedFieldURIType.calendarIsAllDayEvent;
                    itemProperties.AdditionalProperties[1] = new localhost.PathToUnindexedFieldType();
                    ((localhost.PathToUnindexedFieldType)itemProperties.AdditionalProperties[1]).FieldURI = localhost.UnindexedFieldURIType.itemSubject;
                    findItemRequest.ItemShape = itemProperties;

                    // Dates:
                    DateTime[] dates = new DateTime[arrDate.Length];
                    // The sort works on a copy so that arrDate keeps its order; the code below
                    // relies on arrDate[i] still lining up with arrName[i].
                    arrDate.CopyTo(dates, 0);
                    //find the range of the dates
                    Array.Sort(dates);
                    // After sorting, the first and last entries bound the search window. An empty
                    // arrDate makes this index throw, which ends in the catch block with
                    // RC_ERR_EXCEPTION.
                    System.DateTime startDate = dates[0];
                    System.DateTime endDate = dates[dates.Length - 1];
                    // An unknown zone name gives null info. The dates are then used unconverted,
                    // both for the window and when reading appointment starts below.
                    MWPP.Shared.Utils.TimeZoneInfo tzInfo = MWPP.Shared.Utils.TimeZoneManager.Instance.GetTimeZoneInfo(sTimeZone);
                    if (tzInfo != null)
                    {
                        startDate = MWPP.Shared.Utils.TimeZoneInfo.ConvertTimeZoneToUtc(startDate, tzInfo);
                        endDate = MWPP.Shared.Utils.TimeZoneInfo.ConvertTimeZoneToUtc(endDate, tzInfo);
                    }
                    //the end has to be last day to midnight, we coppied the UI so the date for holiday appointment is always start date
                    endDate = endDate.AddHours(24);
                    // The window limits are sent as UTC XML strings because restriction constants
                    // are text values compared against the calendar fields.
                    string sStartDate = System.Xml.XmlConvert.ToString(startDate, System.Xml.XmlDateTimeSerializationMode.Utc);
                    string sEndDate = System.Xml.XmlConvert.ToString(endDate, System.Xml.XmlDateTimeSerializationMode.Utc);

                    // Recerses comparison:
                    localhost.IsGreaterThanOrEqualToType reverseCompareSchedule = new localhost.IsGreaterThanOrEqualToType();
                    {
                        // Start must be at or after the window start, so appointments beginning
                        // before the earliest requested date are excluded.
                        localhost.PathToUnindexedFieldType field = new localhost.PathToUnindexedFieldType(localhost.UnindexedFieldURIType.calendarStart);
                        localhost.FieldURIOrConstantType fieldOrConst = new localhost.FieldURIOrConstantType();
                        localhost.ConstantValueType constValue = new localhost.ConstantValueType();
                        constValue.Value = sStartDate;
                        fieldOrConst.Item = constValue;
                        reverseCompareSchedule.Item = field;
                        reverseCompareSchedule.FieldURIOrConstant = fieldOrConst;
                    }
                    localhost.IsLessThanOrEqualToType compareSchedule = new localhost.IsLessThanOrEqualToType();
                    {
                        // End must be at or before the latest date plus 24 hours, so an all-day
                        // item on the last requested day still matches. For example, if the last
                        // date converts to 22:00 on one day, the limit is 22:00 the next day,
                        // where a one-day item on that date ends.
                        localhost.PathToUnindexedFieldType field = new localhost.PathToUnindexedFieldType(localhost.UnindexedFieldURIType.calendarEnd);
                        localhost.FieldURIOrConstantType fieldOrConst = new localhost.FieldURIOrConstantType();
                        localhost.ConstantValueType constValue = new localhost.ConstantValueType();
                        constValue.Value = sEndDate;
                        fieldOrConst.Item = constValue;
                        compareSchedule.Item = field;
                        compareSchedule.FieldURIOrConstant = fieldOrConst;
                    }
                    localhost.IsEqualToType CompareClass = new localhost.IsEqualToType();
                    {
                        localhost.PathToUnindexedFieldType fieldClass = new localhost.PathToUnindexedFieldType(localhost.UnindexedFieldURIType.itemItemClass);
                        localhost.FieldURIOrConstantType fieldClassOrConst = new localhost.FieldURIOrConstantType();
                        localhost.ConstantValueType constClassValue = new localhost.ConstantValueType();
                        // Limits the search to plain appointment items by their item class.
                        constClassValue.Value = @"IPM.Appointment";
                        fieldClassOrConst.Item = constClassValue;
                        CompareClass.Item = fieldClass;
                        CompareClass.FieldURIOrConstant = fieldClassOrConst;
                    }
                    // For all day event, find the end date is on startDate.end(next day)
                    localhost.IsEqualToType CompareAllDayEvent = new localhost.IsEqualToType();
                    {
                        localhost.FieldURIOrConstantType fieldAllDayEvent = new localhost.FieldURIOrConstantType();
                        localhost.ConstantValueType constAllDayEventvalue = new localhost.ConstantValueType();
                        constAllDayEventvalue.Value = @"true";
                        fieldAllDayEvent.Item = constAllDayEventvalue;
                        CompareAllDayEvent.FieldURIOrConstant = fieldAllDayEvent;
                    }
                    // The field path is attached after the block. Together with the constant, the
                    // condition requires IsAllDayEvent to equal true.
                    CompareAllDayEvent.Item = new localhost.PathToUnindexedFieldType(localhost.UnindexedFieldURIType.calendarIsAllDayEvent);

                    localhost.AndType and = new localhost.AndType();
                    // All four conditions must hold: appointment class, all-day, start at or after
                    // the window start, and end at or before the window end.
                    and.Items = new localhost.SearchExpressionType[] { CompareClass, CompareAllDayEvent, reverseCompareSchedule, compareSchedule };

                    localhost.RestrictionType rest = new localhost.RestrictionType();
                    rest.Item = and;
                    findItemRequest.Restriction = rest;

                    // The search targets the distinguished calendar folder, not a folder found by
                    // id.
                    localhost.DistinguishedFolderIdType folder = new localhost.DistinguishedFolderIdType();
                    folder.Id = localhost.DistinguishedFolderIdNameType.calendar;
                    // When another user's mailbox is opened, the calendar is addressed by that
                    // mailbox's SMTP address. Otherwise the connected user's own calendar is
                    // searched.
                    if (m_ConnectInfo.openSomebodyElseMailbox)
                    {
                        folder.Mailbox = new localhost.EmailAddressType();
                        folder.Mailbox.EmailAddress = m_ConnectInfo.SMTP;
                    }
                    findItemRequest.ParentFolderIds = new localhost.BaseFolderIdType[] { folder };

                    // A single synchronous call. A transport or fault error throws into the catch
                    // block before listAddHolidays is filled.
                    localhost.FindItemResponseType findItemResponse = m_ExServBind.FindItem(findItemRequest);

                    // Create an array of dates and add the calendar items.
                    int i = 0;
                    // Every requested holiday starts on the add list, and matches found below take
                    // entries off. This runs before the null check, so a null response still
                    // leaves every requested holiday listed while bAddHolidays becomes false.
                    foreach (string name in arrName)
                    {
                        HOLIDAY currDay = new HOLIDAY();
                        currDay.Date = arrDate[i];
                        currDay.sName = name;
                        listAddHolidays.Add(currDay);
                        i++;
                    }
                    if (findItemResponse != null)
                    {
                        // one response for each folder in the request
                        foreach (localhost.ResponseMessageType message in findItemResponse.ResponseMessages.Items)
                        {
                            localhost.FindItemResponseMessageType findCalendarResponse = (localhost.FindItemResponseMessageType)message;
                            // Only a successful message is read for items. Any other class goes to
                            // the error branch, which records it and moves on to the next message.
                            if (findCalendarResponse.ResponseClass == localhost.ResponseClassType.Success)
                            {
                                // A successful find puts its items in RootFolder.Item. When
                                // nothing matched, Items is null and no holiday is removed from
                                // the add list.
                                localhost.ArrayOfRealItemsType items = (localhost.ArrayOfRealItemsType)findCalendarResponse.RootFolder.Item;
                                if ((items != null) && (items.Items != null))
                                {
                                    foreach (localhost.ItemType item in items.Items)
                                    {
                                        // Each found item is cast to a calendar item so that
                                        // Subject, Start and ItemId can be read.
                                        localhost.CalendarItemType currAppoint = (localhost.CalendarItemType)item;
                                        // must launch only this cal (we may have more then one in list if duplicate days
                                        for (i = 0; i < arrName.Length; i++)
                                        {
                                            string name = arrName[i];
                                            // A subject matches only when it equals a requested
                                            // name exactly, a case-sensitive string comparison.
                                            // The same item is checked against every name because
                                            // a name can be requested on more than one date.
                                            if (currAppoint.Subject == name) 
                                            {
                                                HOLIDAY tmpHoliday = new HOLIDAY();
                                                // The item's start goes through
                                                // ConvertUtcToTimeZone, the reverse of the
                                                // conversion applied to the window. This puts it in
                                                // the same terms as arrDate for the comparison that
                                                // follows.
                                                tmpHoliday.Date = currAppoint.Start;
                                                if (tzInfo != null)
                                                {
                                                    tmpHoliday.Date = MWPP.Shared.Utils.TimeZoneInfo.ConvertUtcToTimeZone(tmpHoliday.Date, tzInfo);
                                                }
                                                tmpHoliday.sName = name;
                                                // List.Remove compares using HOLIDAY's equality.
                                                // When an equal date-and-name entry is on the add
                                                // list, it is taken off because the holiday already
                                                // exists on that date. With FindAdd nothing else
                                                // happens for this name, and the loop goes on to the
                                                // next one.
                                                if (!listAddHolidays.Remove(tmpHoliday)) 
                                                {
                                                    // Reached when no add-list entry equals the item's
                                                    // date and name. The item's id and change key are
                                                    // kept so that it can be rewritten or removed.
                                                    tmpHoliday.sID = currAppoint.ItemId.Id;
                                                    tmpHoliday.sChangeKey = currAppoint.ItemId.ChangeKey;
                                                    // Need to update current holiday, for example time has change to be add
                                                    if (eFindAction.FindAdd == eAction)
                                                	{
                                                        // Midnight of the requested day in the caller's
                                                        // zone, converted for comparison with the item's raw
                                                        // Start. When the two are equal, nothing is queued
                                                        // and the loop moves on to the next name.
                                                        System.DateTime tmpDate1 = new System.DateTime(arrDate[i].Year, arrDate[i].Month, arrDate[i].Day);
                                                        // all day events dont automaticly convert to GMT time!!! so we explicitly covert the calander item.
                                                        if (tzInfo != null)
                                                        {
                                                            tmpDate1 = MWPP.Shared.Utils.TimeZoneInfo.ConvertTimeZoneToUtc(tmpDate1, tzInfo);

                                                        }
                                                        // If the name matches but the start differs from the
                                                        // requested midnight, the holiday has moved. The
                                                        // existing item is queued to be rewritten on the
                                                        // requested date rather than added again.
                                                        if (tmpDate1 != currAppoint.Start)
                                                        {
                                                            // The requested entry is removed from the add list.
                                                            // tmpHoliday then takes the requested date, keeps
                                                            // the found item's id and change key, and goes on
                                                            // the update list. break stops checking further
                                                            // names for this item, so one item is queued at most
                                                            // once on this path.
                                                            HOLIDAY requested = new HOLIDAY();
                                                            requested.Date = arrDate[i];
                                                            requested.sName = name;
                                                            listAddHolidays.Remove(requested);
                                                            tmpHoliday.Date = arrDate[i];
                                                            tmpHoliday.sID = item.ItemId.Id;
                                                            tmpHoliday.sChangeKey = item.ItemId.ChangeKey;
                                                            listUpdateHoliday.Add(tmpHoliday);
                                                            break;
                                                        }
                                                    }
                                                    else if (eAction == eFindAction.FindDelete)
                                                    {
                                                        // For FindDelete the requested day is matched by
                                                        // calendar date only. The converted midnight's year,
                                                        // month and day must equal those of the item's
                                                        // start, otherwise the next name is tried.
                                                        System.DateTime tmpDate1 = new System.DateTime(arrDate[i].Year, arrDate[i].Month, arrDate[i].Day);
                                                        // all day events dont automaticly convert to GMT time!!! so we explicitly covert the calander item.
                                                        if (tzInfo != null)
                                                        {
                                                            tmpDate1 = MWPP.Shared.Utils.TimeZoneInfo.ConvertTimeZoneToUtc(tmpDate1, tzInfo);
                                                        }
                                                        // The time of day is ignored, so any start falling
                                                        // on the same year, month and day as the converted
                                                        // midnight counts as a match.
                                                        if (tmpDate1.Year != currAppoint.Start.Year)
                                                            continue;
                                                        if (tmpDate1.Month != currAppoint.Start.Month)
                                                            continue;
                                                        if (tmpDate1.Day != currAppoint.Start.Day)
                                                            continue;
                                                        tmpHoliday.sID = item.ItemId.Id;
                                                        tmpHoliday.sChangeKey = item.ItemId.ChangeKey;
                                                        // The matching item is queued with its own start
                                                        // date, id and change key, and no other name is
                                                        // checked for it.
                                                        listUpdateHoliday.Add(tmpHoliday);
                                                        break;
                                                    }
                                                }
                                                else if (eAction == eFindAction.FindDelete)
                                                {
                                                    // The item was on its requested date, since its
                                                    // entry was just removed from the add list. For
                                                    // FindDelete it is therefore queued directly with
                                                    // its id and change key.
                                                    tmpHoliday.sID = currAppoint.ItemId.Id;
                                                    tmpHoliday.sChangeKey = currAppoint.ItemId.ChangeKey;
                                                    listUpdateHoliday.Add(tmpHoliday);
                                                    break;
                                                }      
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A failed message clears bAddHolidays and appends diagnostics to
                                // m_Result.Description. It appends the request and full response
                                // XML, then the message text, message XML and response code. Each
                                // further failed message appends its own set again.
                                bAddHolidays = false;
                                System.Diagnostics.Trace.WriteLine("FindCals failed ");
                                using (System.IO.StringWriter xmlText = new System.IO.StringWriter())
                                {
                                    // The request is serialized as built, including the
                                    // restriction and window strings, so the failing query can be
                                    // read back from the description.
                                    XmlSerializer serReq = new XmlSerializer(typeof(localhost.FindItemType));
                                    serReq.Serialize(xmlText, findItemRequest);
                                    m_Result.Description += xmlText.ToString();
                                }
                                using (System.IO.StringWriter xmlText = new System.IO.StringWriter())
                                {
                                    XmlSerializer serReq = new XmlSerializer(typeof(localhost.FindItemResponseType));
                                    serReq.Serialize(xmlText, findItemResponse);
                                    m_Result.Description += xmlText.ToString();
                                }
                                // rc and m_Result.ResCode stay at RC_ERR_FAILED_RETRIEVE_INFO for
                                // the rest of the call, even if a later message succeeds.
                                rc = MwResultCode.RC_ERR_FAILED_RETRIEVE_INFO;
                                m_Result.Description += findCalendarResponse.MessageText;
                                m_Result.Description += "XML Response: ";
                                m_Result.Description += findCalendarResponse.MessageXml;
                                m_Result.Description += "Response Code: ";
                                m_Result.Description += findCalendarResponse.ResponseCode;
                                m_Result.ResCode = MwResultCode.RC_ERR_FAILED_RETRIEVE_INFO;
                                // nEWSErrorID holds the numeric response code of the last failed
                                // message.
                                m_Result.nEWSErrorID = (int)findCalendarResponse.ResponseCode;
                                System.Diagnostics.Trace.WriteLine("FindHiddenMessage failed  " + m_Result.Description);
                            }
                        }// foeach response message
                    }
                    else
                    {
                        // A null response clears bAddHolidays but sets no error code or
                        // description.
                        bAddHolidays = false;
                    }

                }
                catch (Exception ex)
                {
                    // Description is overwritten here, not appended to, so earlier text from this
                    // call is lost. The request XML is then added. As after a failed response, the
                    // caller is told to add nothing.
                    m_Result.Description = ex.Message;
                    // The exception code replaces any earlier code, and bAddHolidays is cleared so
                    // the caller adds nothing.
                    m_Result.ResCode = MwResultCode.RC_ERR_EXCEPTION;
                    rc = MwResultCode.RC_ERR_EXCEPTION;
                    bAddHolidays = false;
                    using (System.IO.StringWriter xmlText = new System.IO.StringWriter())
                    {
                        XmlSerializer serReq = new XmlSerializer(typeof(localhost.FindItemType));
                        serReq.Serialize(xmlText, findItemRequest);
                        m_Result.Description += xmlText.ToString();
                    }
                    // Logs with the current method, taken from a stack frame, for the log entry.
                    Util.Log(Util.LogType.Error, ex.Message, new System.Diagnostics.StackFrame(true).GetMethod());
                }
                return rc;

            }

            /// <summary>
            /// Rewrites every entry of listUpdateHoliday in one UpdateItem call, setting six fields
            /// per item. These are the start, an end 24 hours later, free/busy set to Free, all-day
            /// on, the meeting time zone name, and the reminder off. Each entry needs the sID and
            /// sChangeKey that FindAppointments stores; the list itself is only read.
            /// </summary>
            private MwResultCode UpdateAppointments(ref List<HOLIDAY> listUpdateHoliday, string sTimeZone)
            {

                MwResultCode rc = MwResultCode.RC_NO_ERROR;
                // Declared before the try so the catch block can serialize the request into the
                // error description.
                localhost.UpdateItemType updateItemRequest = new localhost.UpdateItemType();
                try
                {
                    // Identify how the items are updated.
                    updateItemRequest.ConflictResolution = localhost.ConflictResolutionType.AlwaysOverwrite;
                    // AlwaysOverwrite applies the changes even if the item changed after its
                    // change key was read. SaveOnly saves the item without sending it.
                    updateItemRequest.MessageDisposition = localhost.MessageDispositionType.SaveOnly;
                    updateItemRequest.MessageDispositionSpecified = true;
                    // Cleared here, then set to true with SendToNone once the changes are built.
                    // The later assignment is the one that is sent.
                    updateItemRequest.SendMeetingInvitationsOrCancellationsSpecified = false;
                    // With another user's mailbox, the saved-item folder points at that user's
                    // calendar by SMTP address.
                    if (m_ConnectInfo.openSomebodyElseMailbox)
                    {
                        localhost.DistinguishedFolderIdType folderId = new localhost.DistinguishedFolderIdType();
                        folderId.Id = localhost.DistinguishedFolderIdNameType.calendar;
                        folderId.Mailbox = new localhost.EmailAddressType();
                        folderId.Mailbox.EmailAddress = m_ConnectInfo.SMTP;
                        localhost.TargetFolderIdType target = new localhost.TargetFolderIdType();
                        target.Item = folderId;
                        updateItemRequest.SavedItemFolderId = target;
                    }

                    // Build each update to the items.
                    updateItemRequest.ItemChanges = new localhost.ItemChangeType[listUpdateHoliday.Count];
                    // The array was just allocated, so this block runs for any list. An empty list
                    // gives a zero-length array, and the request is still sent with no changes.
                    if (updateItemRequest.ItemChanges != null)
                    {

                        // A missing zone stops the update. The description names the zone, rc
                        // becomes RC_ERR_ARENA_TRASHED, and no request is sent. m_Result.ResCode
                        // is not changed on this path.
                        MWPP.Shared.Utils.TimeZoneInfo tzInfo = MWPP.Shared.Utils.TimeZoneManager.Instance.GetTimeZoneInfo(sTimeZone);
                        if (tzInfo == null)
                        {
                            m_Result.Description = "UpdateAppointments got NULL object from GetTimeZoneInfo for ";
                            m_Result.Description += sTimeZone;
                            rc = MwResultCode.RC_ERR_ARENA_TRASHED;
                            return rc;
                        }
                        // i indexes ItemChanges in list order, one change entry per holiday.
                        int i = 0;
                        foreach (HOLIDAY holiday in listUpdateHoliday)
                        {
                            // For each item set the required item identifiers and the fields to
                            // updates using SetItemField.
                            localhost.ItemIdType itemId = new localhost.ItemIdType();
                            // The id and change key come from the found item, so the update
                            // targets that exact calendar item.
                            itemId.Id = holiday.sID;
                            itemId.ChangeKey = holiday.sChangeKey;

                            updateItemRequest.ItemChanges[i] = new localhost.ItemChangeType();
                            updateItemRequest.ItemChanges[i].Item = itemId;

                            // Six slots are filled in order below. Each SetItemField pairs a field
                            // path with a calendar item that carries only that field's value.
                            localhost.ItemChangeDescriptionType[] itemChangeDescriptionArray = new localhost.ItemChangeDescriptionType[6];

                            // Starts Time:
                            localhost.CalendarItemType startItem = new localhost.CalendarItemType();
                            // The date's components are copied into a Utc-kind value, then passed
                            // through ConvertTimeZoneToUtc with the caller's zone. This is the
                            // same conversion FindAppointments applies to its search window.
                            System.DateTime tmpDate = new System.DateTime(holiday.Date.Year, holiday.Date.Month,
                                holiday.Date.Day, holiday.Date.Hour, holiday.Date.Minute, holiday.Date.Second, System.DateTimeKind.Utc);
                            tmpDate = MWPP.Shared.Utils.TimeZoneInfo.ConvertTimeZoneToUtc(tmpDate, tzInfo);
                            // Rebuilt from its components with Utc kind, so the value goes out
                            // marked as UTC whatever Kind the conversion returned.
                            System.DateTime tmpPushDate = new System.DateTime(tmpDate.Year, tmpDate.Month, tmpDate.Day, tmpDate.Hour,
                                tmpDate.Minute, tmpDate.Second, System.DateTimeKind.Utc);
                            startItem.Start = tmpPushDate;
                            // The Specified flag must be true, or XmlSerializer leaves Start out
                            // of the request.
                            startItem.StartSpecified = true;
                            localhost.SetItemFieldType startField = new localhost.SetItemFieldType();
                            localhost.PathToUnindexedFieldType startFieldPath = new localhost.PathToUnindexedFieldType();
                            startFieldPath.FieldURI = localhost.UnindexedFieldURIType.calendarStart;
                            startField.Item = startFieldPath;
                            startField.Item1 = startItem;
                            itemChangeDescriptionArray[0] = startField;

                            // Ends Time:
                            localhost.CalendarItemType endItem = new localhost.CalendarItemType();
                            System.DateTime tmpDate1 = new System.DateTime(holiday.Date.Year, holiday.Date.Month,
                                holiday.Date.Day, holiday.Date.Hour, holiday.Date.Minute, holiday.Date.Second, System.DateTimeKind.Utc);
                            tmpDate1 = MWPP.Shared.Utils.TimeZoneInfo.ConvertTimeZoneToUtc(tmpDate1, tzInfo);
                            // The end is the converted start plus 24 hours. For example, a start
                            // of 22:00 on one day gives an end of 22:00 the next day, the one-day
                            // span the search window expects.
                            tmpDate1 = tmpDate1.AddHours(24);
                            System.DateTime tmpPushDate1 = new System.DateTime(tmpDate1.Year, tmpDate1.Month, tmpDate1.Day, tmpDate1.Hour,
                                tmpDate1.Minute, tmpDate1.Second, System.DateTimeKind.Utc);
                            endItem.End = tmpPushDate1;
                            // As with Start, End is only serialized when EndSpecified is true.
                            endItem.EndSpecified = true;
                            localhost.SetItemFieldType endField = new localhost.SetItemFieldType();
                            localhost.PathToUnindexedFieldType endFieldPath = new localhost.PathToUnindexedFieldType();
                            endFieldPath.FieldURI = localhost.UnindexedFieldURIType.calendarEnd;
                            endField.Item = endFieldPath;
                            endField.Item1 = endItem;
                            itemChangeDescriptionArray[1] = endField;

                            // Free Busy:
                            localhost.CalendarItemType busyItem = new localhost.CalendarItemType();
                            // Marked Free so the holiday does not show the mailbox owner as busy.
                            busyItem.LegacyFreeBusyStatus = localhost.LegacyFreeBusyType.Free;
                            busyItem.LegacyFreeBusyStatusSpecified = true;
                            localhost.SetItemFieldType busyField = new localhost.SetItemFieldType();
                            localhost.PathToUnindexedFieldType busyFieldPath = new localhost.PathToUnindexedFieldType();
                            busyFieldPath.FieldURI = localhost.UnindexedFieldURIType.calendarLegacyFreeBusyStatus;
                            busyField.Item = busyFieldPath;
                            busyField.Item1 = busyItem;
                            itemChangeDescriptionArray[2] = busyField;

                            // all day event is true - for all day event use always UTC time
                            localhost.CalendarItemType allDayItem = new localhost.CalendarItemType();
                            // Forces the item to all-day, which keeps it findable by the all-day
                            // condition in FindAppointments.
                            allDayItem.IsAllDayEvent = true;
                            allDayItem.IsAllDayEventSpecified = true;
                            localhost.SetItemFieldType allDayField = new localhost.SetItemFieldType();
                            localhost.PathToUnindexedFieldType allDayFieldPath = new localhost.PathToUnindexedFieldType();
                            allDayFieldPath.FieldURI = localhost.UnindexedFieldURIType.calendarIsAllDayEvent;
                            allDayField.Item = allDayFieldPath;
                            allDayField.Item1 = allDayItem;
                            itemChangeDescriptionArray[3] = allDayField;

                            localhost.CalendarItemType timeZoneItem = new localhost.CalendarItemType();
                            timeZoneItem.MeetingTimeZone = new localhost.TimeZoneType();
                            // The zone is set by its name only, taken straight from sTimeZone.
                            timeZoneItem.MeetingTimeZone.TimeZoneName = sTimeZone;
                            localhost.SetItemFieldType timeZoneField = new localhost.SetItemFieldType();
                            localhost.PathToUnindexedFieldType timeZoneFieldPath = new localhost.PathToUnindexedFieldType();
                            timeZoneFieldPath.FieldURI = localhost.UnindexedFieldURIType.calendarMeetingTimeZone;
                            timeZoneField.Item = timeZoneFieldPath;
                            timeZoneField.Item1 = timeZoneItem;
                            itemChangeDescriptionArray[4] = timeZoneField;

                            // reminder is set to false, or we get a clendar notification:
                            localhost.CalendarItemType reminderItem = new localhost.CalendarItemType();
                            reminderItem.ReminderIsSet = false;
                            reminderItem.ReminderIsSetSpecified = true;
                            localhost.SetItemFieldType reminderField = new localhost.SetItemFieldType();
                            localhost.PathToUnindexedFieldType reminderFieldPath = new localhost.PathToUnindexedFieldType();
                            reminderFieldPath.FieldURI = localhost.UnindexedFieldURIType.itemReminderIsSet;
                            reminderField.Item = reminderFieldPath;
                            reminderField.Item1 = reminderItem;
                            itemChangeDescriptionArray[5] = reminderField;

                            // Attaches this holiday's six field changes to change entry i.
                            updateItemRequest.ItemChanges[i].Updates = itemChangeDescriptionArray;
                            i++;
                        }

                    }
                    // Do not send updates
                    updateItemRequest.SendMeetingInvitationsOrCancellations = localhost.CalendarItemUpdateOperationType.SendToNone;
                    updateItemRequest.SendMeetingInvitationsOrCancellationsSpecified = true;

                    // One synchronous call carries all the changes. A thrown error goes to the
                    // catch block.
                    localhost.UpdateItemResponseType updateItemResponse = m_ExServBind.UpdateItem(updateItemRequest);

                    if (updateItemResponse != null)
                    {
                        // The response holds one message per item change.
                        localhost.ResponseMessageType[] responseArray = updateItemResponse.ResponseMessages.Items;

                        // bFirstFailure guards the XML dump so that the full request and response are
                        // appended only once, however many items fail.
                        bool bFirstFailure = true;
                        // A successful message is skipped. A failed one sets the failure codes and
                        // appends its details, and the codes are not reset by later successes.
                        foreach (localhost.ResponseMessageType response in responseArray)
                        {

                            // There is one response message per item change. rc and m_Result.ResCode
                            // stay failed once any message fails.
                            if (response.ResponseClass == localhost.ResponseClassType.Success)
                            {
                                continue;
                            }
                            else
                            {
                                System.Diagnostics.Trace.WriteLine("UpdateHoliday failed ");
                                if (bFirstFailure)
                                {
                                    using (System.IO.StringWriter xmlText = new System.IO.StringWriter())
                                    {

                                        XmlSerializer serResp = new XmlSerializer(typeof(localhost.UpdateItemResponseType));
                                        serResp.Serialize(xmlText, updateItemResponse);
                                        m_Result.Description += xmlText.ToString();
                                    }
                                    using (System.IO.StringWriter xmlText = new System.IO.StringWriter())
                                    {

                                        XmlSerializer serReq = new XmlSerializer(typeof(localhost.UpdateItemType));
                                        serReq.Serialize(xmlText, updateItemRequest);
                                        m_Result.Description += xmlText.ToString();
                                    }
                                    bFirstFailure = false;
                                }
                                // Each failed message appends its own text, XML and response code.
                                // ResCode and nEWSErrorID end up holding the values of the last
                                // failure.
                                rc = MwResultCode.RC_ERR_FAILED_RETRIEVE_INFO;
                                m_Result.Description += response.MessageText;
                                m_Result.Description += "XML Response: ";
                                m_Result.Description += response.MessageXml;
                                m_Result.Description += "Response Code: ";
                                m_Result.Description += response.ResponseCode;

                                m_Result.ResCode = MwResultCode.RC_ERR_FAILED_RETRIEVE_INFO;
                                m_Result.nEWSErrorID = (int)response.ResponseCode;
                                System.Diagnostics.Trace.WriteLine("UpdateHoliday failed  " + response.MessageXml);
                            }
                        }
                    }
                    else
                    {
                        // A null response marks the call as failed but adds nothing to m_Result.
                        rc = MwResultCode.RC_ERR_FAILED_RETRIEVE_INFO;
                    }

                }
                catch (Exception ex)
                {
                    // The description is overwritten, not appended to, and the request XML is then
                    // added. The exception code replaces any earlier code.
                    m_Result.Description = ex.Message;
                    m_Result.ResCode = MwResultCode.RC_ERR_EXCEPTION;
                    rc = MwResultCode.RC_ERR_EXCEPTION;
                    using (System.IO.StringWriter xmlText = new System.IO.StringWriter())
                    {

                        XmlSerializer serReq = new XmlSerializer(typeof(localhost.UpdateItemType));
                        serReq.Serialize(xmlText, updateItemRequest);
                        m_Result.Description += xmlText.ToString();
                    }
                    // Logs with the current method, taken from a stack frame, as FindAppointments
                    // does.
                    Util.Log(Util.LogType.Error, ex.Message, new System.Diagnostics.StackFrame(true).GetMethod());
                }
                return rc;
            }

            
            #endregion

        }
        #endregion
    }
}
