/*
 * Holiday, draft-attachment and reminder operations of the CPPExAccIfcImpl partial class, each
 * done as Exchange Web Services calls through the shared m_ExServBind binding. Holidays are
 * written as one batch of all-day calendar items in a single CreateItem request; deletion first
 * runs FindAppointments and then hard-deletes whatever ended up in its delete list. AttachEmails
 * creates an empty draft, fetches the requested items, attaches the message ones to the draft and
 * returns the draft id converted to OWA format. The reminder pair reads and then writes the
 * reminder flag and lead time of one item, passing the ChangeKey between them. Holiday and
 * attachment errors go into the shared m_Result fields, while the reminder methods only return 0
 * or 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;
using MWPP.Shared.Utils;
using TelnoLor.localhost;
using TimeZoneInfo = MWPP.Shared.Utils.TimeZoneInfo;

namespace TelnoLor
{
	// interface visible to vb6
	public partial class CPPExAcc
	{

		public partial class CPPExAccIfcImpl : IPPExAcc, IHoliday, IPPLightReminders
        {
            /// <summary>
            /// Flat copy of one calendar item's fields; each m_b...Specified flag tells whether the
            /// date beside it carries a value.
            /// </summary>
            protected class CalendarViewItem
            {
                public TelnoLor.localhost.ItemIdType m_itemId;
                public string m_sSubject;
                public string m_sLocation;
                public bool m_bStartSpecified;
                public DateTime m_dtStart;        // from calendarItem
                public bool m_bEndSpecified;
                public DateTime m_dtEnd;
                public bool m_bIsRecurring;
                public bool m_bNeedToCheckItemBody;     // may have begin date in body format recurring appt
                public bool m_bItemOK;

                #region IComparer Members

                /// <summary>
                /// Orders items by item Id with an ordinal comparison, so "B" sorts before "a"
                /// because only code points are compared. Both arguments must be CalendarViewItem
                /// objects with a non-null m_itemId, or the "as" casts give null and the member
                /// access throws.
                /// </summary>
                public class Comparer : System.Collections.IComparer
                {
                    int System.Collections.IComparer.Compare(object i1, object i2)
                    {
                        CalendarViewItem calI1 = i1 as CalendarViewItem;
                        CalendarViewItem calI2 = i2 as CalendarViewItem;

                        return string.Compare(calI1.m_itemId.Id, calI2.m_itemId.Id, StringComparison.Ordinal);
                    }
                }

                #endregion
            }
            /// <summary>
            /// Holds only an item id; its comparer orders by that id exactly as the other two
            /// comparers do.
            /// </summary>
            protected class SrchCalendarItem
            {
                public TelnoLor.localhost.ItemIdType m_itemId;


                #region IComparer Members

                /// <summary>
                /// Same ordinal Id ordering and the same non-null precondition as
                /// CalendarViewItem.Comparer.
                /// </summary>
                public class Comparer : System.Collections.IComparer
                {
                    int System.Collections.IComparer.Compare(object i1, object i2)
                    {
                        SrchCalendarItem calI1 = i1 as SrchCalendarItem;
                        SrchCalendarItem calI2 = i2 as SrchCalendarItem;

                        return string.Compare(calI1.m_itemId.Id, calI2.m_itemId.Id, StringComparison.Ordinal);
                    }
                }
                #endregion

            }
            /// <summary>
            /// Calendar item snapshot like CalendarViewItem, with an all-day flag in place of the
            /// body-check and OK flags.
            /// </summary>
            protected class OWATodayCalendarFolderItem
            {
                public TelnoLor.localhost.ItemIdType m_itemId;
                public string m_sSubject;
                public string m_sLocation;
                public bool m_bStartSpecified;
                public DateTime m_dtStart;        // from calendarItem
                public bool m_bEndSpecified;
                public DateTime m_dtEnd;
                public bool m_bIsAllDay;
                public bool m_bIsRecurring;


                #region IComparer Members

                /// <summary>
                /// Ordinal order by item Id; arguments must be non-null OWATodayCalendarFolderItem
                /// objects with an id.
                /// </summary>
                public class Comparer : System.Collections.IComparer
                {
                    int System.Collections.IComparer.Compare(object i1, object i2)
                    {
                        OWATodayCalendarFolderItem calI1 = i1 as OWATodayCalendarFolderItem;
                        OWATodayCalendarFolderItem calI2 = i2 as OWATodayCalendarFolderItem;

                        return string.Compare(calI1.m_itemId.Id, calI2.m_itemId.Id, StringComparison.Ordinal);
                    }
                }
                #endregion

            }

            /// <summary>
            /// Explicit numbering gives NONE_SRCH = 0, START_SRCH = 1 and END_SRCH = 2.
            /// </summary>
            public enum CALENDAR_DATE_SEARCH_TYPE
            {
                NONE_SRCH = 0,
                START_SRCH,
                END_SRCH
            }

            // Append list of Holidays to calendar
            private MwResultCode AddAppointments(ref List<HOLIDAY> listAddHolidays, string sTimeZone)
            {
                // Stays RC_NO_ERROR unless the time zone lookup fails, a response message reports
                // an error or an exception is thrown. A null response from CreateItem also leaves
                // it unchanged.
                MwResultCode mwResCode = MwResultCode.RC_NO_ERROR;

                CreateItemType createItem = new CreateItemType();
                try
                {

                    // lets not trigger emails
                    createItem.SendMeetingInvitations = localhost.CalendarItemCreateOrDeleteOperationType.SendToNone;
                    createItem.SendMeetingInvitationsSpecified = true;

                    // One slot per holiday, filled in list order through nIndex, so the request
                    // items line up with listAddHolidays.
                    createItem.Items = new NonEmptyArrayOfAllItemsType();
                    createItem.Items.Items = new CalendarItemType[listAddHolidays.Count];

                    // support acct for whom rights have been delegated
                    //
                    if (m_ConnectInfo.openSomebodyElseMailbox)
                    {
                        // For a delegated mailbox the items go to that mailbox's calendar,
                        // addressed by its SMTP address; otherwise SavedItemFolderId is left
                        // unset.
                        DistinguishedFolderIdType folder = new DistinguishedFolderIdType();
                        folder.Id = DistinguishedFolderIdNameType.calendar;
                        folder.Mailbox = new EmailAddressType();
                        folder.Mailbox.EmailAddress = m_ConnectInfo.SMTP;
                        TargetFolderIdType parentFolderID = new TargetFolderIdType();
                        parentFolderID.Item = folder;
                        createItem.SavedItemFolderId = parentFolderID;
                    }

                    int nIndex = 0;

                    // The zone is looked up by the same name string that is later written into
                    // MeetingTimeZone.
                    TimeZoneInfo tzi = TimeZoneManager.Instance.GetTimeZoneInfo(sTimeZone);

                    // without a timezone info object the dates can't be converted, so give up
                    if (tzi == null)
                    {
                        // Description is replaced rather than appended, and ResCode is left as it
                        // was; only the return value signals the error here.
                        m_Result.Description = "AddAppointments got NULL object from GetTimeZoneInfo for " + sTimeZone;
                        mwResCode = MwResultCode.RC_ERR_ARENA_TRASHED;
                        return mwResCode;
                    }

                    foreach (HOLIDAY sHoliday in listAddHolidays)
                    {
                        CalendarItemType newAppt = new CalendarItemType();
                        // The holiday's fields down to the second are copied into a value marked
                        // Utc, then converted from the named zone to UTC by the shared
                        // TimeZoneInfo helper.
                        DateTime startTime = new DateTime(sHoliday.Date.Year, sHoliday.Date.Month, sHoliday.Date.Day, sHoliday.Date.Hour, sHoliday.Date.Minute, sHoliday.Date.Second, DateTimeKind.Utc);
                        startTime = TimeZoneInfo.ConvertTimeZoneToUtc(startTime, tzi);
                        // The converted value is rebuilt from its fields and stamped Utc again,
                        // which drops any sub-second ticks.
                        DateTime dtStart = new DateTime(startTime.Year, startTime.Month, startTime.Day, startTime.Hour, startTime.Minute, startTime.Second, DateTimeKind.Utc);
                        DateTime dtEnd = dtStart;
                        newAppt.Start = dtStart;
                        // The end is exactly 24 hours after the start, so a start at 05:00 UTC
                        // ends at 05:00 UTC the next day.
                        dtEnd = dtEnd.AddHours(24);
                        newAppt.End = dtEnd;
                        newAppt.StartSpecified = newAppt.EndSpecified = true;
                        newAppt.IsAllDayEvent = true;
                        newAppt.IsAllDayEventSpecified = true;             // outlook 2k3 needs all day event to be free
                        newAppt.LegacyFreeBusyStatus = localhost.LegacyFreeBusyType.Free;
                        newAppt.LegacyFreeBusyStatusSpecified = true;      // free by default
                        newAppt.ReminderIsSet = false;                     // don't want our reminders to collide with outlook holiday reminders
                        newAppt.ReminderIsSetSpecified = true;
                        // The zone name passed by the caller is sent unchanged with each item.
                        newAppt.MeetingTimeZone = new TimeZoneType();
                        newAppt.MeetingTimeZone.TimeZoneName = sTimeZone;

                        newAppt.Subject = sHoliday.sName;

                        createItem.Items.Items[nIndex] = newAppt;
                        nIndex++;
                    }

                    // All holidays go out in a single request, so one call can yield a mix of
                    // per-item successes and failures.
                    localhost.CreateItemResponseType response = m_ExServBind.CreateItem(createItem);

                    if (response != null)
                    {
                        bool bFirstFailure = true;
                        foreach (ResponseMessageType RespMsg in response.ResponseMessages.Items)
                        {
                            localhost.ItemInfoResponseMessageType im = (localhost.ItemInfoResponseMessageType)RespMsg;

                            if (im.ResponseCode != ResponseCodeType.NoError)
                            {
                                // The full response and request XML are appended only for the
                                // first failing item, because both documents cover every item in
                                // the batch.
                                if (bFirstFailure)
                                {
                                    // there is only one rendition of the response and request for success or failure
                                    // add res and req xml
                                    using (StringWriter sw = new StringWriter())
                                    {
                                        XmlSerializer xsSerializer = new XmlSerializer(typeof(CreateItemResponseType));
                                        xsSerializer.Serialize(sw, response);
                                        m_Result.Description += sw.ToString();
                                    }
                                    using (StringWriter sw = new StringWriter())
                                    {
                                        XmlSerializer xsSerializer = new XmlSerializer(typeof(CreateItemType));
                                        xsSerializer.Serialize(sw, createItem);
                                        m_Result.Description += sw.ToString();
                                    }
                                    bFirstFailure = false;
                                }

                                // Every failing item appends its own text, and nEWSErrorID ends up
                                // holding the last failing code. ResCode is set to
                                // RC_ERR_FAILED_RETRIEVE_INFO while the method returns
                                // RC_ERR_ARENA_TRASHED.
                                mwResCode = MwResultCode.RC_ERR_ARENA_TRASHED;
                                m_Result.nEWSErrorID = (int)im.ResponseCode;

                                m_Result.Description += im.MessageText;
                                m_Result.Description += "XML Response: ";
                                m_Result.Description += im.MessageXml;
                                m_Result.Description += "Response Code: ";
                                m_Result.Description += im.ResponseCode;
                                m_Result.ResCode = MwResultCode.RC_ERR_FAILED_RETRIEVE_INFO;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception message replaces any earlier Description, the request XML is
                    // then appended, and the error is logged with the calling method.
                    m_Result.Description = ex.Message;
                    m_Result.ResCode = MwResultCode.RC_ERR_EXCEPTION;
                    mwResCode = MwResultCode.RC_ERR_EXCEPTION;

                    // add req xml
                    using (StringWriter sw = new StringWriter())
                    {
                        XmlSerializer xsSerializer = new XmlSerializer(typeof(CreateItemType));
                        xsSerializer.Serialize(sw, createItem);
                        m_Result.Description += sw.ToString();
                    }
                    Util.Log(Util.LogType.Error, ex.Message,  new StackFrame(true).GetMethod());
                }

                return mwResCode;
            }

			// interface visible to vb6
			#region IHoliday Members
			public MwResultCode DeleteHolidays(DateTime[] arrDate, string[] arrName, string sTimeZone )
			{
				// Overwritten by the result of FindAppointments before it is ever returned.
				MwResultCode mwResCode = MwResultCode.RC_ERR_UNKNOWN;

				List<HOLIDAY> listdeleteHolidays = new List<HOLIDAY>();
                List<HOLIDAY> listFoundHolidays = new List<HOLIDAY>();
				bool bAddHolidays = true;

				// The delete list passed by reference here is what DeleteAppointments removes
				// below; FindDelete selects the find mode.
				mwResCode = FindAppointments(arrDate, arrName, ref bAddHolidays, ref listFoundHolidays, ref listdeleteHolidays, eFindAction.FindDelete, sTimeZone);

				// only delete if find is good
				if (mwResCode != MwResultCode.RC_NO_ERROR)
					return mwResCode;

				// delete the deleteable
				if (listdeleteHolidays.Count > 0)
                    mwResCode = DeleteAppointments(ref listdeleteHolidays);

				// When the find succeeds and the delete list is empty, this returns the find's
				// RC_NO_ERROR without calling the server again.
				return mwResCode;
			}

			private MwResultCode DeleteAppointments(ref List<HOLIDAY> listdeleteHolidays)
			{
				MwResultCode mwResCode = MwResultCode.RC_NO_ERROR;

				localhost.DeleteItemType deleteItem = new DeleteItemType();
				// HardDelete removes the items permanently instead of moving them to Deleted
				// Items.
				deleteItem.DeleteType = DisposalType.HardDelete;

				localhost.ItemIdType[] arrItemIds = new localhost.ItemIdType[listdeleteHolidays.Count];
				int nIndex = 0;

				foreach (HOLIDAY h in listdeleteHolidays)
				{
					// Each id is rebuilt from the HOLIDAY's stored Id and ChangeKey, so the delete
					// targets the item versions that were found.
					arrItemIds[nIndex] = new localhost.ItemIdType();
					arrItemIds[nIndex].Id = h.sID;
					arrItemIds[nIndex].ChangeKey = h.sChangeKey;
					nIndex++;
				}

				deleteItem.ItemIds = arrItemIds;

				// lets not trigger emails
				deleteItem.SendMeetingCancellations = localhost.CalendarItemCreateOrDeleteOperationType.SendToNone;
				deleteItem.SendMeetingCancellationsSpecified = true;

				localhost.DeleteItemResponseType response = m_ExServBind.DeleteItem(deleteItem);

				if (response != null)
				{
					// nIndex restarts to count response messages, which come back in request
					// order, so the text names the failing item's zero-based position; a failure
					// on the third holiday reads "Item 2 failed".
					nIndex = 0;
					bool bFirstFailure = true;
					foreach (ResponseMessageType RespMsg in response.ResponseMessages.Items)
					{
						if (RespMsg.ResponseCode != ResponseCodeType.NoError)
						{
							if (bFirstFailure)
							{
								// there is only one rendition of the response and request for success or failure
								// add res and req xml
                                using (StringWriter sw = new StringWriter())
                                {
                                    XmlSerializer xsSerializer = new XmlSerializer(typeof(DeleteItemResponseType));
                                    xsSerializer.Serialize(sw, response);
                                    m_Result.Description += sw.ToString();
                                }
                                using (StringWriter sw = new StringWriter())
                                {
                                    XmlSerializer xsSerializer = new XmlSerializer(typeof(DeleteItemType));
                                    xsSerializer.Serialize(sw, deleteItem);
                                    m_Result.Description += sw.ToString();
                                }
								bFirstFailure = false;
							}

							mwResCode = MwResultCode.RC_ERR_ARENA_TRASHED;
							// The code of the last failing item is kept.
							m_Result.nEWSErrorID = (int)RespMsg.ResponseCode;

							m_Result.Description += RespMsg.MessageText;
							m_Result.Description += "XML Response: ";
							m_Result.Description += RespMsg.MessageXml;
							m_Result.Description += "Response Code: ";
							m_Result.Description += RespMsg.ResponseCode;
							m_Result.Description += ", Item ";
							m_Result.Description += nIndex.ToString();
							m_Result.Description += " failed";
							// As in AddAppointments, ResCode records RC_ERR_FAILED_RETRIEVE_INFO
							// while the return value is RC_ERR_ARENA_TRASHED.
							m_Result.ResCode = MwResultCode.RC_ERR_FAILED_RETRIEVE_INFO;
						}

						nIndex++;
					}
				}

				return mwResCode;
			}
			#endregion
			
            #region Exchange Attach Classes

            public int AttachEmails(string[] ids, ref string owaId, string unkString)
            {
                int ret = 0;
                // Cleared first, so on any non-zero return the caller gets an empty id.
                owaId = string.Empty; 

                if ((ids == null) || (ids.Length == 0))
                {
                    // A null or empty id array returns 4 without touching m_Result or calling the
                    // server.
                    ret = 4;
                }

                if (ret == 0)
                {
                    try
                    {
                        // Every failure inside the helper arrives here as a plain Exception
                        // carrying only the message text.
                        owaId = CreateEmailWithAttachments(ids, unkString);
                       
                    }
                    catch (Exception ex)
                    {
                        m_Result.Description = " AttachEmails Exception ";
                        m_Result.Description += ex.Message;
                        m_Result.ResCode = MwResultCode.RC_ERR_EXCEPTION;

                        if (ex.InnerException != null)
                        {
                            m_Result.Description += " Inner Exp ";
                            m_Result.Description += ex.InnerException.Message;
                        }
                        // 1 marks an exception, and the details are in m_Result.Description.
                        ret = 1;
                        Util.Log(Util.LogType.Error, ex.Message, new StackFrame(true).GetMethod());
                    }                    
                }

                return ret;
            }

            #region Create EMail


            private string CreateEmailWithAttachments(string[] ewsIDS, string unkString)
            {
                string createdemailID = string.Empty;
                try
                {
                    // The steps run in a fixed order: create the draft, fetch the source items,
                    // attach them, then convert the draft id; the attach step needs the EWS id of
                    // the draft.
                    createdemailID = CreateEmailInDraftFolder();

                    // CreateEmailInDraftFolder returns null when the server sends no response
                    // messages, which ends up in the exception below.
                    if (createdemailID != null && createdemailID != string.Empty)
                    {
                       
                        
                        ItemType[] aItems = GetItems(ewsIDS);

                        // When none of the ids resolves to a message, no attachment request is
                        // made and the id of the empty draft is still returned.
                        if (aItems != null)
                        {
                            if (aItems.Length > 0)
                            {
                                CreateItemAttachment(aItems, createdemailID, unkString);
                            }
                        }

                        // Converts the draft's id from EwsId format to OwaId format before
                        // returning it.
                        return EwsOwaIDConvert(m_ExServBind, createdemailID, "", "", false, IdFormatType.EwsId, IdFormatType.OwaId);
                    }
                    else
                    {
                        throw new Exception("CreateEmailWithAttachement: CreateEmailInDraftFolder returned null empty email id");
                    }
                }
                catch (Exception ex)
                {
                    // Rethrowing keeps only the message; the original exception type and stack
                    // trace are not carried on.
                    throw new Exception(ex.Message);
                }
            }

            private String CreateEmailInDraftFolder()
            {
                CreateItemType createTypeDraft = new CreateItemType();
                // SaveOnly stores the message in the target folder without sending it.
                createTypeDraft.MessageDisposition = MessageDispositionType.SaveOnly;
                createTypeDraft.MessageDispositionSpecified = true;
                createTypeDraft.SavedItemFolderId = new TargetFolderIdType();
                DistinguishedFolderIdType dfolder = new DistinguishedFolderIdType();
                dfolder.Id = DistinguishedFolderIdNameType.drafts;
                createTypeDraft.SavedItemFolderId.Item = dfolder;
                createTypeDraft.Items = new NonEmptyArrayOfAllItemsType();
                MessageType newEmailDraft = new MessageType();
                newEmailDraft.Body = new BodyType();
                newEmailDraft.Body.BodyType1 = BodyTypeType.Text;
                newEmailDraft.Sender = new SingleRecipientType();
                newEmailDraft.Sender.Item = new EmailAddressType();

                // For a delegated mailbox both the sender and the drafts folder point at that
                // mailbox's SMTP address; otherwise the sender is built as UserName@Domain from
                // the connection credential.
                if (m_ConnectInfo.openSomebodyElseMailbox)
                {
                    newEmailDraft.Sender.Item.EmailAddress = m_ConnectInfo.SMTP;
                    dfolder.Mailbox = new EmailAddressType();
                    dfolder.Mailbox.EmailAddress = m_ConnectInfo.SMTP;
                }
                else
                {
                    newEmailDraft.Sender.Item.EmailAddress = m_ConnectInfo.Credential.UserName + "@" + m_ConnectInfo.Credential.Domain;
                }

                newEmailDraft.ToRecipients = new EmailAddressType[1];
                newEmailDraft.Sensitivity = SensitivityChoicesType.Normal;

                createTypeDraft.Items.Items = new ItemType[1];
                createTypeDraft.Items.Items[0] = newEmailDraft;

                try
                {
                    localhost.CreateItemResponseType res = m_ExServBind.CreateItem(createTypeDraft);

                    // Only the first response message is read, and the id of its first item is
                    // returned.
                    if (res.ResponseMessages.Items != null && res.ResponseMessages.Items.Length > 0)
                    {
                        ItemInfoResponseMessageType info = res.ResponseMessages.Items[0] as ItemInfoResponseMessageType;
                        if (info.ResponseCode == ResponseCodeType.NoError)
                        {
                            return info.Items.Items[0].ItemId.Id;
                        }
                        else
                        {
                            // An error response becomes an exception whose text carries the
                            // response code.
                            throw new Exception("CreateDraftEmailinDraft: Response Code: " + info.ResponseCode);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
                return null;
            }

            private ItemType[] GetItems(string[] itemId)
            {
                List<ItemType> listgetItem = new List<ItemType>();

                GetItemType getItem = new GetItemType();

                // Using the ItemShape class, tell Exchange which properties to include in each item.

                // set default prop for item
                ItemResponseShapeType responseShape = new ItemResponseShapeType();
                // MIME content is requested because CreateItemAttachment copies each message
                // through its MimeContent; sensitivity is added on top of the Default shape.
                responseShape.BodyType = BodyTypeResponseType.Best;
                responseShape.BodyTypeSpecified = true;
                responseShape.BaseShape = DefaultShapeNamesType.Default;

                // Set additional props as desired.
                PathToUnindexedFieldType[] additionalProps = new PathToUnindexedFieldType[1];
                additionalProps[0] = new PathToUnindexedFieldType();
                additionalProps[0].FieldURI = UnindexedFieldURIType.itemSensitivity;
                responseShape.AdditionalProperties = additionalProps;
                responseShape.IncludeMimeContent = true;
                responseShape.IncludeMimeContentSpecified = true;
                responseShape.BodyTypeSpecified = true;

                // The AllProperties shape set here is replaced on the next line, so the request
                // uses responseShape with the Default base shape.
                getItem.ItemShape = new ItemResponseShapeType();
                getItem.ItemShape.BaseShape = DefaultShapeNamesType.AllProperties;
                getItem.ItemShape = responseShape;

                // Identify which items to get.
                ItemIdType[] ItemIds = new ItemIdType[itemId.Length];

                for (int i = 0; i < itemId.Length; i++)
                {
                    ItemIds[i] = new ItemIdType();
                    // Ids arrive HTML-encoded and are decoded first, so an "&amp;" in an id
                    // becomes "&".
                    ItemIds[i].Id = System.Web.HttpUtility.HtmlDecode(itemId[i]);
                }
                getItem.ItemIds = ItemIds;

                try
                {
                    GetItemResponseType response = m_ExServBind.GetItem(getItem);

                    localhost.ResponseMessageType[] rmta = response.ResponseMessages.Items;
                    foreach (localhost.ResponseMessageType rmt in rmta)
                    {
                        localhost.ItemInfoResponseMessageType itemInfoResp = rmt as localhost.ItemInfoResponseMessageType;
                        localhost.ItemType[] itemLists = itemInfoResp.Items.Items;
                        if (itemLists != null)
                        {
                            foreach (localhost.ItemType item in itemLists)
                            {
                                // Only message items are kept, so CreateItemAttachment attaches
                                // messages alone.
                                if (item is localhost.MessageType)
                                {
                                    listgetItem.Add(item);
                                }
                            }
                        }
                    }

                    // The array follows response order and holds only message items, so it can be
                    // shorter than the id list or empty.
                    return listgetItem.ToArray();
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }

            private void CreateItemAttachment(ItemType[] aItem, string sEmailID, string unkString)
            {
                CreateAttachmentType request = new CreateAttachmentType();
                // One attachment per fetched message, all sent in a single CreateAttachment
                // request.
                request.Attachments = new AttachmentType[aItem.Length];

                for (int i = 0; i < aItem.Length; i++)
                {
                    MessageType newEmail = new MessageType();
                    ItemAttachmentType itmAttachment = new ItemAttachmentType();

                    // A null or empty subject falls back to unkString, which then serves as both
                    // the attachment name and the embedded message's subject.
                    if (aItem[i].Subject != null && aItem[i].Subject.Length > 0)
                    {
                        newEmail.Subject = aItem[i].Subject;
                        itmAttachment.Name = aItem[i].Subject;
                    }
                    else
                    {
                        newEmail.Subject = unkString;
                        itmAttachment.Name = unkString;
                    }

                    // Only the subject and the MIME content are copied into a new message, so the
                    // attachment is a copy and carries no link to the source item's id.
                    newEmail.MimeContent = aItem[i].MimeContent;
                    itmAttachment.Item = newEmail;
                    request.Attachments[i] = itmAttachment;
                }

                // Identify the item to which to attach items.
                ItemIdType itemId = new ItemIdType();
                // The draft created earlier becomes the parent that receives every attachment.
                itemId.Id = sEmailID;
                request.ParentItemId = itemId;

                try
                {
                    localhost.CreateAttachmentResponseType createAttachmentResponse = m_ExServBind.CreateAttachment(request);
                    foreach (localhost.ResponseMessageType responseMessage in createAttachmentResponse.ResponseMessages.Items)
                    {
                        // On success, any returned attachment that is neither a file nor an item
                        // attachment raises an exception.
                        if (responseMessage.ResponseClass == ResponseClassType.Success)
                        {
                            localhost.AttachmentInfoResponseMessageType
                            attachmentInfoResp = responseMessage as localhost.AttachmentInfoResponseMessageType;

                            foreach (localhost.AttachmentType attachment in attachmentInfoResp.Attachments)
                            {
                                // Verify that the attachment is the correct type.
                                if (!(attachment is localhost.FileAttachmentType) &&
                                    !(attachment is localhost.ItemAttachmentType))
                                {
                                    throw new Exception("Unknown attachment");
                                }
                            }
                        }
                        else
                        {
                            // The first non-success message throws with the server's text, and
                            // later messages are not examined.
                            throw new Exception("Creating attachment failed error:  " + responseMessage.MessageText);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
            #endregion

            #endregion
            
            #region IPPLightReminders Members

            /// <summary>
            /// This returns 1 on an exception or when the server reports an error; in that case the
            /// out values keep their defaults.
            /// </summary>
            public int GetMeetingReminderItem(string AppointmentID,
                                        out bool ReminderIsSet,
                                        out string ReminderMinutesBeforeStart,
                                        out string ChangeKey)
            {
                // Outputs are set before the try, so the caller always receives initialized values
                // even when the call fails.
                int ret = 0;
                ReminderIsSet = false;
                ReminderMinutesBeforeStart = null;
                ChangeKey = null;
                try
                {
                    // Identify which item to get.
                    GetItemType getItem = new GetItemType();
                    ItemResponseShapeType itemShape = new ItemResponseShapeType();
                    // IdOnly plus the two reminder fields keeps the response small; the ItemId,
                    // and with it the ChangeKey, is returned with any shape.
                    itemShape.BaseShape = DefaultShapeNamesType.IdOnly;

                    PathToUnindexedFieldType itemReminderIsSetPathAdditionalProperty = new PathToUnindexedFieldType();
                    itemReminderIsSetPathAdditionalProperty.FieldURI = UnindexedFieldURIType.itemReminderIsSet;

                    PathToUnindexedFieldType itemReminderMinutesBeforeStartPathAdditionalProperty = new PathToUnindexedFieldType();
                    itemReminderMinutesBeforeStartPathAdditionalProperty.FieldURI = UnindexedFieldURIType.itemReminderMinutesBeforeStart;
                    BasePathToElementType[] additionalProperties = { itemReminderIsSetPathAdditionalProperty, itemReminderMinutesBeforeStartPathAdditionalProperty };

                    itemShape.AdditionalProperties = additionalProperties;
                    getItem.ItemShape = itemShape;

                    ItemIdType[] itemIdType = new ItemIdType[1];
                    itemIdType[0] = new ItemIdType();
                    itemIdType[0].Id = AppointmentID;
                    getItem.ItemIds = itemIdType;

                    // Call the GetItem method.
                    GetItemResponseType getItemResponse = m_ExServBind.GetItem(getItem);
                    
                    // Process the response.
                    ItemInfoResponseMessageType itemInfoResponse = getItemResponse.ResponseMessages.Items[0] as ItemInfoResponseMessageType;
                    // Only the first response message and its first item are read, since exactly
                    // one id was requested.
                    if (itemInfoResponse.ResponseCode == ResponseCodeType.NoError)
                    {
                        ReminderIsSet = itemInfoResponse.Items.Items[0].ReminderIsSet;
                        // The lead time stays a string as the proxy type holds it, and it is
                        // passed back in the same form to UpdateMeetingReminderItem.
                        ReminderMinutesBeforeStart = itemInfoResponse.Items.Items[0].ReminderMinutesBeforeStart;
                        // The ChangeKey is returned so the caller can give it to
                        // UpdateMeetingReminderItem for the same item.
                        ChangeKey = itemInfoResponse.Items.Items[0].ItemId.ChangeKey;
                    }
                    else
                        ret = 1;

                }
                catch (Exception ex)
                {
                    // The exception is swallowed: nothing is written to m_Result or the log, and
                    // the 1 is the only signal.
                    ret = 1;
                }

                return ret;
            }

            /// <summary>
            /// This returns 1 on an exception or when the server reports an error.
            /// </summary>
            public int UpdateMeetingReminderItem(string AppointmentID,
                                                 string ChangeKey,
                                                 bool   reminderIsSet,
                                                 string reminderMinutesBeforeStart)
            {
                int ret = 0;
                try
                {
                    // Identify which item to update and then change its reminder.
                    UpdateItemType updateItem = new UpdateItemType();
                    // SendToNone keeps the update from sending invitations or cancellations to
                    // attendees.
                    updateItem.SendMeetingInvitationsOrCancellationsSpecified = true;
                    updateItem.SendMeetingInvitationsOrCancellations = CalendarItemUpdateOperationType.SendToNone;
                    // AlwaysOverwrite makes the server apply these values even if the item changed
                    // after the ChangeKey was read.
                    updateItem.ConflictResolution = ConflictResolutionType.AlwaysOverwrite;

                    // Each SetItemField carries its own ItemType holding just one property, and
                    // the field path tells the server which value to take from it. The lead time
                    // needs no Specified flag, but the bool further down does, or it would not be
                    // serialized.
                    ItemType newUpdateItemType = new ItemType();
                    newUpdateItemType.ReminderMinutesBeforeStart = reminderMinutesBeforeStart;
                    PathToUnindexedFieldType updatePathToUnindexedField = new PathToUnindexedFieldType();
                    updatePathToUnindexedField.FieldURI = UnindexedFieldURIType.itemReminderMinutesBeforeStart;
                    SetItemFieldType setItemField = new SetItemFieldType();
                    setItemField.Item = updatePathToUnindexedField;
                    setItemField.Item1 = newUpdateItemType;

                    ItemType newUpdateItemType2 = new ItemType();
                    newUpdateItemType2.ReminderIsSet = reminderIsSet;
                    newUpdateItemType2.ReminderIsSetSpecified = true;
                    PathToUnindexedFieldType updatePathToUnindexedField2 = new PathToUnindexedFieldType();
                    updatePathToUnindexedField2.FieldURI = UnindexedFieldURIType.itemReminderIsSet;
                    SetItemFieldType setItemField2 = new SetItemFieldType();
                    setItemField2.Item = updatePathToUnindexedField2;
                    setItemField2.Item1 = newUpdateItemType2;

                    ItemIdType itemIdType = new ItemIdType();
                    itemIdType.Id = AppointmentID;
                    itemIdType.ChangeKey = ChangeKey;

                    ItemChangeType itemChangeType = new ItemChangeType();
                    itemChangeType.Item = itemIdType;
                    // Both field updates are applied to the one item in a single change, the lead
                    // time first and then the flag.
                    itemChangeType.Updates = new ItemChangeDescriptionType[] { setItemField, setItemField2 };

                    updateItem.ItemChanges = new ItemChangeType[] { itemChangeType };
                    // Only the first response message is checked, which matches the single change
                    // sent.
                    UpdateItemResponseType updateItemResponse = m_ExServBind.UpdateItem(updateItem);

                    // Process the response.
                    if (updateItemResponse.ResponseMessages.Items[0].ResponseCode != ResponseCodeType.NoError)
                        ret = 1;
                }
                catch (Exception ex)
                {
                    // As in GetMeetingReminderItem, the exception is swallowed and only the return
                    // value reports it.
                    ret = 1;
                }

                return ret;
            }
            #endregion
        }
    }
}
